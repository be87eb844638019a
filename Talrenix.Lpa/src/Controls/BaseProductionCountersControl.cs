/*
 * Shows pass, fail, total and scrap-rate counts as a column of caption and value labels under an
 * optional title bar. When a parse finishes, OnDoneParsing moves itself onto the UI thread. If the
 * scan has non-blank start and width data, it passes the counters from LpaOps.GetCounters to
 * FillData, which derives the total and scrap figures. ClearCountsGui resets the values, and
 * Translate replaces the captions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controls
{
	public class BaseProductionCountersControl : BaseAbstractCounterControl, IBaseProductionCountersControl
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
			this._lblScrapRate = new System.Windows.Forms.Label();
			this._lblTotal = new System.Windows.Forms.Label();
			this._lblFail = new System.Windows.Forms.Label();
			this._lblPass = new System.Windows.Forms.Label();
			this._lblProductionCounters = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _vScrap
			// 
			this._vScrap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vScrap.Font = new System.Drawing.Font("Tahoma", 8F);
			this._vScrap.Location = new System.Drawing.Point(156, 75);
			this._vScrap.Name = "_vScrap";
			this._vScrap.Size = new System.Drawing.Size(54, 15);
			this._vScrap.TabIndex = 0;
			this._vScrap.Text = "0";
			this._vScrap.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _vTotal
			// 
			this._vTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vTotal.BackColor = System.Drawing.Color.White;
			this._vTotal.Font = new System.Drawing.Font("Tahoma", 8F);
			this._vTotal.Location = new System.Drawing.Point(156, 60);
			this._vTotal.Name = "_vTotal";
			this._vTotal.Size = new System.Drawing.Size(54, 15);
			this._vTotal.TabIndex = 1;
			this._vTotal.Text = "0";
			this._vTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _vFail
			// 
			this._vFail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vFail.Font = new System.Drawing.Font("Tahoma", 8F);
			this._vFail.Location = new System.Drawing.Point(156, 45);
			this._vFail.Name = "_vFail";
			this._vFail.Size = new System.Drawing.Size(54, 15);
			this._vFail.TabIndex = 2;
			this._vFail.Text = "0";
			this._vFail.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _vPass
			// 
			this._vPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._vPass.BackColor = System.Drawing.Color.White;
			this._vPass.Font = new System.Drawing.Font("Tahoma", 8F);
			this._vPass.Location = new System.Drawing.Point(156, 30);
			this._vPass.Name = "_vPass";
			this._vPass.Size = new System.Drawing.Size(54, 15);
			this._vPass.TabIndex = 3;
			this._vPass.Text = "0";
			this._vPass.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// _lblScrapRate
			// 
			this._lblScrapRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._lblScrapRate.Font = new System.Drawing.Font("Tahoma", 8F);
			this._lblScrapRate.Location = new System.Drawing.Point(3, 75);
			this._lblScrapRate.Name = "_lblScrapRate";
			this._lblScrapRate.Size = new System.Drawing.Size(176, 15);
			this._lblScrapRate.TabIndex = 4;
			this._lblScrapRate.Text = "Scrap rate";
			// 
			// _lblTotal
			// 
			this._lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._lblTotal.BackColor = System.Drawing.Color.White;
			this._lblTotal.Font = new System.Drawing.Font("Tahoma", 8F);
			this._lblTotal.Location = new System.Drawing.Point(3, 60);
			this._lblTotal.Name = "_lblTotal";
			this._lblTotal.Size = new System.Drawing.Size(176, 15);
			this._lblTotal.TabIndex = 5;
			this._lblTotal.Text = "Total";
			// 
			// _lblFail
			// 
			this._lblFail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._lblFail.Font = new System.Drawing.Font("Tahoma", 8F);
			this._lblFail.Location = new System.Drawing.Point(3, 45);
			this._lblFail.Name = "_lblFail";
			this._lblFail.Size = new System.Drawing.Size(176, 15);
			this._lblFail.TabIndex = 6;
			this._lblFail.Text = "Fail";
			// 
			// _lblPass
			// 
			this._lblPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._lblPass.BackColor = System.Drawing.Color.White;
			this._lblPass.Font = new System.Drawing.Font("Tahoma", 8F);
			this._lblPass.Location = new System.Drawing.Point(3, 30);
			this._lblPass.Name = "_lblPass";
			this._lblPass.Size = new System.Drawing.Size(176, 15);
			this._lblPass.TabIndex = 7;
			this._lblPass.Text = "Pass";
			// 
			// _lblProductionCounters
			// 
			this._lblProductionCounters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lblProductionCounters.BackColor = System.Drawing.SystemColors.ControlDark;
			this._lblProductionCounters.Font = new System.Drawing.Font("Tahoma", 8F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))))
				);
			this._lblProductionCounters.ForeColor = System.Drawing.Color.White;
			this._lblProductionCounters.Location = new System.Drawing.Point(3, 0);
			this._lblProductionCounters.Name = "_lblProductionCounters";
			this._lblProductionCounters.Size = new System.Drawing.Size(207, 15);
			this._lblProductionCounters.TabIndex = 8;
			this._lblProductionCounters.Text = "Production Counters";
			// 
			// BaseProductionCountersControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.Controls.Add(this._vScrap);
			this.Controls.Add(this._vTotal);
			this.Controls.Add(this._vFail);
			this.Controls.Add(this._vPass);
			this.Controls.Add(this._lblProductionCounters);
			this.Controls.Add(this._lblScrapRate);
			this.Controls.Add(this._lblTotal);
			this.Controls.Add(this._lblFail);
			this.Controls.Add(this._lblPass);
			this.Name = "BaseProductionCountersControl";
			this.Size = new System.Drawing.Size(213, 95);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// The value labels are anchored top-right at x=156 over the right end of the wider caption
		/// labels, so numbers stay right-aligned when the control is resized.
		/// </summary>
		protected Label _vScrap;
		protected Label _vTotal;
		protected Label _vFail;
		protected Label _vPass;
		protected Label _lblScrapRate;
		protected Label _lblTotal;
		protected Label _lblFail;
		protected Label _lblPass;
		protected Label _lblProductionCounters;

		/// <summary>
		/// titlevisible only hides or shows the title label; the count rows keep their fixed
		/// positions from y=30 either way.
		/// </summary>
		public BaseProductionCountersControl(LpaSet set, bool titlevisible) 
			: base(set)
		{
			InitializeComponent();
			_lblProductionCounters.Visible = titlevisible;
		}

		/// <summary>
		/// Explicit interface member that forwards to Control.Parent, so code holding the interface
		/// can attach or detach the control.
		/// </summary>
		System.Windows.Forms.Control IBaseProductionCountersControl.Parent { get { return this.Parent; } set { this.Parent = value; } }

		#region Handlers

		/// <summary>
		/// Left empty so measurement-written events do not change the display; counts refresh only
		/// through OnDoneParsing.
		/// </summary>
		protected override void OnMeasurementsWritten(object sender, EventArgs e)
		{
		}

		#endregion

		#region Gui

		public override void ClearCountsGui() 
		{
			// BeginInvoke queues the reset on the UI thread and returns at once, so any thread may
			// call this once the control's handle exists.
			this.BeginInvoke((MethodInvoker)delegate()
			{
				_vPass.Text = "0";
				_vFail.Text = "0";
				_vTotal.Text = "0";
				_vScrap.Text = "0";
			});
		}

		/// <summary>
		/// Writes labels directly, so it must run on the UI thread. Total is fail plus pass: 3
		/// fails and 97 passes give 100, and CalculateScrap receives (3, 100).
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
		/// Prefix goes before the four row captions but not before the title.
		/// </summary>
		public override void Translate(ResourceManager resources, CultureInfo culture)
		{
			_lblProductionCounters.Text = resources.GetString("info_ProductionCounter", culture);
			_lblPass.Text = Prefix + resources.GetString("info_Pass", culture);
			_lblFail.Text = Prefix + resources.GetString("info_Fail", culture);
			_lblTotal.Text = Prefix + resources.GetString("info_Total", culture);
			_lblScrapRate.Text = Prefix + resources.GetString("info_ScrapRate", culture);
		}
		
		#endregion

		protected override void OnDoneParsing(object sender, ParsedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				// Re-posts this handler with the same arguments and returns, so the code below
				// runs only on the UI thread.
				this.BeginInvoke((EventHandler<ParsedEventArgs>)OnDoneParsing, sender, e);
				return;
			}

			// If either start or width data is missing or blank, the labels keep their previous
			// values.
			if (e.ScanData.StartData != null && e.ScanData.WidthData != null && !e.ScanData.StartData.IsBlank && !e.ScanData.WidthData.IsBlank)
			{
				string failMessage;
				FillData(e.ScanData.Measurements, LpaOps.GetCounters(bd), out failMessage);
			}
		}
	}
}
