/*
 * Starts and stops data logging from the log menu. OnLogNew needs a connection, log-file
 * authorization and logging to be off, then reuses the shared save dialog for an .lpadb path
 * before calling SetToLogging and UpdateLogStatus. OnLogStop stops the model, clears the registry
 * log dates, turns comments off on the first two LPAs and drops the current log path from
 * Program.Paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Talrenix.Lpa.Library;

using Talrenix.Utilities;

using Talrenix.Lpa.Interface;

namespace WireScan
{
  /// <summary>
  /// Main user interface.
  /// </summary>
  internal partial class ImageForm : Form, ITranslatable
  {
    #region Data members

    public bool IsDiskLow { get; set; }
    public bool IsDiskCritical { get; set; }
    public int DiskSpaceRemaining { get { return _diskSpaceRemaining; } }

    public event DiskSpaceLow Event_DiskSpaceLow;
    public event DiskSpaceCritical Event_DiskSpaceCritical;

    /// <summary>
    /// Log command event handler.
    /// </summary>
    public void OnLogNew(object sender, EventArgs e)
    {
      if (!_model.Connected)
      {
        Program.AnalyzeErrorCode(ErrorCode.NoConnection);
        return;
      }

      if (!Program.CheckAuthorization(Program.CurrentUser.LogFileAccess))
        return;

      if (_model.State.Logging)
      {
        Program.AnalyzeErrorCode(ErrorCode.LogMode);
        return;
      }

      Program.ModifyDialog(Program.SaveFileDialog, DialogType.Logs, "LPA Database Log|*.lpadb", ".lpadb", null);

      if (Program.SaveFileDialog.ShowDialog() == DialogResult.OK)
      {
        String sPath = Program.SaveFileDialog.FileName;

        // Any existing file at the chosen path is deleted first, so the log starts from a new
        // file.
        if (File.Exists(sPath))
          File.Delete(sPath);

        SetToLogging(sPath);

        UpdateLogStatus(true, sPath);
      }
    }

    #endregion
    #region Event handlers

    /// <summary>
    /// Log command event handler stops logging data.
    /// </summary>
    public void OnLogStop(object sender, EventArgs e)
    {
      // The flag is true for a menu click and false when called with a null sender.
      _model.LogStop(sender != null);

      _model.Registry.LogStartDate = DateTime.MinValue;
      _model.Registry.LogEndDate = DateTime.MinValue;

      _tsLogStatus.ToolTipText = "";

      // The Count checks keep this from indexing past a list with fewer than two LPAs.
      if (_lpas.Count > 0)
        _lpas[0].EnableComments(false);

      if (_lpas.Count > 1)
        _lpas[1].EnableComments(false);

      Program.Paths.Remove(_currentlogpath);
    }

    #endregion
  }
}
