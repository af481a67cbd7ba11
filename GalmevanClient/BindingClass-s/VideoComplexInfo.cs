/*
 * Holds the identity and network settings of one video complex as a bindable object. Each settable
 * property writes its field and raises PropertyChanged through the ViewModelBase base only when
 * the value actually changes, so assigning the same value again notifies no one. Model can be set
 * only through a constructor. Equality compares the same eight stored values that GetHashCode XORs
 * together, so instances that are equal always share a hash. An instance kept as a key in a
 * hash-based collection must therefore not have these properties changed while it is stored.
 */
using GalaSoft.MvvmLight;

namespace GalmevanClient.BindingClass_s
{
    /// <summary>
    /// Базовый клас для предстоавления информации
    /// <para>Наследует класс ViewModelBase, отвечающий за операции с обновлением значений </para>  
    /// </summary>
    public class VideoComplexInfo : ViewModelBase
    {
        private int _id;
        private int _parentId;
        /// <summary>
        /// Model has no setter, so this value changes only through the two constructors that take
        /// it.
        /// </summary>
        private int _model;
        /// <summary>
        /// The string fields start as empty strings, so a default-constructed instance has non-null
        /// name and address values until a setter or the full constructor assigns null.
        /// </summary>
        private string _name = string.Empty;
        private string _cameraIP = string.Empty;
        private string _controllerIP = string.Empty;
        private string _controllerGateway = string.Empty;

        private string _controllerMask = string.Empty;

        #region Constructors

        /// <summary>
        /// Конструктор по-умолчанию 
        /// </summary>
        public VideoComplexInfo()
        {
        }

        /// <summary>
        /// Sets only the identifiers and the model; the name and the three address strings keep
        /// their empty-string initial values.
        /// </summary>
        public VideoComplexInfo(int id, int parentId, int model)
        {
            _id = id;
            _parentId = parentId;
            _model = model;
        }

        /// <summary>
        /// Конструктор, инициализирующий все поля комплекса
        /// </summary>
        /// <param name="id">Уникальный индетификатор комплекса</param>
        /// <param name="parent">Идентификатор родительского объекта, к которому привязан данный комплекс</param>
        /// <param name="name">Название комплекса</param>
        /// <param name="cameraIp">Айпи камера</param>
        /// <param name="controllerIp">Ip контроллера</param>
        /// <param name="controllerGateWay">Шлюз контроллера</param>
        /// <param name="controllerMask">Маска подсети контроллера</param>
        /// <param name="model">Модель комплекса</param>
        public VideoComplexInfo(int id, string name, int parent, string cameraIp, string controllerIp, string controllerGateWay, string controllerMask, int model)
        {
            // Assigns the fields directly instead of going through the properties, so construction
            // raises no PropertyChanged notifications. The argument order is id, name, parent,
            // camera, controller, gateway, mask, model, which is not the order of the param list
            // above.
            _id = id;
            _parentId = parent;
            _name = name;
            _cameraIP = cameraIp;
            _controllerIP = controllerIp;
            _controllerGateway = controllerGateWay;
            _controllerMask = controllerMask;
            _model = model;
        }

        #endregion Constructors

        #region Properties

        /// <summary>Свойство для доступа к полю Id </summary>
        public int Id
        {
            get { return _id; }

            set
            {
                // An equal value returns early, so bound views are notified only on a real change;
                // the same guard is repeated in every setter of this class.
                if (value == _id)
                {
                    return;
                }

                _id = value;
                // The name passed must match the property name exactly, or views bound to Id will
                // not refresh.
                RaisePropertyChanged("Id");
            }
        }

        /// <summary>Свойство для доступа к полю ParentId</summary>
        public int ParentId
        {
            get { return _parentId; }

            set
            {
                if (value == _parentId)
                {
                    return;
                }

                _parentId = value;
                RaisePropertyChanged("ParentId");
            }
        }

        /// <summary>Свойство для доступа к полю Model </summary>
        public int Model => _model;

