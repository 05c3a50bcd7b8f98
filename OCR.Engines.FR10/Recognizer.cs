/*
 * Holds recognition options for the FR10 engine, including the recognition languages kept as one
 * comma-separated string. It round-trips them through XML under the "Recognizer" element name,
 * with matching keys in ReadFromXml and WriteToXml and the language string stored under "RecLang".
 * GetRecLanguages and SetRecLanguages convert between that string and an array of language names,
 * so the comma is the only separator the stored form knows.
 */
using System;
using System.Text;
using System.Xml;
using NETCommon;

namespace OCR.Engines.FR10
{
    class Recognizer : XmlDataObject
    {
        private bool balancedMode = true;
        private bool fastMode = false;
        private bool oneLinePerBlock = false;
        private bool oneWordPerLine = false;
        private bool prohibitHypenation = false;
        private bool prohibitInterblockHypenation = false;
        private bool prohibitItalic = false;
        private bool prohibitSuperscript = false;
        private bool prohibitSubscript = false;
        /// <summary>
        /// A comma-separated list with no spaces; the same text is passed when reading "RecLang" in
        /// ReadFromXml.
        /// </summary>
        private string language = "English,German";
        private bool intelliProcessing = false;
        private int textType = 0;
        #region overrides
        /// <summary>
        /// Every read passes a second argument equal to the field initializer. The text read for
        /// "RecLang" is assigned to language without any trimming or splitting here.
        /// </summary>
        public override void ReadFromXml(XmlElement el)
        {
            ElementRW reader = new ElementRW(el);
            balancedMode = reader.GetBool("BalancedMode", true);
            fastMode = reader.GetBool("FastMode", false);
            oneLinePerBlock = reader.GetBool("OneLinePerBlock", false);
            oneWordPerLine = reader.GetBool("OneWordPerLine", false);
            prohibitHypenation = reader.GetBool("ProhibitHypenation", false);
            prohibitInterblockHypenation = reader.GetBool("ProhibitInterblockHypenation", false);

            prohibitItalic = reader.GetBool("ProhibitItalic", false);
            prohibitSubscript = reader.GetBool("ProhibitSubscript", false);
            prohibitSuperscript = reader.GetBool("ProhibitSuperscript", false);
            textType = reader.GetInt32("TextType", 0);
            language = reader.GetString("RecLang", "English,German");

            intelliProcessing = reader.GetBool("IntelliProcessing", false);
        }

        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            // writeElement decides whether "Recognizer" is given to ElementRW. Writes follow the
            // read order, and RecLang is written as the joined string.
            using (ElementRW elementWriter = new ElementRW(writer, writeElement ? "Recognizer" : ""))
            {
                elementWriter.WriteBool("BalancedMode", balancedMode);
                elementWriter.WriteBool("FastMode", fastMode);
                elementWriter.WriteBool("OneLinePerBlock", oneLinePerBlock);
                elementWriter.WriteBool("OneWordPerLine", oneWordPerLine);
                elementWriter.WriteBool("ProhibitHypenation", prohibitHypenation);
                elementWriter.WriteBool("ProhibitInterblockHypenation", prohibitInterblockHypenation);

                elementWriter.WriteBool("ProhibitItalic", prohibitItalic);
                elementWriter.WriteBool("ProhibitSubscript", prohibitSubscript);
                elementWriter.WriteBool("ProhibitSuperscript", prohibitSuperscript);
                elementWriter.WriteInt32("TextType", textType);
                elementWriter.WriteString("RecLang", language);
                elementWriter.WriteBool("IntelliProcessing", intelliProcessing);
            }
        }
        #endregion overrides
        #region Properties
        public bool BalancedMode {
            get
            {
                return balancedMode;
            }
            set
            {
                balancedMode = value;
            }
        }

        public bool FastMode {
            get
            {
                return fastMode;
            }
            set
            {
                fastMode = value;
            }
        }

        public bool OneLinePerBlock 
        {
            get
	        {
                return oneLinePerBlock;
            }
            set
	        {
                oneLinePerBlock = value;
            }
        }

        public bool OneWordPerLine
        {
	        get
	        {
                return oneWordPerLine;
            }
            set
            {
                oneWordPerLine = value;
            }
        }

        public bool ProhibitHypenation
        {
            get
            {
                return prohibitHypenation;
            }
            set
            {
                prohibitHypenation = value;
            }
        }

        public bool ProhibitInterblockHypenation
        {
            get
            {
                return prohibitInterblockHypenation;
            }
            set
            {
                prohibitInterblockHypenation = value;
            }
        }

        public bool ProhibitItalic
        {
            get
            {
                return prohibitItalic;
            }
            set
            {
                prohibitItalic = value;
            }
        }
        public bool ProhibitSubscript
        {
            get
            {
                return prohibitSubscript;
            }
            set
            {
                prohibitSubscript = value;
            }
        }

         public bool ProhibitSuperscript
        {
            get
            {
                return prohibitSuperscript;
            }
            set
            {
                prohibitSuperscript = value;
            }
        }

        public int TextType
        {
            get 
            {
                return textType;
            }
            set
            {
                textType = value;
            }
        }
        /// <summary>
        /// Exposes the raw comma-separated string; setting it bypasses SetRecLanguages, so no
        /// trimming is applied.
        /// </summary>
        public string RecognitionLanguage
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        public bool IntelligentProcessing
        {
            get
            {
                return intelliProcessing;
            }
            set
            {
                intelliProcessing = value;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Splits on commas only and does not trim entries, so "English, German" yields "English"
        /// and " German". An empty string yields a one-element array holding an empty string.
        /// </summary>
        public string[] GetRecLanguages()
        {
            return language.Split(',');
        }
        /// <summary>
        /// Appends each name plus a comma, then trims commas and then whitespace from the ends:
        /// {"English", "German "} becomes "English,German ," and then "English,German". A name
        /// containing a comma comes back as two names from GetRecLanguages, and an empty name in
        /// the middle stays as ",,". A null array throws in the foreach.
        /// </summary>
        public void SetRecLanguages(string[] langs)
        {
            language = "";
            foreach (string lang in langs)
            {
                language += lang + ",";
            }
            language = language.Trim(',').Trim();
        }
        #endregion Methods
    }
}
