/*
 * Holds the single text-export encoding option and round-trips it through XML under "TextExport",
 * with the key "TextEncoding".
 */
using System.Xml;
using NETCommon;

namespace OCR.Engines.FR10
{
    class TextExportSettings : XmlDataObject
    {
        /// <summary>
        /// Stored as a raw int; 1 is both the initializer and the value passed when reading, so
        /// keep them equal.
        /// </summary>
        private int textEncoding = 1;
        public int TextEncoding
        {
            get { return textEncoding; }
            set { textEncoding = value; }
        }

        public TextExportSettings() { }

        #region overrides
        public override void ReadFromXml(XmlElement el)
        {
            ElementRW reader = new ElementRW(el);
            textEncoding = reader.GetInt32("TextEncoding", 1);
        }

        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            using (ElementRW elementWriter = new ElementRW(writer, writeElement ? "TextExport" : ""))
            {
                elementWriter.WriteInt32("TextEncoding", textEncoding);
            }
        }
        #endregion overrides 
    }
}
