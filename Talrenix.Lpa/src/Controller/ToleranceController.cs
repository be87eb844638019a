/*
 * Base for tolerance pages that edit minus and plus limits in NumericUpDown boxes, each with an
 * enabling check box. A derived class hands over its control arrays and copies their values into
 * measurement settings. This base queues those settings on the set and keeps a snapshot of the
 * control values taken after each successful apply. It compares the controls against that snapshot
 * or restores them from it. It also selects the page's tab before resetting defaults, and maps an
 * analysis mode to the four measurement enable flags.
 */
using System;

using Talrenix.Utilities;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controller
{
   /// <summary>
   ///  The SET column domain controller for tolerances in LPA.
   /// </summary>
   public abstract class ToleranceController : Controller
   {
      #region _ constructor _
      /// <summary>
      ///  Constructor
      /// </summary>
      public ToleranceController(LpaSet set, System.Windows.Forms.Control parent)
         : base(set, parent, true)
      {
         // Called from the base constructor, so a derived override runs before the derived
         // constructor body and can only use fields set by initializers.
         SetBoxesAndCombos(out _boxesMinus, out _boxesPlus, out _checkBoxes);
         // When any array is null, the snapshot arrays stay null as well.
         if(_boxesPlus != null && _boxesMinus != null && _checkBoxes != null)
         {
            _currentChecked = new bool[_checkBoxes.Length];
            // Row 0 holds the minus values and row 1 the plus values, sized for the longer of the
            // two arrays; with 3 minus and 5 plus boxes it is 2 by 5.
            _values = new decimal[2, Math.Max(_boxesMinus.Length, _boxesPlus.Length)];
         }
         InitializeBindings();

         ResetMsgKey = "i_MsgDefaults";
      }
      #endregion

      #region _ children overrides _
      protected abstract void SetBoxesAndCombos(
         out System.Windows.Forms.NumericUpDown[] boxesMinus,
         out System.Windows.Forms.NumericUpDown[] boxesPlus,
         out System.Windows.Forms.CheckBox[] checkboxes);

      protected abstract void CopySettingsInto(Talrenix.Lpa.Protocol.MeasurementsSettings ms);
      #endregion

/////////////////// ITolCtrl //////////////////

      #region * ApplyInternal *
      public override void Apply(bool spawnThread, bool queueOnly)
      {
         // Marks the apply valid, then delegates to ApplyWorker, which derived classes can
         // override.
         IsApplyValid = true;
         ApplyWorker(spawnThread, queueOnly);
      } 
      #endregion

      #region * ApplyMemory *
      protected virtual void ApplyWorker(bool spawnThread, bool queueOnly)
      {
         if(_set.MemoryPeek.Measurements != null)
         {
            // The derived class writes the page values into a duplicate of the current measurement
            // settings, and that duplicate is then queued.
            MeasurementsSettings newMS = _set.MemoryPeek.Measurements.Settings.Duplicate();
            CopySettingsInto(newMS);
            switch(TriggerErrorOnApply(_set.QueueWrite((ITolerances)newMS)))
            {
               case Library.ErrorCode.None:
               {
                  // With queueOnly the queue is left for the caller to execute.
                  if(!queueOnly)
                     _set.ExecuteQueue(spawnThread);
                  // Taken only after a successful queue, so HasChanges turns false after an apply
                  // and stays true when queuing failed.
                  SaveIndices();
                  break;
               }
            }
         }
      }
      #endregion

      #region * CopySettings *
      public void CopySettings(Talrenix.Lpa.Protocol.MeasurementsSettings ms)
      {
         CopySettingsInto(ms);
      }
      #endregion

      #region * SaveIndices *
      public void SaveIndices()
      {
         for(int i = 0; i < _currentChecked.Length; i++)
            _currentChecked[i] = _checkBoxes[i].Checked;
         for(int i = 0; i < _boxesMinus.Length; i++)
            _values[0, i] = _boxesMinus[i].Value;
         for(int i = 0; i < _boxesPlus.Length; i++)
            _values[1, i] = _boxesPlus[i].Value;
      }
      #endregion

      #region * RestoreIndices *
      /// <summary>
      /// Puts the controls back to the last snapshot, undoing edits made since the last successful
      /// apply.
      /// </summary>
      public void RestoreIndices()
      {
         for(int i = 0; i < _currentChecked.Length; i++)
            _checkBoxes[i].Checked = _currentChecked[i];
         for(int i = 0; i < _boxesMinus.Length; i++)
            _boxesMinus[i].Value = _values[0, i];
         for(int i = 0; i < _boxesPlus.Length; i++)
            _boxesPlus[i].Value = _values[1, i];
      }
      #endregion

      #region ^ HasChanges ^
      public bool HasChanges
      {
         get
         {
            // Returns at the first difference. For example, with the check boxes and minus boxes
            // unchanged, a plus box moved from 0.50 to 0.60 is caught in the third loop.
            for(int i = 0; i < _currentChecked.Length; i++)
               if(_checkBoxes[i].Checked != _currentChecked[i])
                  return true;
            for(int i = 0; i < _boxesMinus.Length; i++)
               if(_boxesMinus[i].Value != _values[0, i])
                  return true;
            for(int i = 0; i < _boxesPlus.Length; i++)
               if(_boxesPlus[i].Value != _values[1, i])
                  return true;
            return false;
         }
      }
      #endregion

      #region * OnDefaults *
      public void OnDefaults()
      {
         // Brings the tab holding this page's Apply button to the front before the values are
         // reset.
         System.Windows.Forms.TabPage tp = GetTabPageParent(_btnApply);
         if(tp != null)
         {
            System.Windows.Forms.TabControl tc = tp.Parent as System.Windows.Forms.TabControl;
            for(int i = 0; i < tc.TabPages.Count; ++i)
            {
               if(tc.TabPages[i] == tp)
               {
                  tc.SelectedIndex = i;
                  break;
               }
            }
         }
         ResetDefaults();
      }

      private System.Windows.Forms.TabPage GetTabPageParent(System.Windows.Forms.Control c)
      {
         if(c != null && c.Parent != null)
         {
            var tc = c.Parent as System.Windows.Forms.TabPage;
            // Walks up one parent at a time and returns the first TabPage found, or null when the
            // chain ends without one.
            return tc != null ? tc : GetTabPageParent(c.Parent);
         }
         return null;
      }
      #endregion

      #region * EnableAnalysis *
      public void EnableAnalysis(EnabledBits eb, AnalysisMode mode)
      {
         // Each listed mode sets all four flags; a mode not listed leaves eb unchanged. For
         // example, StripSlug turns on all four, while NoStrip turns on only WirePosition.
         switch(mode)
         {
            case AnalysisMode.Seal:
            {
               eb.SealPosition = true;
               eb.StripLength = false;
               eb.WirePosition = false;
               eb.ConductorArea = false;
               break;
            }
            case AnalysisMode.Strip:
            {
               eb.SealPosition = false;
               eb.StripLength = true;
               eb.WirePosition = false;
               eb.ConductorArea = true;
               break;
            }
            case AnalysisMode.SealStrip:
            {
               eb.SealPosition = true;
               eb.StripLength = true;
               eb.WirePosition = false;
               eb.ConductorArea = true;
               break;
            }
            case AnalysisMode.StripSlug:
            {
               eb.SealPosition = true;
               eb.StripLength = true;
               eb.WirePosition = true;
               eb.ConductorArea = true;
               break;
            }
            case AnalysisMode.OverLength:
            {
               eb.SealPosition = false;
               eb.StripLength = true;
               eb.WirePosition = false;
               eb.ConductorArea = true;
               break;
            }
            case AnalysisMode.NoStrip:
            {
               eb.SealPosition = false;
               eb.StripLength = false;
               eb.WirePosition = true;
               eb.ConductorArea = false;
               break;
            }
            case AnalysisMode.SealNoStrip:
            {
               eb.SealPosition = true;
               eb.StripLength = false;
               eb.WirePosition = true;
               eb.ConductorArea = false;
               break;
            }
            case AnalysisMode.BigSeal:
            {
               eb.SealPosition = true;
               eb.StripLength = true;
               eb.WirePosition = false;
               eb.ConductorArea = false;
               break;
            }
         }
      }
      #endregion

//////////////////// Members //////////////////

      private readonly System.Windows.Forms.NumericUpDown[] _boxesMinus;
      /// <summary>
      /// The control arrays and snapshot arrays are fixed once the constructor runs; only the
      /// values inside the snapshot arrays change.
      /// </summary>
      private readonly System.Windows.Forms.NumericUpDown[] _boxesPlus;
      private readonly decimal[,] _values;
      private readonly System.Windows.Forms.CheckBox[] _checkBoxes;
      /// <summary>
      /// Check-box states from the last snapshot, one per check box, compared and restored by
      /// index.
      /// </summary>
      private readonly bool[] _currentChecked;
   }
}
