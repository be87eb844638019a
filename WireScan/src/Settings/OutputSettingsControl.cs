/*
 * Builds the output settings page from three parts: a list of outputs, a panel for per-output
 * controls, and a group with a don't-wait check box and a doubles timeout in milliseconds. The
 * constructor runs the designer code first. It then creates one OutputsControl per entry in
 * model.MemoryPeek.Outputs and passes that array, the model and this view to an
 * OutputSettingsController. Translate and the Controller property forward to that controller.
 */
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings
{
    public class OutputSettingsControl : System.Windows.Forms.UserControl, ILpaController
    {
        #region Class Members
        private OutputSettingsController _c;
        private System.ComponentModel.IContainer components;		// Required designer variable.
        protected System.Windows.Forms.Button _btnCancel;
        protected System.Windows.Forms.Label _lblUnitsMs;
        private ListBox _lstOutputs;
        private Panel _panControls;
        private GroupBox groupBox1;
        /// <summary>
        /// Anchored top-right with the ms label beside it at x 422, so both stay at the group's
        /// right edge when the control widens.
        /// </summary>
        private NumericUpDown _numDoublesTimeout;
        protected Label _lblDoubleTimeout;
        protected CheckBox _chkDontWaitOutput;
        #endregion

        #region Public Controller class
        //--------------------------------------------------------------------------------------------
        public Controller Controller
        {
            get { return _c; }
        }
        #endregion

        #region Constructor/Dispose
        //--------------------------------------------------------------------------------------------
        public OutputSettingsControl(LpaModel model)
        {
            // This call is required by the Windows.Forms designer.
            InitializeComponent();

            // Create and initialize the controller
            OutputsControl[] ocs = new OutputsControl[model.MemoryPeek.Outputs.Length];
            for (int i = 0; i < ocs.Length; i++)
            {
                // Output numbers start at 1: with four outputs, index 0 gets number 1 and index 3
                // gets number 4. An empty Outputs array gives an empty array, which is still
                // passed to the controller.
                ocs[i] = new OutputsControl(model, i + 1);
            }
            _c = new OutputSettingsController(ocs, model, this);
        }
        //--------------------------------------------------------------------------------------------
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _c.Translate(resources, culture);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose frees designer components; base.Dispose always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._lstOutputs = new System.Windows.Forms.ListBox();
            this._panControls = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._numDoublesTimeout = new System.Windows.Forms.NumericUpDown();
            this._lblDoubleTimeout = new System.Windows.Forms.Label();
            this._chkDontWaitOutput = new System.Windows.Forms.CheckBox();
            this._lblUnitsMs = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDoublesTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // _lstOutputs
            // 
            this._lstOutputs.FormattingEnabled = true;
            this._lstOutputs.ItemHeight = 18;
            this._lstOutputs.Location = new System.Drawing.Point(3, 3);
            this._lstOutputs.Name = "_lstOutputs";
            this._lstOutputs.Size = new System.Drawing.Size(83, 130);
            this._lstOutputs.TabIndex = 0;
            // 
            // _panControls
            // 
            this._panControls.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this._panControls.Location = new System.Drawing.Point(92, 3);
            this._panControls.Name = "_panControls";
            this._panControls.Size = new System.Drawing.Size(374, 345);
            this._panControls.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._lblUnitsMs);
            this.groupBox1.Controls.Add(this._numDoublesTimeout);
            this.groupBox1.Controls.Add(this._lblDoubleTimeout);
            this.groupBox1.Controls.Add(this._chkDontWaitOutput);
            this.groupBox1.Location = new System.Drawing.Point(0, 342);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 67);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // _numDoublesTimeout
            // 
            this._numDoublesTimeout.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._numDoublesTimeout.Location = new System.Drawing.Point(333, 38);
            this._numDoublesTimeout.Name = "_numDoublesTimeout";
            this._numDoublesTimeout.Size = new System.Drawing.Size(83, 23);
            this._numDoublesTimeout.TabIndex = 2;
            this._numDoublesTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _lblDoubleTimeout
            // 
            this._lblDoubleTimeout.AutoSize = true;
            this._lblDoubleTimeout.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDoubleTimeout.Location = new System.Drawing.Point(0, 40);
            this._lblDoubleTimeout.Name = "_lblDoubleTimeout";
            this._lblDoubleTimeout.Size = new System.Drawing.Size(105, 18);
            this._lblDoubleTimeout.TabIndex = 1;
            this._lblDoubleTimeout.Text = "Doubles Timeout";
            // 
            // _chkDontWaitOutput
            // 
            this._chkDontWaitOutput.AutoSize = true;
            this._chkDontWaitOutput.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkDontWaitOutput.Location = new System.Drawing.Point(3, 15);
            this._chkDontWaitOutput.Name = "_chkDontWaitOutput";
            this._chkDontWaitOutput.Size = new System.Drawing.Size(149, 22);
            this._chkDontWaitOutput.TabIndex = 0;
            this._chkDontWaitOutput.Text = "Don\'t Wait on Output";
            // 
            // _lblUnitsMs
            // 
            this._lblUnitsMs.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this._lblUnitsMs.AutoSize = true;
            this._lblUnitsMs.Location = new System.Drawing.Point(422, 40);
            this._lblUnitsMs.Name = "_lblUnitsMs";
            this._lblUnitsMs.Size = new System.Drawing.Size(25, 18);
            this._lblUnitsMs.TabIndex = 3;
            this._lblUnitsMs.Text = "ms";
            // 
            // OutputSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._panControls);
            this.Controls.Add(this._lstOutputs);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OutputSettingsControl";
            this.Size = new System.Drawing.Size(470, 410);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numDoublesTimeout)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
