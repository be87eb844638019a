using System;
using System.Text;
using System.Xml;

namespace Talrenix.Lpa.Protocol
{
	/// <summary>
	/// Contains output settings.
	/// </summary>
	public class OutputSettings : Settings
	{
		#region Properties
		/// <summary>
		/// Gets or sets the active output number.
		/// </summary>
		public int OutputNumber
		{
			// The field spans characters 1-2 of the buffer as two hex digits, so only 0 to 255
			// round-trips through this property.
			get { return Int32.Parse(data.ToString(1, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 1, 2); }
		}

		/// <summary>
		/// Gets or sets the RelayState.
		/// </summary>
		public RelayState OutputRelayState
		{
			// Relay state sits at characters 3-4; the enum value is written as uppercase hex with
			// no padding added here.
			get { return (RelayState)Byte.Parse(data.ToString(3, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 3, 2); }
		}

		/// <summary>
		/// Gets or sets the RelayMode.
		/// </summary>
		public RelayMode OutputRelayMode
		{
			get { return (RelayMode)Byte.Parse(data.ToString(5, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 5, 2); }
		}

		/// <summary>
		/// Gets or sets the WireNumber.
		/// </summary>
		public WireNumber OutputWireNumber
		{
			// Wire number is stored in characters 7-8 as hex.
			get { return (WireNumber)Int32.Parse(data.ToString(7, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 7, 2); }
		}

		/// <summary>
		/// Gets or sets the output pulse delay.
		/// </summary>
		public int PulseDelay
		{
			// Pulse delay spans four hex digits at characters 9-12, so only 0 to 65535 can be
			// held.
			get { return Int32.Parse(data.ToString(9, 4), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 9, 4); }
		}

		/// <summary>
		/// Gets or sets the output pulse duration.
		/// </summary>
		public int PulseDuration
		{
			// Pulse duration spans four hex digits at characters 13-16, for a range of 0 to 65535.
			get { return Int32.Parse(data.ToString(13, 4), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 13, 4); }
		}

		/// <summary>
		/// Gets or sets the reset method.
		/// </summary>
		public ResetMethod ResetMethod
		{
			// Reset method occupies the last field, characters 17-18, which is why the record
			// length is 19.
			get { return (ResetMethod)Int32.Parse(data.ToString(17, 2), System.Globalization.NumberStyles.HexNumber); }
			set { Set(value.ToString("X"), 17, 2); }
		}
		#endregion

		/// <summary>
		/// Make a deep copy.
		/// </summary>
		/// <returns>A new OutputSettings object.</returns>
		public OutputSettings Duplicate()
		{
			// Copies the text into a new StringBuilder, so edits to the copy leave this buffer
			// unchanged.
			return new OutputSettings(new StringBuilder(ToString()));
		}

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="OutputSettings"/> class.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		public OutputSettings(StringBuilder buffer) : base(buffer, 19) { }
		#endregion

		#region Conveniences
		/// <summary>
		/// Resets the defaults settings.
		/// </summary>
		/// <param name="outputnumber">The output number.</param>
		public void ResetDefaults(int outputnumber)
		{
			OutputSettings os;
			// Defaults are fetched into a separate object and copied field by field, so this
			// instance keeps its own buffer.
			LpaDefaults.GetOutputDefaults(outputnumber, out os);

			PulseDelay = os.PulseDelay;
			PulseDuration = os.PulseDuration;
			ResetMethod = os.ResetMethod;
			OutputRelayMode = os.OutputRelayMode;
			OutputRelayState = os.OutputRelayState;
			OutputNumber = os.OutputNumber;
			OutputWireNumber = os.OutputWireNumber;
		}
		#endregion

		/// <summary>
		/// Writes the xml elements.
		/// </summary>
		/// <param name="w">The writer.</param>
		public override void WriteXmlElements(XmlWriter w)
		{
			// Numbers are written in decimal here, not in the hex form used on the wire.
			w.WriteStartElement("Output");
			w.WriteElementString("OutputNumber", OutputNumber.ToString());
			w.WriteElementString("OutputRelayMode", ((byte)OutputRelayMode).ToString());
			w.WriteElementString("OutputRelayState", ((byte)OutputRelayState).ToString());
			w.WriteElementString("OutputWireNumber", ((int)OutputWireNumber).ToString());
			w.WriteElementString("PulseDelay", PulseDelay.ToString());
			w.WriteElementString("PulseDuration", PulseDuration.ToString());
			w.WriteElementString("ResetMethod", ((int)ResetMethod).ToString());
			w.WriteEndElement();
		}

		internal override void LoadSpecialNode(XmlNode root)
		{
		}
	}
}
