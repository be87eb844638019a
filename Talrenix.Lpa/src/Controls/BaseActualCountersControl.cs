/*
 * Shows one row per measured quantity, pairing a caption label with a three-number cell that holds
 * the actual value and its lower and upper tolerance bounds. When parsing finishes, OnDoneParsing
 * moves to the UI thread, drops scans with missing or blank start or width data, and calls
 * FillData. FillData first recolours every cell (reset, mark failures, then grey out hidden ones)
 * and then walks tolerance indices through LpaOps.GetActualValue into Set, which formats the
 * numbers and picks the cell. Captions are rebuilt by Translate whenever the analysis mode
 * changes, so StripSlug mode can rename three rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controls {
    public class BaseActualCountersControl : BaseAbstractCounterControl {

        protected TripleNumberControl _lblTargetHeader;
        protected TripleNumberControl _lblTCA;
        protected TripleNumberControl _lblTSL;
        protected TripleNumberControl _lblTWP;
        protected TripleNumberControl _lblTSP;
        protected Label _lblCondArea;
        protected Label _lblStripLength;
        private IContainer components;
        protected Label _lblWirePosition;
        protected Label _lblSealPosition;
        protected Label _lblActualTitle;
        protected Label _lblSealLength;
        protected Label _lblSealWidthBack;
        protected TripleNumberControl _lblTSWB;
        protected TripleNumberControl _lblTSLL;
        protected TripleNumberControl _lblTSWF;
        protected Label _lblSealWidthFrnt;


        /// <summary>
        /// The title label is shown only when titlevisible is set; the seven caption/cell pairs go
        /// to BindControls, while the header cell and the title stay outside that table.
        /// </summary>
        public BaseActualCountersControl(LpaSet set, bool titlevisible)
            : base(set) {
            InitializeComponent();
            bd.AnalysisChanged += _set_AnalysisChanged;
            _lblActualTitle.Visible = titlevisible;
            BindControls(
                new Control[,] {
                          {_lblSealPosition, _lblTSP},
                          {_lblWirePosition, _lblTWP},
                          {_lblStripLength, _lblTSL},
                          {_lblCondArea, _lblTCA},
                          {_lblSealLength, _lblTSLL},
                          {_lblSealWidthBack, _lblTSWB},
                          {_lblSealWidthFrnt, _lblTSWF},
                });
        }

        /// <summary>
        /// The event may arrive off the UI thread, so Translate is queued with BeginInvoke and the
        /// call returns at once; labels are only written on the thread that owns them.
        /// </summary>
        private void _set_AnalysisChanged(object sender, EventArgs e) {

            if (InvokeRequired) {
                BeginInvoke((MethodInvoker)(() => { Translate(LpaOps.RM, ResourceManager.CultureInfo); }));
                return;

            }

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }
        public void InvalidateChildren() {
            foreach (Control c in Controls)
                c.Invalidate();
        }
        protected override void OnMeasurementsWritten(object sender, EventArgs e) {
        }
        public override void ClearCountsGui() {
        }

        /// <summary>
        /// failMessage is always returned empty. Indices 0 to 7 are cast to Tolerance; any index
        /// with no matching case in Set leaves every cell untouched, so eight indices can feed the
        /// seven cells.
        /// </summary>
        public override void FillData(MeasurementsSettings ms, ILpaCounters c, out string failMessage) {

            failMessage = "";
            // Colours are set before the numbers, so each cell repaints once with both its new
            // colour and its new text.
            UpdateCounterColors(ms);

            for (var i = 0; i < 8; i++) {
                int a, l, u;
                var tt = (Tolerance)i;
                LpaOps.GetActualValue(tt, ms, out a, out l, out u);
                Set(a, l, u, tt);
            }
        }

        /// <summary>
        /// Each caption is Prefix plus the localized name plus a fixed unit, "(%)" for the two seal
        /// widths and conductor area and "(mm)" for the rest. The header cell reads its three words
        /// from LpaOps.RM instead of the resources argument.
        /// </summary>
        public override void Translate(ResourceManager resources, System.Globalization.CultureInfo culture) {
            _lblSealWidthFrnt.Text = Prefix + resources.GetString("i_SWF", culture) + " (%)";
            _lblSealWidthBack.Text = Prefix + resources.GetString("i_SWB", culture) + " (%)";
            _lblSealLength.Text = Prefix + resources.GetString("i_SLL", culture) + " (mm)";
            _lblSealPosition.Text = Prefix + resources.GetString("i_SP", culture) + " (mm)";
            _lblWirePosition.Text = Prefix + resources.GetString("i_WP", culture) + " (mm)";
            _lblStripLength.Text = Prefix + resources.GetString("i_SL", culture) + " (mm)";
            _lblCondArea.Text = Prefix + resources.GetString("i_WS", culture) + " (%)";
            _lblActualTitle.Text = resources.GetString("info_ToleranceAndActual", culture);
            _lblTargetHeader.SetNumbers(LpaOps.RM.GetString("info_Actual", culture), LpaOps.RM.GetString("info_LowerAbrev", culture), LpaOps.RM.GetString("info_UpperAbrev", culture));
            // These lines must stay after the defaults above, because they overwrite three of
            // those captions for StripSlug mode.
            if (bd.AnalysisMode == AnalysisMode.StripSlug) {
                _lblSealPosition.Text = Prefix + resources.GetString("i_PSP", culture) + " (mm)";
                _lblWirePosition.Text = Prefix + resources.GetString("i_SLG", culture) + " (mm)";
                _lblStripLength.Text = Prefix + resources.GetString("i_PSL", culture) + " (mm)";
            }
        }
        /// <summary>
        /// If the call comes off the UI thread, it re-posts itself with the same sender and
        /// arguments and returns. The second pass runs the real work.
        /// </summary>
        protected override void OnDoneParsing(object sender, ParsedEventArgs e) {
            if (InvokeRequired) {
                BeginInvoke(new EventHandler<ParsedEventArgs>(OnDoneParsing),
                    sender, e);
                return;
            }
            // A skipped scan leaves the previous numbers and colours on screen; nothing is
            // cleared.
            if (e.ScanData.StartData == null ||
                e.ScanData.WidthData == null ||
                e.ScanData.StartData.IsBlank ||
                e.ScanData.WidthData.IsBlank ||
                bd.State.IgnoreDrawImage)
                return;

            string failMessage;
            FillData(e.ScanData.Measurements, LpaOps.GetCounters(bd), out failMessage);
        }


        /// <summary>
        /// Order matters: the reset drops last scan's colours, failures are marked next, and hiding
        /// runs last, so a disabled measurement shows HideColor even when its fail bit is set.
        /// </summary>
        private void UpdateCounterColors(MeasurementsSettings ms) {
            ResetColors();
            DrawFailColors(ms.MeasurementFail);
            DrawHideColors(ms);
        }

        /// <summary>
        /// With auto-learn on, the four seal cells are hidden only when no strip was reported, and
        /// the seal enable bit and CheckSealMismatch are ignored. With it off, those two bits
        /// decide. Wire position, strip length and conductor area always follow their enable bits.
        /// </summary>
        private void DrawHideColors(MeasurementsSettings m) {
            OtherBits ob = m.OtherBits;
            EnabledBits eb = m.EnabledBits;

            bool hasStrip;
            if (bd.IsAutoLearnOn(m, out hasStrip)) {
                if (!hasStrip) {
                    _lblTSP.ForeColor = HideColor;
                    _lblTSLL.ForeColor = HideColor;
                    _lblTSWB.ForeColor = HideColor;
                    _lblTSWF.ForeColor = HideColor;
                }
            }
            else {
                if (!eb.SealPosition) {
                    _lblTSP.ForeColor = HideColor;
                }
                if (!ob.CheckSealMismatch) {
                    _lblTSLL.ForeColor = HideColor;
                    _lblTSWB.ForeColor = HideColor;
                    _lblTSWF.ForeColor = HideColor;
                }
            }
            if (!eb.WirePosition)
                _lblTWP.ForeColor = HideColor;

            if (!eb.StripLength)
                _lblTSL.ForeColor = HideColor;

            if (!eb.ConductorArea)
                _lblTCA.ForeColor = HideColor;
        }

        /// <summary>
        /// Each fail bit colours only its own cell, and only when that cell is not already
        /// HideColor.
        /// </summary>
        private void DrawFailColors(MeasurementFail mf) {

            if (LpaOps.Contains(MeasurementFail.SealPosition, mf) &&
                _lblTSP.ForeColor != HideColor)
                _lblTSP.ForeColor = FailColor;

            if (LpaOps.Contains(MeasurementFail.WirePosition, mf) &&
                _lblTWP.ForeColor != HideColor)
                _lblTWP.ForeColor = FailColor;

            if (LpaOps.Contains(MeasurementFail.StripLength, mf) &&
                _lblTSL.ForeColor != HideColor)
                _lblTSL.ForeColor = FailColor;

            if (LpaOps.Contains(MeasurementFail.ConductorArea, mf) &&
                _lblTCA.ForeColor != HideColor)
                _lblTCA.ForeColor = FailColor;

            if (LpaOps.Contains(MeasurementFail.SealLength, mf) &&
                _lblTSLL.ForeColor != HideColor)
                _lblTSLL.ForeColor = FailColor;

            if (LpaOps.Contains(MeasurementFail.SealWidthBack, mf) &&
                _lblTSWB.ForeColor != HideColor)
                _lblTSWB.ForeColor = FailColor;

            if (LpaOps.Contains(MeasurementFail.SealWidthFront, mf) &&
                _lblTSWF.ForeColor != HideColor)
                _lblTSWF.ForeColor = FailColor;
        }
        /// <summary>
        /// The header cell keeps its own colour; only the seven value cells are reset.
        /// </summary>
        private void ResetColors() {
            _lblTCA.ForeColor = NormalColor;
            _lblTWP.ForeColor = NormalColor;
            _lblTSP.ForeColor = NormalColor;
            _lblTSL.ForeColor = NormalColor;
            _lblTSLL.ForeColor = NormalColor;
            _lblTSWB.ForeColor = NormalColor;
            _lblTSWF.ForeColor = NormalColor;
        }

        /// <summary>
        /// Bounds and actual are formatted through LpaTrendGraphDecorators using the tolerance
        /// index and Scaler; the switch then chooses the target cell.
        /// </summary>
        private void Set(int actual, int lower, int upper, Tolerance t) {

            string low, hi;

            LpaTrendGraphDecorators.GetNumbers(out low, out hi, lower, upper, (int)t, false, (float)Scaler);
            string a = LpaTrendGraphDecorators.GetNumber(actual, (int)t, false, (float)Scaler);

            TripleNumberControl l = null;
            switch (t) {

                case Tolerance.SealPosition:
                    l = _lblTSP;
                    break;

                case Tolerance.WirePosition:
                    l = _lblTWP;
                    break;

                case Tolerance.StripLength:
                    l = _lblTSL;
                    break;

                case Tolerance.ConductorArea:
                    l = _lblTCA;
                    // Conductor area shows its deviation from 100 as a plain integer, replacing
                    // the scaled text: an actual of 103 shows "3" and 97 shows "-3". The bounds
                    // keep their normal formatting.
                    actual -= 100;
                    a = actual.ToString();
                    break;

                case Tolerance.SealLength:
                    l = _lblTSLL;
                    break;

                case Tolerance.SealWdthBack:
                    l = _lblTSWB;
                    break;

                case Tolerance.SealWdthFrnt:
                    l = _lblTSWF;
                    break;

            }
            // Tolerance values with no case leave l null and are ignored.
            if (l != null) {
                l.SetNumbers(a, low, hi);
                l.Invalidate();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions span x=3 to 279 and the value cells sit at x=165 over the right end of each
        /// caption. Each cell is added to Controls before its caption, which puts the cell above
        /// the caption in z-order.
        /// </summary>
        private void InitializeComponent() {
            _lblTargetHeader = new TripleNumberControl();
            _lblTCA = new TripleNumberControl();
            _lblTSL = new TripleNumberControl();
            _lblTWP = new TripleNumberControl();
            _lblTSP = new TripleNumberControl();
            _lblCondArea = new System.Windows.Forms.Label();
            _lblStripLength = new System.Windows.Forms.Label();
            _lblWirePosition = new System.Windows.Forms.Label();
            _lblSealPosition = new System.Windows.Forms.Label();
            _lblActualTitle = new System.Windows.Forms.Label();
            _lblSealLength = new System.Windows.Forms.Label();
            _lblSealWidthBack = new System.Windows.Forms.Label();
            _lblTSWB = new TripleNumberControl();
            _lblTSLL = new TripleNumberControl();
            _lblTSWF = new TripleNumberControl();
            _lblSealWidthFrnt = new System.Windows.Forms.Label();
            SuspendLayout();
            //
            // _lblTargetHeader
            //
            _lblTargetHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTargetHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            _lblTargetHeader.Location = new System.Drawing.Point(165, 0);
            _lblTargetHeader.Name = "_lblTargetHeader";
            _lblTargetHeader.Size = new System.Drawing.Size(114, 17);
            _lblTargetHeader.TabIndex = 60;
            //
            // _lblTCA
            //
            _lblTCA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTCA.BackColor = System.Drawing.Color.LightBlue;
            _lblTCA.Location = new System.Drawing.Point(165, 37);
            _lblTCA.Name = "_lblTCA";
            _lblTCA.Size = new System.Drawing.Size(114, 15);
            _lblTCA.TabIndex = 59;
            //
            // _lblTSL
            //
            _lblTSL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTSL.Location = new System.Drawing.Point(165, 20);
            _lblTSL.Name = "_lblTSL";
            _lblTSL.Size = new System.Drawing.Size(114, 15);
            _lblTSL.TabIndex = 58;
            //
            // _lblTWP
            //
            _lblTWP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTWP.Location = new System.Drawing.Point(165, 55);
            _lblTWP.Name = "_lblTWP";
            _lblTWP.Size = new System.Drawing.Size(114, 15);
            _lblTWP.TabIndex = 56;
            //
            // _lblTSP
            //
            _lblTSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTSP.BackColor = System.Drawing.Color.LightBlue;
            _lblTSP.Location = new System.Drawing.Point(165, 73);
            _lblTSP.Name = "_lblTSP";
            _lblTSP.Size = new System.Drawing.Size(114, 15);
            _lblTSP.TabIndex = 54;
            //
            // _lblCondArea
            //
            _lblCondArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            _lblCondArea.BackColor = System.Drawing.Color.LightBlue;
            _lblCondArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblCondArea.Location = new System.Drawing.Point(3, 37);
            _lblCondArea.Name = "_lblCondArea";
            _lblCondArea.Size = new System.Drawing.Size(276, 17);
            _lblCondArea.TabIndex = 62;
            _lblCondArea.Text = "Conductor Area";
            //
            // _lblStripLength
            //
            _lblStripLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _lblStripLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblStripLength.Location = new System.Drawing.Point(3, 20);
            _lblStripLength.Name = "_lblStripLength";
            _lblStripLength.Size = new System.Drawing.Size(276, 17);
            _lblStripLength.TabIndex = 63;
            _lblStripLength.Text = "Strip length";
            //
            // _lblWirePosition
            //
            _lblWirePosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _lblWirePosition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblWirePosition.Location = new System.Drawing.Point(3, 55);
            _lblWirePosition.Name = "_lblWirePosition";
            _lblWirePosition.Size = new System.Drawing.Size(276, 17);
            _lblWirePosition.TabIndex = 65;
            _lblWirePosition.Text = "Wire position";
            //
            // _lblSealPosition
            //
            _lblSealPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _lblSealPosition.BackColor = System.Drawing.Color.LightBlue;
            _lblSealPosition.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblSealPosition.Location = new System.Drawing.Point(3, 72);
            _lblSealPosition.Name = "_lblSealPosition";
            _lblSealPosition.Size = new System.Drawing.Size(276, 17);
            _lblSealPosition.TabIndex = 66;
            _lblSealPosition.Text = "Seal position";
            //
            // _lblActualTitle
            //
            _lblActualTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _lblActualTitle.BackColor = System.Drawing.SystemColors.ControlDark;
            _lblActualTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblActualTitle.ForeColor = System.Drawing.Color.Black;
            _lblActualTitle.Location = new System.Drawing.Point(3, 0);
            _lblActualTitle.Name = "_lblActualTitle";
            _lblActualTitle.Size = new System.Drawing.Size(276, 19);
            _lblActualTitle.TabIndex = 67;
            _lblActualTitle.Text = "Tolerance && Actual";
            _lblActualTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _lblSealLength
            //
            _lblSealLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _lblSealLength.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblSealLength.Location = new System.Drawing.Point(3, 89);
            _lblSealLength.Name = "_lblSealLength";
            _lblSealLength.Size = new System.Drawing.Size(276, 17);
            _lblSealLength.TabIndex = 68;
            _lblSealLength.Text = "Seal Length";
            //
            // _lblSealWidthBack
            //
            _lblSealWidthBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _lblSealWidthBack.BackColor = System.Drawing.Color.LightBlue;
            _lblSealWidthBack.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblSealWidthBack.Location = new System.Drawing.Point(3, 107);
            _lblSealWidthBack.Name = "_lblSealWidthBack";
            _lblSealWidthBack.Size = new System.Drawing.Size(276, 17);
            _lblSealWidthBack.TabIndex = 69;
            _lblSealWidthBack.Text = "Seal Back Width";
            //
            // _lblTSWB
            //
            _lblTSWB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTSWB.BackColor = System.Drawing.Color.LightBlue;
            _lblTSWB.Location = new System.Drawing.Point(165, 109);
            _lblTSWB.Name = "_lblTSWB";
            _lblTSWB.Size = new System.Drawing.Size(114, 15);
            _lblTSWB.TabIndex = 70;
            //
            // _lblTSLL
            //
            _lblTSLL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTSLL.Location = new System.Drawing.Point(165, 90);
            _lblTSLL.Name = "_lblTSLL";
            _lblTSLL.Size = new System.Drawing.Size(114, 15);
            _lblTSLL.TabIndex = 71;
            //
            // _lblTSWF
            //
            _lblTSWF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            _lblTSWF.Location = new System.Drawing.Point(165, 126);
            _lblTSWF.Name = "_lblTSWF";
            _lblTSWF.Size = new System.Drawing.Size(114, 15);
            _lblTSWF.TabIndex = 73;
            //
            // _lblSealWidthFrnt
            //
            _lblSealWidthFrnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            _lblSealWidthFrnt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblSealWidthFrnt.Location = new System.Drawing.Point(3, 125);
            _lblSealWidthFrnt.Name = "_lblSealWidthFrnt";
            _lblSealWidthFrnt.Size = new System.Drawing.Size(276, 17);
            _lblSealWidthFrnt.TabIndex = 72;
            _lblSealWidthFrnt.Text = "Seal Front Width";
            //
            // BaseActualCountersControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(_lblTSWF);
            Controls.Add(_lblSealWidthFrnt);
            Controls.Add(_lblTSLL);
            Controls.Add(_lblTSWB);
            Controls.Add(_lblSealWidthBack);
            Controls.Add(_lblSealLength);
            Controls.Add(_lblTargetHeader);
            Controls.Add(_lblTCA);
            Controls.Add(_lblTSL);
            Controls.Add(_lblTWP);
            Controls.Add(_lblTSP);
            Controls.Add(_lblCondArea);
            Controls.Add(_lblStripLength);
            Controls.Add(_lblWirePosition);
            Controls.Add(_lblSealPosition);
            Controls.Add(_lblActualTitle);
            Name = "BaseActualCountersControl";
            Size = new System.Drawing.Size(282, 143);
            ResumeLayout(false);

        }
    }

}
