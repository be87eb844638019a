/*
 * Exposes the device-wide settings held as hexadecimal text in a StringBuilder. Each property
 * reads or writes a fixed run of characters given by a start index and a digit count: getters
 * parse the run with int.Parse as hex, and setters format the value with "X" and pass it to the
 * base class Set. The IO option flags are handled by a separate IOOptionsBits object that the
 * constructor builds over the base class data. WriteXmlElements writes a subset of these values as
 * a DeviceSettings element, and LoadSpecialNode routes an IOOptions node back to that flag object.
 */
using System;
using System.Text;
using System.Xml;

namespace Talrenix.Lpa.Protocol
{
    public class GlobalSettings : Settings
    {
        /// <summary>
        /// Flag object built over this instance's data in the constructor; the IOOptions getter
        /// hands out this same instance.
        /// </summary>
        private IOOptionsBits _io;


        /// <summary>
        /// Builds an independent copy: the new instance gets its own StringBuilder filled from
        /// ToString(), so setters on the copy write to that builder and not to this object's data.
        /// </summary>
        public GlobalSettings Duplicate()
        {
            return new GlobalSettings(new StringBuilder(ToString())); ;
        }

        /// <summary>
        /// Only ChopperStation, DoubleInspection, the three timeouts and SetupMinDuration are
        /// written here, plus whatever IOOptions writes; CcdThreshold, CcdMode, DoubleCapable and
        /// CCDTimeStamp are left out. Booleans are lowercased, so true is written as "true".
        /// </summary>
        public override void WriteXmlElements(XmlWriter w)
        {
            w.WriteStartElement("DeviceSettings");
            w.WriteElementString("ChopperStation", this.ChopperStation.ToString().ToLower());
            w.WriteElementString("DoubleInspection", this.DoubleInspection.ToString().ToLower());
            w.WriteElementString("DoublesTimeout", this.DoublesTimeout.ToString());
            w.WriteElementString("FiringPulseTimeout", this.FiringPulseTimeout.ToString());
            this.IOOptions.WriteXmlElements(w);
            w.WriteElementString("LearnTimeout", this.LearnTimeout.ToString());
            w.WriteElementString("SetupMinDuration", this.SetupMinDuration.ToString());
            w.WriteEndElement();
        }



        public int CcdThreshold
        {
            get
            {
                // Two hex digits at index 1, so the value runs from 0 to 255; for example "4B"
                // reads as 75.
                return int.Parse(data.ToString(1, 2), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 1, 2);
            }
        }

        public CcdMode CcdMode
        {
            get
            {
                // The enum is kept as its numeric value in hex, and the cast does not check that
                // the parsed number is a defined member.
                return (CcdMode)int.Parse(data.ToString(3, 2), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 3, 2);
            }
        }



        public IOOptionsBits IOOptions
        {
            get
            {
                return _io;
            }
            // Copies the incoming flags into the existing _io through SetFrom instead of replacing
            // the reference, so the getter keeps returning the object built over this buffer.
            set
            {
                _io.SetFrom(value);
            }
        }



        public int ChopperStation
        {
            get
            {
                return int.Parse(data.ToString(7, 2), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 7, 2);
            }
        }

        public bool DoubleInspection
        {
            get
            {
                // Only the exact text "01" reads as true; "00" and any other pair, such as "02",
                // read as false.
                return data.ToString(9, 2) == "01";
            }
            set
            {
                Set(value ? "01" : "00", 9, 2);
            }
        }

        public int DoublesTimeout
        {
            get
            {
                // Four hex digits give a range of 0 to 65535; "01F4" reads as 500.
                return int.Parse(data.ToString(11, 4), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 11, 4);
            }
        }

        public int FiringPulseTimeout
        {
            get
            {
                return int.Parse(data.ToString(15, 4), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 15, 4);
            }
        }

        public bool DoubleCapable
        {
            // Read-only, with no setter, so this flag changes only when the buffer contents
            // change.
            get
            {
                return data.ToString(19, 2) == "01";
            }
        }

        public int SetupMinDuration
        {
            get
            {
                return int.Parse(data.ToString(21, 4), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 21, 4);
            }
        }

        public int CCDTimeStamp
        {
            get
            {
                return int.Parse(data.ToString(25, 4), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 25, 4);
            }
        }



        public int LearnTimeout
        {
            get
            {
                return int.Parse(data.ToString(29, 4), System.Globalization.NumberStyles.HexNumber);
            }
            set
            {
                Set(value.ToString("X"), 29, 4);
            }
        }



        /// <summary>
        /// The second argument, 33, equals the end of the last field read here, LearnTimeout, which
        /// starts at index 29 and is four digits wide.
        /// </summary>
        public GlobalSettings(StringBuilder buffer) : base(buffer, 33)
        {
            this._io = new IOOptionsBits(data);
        }

        public void ResetDefaults()
        {
            // Values come from the defaults instance except CcdMode, which is always set to
            // SetManually; CcdThreshold, CCDTimeStamp and any IOOptions flags beyond the three
            // copied below keep their current values.
            GlobalSettings d;
            LpaDefaults.GetGlobalDefaults(out d);
            this.CcdMode = CcdMode.SetManually;
            this.ChopperStation = d.ChopperStation;
            this.DoubleInspection = d.DoubleInspection;
            this.DoublesTimeout = d.DoublesTimeout;
            this.FiringPulseTimeout = d.FiringPulseTimeout;
            this.IOOptions.DontWaitOnOutput = d.IOOptions.DontWaitOnOutput;
            this.IOOptions.SaveChopDataOnLearn = d.IOOptions.SaveChopDataOnLearn;
            this.IOOptions.SaveChopDataOnPower = d.IOOptions.SaveChopDataOnPower;
            this.SetupMinDuration = d.SetupMinDuration;
            this.LearnTimeout = d.LearnTimeout;
        }

        /// <summary>
        /// Only a node named IOOptions is handled, and it is handed to the flag object; any other
        /// node name is ignored.
        /// </summary>
        internal override void LoadSpecialNode(XmlNode root)
        {
            // DeviceSettings
            if (root.LocalName == "IOOptions")
            {
                IOOptions.LoadSpecialNode(root);
            }
        }

    }
}
