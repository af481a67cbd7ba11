/*
 * Carries server error strings in ErrorList; NetworkProvider.SendMessage throws it with the
 * reply's Errors array, or with one message when the reply is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrideTix
{
    public class ServerException : Exception
    {
        private List<string> _errorList = new List<string>();

        public ServerException(string[] errorsArray)
        {
            _errorList = errorsArray.ToList();
        }

        public ServerException(string errors)
        {
            _errorList.Add(errors);
        }

        public List<string> ErrorList
        {
            get
            {
                return _errorList;
            }
        }
    }
}