        /// <summary>Свойство для доступа к полю Name</summary>
        public string Name
        {
            get { return _name; }

            set
            {
                // String == compares content, so assigning an equal string created elsewhere
                // raises no notification, and null equals null.
                if (value == _name)
                {
                    return;
                }

                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>Свойство для доступа к полю CameraIp </summary>
        public string CameraIp
        {
            get { return _cameraIP; }

            set
            {
                if (value == _cameraIP)
                {
                    return;
                }

                _cameraIP = value;
                RaisePropertyChanged("CameraIp");
            }
        }

        /// <summary>Свойство для доступа к полю ControllerIp </summary>
        public string ControllerIp
        {
            get { return _controllerIP; }

            set
            {
                if (value == _controllerIP)
                {
                    return;
                }

                _controllerIP = value;
                RaisePropertyChanged("ControllerIp");
            }
        }

        /// <summary>Свойство для доступа к полю ControllerGateway </summary>
        public string ControllerGateway
        {
            get { return _controllerGateway; }

            set
            {
                if (value == _controllerGateway)
                {
                    return;
                }

                _controllerGateway = value;
                RaisePropertyChanged("ControllerGateway");
            }
        }

        /// <summary>Свойство для доступа к полю ControllerMask </summary>
        public string ControllerMask
        {
            get { return _controllerMask; }

            set
            {
                if (value == _controllerMask)
                {
                    return;
                }

                _controllerMask = value;
                RaisePropertyChanged("ControllerMask");
            }
        }

        #endregion Properties
        /// <summary>
        ///  Метод возвращает хеш код 
        /// </summary>
        public override int GetHashCode()
        {
            // int.GetHashCode returns the value itself, so for example Id 5 and ParentId 5 cancel
            // each other out in the XOR below (5 ^ 5 = 0). Null strings contribute 0 instead of
            // throwing.
            int hashId = Id.GetHashCode();
            int hashParentObject = ParentId.GetHashCode();
            int hashName = (Name == null) ? 0 : Name.GetHashCode();
            int hashCamIp = (CameraIp == null) ? 0 : CameraIp.GetHashCode();
            int hashIp = (ControllerIp == null) ? 0 : ControllerIp.GetHashCode();
            int hashMask = (ControllerMask == null) ? 0 : ControllerMask.GetHashCode();
            int hashGateway = (ControllerGateway == null) ? 0 : ControllerGateway.GetHashCode();
            int hashModel = _model.GetHashCode();

            // XOR does not depend on order, so swapping values between two int fields (Id 3 and
            // ParentId 7 against Id 7 and ParentId 3) gives the same hash. Equal objects still
            // always hash alike.
            return hashId ^ hashParentObject ^ hashGateway ^ hashCamIp ^ hashIp ^ hashName ^ hashMask ^hashModel;
        }

        /// <summary>
        ///  Метод возвращает true если два значения типа VideoComplexInfo равны. В противном случае возвращает false.
        /// </summary>
        public bool Equals(VideoComplexInfo y)
        {
            // When y is null, y?.Id is null and an int never equals null, so a null argument
            // returns false here before any later line dereferences y.
            if (Id != y?.Id)
            {
                return false;
            }

            if (ParentId != y.ParentId)
            {
                return false;
            }

            if (Name != y.Name)
            {
                return false;
            }

            if (CameraIp != y.CameraIp)
            {
                return false;
            }

            if (ControllerIp != y.ControllerIp)
            {
                return false;
            }

            if (ControllerGateway != y.ControllerGateway)
            {
                return false;
            }

            if (ControllerMask != y.ControllerMask)
            {
                return false;
            }
            // _model is read directly on y, which the language allows because y has the same
            // class.
            if (_model != y._model)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// метод, возвращающий true, если данный объект равен второму объекту
        /// </summary>
        public override bool Equals(object obj)
        {
            // Comparing GetType also rejects subclasses, so a derived instance never equals a base
            // one. After this check the as-cast below cannot yield null.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var second = obj as VideoComplexInfo;

            // These checks repeat those of Equals(VideoComplexInfo) in the same order. When a
            // field is added, both overloads and GetHashCode must be changed together.
            if (Id != second.Id)
            {
                return false;
            }

            if (ParentId != second.ParentId)
            {
                return false;
            }

            if (Name != second.Name)
            {
                return false;
            }

            if (CameraIp != second.CameraIp)
            {
                return false;
            }

            if (ControllerIp != second.ControllerIp)
            {
                return false;
            }

            if (ControllerGateway != second.ControllerGateway)
            {
                return false;
            }

            if (ControllerMask != second.ControllerMask)
            {
                return false;
            }
            if (_model != second._model)
            {
                return false;
            }
            return true;
        }
    }
}
