/*
 * Shows a panel of per-category fail counters and colours each one by the latest measurement's
 * result. Counts arrive through measurements-written events, done-parsing events or direct
 * FillData calls. Each path ends in FillData, which first recolours the labels synchronously on
 * the UI thread through UpdateCounterColors, then queues the new counter text. Caption labels are
 * set by Translate, which runs again whenever bd raises AnalysisChanged. DrawFailColors reuses
 * those captions as the lines of the returned fail message, so the message follows the current
 * language and analysis mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System.Globalization;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controls
{
    /// <summary>
    /// Each value label (_vXX, _lblFailCount) sits to the right of a caption label at the same
    /// height, and the constructor binds them in pairs.
    /// </summary>
    public class BaseFailCountersControl : BaseAbstractCounterControl
    {
        protected Label _vCA;
        protected Label _vSL;
        protected Label _vWP;
        protected Label _vSP;
        protected Label _vOrientation;
        protected Label _lblCondArea;
        protected Label _lblStripLength;
        protected Label _lblWirePosition;
        protected Label _lblSealPosition;
        protected Label _lblSealOrientation;
        protected Label _lblFailCounters;
        protected Label _lblFailCount;
        protected Label _lblFailTotal;
        protected Label _vSealMismatch;
        protected Label _lblSealMismatch;

        /// <summary>
        /// Static, so every instance shares it; the Invoke delegate in UpdateCounterColors writes
        /// it and the same method reads it back after Invoke returns.
        /// </summary>
        static string tempString;

        public BaseFailCountersControl(LpaSet set, bool titlevisible)
            : base(set)
        {
            // Labels must exist before the caption text is translated or the pairs are bound, so
            // this comes first.
            InitializeComponent();
            bd.AnalysisChanged += new EventHandler(_set_AnalysisChanged);

            _lblFailCounters.Visible = titlevisible;

            // Each row pairs a caption label with the value label it describes, passed row by row
            // to BindControls.
            BindControls(new Control[,]
            {
                {_lblSealOrientation, _vOrientation},
                {_lblSealPosition, _vSP},
                {_lblWirePosition, _vWP},
                {_lblStripLength, _vSL},
                {_lblCondArea, _vCA},
                { _lblSealMismatch, _vSealMismatch},
                { _lblFailTotal, _lblFailCount} });
        }

        /// <summary>
        /// AnalysisChanged can be raised off the UI thread, so Translate is marshalled with
        /// BeginInvoke when needed, because it writes label text.
        /// </summary>
        void _set_AnalysisChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker) delegate { Translate(LpaOps.RM, ResourceManager.CultureInfo); });
            }
            else
                Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        protected override void OnMeasurementsWritten(object sender, EventArgs e)
        {
            // Reads the current settings from bd.MemoryPeek and the counters from
            // LpaOps.GetCounters, then refills on LpaOps.Invoker; the fail message is discarded
            // here.
            LpaOps.Invoker.BeginInvoke((EventHandler) (delegate
                                                           {
                                                               MeasurementsSettings ms = bd.MemoryPeek.Measurements.Settings;
                                                               string failMessage;
                                                               FillData(ms, LpaOps.GetCounters(bd), out failMessage);
                                                           }));
        }

        /// <summary>
        /// Sets the six category counters back to "0" asynchronously; _lblFailCount and all colours
        /// keep their current values.
        /// </summary>
        public override void ClearCountsGui()
        {
            BeginInvoke((MethodInvoker) (delegate
                                            {
                                                _vCA.Text = "0";
                                                _vWP.Text = "0";
                                                _vSP.Text = "0";
                                                _vSL.Text = "0";
                                                _vOrientation.Text = "0";
                                                _vSealMismatch.Text = "0";
                                            }));
        }

        /// <summary>
        /// Colours are applied synchronously, because Invoke blocks, before the text is queued with
        /// BeginInvoke, so failMessage is complete on return while the counter text may still be
        /// pending.
        /// </summary>
        public override void FillData(MeasurementsSettings ms, ILpaCounters c, out string failMessage)
        {
            UpdateCounterColors(ms, out failMessage);

            BeginInvoke((MethodInvoker) (delegate
                                            {
                                                _vCA.Text = c.ConductorArea.ToString();
                                                _vWP.Text = c.WirePosition.ToString();
                                                _vSP.Text = c.SealPosition.ToString();
                                                _vSL.Text = c.StripLength.ToString();
                                                _vOrientation.Text = c.SealPresenceOrientation.ToString();
                                                _vSealMismatch.Text = c.SealMismatch.ToString();
                                                _lblFailCount.Text = c.TotalFail.ToString();
                                            }));
        }

        void UpdateCounterColors(MeasurementsSettings m, out string failMessage)
        {
            failMessage = "";
            try
            {
                // Reading Handle forces the window handle to be created if it is not yet there, so
                // the IsHandleCreated check below can pass and Invoke has a target.
                if (!IsDisposed)
                {
                    IntPtr x = Handle;
                }
                if (IsHandleCreated)
                {
                    // Invoke, not BeginInvoke, is needed so that tempString is set before this
                    // method reads it.
                    Invoke((MethodInvoker)delegate
                    {
                        OtherFail of = m.OtherFail;
                        MeasurementFail mf = m.MeasurementFail;
                        DeviceStatus ds = m.DeviceStatus;

                        // Order matters: colours reset to normal, failed checks turn FailColor,
                        // then disabled checks turn HideColor, so a disabled check shows hidden
                        // even when it failed.
                        ResetColors();
                        DrawFailColors(mf, of, ds, out tempString);
                        DrawHideColors(m);
                    });
                }
            }
            catch
            {
            }

            // If an exception was swallowed above, or the handle was never created, this returns
            // whatever tempString last held, which is null before any fill has run.
            failMessage = tempString;
        }

        /// <summary>
        /// Sets HideColor on counters whose checks are off; it only ever sets HideColor, so
        /// ResetColors must run first for a re-enabled check to recover its colour.
        /// </summary>
        public void DrawHideColors(MeasurementsSettings m)
        {
            OtherBits ob = m.OtherBits;
            EnabledBits eb = m.EnabledBits;

            if (!eb.SealPosition)
            {
                this._vSP.ForeColor = HideColor;
            }
            if (!eb.WirePosition)
            {
                this._vWP.ForeColor = HideColor;
            }
            if (!eb.StripLength)
            {
                this._vSL.ForeColor = HideColor;
            }
            if (!eb.ConductorArea)
            {
                this._vCA.ForeColor = HideColor;
            }
            // Outside StripSlug mode, when IsAutoLearnOn returns true, its out value alone decides
            // the three seal counters; when it returns false, the enabled and other bits decide.
            if (bd.AnalysisMode != AnalysisMode.StripSlug)
            {
                bool isAutoLearnOn;
                if (bd.IsAutoLearnOn(m, out isAutoLearnOn))
                {
                    if (!isAutoLearnOn)
                    {
                        this._vSP.ForeColor = HideColor;
                        this._vOrientation.ForeColor = HideColor;
                        this._vSealMismatch.ForeColor = HideColor;
                    }
                }
                else
                {
                    // Both seal position and seal orientation follow the SealPosition enable bit.
                    if (!eb.SealPosition)
                    {
                        this._vSP.ForeColor = HideColor;
                    }
                    if (!eb.SealPosition)
                    {
                        this._vOrientation.ForeColor = HideColor;
                    }
                    if (!ob.CheckSealMismatch)
                    {
                        this._vSealMismatch.ForeColor = HideColor;
                    }
                }
            }
            else
            {
                // In StripSlug mode the orientation and mismatch counters are always hidden.
                this._vOrientation.ForeColor = HideColor;
                this._vSealMismatch.ForeColor = HideColor;
            }
        }

        void DrawFailColors(MeasurementFail mf, OtherFail of, DeviceStatus ds, out string failMessage)
        {
            bool opticsFailed = LpaOps.Contains(DeviceStatus.OpticsFailed, ds);

            bool isSealOrientationFail = LpaOps.Contains(OtherFail.SealOrientation, of);
            bool isSealPresenceFail = LpaOps.Contains(OtherFail.SealPresence, of);
            bool isSealPositionFail = LpaOps.Contains(MeasurementFail.SealPosition, mf);
            // A seal mismatch counts as failed when any one of seal length, front width or back
            // width failed.
            bool isSealMismatchFail = LpaOps.Contains(MeasurementFail.SealLength, mf) || LpaOps.Contains(MeasurementFail.SealWidthFront, mf) || LpaOps.Contains(MeasurementFail.SealWidthBack, mf);

            failMessage = "";

            // Each failed category adds one line "  - " + trimmed caption + CRLF. Example: in a
            // non-StripSlug mode with wire position and strip length failing, the result is "  - "
            // + wire caption + CRLF followed by "  - " + strip caption + CRLF.
            string position = "";
            // StripSlug mode checks only position, wire, conductor area and strip length; seal
            // presence, orientation and mismatch flags are ignored.
            if (bd.AnalysisMode == AnalysisMode.StripSlug)
            {
                if (isSealPositionFail)
                {
                    _vSP.ForeColor = FailColor;
                    position = _lblSealPosition.Text;
                    // Plain assignment is enough here because failMessage was just set to "".
                    failMessage = "  - " + position.Trim() + "\r\n";
                }
                if (LpaOps.Contains(MeasurementFail.WirePosition, mf))
                {
                    _vWP.ForeColor = FailColor;
                    position = _lblWirePosition.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
                if (LpaOps.Contains(MeasurementFail.ConductorArea, mf))
                {
                    _vCA.ForeColor = FailColor;
                    position = _lblCondArea.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
                if (LpaOps.Contains(MeasurementFail.StripLength, mf))
                {
                    _vSL.ForeColor = FailColor;
                    position = _lblStripLength.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
            }
            else
            {
                // Non-StripSlug order, which sets the line order of the message: mismatch,
                // orientation/presence, seal position, wire position, strip length, conductor
                // area.
                if (isSealMismatchFail)
                {
                    _vSealMismatch.ForeColor = FailColor;
                    position = _lblSealMismatch.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
                if (isSealPresenceFail || isSealOrientationFail)
                {
                    _vOrientation.ForeColor = FailColor;
                    position = _lblSealOrientation.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
                if (isSealPositionFail)
                {
                    _vSP.ForeColor = FailColor;
                    position = _lblSealPosition.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
                if (LpaOps.Contains(MeasurementFail.WirePosition, mf))
                {
                    _vWP.ForeColor = FailColor;
                    position = _lblWirePosition.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
                if (LpaOps.Contains(MeasurementFail.StripLength, mf))
                {
                    _vSL.ForeColor = FailColor;
                    position = _lblStripLength.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
                if (LpaOps.Contains(MeasurementFail.ConductorArea, mf))
                {
                    _vCA.ForeColor = FailColor;
                    position = _lblCondArea.Text;
                    failMessage += "  - " + position.Trim() + "\r\n";
                }
            }
        }

        /// <summary>
        /// Covers the same six labels that DrawFailColors and DrawHideColors can recolour;
        /// _lblFailCount is never recoloured.
        /// </summary>
        void ResetColors()
        {
            _vCA.ForeColor = NormalColor;
            _vWP.ForeColor = NormalColor;
            _vSP.ForeColor = NormalColor;
            _vSL.ForeColor = NormalColor;
            _vOrientation.ForeColor = NormalColor;
            _vSealMismatch.ForeColor = NormalColor;
        }

        /// <summary>
        /// Only the seal mismatch caption passes culture explicitly; the other lookups use the
        /// GetString overload without it.
        /// </summary>
        public override void Translate(ResourceManager resources, CultureInfo culture)
        {
            this._lblSealMismatch.Text = Prefix + resources.GetString("i_SealMismatch", culture);
            this._lblSealOrientation.Text = Prefix + resources.GetString( "fail_SPSO");
            this._lblSealPosition.Text = Prefix + resources.GetString("i_SP");
            this._lblWirePosition.Text = Prefix + resources.GetString("i_WP");
            this._lblStripLength.Text = Prefix + resources.GetString("i_SL");
            this._lblCondArea.Text = Prefix + resources.GetString("i_WS");
            this._lblFailCounters.Text = resources.GetString("info_FailCounter");
            this._lblFailTotal.Text = resources.GetString("i_FP");

            // In StripSlug mode three captions are replaced after the defaults are set;
            // DrawFailColors reads these captions, so fail messages change with the mode too.
            if (bd.AnalysisMode == AnalysisMode.StripSlug)
            {
                this._lblSealPosition.Text = Prefix + resources.GetString("i_PSP");
                this._lblWirePosition.Text = Prefix + resources.GetString("i_SLG");
                this._lblStripLength.Text = Prefix + resources.GetString("i_PSL");
            }
        }

        protected override void OnDoneParsing(object sender, ParsedEventArgs e)
        {
            // Re-posts itself to the UI thread with the same arguments and returns, so the rest
            // always runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ParsedEventArgs>(OnDoneParsing), sender, e);
                return;
            }

            /* Do not count if this is data collection only
             * Analysis will handle drawing everything */
            bool compare = e.ScanData.StartData != null && e.ScanData.WidthData != null &&
                           !e.ScanData.StartData.IsBlank && !e.ScanData.WidthData.IsBlank;
            // Counts are shown only when both start and width data exist and are not blank, and
            // bd.State.IgnoreDrawImage is false.
            if (compare && !bd.State.IgnoreDrawImage)
            {
                string ms;
                FillData((MeasurementsSettings)e.ScanData.Measurements, LpaOps.GetCounters(bd), out ms);
                // A fail message already set on the event is kept; this control's message fills it
                // only when it is null or empty.
                if (String.IsNullOrEmpty(e.FailMessage)) e.FailMessage = ms;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components, so the check prevents a
            // null dereference.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._vCA = new System.Windows.Forms.Label();
            this._vSL = new System.Windows.Forms.Label();
            this._vWP = new System.Windows.Forms.Label();
            this._vSP = new System.Windows.Forms.Label();
            this._vOrientation = new System.Windows.Forms.Label();
            this._lblCondArea = new System.Windows.Forms.Label();
            this._lblStripLength = new System.Windows.Forms.Label();
            this._lblWirePosition = new System.Windows.Forms.Label();
            this._lblSealPosition = new System.Windows.Forms.Label();
            this._lblSealOrientation = new System.Windows.Forms.Label();
            this._lblFailCounters = new System.Windows.Forms.Label();
            this._lblFailCount = new System.Windows.Forms.Label();
            this._lblFailTotal = new System.Windows.Forms.Label();
            this._vSealMismatch = new System.Windows.Forms.Label();
            this._lblSealMismatch = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _vCA
            // 
            this._vCA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vCA.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vCA.Location = new System.Drawing.Point(154, 32);
            this._vCA.Name = "_vCA";
            this._vCA.Size = new System.Drawing.Size(54, 15);
            this._vCA.TabIndex = 0;
            this._vCA.Text = "0";
            this._vCA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _vSL
            // 
            this._vSL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vSL.BackColor = System.Drawing.Color.NavajoWhite;
            this._vSL.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vSL.Location = new System.Drawing.Point(154, 17);
            this._vSL.Name = "_vSL";
            this._vSL.Size = new System.Drawing.Size(54, 15);
            this._vSL.TabIndex = 1;
            this._vSL.Text = "0";
            this._vSL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _vWP
            // 
            this._vWP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vWP.BackColor = System.Drawing.Color.NavajoWhite;
            this._vWP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vWP.Location = new System.Drawing.Point(154, 48);
            this._vWP.Name = "_vWP";
            this._vWP.Size = new System.Drawing.Size(54, 15);
            this._vWP.TabIndex = 3;
            this._vWP.Text = "0";
            this._vWP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _vSP
            // 
            this._vSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vSP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vSP.Location = new System.Drawing.Point(154, 64);
            this._vSP.Name = "_vSP";
            this._vSP.Size = new System.Drawing.Size(54, 15);
            this._vSP.TabIndex = 4;
            this._vSP.Text = "0";
            this._vSP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _vOrientation
            // 
            this._vOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vOrientation.BackColor = System.Drawing.Color.NavajoWhite;
            this._vOrientation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vOrientation.Location = new System.Drawing.Point(154, 81);
            this._vOrientation.Name = "_vOrientation";
            this._vOrientation.Size = new System.Drawing.Size(54, 15);
            this._vOrientation.TabIndex = 9;
            this._vOrientation.Text = "0";
            this._vOrientation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblCondArea
            // 
            this._lblCondArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCondArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCondArea.Location = new System.Drawing.Point(3, 32);
            this._lblCondArea.Name = "_lblCondArea";
            this._lblCondArea.Size = new System.Drawing.Size(160, 15);
            this._lblCondArea.TabIndex = 10;
            this._lblCondArea.Text = "Conductor Area";
            // 
            // _lblStripLength
            // 
            this._lblStripLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblStripLength.BackColor = System.Drawing.Color.NavajoWhite;
            this._lblStripLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStripLength.Location = new System.Drawing.Point(3, 17);
            this._lblStripLength.Name = "_lblStripLength";
            this._lblStripLength.Size = new System.Drawing.Size(160, 15);
            this._lblStripLength.TabIndex = 11;
            this._lblStripLength.Text = "Strip length";
            // 
            // _lblWirePosition
            // 
            this._lblWirePosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblWirePosition.BackColor = System.Drawing.Color.NavajoWhite;
            this._lblWirePosition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblWirePosition.Location = new System.Drawing.Point(3, 48);
            this._lblWirePosition.Name = "_lblWirePosition";
            this._lblWirePosition.Size = new System.Drawing.Size(160, 15);
            this._lblWirePosition.TabIndex = 13;
            this._lblWirePosition.Text = "Wire position";
            // 
            // _lblSealPosition
            // 
            this._lblSealPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSealPosition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSealPosition.Location = new System.Drawing.Point(3, 64);
            this._lblSealPosition.Name = "_lblSealPosition";
            this._lblSealPosition.Size = new System.Drawing.Size(160, 15);
            this._lblSealPosition.TabIndex = 14;
            this._lblSealPosition.Text = "Seal position";
            // 
            // _lblSealOrientation
            // 
            this._lblSealOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSealOrientation.BackColor = System.Drawing.Color.NavajoWhite;
            this._lblSealOrientation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSealOrientation.Location = new System.Drawing.Point(3, 81);
            this._lblSealOrientation.Name = "_lblSealOrientation";
            this._lblSealOrientation.Size = new System.Drawing.Size(160, 15);
            this._lblSealOrientation.TabIndex = 15;
            this._lblSealOrientation.Text = "Seal orientation";
            // 
            // _lblFailCounters
            // 
            this._lblFailCounters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblFailCounters.BackColor = System.Drawing.SystemColors.ControlDark;
            this._lblFailCounters.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFailCounters.ForeColor = System.Drawing.Color.Black;
            this._lblFailCounters.Location = new System.Drawing.Point(3, 0);
            this._lblFailCounters.Name = "_lblFailCounters";
            this._lblFailCounters.Size = new System.Drawing.Size(205, 17);
            this._lblFailCounters.TabIndex = 16;
            this._lblFailCounters.Text = "Fail Counters";
            this._lblFailCounters.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblFailCount
            // 
            this._lblFailCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblFailCount.BackColor = System.Drawing.Color.SandyBrown;
            this._lblFailCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFailCount.Location = new System.Drawing.Point(154, 113);
            this._lblFailCount.Name = "_lblFailCount";
            this._lblFailCount.Size = new System.Drawing.Size(54, 15);
            this._lblFailCount.TabIndex = 17;
            this._lblFailCount.Text = "0";
            this._lblFailCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblFailTotal
            // 
            this._lblFailTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblFailTotal.BackColor = System.Drawing.Color.SandyBrown;
            this._lblFailTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFailTotal.Location = new System.Drawing.Point(3, 113);
            this._lblFailTotal.Name = "_lblFailTotal";
            this._lblFailTotal.Size = new System.Drawing.Size(160, 15);
            this._lblFailTotal.TabIndex = 18;
            this._lblFailTotal.Text = "Failed Parts";
            // 
            // _vSealMismatch
            // 
            this._vSealMismatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._vSealMismatch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vSealMismatch.Location = new System.Drawing.Point(154, 98);
            this._vSealMismatch.Name = "_vSealMismatch";
            this._vSealMismatch.Size = new System.Drawing.Size(54, 15);
            this._vSealMismatch.TabIndex = 19;
            this._vSealMismatch.Text = "0";
            this._vSealMismatch.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblSealMismatch
            // 
            this._lblSealMismatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSealMismatch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSealMismatch.Location = new System.Drawing.Point(3, 98);
            this._lblSealMismatch.Name = "_lblSealMismatch";
            this._lblSealMismatch.Size = new System.Drawing.Size(160, 15);
            this._lblSealMismatch.TabIndex = 20;
            this._lblSealMismatch.Text = "Seal Mismatch";
            // 
            // BaseFailCountersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._vSealMismatch);
            this.Controls.Add(this._lblSealMismatch);
            this.Controls.Add(this._lblFailCount);
            this.Controls.Add(this._lblFailTotal);
            this.Controls.Add(this._vCA);
            this.Controls.Add(this._vSL);
            this.Controls.Add(this._vWP);
            this.Controls.Add(this._vSP);
            this.Controls.Add(this._vOrientation);
            this.Controls.Add(this._lblCondArea);
            this.Controls.Add(this._lblStripLength);
            this.Controls.Add(this._lblWirePosition);
            this.Controls.Add(this._lblSealPosition);
            this.Controls.Add(this._lblSealOrientation);
            this.Controls.Add(this._lblFailCounters);
            this.Name = "BaseFailCountersControl";
            this.Size = new System.Drawing.Size(211, 128);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
