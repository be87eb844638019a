/*
 * Property bag that carries context for a system event to COM clients.
 * DeviceManager.NotifySystemEvent passes it to each registered handler's SystemEventReceived.
 * Every property is freely settable and has no default beyond the type's own.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Talrenix;

namespace Talrenix.Lpa.Interop.DataTypes
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SystemEventData : ISystemEventData
    {
        public int DeviceId
        {
            get;
            set;
        }
        public int WireIndex
        {
            get;
            set;
        }
        public int AnalysisMode
        {
            get;
            set;
        }
        /// <summary>
        /// Reference type, so it stays null unless the sender assigns it.
        /// </summary>
        public CultureInfo Language
        {
            get;
            set;
        }
        public string User
        {
            get;
            set;
        }
        public FormWindowState WindowState
        {
            get;
            set;
        }
        public DataTypes.ConnectionState ConnectionState
        {
            get;
            set;
        }
    }
}
