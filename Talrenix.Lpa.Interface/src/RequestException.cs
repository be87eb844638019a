/*
 * An exception that records a failed request: the Message that was sent, a RequestError code and
 * optional text. Both constructors set the message and the code, and only the three-argument one
 * sets RequestText.
 */
using System;

namespace Talrenix.Lpa.Interface
{
    public class RequestException : Exception
    {
        #region Member Variables

        //##############################################################################################################

        private RequestError _error;
        private Message _msg;
        /// <summary>
        /// Stays null when the two-argument constructor is used.
        /// </summary>
        private string _text;

        #endregion

        #region Public Properties

        //##############################################################################################################

        public RequestError RequestError
        {
            get { return _error; }
        }

        /// <summary>
        /// Returns the Message passed to the constructor and is separate from the inherited
        /// Exception.Message string.
        /// </summary>
        public Message RequestMessage
        {
            get { return _msg; }
        }

        public string RequestText
        {
            get { return _text; }
        }

        #endregion

        #region Public Constructors

        //##############################################################################################################

        public RequestException(Message msg, RequestError error)
        {
            _msg = msg;
            _error = error;
        }

        //##############################################################################################################

        public RequestException(Message msg, RequestError error, string text)
            : this(msg, error)
        {
            _text = text;
        }

        #endregion
    }
}
