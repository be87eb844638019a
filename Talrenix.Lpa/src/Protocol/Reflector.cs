/*
 * Flattens a protocol response into name and value string pairs by reflection. The property lists
 * of the response base type and of each settings type are read once into static arrays. Extract
 * walks the response's runtime properties, expands the "Settings" property into the fields of the
 * settings type chosen by the command code, and splits the "Widths" array into one numbered entry
 * per element.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Talrenix.Lpa.Protocol
{
	/// <summary>
	/// Extracts properties from an IResponse.
	/// </summary>
	public static class Reflector
	{
		/// <summary>
		/// Cached once when the class is first used, so repeated extractions avoid calling
		/// GetProperties again.
		/// </summary>
		internal static readonly PropertyInfo[] ResponseProperties = typeof(Response).GetProperties();
		internal static readonly PropertyInfo[] MeasurementProperties = typeof(MeasurementsSettings).GetProperties();
		internal static readonly PropertyInfo[] GlobalProperties = typeof(GlobalSettings).GetProperties();
		internal static readonly PropertyInfo[] OutputProperties = typeof(OutputSettings).GetProperties();
		internal static readonly PropertyInfo[] InputProperties = typeof(InputSettings).GetProperties();
		internal static readonly PropertyInfo[] LearnProperties = typeof(LearnSettingsData).GetProperties();

		/// <summary>
		/// Extracts properties from the specified object.
		/// </summary>
		/// <param name="r">The response object.</param>
		/// <returns>An extracted list of properties.</returns>
		public static List<KeyValuePair<string, string>> Extract(IResponse r, bool ignoreBaseProperties)
		{
			List<KeyValuePair<string, string>> kvpl = new List<KeyValuePair<string, string>>();

			foreach (PropertyInfo pi in r.GetType().GetProperties())
			{
				// With the flag set, any property whose name matches a Response property is left
				// out.
				if (ignoreBaseProperties && BasePropertiesContains(pi))
					continue;

				if (pi.Name == "Settings")
				{
					PropertyInfo[] props = null;
					// The command code picks which settings type's properties are read; any
					// unlisted command falls back to measurement settings.
					switch (r.Command)
					{
						case "GN":
							props = GlobalProperties;
							break;
						case "CO":
							props = OutputProperties;
							break;
						case "CI":
							props = InputProperties;
							break;
						case "RL":
							props = LearnProperties;
							break;
						default:
							props = MeasurementProperties;
							break;
					}
					object pis = pi.GetValue(r, null);
					foreach (PropertyInfo msp in props)
					{
						// A getter that throws is silently skipped, and null values produce no
						// entry.
						try
						{
							object mspo = msp.GetValue(pis, null);
							if (mspo != null)
							{
								kvpl.Add(new KeyValuePair<string, string>(msp.Name, mspo.ToString()));
							}
						}
						catch { }
					}
				}
				else
				{
					try
					{
						object value = pi.GetValue(r, null);
						// Widths entries are keyed by their 1-based position, so { 10, 20 } adds
						// ("1", "10") and ("2", "20").
						if (pi.Name == "Widths")
						{
							// Add each result separately
							ushort[] widths = value as ushort[];
							for (int wi = 1; wi <= widths.Length; wi++)
							{
								kvpl.Add(new KeyValuePair<string, string>(wi.ToString(), widths[wi - 1].ToString()));
							}
						}
						else
						{
							// VersionInfo is never included.
							if (pi.Name == "VersionInfo")
								continue;
							if (value != null)
							{
								kvpl.Add(new KeyValuePair<string, string>(pi.Name, value.ToString()));
							}
						}
					}
					catch { }
				}
			}

			return kvpl;
		}

		/// <summary>
		/// Compares by name only, so a derived property that reuses a base property's name also
		/// counts as a base property.
		/// </summary>
		private static bool BasePropertiesContains(PropertyInfo pi)
		{
			foreach (PropertyInfo p in ResponseProperties)
			{
				if (pi.Name.Equals(p.Name))
					return true;
			}
			return false;
		}
	}
}
