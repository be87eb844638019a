using System;
using System.Globalization;
using Talrenix.Utilities;

namespace WireScan
{
	/// <summary>
	/// Asks for the old password, the new one and its confirmation; the given handler checks and
	/// stores them and tells whether the dialog may close with OK.
	/// </summary>
	internal class ChangePasswordForm : CredentialsForm
	{
		private readonly Func<string, string, string, bool> _change;

		internal ChangePasswordForm(Func<string, string, string, bool> change, ResourceManager resources, CultureInfo culture)
			: base("CP_Title", 0, "CP_OldPassword", "CP_NewPassword", "CP_ConfirmPassword")
		{
			_change = change;
			Translate(resources, culture);
		}

		protected override bool Check(string[] values)
		{
			return _change(values[0], values[1], values[2]);
		}
	}
}
