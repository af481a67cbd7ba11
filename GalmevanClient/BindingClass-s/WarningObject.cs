/*
 * Represents one alarm entry for a complex. The constructor snapshots which of five state checks
 * are failing, turning each false state flag into a true fault flag, and stamps the local time.
 * Cause renders the active fault flags as semicolon-separated text. CheckCauses merges a newer
 * snapshot into this entry and reports whether any fault has newly become active. Model 1 uses all
 * five flags, model 2 only the camera flag, and for any other model Cause returns null and
 * CheckCauses returns false. Equality and the hash use only the complex id, the complex name and
 * the object name.
 */
using GalaSoft.MvvmLight;
using System;

namespace GalmevanClient.BindingClass_s
{
    public class WarningObject : ObservableObject
    {
  
        /// <summary>
        /// These flags are inverted relative to VideoComplexState: true here means the
        /// corresponding check failed, so for example temperatureNormal true means the temperature
        /// is out of range.
        /// </summary>
        public bool cameraConnection;
        public bool contollerConnection;
        public bool temperatureNormal;
        public bool heaterOk;
        public bool powerSuply;

        private string _object;
        private string _complex;
        private DateTime _time;
        private int _complexId;
        private int _modelId;
        /// <summary>
        /// complex, its Info and its ComplexState are all dereferenced without checks, so each must
        /// be non-null.
        /// </summary>
        public WarningObject(string obsobject, VideoComplex complex)
        {
            _modelId = complex.Info.Model;
            _object = obsobject;
            _complex = complex.Info.Name;
            _complexId = complex.Info.Id;
            // Only failing checks set a flag; checks that pass leave the field at its default of
            // false.
            if (!complex.ComplexState.CameraConnection)
            {
                cameraConnection = true;
            }

            if (!complex.ComplexState.ControllerConnection)
            {
                contollerConnection = true;
            }
            if (!complex.ComplexState.TemperatureNormal)
            {
                temperatureNormal = true;
            }
            if (!complex.ComplexState.HeaterOk)
            {
                heaterOk = true;
            }

            if (!complex.ComplexState.PowerSuply)
            {
                powerSuply = true;
            }

            // Records local time from DateTime.Now, not UTC.
            _time = DateTime.Now;
        }

        public string Object
        {
            get { return _object; }
            set { _object = value; }
        }


        public string Complex
        {
            get { return _complex; }
            set { _complex = value; }
        }

        public string Cause
        {
            get {
                // Starting from null lets the first text stand alone, because concatenating null
                // with a string yields just that string. The separator is added only once cause is
                // non-null, so camera and power faults give the camera text, "; ", then the power
                // text.
                string cause = null;
                if (_modelId == 1)
                {
                    if (cameraConnection)
                    {
                        cause += "нет соединения с камерой";
                    }

                    if (contollerConnection)
                    {
                        if (cause != null)
                        {
                            cause += "; ";
                        }
                        cause += "нет соединения с контроллером";
                    }
                    if (temperatureNormal)
                    {
                        if (cause != null) cause += "; ";
                        cause += "температура вышла за допустимые пределы";

                    }
                    if (heaterOk)
                    {
                        if (cause != null) cause += "; ";
                        cause += "обогреватель не работает";

                    }
                    if (powerSuply)
                    {
                        if (cause != null) cause  += "; ";
                        cause += "пропало питание";
                    }
                }
                // Model 2 reports only the camera fault, so the other four flags never appear in
                // its text even if the constructor set them.
                if (_modelId == 2)
                {
                    if (cameraConnection) cause += "нет соединения с камерой";

                }
                // Returns null when none of the listed faults is set or when the model is neither
                // 1 nor 2.
                return cause;
            }
        }

        /// <summary>
        /// For each flag that differs, this entry takes newObject's value, and the result becomes
        /// true only if the flag turned on. For each flag that matches, newObject's flag is
        /// cleared, so afterwards newObject holds only the changes. For example, stored camera true
        /// and power false against new camera true and power true: camera is cleared on newObject,
        /// power is copied here, and the method returns true.
        /// </summary>
        public bool CheckCauses(WarningObject newObject)
        {
            bool isWarning = false;
            if (_modelId == 1)
            {
                if (newObject.cameraConnection != cameraConnection)
                {
                    if (newObject.cameraConnection)
                    {
                        isWarning = true;
                    }
                    cameraConnection = newObject.cameraConnection;
                }
                else
                {
                    newObject.cameraConnection = false;
                }
                if (newObject.contollerConnection != contollerConnection)
                {
                    if (newObject.contollerConnection)
                    {
                        isWarning = true;
                    }
                    contollerConnection = newObject.contollerConnection;
                }
                else
                {
                    newObject.contollerConnection = false;
                }
                if (newObject.heaterOk != heaterOk)
                {
                    if (newObject.heaterOk)
                    {
                        isWarning = true;
                    }
                    heaterOk = newObject.heaterOk;
                }
                else
                {
                    newObject.heaterOk = false;
                }

                if (newObject.powerSuply != powerSuply)
                {
                    if (newObject.powerSuply)
                    {
                        isWarning = true;
                    }
                    powerSuply = newObject.powerSuply;
                }
                else
                {
                    newObject.powerSuply = false;
                }
                if (newObject.temperatureNormal != temperatureNormal)
                {
                    if (newObject.temperatureNormal)
                    {
                        isWarning = true;
                    }
                    temperatureNormal = newObject.temperatureNormal;
                }
                else
                {
                    newObject.temperatureNormal = false;
                }
            }
            // For model 2 only the camera flag is merged, and the other four flags of both objects
            // stay as they are.
            if(_modelId == 2)
            {
                if (newObject.cameraConnection != cameraConnection)
                {
                    if (newObject.cameraConnection)
                    {
                        isWarning = true;
                    }
                    cameraConnection = newObject.cameraConnection;
                }
                else
                {
                    newObject.cameraConnection = false;
                }
               
            }
            return isWarning;
        }

        

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }
        
        public int ComplexID
        {
            get { return _complexId; }
            set { _complexId = value; }
        }
        /// <summary>
        /// Two warnings for the same complex id, complex name and object are equal whatever their
        /// fault flags or times.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var second = obj as WarningObject;

            if (ComplexID != second.ComplexID)
            {
                return false;
            }
            if (Complex != second.Complex)
            {
                return false;
            }
            if (Object != second.Object)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// y must not be null. There is no type check here, so a derived instance is compared by
        /// these three fields.
        /// </summary>
        public bool Equals(WarningObject y)
        {
            if (ComplexID != y.ComplexID)
            {
                return false;
            }
            if (Complex != y.Complex)
                return false;
            if (Object != y.Object)
            {
                return false;
            }


            return true;
        }
        public override int GetHashCode()
        {
            // XORs the same three values that Equals compares, so equal warnings share a hash; a
            // null name contributes 0.
            int hashComplex = ComplexID.GetHashCode();
            int hashComplexName = (Complex == null) ? 0 : Complex.GetHashCode();
            int hashObj = (Object == null) ? 0 : Object.GetHashCode();
            return hashComplexName ^ hashComplex ^ hashObj;
        }
    }
}
