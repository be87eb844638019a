/*
 * Edits the learn settings of one LpaSet: learn timeout, minimum and maximum learn samples,
 * auto-learn, straightening, and three threshold values. The ranges, labels and source fields of
 * the thresholds depend on the set's analysis mode. RefreshData loads a profile's tolerances or
 * the set's measurements into the controls, clamping the sample counts first. Apply queues
 * everything in one QueueWrite call and runs the queue. Outside BigSeal mode, two ValueChanged
 * handlers keep seal start above seal end; the methods that set ranges or load values detach them
 * first and reattach them only outside BigSeal.
 */
using System;
using System.Windows.Forms;

using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
namespace Talrenix.Lpa.Controller
{
    public class LearnConfigurationController : Controller
    {
        #region Fields

        private NumericUpDown _numTimeout;
        private NumericUpDown _numMinSamples;
        private NumericUpDown _numMaxSamples;
        private Label _lblLearnTimeout;
        private Label _lblMinNumLearns;
        private Label _lblMaxNumLearns;
        private CheckBox _chkAutoLrn;
        private CheckBox _chkStraightenOn;
        private CheckBox _chkSealAnalysisBack;
        private Panel _panAdvSeal;
        private NumericUpDown _numSealStart;
        private NumericUpDown _numSealEnd;
        private NumericUpDown _numWireStart;
        private Label _lblSealThreshStart;
        private Label _lblSealThreshEnd;
        private Label _lblWireThreshStart;
        /// <summary>
        /// The set this controller edits; its AnalysisMode picks ranges, labels and fields, and its
        /// queue receives the writes.
        /// </summary>
        private LpaSet _set;
        #endregion

