using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace WireScan
{
	/// <summary>
	/// Shown before a learn: the wire's analysis mode with its picture. Learn closes with OK,
	/// Profile with Retry (load a profile first), Cancel with Cancel.
	/// </summary>
	internal class FormModeLearnAlert : FormMsgBox
	{
		internal FormModeLearnAlert(AnalysisMode mode, PartColors colors)
			: base(Program.RM.GetString("command_Learn"), ModeText(mode) + "\n\n" + Program.RM.GetString("msg_ModeLearnAlert"), mode, false, colors)
		{
			_btnOK.Text = Text;
			this.Put(new Button { Text = Program.RM.GetString("command_Profile"), DialogResult = DialogResult.Retry }, 12, ClientSize.Height - 36, 84, 28);
		}

		private static string ModeText(AnalysisMode mode)
		{
			string text;
			using (Program.DisplayInspImage(mode, out text)) { }
			return Program.RM.GetString("dialog_InspectionMode") + ": " + text;
		}
	}
}
