using System.Windows.Forms;

namespace WireScan
{
    /// <summary>
    /// Simple class used to store a connection string and its communication type.
    /// </summary>
    public class CommConnection
    {
        /// <summary>
        /// Free-form data attached to this connection
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Show what communication type this connection is
        /// </summary>
        public Talrenix.Communications.ConnectionType ConnType { get; set; }

        /// <summary>
        /// The connection string of this connection
        /// </summary>
        public string ConnString { get; set; }

        /// <summary>
        /// Parameterized constructor for CommConnection.  Sets the connection string and type.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="connectionType">The communication type of the connection.</param>
        public CommConnection(string connectionString, Talrenix.Communications.ConnectionType connectionType)
        {
            // Tag is not set here, so it stays null until a caller assigns it. Both values are
            // stored as given, with no check for a null or empty connection string.
            ConnType = connectionType;
            ConnString = connectionString;
        }
    }
}
