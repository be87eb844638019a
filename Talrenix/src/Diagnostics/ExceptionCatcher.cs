using System.Threading;
using System.Windows.Forms;

namespace Talrenix.Diagnostics
{
    /// <summary>
    /// While enabled, exceptions left unhandled on the UI thread are shown in a message box
    /// instead of ending the program.
    /// </summary>
    public static class ExceptionCatcher
    {
        private static bool _enabled;

        public static bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (value)
                    Application.ThreadException += OnThreadException;
                else
                    Application.ThreadException -= OnThreadException;
            }
        }

        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
