/*
 * Bindable model of an observed object with an id, a name and a correctness flag, plus an equality
 * comparer for it. Setters raise change notifications only when the value actually differs, so a
 * polling loop that writes the same value again stays silent. Equality and hashing use Id and Name
 * only, so DataService can compare a freshly fetched list with the held one and the client-side
 * IsCorrect flag never causes a mismatch.
 */
using System;
using System.Collections.Generic;

using GalaSoft.MvvmLight;

namespace GalmevanClient.BindingClass_s
{
    public class ObservableObjectInfo : ViewModelBase
    {
        private int _id;
        private string _name = string.Empty;
        /// <summary>
        /// Defaults to true; DataService sets it to false when any complex linked to this object is
        /// not working.
        /// </summary>
        private bool _isCorrect = true;

        public ObservableObjectInfo() { }

        public ObservableObjectInfo(int id, string name) 
        {
            _id = id;
            _name = name;
        }

        public int Id 
        { 
            get { return _id; } 
            set 
            {
                if (value != _id)
                {
                    _id = value;
                    RaisePropertyChanged("Id");
                }
            } 
        }
        public string Name 
        { 
            get 
            {
                return _name; 
            } 
            
            set 
            {
                if (value != _name)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            
            } 
        }
        public bool IsCorrect 
        { 
            get 
            {
                return _isCorrect; 
            } 
            set 
            { 
                if (value != _isCorrect)
                {
                    _isCorrect = value;
                    RaisePropertyChanged("IsCorrect");
                }
            } 
        }

        
        /// <summary>
        /// The runtime type is checked first, so a subclass instance never equals a base instance
        /// even when Id and Name match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            
            var objectInfo = obj as ObservableObjectInfo;

            if (this.Id != objectInfo.Id)
                 return false;
            if (this.Name != objectInfo.Name)
                return false;

            return true;

        }

        public bool Equals(ObservableObjectInfo objectInfo)
        {
            if (objectInfo == null)
            {
                return false;
            }
            
            if (this.Id != objectInfo.Id)
                 return false;
            if (this.Name != objectInfo.Name)
                return false;

            return true;
        }
        public override int GetHashCode()
        {
            int id = Id.GetHashCode();

            // XOR of both hashes, with a null Name contributing 0; for example Id 5 with a null
            // Name hashes to 5, because an int hashes to its own value.
            return (Name == null ? 0 : Name.GetHashCode() ) ^ id;
        }

    }
    public class ObservableObjectComparer : IEqualityComparer<ObservableObjectInfo>
    {
        public bool Equals(ObservableObjectInfo x, ObservableObjectInfo y)
        {
            // Returns false when either side is null, so two nulls are not equal under this
            // comparer; otherwise the call goes to ObservableObjectInfo's Equals.
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                return false;

            return x.Equals(y);
        }
        public int GetHashCode(ObservableObjectInfo obj)
        {
            return obj == null ? 0 : obj.GetHashCode();
        }
    }
}
