/*
 * Runs a setup screen in which the user picks a minimum and maximum on numeric fields, and the
 * chosen range is written to the connected device. Construction switches the device into setup
 * mode and sends the current range; disposing the parent sends the exit command and detaches the
 * handlers. Each paint of the scan image draws the two range lines and the wire-position line, and
 * marks the scan data as passing when the wire lies between them. Device replies arrive through
 * async callbacks, which post any message boxes through LpaOps.Invoker.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Realtime
{
	public class SetupModeController
		: ITranslatable
	{
		private const int MaxCcd = 16;

		private NumericUpDown _numMin;
		private NumericUpDown _numMax;
		private Button _btnSet;
		private Panel _panelImage;

		private readonly Control _parent;
		private readonly Connection _c;
		private readonly AsyncCallback _callbackTrigger;
		private readonly AsyncCallback _callbackControl;
		private readonly ScanImage _scanImage;

		private readonly LpaSet _set;
		private readonly LpaModel _model;

		private decimal _previousmin = 0;
		private decimal _previousmax = 0;

		private Pen _penccd;
		private Pen _penwp;

		private Color _colorccd;
		private Color _colorwp;

		public System.Drawing.Color CcdColor
		{
			get { return _colorccd; }
			set
			{
				if (_penccd != null)
					_penccd.Dispose();

				_colorccd = value;
				_penccd = new Pen(value);
			}
		}
		public System.Drawing.Color WirePositionColor
		{
			get { return _colorwp; }
			set
			{
				if (_penwp != null)
					_penwp.Dispose();

				_colorwp = value;
				_penwp = new Pen(value);
				_penwp.DashStyle = DashStyle.DashDotDot;
			}
		}

		public decimal Scaler
		{
			get
			{
				decimal i = 0.028M;

				return i;
			}
		}
	
		public SetupModeController(Control parent, LpaSet set)
		{
			// _numMin, _numMax, _btnSet and _panelImage are not assigned anywhere else in this
			// class, so the rest of the constructor relies on this call having set them.
			ReflectionCache.SetFields(this, parent);

			_parent = parent;
			WirePositionColor = Color.Aqua;
			CcdColor = Color.Wheat;

			_set = set;
			_set.DoneParsing += new EventHandler<Talrenix.Lpa.Library.ParsedEventArgs>(OnDoneParsing);

			_model = set.LpaModel;

			_scanImage = new ScanImage();
			_scanImage.Dock = DockStyle.Fill;
			_scanImage.Parent = _panelImage;
			_scanImage.Decorators += Talrenix.Lpa.Imaging.ScanImageDecorators.DrawGrid;
			_scanImage.PreDecorators += new EventHandler<DecoratorEventArgs>(DrawCcdLines);

			_btnSet.Click += new EventHandler(OnSet);

			_c = set.LpaModel.Connection;
			_c.ConnectionClosed += new EventHandler(OnConnectionClosed);
			_callbackTrigger = new AsyncCallback(OnRealtimeTriggerReceived);
			_callbackControl = new AsyncCallback(OnRealtimeControlReceived);

			// Seeds the last-valid values used to undo rejected edits.
			_previousmax = _numMax.Value;
			_previousmin = _numMin.Value;

			_numMin.ValueChanged += new EventHandler(OnMinimumValueChanged);
			_numMax.ValueChanged += new EventHandler(OnMaximumValueChanged);

			Instruction i1 = InstructionGenerator.CreateWriteRealtimeControl(RTControl.SetupMode);
			Instruction i2 = GenerateCcdRangeInstruction();
			// Mode switch and initial range go out together in one BeginProcess call.
			_c.BeginProcess(_callbackControl, i1, i2);

			_parent.Disposed += delegate(object sender, EventArgs e)
			{
                Instruction i = InstructionGenerator.CreateWriteRealtimeControl(RTControl.Exit);
				_c.BeginProcess(_callbackControl, i);

				// Removing a freshly created delegate works because delegates compare equal by
				// target and method.
				_c.ConnectionClosed -= new EventHandler(OnConnectionClosed);
				_set.DoneParsing -= new System.EventHandler<Talrenix.Lpa.Library.ParsedEventArgs>(OnDoneParsing);
			};

			// Draws the image once from the learned data so the screen is not blank before the
			// next parse.
			OnDoneParsing(_set, new ParsedEventArgs(LpaOps.GetScanData(_set.MemoryPeek, _set.WidthAvgLearned, _set.LineScansLearned)));
		}

        private void OnConnectionClosed(object sender, System.EventArgs e)
        {
            MessageBox.Show(LpaOps.RM.GetString("msg_DialogAutoCloseConnection"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            // Disposing the parent also fires the Disposed handler above, which sends the exit
            // command.
            _parent.Dispose();
        }

		private void OnMaximumValueChanged(object sender, EventArgs e)
		{
			// Equal values are rejected too. A rejected change is undone through BeginInvoke, so
			// the reset runs after this handler returns. The reset fires ValueChanged again with
			// the previous value, which passes the check.
			if (_numMax.Value > _numMin.Value)
				_previousmax = _numMax.Value;

			else
			{
				_numMax.BeginInvoke(
					new EventHandler(
						delegate(object s2, EventArgs eventArgs)
						{
							_numMax.Value = _previousmax;
							MessageBox.Show(LpaOps.RM.GetString("SU_MsgMaxTooSmall"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						}
						));
			}

			_scanImage.Invalidate();
		}

		private void OnMinimumValueChanged(object sender, EventArgs e)
		{
			if (_numMin.Value < _numMax.Value)
				_previousmin = _numMin.Value;

			else
			{
				_numMin.BeginInvoke(
					new EventHandler(
						delegate(object s2, EventArgs eventArgs)
						{
							_numMin.Value = _previousmin;
							MessageBox.Show(LpaOps.RM.GetString("SU_MsgMinTooBig"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						}
						));
			}

			_scanImage.Invalidate();
		}

		private void DrawCcdLines(object sender, DecoratorEventArgs e)
		{
			ScanImageState s = e.State as ScanImageState;

			// Maps a field value onto the bitmap width out of MaxCcd. For example, a value of 4 on
			// an 800-pixel bitmap gives x=200.
			int x1 = (int) ((_numMin.Value / MaxCcd) * s.Bitmap.Width);
			int x2 = (int) ((_numMax.Value / MaxCcd) * s.Bitmap.Width);

			int x3 = Talrenix.Lpa.Imaging.ScanImageDecorators.XRatio(s, s.ScanData.Measurements.WirePositionActual * Talrenix.Lpa.Library.LpaOps.ScaleUpFactor);

			s.Graphics.DrawLine(_penccd, x1, 0, x1, s.Bitmap.Height);
			s.Graphics.DrawLine(_penccd, x2, 0, x2, s.Bitmap.Height);
			s.Graphics.DrawLine(_penwp, x3, 0, x3, 500);

			// Painting also sets Pass on the scan data, so the verdict updates with each redraw.
			s.ScanData.Pass = (x3 <= x2 && x3 >= x1);
		}

		private void OnDoneParsing(object sender, ParsedEventArgs e)
		{
			_scanImage.Draw(e.ScanData);
		}

		private void OnSet(object sender, EventArgs e)
		{
			_c.BeginProcess(_callbackTrigger, GenerateCcdRangeInstruction());
		}

		private Instruction GenerateCcdRangeInstruction()
		{
			// Truncates value / Scaler. For example, 2 / 0.028 ≈ 71.43, which becomes 71 and then
			// 70 after the adjustment below.
			decimal y1 = _numMin.Value / Scaler;
			int ccdmin = ((int)y1) - 1;										// -1 to fix memory position bug

			decimal y2 = _numMax.Value / Scaler;
			int ccdmax = ((int)y2) - 1;

			return InstructionGenerator.CreateWriteRealtimeCcdRange(ccdmin, ccdmax);
		}

		private void OnRealtimeTriggerReceived(IAsyncResult ar)
		{
			// The success message is shown after EndProcess returns.
			_c.EndProcess(ar);

            LpaOps.Invoker.BeginInvoke(new EventHandler(delegate(object s2, EventArgs eventArgs)
            {
                MessageBox.Show(LpaOps.RM.GetString("SU_MsgSuccess"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }));
		}

		private void OnRealtimeControlReceived(IAsyncResult ar)
		{
			_c.EndProcess(ar);

			// An error is shown only when the result reports that it did not complete.
			if (!ar.IsCompleted)
            {
                LpaOps.Invoker.BeginInvoke(new EventHandler(delegate(object s2, EventArgs eventArgs)
                {
                    MessageBox.Show(LpaOps.RM.GetString("msg_ProcessError"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }));
            }
		}

        /// <summary>
        /// Only the button text is translated.
        /// </summary>
        public void Translate(ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            _btnSet.Text = resources.GetString("SU_Set", culture);
        }
    }
}
