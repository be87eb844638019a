using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Talrenix.Communications;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Settings kept as an XML file: Save writes the public read/write properties and fields of
    /// the derived class with XmlSerializer, Reload reads them back into this instance. The
    /// derived class names the file through SetPaths.
    /// </summary>
    public abstract class XmlSettings
    {
        private bool _deleted;

        protected XmlSettings()
        {
            AC = new AutoConnect();
        }

        protected XmlSettings(int id) : this()
        {
            Id = id;
        }

        /// <summary>
        /// Device id given at construction; it is not stored in the file.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// The connection made automatically for this device.
        /// </summary>
        public AutoConnect AC { get; set; }

        public bool ReversePlot1 { get; set; }
        public bool ReversePlot2 { get; set; }

        protected abstract void SetPaths(out string directoryPath, out string filePath);

        /// <summary>
        /// Reads the file back into this instance; a missing file leaves the values as they are.
        /// </summary>
        public virtual void Reload()
        {
            string dir, file;
            SetPaths(out dir, out file);
            if (!File.Exists(file)) return;
            object loaded;
            using (var stream = File.OpenRead(file))
                loaded = new XmlSerializer(GetType()).Deserialize(stream);
            foreach (MemberInfo m in GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                var p = m as PropertyInfo;
                var f = m as FieldInfo;
                if (m.IsDefined(typeof(XmlIgnoreAttribute), true)) continue;
                if (p != null && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    p.SetValue(this, p.GetValue(loaded));
                else if (f != null && !f.IsInitOnly && !f.IsLiteral)
                    f.SetValue(this, f.GetValue(loaded));
            }
        }

        /// <summary>
        /// Writes the file; after Delete nothing is written again, so a removed device stays removed.
        /// </summary>
        public virtual void Save()
        {
            if (_deleted) return;
            string dir, file;
            SetPaths(out dir, out file);
            Directory.CreateDirectory(dir);
            using (var stream = File.Create(file))
                new XmlSerializer(GetType()).Serialize(stream, this);
        }

        public void Delete()
        {
            _deleted = true;
            string dir, file;
            SetPaths(out dir, out file);
            File.Delete(file);
        }

        /// <summary>
        /// Stores the connection of args as the settings' automatic connection.
        /// </summary>
        public static void SetRegistry(XmlSettings settings, ConnectEventArgs args)
        {
            ConnectionInfo info = args.ConnectionInfo;
            settings.AC = new AutoConnect
            {
                Enabled = args.Enabled,
                ConnectionType = (int)args.ConnectionType,
                ComPort = info.ComPort,
                BaudRate = (int)info.BaudRate,
                IPAddress = info.IPAddress == null ? null : info.IPAddress.ToString(),
                TcpPort = info.TcpPort,
                DeviceNumber = info.DeviceNumber,
                UsbSerialNumber = info.UsbSerialNumber,
            };
        }

        public class AutoConnect
        {
            public bool Enabled { get; set; }
            /// <summary>
            /// A Talrenix.Communications.ConnectionType value.
            /// </summary>
            public int ConnectionType { get; set; }
            public string ComPort { get; set; }
            public int BaudRate { get; set; }
            public string IPAddress { get; set; }
            public int TcpPort { get; set; }
            public int DeviceNumber { get; set; }
            public string UsbSerialNumber { get; set; }
        }
    }
}
