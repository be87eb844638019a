/*
 * A Windows Forms user control that lays out tolerance inputs, namely a checkbox, two numeric
 * fields under "( - )" and "( + )" labels, a mode picture and an inspection-mode button. It hands
 * its logic to a controller built from the LpaSet it is given. Translation and the button's click
 * both pass straight through to that controller.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings {
	
	public class NoStripToleranceControl : UserControl, ILpaController, ITranslatable {
	
		#region Variables
		
		/// <summary>
		/// Created once in the constructor and exposed read-only through Controller.
		/// </summary>
		private Talrenix.Lpa.Controller.NoStripToleranceController _c;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox _chkWP;
		private System.Windows.Forms.NumericUpDown _numWP2;
		private System.Windows.Forms.NumericUpDown _numWP1;
		private System.Windows.Forms.Label _lblInspectionMode;
		private System.Windows.Forms.Button _cmdInspMode;
		private System.Windows.Forms.PictureBox _picMode;
		
		#endregion
		
		#region Properties
		
		public Talrenix.Lpa.Controller.Controller Controller { get { return _c; } }
		
		#endregion
		#region Constructor and Dispose

		public NoStripToleranceControl(LpaSet set) {
			// Runs before the controller is built, so the child controls already exist when the
			// controller receives this control.
			InitializeComponent();
			
			// LPA			
			_c = new NoStripToleranceController(set, this);
		}
		#endregion

		#region ITranslatable
		public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture) {
			_c.Translate(resources, culture);
		}
		#endregion
	
		#region Event Handling
		private void OnHelp(object sender, EventArgs e) {
		}
		private void OnDisplayInspMode(object sender, EventArgs e) {
			// Controller returns _c, so this forwards the click to the controller made in the
			// constructor.
			if (Controller != null)
				Controller.RequestDisplayInspectionMode();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// The designer container is disposed only on an explicit dispose; base.Dispose runs in
		/// both cases.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent() {
			System.Windows.Forms.Label _lblMinus;
			System.Windows.Forms.Label _lblPlus;
			this._chkWP = new System.Windows.Forms.CheckBox();
			this._numWP2 = new System.Windows.Forms.NumericUpDown();
			this._numWP1 = new System.Windows.Forms.NumericUpDown();
			this._lblInspectionMode = new System.Windows.Forms.Label();
			this._cmdInspMode = new System.Windows.Forms.Button();
			this._picMode = new System.Windows.Forms.PictureBox();
			_lblMinus = new System.Windows.Forms.Label();
			_lblPlus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._numWP2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picMode)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblMinus
			// 
			_lblMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			_lblMinus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
			_lblMinus.Location = new System.Drawing.Point(215, 5);
			_lblMinus.Name = "_lblMinus";
			_lblMinus.Size = new System.Drawing.Size(123, 20);
			_lblMinus.TabIndex = 5;
			_lblMinus.Text = "( - )";
			_lblMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _lblPlus
			// 
			_lblPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			_lblPlus.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
			_lblPlus.Location = new System.Drawing.Point(344, 5);
			_lblPlus.Name = "_lblPlus";
			_lblPlus.Size = new System.Drawing.Size(123, 20);
			_lblPlus.TabIndex = 6;
			_lblPlus.Text = "( + )";
			_lblPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _chkWP
			// 
			this._chkWP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._chkWP.AutoSize = true;
			this._chkWP.Checked = true;
			this._chkWP.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkWP.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular);
			this._chkWP.Location = new System.Drawing.Point(8, 34);
			this._chkWP.Name = "_chkWP";
			this._chkWP.Size = new System.Drawing.Size(15, 14);
			this._chkWP.TabIndex = 1;
			// 
			// _numWP2
			// 
			this._numWP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numWP2.Location = new System.Drawing.Point(344, 34);
			this._numWP2.Name = "_numWP2";
			this._numWP2.Size = new System.Drawing.Size(123, 26);
			this._numWP2.TabIndex = 3;
			this._numWP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _numWP1
			// 
			this._numWP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._numWP1.Location = new System.Drawing.Point(215, 34);
			this._numWP1.Name = "_numWP1";
			this._numWP1.Size = new System.Drawing.Size(123, 26);
			this._numWP1.TabIndex = 2;
			this._numWP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _lblInspectionMode
			// 
			this._lblInspectionMode.AutoSize = true;
			this._lblInspectionMode.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
			this._lblInspectionMode.Location = new System.Drawing.Point(3, 0);
			this._lblInspectionMode.Name = "_lblInspectionMode";
			this._lblInspectionMode.Size = new System.Drawing.Size(132, 22);
			this._lblInspectionMode.TabIndex = 0;
			this._lblInspectionMode.Text = "Inspection Mode";
			// 
			// _cmdInspMode
			// 
			this._cmdInspMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._cmdInspMode.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular);
			this._cmdInspMode.Image = global::WireScan.Properties.Resources.magnifier;
			this._cmdInspMode.Location = new System.Drawing.Point(0, 224);
			this._cmdInspMode.Name = "_cmdInspMode";
			this._cmdInspMode.Size = new System.Drawing.Size(176, 25);
			this._cmdInspMode.TabIndex = 4;
			this._cmdInspMode.Text = "Inspection Mode";
			this._cmdInspMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._cmdInspMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._cmdInspMode.UseVisualStyleBackColor = true;
			this._cmdInspMode.Click += new System.EventHandler(this.OnDisplayInspMode);
			// 
			// _picMode
			// 
			this._picMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._picMode.Image = global::WireScan.Properties.Resources.DefltWireOnly;
			this._picMode.Location = new System.Drawing.Point(215, 3);
			this._picMode.Name = "_picMode";
			this._picMode.Size = new System.Drawing.Size(83, 23);
			this._picMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this._picMode.TabIndex = 20;
			this._picMode.TabStop = false;
			// 
			// NoStripToleranceControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._picMode);
			this.Controls.Add(this._cmdInspMode);
			this.Controls.Add(this._lblInspectionMode);
			this.Controls.Add(this._numWP1);
			this.Controls.Add(this._numWP2);
			this.Controls.Add(this._chkWP);
			this.Controls.Add(_lblMinus);
			this.Controls.Add(_lblPlus);
			this.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular);
			this.Name = "NoStripToleranceControl";
			this.Size = new System.Drawing.Size(475, 249);
			((System.ComponentModel.ISupportInitialize)(this._numWP2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numWP1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picMode)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
