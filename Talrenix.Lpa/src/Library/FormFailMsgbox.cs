using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// The fail message window LpaSet shows. One window serves every set, so it keeps the last
    /// message of each wire, one line per wire.
    /// </summary>
    public class FormFailMsgbox : Form
    {
        private readonly Label _lblMessage = new Label();
        private readonly SortedDictionary<int, string> _messages = new SortedDictionary<int, string>();

        public FormFailMsgbox()
        {
            _lblMessage.Dock = DockStyle.Fill;
            _lblMessage.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            _lblMessage.ForeColor = Color.Red;
            _lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(_lblMessage);
            ClientSize = new Size(420, 160);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        public void SetMessageText(string message, int wireNumber)
        {
            _messages[wireNumber] = LpaOps.RM.GetString("Enum_Wire" + wireNumber) + ": " + message;
            _lblMessage.Text = string.Join(Environment.NewLine, _messages.Values);
        }

        /// <summary>
        /// Raises the window above other programs and gives it the focus.
        /// </summary>
        public void ShoveToForeground()
        {
            TopMost = true;
            Activate();
        }
    }
}
