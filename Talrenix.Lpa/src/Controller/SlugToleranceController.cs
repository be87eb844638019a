/*
 * Edits strip-slug measurement tolerances in a Windows Forms panel, moving them between a
 * MeasurementsSettings object and four groups of a checkbox plus a lower/upper box pair: seal
 * position, wire position, strip length and conductor area. The constructor binds each box's
 * Enabled to its checkbox, sets up the box ranges and translates the labels. RefreshData pulls
 * settings from a given profile or from the set's memory and writes them into the controls,
 * multiplying the length values by Scaler. CopySettingsInto goes the other way, dividing by Scaler
 * and truncating to int. The checkbox and box fields are the state both directions share, and
 * ResetDefaults overwrites them without touching any settings object.
 */
using System.Windows.Forms;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
   /// <summary>
   ///  Domain controller for Tolerances.
   /// </summary>
   public class SlugToleranceController : ToleranceController
   {
      #region _ constructor _
      /// <summary>
      ///  Constructor
      /// </summary>
      public SlugToleranceController(LpaSet set, Control parent)
         : base(set, parent)
      {
         // Binding Enabled to Checked greys out each lower/upper pair while its measurement is
         // switched off, with no event code; every pair follows the checkbox with the same
         // letters.
         _numSP1.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));
         _numSP2.DataBindings.Add(GetBinding("Enabled", _chkSP, "Checked"));

         _numSL1.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));
         _numSL2.DataBindings.Add(GetBinding("Enabled", _chkSL, "Checked"));

         _numWP1.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));
         _numWP2.DataBindings.Add(GetBinding("Enabled", _chkWP, "Checked"));

         _numCA1.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));
         _numCA2.DataBindings.Add(GetBinding("Enabled", _chkCA, "Checked"));

         // The four length boxes share one setup whose bound grows with the set's ImageResolution
         // times Scaler; the conductor-area boxes below use fixed arguments that do not depend on
         // the image.
         SetNumbericUpDown(_numSP1, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numSP2, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numWP1, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numWP2, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numSL1, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numSL2, 0m, Scaler, (decimal)_set.ImageResolution * Scaler, 3);
         SetNumbericUpDown(_numCA1, 1m, 1m, 255, 0);
         SetNumbericUpDown(_numCA2, 1m, 1m, 255, 0);

         // Only the checkboxes are hooked for validation; the boxes are not passed to this call.
         ListenToControlValidating(_chkSL);
         ListenToControlValidating(_chkSP);
         ListenToControlValidating(_chkWP);
         ListenToControlValidating(_chkCA);

         // Labels are set once at construction from the library's shared resource manager and its
         // current culture.
         Translate(Talrenix.Lpa.Library.LpaOps.RM, ResourceManager.CultureInfo);
      }
      #endregion

      #region * HasPrivileges *
      /// <summary>
      /// Editing depends on the current user's Analysis right, read on each access, so a change of
      /// user takes effect without rebuilding the controller.
      /// </summary>
      public override bool HasPrivileges => LpaModel.State.CurrentUser.Analysis;
      #endregion

      #region * Translate *
      protected override void Translate(ResourceManager resources)
      {
         // Length checkboxes get a millimetre suffix and the conductor-area one a percent suffix;
         // the suffix is appended after the lookup, so it is not localised.
         _chkSP.Text = resources.GetString("i_PSP") + " (mm)";
         _chkWP.Text = resources.GetString("i_SLG") + " (mm)";
         _chkSL.Text = resources.GetString("i_PSL") + " (mm)";
         _chkCA.Text = resources.GetString("i_WS") + " (%)";
      } 
      #endregion

