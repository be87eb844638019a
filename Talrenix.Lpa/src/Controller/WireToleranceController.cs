/*
 * Edits seal-strip measurement tolerances in a Windows Forms panel, working like the strip-slug
 * controller but with an extra seal-mismatch group. That checkbox enables two box pairs, seal
 * length and seal width, and maps to OtherBits.CheckSealMismatch instead of an enabled bit. The
 * constructor binds, ranges and translates the controls. RefreshData loads settings from a profile
 * or from the set's memory, scales the lengths by Scaler and shows or hides the auto labels from
 * the registry's wire set. CopySettingsInto writes the controls back with mode SealStrip. The
 * checkbox, box and label fields are the state these methods share.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
   /// <summary>
   ///  Domain controller for Tolerances.
   /// </summary>
   public class WireToleranceController : ToleranceController
   {
      #region _ constructor _
      /// <summary>
      ///  Constructor
      /// </summary>
      public WireToleranceController(LpaSet set, Control parent)
         : base(set, parent)
      {
         // Each box pair's Enabled follows its checkbox, so turning a measurement off greys out
         // its limits with no event code.
         _numSP1.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
         _numSP2.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
         
         _numSL1.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
         _numSL2.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));

         _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
         _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));

         _numCA1.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));
         _numCA2.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));

         _numSLL1.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));
         _numSLL2.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));

         // The seal-width pair is also bound to the seal-mismatch checkbox, so one checkbox
         // switches both the seal length and the seal width limits on and off.
         _numSW1.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));
         _numSW2.DataBindings.Add(GetBinding("Enabled", _chkSLL, "Checked"));


         // All length boxes, seal length included, share one setup whose bound scales with the
         // set's ImageResolution times Scaler.
         SetNumbericUpDown(_numSP1, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numSP2, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);

         SetNumbericUpDown(_numWP1, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numWP2, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);

         SetNumbericUpDown(_numSL1, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numSL2, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);

         SetNumbericUpDown(_numSLL1, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numSLL2, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);

         // Seal width and conductor area are percentages and use fixed arguments that do not
         // depend on the image.
         SetNumbericUpDown(_numSW1, 1m, 1m, 255, 0);
         SetNumbericUpDown(_numSW2, 1m, 1m, 255, 0);

         SetNumbericUpDown(_numCA1, 1m, 1m, 255, 0);
         SetNumbericUpDown(_numCA2, 1m, 1m, 255, 0);

         // All five checkboxes are hooked for validation; the boxes are not.
         ListenToControlValidating(_chkSP);
         ListenToControlValidating(_chkSL);
         ListenToControlValidating(_chkWP);
         ListenToControlValidating(_chkCA);
         ListenToControlValidating(_chkSLL);

         _chkSP.CheckStateChanged += OnSealCheckChanged;

         // Label texts are set once at construction from the library's resource manager and its
         // current culture.
         Translate(Talrenix.Lpa.Library.LpaOps.RM, ResourceManager.CultureInfo);
      }
      #endregion

      #region * HasPrivileges *
      /// <summary>
      /// Editing depends on the current user's Analysis right, read on each access.
      /// </summary>
      public override bool HasPrivileges => LpaModel.State.CurrentUser.Analysis;
      #endregion

      #region ^ ShowAutoLabel ^
      /// <summary>
      /// Shows or hides the auto labels next to seal position and seal length together; RefreshData
      /// drives this from the wire set's IsAutoLearn flag, and the default argument shows them.
      /// </summary>
      public void ShowAutoLabel(bool show = true)
      {
         _lblAutoSLL.Visible = show;
         _lblAutoSP.Visible = show;
      }
      #endregion

      #region . OnSealCheckChanged .
      private void OnSealCheckChanged(object sender, EventArgs e)
      {
      }
      #endregion

      #region . OnEnsCheckChanged .
      private void OnEnsCheckChanged(object sender, EventArgs e)
      {
      }
      #endregion

      #region . OnSealOrienChanged .
      private void OnSealOrienChanged(object sender, EventArgs e)
      {
      }
      #endregion

      #region . Translate .
      protected override void Translate(ResourceManager resources)
      {
         // Units are appended after translation: mm for lengths, % for seal width and conductor
         // area. Seal length and width get plain labels because they share the mismatch checkbox.
         _chkCA.Text = resources.GetString("i_WS") + " (%)";
         _chkSL.Text = resources.GetString("i_SL") + " (mm)";
         _chkSP.Text = resources.GetString("i_SP") + " (mm)";
         _chkWP.Text = resources.GetString("i_WP") + " (mm)";
         _chkSLL.Text = resources.GetString("i_SealMismatch") + " (mm)";
         _lblSealLength.Text = resources.GetString("i_SLL") + " (mm)";
         _lblSealWidth.Text = resources.GetString("i_SW") + " (%)";
      } 
      #endregion

////////////////// IReRefresh /////////////////

      private void OnLearnChanged(object sender, EventArgs e)
      {
      }

      #region * RefreshData *
      public override void RefreshData(Talrenix.Lpa.Protocol.ILpaProfile profile = null)
      {
         // Settings come from the given profile as is, or else from a duplicate of the set's
         // memory, so editing the controls cannot alter the stored measurements; if neither yields
         // settings, nothing below runs and the controls keep their previous values.
         MeasurementsSettings ms = null;
         PartColors pc;

         if(profile != null)
            ms = profile.Tolerances;
         else
         {
            LpaSetMemory memory = _set.MemoryPeek;
            if(memory.Measurements != null)
               ms = memory.Measurements.Settings.Duplicate();
         }
         // Part colours are the profile's when one is given, else the set's.
         pc = _set.ColoredParts;
         if(profile != null)
            pc = profile.ColoredParts;

         if(ms != null)
         {
            UpdateAnalysisModeImage(ms.AnalysisMode, pc);

            EnabledBits eb = ms.EnabledBits;
            OtherBits ob = ms.OtherBits;

            // Auto-label visibility comes from the model registry's set at WireIndex, not from the
            // profile, so it reflects that set even while a profile is shown.
            ShowAutoLabel(_model.Registry.Sets[WireIndex].IsAutoLearn);

            _chkSP.Checked     = eb.SealPosition;
            _chkWP.Checked     = eb.WirePosition;
            _chkSL.Checked     = eb.StripLength;
            _chkCA.Checked     = eb.ConductorArea;
            // Seal mismatch is read from OtherBits, unlike the four checks above, which come from
            // the enabled bits.
            _chkSLL.Checked    = ob.CheckSealMismatch;

            // Stored limits are integers shown times Scaler; the middle arguments are the
            // ResetDefaults numbers: 16 * Scaler for positions and strip length, 10 * Scaler for
            // seal length, and 50 for the percentage boxes, which are shown unscaled.
            SetValue(_numSP1, ms.SealPositionLower * Scaler, 16 * Scaler, Scaler);
            SetValue(_numSP2, ms.SealPositionUpper * Scaler, 16 * Scaler, Scaler);
            SetValue(_numWP1, ms.WirePositionLower * Scaler, 16 * Scaler, Scaler);
            SetValue(_numWP2, ms.WirePositionUpper * Scaler, 16 * Scaler, Scaler);
            SetValue(_numSL1, ms.StripLengthLower * Scaler, 16 * Scaler, Scaler);
            SetValue(_numSL2, ms.StripLengthUpper * Scaler, 16 * Scaler, Scaler);
            SetValue(_numSLL1, ms.SealLengthLower * Scaler, 10 * Scaler, Scaler);
            SetValue(_numSLL2, ms.SealLengthUpper * Scaler, 10 * Scaler, Scaler);
            SetValue(_numSW1, ms.SealWidthLower, 50, 1);
            SetValue(_numSW2, ms.SealWidthUpper, 50, 1);
            SetValue(_numCA1, ms.ConductorAreaLower, 50, 1);
            SetValue(_numCA2, ms.ConductorAreaUpper, 50, 1);

            // Runs only after all controls hold the loaded values, and not at all when no settings
            // were found.
            SaveIndices();
         }
      }
      #endregion

      #region * ResetDefaults *
      public override void ResetDefaults()
      {
         // Defaults turn every measurement on except wire position.
         _chkSP.Checked = true;
         _chkWP.Checked = false;
         _chkSL.Checked = true;
         _chkCA.Checked = true;
         _chkSLL.Checked = true;

         _numSP1.Value = 16 * Scaler; _numSP2.Value = 16 * Scaler;
         _numWP1.Value = 16 * Scaler; _numWP2.Value = 16 * Scaler;
         _numSL1.Value = 16 * Scaler; _numSL2.Value = 16 * Scaler;

         _numSLL1.Value = 10 * Scaler; _numSLL2.Value = 10 * Scaler;
         _numSW1.Value = 50; _numSW2.Value = 50;
         _numCA1.Value = 50; _numCA2.Value = 50;
      }
      #endregion

      #region * CopySettingsInto *
      protected override void CopySettingsInto(MeasurementsSettings m)
      {
         // Length boxes are divided by Scaler and truncated by the int cast: with a Scaler of 0.5,
         // a shown 3.3 gives 6.6 and is stored as 6.
         m.SealPositionLower = (int)(_numSP1.Value / Scaler);
         m.SealPositionUpper = (int)(_numSP2.Value / Scaler);
         m.WirePositionLower = (int)(_numWP1.Value / Scaler);
         m.WirePositionUpper = (int)(_numWP2.Value / Scaler);
         m.StripLengthLower = (int)(_numSL1.Value / Scaler);
         m.StripLengthUpper = (int)(_numSL2.Value / Scaler);
         m.SealLengthLower = (int)(_numSLL1.Value / Scaler);
         m.SealLengthUpper = (int)(_numSLL2.Value / Scaler);
         // Seal width and conductor area are shown unscaled and are only truncated.
         m.SealWidthLower = (int)_numSW1.Value;
         m.SealWidthUpper = (int)_numSW2.Value;
         m.ConductorAreaLower = (int)_numCA1.Value;
         m.ConductorAreaUpper = (int)_numCA2.Value;

         // Clearing first lets unchecked measurements end up disabled, since the checks below only
         // ever set bits; the mode is forced to SealStrip whatever mode the settings were loaded
         // with.
         m.EnabledBits.Clear();
         m.AnalysisMode = AnalysisMode.SealStrip;
         if(_chkSP.Checked)
            m.EnabledBits.SealPosition = true;
         if(_chkWP.Checked)
            m.EnabledBits.WirePosition = true;
         if(_chkSL.Checked)
            m.EnabledBits.StripLength = true;
         if(_chkCA.Checked)
            m.EnabledBits.ConductorArea = true;
         // Seal mismatch is assigned directly, so an unchecked box clears it; excessive insulation
         // is switched off on every write, since no control here sets it.
         m.OtherBits.CheckSealMismatch = _chkSLL.Checked;
         m.EnabledBits.ExcessiveInsul = false;
      } 
      #endregion

      #region * SetBoxesAndCombos *
      protected override void SetBoxesAndCombos(out NumericUpDown[] boxesMinus, out NumericUpDown[] boxesPlus, out CheckBox[] checkboxes)
      {
         // For their first five entries the box arrays run parallel to the checkboxes; the
         // seal-width pair is the sixth entry and has no checkbox entry of its own, matching its
         // binding to the mismatch checkbox.
         checkboxes = new CheckBox[] { _chkSL, _chkSP, _chkWP, _chkCA, _chkSLL };
         boxesMinus = new NumericUpDown[] { _numSL1, _numSP1, _numWP1, _numCA1, _numSLL1, _numSW1 };
         boxesPlus = new NumericUpDown[] { _numSL2, _numSP2, _numWP2, _numCA2, _numSLL2, _numSW2 };
      }
      #endregion

//////////////////// Members //////////////////

      private PictureBox _picMode;
      /// <summary>
      /// Plain labels for the seal length and seal width pairs, which have no checkbox of their
      /// own.
      /// </summary>
      private Label _lblSealLength;
      private Label _lblSealWidth;
      /// <summary>
      /// Auto markers that ShowAutoLabel shows or hides together.
      /// </summary>
      private Label _lblAutoSP;
      private Label _lblAutoSLL;
      private CheckBox _chkSP;
      private CheckBox _chkWP;
      private CheckBox _chkSL;
      private CheckBox _chkCA;
      private CheckBox _chkSLL;
      /// <summary>
      /// The 1 box of each pair holds the lower tolerance and the 2 box the upper, as
      /// CopySettingsInto maps them.
      /// </summary>
      private NumericUpDown _numSP1;
      private NumericUpDown _numSP2;
      private NumericUpDown _numWP1;
      private NumericUpDown _numWP2;
      private NumericUpDown _numSL1;
      private NumericUpDown _numSL2;
      private NumericUpDown _numCA1;
      private NumericUpDown _numCA2;
      private NumericUpDown _numSLL1;
      private NumericUpDown _numSLL2;
      private NumericUpDown _numSW1;
      private NumericUpDown _numSW2;
   }
}
