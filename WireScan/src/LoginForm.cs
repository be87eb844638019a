using System;
using System.Globalization;
using Talrenix.Utilities;

namespace WireScan
{
	/// <summary>
	/// Sign-in dialog: the user name and password go to the given check, which signs the user in
	/// (or reports the failure) and tells whether the dialog may close with OK.
	/// </summary>
	internal class LoginForm : CredentialsForm
	{
		private readonly Func<string, string, bool> _check;

		internal LoginForm(Func<string, string, bool> check, ResourceManager resources, CultureInfo culture)
			: base("LF_Title", 1, "LF_Username", "LF_Password")
		{
			_check = check;
			Translate(resources, culture);
		}

		protected override bool Check(string[] values)
		{
			return _check(values[0], values[1]);
		}
	}
}
