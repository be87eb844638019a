using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WireScan
{
	/// <summary>
	/// Looks on the update server's download page for an installer whose file name carries a
	/// version above the running one, and on request downloads it to the temp folder and raises
	/// InstallerDownloaded with its path. The result is shown in this dialog when an update is
	/// found, or always with ShowMessages.
	/// </summary>
	internal class CheckUpdatesForm : Form
	{
		private readonly Form _owner;
		private readonly string _url;
		private readonly NetworkCredential _credential;
		private readonly Label _lblStatus;
		private readonly Button _btnDownload = new Button();
		private string _installer;

		internal event Action<string> InstallerDownloaded;

		internal bool ShowMessages { get; set; }

		internal CheckUpdatesForm(Form owner, string host, string url, string user, string password)
		{
			_owner = owner;
			_url = url;
			_credential = new NetworkCredential(user, password);
			_lblStatus = this.Put(new Label(), 12, 12, 396, 60);
			_btnDownload.Text = Program.RM.GetString("CU_Download");
			this.Dialog(420, 120, _btnDownload, new Button { Text = Program.RM.GetString("form_Close") }, false);
			Text = host;
			_btnDownload.Click += OnDownload;
		}

		/// <summary>
		/// Compares the installers listed on the download page with the given version.
		/// </summary>
		internal void CheckForUpdates(string currentVersion)
		{
			_installer = null;
			try
			{
				Version best = new Version(currentVersion);
				using (var client = new WebClient { Credentials = _credential })
				{
					foreach (Match m in Regex.Matches(client.DownloadString(_url), @"[\w.-]*?(\d+\.\d+\.\d+\.\d+)[\w-]*\.(exe|msi)"))
					{
						var version = new Version(m.Groups[1].Value);
						if (version > best)
						{
							best = version;
							_installer = m.Value;
						}
					}
				}
				_lblStatus.Text = _installer == null ? Program.RM.GetString("CU_NoUpdate") : Program.RM.GetString("CU_UpdateFound") + " " + best;
			}
			catch (Exception ex)
			{
				_lblStatus.Text = ex.Message;
			}
			_btnDownload.Enabled = _installer != null;
			if (_installer != null || ShowMessages)
				ShowDialog(_owner);
		}

		private void OnDownload(object sender, EventArgs e)
		{
			try
			{
				string path = Path.Combine(Path.GetTempPath(), _installer);
				using (var client = new WebClient { Credentials = _credential })
					client.DownloadFile(_url + _installer, path);
				Close();
				if (InstallerDownloaded != null)
					InstallerDownloaded(path);
			}
			catch (Exception ex)
			{
				_lblStatus.Text = ex.Message;
			}
		}
	}
}
