/*
 * A Windows Forms control that, while subscribed to a connection's ObjectParsed event, answers
 * each parsed ScopeDataResponse by queuing _delObjectParsedInvoked onto the control's own thread
 * with the argument false. Disposing the control unsubscribes that handler from any connection it
 * holds.
 */
namespace Talrenix.Lpa.Realtime
{
    using System;
    using System.Windows.Forms;

    using Talrenix.Communications;
    using Talrenix;

    using Talrenix.Lpa.Library;
    using Talrenix.Lpa.Protocol;

    using Talrenix.Utilities;

    public class HardwareStatusControl : Control
    {
        
        private Action<bool> _delObjectParsedInvoked;

        private Connection _connection;

        public HardwareStatusControl(Connection c)
            : base()
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The guard skips unsubscribing when no connection is held.
            if (_connection != null)
            {
                _connection.ObjectParsed -= OnObjectParsed;
            }
        }

        /// <summary>
        /// Other parsed object types are ignored, and BeginInvoke returns at once without waiting
        /// for the delegate to run.
        /// </summary>
        private void OnObjectParsed(object sender, object obj)
        {
            ScopeDataResponse sdr = obj as ScopeDataResponse;
            if (sdr != null)
            {
                this.BeginInvoke(_delObjectParsedInvoked, false);
            }
        }

        public void Initialize(int xcount, double[] voltages)
        {
        }
    }
}
