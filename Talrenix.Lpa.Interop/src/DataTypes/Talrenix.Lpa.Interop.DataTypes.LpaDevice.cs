/*
 * Holds the id, wire count and name of one machine, all fixed at construction, plus a connection
 * flag that notifies listeners only when its value really changes. An empty or null name is
 * replaced by a generated one, and two instances count as equal whenever their DeviceId matches.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop.DataTypes
{
    /// <summary>
    /// Holds basic info about connected machine
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LpaDevice : ILpaDevice, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field that lets the IsConnected setter compare the old value before raising
        /// PropertyChanged.
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// Device Id
        /// </summary>
        public int DeviceId
        {
            get;
            private set;
        }
        /// <summary>
        /// Number of wires/channels
        /// </summary>
        public int NumberWires
        {
            get;
            private set;
        }
        /// <summary>
        /// Friendly name
        /// </summary>
        public string DeviceName
        {
            get;
            private set;
        }
        /// <summary>
        /// Is machine connected
        /// </summary>
        [ComVisible(false)]
        public bool IsConnected
        {
            get
            {
                return this._isConnected;
            }
            // Only code in this assembly can set it, and assigning the current value again raises
            // no event.
            internal set
            {
                if (value != this._isConnected)
                {
                    this._isConnected = value;
                    this.OnPropertyChanged("IsConnected");
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceId">Device Id</param>
        /// <param name="numWires">Number of wires</param>
        /// <param name="name">Friendly name</param>
        /// <param name="isConnected">Is connected</param>
        public LpaDevice(int deviceId, int numWires, string name = "", bool isConnected = false)
        {
            this.DeviceId = deviceId;
            this.NumberWires = numWires;
            // Example: deviceId 3 with name "" or null gives "LPA3"; any non-empty name is kept as
            // given.
            this.DeviceName = (string.IsNullOrEmpty(name) ? "LPA" + deviceId : name);
            // This runs through the setter, but no handler can be subscribed yet, so no
            // PropertyChanged event fires during construction.
            this.IsConnected = isConnected;
        }

        /// <summary>
        /// Name, wire count and connection state are ignored, so two objects built for device 3
        /// with different names are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            LpaDevice device = obj as LpaDevice;
            if (device == null)
            {
                return false;
            }
            else
            {
                return device.DeviceId == this.DeviceId;
            }
        }

        private void OnPropertyChanged(string propName)
        {
            // The event field is null while nobody is subscribed, so raising it without this check
            // would throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
    }
}
