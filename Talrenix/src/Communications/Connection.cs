using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Talrenix.Utilities;

namespace Talrenix.Communications
{
    /// <summary>
    /// A link to a device. A receive thread hands each chunk to RawDataReceived and BufferHandler and
    /// offers every parsed object to the predicate of the instruction waiting in Process; objects
    /// nothing claims are raised through ObjectParsed.
    /// </summary>
    public abstract class Connection : IDisposable
    {
        private readonly object _sync = new object();
        private readonly object _processLock = new object();
        private readonly object _writeLock = new object();
        private Instruction _pending;
        private Task _queue = Task.FromResult(0);
        private volatile bool _open;

        public BufferEventHandler BufferHandler { get; set; }
        public int ReceiveTimeout { get; set; } = 3000;
        public int SendTimeout { get; set; } = 1000;
        /// <summary>
        /// Milliseconds the receive thread waits when no data is pending (serial ports).
        /// </summary>
        public int TickInterval { get; set; } = 5;
        public object Tag { get; set; }
        /// <summary>
        /// Receive buffer that BufferHandler keeps its unfinished frames in.
        /// </summary>
        public ByteBuilder Builder { get; } = new ByteBuilder();
        public bool Connected { get { return _open; } }
        public abstract string Name { get; }

        public event TypedEventHandler<object> ObjectParsed;
        public event EventHandler ConnectionClosed;
        public event TypedEventHandler<BufferEventArgs> RawDataReceived;
        public event TypedEventHandler<BufferEventArgs> RawDataSent;

        protected abstract void OpenPort();
        /// <summary>
        /// Reads what has arrived: 0 when nothing yet, -1 when the link is closed.
        /// </summary>
        protected abstract int Read(byte[] buffer);
        protected abstract void Write(byte[] bytes);
        protected abstract void ClosePort();

        public bool Open()
        {
            return Connect() == ConnectError.Success;
        }

        internal virtual ConnectError Connect()
        {
            try
            {
                OpenPort();
            }
            catch (Exception x)
            {
                try { ClosePort(); } catch { }
                return x is UnauthorizedAccessException ? ConnectError.UnauthorizedAccess
                    : x is ArgumentException ? ConnectError.InvalidArgument
                    : x is FileNotFoundException || x is SocketException s && s.SocketErrorCode == SocketError.ConnectionRefused ? ConnectError.FileNotFound
                    : x is InvalidOperationException ? ConnectError.PortInUse
                    : x is TimeoutException || x is SocketException ? ConnectError.Timeout
                    : ConnectError.PortNotFound;
            }
            _open = true;
            new Thread(ReceiveLoop) { IsBackground = true, Name = Name }.Start();
            return ConnectError.Success;
        }

        private void ReceiveLoop()
        {
            byte[] buffer = new byte[32768];
            while (_open)
            {
                int n;
                try { n = Read(buffer); }
                catch { break; }
                if (n < 0) break;
                if (n == 0) continue;
                try
                {
                    BufferEventArgs e = new BufferEventArgs(buffer, 0, n);
                    if (RawDataReceived != null) RawDataReceived(this, e);
                    BufferEventHandler handler = BufferHandler;
                    if (handler != null)
                        foreach (object obj in handler(this, e))
                            Offer(obj);
                }
                catch
                {
                    // A chunk that fails to parse or to be handled is lost; the link stays up.
                }
            }
            Close();
        }

        private void Offer(object obj)
        {
            bool claimed = false;
            lock (_sync)
            {
                Instruction i = _pending;
                if (i != null && i.Handler(this, new ResponseEventArgs(obj, i)))
                {
                    _pending = null;
                    claimed = true;
                    Monitor.PulseAll(_sync);
                }
            }
            if (!claimed && ObjectParsed != null) ObjectParsed(this, obj);
        }

        /// <summary>
        /// Sends the instruction and waits until its predicate accepts a reply, ReceiveTimeout passes
        /// or the link closes. One instruction is processed at a time.
        /// </summary>
        public ProcessError Process(Instruction i)
        {
            lock (_processLock)
            {
                if (i.Handler == null) return Send(i.Command) ? ProcessError.None : ProcessError.Disconnected;
                lock (_sync) _pending = i;
                if (!Send(i.Command))
                {
                    lock (_sync) _pending = null;
                    return ProcessError.Disconnected;
                }
                lock (_sync)
                {
                    int end = Environment.TickCount + ReceiveTimeout, left;
                    while (_pending == i && _open && (left = end - Environment.TickCount) > 0)
                        Monitor.Wait(_sync, left);
                    if (_pending != i) return ProcessError.None;
                    _pending = null;
                    return _open ? ProcessError.Timeout : ProcessError.Disconnected;
                }
            }
        }

        public IAsyncResult BeginProcess(AsyncCallback callback, params Instruction[] instructions)
        {
            return BeginProcess(callback, null, instructions);
        }

        /// <summary>
        /// Processes the instructions one after another on a worker, after those of earlier calls,
        /// stopping at the first error, then calls callback.
        /// </summary>
        public IAsyncResult BeginProcess(AsyncCallback callback, object state, params Instruction[] instructions)
        {
            InstructionAsyncResult ar = new InstructionAsyncResult(state, instructions);
            lock (_sync)
                _queue = _queue.ContinueWith(t =>
                {
                    foreach (Instruction i in instructions)
                        if ((ar.Error = Process(i)) != ProcessError.None) break;
                    ar.Complete();
                    if (callback != null) callback(ar);
                });
            return ar;
        }

        public Instruction[] EndProcess(IAsyncResult ar)
        {
            InstructionAsyncResult r = (InstructionAsyncResult)ar;
            r.AsyncWaitHandle.WaitOne();
            return r.Instructions;
        }

        /// <summary>
        /// Sends bytes without waiting for a reply.
        /// </summary>
        public void SendPacket(byte[] bytes)
        {
            Send(bytes);
        }

        private bool Send(byte[] bytes)
        {
            if (!_open) return false;
            try
            {
                lock (_writeLock) Write(bytes);
            }
            catch
            {
                Close();
                return false;
            }
            if (RawDataSent != null) RawDataSent(this, new BufferEventArgs(bytes, 0, bytes.Length));
            return true;
        }

        /// <summary>
        /// Closes the link; a waiting Process returns Disconnected and ConnectionClosed is raised once.
        /// </summary>
        public void Close()
        {
            lock (_sync)
            {
                if (!_open) return;
                _open = false;
                Monitor.PulseAll(_sync);
            }
            try { ClosePort(); } catch { }
            if (ConnectionClosed != null) ConnectionClosed(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Close();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
