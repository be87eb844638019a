using System;
using System.Text;
using System.Xml;

namespace Talrenix.Lpa.Protocol
{
	/// <summary>
	/// Contains input settings.
	/// </summary>
	public class InputSettings : Settings
	{
		#region Properties
		/// <summary>
		/// Gets or sets the input number.
		/// </summary>
		public InputNumber InputNumber
		{
			// Input number is held as two hex digits at characters 1-2.
			get { return (InputNumber)Int32.Parse(data.ToString(1, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 1, 2); }
		}
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="InputSettings"/> is on.
		/// </summary>
		public InputActive InputActive
		{
			get { return (InputActive)Int32.Parse(data.ToString(3, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 3, 2); }
		}
		/// <summary>
		/// Gets or sets the input mode.
		/// </summary>
		public InputMode InputMode
		{
			get { return (InputMode)Int32.Parse(data.ToString(5, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 5, 2); }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="InputSettings"/> class.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		public InputSettings(StringBuilder buffer) : base(buffer, 7) { }
		#endregion

		/// <summary>
		/// Make a deep copy.
		/// </summary>
		/// <returns>A new InputSettings object.</returns>
		public InputSettings Duplicate()
		{
			// A new StringBuilder is built from the text, so the copy does not share storage with
			// this instance.
			return new InputSettings(new StringBuilder(ToString()));
		}

		#region Conveniences
		/// <summary>
		/// Resets the defaults.
		/// </summary>
		/// <param name="inputnumber">The input number.</param>
		public void ResetDefaults(InputNumber inputnumber)
		{
			InputSettings u;
			// Values are copied from the defaults object one at a time, so this instance's buffer
			// keeps its identity.
			LpaDefaults.GetInputDefaults(inputnumber, out u);
			InputNumber = u.InputNumber;
			InputActive = u.InputActive;
			InputMode = u.InputMode;
		}
		#endregion

		/// <summary>
		/// Writes the xml elements.
		/// </summary>
		/// <param name="w">The writer.</param>
		public override void WriteXmlElements(XmlWriter w)
		{
			w.WriteStartElement("Input");
			// Enums are exported as decimal integers, not as the hex text stored in the buffer.
			w.WriteElementString("InputNumber", ((int)InputNumber).ToString());
			w.WriteElementString("InputActive", ((int)InputActive).ToString());
			w.WriteElementString("InputMode", ((int)InputMode).ToString());
			w.WriteEndElement();
		}

		internal override void LoadSpecialNode(XmlNode root)
		{
		}
	}
}
