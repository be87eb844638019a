/*
 * Exception that carries an LpaResultCode, a message and an optional inner exception, each as a
 * property set only by the constructor.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    [ComVisible(true)]
    public class LpaErrorException : Exception
    {
        public Exception Exception { get; private set; }
        public LpaResultCode ErroCode { get; private set; }
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// The message is stored only in ErrorMessage, because no base constructor receives it.
        /// </summary>
        public LpaErrorException(LpaResultCode resultCode, string errorMessage = "", Exception exception = null)
        {
            ErroCode = resultCode;
            ErrorMessage = errorMessage;
            Exception = exception;
        }
    }
}
