using System;
using System.IO;
using System.Text;
using System.Xml;

namespace NETCommon
{
    /// <summary>
    /// Base of the settings objects that persist themselves as one XML element. ToXml writes the
    /// element (with its root) into a string and FromXml reads such a string back.
    /// </summary>
    public abstract class XmlDataObject
    {
        public abstract void ReadFromXml(XmlElement el);

        public abstract void WriteToXml(XmlWriter writer, bool writeElement);

        public string ToXml(ConformanceLevel level, bool indent)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = level;
            settings.Indent = indent;
            settings.OmitXmlDeclaration = true;

            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                WriteToXml(writer, true);
            }
            return sb.ToString();
        }

        public void FromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            ReadFromXml(doc.DocumentElement);
        }
    }

    /// <summary>
    /// Reads the child elements of one element as named values, or writes them. A writer made with
    /// an element name opens that element and closes it on Dispose; with "" it writes into the
    /// element the caller has open. A missing element (or a null parent) gives the default.
    /// </summary>
    public class ElementRW : IDisposable
    {
        private XmlElement el;
        private XmlWriter writer;
        private bool closeElement;

        public ElementRW(XmlElement el)
        {
            this.el = el;
        }

        public ElementRW(XmlWriter writer, string elementName)
        {
            this.writer = writer;
            if (!string.IsNullOrEmpty(elementName))
            {
                writer.WriteStartElement(elementName);
                closeElement = true;
            }
        }

        private string GetValue(string name)
        {
            if (el == null)
            {
                return null;
            }
            XmlElement child = el[name];
            return child == null ? null : child.InnerText;
        }

        public string GetString(string name)
        {
            return GetString(name, "");
        }

        public string GetString(string name, string def)
        {
            string value = GetValue(name);
            return value ?? def;
        }

        public int GetInt32(string name)
        {
            return GetInt32(name, 0);
        }

        public int GetInt32(string name, int def)
        {
            int result;
            string value = GetValue(name);
            return (value != null && int.TryParse(value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result)) ? result : def;
        }

        public bool GetBool(string name)
        {
            return GetBool(name, false);
        }

        public bool GetBool(string name, bool def)
        {
            string value = GetValue(name);
            if (value == null)
            {
                return def;
            }
            value = value.Trim();
            bool result;
            if (bool.TryParse(value, out result))
            {
                return result;
            }
            return value == "1" ? true : (value == "0" ? false : def);
        }

        public void WriteString(string name, string value)
        {
            writer.WriteElementString(name, value ?? "");
        }

        public void WriteInt32(string name, int value)
        {
            writer.WriteElementString(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void WriteBool(string name, bool value)
        {
            writer.WriteElementString(name, value.ToString());
        }

        public void Dispose()
        {
            if (closeElement)
            {
                closeElement = false;
                writer.WriteEndElement();
            }
        }
    }
}
