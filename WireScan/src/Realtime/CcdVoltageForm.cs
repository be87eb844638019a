/*
 * Shows a live CCD view for one connection and lets the user set the CCD threshold. The
 * constructor puts a RealtimeCcdControl inside the panel and copies its cursor readings into text
 * boxes. It also creates a RealtimeCcdController and subscribes to its events. When collection
 * starts or stops, OnCollect changes the connection's tick interval and locks the threshold
 * controls. When the connection closes, the form closes, and on closing it saves its window state
 * to Program.Settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;

using Talrenix;
using Talrenix.Lpa;
using Talrenix.Lpa.Realtime;
using WindowsExplorer;

using Talrenix.Communications;
using Talrenix.Utilities;
using WireScan.Realtime;

namespace WireScan.Realtime
{
    public class CcdVoltageForm : Form, ITranslatable
    {
        public RealtimeCcdController Controller
        {
            get
            { return _cont; }
        }

        /// <summary>
        /// Created in the constructor; Translate and OnCollect both read it, so it must be set
        /// before either runs.
        /// </summary>
        private RealtimeCcdController _cont;
        private Connection _c;
        private RealtimeCcdControl _ccd;

        #region Designer Generated Code

        private System.ComponentModel.IContainer components;
        private Button _btnClose;
        private Panel _panel;
        private TextBox _txtCovered;
        private Label _lblCovered;
        private Button _btnCollect;
        private CheckBox _chkHold;
        private HScrollBar _scrollBar;
        private Button _btnCapture;
        private NumericUpDown _numCaptureCount;
        private Label _lblSamplesToCapture;
        private ToolStripButton _tsLoadSnapList;
        private ToolStripButton _tsBackToOnline;
        private ToolStripComboBox _tsGridCombo;
        private Label _lblVoltage;
        private TextBox _txtVoltage;
        private Label _lblPixel;
        private TextBox _txtPixel;
        private Label _lblThresholdLevel;
        private HScrollBar _scrollView;
        private TextBox _txtCCD;
        private Label _lblCCDThresh;
        private NumericUpDown _numThreshold;
        private Button _cmdApply;

        #endregion Designer Generated Code

        /// <summary>
        /// InitializeComponent must run first so that _panel and the threshold controls exist
        /// before they are used below.
        /// </summary>
        public CcdVoltageForm(Connection c, int imageRes)
        {
            InitializeComponent();

            Program.SetIcon(this, Properties.Resources.application_view_icons);

            _c = c;

            _ccd = new RealtimeCcdControl(c);
            _ccd.Parent = _panel;
            _ccd.Dock = DockStyle.Fill;
            _ccd.MouseIntensityChanged +=
                delegate(int intensity, int x, int y, double voltage)
                {
                    _txtCovered.Text = intensity.ToString();
                    // The vertical position is shown inverted against 100: y = 30 displays 70.
                    _txtCCD.Text = "" + (100 - y);
                    // The pixel is shown one-based: x = 0 displays 1.
                    _txtPixel.Text = "" + (x + 1);
                    _txtVoltage.Text = string.Format("~{0}", voltage);

                };
            // The threshold input is limited to the protocol's CCD threshold range.
            _numThreshold.Minimum = Talrenix.Lpa.Protocol.LpaDefaults.Ccd.CcdThresholdMin;
            _numThreshold.Maximum = Talrenix.Lpa.Protocol.LpaDefaults.Ccd.CcdThresholdMax;
            _cont = new RealtimeCcdController(this, imageRes);
            _cont.ConnectionClosed += OnConnectionClosed;
            _cont.CollectionStateChanged += OnCollectionStateChanged;
            _cont.ThresholdApplied += OnThresholdApplied;

            // This must come after _cont is assigned, because Translate calls _cont.Translate.
            Translate(Program.RM, ResourceManager.CultureInfo);

            _btnCollect.Click += OnCollect;
        }

        private void OnThresholdApplied(object sender, EventArgs e)
        {
            // The controller passes the result as a boxed bool in sender; any other sender is
            // ignored and no message is shown.
            var b = sender as bool?;
            if (b == null)
                return;
            if (!b.Value)
                MessageBox.Show("Failed to updated CCD threshold.", "Scope Mode",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            else MessageBox.Show("Threshold update successful! ", "Scope Mode",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reuses OnCollect only to refresh the button and threshold controls for the new state.
        /// </summary>
        private void OnCollectionStateChanged(object sender, EventArgs e)
        {
            OnCollect(null, null);
        }

        private void OnConnectionClosed(object sender, EventArgs e)
        {
            // BeginInvoke queues Close on the form's UI thread instead of calling it inside the
            // event. The Close button's Click is also wired to this handler.
            BeginInvoke((MethodInvoker)delegate
            {
                Close();
            });
        }

        void OnCollect(object sender, EventArgs e)
        {
            // While collecting, the tick interval is 100 and the button shows the stop icon. When
            // idle, the interval is 5 and the button shows the transmit icon.
            if (_cont.IsCollecting)
            {
                _c.TickInterval = 100;
                _btnCollect.Image = Properties.Resources.control_stop_blue;
            }
            else
            {
                _c.TickInterval = 5;
                _btnCollect.Image = Properties.Resources.transmit;
            }

            // The threshold can only be edited and applied while no collection is running.
            _numThreshold.Enabled = !_cont.IsCollecting;
            _cmdApply.Enabled = !_cont.IsCollecting;
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _cmdApply.Text = resources.GetString("dialog_Apply");
            _btnClose.Text = resources.GetString("SCM_Close");
            _lblVoltage.Text = resources.GetString("SCM_Voltage");
            _cont.Translate(resources, culture);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Program.Settings.ScopeWindowState = WindowState;
            // Size and location are saved only in Normal state, so maximized or minimized bounds
            // never replace the saved restore bounds.
            if (WindowState == FormWindowState.Normal)
            {
                Program.Settings.ScopeSize = Size;
                Program.Settings.ScopeLocation = Location;
            }

            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the close handler from the controller before the form's components are
            // disposed.
            _cont.ConnectionClosed -= OnConnectionClosed;

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _tsGridCombo = new ToolStripComboBox();
            _tsLoadSnapList = new ToolStripButton();
            _tsBackToOnline = new ToolStripButton();
            _btnClose = new Button();
            _panel = new Panel();
            _txtCovered = new TextBox();
            _lblCovered = new Label();
            _btnCollect = new Button();
            _chkHold = new CheckBox();
            _scrollBar = new HScrollBar();
            _btnCapture = new Button();
            _numCaptureCount = new NumericUpDown();
            _lblSamplesToCapture = new Label();
            _lblVoltage = new Label();
            _txtVoltage = new TextBox();
            _lblPixel = new Label();
            _txtPixel = new TextBox();
            _lblThresholdLevel = new Label();
            _scrollView = new HScrollBar();
            _txtCCD = new TextBox();
            _lblCCDThresh = new Label();
            _numThreshold = new NumericUpDown();
            _cmdApply = new Button();
            var toolStrip = new ToolStrip();
            var toolSeparator = new ToolStripSeparator();
            toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (_numCaptureCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_numThreshold)).BeginInit();
            SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] {
                                                             _tsGridCombo,
                                                             toolSeparator,
                                                             _tsLoadSnapList,
                                                             _tsBackToOnline
                                                         });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(792, 25);
            toolStrip.TabIndex = 0;
            toolStrip.Text = "toolStrip1";
            toolStrip.Visible = false;
            // 
            // _tsGridCombo
            // 
            _tsGridCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _tsGridCombo.Name = "_tsGridCombo";
            _tsGridCombo.Size = new Size(80, 23);
            _tsGridCombo.Visible = false;
            // 
            // toolsep1
            // 
            toolSeparator.Name = "toolsep1";
            toolSeparator.Size = new Size(6, 25);
            // 
            // _tsLoadSnapList
            // 
            _tsLoadSnapList.Image = Properties.Resources.camera_go;
            _tsLoadSnapList.ImageTransparentColor = Color.Magenta;
            _tsLoadSnapList.Name = "_tsLoadSnapList";
            _tsLoadSnapList.Size = new Size(103, 22);
            _tsLoadSnapList.Text = "Load Snap List";
            // 
            // _tsBackToOnline
            // 
            _tsBackToOnline.Enabled = false;
            _tsBackToOnline.Image = Properties.Resources.connect;
            _tsBackToOnline.ImageTransparentColor = Color.Magenta;
            _tsBackToOnline.Name = "_tsBackToOnline";
            _tsBackToOnline.Size = new Size(104, 22);
            _tsBackToOnline.Text = "Back to Online";
            // 
            // _btnClose
            // 
            _btnClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            _btnClose.DialogResult = DialogResult.Cancel;
            _btnClose.Image = Properties.Resources.cross;
            _btnClose.Location = new Point(654, 350);
            _btnClose.Margin = new Padding(6, 8, 6, 8);
            _btnClose.Name = "_btnClose";
            _btnClose.Size = new Size(115, 35);
            _btnClose.TabIndex = 19;
            _btnClose.Text = "Close";
            _btnClose.TextAlign = ContentAlignment.MiddleRight;
            _btnClose.TextImageRelation = TextImageRelation.ImageBeforeText;
            _btnClose.UseVisualStyleBackColor = true;
            _btnClose.Click += OnConnectionClosed;
            // 
            // _panel
            // 
            _panel.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                    | System.Windows.Forms.AnchorStyles.Left)
                                                                   | System.Windows.Forms.AnchorStyles.Right)));
            _panel.Location = new Point(12, 28);
            _panel.Name = "_panel";
            _panel.Size = new Size(757, 311);
            _panel.TabIndex = 6;
            // 
            // _txtCovered
            // 
            _txtCovered.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _txtCovered.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _txtCovered.Location = new Point(75, 322);
            _txtCovered.Name = "_txtCovered";
            _txtCovered.ReadOnly = true;
            _txtCovered.Size = new Size(32, 23);
            _txtCovered.TabIndex = 11;
            _txtCovered.Visible = false;
            // 
            // _lblCovered
            // 
            _lblCovered.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _lblCovered.AutoSize = true;
            _lblCovered.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblCovered.Location = new Point(20, 325);
            _lblCovered.Name = "_lblCovered";
            _lblCovered.RightToLeft = RightToLeft.Yes;
            _lblCovered.Size = new Size(56, 18);
            _lblCovered.TabIndex = 10;
            _lblCovered.Text = "Covered";
            _lblCovered.Visible = false;
            // 
            // _btnCollect
            // 
            _btnCollect.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            _btnCollect.Image = Properties.Resources.transmit;
            _btnCollect.Location = new Point(530, 350);
            _btnCollect.Name = "_btnCollect";
            _btnCollect.Size = new Size(115, 35);
            _btnCollect.TabIndex = 18;
            _btnCollect.Text = "Collect";
            _btnCollect.TextAlign = ContentAlignment.MiddleRight;
            _btnCollect.TextImageRelation = TextImageRelation.ImageBeforeText;
            _btnCollect.UseVisualStyleBackColor = true;
            // 
            // _chkHold
            // 
            _chkHold.AutoSize = true;
            _chkHold.Location = new Point(12, 28);
            _chkHold.Name = "_chkHold";
            _chkHold.Size = new Size(61, 26);
            _chkHold.TabIndex = 1;
            _chkHold.Text = "Hold";
            _chkHold.UseVisualStyleBackColor = true;
            _chkHold.Visible = false;
            // 
            // _scrollBar
            // 
            _scrollBar.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                                                                       | System.Windows.Forms.AnchorStyles.Right)));
            _scrollBar.Enabled = false;
            _scrollBar.LargeChange = 1;
            _scrollBar.Location = new Point(74, 28);
            _scrollBar.Name = "_scrollBar";
            _scrollBar.Size = new Size(476, 26);
            _scrollBar.TabIndex = 2;
            _scrollBar.Visible = false;
            // 
            // _btnCapture
            // 
            _btnCapture.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _btnCapture.Image = Properties.Resources.camera;
            _btnCapture.Location = new Point(667, 28);
            _btnCapture.Name = "_btnCapture";
            _btnCapture.Size = new Size(102, 35);
            _btnCapture.TabIndex = 5;
            _btnCapture.Text = "Capture";
            _btnCapture.TextAlign = ContentAlignment.MiddleRight;
            _btnCapture.TextImageRelation = TextImageRelation.ImageBeforeText;
            _btnCapture.UseVisualStyleBackColor = true;
            _btnCapture.Visible = false;
            // 
            // _numCaptureCount
            // 
            _numCaptureCount.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _numCaptureCount.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _numCaptureCount.Location = new Point(621, 43);
            _numCaptureCount.Maximum = new decimal(new int[] {
                                                                 10,
                                                                 0,
                                                                 0,
                                                                 0
                                                             });
            _numCaptureCount.Minimum = new decimal(new int[] {
                                                                 1,
                                                                 0,
                                                                 0,
                                                                 0
                                                             });
            _numCaptureCount.Name = "_numCaptureCount";
            _numCaptureCount.Size = new Size(40, 20);
            _numCaptureCount.TabIndex = 4;
            _numCaptureCount.Value = new decimal(new int[] {
                                                               1,
                                                               0,
                                                               0,
                                                               0
                                                           });
            _numCaptureCount.Visible = false;
            // 
            // _lblSamplesToCapture
            // 
            _lblSamplesToCapture.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblSamplesToCapture.AutoSize = true;
            _lblSamplesToCapture.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblSamplesToCapture.Location = new Point(559, 28);
            _lblSamplesToCapture.Name = "_lblSamplesToCapture";
            _lblSamplesToCapture.RightToLeft = RightToLeft.Yes;
            _lblSamplesToCapture.Size = new Size(108, 16);
            _lblSamplesToCapture.TabIndex = 3;
            _lblSamplesToCapture.Text = ":Samples to Capture";
            _lblSamplesToCapture.Visible = false;
            // 
            // _lblVoltage
            // 
            _lblVoltage.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _lblVoltage.AutoSize = true;
            _lblVoltage.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblVoltage.Location = new Point(123, 325);
            _lblVoltage.Name = "_lblVoltage";
            _lblVoltage.RightToLeft = RightToLeft.Yes;
            _lblVoltage.Size = new Size(50, 18);
            _lblVoltage.TabIndex = 16;
            _lblVoltage.Text = "Voltage";
            _lblVoltage.Visible = false;
            // 
            // _txtVoltage
            // 
            _txtVoltage.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _txtVoltage.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _txtVoltage.Location = new Point(198, 322);
            _txtVoltage.Name = "_txtVoltage";
            _txtVoltage.ReadOnly = true;
            _txtVoltage.Size = new Size(50, 23);
            _txtVoltage.TabIndex = 17;
            _txtVoltage.Visible = false;
            // 
            // _lblPixel
            // 
            _lblPixel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _lblPixel.AutoSize = true;
            _lblPixel.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblPixel.Location = new Point(20, 365);
            _lblPixel.Name = "_lblPixel";
            _lblPixel.RightToLeft = RightToLeft.Yes;
            _lblPixel.Size = new Size(35, 18);
            _lblPixel.TabIndex = 12;
            _lblPixel.Text = "Pixel";
            _lblPixel.Visible = false;
            // 
            // _txtPixel
            // 
            _txtPixel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _txtPixel.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _txtPixel.Location = new Point(61, 362);
            _txtPixel.Name = "_txtPixel";
            _txtPixel.ReadOnly = true;
            _txtPixel.Size = new Size(46, 23);
            _txtPixel.TabIndex = 13;
            _txtPixel.Visible = false;
            // 
            // _lblThresholdLevel
            // 
            _lblThresholdLevel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _lblThresholdLevel.AutoSize = true;
            _lblThresholdLevel.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblThresholdLevel.Location = new Point(281, 325);
            _lblThresholdLevel.Name = "_lblThresholdLevel";
            _lblThresholdLevel.RightToLeft = RightToLeft.Yes;
            _lblThresholdLevel.Size = new Size(128, 18);
            _lblThresholdLevel.TabIndex = 14;
            _lblThresholdLevel.Text = "CCD Threshold Level";
            _lblThresholdLevel.Visible = false;
            // 
            // _scrollView
            // 
            _scrollView.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                                                                        | System.Windows.Forms.AnchorStyles.Right)));
            _scrollView.LargeChange = 1;
            _scrollView.Location = new Point(12, 325);
            _scrollView.Name = "_scrollView";
            _scrollView.Size = new Size(757, 23);
            _scrollView.TabIndex = 21;
            _scrollView.Visible = false;
            // 
            // _txtCCD
            // 
            _txtCCD.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _txtCCD.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _txtCCD.Location = new Point(415, 322);
            _txtCCD.Name = "_txtCCD";
            _txtCCD.ReadOnly = true;
            _txtCCD.Size = new Size(30, 23);
            _txtCCD.TabIndex = 13;
            _txtCCD.Visible = false;
            // 
            // _lblCCDThresh
            // 
            _lblCCDThresh.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _lblCCDThresh.AutoSize = true;
            _lblCCDThresh.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lblCCDThresh.Location = new Point(198, 358);
            _lblCCDThresh.Name = "_lblCCDThresh";
            _lblCCDThresh.RightToLeft = RightToLeft.Yes;
            _lblCCDThresh.Size = new Size(116, 18);
            _lblCCDThresh.TabIndex = 14;
            _lblCCDThresh.Text = "Set CCD Threshold";
            // 
            // _numThreshold
            // 
            _numThreshold.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _numThreshold.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _numThreshold.Location = new Point(320, 356);
            _numThreshold.Name = "_numThreshold";
            _numThreshold.Size = new Size(41, 23);
            _numThreshold.TabIndex = 22;
            // 
            // _cmdApply
            // 
            _cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            _cmdApply.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _cmdApply.Image = Properties.Resources.tick;
            _cmdApply.Location = new Point(367, 355);
            _cmdApply.Name = "_cmdApply";
            _cmdApply.Size = new Size(78, 25);
            _cmdApply.TabIndex = 23;
            _cmdApply.Text = "Apply";
            _cmdApply.TextAlign = ContentAlignment.MiddleRight;
            _cmdApply.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cmdApply.UseVisualStyleBackColor = true;
            // 
            // CcdVoltageForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = _btnClose;
            ClientSize = new Size(792, 404);
            Controls.Add(_cmdApply);
            Controls.Add(_numThreshold);
            Controls.Add(_scrollView);
            Controls.Add(_txtCCD);
            Controls.Add(_txtPixel);
            Controls.Add(_txtVoltage);
            Controls.Add(toolStrip);
            Controls.Add(_numCaptureCount);
            Controls.Add(_lblSamplesToCapture);
            Controls.Add(_btnCapture);
            Controls.Add(_scrollBar);
            Controls.Add(_chkHold);
            Controls.Add(_btnCollect);
            Controls.Add(_txtCovered);
            Controls.Add(_panel);
            Controls.Add(_btnClose);
            Controls.Add(_lblCCDThresh);
            Controls.Add(_lblThresholdLevel);
            Controls.Add(_lblPixel);
            Controls.Add(_lblVoltage);
            Controls.Add(_lblCovered);
            Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(4, 5, 4, 5);
            MinimizeBox = false;
            MinimumSize = new Size(800, 300);
            Name = "CcdVoltageForm";
            Text = "CCD Realtime Voltage";
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (_numCaptureCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_numThreshold)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
