using System;
using System.Windows.Forms;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Base of the log exporters: Start runs the export on a worker thread, which counts the
    /// entries in current and raises EntryParsed and Finished on the control's UI thread.
    /// </summary>
    public abstract class LogExporter
    {
        protected string path;
        protected volatile bool running;
        protected int current;
        private readonly Control _control;

        protected LogExporter(string path, Control c)
        {
            this.path = path;
            _control = c;
        }

        public event EventHandler EntryParsed;
        public event EventHandler Finished;

        /// <summary>
        /// Index of the entry being exported.
        /// </summary>
        public int CurrentIndex
        {
            get { return current; }
        }

        public abstract void Start();

        /// <summary>
        /// Asks the worker to stop before the next entry.
        /// </summary>
        public virtual void Cancel()
        {
            running = false;
        }

        protected void ThrowEntryParsedEvent()
        {
            Raise(EntryParsed);
        }

        protected void ThrowFinishedEvent()
        {
            Raise(Finished);
        }

        private void Raise(EventHandler handler)
        {
            if (handler == null) return;
            if (_control != null && _control.InvokeRequired)
                _control.BeginInvoke(handler, this, EventArgs.Empty);
            else
                handler(this, EventArgs.Empty);
        }
    }
}
