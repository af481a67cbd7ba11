/*
 * Holds the live status of one video complex as a bindable object: connection flags, heaters,
 * light, power, temperature and a shooting-mode number. Its setters raise PropertyChanged only on
 * actual changes. IsWorking combines five of these flags into one health result, and ShootingMode
 * turns the mode number into one of three display strings. Equals compares all ten stored values
 * and GetHashCode XORs the same ten, so equal states hash alike. Heater, GlassHeater, Light and
 * Temperature take part in equality but are not consulted by IsWorking.
 */
using GalaSoft.MvvmLight;

namespace GalmevanClient.BindingClass_s
{
    /// <summary>
    ///  Класс для представления информации о состоянии комплекса
    /// <para>Наследует класс ViewModelBase, отвечающий за операции с обновлением значений</para>  
    /// </summary>
    public class VideoComplexState : ViewModelBase
    {
        private bool _controllerConnection;
        private bool _cameraConnection;
        private bool _heater;
        private bool _glassHeater;
        private bool _light;
        private bool _powerSuply;
        /// <summary>
        /// Temperature is a plain int with no range check. Whether it is within limits is carried
        /// separately by _temperatureNormal, which this class never derives from it.
        /// </summary>
        private int _temperature;
        private bool _temperatureNormal;
        private bool _heaterOk;
        /// <summary>
        /// The values 0, 1 and 2 select the three mode texts; any other value is shown as the
        /// automatic mode.
        /// </summary>
        private int _shootingModeId;

        /// <summary>
        /// These are readonly instance fields rather than constants, and they hold the display
        /// texts that ShootingMode returns.
        /// </summary>
        public readonly string StateShootingAuto = "Авто";
        public readonly string StateShootingDay = "День";
        public readonly string StateShootingNight = "Ночь";
        

        #region Constructors

        /// <summary>
        ///  Конструктор по-умолчанию 
        /// </summary>
        public VideoComplexState()
        {
        }

        #endregion Constructors

        /// <summary>
        ///  Свойство для доступа к полю контроллера
        /// </summary>
        public bool ControllerConnection
        {
            get { return _controllerConnection; }

            set
            {
                // An unchanged value returns early, so no notification is raised; every setter
                // below follows this pattern.
                if (value == _controllerConnection)
                {
                    return;
                }

                _controllerConnection = value;
                RaisePropertyChanged("ControllerConnection");
            }
        }

        /// <summary>
        /// Свойство для доступа к параметру CameraConnection
        /// </summary>
        public bool CameraConnection
        {
            get { return _cameraConnection; }

            set
            {
                if (value == _cameraConnection)
                {
                    return;
                }

                _cameraConnection = value;
                RaisePropertyChanged("CameraConnection");
            }
        }

        /// <summary>
        /// Свойство для доступа к параметру Heater
        /// </summary>
        public bool Heater
        {
            get { return _heater; }

            set
            {
                if (value == _heater)
                {
                    return;
                }

                _heater = value;
                RaisePropertyChanged("Heater");
            }
        }

        /// <summary>
        /// Свойство для доступа к параметру GlassHeater
        /// </summary>
        public bool GlassHeater
        {
            get { return _glassHeater; }

            set
            {
                if (value == _glassHeater)
                {
                    return;
                }

                _glassHeater = value;
                RaisePropertyChanged("GlassHeater");
            }
        }

        /// <summary>
        /// Свойство для доступа к параметру Light
        /// </summary>
        public bool Light
        {
            get { return _light; }

            set
            {
                if (value == _light)
                {
                    return;
                }

                _light = value;
                RaisePropertyChanged("Light");
            }
        }

        /// <summary>
        /// Свойство  для доступа к параметру PowerSuply
        /// </summary>
        public bool PowerSuply
        {
            get { return _powerSuply; }

            set
            {
                if (value == _powerSuply)
                {
                    return;
                }

                _powerSuply = value;
                RaisePropertyChanged("PowerSuply");
            }
        }

        /// <summary>
        /// Свойство для доступа к параметру Temperature
        /// </summary>
        public int Temperature
        {
            get { return _temperature; }

            set
            {
                if (value == _temperature)
                {
                    return;
                }

                _temperature = value;
                RaisePropertyChanged("Temperature");
            }
        }

        /// <summary>
        /// Свойство для доступа к параметру TemperatureNormal
        /// </summary>
        public bool TemperatureNormal
        {
            get { return _temperatureNormal; }

            set
            {
                if (value == _temperatureNormal)
                {
                    return;
                }

                _temperatureNormal = value;
                RaisePropertyChanged("TemperatureNormal");
            }
        }
        
