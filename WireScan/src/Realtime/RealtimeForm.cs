/*
 * Hosts a realtime capture window whose logic lives in a RealtimeController built from the model's
 * connection. The form routes its load and save menu items to the controller's handlers and closes
 * itself when the controller reports that the connection closed. Start and save are enabled only
 * if a connected link exists when the form is built. A setup dialog for the model's first set can
 * also be opened from here.
 */
using System;
using System.Windows.Forms;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Realtime;
using Talrenix.Lpa.Interop;

namespace WireScan.Realtime
{
    public partial class RealtimeForm : Form, ITranslatable
    {
        private readonly RealtimeController _c;
        private readonly LpaModel _model;

        public RealtimeController Controller { get { return this._c; } }

        #region Construction / Destruction
        public RealtimeForm(LpaModel model)
        {
            this.InitializeComponent();
            // InitializeComponent must run first, because the controller and the lines below use
            // the designer-created controls. The connection may be null here.
            this._c = new RealtimeController(this, model.Connection);
            this._model = model;
            this._btnStart.Enabled = (model.Connection != null && model.Connection.Connected);
            this._menuRealtimeSave.Enabled = this._btnStart.Enabled;

            this._menuRealtimeSave.Click += this._c.OnSaveData;
            this._menuRealtimeLoad.Click += this._c.OnLoadData;
            this._c.ConnectionClosed += this.OnConnectionClosed;
            this.Translate(Program.RM, ResourceManager.CultureInfo);
        }

        private void OnConnectionClosed(object sender, EventArgs e)
        {
            if (this.IsDisposed || this.Disposing) return;
            // BeginInvoke queues the close onto the thread that owns the form's handle. The form
            // can be disposed before the queued call runs, hence the second check.
            this.BeginInvoke(new MethodInvoker(() => { if (!this.IsDisposed) this.Close(); }));
        }

        private void OnClose(object sender, EventArgs e)
        {
            base.Dispose();
        }
        #endregion

        #region ITranslatable
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this.Text = resources.GetString("RT_Title", culture);
            this._btnStart.Text = resources.GetString("RT_Start");
            this._btnStop.Text = resources.GetString("RT_Stop");
            this._grpDuration.Text = resources.GetString("RT_Duration");
            this._grpTrigger.Text = resources.GetString("RT_TriggerMode");
            this._lblComment.Text = resources.GetString("RT_Comment") + ":";
            this._btnClose.Text = resources.GetString("RT_menuRealtimeClose");
            this._menuRealtimeLoad.Text = resources.GetString("RT_menuRealtimeLoad") + "...";
            this._menuRealtimeSave.Text = resources.GetString("RT_menuRealtimeSave") + "...";
        }
        #endregion

        private void _btnSetup_Click(object sender, EventArgs e)
        {
            // This needs the model to hold at least one set. The dialog is disposed once
            // ShowDialog returns.
            SetupForm dlg = new SetupForm(this._model.Sets[0]);
            dlg.ShowDialog();
            dlg.Dispose();
        }
    }
}
