/*
 * Event-argument classes that each carry a single payload set in the constructor and exposed
 * read-only, apart from the settable FailMessage.
 */
using System;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Imaging;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Holds either a parsed Block or a response, depending on which internal constructor built it.
    /// The other member stays at its default value, so handlers must check which one is set.
    /// </summary>
    public class IncomingResponseParsedEventArgs : EventArgs
    {
        private Block _b;
        private IResponse _r;

        public Block Block { get { return _b; } }

        public IResponse Response { get { return _r; } }

        internal IncomingResponseParsedEventArgs(IResponse r)
        {
            _r = r;
        }

        internal IncomingResponseParsedEventArgs(Block b)
        {
            _b = b;
        }
    }

    public class ParsedEventArgs : EventArgs
    {
        private ScanData _sd;

        public ScanData ScanData { get { return _sd; } }

        public string FailMessage { get; set; }

        public ParsedEventArgs(ScanData sd)
        {
            _sd = sd;
        }
    }

    public class LogValueChangedEventArgs : EventArgs
    {
        private ConvertedPackage _pkg;

        public ConvertedPackage Package { get { return _pkg; } }

        public LogValueChangedEventArgs(ConvertedPackage pkg)
        {
            _pkg = pkg;
        }
    }
}
