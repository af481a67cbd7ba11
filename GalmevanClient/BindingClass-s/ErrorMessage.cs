/*
 * Exception type that carries a list of message strings and a visibility flag instead of a single
 * message; ExecuterCommand throws it, or sends it through Messenger, when a server command fails.
 */
using System;
using System.Collections.Generic;

namespace GalmevanClient.BindingClass_s
{
    public class ErrorMessage:Exception
    {
        private List<string> _errorList;
        private bool _visibility;

        /// <summary>
        /// Nothing is passed to the base Exception, so its Message stays the default text.
        /// </summary>
        public ErrorMessage(List<string> errorList, bool visibility) 
        {
            _errorList = errorList;
            _visibility = visibility;
        }

        public List<string> ErrorList
        {
            get
            {
                return _errorList;
            }
            set
            {
                _errorList = value;
            }
        }
        public bool Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }
    }
}
