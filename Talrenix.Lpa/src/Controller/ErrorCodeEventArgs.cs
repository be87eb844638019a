/*
 * Carries a single ErrorCode as event data; it is fixed at construction and read-only.
 */
using System;

namespace Talrenix.Lpa.Controller
{
    public class ErrorCodeEventArgs : EventArgs
    {
        private Talrenix.Lpa.Library.ErrorCode _ec;

        public Talrenix.Lpa.Library.ErrorCode ErrorCode
        {
            get { return _ec; }
        }

        public ErrorCodeEventArgs(Talrenix.Lpa.Library.ErrorCode ec)
        {
            _ec = ec;
        }
    }
}