////////////////// IReRefresh /////////////////

      #region * RefreshData *
      public override void RefreshData(Talrenix.Lpa.Protocol.ILpaProfile profile = null)
      {
         // Settings come from the profile when one is given, used as is; otherwise from a
         // duplicate of the set's memory, so editing the controls cannot alter the stored
         // measurements. If neither yields settings, ms stays null and the controls keep what they
         // showed before.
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
         // Part colours follow the same choice: the profile's when one is given, else the set's.
         pc = _set.ColoredParts;
         if(profile != null)
            pc = profile.ColoredParts;

         if(ms != null)
         {
            // The mode image follows the loaded settings' AnalysisMode, which may differ from the
            // StripSlug mode that CopySettingsInto writes back.
            UpdateAnalysisModeImage(ms.AnalysisMode, pc);

            EnabledBits eb = ms.EnabledBits;
            OtherBits ob = ms.OtherBits;

            _chkSP.Checked = eb.SealPosition;
            _chkWP.Checked = eb.WirePosition;
            _chkSL.Checked = eb.StripLength;
            _chkCA.Checked = eb.ConductorArea;

            // Stored limits are integers and the boxes show them times Scaler; the 16 * Scaler and
            // 50 arguments are the same numbers ResetDefaults uses, and conductor area is shown
            // unscaled with a factor of 1.
            SetValue(_numSP1, ms.SealPositionLower * Scaler, 16 * Scaler, Scaler);
            SetValue(_numSP2, ms.SealPositionUpper * Scaler, 16 * Scaler, Scaler);
            SetValue(_numWP1, ms.WirePositionLower * Scaler, 16 * Scaler, Scaler);
            SetValue(_numWP2, ms.WirePositionUpper * Scaler, 16 * Scaler, Scaler);
            SetValue(_numSL1, ms.StripLengthLower * Scaler, 16 * Scaler, Scaler);
            SetValue(_numSL2, ms.StripLengthUpper * Scaler, 16 * Scaler, Scaler);
            SetValue(_numCA1, ms.ConductorAreaLower, 50, 1);
            SetValue(_numCA2, ms.ConductorAreaUpper, 50, 1);

            // Runs only after every control holds the loaded values, and not at all when no
            // settings were found.
            SaveIndices();
         }
      }
      #endregion

      #region * ResetDefaults *
      public override void ResetDefaults()
      {
         // Defaults switch wire position off and the other three on; each length box gets 16 *
         // Scaler and each area box 50.
         _chkWP.Checked = false;
         _chkSL.Checked = true;
         _chkSP.Checked = true;
         _chkCA.Checked = true;

         _numSL1.Value = 16 * Scaler; _numSL2.Value = 16 * Scaler;
         _numSP1.Value = 16 * Scaler; _numSP2.Value = 16 * Scaler;
         _numWP1.Value = 16 * Scaler; _numWP2.Value = 16 * Scaler;

         _numCA1.Value = 50; _numCA2.Value = 50;
      }
      #endregion

      #region * SetBoxesAndCombos *
      protected override void SetBoxesAndCombos(
         out NumericUpDown[] boxesMinus,
         out NumericUpDown[] boxesPlus,
         out CheckBox[] checkboxes)
      {
         // The three arrays are parallel: the checkbox at each index goes with the lower box (the
         // 1 box) and the upper box (the 2 box) at the same index, in the order strip length,
         // conductor area, seal position, wire position.
         checkboxes = new CheckBox[] { _chkSL, _chkCA, _chkSP, _chkWP };

         boxesMinus = new NumericUpDown[] { _numSL1, _numCA1, _numSP1, _numWP1 };
         boxesPlus = new NumericUpDown[] { _numSL2, _numCA2, _numSP2, _numWP2 };
      }
      #endregion

      #region * CopySettingsInto *
      protected override void CopySettingsInto(MeasurementsSettings m)
      {
         // Each length box is divided by Scaler and cast to int, which truncates toward zero: with
         // a Scaler of 0.5, a shown 2.7 gives 5.4 and is stored as 5, so a value off the Scaler
         // grid loses its fraction.
         m.SealPositionLower = (int)(_numSP1.Value / Scaler);
         m.SealPositionUpper = (int)(_numSP2.Value / Scaler);
         m.WirePositionLower = (int)(_numWP1.Value / Scaler);
         m.WirePositionUpper = (int)(_numWP2.Value / Scaler);
         m.StripLengthLower = (int)(_numSL1.Value / Scaler);
         m.StripLengthUpper = (int)(_numSL2.Value / Scaler);

         // Conductor area is shown unscaled, so it is only truncated.
         m.ConductorAreaLower = (int)_numCA1.Value;
         m.ConductorAreaUpper = (int)_numCA2.Value;

         // Clearing first matters because the checks below only ever set bits; without it, a
         // measurement unchecked in the form would stay enabled from m's earlier state.
         m.EnabledBits.Clear();
         // The mode is always forced to StripSlug, whatever mode the settings had when they were
         // loaded.
         m.AnalysisMode = AnalysisMode.StripSlug;
         if(_chkSP.Checked)
            m.EnabledBits.SealPosition = true;
         if(_chkWP.Checked)
            m.EnabledBits.WirePosition = true;
         if(_chkSL.Checked)
            m.EnabledBits.StripLength = true;
         if(_chkCA.Checked)
            m.EnabledBits.ConductorArea = true;
      } 
      #endregion

//////////////////// Members //////////////////

      private CheckBox _chkSP;
      private CheckBox _chkWP;
      private CheckBox _chkSL;
      private CheckBox _chkCA;
      /// <summary>
      /// In each box pair the 1 box holds the lower tolerance and the 2 box the upper, as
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
      private PictureBox _picMode;
   }
}
