/*
 * Base for settings blocks stored as hex text in a StringBuilder. Subclasses expose fixed-width
 * fields over data, and Set rewrites a slice in place. LoadXmlNode maps XML elements onto public
 * properties of the same name, using reflection and type converters. Names with no writable
 * property are recorded in the static InvalidPropertyNames list. An element with more than one
 * child node is handed to the subclass's LoadSpecialNode instead.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Talrenix.Lpa.Protocol
{
    // Base of the hex encoded settings blocks
    public abstract class Settings
    {
        /// <summary>
        /// This list is static, so it is shared by every instance; nothing here clears it, so it
        /// grows with each unknown name.
        /// </summary>
        public static List<string> InvalidPropertyNames = new List<string>();

        /// <summary>
        /// Newest measurement protocol this program reads, as a number and as a Version.
        /// </summary>
        public const int MaxProtocolSupport = (int)Version.Latest;
        public const Version MaxVersionSupport = Version.Latest;

        protected StringBuilder data;

        public abstract void WriteXmlElements(XmlWriter writer);

        internal abstract void LoadSpecialNode(XmlNode root);

        protected Settings(StringBuilder builder, int length)
        {
            data = builder;
            // Pads the caller's builder in place up to the minimum length; longer content is kept
            // as it is.
            while (data.Length < length)
                data.Append('0');
        }

        protected void Set(string hex, int index, int count)
        {
            Set(data, hex, index, count);
        }

        internal static void Set(StringBuilder sb, string hex, int index, int count)
        {
            // For example, "5" with count 4 becomes "0005", and "12345" with count 4 becomes
            // "2345". Only characters that differ are assigned.
            string hexstr = hex.PadLeft(count, '0');
            string tmp = hexstr.Substring(hexstr.Length - count);

            for (int i = 0; i < count; i++)
            {
                if (sb[index + i] != tmp[i])
                    sb[index + i] = tmp[i];
            }
        }

        public override string ToString()
        {
            return data.ToString();
        }

        public void LoadXmlNode(XmlNode root)
        {
            if (root.HasChildNodes)
            {
                foreach (XmlNode child in root.ChildNodes)
                {
                    // An element holding only text has a single child node, so it goes to
                    // SetPropertyValue rather than to the special handler.
                    if (child.HasChildNodes && child.ChildNodes.Count > 1)
                        LoadSpecialNode(child);
                    else
                        SetPropertyValue(child.LocalName, child.InnerText);
                }
            }
            else
            {
                // A root element with no children is itself treated as one property.
                SetPropertyValue(root.LocalName, root.InnerText);
            }
        }

        protected void SetPropertyValue(string propertyName, string value)
        {
            PropertyInfo property = GetType().GetProperty(propertyName);
            if (property != null && property.CanWrite)
            {
                // A value that cannot be converted throws to the caller, while an unknown or
                // read-only name is only recorded.
                object converted = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value);
                property.SetValue(this, converted, null);
                return;
            }
            InvalidPropertyNames.Add(propertyName);
        }

        /// <summary>
        /// Unlike SetPropertyValue, a missing or read-only property is skipped without being
        /// recorded.
        /// </summary>
        protected void SetPropertyObjectValue(string propertyName, object value)
        {
            PropertyInfo property = GetType().GetProperty(propertyName);
            if (property != null && property.CanWrite)
                property.SetValue(this, value, null);
        }
    }
}