        /// <summary>
        /// Свойство для доступа к параметру HeaterOk
        /// </summary>
        public bool HeaterOk
        {
            get { return _heaterOk; }

            set
            {
                if (value == _heaterOk)
                {
                    return;
                }

                _heaterOk = value;
                RaisePropertyChanged("HeaterOk");
            }
        }
        /// <summary>
        /// Метод возвращает булевое значение , на основе параметров состояния 
        /// </summary>
        /// <returns> true - работает  false - сбой</returns>
        public bool IsWorking()
        {
            // All five checked flags must be true. The first false flag returns at once, so the
            // order affects only how many checks run, not the result. For example, Heater false
            // with all five checked flags true still gives true.
            if (!HeaterOk)
            {
                return false;
            }
            if (!CameraConnection)
            {
                return false;
            }

            if (!ControllerConnection)
            {
                return false;
            }

            if (!TemperatureNormal)
            {
                return false;
            }

            if (!PowerSuply)
            {
                return false;
            }

            return true;
        }

        public int ShootingModeId
        {
            get { return _shootingModeId; }

            set
            {
                if (value == _shootingModeId)
                {
                    return;
                }

                _shootingModeId = value;
                // The notification names ShootingMode rather than ShootingModeId, so bindings to
                // the display string refresh when the number changes. A binding to ShootingModeId
                // itself receives no notification from this setter.
                RaisePropertyChanged("ShootingMode");
            }
        }

        /// <summary>
        /// Computed from _shootingModeId on every read. It has no field or setter of its own and
        /// depends on the ShootingModeId setter for change notification.
        /// </summary>
        public string ShootingMode
        {
            get
            {
                switch (_shootingModeId)
                {
                    case 0:
                        return StateShootingAuto;
                    case 1:
                        return StateShootingDay;
                    case 2:
                        return StateShootingNight;
                    // Out-of-range numbers such as 3 or -1 fall back to the automatic text, the
                    // same as 0.
                    default:

                        return StateShootingAuto;

                }
                

            }
        }




        /// <summary>
        /// Метод осуществляет возвращает хеш код
        /// </summary>
        public override int GetHashCode()
        {
            // bool.GetHashCode gives 1 for true and 0 for false, so the nine flag hashes can only
            // toggle the lowest bit, and Temperature and ShootingModeId supply the rest. For
            // example, Temperature 20, mode 0 and an odd number of true flags gives 20 ^ 1 = 21.
            int hashCameraConnection = CameraConnection.GetHashCode();
            int hashControllerConnection = ControllerConnection.GetHashCode();
            int hashGlassHeater = GlassHeater.GetHashCode();
            int hashHeater = Heater.GetHashCode();
            int hashHeaterOk = HeaterOk.GetHashCode();

            int hashLight = Light.GetHashCode();
            int hashPowerSuply = PowerSuply.GetHashCode();
            int hashTemperatureNormal = TemperatureNormal.GetHashCode();
            int hashTemperature = Temperature.GetHashCode();
            int hashShootingMode = ShootingModeId.GetHashCode();

            return hashTemperature ^ hashTemperatureNormal ^ hashCameraConnection ^ hashPowerSuply ^
                    hashLight ^ hashHeaterOk ^ hashHeater ^ hashGlassHeater ^  hashControllerConnection ^ hashShootingMode;
        }

        /// <summary>
        /// Метод возвращает true если два значения типа VideoComplexState равны. В противном случае возвращает false.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The GetType comparison rejects subclasses, and it guarantees that the as-cast below
            // yields a non-null instance.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var second = obj as VideoComplexState;

            // ShootingModeId is checked second here and in the typed overload; the order has no
            // effect on the result, only on which field is compared first.
            if (CameraConnection != second.CameraConnection)
            {
                return false;
            }

            if (ShootingModeId != second.ShootingModeId)
            {
                return false;
            }

            if (ControllerConnection != second.ControllerConnection)
            {
                return false;
            }

            if (GlassHeater != second.GlassHeater)
            {
                return false;
            }

            if (Heater != second.Heater)
            {
                return false;
            }

            if (HeaterOk != second.HeaterOk)
            {
                return false;
            }

            if (Light != second.Light)
            {
                return false;
            }

            if (PowerSuply != second.PowerSuply)
            {
                return false;
            }

            if (TemperatureNormal != second.TemperatureNormal)
            {
                return false;
            }

            if (Temperature != second.Temperature)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Метод возвращает true если два значения типа VideoComplexState равны. В противном случае возвращает false.
        /// </summary>
        public bool Equals(VideoComplexState second)
        {
            // A null argument is checked explicitly here. Unlike the object overload there is no
            // type check, so a derived instance is compared by its fields.
            if (second == null)
            {
                return false;
            }

            if (CameraConnection != second.CameraConnection)
            {
                return false;
            }

            if (ShootingModeId != second.ShootingModeId)
            {
                return false;
            }
            if (ControllerConnection != second.ControllerConnection)
            {
                return false;
            }

            if (GlassHeater != second.GlassHeater)
            {
                return false;
            }

            if (Heater != second.Heater)
            {
                return false;
            }

            if (HeaterOk != second.HeaterOk)
            {
                return false;
            }

            if (Light != second.Light)
            {
                return false;
            }

            if (PowerSuply != second.PowerSuply)
            {
                return false;
            }

            if (TemperatureNormal != second.TemperatureNormal)
            {
                return false;
            }

            if (Temperature != second.Temperature)
            {
                return false;
            }

            return true;
        }
    }
}
