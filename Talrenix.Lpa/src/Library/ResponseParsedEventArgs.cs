using System;

using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// A class that provides arguments for a response that has been parsed
    /// by <see cref="LpaOps"/>
    /// </summary>
    public class ResponseParsedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the internal constructor and never reassigned, so handlers see the response
        /// exactly as it was parsed.
        /// </summary>
        private IResponse _r;

        /// <summary>
        /// The parsed response
        /// </summary>
        public IResponse Response { get { return _r; } }

        /// <summary>
        /// Internal so that only this library raises the event with a parsed response.
        /// </summary>
        internal ResponseParsedEventArgs(IResponse r)
        {
            _r = r;
        }
    }
}