        public LearnConfigurationController(LpaSet set, Control parent)
            : base(set, parent, true)
        {
            _set = set;
           // A mode change re-runs translation, range setup and visibility, since all three depend
           // on the analysis mode.
           this.InspectionModeChangedEvent += new ModeChangedEventHandler(OnInspectionModeChanged);
           this.SetNumbericUpDown(_numTimeout, 1, LpaLimits.LearnTOMin, LpaLimits.LearnTOMax, 0);
           this.SetNumbericUpDown(_numMinSamples, 1, LpaLimits.MinLearnSamples, LpaLimits.MaxLearnSamples, 0);
           this.SetNumbericUpDown(_numMaxSamples, 1, LpaLimits.MinLearnSamples, LpaLimits.MaxLearnSamples, 0);
           // Sets the mode-specific ranges, which bound the values RefreshData can later load into
           // the three threshold boxes.
           this.ConfigueForSelectedMode(set.AnalysisMode);
            this.ListenToControlValidating(_chkAutoLrn);
            this.ListenToControlValidating(_chkStraightenOn);
           this.ShowHideAdvanced(set.AnalysisMode);
            this.Translate(LpaOps.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Detaching first means that changing Minimum or Maximum never triggers the seal
        /// correction, even though it can clamp Value and raise ValueChanged. The -= before += also
        /// keeps at most one subscription per handler.
        /// </summary>
        private void ConfigueForSelectedMode(AnalysisMode analysisMode)
        {
            _numSealStart.ValueChanged -= this.OnSealStart_ValueChanged;
            _numSealEnd.ValueChanged -= this.OnSealEnd_ValueChanged;

            // BigSeal has its own limits for the three boxes, and Translate gives them different
            // labels in that mode.
            if (analysisMode == AnalysisMode.BigSeal)
            {
                this.SetNumbericUpDown(_numSealStart, 1, LpaLimits.MinBigSealInsulThreshold, LpaLimits.MaxBigSealInsulThreshold, 0);
                this.SetNumbericUpDown(_numSealEnd, 1, LpaLimits.MinBigFrontCondThreshold, LpaLimits.MaxBigFrontCondThreshold, 0);
                this.SetNumbericUpDown(_numWireStart, 1, LpaLimits.MinBigSealFrontInsulThreshold, LpaLimits.MaxBigSealFrontInsulThreshold, 0);
            }
            else
            {
                this.SetNumbericUpDown(_numSealStart, 1, LpaLimits.MinSealThreshStart, LpaLimits.MaxSealThreshStart, 0);
                this.SetNumbericUpDown(_numSealEnd, 1, LpaLimits.MinSealThreshEnd, LpaLimits.MaxSealThreshEnd, 0);
                this.SetNumbericUpDown(_numWireStart, 1, LpaLimits.MinWireThreshStart, LpaLimits.MaxWireThreshStart, 0);
            }

            // The ordering rule between seal start and seal end applies only outside BigSeal, so
            // the handlers stay detached in that mode.
            if (analysisMode != AnalysisMode.BigSeal)
            {
                _numSealStart.ValueChanged += this.OnSealStart_ValueChanged;
                _numSealEnd.ValueChanged += this.OnSealEnd_ValueChanged;
            }
        }

        private void OnInspectionModeChanged(LpaSet set, EventArgs e)
        {
            this.Translate(LpaOps.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
            this.ConfigueForSelectedMode(set.AnalysisMode);
            this.ShowHideAdvanced(set.AnalysisMode);
        }

        private void ShowHideAdvanced(AnalysisMode mode)
        {
            // Auto-learn is offered only in SealStrip mode. isBigseal is fixed to true, so the six
            // threshold controls stay visible in every mode.
            _chkAutoLrn.Visible = (mode == AnalysisMode.SealStrip);
            bool isBigseal = true;
            _numSealStart.Visible = isBigseal;
            _lblSealThreshStart.Visible = isBigseal;
            _numSealEnd.Visible = isBigseal;
            _lblSealThreshEnd.Visible = isBigseal;
            _numWireStart.Visible = isBigseal;
            _lblWireThreshStart.Visible = isBigseal;
        }

        /// <summary>
        /// Gets a value indicating whether the current login user can modify the configuraiton.
        /// </summary>
        public override bool HasPrivileges { get { return LpaModel.State.CurrentUser.Analysis; } }

		/// <summary>
		/// Translates all strings in resourceManager.
		/// </summary>
		protected override void Translate(ResourceManager resources)
        {
            _lblLearnTimeout.Text = resources.GetString("IS_LearnTimeout");
            _lblMaxNumLearns.Text = resources.GetString("LS_MaxLearnCount");
            _lblMinNumLearns.Text = resources.GetString("cfg_LearnCount");
            _chkAutoLrn.Text = resources.GetString("i_AL");
            _chkStraightenOn.Text = resources.GetString("adv_UseStraightening");

            // In BigSeal the same three labels name the trigger threshold, edge ratio and width
            // cutoff; in other modes they name the seal and wire thresholds, matching the ranges
            // set in ConfigueForSelectedMode.
            if (_set.AnalysisMode == AnalysisMode.BigSeal)
            {
                _lblSealThreshStart.Text = resources.GetString("adv_TriggerThreshold") + " (%)";
                _lblSealThreshEnd.Text = resources.GetString("adv_EdgeRatio") + " (%)";
                _lblWireThreshStart.Text = resources.GetString("adv_WidthCutoff") + " (%)";
            }
            else
            {
                _lblSealThreshStart.Text = resources.GetString("adv_SealThreshStart") + " (%)";
                _lblSealThreshEnd.Text = resources.GetString("adv_SealThreshEnd") + " (%)";
                _lblWireThreshStart.Text = resources.GetString("adv_WireThreshStart") + " (%)";
            }
        }

        /// <summary>
        /// Copies settings to the specified settings class
        /// </summary>
        public void CopySettings(MeasurementsSettings ms)
        {
            // A null target is ignored; only the straightening and auto-learn flags are copied.
            if (ms != null)
            {
                ms.AdvancedFlags.StraightenOn = _chkStraightenOn.Checked;
                ms.OtherBits.AutoLearnEnable = _chkAutoLrn.Checked;
            }
        }

        /// <summary>
        /// Updates the configruation filds.
        /// </summary>
        public override void RefreshData(ILpaProfile profile = null)
        {
            MeasurementsSettings settings = null;
            // A given profile takes precedence; otherwise the settings come from the set's
            // measurements in memory, if present. With neither, no control is changed.
            if (null != profile)
            {
                settings = profile.Tolerances;
            }
            else
            {
                var memory = _set.MemoryPeek;
                if (null != memory.Measurements)
                {
                    settings = memory.Measurements.Settings.Duplicate();
                }
            }

            if (null != settings)
            {
                // Clamping happens before the values are assigned because NumericUpDown.Value
                // rejects values outside Minimum and Maximum. For example, a stored minimum above
                // MaxLearnSamples drops to it, and a maximum below the resulting minimum is raised
                // to match it.
                if (settings.LearnTimeout > LpaLimits.LearnTOMax)
                {
                    settings.LearnTimeout = LpaLimits.LearnTOMax;
                }
                if (settings.MinimumLearnSamples < LpaLimits.MinLearnSamples)
                {
                    settings.MinimumLearnSamples = LpaLimits.MinLearnSamples;
                }
                if (settings.MinimumLearnSamples > LpaLimits.MaxLearnSamples)
                {
                    settings.MinimumLearnSamples = LpaLimits.MaxLearnSamples;
                }
                if (settings.MaximumLearnSamples > LpaLimits.MaxLearnSamples)
                {
                    settings.MaximumLearnSamples = LpaLimits.MaxLearnSamples;
                }
                if (settings.MaximumLearnSamples < settings.MinimumLearnSamples)
                {
                    settings.MaximumLearnSamples = settings.MinimumLearnSamples;
                }

                _numMinSamples.Value = (decimal)settings.MinimumLearnSamples;
                _numMaxSamples.Value = (decimal)settings.MaximumLearnSamples;
                _numTimeout.Value = (decimal)settings.LearnTimeout;

                // Auto-learn comes from the registry entry for WireIndex, not from the settings,
                // and is left unchanged while the registry holds no sets.
                if (0 < _model.Registry.Sets.Count)
                {
                    _chkAutoLrn.Checked = _model.Registry.Sets[this.WireIndex].IsAutoLearn;
                }
                _chkStraightenOn.Checked = settings.AdvancedFlags.StraightenOn;

                // Detached so the loaded seal start and end are set as stored, not corrected
                // against the fields' previous values.
                _numSealStart.ValueChanged -= this.OnSealStart_ValueChanged;
                _numSealEnd.ValueChanged -= this.OnSealEnd_ValueChanged;

                if (_set.AnalysisMode == AnalysisMode.BigSeal)
                {
                    Controller.SetValue(_numSealStart, settings.BigSealInsulThreshold, LpaDefaults.Setup.Range.BigSealInsulThreshold, 1);
                    Controller.SetValue(_numSealEnd, settings.BigSealFrontCondThreshold, LpaDefaults.Setup.Range.BigSealFrontCondThreshold, 1);
                    Controller.SetValue(_numWireStart, settings.BigSealFrontInsulThreshold, LpaDefaults.Setup.Range.BigSealFrontInsulThreshold, 1);
                }
                else
                {
                    Controller.SetValue(_numSealStart, settings.SealThresholdStart, LpaDefaults.Setup.Range.SealThresholdStart, 1);
                    Controller.SetValue(_numSealEnd, settings.SealThresholdEnd, LpaDefaults.Setup.Range.SealThresholdEnd, 1);
                    Controller.SetValue(_numWireStart, settings.WireThresholdStart, LpaDefaults.Setup.Range.WireThresholdStart, 1);
                }

                if (_set.AnalysisMode != AnalysisMode.BigSeal)
                {
                    _numSealStart.ValueChanged += this.OnSealStart_ValueChanged;
                    _numSealEnd.ValueChanged += this.OnSealEnd_ValueChanged;
                }
            }
        }

        /// <summary>
        /// Resets the configruation fields to default values.
        /// </summary>
        public override void ResetDefaults()
        {
            // Both checkboxes default to checked.
            _numMinSamples.Value = LpaDefaults.Learn.MinLearnSamples;
            _numMaxSamples.Value = LpaDefaults.Learn.MaxLearnSamples;
            _numTimeout.Value = LpaDefaults.Learn.LearnTimeout;
            _chkStraightenOn.Checked = true;
            _chkAutoLrn.Checked = true;

            // The seal handlers are left detached in BigSeal mode, so these values are set
            // directly.
            if (_set.AnalysisMode == AnalysisMode.BigSeal)
            {
                _numSealStart.Value = LpaDefaults.Setup.Range.BigSealInsulThreshold;
                _numSealEnd.Value = LpaDefaults.Setup.Range.BigSealFrontCondThreshold;
                _numWireStart.Value = LpaDefaults.Setup.Range.BigSealFrontInsulThreshold;
            }
            else
            {
                // The handlers are detached while seal start 130 and seal end 105 are set, so
                // neither value is corrected against the other's previous value.
                _numSealStart.ValueChanged -= this.OnSealStart_ValueChanged;
                _numSealEnd.ValueChanged -= this.OnSealEnd_ValueChanged;
                _numSealStart.Value = LpaDefaults.Setup.Range.SealThresholdStart;
                _numSealEnd.Value = LpaDefaults.Setup.Range.SealThresholdEnd;
                _numWireStart.Value = LpaDefaults.Setup.Range.WireThresholdStart;
                _numSealStart.ValueChanged += this.OnSealStart_ValueChanged;
                _numSealEnd.ValueChanged += this.OnSealEnd_ValueChanged;
            }
        }

        /// <summary>
        /// Applies the configuraiton settings to the LPA system.
        /// </summary>
        public override void Apply(bool spawnThread, bool queueOnly)
        {
            ErrorCode errors = ErrorCode.None;

            // Stays false unless the queued write reports no error.
            IsApplyValid = false;

            // The maximum is raised rather than rejected; for example, min 10 and max 5 are
            // written as 10 and 10.
            if (_numMaxSamples.Value < _numMinSamples.Value)
            {
                _numMaxSamples.Value = _numMinSamples.Value;
            }

            // Auto-learn is written only in SealStrip mode; every other mode writes false.
            bool autoLearnEnable = (_set.AnalysisMode == AnalysisMode.SealStrip)
                ? _chkAutoLrn.Checked : false;

            // The three threshold boxes are passed in the same positions in every mode, and hold
            // the BigSeal values when that mode is active.
            errors |= _set.QueueWrite( 
                _set.AnalysisMode,
                (int)_numTimeout.Value,
                (int)_numMinSamples.Value,
                (int)_numMaxSamples.Value,
                autoLearnEnable,
                _chkStraightenOn.Checked,
                (int)_numSealStart.Value,
                (int)_numSealEnd.Value,
                (int)_numWireStart.Value);

            if (TriggerErrorOnApply(errors) == ErrorCode.None)
            {
                // With queueOnly the write stays queued, but the apply still counts as valid.
                if (!queueOnly)
                {
                    _set.ExecuteQueue(spawnThread);
                }
                IsApplyValid = true;
                // The registry keeps the checkbox state itself, even in modes where false was
                // written.
                _model.Registry.Sets[this.WireIndex].IsAutoLearn = _chkAutoLrn.Checked;
            }
        }

        /// <summary>
        /// Keeps seal end at least one below seal start; for example, with start 100, an end raised
        /// to 100 becomes 99. The Minimum check skips the correction when start - 1 would fall
        /// below the box's range. Setting Value re-enters this handler once, and that pass leaves
        /// 99 alone.
        /// </summary>
        private void OnSealEnd_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            if (nud != null)
            {
                if (nud.Value > _numSealStart.Value - 1 && (nud.Minimum < _numSealStart.Value))
                {
                    nud.Value = _numSealStart.Value - 1;
                }
            }
        }

        /// <summary>
        /// Keeps seal start at least one above seal end; for example, with end 100, a start lowered
        /// to 90 becomes 101. If end + 1 would exceed the box's Maximum, the value is left as
        /// entered.
        /// </summary>
        private void OnSealStart_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            if (nud != null)
            {
                if (nud.Value < _numSealEnd.Value + 1 && (nud.Maximum > _numSealEnd.Value))
                {
                    nud.Value = _numSealEnd.Value + 1;
                }
            }
        }
    }
}
