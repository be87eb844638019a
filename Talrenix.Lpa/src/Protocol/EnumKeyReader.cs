/*
 * Maps enum values to resource keys declared with KeyAttribute and turns those keys into display
 * text through LpaOps.RM.GetString. KeysOf splits a possibly combined enum value into its member
 * names and yields every key on each member. ModifyStringDisplay hooks a ComboBox's Format event
 * so its enum items show the text of their first key, or an empty string when they have none.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Protocol
{
	public sealed class KeyAttribute : Attribute
	{
		string _s;
		public override string ToString()
		{
			return (_s);
		}
		
		public KeyAttribute(string key)
		{
			_s = key;
		}
	}
	
	public static class EnumKeyReader
	{
		static Dictionary<Enum, KeyAttribute> _cache = new Dictionary <Enum, KeyAttribute>();
		
		private static string ValueOf(Enum value)
		{
			var key = KeyOf(value);
			if (!string.IsNullOrEmpty(key))
			{
				return (LpaOps.RM.GetString(key));
			}
			
			return (string.Empty);
		}
		
		private static string KeyOf(Enum value)
		{
			foreach (string item in KeysOf(value))
			{
				return(item);
			}
			
			return (null);
		}

		public static IEnumerable<string> ValuesOf(Enum value)
		{
			foreach (var key in KeysOf(value))
			{
				yield return (LpaOps.RM.GetString(key));
			}
		}
		
		public static IEnumerable<string> KeysOf(Enum value)
		{
			var enumType = value.GetType();
			
			// Combined flag values print as "A, B", so each name is trimmed. A value with no
			// matching name prints as a number, and the null check below skips it.
			foreach (var name in value.ToString().Split(','))
			{
				var eField = enumType.GetField(name.Trim());
				if (eField == null)
					continue;
				
				foreach (var attr in eField.GetCustomAttributes(false))
				{
					var keyAttr = attr as KeyAttribute;
					if (keyAttr != null)
					{
						_cache[value] = keyAttr;
						yield return (keyAttr.ToString());
					}
				}
			}
		}
		
		public static void ModifyStringDisplay(ComboBox cb)
		{
			cb.FormattingEnabled = true;
			cb.Format += FormatComboBox;
		}
		
		private static void FormatComboBox(object sender, ListControlConvertEventArgs e)
		{
			e.Value = ValueOf(e.ListItem as Enum);
		}
	}
}
