/*
 * Reads a space-separated list of startup options from a registry value under the local-machine
 * key, creating the key when it is absent. It sets the Interop flag if any option equals
 * "interop"; nothing here ever resets the flag.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;

namespace Talrenix.Lpa.Library
{
	public static class LpaRegistry
	{
		private const string RegKey = @"Software\TALRENIX, Inc\WireScan";

		private static class Keys
		{
			public const string Startup = "startup";
		}

		private static class StartupArgs
		{
			public const string Interop = "interop";
		}

		private static bool _startupInterop = false;

		public static void Initialize()
		{
			List<string> tokens = new List<string>();
			try
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey(RegKey);
				if (key == null)
                    key = Registry.LocalMachine.CreateSubKey(RegKey);

                // A missing value gives an empty string and so a single empty token. A non-string
                // value becomes null here, and Split then throws. That exception, like any failure
                // to open or create the key, is swallowed below and leaves Interop unchanged.
                string value = key.GetValue(Keys.Startup, "") as string;

                tokens.AddRange(value.Split(' '));                

				key.Close();
			}
			catch { }

			foreach (string token in tokens)
			{
				if (token != null)
				{
					if (token == StartupArgs.Interop)
						_startupInterop = true;
				}
			}
		}

		public static bool Interop
		{
			get { return _startupInterop; }
		}
	}
}
