/*
 * Loads and saves a device profile as an XML document. Its root element holds optional sections
 * for analysis tolerances, learn targets, device settings, input and output lists, and part
 * colours. Loading walks the root's children by element name and builds a settings object for each
 * recognised section. A property stays null when its section is absent, and unrecognised elements
 * are ignored. Neither direction throws on failure; instead the failure is recorded in the static
 * LastXmlError or LastError. A caller checks the return value first and then those properties,
 * which the next load or save clears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using Talrenix.Lpa.Protocol;
using System.Drawing;

namespace Talrenix.Lpa.Library
{
    public class LpaXmlConfig : Talrenix.Lpa.Protocol.ILpaProfile
    {
        private const string XmlRoot = "Settings";

        private MeasurementsSettings _tols = null;
        private LearnSettingsData _targs = null;
        private GlobalSettings _global = null;
        private OutputSettings[] _outputs = null;
        private InputSettings[] _inputs = null;
        private Bitmap[] _img = null;

        private PartColors _partColors = null;

        /// <summary>
        /// Static, so the last error is shared by every load and save in the process rather than
        /// kept per object.
        /// </summary>
        private static Exception _ex = null;
        private static XmlException _xmlEx = null;

        public static Exception LastError { get { return _ex; } }

        public static XmlException LastXmlError { get { return _xmlEx; } }

        private static void ClearException()
        {
            _xmlEx = null;
            _ex = null;
        }

        public PartColors ColoredParts
        {
            get { return _partColors; }
        }

        public MeasurementsSettings Tolerances
        {
            get { return _tols; }
        }

        public LearnSettingsData Targets
        {
            get { return _targs; }
        }

        public GlobalSettings Global
        {
            get { return _global; }
        }

        public OutputSettings[] Outputs
        {
            get { return _outputs; }
        }

        public InputSettings[] Inputs
        {
            get { return _inputs; }
        }

        public Bitmap[] Images
        {
            get { return _img; }
        }

        /// <summary>
        /// Returns null with fileExist false for a missing file. It returns null with fileExist
        /// true when reading fails, and LastXmlError or LastError then tells which kind of failure
        /// it was.
        /// </summary>
        public static LpaXmlConfig LoadFromXml(string path, out bool fileExist)
        {
            fileExist = File.Exists(path);

            if (!fileExist)
                return null;

            LpaXmlConfig mdl = null;
            ClearException();
            try
            {
                // Emptied before each load, so this shared list carries nothing over from an
                // earlier call.
                Settings.InvalidPropertyNames.Clear();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(path);
                if (xmlDoc.DocumentElement != null)
                {
                    mdl = new LpaXmlConfig();
                    // These lists are created once for the whole document. A second InputSettings
                    // or OutputSettings section therefore appends to the first one's items, while
                    // a repeated single section such as DeviceSettings replaces the earlier
                    // object.
                    List<OutputSettings> outputs = new List<OutputSettings>();
                    List<InputSettings> inputs = new List<InputSettings>();

                    foreach (XmlNode gNode in xmlDoc.DocumentElement.ChildNodes)
                    {
                        if (gNode.Name == "AnalysisSettings")
                        {
                            MeasurementsSettings MS = new MeasurementsSettings(new StringBuilder());
                            // Defaults are set before loading, so values the node omits keep them.
                            // The learn, input and output objects below are loaded without this
                            // step.
                            MS.ResetDefaults();
                            MS.LoadXmlNode(gNode);
                            mdl._tols = MS;
                        }
                        else if (gNode.Name == "LearnTargetData")
                        {
                            LearnSettingsData LD = new LearnSettingsData(new StringBuilder());
                            LD.LoadXmlNode(gNode);
                            mdl._targs = LD;
                        }
                        else if (gNode.Name == "DeviceSettings")
                        {
                            GlobalSettings gs = new GlobalSettings(new StringBuilder());
                            gs.ResetDefaults();
                            gs.LoadXmlNode(gNode);
                            mdl._global = gs;
                        }
                        else if (gNode.Name == "InputSettings")
                        {
                            // Every child node, whatever its element name, is passed to a new
                            // item, and the items keep document order.
                            foreach (XmlNode iNode in gNode.ChildNodes)
                            {
                                InputSettings _is = new InputSettings(new StringBuilder());;
                                _is.LoadXmlNode(iNode);
                                inputs.Add(_is);
                            }
                            mdl._inputs = inputs.ToArray();
                        }
                        else if (gNode.Name == "OutputSettings")
                        {
                            foreach (XmlNode oNode in gNode.ChildNodes)
                            {
                                OutputSettings _os = new OutputSettings(new StringBuilder()); ;
                                _os.LoadXmlNode(oNode);
                                outputs.Add(_os);
                            }
                            mdl._outputs = outputs.ToArray();
                        }
                        else if (gNode.Name == "PartColors")
                        {
                            // Starts at the Gray, Silver and Transparent defaults, so a missing
                            // Seal, Wire or Stripe child keeps its default and unknown children
                            // are skipped.
                            PartColors pc = new PartColors();

                            foreach (XmlNode cNode in gNode.ChildNodes)
                            {
                                if (cNode.Name.Equals("Seal"))
                                    pc.Seal = ReadColor(cNode.InnerText);
                                else if (cNode.Name.Equals("Wire"))
                                    pc.Wire = ReadColor(cNode.InnerText);
                                else if (cNode.Name.Equals("Stripe"))
                                    pc.Stripe = ReadColor(cNode.InnerText);
                            }

                            mdl._partColors = pc;
                        }
                    }
                }
            }
            catch (XmlException xmlEx)
            {
                // Any failure discards the partly built profile, so the caller never receives a
                // half-loaded one.
                _xmlEx = xmlEx;
                mdl = null;
            }
            catch (Exception ex)
            {
                _ex = ex;
                mdl = null;
            }

            return mdl;
        }
        /// <summary>
        /// Writes only the analysis and learn sections.
        /// </summary>
        public static bool SaveToXml(string path, LpaModel model, PartColors colorParts, 
                                     MeasurementsSettings ms, LearnSettingsData ld)
        {
            return SaveToXml(path, model, colorParts, null, null, null, ms, ld);
        }

        /// <summary>
        /// Writes only the device, input and output sections.
        /// </summary>
        public static bool SaveToXml(string path, LpaModel model, PartColors colorParts, 
                                     GlobalSettings gs, InputSettings[] ins, OutputSettings[] os)
        {
            return SaveToXml(path, model, colorParts, gs, ins, os, null, null);
        }

        /// <summary>
        /// Creates or overwrites path with a root element that holds each non-null section in a
        /// fixed order: analysis, learn, device, inputs, outputs, part colours. An empty inputs or
        /// outputs array still writes its empty wrapper element. Returns true only when the whole
        /// document was written. If an exception occurs partway, the file may be left with only
        /// part of the content.
        /// </summary>
        public static bool SaveToXml(string path, LpaModel model, PartColors colorParts, 
                                     GlobalSettings gs, InputSettings[] ins, OutputSettings[] os, 
                                     MeasurementsSettings ms, LearnSettingsData ld)
        {
            ClearException();
            bool success = false;

            try
            {
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Indent = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(path, xws))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement(XmlRoot);
                        if (ms != null)
                            ms.WriteXmlElements(xmlWriter);

                        if (ld != null)
                            ld.WriteXmlElements(xmlWriter);

                        if (gs != null)
                            gs.WriteXmlElements(xmlWriter);

                        if (ins != null)
                        {
                            xmlWriter.WriteStartElement("InputSettings");
                                foreach (InputSettings _is in ins)                            
                                    _is.WriteXmlElements(xmlWriter);                        
                            xmlWriter.WriteEndElement();
                        }

                        if (os != null)
                        {
                            xmlWriter.WriteStartElement("OutputSettings");
                                foreach (OutputSettings _os in os)                            
                                    _os.WriteXmlElements(xmlWriter);
                            xmlWriter.WriteEndElement();
                        }

                        // Colored Part
                        if (colorParts != null)
                        {
                            xmlWriter.WriteStartElement("PartColors");
                                // Color.Name of a colour built from ARGB values is a hex string,
                                // which ReadColor parses back to the same colour.
                                xmlWriter.WriteElementString("Seal", colorParts.Seal.Name);
                                xmlWriter.WriteElementString("Wire", colorParts.Wire.Name);
                                xmlWriter.WriteElementString("Stripe", colorParts.Stripe.Name);
                            xmlWriter.WriteEndElement();
                        }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                    success = true;
                }
            }
            catch (XmlException xmlEx)
            {
                _xmlEx = xmlEx;
            }
            catch (Exception ex)
            {
                _ex = ex;
            }

            return success;
        }

        /// <summary>
        /// Turns the settings' string form into bytes through CommOps.GetBytes and writes them with
        /// the byte-array overload below.
        /// </summary>
        private static void Write(XmlWriter w, string name, Settings settings)
        {
            Write(w, name, Talrenix.Communications.CommOps.GetBytes(settings.ToString()));
        }

        /// <summary>
        /// Known names such as "Red" come straight from FromName. Any other text that parses as
        /// hexadecimal is read as a packed ARGB value, so "ffc4c4c4" gives alpha 255 and red, green
        /// and blue of 196. Text that is neither keeps FromName's result, whose ARGB value is zero.
        /// </summary>
        private static Color ReadColor(string name)
        {
            Color c = Color.FromName(name);
            int argb;
            if (!c.IsKnownColor && int.TryParse(name, System.Globalization.NumberStyles.HexNumber, null, out argb))
                return Color.FromArgb(argb);
            return c;
        }

        /// <summary>
        /// The element name is lower-cased, and the bytes are written as hexadecimal text, two
        /// characters per byte.
        /// </summary>
        private static void Write(XmlWriter w, string name, byte[] data)
        {
            w.WriteStartElement(name.ToLower());
            w.WriteBinHex(data, 0, data.Length);
            w.WriteEndElement();
        }

        public LpaXmlConfig()
        { }
    }
}
