/*
 * Shows the application's modal message boxes, each under the caption held in Name. Most take
 * their text from LpaOps.RM.GetString by key, while a few build it from caller text, an exception
 * or fixed English strings. Each method returns the DialogResult of the box, which callers use to
 * branch on the user's choice. OK-only boxes give OK, while Yes/No boxes let the caller branch.
 * IncompatibleProfile and UnauthorizedEx can return without showing anything.
 */
namespace Talrenix.Lpa.Library
{
    using System;
    using System.Windows.Forms;

    public static class LpaMessages
    {
        /// <summary>
        /// Used as the caption of every box in this class.
        /// </summary>
        public const string Name = "WireScan3";

        public static DialogResult AlreadyInUse()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_AlreadyInUse"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult AutoConnectFailed()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_AutoConnectFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult BgFileInUse()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_BgFileInUser"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult CannotAppend()
        {
            // Warning icon, not the error icon most failures here use.
            return MessageBox.Show(LpaOps.RM.GetString("msg_CannotAppend"), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult CannotSaveProfile()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_CannotSaveProfile"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ConfigLoaded()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ConfigLoaded"), Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult ConnectFailed()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ConnectFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult CopyFiles()
        {
            // Button2 makes No the default, so pressing Enter declines the copy.
            return MessageBox.Show(LpaOps.RM.GetString("msg_CopyFilesToNewPath"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult DeleteFiles()
        {
            // No is the default button, so an accidental Enter leaves the files alone.
            return MessageBox.Show(LpaOps.RM.GetString("msg_DeleteFiles"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult DisconnectLPA(Form parent)
        {
            // Passing parent makes the box modal to that form rather than to the active window;
            // Yes is the default, so Enter confirms the disconnect.
            return MessageBox.Show(parent, LpaOps.RM.GetString("msg_DisconnectLPA"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult EmailError(string errorMsg)
        {
            // The caller's text comes first and a fixed English hint is appended after it, so only
            // the caller's part can be localized.
            return MessageBox.Show(errorMsg + " Please review Email Alert Setup under the Tools menu and/or check network connections.", Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// fileName is optional; when it is null or empty only the resource text is shown.
        /// </summary>
        public static DialogResult EmptyLog(string fileName = null)
        {
            string str = LpaOps.RM.GetString("msg_EmptyInvalidLog");
            if (!string.IsNullOrEmpty(fileName))
            {
                // Example: for fileName "run.log" the box reads the resource text followed by " :
                // run.log".
                str = str + " : " + fileName;
            }
            return MessageBox.Show(str, Name, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ErrorMessage(string errorMsg)
        {
            return MessageBox.Show(errorMsg, Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ErrorParsingTime()
        {
            return MessageBox.Show("Error parsing time information", Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ExceptionError(Exception ex)
        {
            // Shows message, source and stack trace on separate lines; a null ex throws
            // NullReferenceException before any box appears.
            return MessageBox.Show(ex.Message + Environment.NewLine + "Source: " + ex.Source + Environment.NewLine + "Stack Trace: " + ex.StackTrace, Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult FailedToLearn(Form parent)
        {
            // This overload's box is not given an owner form.
            return MessageBox.Show(LpaOps.RM.GetString("msg_FailedToLearn"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult FailedToLearnCcd()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_CcdLearnFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult FileExistOverwrite()
        {
            // Three choices with No as the default; callers must handle Cancel apart from No.
            return MessageBox.Show(LpaOps.RM.GetString("msg_FileExistOverwrite"), Name, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult FileNotFound(string pathFile)
        {
            // Example: with resource text T and pathFile "data.csv" the message is "T: data.csv".
            return MessageBox.Show(string.Format("{0}: {1}", LpaOps.RM.GetString("msg_FileNotFound"), pathFile), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Shows a fixed English message for three ProfileError values only.
        /// </summary>
        public static DialogResult IncompatibleProfile(ProfileError pe)
        {
            string text;
            switch (pe)
            {
                case ProfileError.AnalysisMode:
                    text = "You have loaded an incompatible profile because of a incompatible analysis mode setting.";
                    break;

                case ProfileError.AutoLearn:
                    text = "You have loaded an incompatible profile because the auto-learn setting is enabled";
                    break;

                case ProfileError.EnsureNoSeal:
                    text = "You have loaded an incompatible profile because ensure no seal is enabled.";
                    break;

                default:
                    // Any other value shows no box and returns DialogResult.None, which no shown
                    // box here returns, so callers can tell that nothing was displayed.
                    return DialogResult.None;
            }
            return MessageBox.Show(text, Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult InvalidEmailAddress()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_InvalidEmailAddress"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult InvalidId()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_InvalidId"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Same suffix rule as EmptyLog: " : " and the file name are added only for a non-empty
        /// name.
        /// </summary>
        public static DialogResult InvalidLogFile(string fileName = null)
        {
            string str = LpaOps.RM.GetString("msg_InvalidLogFile");
            if (!string.IsNullOrEmpty(fileName))
            {
                str = str + " : " + fileName;
            }
            return MessageBox.Show(str, Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult InvalidMachineCfg()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_InvalidMachineCfg"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult InvalidParameters()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_InvalidParameters"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult InvalidProfile()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_InvalidProfile"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult InvalidUsernamePassword()
        {
            // Button1 is the only button of an OK box, so naming it changes nothing.
            return MessageBox.Show(LpaOps.RM.GetString("msg_InvalidUserPassword"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult LogAlreadyOpened()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_LogAlreadyOpened"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult LogMode()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_LogMode"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult LowDiskSpace()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_LowDiskSpace"), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult NameAlreadyInUse()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_NameAlreadyInUse"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult NoConnection()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_NoConnection"), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult NoWindows()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_NoWindows"), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult PassMismatchNew()
        {
            // Pairs with PassMismatchOld; both read keys with the CP_ prefix rather than msg_.
            return MessageBox.Show(LpaOps.RM.GetString("CP_MsgPassMismatch"), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult PassMismatchOld()
        {
            return MessageBox.Show(LpaOps.RM.GetString("CP_MsgWrongPassword"), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult PollFailed()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_PollFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ProcessError()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ProcessError"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ProfileAlreadyExists()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ProfileAlreadyExists"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ProfileLoaded()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ProfileLoaded"), Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult ProfileNotFound()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ProfileNotFound"), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult ProfilePathChanged()
        {
            // Question with Yes and No; with no default given, Yes is the default.
            return MessageBox.Show(LpaOps.RM.GetString("msg_ProfilePathChanged"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ProfilePathNotFound()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ProfilePathNotFound"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ProfileSaved()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ProfileSaved"), Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult ReconnectFailed()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ReconnectFailed"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static DialogResult ReconnectFuture()
        {
            // Yes/No question; the returned value is the user's answer.
            return MessageBox.Show(LpaOps.RM.GetString("msg_ReconnectFuture"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ReconnectSuccess()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ReconnectSuccess"), Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult ResetAllSuccess()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_ResetAllSuccess"), Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ResetDefaults()
        {
            // Yes/No confirmation; callers must check for Yes before resetting.
            return MessageBox.Show(LpaOps.RM.GetString("msg_ResetDefaults"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult SurePurgeDevice()
        {
            // Yes/No question; with no default given, Yes is the default.
            return MessageBox.Show(LpaOps.RM.GetString("msg_SurePurgeDevice"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult Unauthorized()
        {
            return MessageBox.Show(LpaOps.RM.GetString("msg_Unauthorized"), Name, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Yes/No question asked only when neither LpaRegistry.Interop nor LpaOptions.Interop is
        /// set.
        /// </summary>
        public static DialogResult UnauthorizedEx()
        {
            if (LpaRegistry.Interop || LpaOptions.Interop)
            {
                // Returns Cancel with no box shown, a value the Yes/No box itself never gives, so
                // callers can tell the prompt was skipped.
                return DialogResult.Cancel;
            }
            return MessageBox.Show(LpaOps.RM.GetString("msg_NoAuthorization"), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult UnauthFileAccess(UnauthorizedAccessException ex)
        {
            // Shows only the exception's message, without source or stack trace as ExceptionError
            // does.
            return MessageBox.Show(ex.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
