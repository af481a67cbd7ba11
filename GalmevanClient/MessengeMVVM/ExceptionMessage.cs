/*
 * Carries one exception as a message object; the exception is set once in the constructor and then
 * exposed read-only.
 */
namespace GalmevanClient.MessengeMVVM
{
    using System;

    internal class ExceptionMessage
    {
        #region Constructors

        public ExceptionMessage(Exception e)
        {
            Exception = e;
        }

        #endregion Constructors

        #region Properties

        public Exception Exception { get; }

        #endregion Properties
    }
}
