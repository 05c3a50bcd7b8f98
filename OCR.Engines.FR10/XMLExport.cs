/*
 * Holds XML-export options and round-trips them under the "XMLExport" element name, reading and
 * writing the same six keys in the same order. Several XML keys differ from the field and property
 * names, so the keys, not the names, define the stored format.
 */
using System.Xml;
using FREngineLib;
using NETCommon;

namespace OCR.Engines.FR10
{
    class XMLExport : XmlDataObject
    {
        /// <summary>
        /// Stored under "WriteCharAttributesEx" and exposed as WriteCharAttributes; it is an int,
        /// not a flag.
        /// </summary>
        private int writeCharAttributes = 0;
        /// <summary>
        /// The field spelling differs from its key "WriteEnhancedCharAttributes". It has no
        /// property, so within this class only ReadFromXml changes it.
        /// </summary>
        private bool writeEnhacedCharAttributes = true;
        private bool writeOriginalCoordonates = true;
        private bool writeCharFormats = true;
        /// <summary>
        /// These two flags have no initializer and so start false, the same value their reads pass.
        /// </summary>
        private bool writeCharRecognitionVariants;
        private bool writeWordRecVariants;

        #region overrides
        /// <summary>
        /// Each key must stay spelled exactly as WriteToXml writes it, including
        /// "WriteOriginalCoordonates", or the value written will not be the one read back.
        /// </summary>
        public override void ReadFromXml(XmlElement el)
        {
            ElementRW reader = new ElementRW(el);
            this.writeCharAttributes = reader.GetInt32("WriteCharAttributesEx", 0);
            this.writeEnhacedCharAttributes = reader.GetBool("WriteEnhancedCharAttributes", true);
            this.writeOriginalCoordonates = reader.GetBool("WriteOriginalCoordonates", true);
            this.writeCharFormats = reader.GetBool("WriteCharFormats", true);
            this.writeCharRecognitionVariants = reader.GetBool("WriteCharRecVariants", false);
            this.writeWordRecVariants = reader.GetBool("WriteWordRecVariants", false);
        }

        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            using (ElementRW elementWriter = new ElementRW(writer, writeElement ? "XMLExport" : ""))
            {

                elementWriter.WriteInt32("WriteCharAttributesEx", this.writeCharAttributes);
                elementWriter.WriteBool("WriteEnhancedCharAttributes", this.writeEnhacedCharAttributes);
                elementWriter.WriteBool("WriteOriginalCoordonates", this.writeOriginalCoordonates);
                elementWriter.WriteBool("WriteCharFormats", this.writeCharFormats);
                elementWriter.WriteBool("WriteCharRecVariants", this.writeCharRecognitionVariants);
                elementWriter.WriteBool("WriteWordRecVariants", this.writeWordRecVariants);
            }
        }
        #endregion overrides

        #region Properties
        public bool WriteCharRecVariants
        {
            get { return writeCharRecognitionVariants; }
            set { writeCharRecognitionVariants = value; }
        }
        public bool WriteWordRecVariants
        {
            get { return writeWordRecVariants; }
            set { writeWordRecVariants = value; }
        }
        public int WriteCharAttributes
        {
            get
            {
                return writeCharAttributes;
            }
            set
            {
                writeCharAttributes = value;
            }
        }

        /// <summary>
        /// Wraps the field writeOriginalCoordonates, which is stored under the key with that same
        /// spelling.
        /// </summary>
        public bool WriteOriginalCoordinates
        {
            get
            {
                return writeOriginalCoordonates;
            }
            set
            {
                writeOriginalCoordonates = value;
            }
        }

        public bool WriteCharFormats
        {
            get
            {
                return writeCharFormats;
            }
            set
            {
                writeCharFormats = value;
            }
        }
        #endregion Properties
    }

}
