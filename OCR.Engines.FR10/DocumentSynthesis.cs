/*
 * Holds the document-synthesis options for the FR10 engine as plain fields and moves them to and
 * from XML through the XmlDataObject overrides. ReadFromXml pulls each option out of an XmlElement
 * by key with ElementRW. WriteToXml emits the same keys in the same order through an XmlWriter, so
 * a block it writes can be read back into an object with equal values. The public properties only
 * expose the fields, and nothing in the class interprets the values, so any rules about what they
 * mean belong to the code that consumes these settings.
 */
using System.Xml;
using NETCommon;

namespace OCR.Engines.FR10
{
    class DocumentSynthesis : XmlDataObject
    {
        /// <summary>
        /// Each field initializer is repeated as the second argument of its read in ReadFromXml, so
        /// a fresh object and one read from XML start from the same values. Change both places
        /// together.
        /// </summary>
        private bool detectDocumentStructure = true;
        private bool detectFontFormatting = true;
        /// <summary>
        /// The only boolean that starts false; its read in ReadFromXml also passes false.
        /// </summary>
        private bool lowMemoryMode = false;
        /// <summary>
        /// Stored and written as a plain int with no range check; 51 is only the starting value.
        /// </summary>
        private int pagePoolSize = 51;
        /// <summary>
        /// The fields from here through detectTOC, and then detectBold through monospaceDetectMode,
        /// are read and written after the first four options, matching the blank-line split in both
        /// XML methods.
        /// </summary>
        private bool classifySeparators = true;
        private bool detectCaptions = true;
        private bool detectColumns = true;
        private bool detectFootnotes = true;
        private bool detectHeadlines = true;
        private bool detectLists = true;
        private bool detectOverflowingParagraphs = true;
        private bool detectRunningTitles = true;
        private bool detectTOC = true;
        private bool detectBold = true;
        private bool detectDropCaps = true;
        private bool detectFontFamily = true;
        private bool detectFontSize = true;
        private bool detectItalic = true;
        private bool detectMonospace = true;
        private bool detectScaling = true;
        private bool detectSerifs = true;
        private bool detectSmallCaps = true;
        private bool detectSpacing = true;
        private bool detectSubsSuper = true;
        private bool detectUnderStrike = true;
        /// <summary>
        /// Besides pagePoolSize, the only non-boolean option. It goes through GetInt32 and
        /// WriteInt32 as a bare number, with no mapping to names.
        /// </summary>
        private int monospaceDetectMode = 0;

        public DocumentSynthesis()
        {

        }
        #region overrides
        /// <summary>
        /// Assigns every field from el, one key per field, so reading into a reused object replaces
        /// all of its earlier values. Keys match the property names exactly. Renaming a key here
        /// without the same change in WriteToXml means written XML no longer lands in the intended
        /// field.
        /// </summary>
        public override void ReadFromXml(XmlElement el)
        {
            // One ElementRW serves all the reads below; each Get call takes the key name followed
            // by the value that the field also starts with.
            ElementRW reader = new ElementRW(el);
            detectDocumentStructure = reader.GetBool("DetectDocumentStructure", true);
            detectFontFormatting = reader.GetBool("DetectFontFormatting", true);
            lowMemoryMode = reader.GetBool("LowMemoryMode", false);
            pagePoolSize = reader.GetInt32("PagePoolSize", 51);


            classifySeparators = reader.GetBool("ClassifySeparators", true);
            detectCaptions = reader.GetBool("DetectCaptions", true);
            detectColumns = reader.GetBool("DetectColumns", true);
            detectFootnotes = reader.GetBool("DetectFootnotes", true);
            detectHeadlines = reader.GetBool("DetectHeadlines", true);
            detectLists = reader.GetBool("DetectLists", true);
            detectOverflowingParagraphs = reader.GetBool("DetectOverflowingParagraphs", true);
            detectRunningTitles = reader.GetBool("DetectRunningTitles", true);
            detectTOC = reader.GetBool("DetectTOC", true);
            detectBold = reader.GetBool("DetectBold", true);
            detectDropCaps = reader.GetBool("DetectDropCaps", true);
            detectFontFamily = reader.GetBool("DetectFontFamily", true);
            detectFontSize = reader.GetBool("DetectFontSize", true);
            detectItalic = reader.GetBool("DetectItalic", true);
            detectMonospace = reader.GetBool("DetectMonospace", true);
            detectScaling = reader.GetBool("DetectScaling", true);
            detectSerifs = reader.GetBool("DetectSerifs", true);
            detectSmallCaps = reader.GetBool("DetectSmallCaps", true);
            detectSpacing = reader.GetBool("DetectSpacing", true);
            detectSubsSuper = reader.GetBool("DetectSubsSuper", true);
            detectUnderStrike = reader.GetBool("DetectUnderStrike", true);
            monospaceDetectMode = reader.GetInt32("MonospaceDetectMode", 0);
        }

