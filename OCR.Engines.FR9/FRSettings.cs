/*
 * Holds the FR9 engine's recognition and export options as seven section objects, each reading and
 * writing its own fields as named values inside an XML element through ElementRW. FRSettings
 * composes the sections, reads them from child elements of a given element and writes them back in
 * a fixed order. The element and key names used for reading must match those used for writing, or
 * a saved setup will not round-trip. ShowDialog edits a copy made by a ToXml/FromXml round trip
 * and copies it back only on OK, while GetSetting and PutSetting expose one option by string name.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NETCommon;

namespace OCR.Engines.FR9
{
    /// <summary>
    /// Root of the options tree. It creates one instance of each section and never replaces it, so
    /// the section properties always return these same objects and callers edit them in place.
    /// </summary>
    class FRSettings:XmlDataObject, IOCREngineSettings2
    {
        ImageProcessing imageProcessing = new ImageProcessing();
        PageAnalysis pageAnalysis = new PageAnalysis();
        TableAnalysis tableAnalysis = new TableAnalysis();
		PageSynthesis pageSynthesis = new PageSynthesis();
		Recognizer recognizer = new Recognizer();
		PDFExport pdfExport = new PDFExport();
        XMLExport xmlExport = new XMLExport();
        public FRSettings()
        {
		}

		/// <summary>
		/// Looks up each section by child element name. TableAnalysis and XMLExport are read only
		/// when their element exists, so XML without them leaves those sections' current values
		/// untouched; the other five are passed whatever the lookup returns, so their elements are
		/// expected to be present.
		/// </summary>
		public override void ReadFromXml(System.Xml.XmlElement el)
		{
			imageProcessing.ReadFromXml(el["ImageProcessing"]);
			pageAnalysis.ReadFromXml(el["PageAnalysis"]);
			if (el["TableAnalysis"] != null)
			{
				tableAnalysis.ReadFromXml(el["TableAnalysis"]);
			}
			pageSynthesis.ReadFromXml(el["PageSynthesis"]);
			recognizer.ReadFromXml(el["Recognizer"]);
			pdfExport.ReadFromXml(el["PdfExport"]);
            if (el["XMLExport"] != null)
            {
                xmlExport.ReadFromXml(el["XMLExport"]);
            }
		}

		public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
		{
			// Writes all seven sections, including the two that ReadFromXml treats as optional;
			// the wrapper element gets an empty name instead of FRSettings when writeElement is
			// false.
			using (ElementRW list = new ElementRW(writer, writeElement ? "FRSettings" : ""))
			{
				imageProcessing.WriteToXml(writer, true);
				pageAnalysis.WriteToXml(writer, true);
				tableAnalysis.WriteToXml(writer, true);
				pageSynthesis.WriteToXml(writer, true);
				recognizer.WriteToXml(writer, true);
				pdfExport.WriteToXml(writer, true);
				xmlExport.WriteToXml(writer, true);
			}
		}

        public ImageProcessing ImageProcessing
        {
            get { return imageProcessing; }
        }

        public PageAnalysis PageAnalysis
        {
            get { return pageAnalysis; }
        }

		public TableAnalysis TableAnalysis
		{
			get { return tableAnalysis; }
		}

        public PageSynthesis PageSynthesis
        {
            get { return pageSynthesis; }
        }

        public Recognizer Recognizer
        {
            get { return recognizer; }
        }

        public PDFExport PDFExport
        {
            get { return pdfExport; }
        }

        public XMLExport XMLExport
        {
            get { return xmlExport; }
        }

        #region IOCREngineSettings Members

        /// <summary>
        /// LoadFromXml and SaveToXml only forward to ReadFromXml and WriteToXml, to satisfy the
        /// engine settings interface.
        /// </summary>
        public void LoadFromXml(System.Xml.XmlElement el)
        {
            ReadFromXml(el);
        }

        public void SaveToXml(System.Xml.XmlWriter writer, bool writeElement)
        {
            WriteToXml(writer, writeElement);
        }

        public DialogResult ShowDialog(IWin32Window parent)
        {
            // The form works on a separate FRSettings filled from this object's XML, so changes
            // made and then cancelled never reach this instance.
            FRSettings settings = new FRSettings();
            settings.FromXml(this.ToXml(ConformanceLevel.Document, false));

            FRESettingsFrm frm = new FRESettingsFrm(settings);

            DialogResult dr = frm.ShowDialog(parent);
            frm.Dispose();
            if (dr == DialogResult.OK)
            {
                // Only on OK is the edited copy serialized and read back into this instance; any
                // other result leaves it as it was.
                this.FromXml(settings.ToXml(ConformanceLevel.Document, false));
            }
            return dr;
        }

        #endregion

        #region IOCREngineSettings2 Members

        /// <summary>
        /// Recognizes only the exact, case-sensitive name "pdfa1b" and returns PDFExport.PdfA as a
        /// boxed bool. Any other name returns null rather than throwing.
        /// </summary>
        public object GetSetting(string settingName)
        {
            if (settingName == "pdfa1b")
            {
                return this.PDFExport.PdfA;
            }
            return null;
        }

        /// <summary>
        /// Unlike GetSetting, this throws NotSupportedException for an unknown name. The value goes
        /// through Convert.ToBoolean, so true, "True" or a nonzero number sets PdfA, null gives
        /// false, and a string other than true or false throws FormatException.
        /// </summary>
        public void PutSetting(string settingName, object value)
        {
            if (settingName == "pdfa1b")
            {
                this.PDFExport.PdfA = Convert.ToBoolean(value);
                return;
            }

            throw new NotSupportedException("the property is not supported");
        }

        #endregion
    }

	/// <summary>
	/// Per-image preprocessing options, stored as fields and written back under the same keys they
	/// are read from.
	/// </summary>
	class ImageProcessing : XmlDataObject
	{
		bool correctSkew = true;
		bool discardColorImage = false;
		bool invert = false;
		bool mirror = false;
		bool removeGarbage = false;
		bool singlePageProcessing = true;
		bool convertToImagePdfIfError = false;
		bool removeBlankPages = false;
		/// <summary>
		/// Threshold in kilobytes, stored under the key BlankPageSize; it is 1 both for a new
		/// object and when that key is missing on read.
		/// </summary>
		int blankPageSizeKb = 1;

		/// <summary>
		/// Keys read with an explicit fallback keep that value when missing: SinglePageProcessing
		/// true, ConvertToImagePdfIfError and RemoveBlankPages false, BlankPageSize 1. The five
		/// read without one take whatever the one-argument GetBool returns, so a missing key does
		/// not restore the field initializer, such as true for CorrectSkew.
		/// </summary>
		public override void ReadFromXml(System.Xml.XmlElement el)
		{
			ElementRW erw = new ElementRW(el);
			correctSkew = erw.GetBool("CorrectSkew");
			discardColorImage = erw.GetBool("DiscardColorImage");
			invert = erw.GetBool("Invert");
			mirror = erw.GetBool("Mirror");
			removeGarbage = erw.GetBool("RemoveGarbage");
			singlePageProcessing = erw.GetBool("SinglePageProcessing", true);
			convertToImagePdfIfError = erw.GetBool("ConvertToImagePdfIfError", false);
			removeBlankPages = erw.GetBool("RemoveBlankPages", false);
			blankPageSizeKb = erw.GetInt32("BlankPageSize", 1);
		}

		public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
		{
			using (ElementRW erw = new ElementRW(writer, writeElement ? "ImageProcessing" : ""))
			{
				erw.WriteBool("CorrectSkew", correctSkew);
				erw.WriteBool("DiscardColorImage", discardColorImage);
				erw.WriteBool("Invert", invert);
				erw.WriteBool("Mirror", mirror);
				erw.WriteBool("RemoveGarbage", removeGarbage);
				erw.WriteBool("SinglePageProcessing", singlePageProcessing);
				erw.WriteBool("ConvertToImagePdfIfError", convertToImagePdfIfError);
				erw.WriteBool("RemoveBlankPages", removeBlankPages);
				erw.WriteInt32("BlankPageSize", blankPageSizeKb);
			}
		}

        public bool CorrectSkew
        {
            get { return correctSkew; }
            set { correctSkew = value; }
        }

        public bool DiscardColorImage
        {
            get { return discardColorImage; }
            set { discardColorImage = value; }
        }

        public bool Mirror
        {
            get { return mirror; }
            set { mirror = value; }
        }

        public bool Invert
        {
            get { return invert; }
            set { invert = value; }
        }

        public bool RemoveGarbage
        {
            get { return removeGarbage; }
            set { removeGarbage = value; }
        }

        public bool SinglePageProcessing
        {
            get { return singlePageProcessing; }
            set { singlePageProcessing = value; }
        }

        public bool ConvertToImagePdfIfError
        {
            get { return convertToImagePdfIfError; }
            set { convertToImagePdfIfError = value; }
        }

		/// <summary>
		/// Exposes removeBlankPages under a different name; the XML key stays RemoveBlankPages.
		/// </summary>
		public bool DeleteBlankPages
		{
			get { return removeBlankPages; }
			set { removeBlankPages = value; }
		}

		public int BlankPageSizeKb
		{
			get { return blankPageSizeKb; }
			set { blankPageSizeKb = value; }
		}
	}

	/// <summary>
	/// Layout analysis options for each page.
	/// </summary>
	class PageAnalysis : XmlDataObject
	{
		bool detectInvertedImages = false;
		bool detectOrientation = false;
		bool detectPictures = true;
		bool detectTables = true;
		bool removeTexture = false;
		bool singleColumnMode = false;

		/// <summary>
		/// Every key is read without a fallback, so the true initializers for DetectPictures and
		/// DetectTables hold only for objects never loaded from XML.
		/// </summary>
		public override void ReadFromXml(System.Xml.XmlElement el)
		{
			ElementRW erw = new ElementRW(el);
			detectInvertedImages = erw.GetBool("DetectInvertedImages");
			detectOrientation = erw.GetBool("DetectOrientation");
			detectPictures = erw.GetBool("DetectPictures");
			detectTables = erw.GetBool("DetectTables");
			removeTexture = erw.GetBool("RemoveTexture");
			singleColumnMode = erw.GetBool("SingleColumnMode");
		}

		public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
		{
			using (ElementRW erw = new ElementRW(writer, writeElement ? "PageAnalysis" : ""))
			{
				erw.WriteBool("DetectInvertedImages", detectInvertedImages);
				erw.WriteBool("DetectOrientation", detectOrientation);
				erw.WriteBool("DetectPictures", detectPictures);
				erw.WriteBool("DetectTables", detectTables);
				erw.WriteBool("RemoveTexture", removeTexture);
				erw.WriteBool("SingleColumnMode", singleColumnMode);
			}
		}

        public bool DetectInvertedImages
        {
            get { return detectInvertedImages; }
            set { detectInvertedImages = value; }
        }

        public bool DetectOrientation
        {
            get { return detectOrientation; }
            set { detectOrientation = value; }
        }

        public bool DetectPictures
        {
            get { return detectPictures; }
            set { detectPictures = value; }
        }

        public bool DetectTables
        {
            get { return detectTables; }
            set { detectTables = value; }
        }

        public bool RemoveTexture
        {
            get { return removeTexture; }
            set { removeTexture = value; }
        }

        public bool SingleColumnMode
        {
            get { return singleColumnMode; }
            set { singleColumnMode = value; }
        }
        }

	/// <summary>
	/// Table detection options; FRSettings reads this section only when its element exists.
	/// </summary>
	class TableAnalysis : XmlDataObject
	{
		bool detectCellsOrientation = true;
		bool rectangularTables = false;
		bool singleLinePerCell = false;
		bool splitOnlyBySep = false;

		/// <summary>
		/// Each fallback equals the matching field initializer, so a missing key gives the same
		/// value a new object has.
		/// </summary>
		public override void ReadFromXml(System.Xml.XmlElement el)
		{
			ElementRW erw = new ElementRW(el);
			detectCellsOrientation = erw.GetBool("DetectCellsOrientation", true);
			rectangularTables = erw.GetBool("RectangularTables", false);
			singleLinePerCell = erw.GetBool("SingleLinePerCell", false);
			splitOnlyBySep = erw.GetBool("SplitOnlyBySep", false);
		}

		public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
		{
			using (ElementRW erw = new ElementRW(writer, writeElement ? "TableAnalysis" : ""))
			{
				erw.WriteBool("DetectCellsOrientation", detectCellsOrientation);
				erw.WriteBool("RectangularTables", rectangularTables);
				erw.WriteBool("SingleLinePerCell", singleLinePerCell);
				erw.WriteBool("SplitOnlyBySep", splitOnlyBySep);
			}
		}

		public bool DetectCellsOrientation 
		{
			get { return detectCellsOrientation; }
			set { detectCellsOrientation = value; }
		}

		public bool RectangularTables
		{
			get { return rectangularTables; }
			set { rectangularTables = value; }
		}

		public bool SingleLinePerCell
		{
			get { return singleLinePerCell; }
			set { singleLinePerCell = value; }
		}

		/// <summary>
		/// Backed by splitOnlyBySep and stored under the key SplitOnlyBySep, which differs from
		/// this property's name.
		/// </summary>
		public bool SplitOnlyBySeparators
		{
			get { return splitOnlyBySep; }
			set { splitOnlyBySep = value; }
		}
	}

	/// <summary>
	/// Options for rebuilding page formatting after recognition.
	/// </summary>
	class PageSynthesis : XmlDataObject
	{
		bool detectBold = true;
		bool detectDropCaps = true;
		bool detectFontSize = true;
		bool detectItalic = true;
		bool detectSerifs = true;
		bool detectSmallCaps = true;
		bool detectSubSuperScripts = true;
		bool detectUnderlineStrikeout = true;
		bool detectTextColor = false;
		bool detectBackColor = false;
		bool correctDynamicRange = false;
		bool keepBullets = false;

		/// <summary>
		/// No key has a fallback. Eight of these fields start true, but loading XML that lacks one
		/// of their keys sets it from the one-argument GetBool, not from the initializer.
		/// </summary>
		public override void ReadFromXml(System.Xml.XmlElement el)
		{
			ElementRW erw = new ElementRW(el);
			detectBold = erw.GetBool("DetectBold");
			detectDropCaps = erw.GetBool("DetectDropCaps");
			detectFontSize = erw.GetBool("DetectFontSize");
			detectItalic = erw.GetBool("DetectItalic");
			detectSerifs = erw.GetBool("DetectSerifs");
			detectSmallCaps = erw.GetBool("DetectSmallCaps");
			detectSubSuperScripts = erw.GetBool("DetectSubSuperScripts");
			detectUnderlineStrikeout = erw.GetBool("DetectUnderlineStrikeout");
			detectTextColor = erw.GetBool("DetectTextColor");
			detectBackColor = erw.GetBool("DetectBackColor");
			correctDynamicRange = erw.GetBool("CorrectDynamicRange");
			keepBullets = erw.GetBool("KeepBullets");
		}

		public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
		{
			using (ElementRW erw = new ElementRW(writer, writeElement ? "PageSynthesis" : ""))
			{
				erw.WriteBool("DetectBold", detectBold);
				erw.WriteBool("DetectDropCaps", detectDropCaps);
				erw.WriteBool("DetectFontSize", detectFontSize);
				erw.WriteBool("DetectItalic", detectItalic);
				erw.WriteBool("DetectSerifs", detectSerifs);
				erw.WriteBool("DetectSmallCaps", detectSmallCaps);
				erw.WriteBool("DetectSubSuperScripts", detectSubSuperScripts);
				erw.WriteBool("DetectUnderlineStrikeout", detectUnderlineStrikeout);
				erw.WriteBool("DetectTextColor", detectTextColor);
				erw.WriteBool("DetectBackColor", detectBackColor);
				erw.WriteBool("CorrectDynamicRange", correctDynamicRange);
				erw.WriteBool("KeepBullets", keepBullets);
			}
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

        public bool DetectSubSuperScripts
        {
            get { return detectSubSuperScripts; }
            set { detectSubSuperScripts = value; }
        }

        public bool DetectUnderlineStrikeout
        {
            get { return detectUnderlineStrikeout; }
            set { detectUnderlineStrikeout = value; }
        }

        public bool DetectTextColor
        {
            get { return detectTextColor; }
            set { detectTextColor = value; }
        }

        public bool DetectBackColor
        {
            get { return detectBackColor; }
            set { detectBackColor = value; }
        }

        public bool CorrectDynamicRange
        {
            get { return correctDynamicRange; }
            set { correctDynamicRange = value; }
        }

        public bool KeepBullets
        {
            get { return keepBullets; }
            set { keepBullets = value; }
        }
        }

	/// <summary>
	/// Recognition options: mode flags, a text type kept as the engine's enum, and a
	/// comma-separated language list.
	/// </summary>
	class Recognizer : XmlDataObject
	{
		bool balancedMode = false;
		bool fastMode = false;
		bool oneLinePerBlock = false;
		bool oneWordPerLine = false;
		bool prohibitHypenation = false;
		bool prohibitInterblockHypenation = false;
		bool prohibitItalic = false;
		bool prohibitSuperscript = false;
		bool prohibitSubscript = false;
		/// <summary>
		/// Kept as the engine enum but read, written and exposed as int. The int is cast directly,
		/// so a number outside the enum is stored and written back unchanged.
		/// </summary>
		FREngine._TextTypeEnum textType;
		/// <summary>
		/// Languages as one comma-separated string; the same "English,German" is used when the
		/// RecLang key is missing on read.
		/// </summary>
		string language = "English,German";

		public override void ReadFromXml(System.Xml.XmlElement el)
		{
			ElementRW erw = new ElementRW(el);
			balancedMode = erw.GetBool("BalancedMode");
			fastMode = erw.GetBool("FastMode");
			oneLinePerBlock = erw.GetBool("OneLinePerBlock");
			oneWordPerLine = erw.GetBool("OneWordPerLine");
			prohibitHypenation = erw.GetBool("ProhibitHypenation");
			prohibitInterblockHypenation = erw.GetBool("ProhibitInterblockHypenation");
			prohibitItalic = erw.GetBool("ProhibitItalic");
			prohibitSubscript = erw.GetBool("ProhibitSubscript");
			prohibitSuperscript = erw.GetBool("ProhibitSuperscript");
			textType = (FREngine._TextTypeEnum)erw.GetInt32("TextType");
			language = erw.GetString("RecLang", "English,German");
		}

		public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
		{
			using (ElementRW erw = new ElementRW(writer, writeElement ? "Recognizer" : ""))
			{
				erw.WriteBool("BalancedMode", balancedMode);
				erw.WriteBool("FastMode", fastMode);
				erw.WriteBool("OneLinePerBlock", oneLinePerBlock);
				erw.WriteBool("OneWordPerLine", oneWordPerLine);
				erw.WriteBool("ProhibitHypenation", prohibitHypenation);
				erw.WriteBool("ProhibitInterblockHypenation", prohibitInterblockHypenation);
				erw.WriteBool("ProhibitItalic", prohibitItalic);
				erw.WriteBool("ProhibitSubscript", prohibitSubscript);
				erw.WriteBool("ProhibitSuperscript", prohibitSuperscript);
				erw.WriteInt32("TextType", (int)textType);
				erw.WriteString("RecLang", language);
			}
		}

        public bool BalancedMode
        {
            get { return balancedMode; }
            set { balancedMode = value; }
        }

        public bool FastMode
        {
            get { return fastMode; }
            set { fastMode = value; }
        }

        public bool OneLinePerBlock
        {
            get { return oneLinePerBlock; }
            set { oneLinePerBlock = value; }
        }

        public bool OneWordPerLine
        {
            get { return oneWordPerLine; }
            set { oneWordPerLine = value; }
        }

        public bool ProhibitHypenation
        {
            get { return prohibitHypenation; }
            set { prohibitHypenation = value; }
        }

        public bool ProhibitInterblockHypenation
        {
            get { return prohibitInterblockHypenation; }
            set { prohibitInterblockHypenation = value; }
        }

        public bool ProhibitItalic
        {
            get { return prohibitItalic; }
            set { prohibitItalic = value; }
        }

        public bool ProhibitSubscript
        {
            get { return prohibitSubscript; }
            set { prohibitSubscript = value; }
        }

        public bool ProhibitSuperscript
        {
            get { return prohibitSuperscript; }
            set { prohibitSuperscript = value; }
        }

        public int TextType
        {
            get { return (int)textType; }
            set { textType = (FREngine._TextTypeEnum)value;}
        }

        public string RecognitionLanguage
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Splits on commas without trimming: "English,German" gives two entries, "English, German"
        /// keeps a leading space on the second, and an empty string gives one empty entry.
        /// </summary>
        public string[] GetRecLanguages()
        {
            return language.Split(new char[] { ',' });
        }

        /// <summary>
        /// Appends each name plus a comma, then trims commas and then whitespace from both ends:
        /// {"English","German"} builds "English,German," and ends as "English,German", and an empty
        /// array leaves an empty string. A name that itself contains a comma becomes two entries on
        /// the next GetRecLanguages.
        /// </summary>
        public void SetRecLanguages(string[] langs)
        {
            language = "";
            foreach (string lang in langs)
            {
                language += lang + ",";
            }
            language = language.Trim(new char[] { ',' }).Trim();
        }

	}

	/// <summary>
	/// PDF output options. The enum-valued settings are kept as engine enums but read, written and
	/// exposed as int.
	/// </summary>
	class PDFExport : XmlDataObject
	{
		bool embedFonts = true;
		FREngine._PDFExportModeEnum pdfExportMode = FREngine._PDFExportModeEnum.PEM_PICTURE_ON_TEXT;
		bool keepTextBackColor = true;
		FREngine._ExportPictureFormatEnum pdfPictureFormat = FREngine._ExportPictureFormatEnum.EPF_AUTO;
		int pictureResolution = 300;
		int jpegQuality = 50;
		bool replaceUncertainWordsWithImages = true;
		bool writeLinks = true;
		bool pdfA = false;

		/// <summary>
		/// Only PdfPictureResolution (300), JpegQuality (50) and PDFA (false) have fallbacks, each
		/// matching its initializer. The other keys take the one-argument reader's value, so a
		/// missing EmbedFonts or PdfExportMode does not restore the initializer.
		/// </summary>
		public override void ReadFromXml(System.Xml.XmlElement el)
		{
			ElementRW erw = new ElementRW(el);
			this.embedFonts = erw.GetBool("EmbedFonts");
			this.pdfExportMode = (FREngine._PDFExportModeEnum)erw.GetInt32("PdfExportMode");
			this.keepTextBackColor = erw.GetBool("KeepTextBackColor");
			this.pdfPictureFormat = (FREngine._ExportPictureFormatEnum)erw.GetInt32("PdfPictureFormat");
			this.pictureResolution = erw.GetInt32("PdfPictureResolution", 300);
			this.jpegQuality = erw.GetInt32("JpegQuality", 50);
			// The key is ReplaceWordsWithImages, not the property name; ReadFromXml and WriteToXml
			// must use the same key.
			this.replaceUncertainWordsWithImages = erw.GetBool("ReplaceWordsWithImages");
			this.writeLinks = erw.GetBool("WriteLinks");
			this.pdfA = erw.GetBool("PDFA", false);
		}

		public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
		{
			using (ElementRW erw = new ElementRW(writer, writeElement ? "PdfExport" : ""))
			{
				erw.WriteBool("EmbedFonts", embedFonts);
				erw.WriteInt32("PdfExportMode", (int)pdfExportMode);
				erw.WriteBool("KeepTextBackColor", keepTextBackColor);
				erw.WriteInt32("PdfPictureFormat", (int)pdfPictureFormat);
				erw.WriteInt32("PdfPictureResolution", pictureResolution);
				erw.WriteInt32("JpegQuality", jpegQuality);
				erw.WriteBool("ReplaceWordsWithImages", replaceUncertainWordsWithImages);
				erw.WriteBool("WriteLinks", writeLinks);
				erw.WriteBool("PDFA", pdfA);
			}
		}

        public bool EmbedFonts
        {
            get { return embedFonts; }
            set { embedFonts = value; }
        }

        /// <summary>
        /// PdfExportMode and PdfPictureFormat convert to and from int by a plain cast, with no
        /// check against the enum's members.
        /// </summary>
        public int PdfExportMode
        {
            get { return (int)pdfExportMode; }
            set { pdfExportMode = (FREngine._PDFExportModeEnum)value; }
        }

        public bool KeepTextAndBackgroundColor
        {
            get { return keepTextBackColor; }
            set { keepTextBackColor = value; }
        }

        public int PdfPictureFormat
        {
            get { return (int)pdfPictureFormat; }
            set { pdfPictureFormat = (FREngine._ExportPictureFormatEnum)value; }
        }

        public int PdfPictureResolution
        {
            get { return pictureResolution; }
            set { pictureResolution = value; }
        }

        public int JpegQuality
        {
            get { return jpegQuality; }
            set { jpegQuality = value; }
        }

        public bool ReplaceUncertainWordsWithImages
        {
            get { return replaceUncertainWordsWithImages; }
            set { replaceUncertainWordsWithImages = value; }
        }

        public bool WriteLinks
        {
            get { return writeLinks; }
            set { writeLinks = value; }
        }

        /// <summary>
        /// The only option reachable through FRSettings.GetSetting and PutSetting, under the name
        /// pdfa1b.
        /// </summary>
        public bool PdfA
        {
            get { return pdfA; }
            set { pdfA = value; }
        }
    }

    /// <summary>
    /// Display name and value pairs for picture formats; each Value is in the int form that
    /// PDFExport.PdfPictureFormat accepts.
    /// </summary>
    public class PDFImageExportMode
    {
        public string Name { get; set; }
        public int Value { get; set; }

        /// <summary>
        /// Builds a new array of ten entries on each call, so callers may change it without
        /// affecting later calls. The first entry uses the literal 0 rather than an enum member.
        /// </summary>
        public static PDFImageExportMode[] GetAll()
        {
            return new PDFImageExportMode[] { 
                new PDFImageExportMode(){ Name="Do not save images", Value=0},
                new PDFImageExportMode(){ Name="Automatic", Value=(int)FREngine._ExportPictureFormatEnum.EPF_AUTO},
                new PDFImageExportMode(){ Name="JPEG color", Value=(int)FREngine._ExportPictureFormatEnum.EPF_JPEG_COLOR},
                new PDFImageExportMode(){ Name="JPEG grayscale", Value=(int)FREngine._ExportPictureFormatEnum.EPF_JPEG_GRAYSCALE},
                new PDFImageExportMode(){ Name="ZIP color", Value=(int)FREngine._ExportPictureFormatEnum.EPF_ZIP_COLOR},
                new PDFImageExportMode(){ Name="ZIP grayscale", Value=(int)FREngine._ExportPictureFormatEnum.EPF_ZIP_GRAYSCALE},
                new PDFImageExportMode(){ Name="LZW color", Value=(int)FREngine._ExportPictureFormatEnum.EPF_LZW_COLOR},
                new PDFImageExportMode(){ Name="LZW grayscale", Value=(int)FREngine._ExportPictureFormatEnum.EPF_LZW_GRAYSCALE},
                new PDFImageExportMode(){ Name="JBIG2", Value=(int)FREngine._ExportPictureFormatEnum.EPF_JBIG2_LOSSLESS},
                new PDFImageExportMode(){ Name="CCITT4", Value=(int)FREngine._ExportPictureFormatEnum.EPF_FAX_G4}
            };
        }
    }

    /// <summary>
    /// XML output options; FRSettings reads this section only when its element exists.
    /// </summary>
    class XMLExport : XmlDataObject
    {
        bool writeCharAttributes = true;
        bool writeEnhacedCharAttributes = true;
        bool writeOriginalCoordonates = true;
        bool writeCharFormats = true;

        /// <summary>
        /// Every fallback is true, equal to the initializers, so a missing key behaves like a new
        /// object.
        /// </summary>
        public override void ReadFromXml(System.Xml.XmlElement el)
        {
            ElementRW erw = new ElementRW(el);
            writeCharAttributes = erw.GetBool("WriteCharAttributes", true);
            writeEnhacedCharAttributes = erw.GetBool("WriteEnhancedCharAttributes", true);
            // The key keeps the spelling WriteOriginalCoordonates. Changing it in only one of
            // ReadFromXml or WriteToXml would make stored values fall back to true.
            writeOriginalCoordonates = erw.GetBool("WriteOriginalCoordonates", true);
            writeCharFormats = erw.GetBool("WriteCharFormats", true);
        }

        public override void WriteToXml(System.Xml.XmlWriter writer, bool writeElement)
        {
            using (ElementRW erw = new ElementRW(writer, writeElement ? "XMLExport" : ""))
            {
                erw.WriteBool("WriteCharAttributes", writeCharAttributes);
                erw.WriteBool("WriteEnhancedCharAttributes", writeEnhacedCharAttributes);
                erw.WriteBool("WriteOriginalCoordonates", writeOriginalCoordonates);
                erw.WriteBool("WriteCharFormats", writeCharFormats);
            }
        }

        public bool WriteCharAttributes
        {
            get { return writeCharAttributes; }
            set { writeCharAttributes = value; }
        }

        public bool WriteEnhancedCharAttributes
        {
            get { return writeEnhacedCharAttributes; }
            set { writeEnhacedCharAttributes = value; }
        }

        /// <summary>
        /// The property spelling differs from the field and the key, but all three refer to the
        /// same flag.
        /// </summary>
        public bool WriteOriginalCoordinates
        {
            get { return writeOriginalCoordonates; }
            set { writeOriginalCoordonates = value; }
        }

        public bool WriteCharFormats
        {
            get { return writeCharFormats; }
            set { writeCharFormats = value; }
        }

    }

}
