/*
 * Shows pass, fail, total and scrap values as one bordered horizontal strip, with an icon before
 * each bold number. After each parse with non-blank start and width data, OnDoneParsing hands
 * counters from LpaOps.GetCounters to FillData. FillData derives the total and the scrap text.
 * ClearCountsGui queues a reset on the UI thread, and Translate leaves the strip unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Properties;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controls
{
	public class BaseProductionCountersControlMini : BaseAbstractCounterControl, IBaseProductionCountersControl
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._vScrap = new System.Windows.Forms.Label();
			this._vTotal = new System.Windows.Forms.Label();
			this._vFail = new System.Windows.Forms.Label();
			this._vPass = new System.Windows.Forms.Label();
			this._picScrap = new System.Windows.Forms.PictureBox();
			this._picProdTot = new System.Windows.Forms.PictureBox();
			this._picProdBad = new System.Windows.Forms.PictureBox();
			this._picProdGood = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this._picScrap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picProdTot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picProdBad)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._picProdGood)).BeginInit();
			this.SuspendLayout();
			// 
			// _vScrap
			// 
			this._vScrap.AutoSize = true;
			this._vScrap.BackColor = System.Drawing.Color.Transparent;
			this._vScrap.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._vScrap.ForeColor = System.Drawing.Color.Red;
			this._vScrap.Location = new System.Drawing.Point(610, 3);
			this._vScrap.Name = "_vScrap";
			this._vScrap.Size = new System.Drawing.Size(40, 24);
			this._vScrap.TabIndex = 0;
			this._vScrap.Text = "0 %";
			this._vScrap.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _vTotal
			// 
			this._vTotal.AutoSize = true;
			this._vTotal.BackColor = System.Drawing.Color.Transparent;
			this._vTotal.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._vTotal.Location = new System.Drawing.Point(472, 3);
			this._vTotal.Name = "_vTotal";
			this._vTotal.Size = new System.Drawing.Size(98, 24);
			this._vTotal.TabIndex = 1;
			this._vTotal.Text = "00000000";
			this._vTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _vFail
			// 
			this._vFail.AutoSize = true;
			this._vFail.BackColor = System.Drawing.Color.Transparent;
			this._vFail.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._vFail.Location = new System.Drawing.Point(324, 3);
			this._vFail.Name = "_vFail";
			this._vFail.Size = new System.Drawing.Size(98, 24);
			this._vFail.TabIndex = 2;
			this._vFail.Text = "00000000";
			this._vFail.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _vPass
			// 
			this._vPass.AutoSize = true;
			this._vPass.BackColor = System.Drawing.Color.Transparent;
			this._vPass.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._vPass.Location = new System.Drawing.Point(174, 3);
			this._vPass.Name = "_vPass";
			this._vPass.Size = new System.Drawing.Size(98, 24);
			this._vPass.TabIndex = 3;
			this._vPass.Text = "00000000";
			this._vPass.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _picScrap
			// 
			this._picScrap.Image = global::Talrenix.Lpa.Properties.Resources.Scrap;
			this._picScrap.Location = new System.Drawing.Point(577, 1);
			this._picScrap.Name = "_picScrap";
			this._picScrap.Size = new System.Drawing.Size(30, 30);
			this._picScrap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this._picScrap.TabIndex = 20;
			this._picScrap.TabStop = false;
			// 
			// _picProdTot
			// 
			this._picProdTot.Image = global::Talrenix.Lpa.Properties.Resources.ProdTot;
			this._picProdTot.Location = new System.Drawing.Point(438, 1);
			this._picProdTot.Name = "_picProdTot";
			this._picProdTot.Size = new System.Drawing.Size(30, 30);
			this._picProdTot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this._picProdTot.TabIndex = 19;
			this._picProdTot.TabStop = false;
			// 
			// _picProdBad
			// 
			this._picProdBad.Image = global::Talrenix.Lpa.Properties.Resources.ProdFail;
			this._picProdBad.Location = new System.Drawing.Point(290, 1);
			this._picProdBad.Name = "_picProdBad";
			this._picProdBad.Size = new System.Drawing.Size(30, 30);
			this._picProdBad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this._picProdBad.TabIndex = 18;
			this._picProdBad.TabStop = false;
			// 
			// _picProdGood
			// 
			this._picProdGood.Image = global::Talrenix.Lpa.Properties.Resources.ProdPass;
			this._picProdGood.Location = new System.Drawing.Point(140, 1);
			this._picProdGood.Name = "_picProdGood";
			this._picProdGood.Size = new System.Drawing.Size(30, 30);
			this._picProdGood.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this._picProdGood.TabIndex = 17;
			this._picProdGood.TabStop = false;
			// 
			// BaseProductionCountersControlMini
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Snow;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this._picScrap);
			this.Controls.Add(this._picProdTot);
			this.Controls.Add(this._picProdBad);
			this.Controls.Add(this._picProdGood);
			this.Controls.Add(this._vScrap);
			this.Controls.Add(this._vTotal);
			this.Controls.Add(this._vFail);
			this.Controls.Add(this._vPass);
			this.Name = "BaseProductionCountersControlMini";
			this.Size = new System.Drawing.Size(708, 34);
			((System.ComponentModel.ISupportInitialize)(this._picScrap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picProdTot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picProdBad)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._picProdGood)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// The value labels auto-size to their text at fixed x positions right of their icons; the
		/// eight-digit designer text only sets their initial width.
		/// </summary>
		protected Label _vScrap;
		protected Label _vTotal;
		protected Label _vFail;
		protected Label _vPass;
		private PictureBox _picScrap;
		private PictureBox _picProdTot;
		private PictureBox _picProdBad;
		private PictureBox _picProdGood;

		/// <summary>
		/// titlevisible is not read; this layout has no title label.
		/// </summary>
		public BaseProductionCountersControlMini(LpaSet set, bool titlevisible) 
			: base(set)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Forwards the interface's Parent to Control.Parent.
		/// </summary>
		System.Windows.Forms.Control IBaseProductionCountersControl.Parent { get { return this.Parent; } set { this.Parent = value; } }

		#region Handlers

		protected override void OnMeasurementsWritten(object sender, EventArgs e)
		{
		}

		#endregion

		#region Gui

		/// <summary>
		/// Scrap is reset to "0 %", matching its designer text, while the counts reset to "0".
		/// </summary>
		public override void ClearCountsGui() 
		{
			this.BeginInvoke((MethodInvoker)delegate()
			{
				_vPass.Text = "0";
				_vFail.Text = "0";
				_vTotal.Text = "0";
				_vScrap.Text = "0 %";
			});
		}

		/// <summary>
		/// Total is fail plus pass: 5 fails and 45 passes show 50, and CalculateScrap gets (5, 50).
		/// </summary>
		public override void FillData(MeasurementsSettings ms, ILpaCounters c, out string failMessage)
		{
			failMessage = "";
			int total = c.TotalFail + c.TotalPass;
			_vScrap.Text = LpaOps.CalculateScrap(c.TotalFail, total);
			_vPass.Text = c.TotalPass.ToString();
			_vFail.Text = c.TotalFail.ToString();
			_vTotal.Text = total.ToString();
		}

		/// <summary>
		/// Empty because every caption here is an icon, so there is no text to translate.
		/// </summary>
		public override void Translate(ResourceManager resources, CultureInfo culture)
		{
		}
		
		#endregion

		protected override void OnDoneParsing(object sender, ParsedEventArgs e)
		{
			// Counters refresh only when both start and width data are present and non-blank.
			if (e.ScanData.StartData != null && e.ScanData.WidthData != null && !e.ScanData.StartData.IsBlank && !e.ScanData.WidthData.IsBlank)
			{
				string failMessage;
				FillData(e.ScanData.Measurements, LpaOps.GetCounters(bd), out failMessage);
			}
		}
	}
}