        /// <summary>
        /// writeElement decides whether the "DocumentSynthesis" name is handed to ElementRW; the
        /// key writes inside the block are the same either way.
        /// </summary>
        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            // ElementRW is disposed when the using block ends, so every write for this object has
            // to stay inside the block.
            using (ElementRW elementWriter = new ElementRW(writer, writeElement ? "DocumentSynthesis" : ""))
            {
                // Keys and order match ReadFromXml one for one. Adding an option means adding a
                // field, a read with the same starting value as its initializer, a write here and
                // a property.
                elementWriter.WriteBool("DetectDocumentStructure", detectDocumentStructure);
                elementWriter.WriteBool("DetectFontFormatting", detectFontFormatting);
                elementWriter.WriteBool("LowMemoryMode", lowMemoryMode);
                elementWriter.WriteInt32("PagePoolSize", pagePoolSize);

                elementWriter.WriteBool("ClassifySeparators", classifySeparators);
                elementWriter.WriteBool("DetectCaptions", detectCaptions);
                elementWriter.WriteBool("DetectColumns", detectColumns);
                elementWriter.WriteBool("DetectFootnotes", detectFootnotes);
                elementWriter.WriteBool("DetectHeadlines", detectHeadlines);
                elementWriter.WriteBool("DetectLists", detectLists);
                elementWriter.WriteBool("DetectOverflowingParagraphs", detectOverflowingParagraphs);
                elementWriter.WriteBool("DetectRunningTitles", detectRunningTitles);
                elementWriter.WriteBool("DetectTOC", detectTOC);
                elementWriter.WriteBool("DetectBold", detectBold);
                elementWriter.WriteBool("DetectDropCaps", detectDropCaps);
                elementWriter.WriteBool("DetectFontFamily", detectFontFamily);
                elementWriter.WriteBool("DetectFontSize", detectFontSize);
                elementWriter.WriteBool("DetectItalic", detectItalic);
                elementWriter.WriteBool("DetectMonospace", detectMonospace);
                elementWriter.WriteBool("DetectScaling", detectScaling);
                elementWriter.WriteBool("DetectSerifs", detectSerifs);
                elementWriter.WriteBool("DetectSmallCaps", detectSmallCaps);
                elementWriter.WriteBool("DetectSpacing", detectSpacing);
                elementWriter.WriteBool("DetectSubsSuper", detectSubsSuper);
                elementWriter.WriteBool("DetectUnderStrike", detectUnderStrike);
                elementWriter.WriteInt32("MonospaceDetectMode", monospaceDetectMode);
            }
        }
        #endregion overrides
        #region Properties
        /// <summary>
        /// The properties are direct get/set pass-throughs with no validation or change
        /// notification. A value set here takes effect only where other code reads it, and is
        /// persisted on the next WriteToXml.
        /// </summary>
        public bool DetectDocumentStructure
        {
            get { return detectDocumentStructure; }
            set { detectDocumentStructure = value; }
        }

        public bool DetectFontFormatting
        {
            get { return detectFontFormatting; }
            set { detectFontFormatting = value; }
        }

        public bool LowMemoryMode
        {
            get { return lowMemoryMode; }
            set { lowMemoryMode = value; }
        }
        /// <summary>
        /// Any int is accepted, including zero or negative, and is written back unchanged by
        /// WriteToXml.
        /// </summary>
        public int PagePoolSize
        {
            get { return pagePoolSize; }
            set { pagePoolSize = value; }
        }

        public bool ClassifySeparators
        {
            get { return classifySeparators; }
            set { classifySeparators = value; }
        }

        public bool DetectCaptions
        {
            get { return detectCaptions; }
            set { detectCaptions = value; }
        }

        public bool DetectColumns
        {
            get { return detectColumns; }
            set { detectColumns = value; }
        }

        public bool DetectFootnotes
        {
            get { return detectFootnotes; }
            set { detectFootnotes = value; }
        }

        public bool DetectHeadlines
        {
            get { return detectHeadlines; }
            set { detectHeadlines = value; }
        }

        public bool DetectLists
        {
            get { return detectLists; }
            set { detectLists = value; }
        }

        public bool DetectOverflowingParagraphs
        {
            get { return detectOverflowingParagraphs; }
            set { detectOverflowingParagraphs = value; }
        }

        public bool DetectRunningTitles
        {
            get { return detectRunningTitles; }
            set { detectRunningTitles = value; }
        }

        public bool DetectTOC
        {
            get { return detectTOC; }
            set { detectTOC = value; }
        }

        public bool DetectBold
        {
            get { return detectBold; }
            set { detectBold = value; }
        }
        public bool DetectDropCaps
        {
            get { return detectDropCaps; }
            set { detectDropCaps = value; }
        }

        public bool DetectFontFamily
        {
            get { return detectFontFamily; }
            set { detectFontFamily = value; }
        }
        public bool DetectFontSize
        {
            get { return detectFontSize; }
            set { detectFontSize = value; }
        }

        public bool DetectItalic
        {
            get { return detectItalic; }
            set { detectItalic = value; }
        }

        public bool DetectMonospace
        {
            get { return detectMonospace; }
            set { detectMonospace = value; }
        }

        public bool DetectScaling
        {
            get { return detectScaling; }
            set { detectScaling = value; }
        }

        public bool DetectSerifs
        {
            get { return detectSerifs; }
            set { detectSerifs = value; }
        }

        public bool DetectSmallCaps
        {
            get { return detectSmallCaps; }
            set { detectSmallCaps = value; }
        }

        public bool DetectSpacing
        {
            get { return detectSpacing; }
            set { detectSpacing = value; }
        }

        public bool DetectSubsSuper
        {
            get { return detectSubsSuper; }
            set { detectSubsSuper = value; }
        }

        public bool DetectUnderStrike
        {
            get { return detectUnderStrike; }
            set { detectUnderStrike = value; }
        }

        /// <summary>
        /// Takes any int; 0 is both the field initializer and the value passed when reading
        /// "MonospaceDetectMode".
        /// </summary>
        public int MonospaceDetectMode
        {
            get { return monospaceDetectMode; }
            set { monospaceDetectMode = value; }
        }

        #endregion Properties
    }
}
