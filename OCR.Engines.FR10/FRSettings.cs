/*
 * Holds the OCR engine settings as a tree of XmlDataObject groups and moves them to and from XML.
 * FRSettings owns one instance of each group, passes ReadFromXml and WriteToXml on to them, and
 * hands the groups out through read-only getters so callers change values in place. Groups read
 * later in ReadFromXml are loaded only when their element exists, while WriteToXml writes every
 * group. ShowDialog edits a copy made through an XML round trip and takes it back only on OK. Each
 * group class maps its fields onto named child values, reading most of them with an explicit
 * default.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;


namespace OCR.Engines.FR10
{
	/// <summary>
	/// Deals with engine properties and also read&write them (load&save to config)
	/// </summary>
	internal class FRSettings :  NETCommon.XmlDataObject, IOCREngineSettings2, IOCREngineSettings
	{
		/// <summary>
		/// Each group is created here and never replaced, so references taken from the getters stay
		/// tied to this object; ReadFromXml calls into the existing groups instead of building new
		/// ones.
		/// </summary>
		private ImageProcessing		imageProcessing = new ImageProcessing();
		private PageAnalysis		pageAnalysis = new PageAnalysis();
		private TableAnalysis		tableAnalysis = new TableAnalysis();
		private PageSynthesis		pageSynthesis = new PageSynthesis();
		private DocumentSynthesis	docSynthesis = new DocumentSynthesis();
		private Recognizer			recognizer = new Recognizer();
		private PDFExport			pdfExport = new PDFExport();
		private XMLExport			xmlExport = new XMLExport();
		private MPSettings			multiProc = new MPSettings();
		private PredefinedProfile	preProf = new PredefinedProfile();
		private TextExportSettings	textExport = new TextExportSettings();

		#region XML Load&Save engine settings

		/// <summary>
		/// el[name] gives null for a missing child; the five reads without a check pass that on
		/// unchanged, while the guarded groups below keep their current values when their element
		/// is absent.
		/// </summary>
		public override void ReadFromXml(XmlElement el)
		{
			imageProcessing.ReadFromXml(el["ImageProcessing"]);	
			pageAnalysis.ReadFromXml(el["PageAnalysis"]);
			
			// Table Analysis has been introduced in fre 2.0 and we don't 
			// want to break backyard compatibility
			if (el["TableAnalysis"] != null)
				tableAnalysis.ReadFromXml(el["TableAnalysis"]);

			pageSynthesis.ReadFromXml(el["PageSynthesis"]);
			recognizer.ReadFromXml(el["Recognizer"]);
			pdfExport.ReadFromXml(el["PdfExport"]);

			if (el["XMLExport"] != null)
				xmlExport.ReadFromXml(el["XMLExport"]);

			if (el["DocumentSynthesis"] != null)
				docSynthesis.ReadFromXml(el["DocumentSynthesis"]);

			if (el["MultiProc"] != null)
				multiProc.ReadFromXml(el["MultiProc"]);

			if (el["PredefinedProfile"] != null)
				preProf.ReadFromXml(el["PredefinedProfile"]);

			if (el["TextExport"] != null)
				textExport.ReadFromXml(el["TextExport"]);
		}


		/// <summary>
		/// With writeElement true everything is wrapped in an FRSettings element; with false
		/// ElementRW gets an empty name, and each group still writes its own named element. The
		/// order differs from ReadFromXml, which looks up children by name, so write order does not
		/// affect loading.
		/// </summary>
		public override void WriteToXml(XmlWriter writer, bool writeElement)
		{
			using (NETCommon.ElementRW el = new NETCommon.ElementRW(writer, writeElement ? "FRSettings" : ""))
			{
				imageProcessing.WriteToXml(writer, true); 
				pageAnalysis.WriteToXml(writer, true);
				tableAnalysis.WriteToXml(writer, true);
				pageSynthesis.WriteToXml(writer, true);
				recognizer.WriteToXml(writer, true);
				pdfExport.WriteToXml(writer, true);
				xmlExport.WriteToXml(writer, true);				
				docSynthesis.WriteToXml(writer, true);
				multiProc.WriteToXml(writer, true);
				preProf.WriteToXml(writer, true);
				textExport.WriteToXml(writer, true);
			}
		}

		#endregion


		#region Getters

		/// <summary>
		/// The getters return the live group objects; changes made through them apply to these
		/// settings directly and are saved by the next WriteToXml.
		/// </summary>
		public ImageProcessing ImageProcessing
		{
			get {return imageProcessing;}
		}

		public PageAnalysis PageAnalysis
		{
			get {return pageAnalysis;}
		}

		public TableAnalysis TableAnalysis
		{
			get {return tableAnalysis;}
		}

		public PageSynthesis PageSynthesis
		{
			get {return pageSynthesis;}
		}

		public Recognizer Recognizer
		{
			get {return recognizer;}
		}

		public PDFExport PDFExport
		{
			get {return pdfExport;}
		}

		public XMLExport XMLExport
		{
			get {return xmlExport;}
		}

		public DocumentSynthesis DocSynthesis
		{
			get {return docSynthesis;}
		}

		public MPSettings MultiProc
		{
			get {return multiProc;}
		}

		public PredefinedProfile PreProf
		{
			get {return preProf;}
		}

		public TextExportSettings TextExport
		{
			get {return textExport;}
		}

		#endregion


		#region Public methods

		/// <summary>
		/// Interface entry points that forward to the XmlDataObject overrides above.
		/// </summary>
		public void LoadFromXml(XmlElement el)
		{
			ReadFromXml(el);
		}

		public void SaveToXml(XmlWriter writer, bool writeElement)
		{
			WriteToXml(writer, writeElement);
		}

		public DialogResult ShowDialog(IWin32Window parent)
		{
			// The form works on a copy: this object is serialized to XML and parsed into a fresh
			// FRSettings, so a cancelled dialog leaves the current values untouched.
			FRSettings tempSettings = new FRSettings();
			
			tempSettings.FromXml(ToXml(ConformanceLevel.Document, false));
			
			FRESettingsFrm frm = new FRESettingsFrm(tempSettings);
						
			DialogResult result = frm.ShowDialog(parent);	
			// The form is disposed right after it closes; only the result and tempSettings are
			// used afterwards.
			frm.Dispose();

			// On OK the edited copy goes back through XML into this object; any other result, such
			// as Cancel, discards it.
			if (result == DialogResult.OK)
			{
				FromXml(tempSettings.ToXml(ConformanceLevel.Document, false));
			}

			return result;
		}
		
		/// <summary>
		/// Only the exact, case-sensitive key "pdfa1b" is known, mapped to PDFExport.PdfA; any
		/// other name returns null here and is ignored by PutSetting.
		/// </summary>
		public object GetSetting(string settingName)
		{
			if (settingName == "pdfa1b")
				return this.PDFExport.PdfA;
			return null;
		}

		public void PutSetting(string settingName, object value)
		{
			// Convert.ToBoolean accepts a bool, a number (non-zero is true) or the strings
			// "true"/"false"; null gives false, and any other string throws a FormatException to
			// the caller.
			if (settingName == "pdfa1b")
				this.PDFExport.PdfA = Convert.ToBoolean(value);
		}

		#endregion
	}

	/// <summary>
	/// Selects one named engine profile. The constants list the values Predefined is expected to
	/// hold, but the setter and ReadFromXml store any string as given.
	/// </summary>
	public class PredefinedProfile : NETCommon.XmlDataObject
	{
		// text extraction
		public const string DocumentConversion_Accuracy = "DocumentConversion_Accuracy";
		public const string DocumentConversion_Speed	= "DocumentConversion_Speed";

		// document archiving
		public const string DocumentArchiving_Accuracy	= "DocumentArchiving_Accuracy";
		public const string DocumentArchiving_Speed		= "DocumentArchiving_Speed";

		// book archiving
		public const string BookArchiving_Accuracy		= "BookArchiving_Accuracy";
		public const string BookArchiving_Speed			= "BookArchiving_Speed";


		public const string TextExtraction_Accuracy		= "TextExtraction_Accuracy";
		public const string TextExtraction_Speed		= "TextExtraction_Speed";

		public const string DoNotUse					= "DoNotUse";

		/// <summary>
		/// The constructor sets enabled to true, while a load with no Enabled key gives false, so a
		/// fresh object and one read from an empty element differ.
		/// </summary>
		private bool   enabled;
		private string predefinedProfile = DocumentConversion_Accuracy;

		public PredefinedProfile()
		{
			enabled           = true;
			predefinedProfile = DocumentConversion_Accuracy;
		}

		public override void ReadFromXml(XmlElement el)
		{
			NETCommon.ElementRW e = new NETCommon.ElementRW(el);

			predefinedProfile = e.GetString("Predefined", DocumentConversion_Accuracy);
			// A missing Enabled key reads as false, so a saved profile element without that key
			// switches the profile off.
			enabled	          = e.GetBool("Enabled", false);
			
			// A stored "Default" is mapped to DocumentConversion_Accuracy, so a load followed by a
			// save writes the profile back under that name.
			if (predefinedProfile == "Default") predefinedProfile = DocumentConversion_Accuracy;
		}

		public override void WriteToXml(XmlWriter writer, bool writeElement)
		{
			using(NETCommon.ElementRW e = new NETCommon.ElementRW(writer, writeElement ? "PredefinedProfile" : ""))
			{
				e.WriteString("Predefined", predefinedProfile);	
				e.WriteBool("Enabled", enabled);
			}
		}

		public bool Enabled
		{
			get {return enabled;}
			set {enabled = value;}
		}

		public string Predefined
		{
			get {return predefinedProfile;}
			set {predefinedProfile = value;}
		}
	}

	/// <summary>
	/// Image preparation options. Field initializers match the defaults passed in ReadFromXml, so a
	/// fresh object and one read from an element missing those keys agree, apart from
	/// DiscardColorImage, Invert and Mirror, which are read without an explicit default.
	/// </summary>
	internal class ImageProcessing : NETCommon.XmlDataObject
	{		
		private int blankPageSizeKb		= 1;

		private bool discardColorImage;
		private bool invert;
		private bool mirror;
		private bool singlePageProcessing;
		private bool convertToImagePdfIfError;
		private bool removeBlankPages;
		private int  rotation			= 0;
		private bool detectOrientation	= true;
		private bool removeIsoNoise;
		private bool correct3dperspective;
		private bool correctMotionBlur;
		private bool removeGarbage;
		private int  garbageSize		= 0;
		private bool removeTexture;
		private bool correctResolution;
		private bool substractColor;
		private int  subsHue			= 0;
		/// <summary>
		/// skewFlags is a bit set of CorrectSkewModeEnum values, here horizontal and vertical text
		/// skew together; skewFlagsDef keeps the same combination as the fallback for a missing
		/// SkewFlags key.
		/// </summary>
		private int  skewFlags			= (int)(FREngine.CorrectSkewModeEnum.CSM_TextHoriz | FREngine.CorrectSkewModeEnum.CSM_TextVert);
		private int  skewFlagsDef		= (int)(FREngine.CorrectSkewModeEnum.CSM_TextHoriz | FREngine.CorrectSkewModeEnum.CSM_TextVert);
		private int  resolution			= 300;
		private int subsBoundary		= 1;
		private bool removeColorObjects;
		private int objectColor			= 2;
		private int objectType			= 2;
		private bool convertToBW;
		private int dither				= 1;
		private bool descreen;
		private bool evenBrightness;

		/// <summary>
		/// Every key read here has a matching write in WriteToXml; names such as BlankPageSize,
		/// RemoveISONoise, SubstractColor and Convert2BW are the stored spellings, so a rename must
		/// change both methods or saved values stop loading.
		/// </summary>
		public override void ReadFromXml(XmlElement el)
		{
			NETCommon.ElementRW e = new NETCommon.ElementRW(el);

			// Values are taken as stored with no range check; for example Rotation 450 or
			// Resolution 0 are kept unchanged.
			rotation					= e.GetInt32("Rotation", 0);			
			discardColorImage			= e.GetBool	("DiscardColorImage");
			invert						= e.GetBool	("Invert");			
			mirror						= e.GetBool	("Mirror");
			singlePageProcessing		= e.GetBool	("SinglePageProcessing", false);
			convertToImagePdfIfError	= e.GetBool	("ConvertToImagePdfIfError", false);
			removeBlankPages			= e.GetBool	("RemoveBlankPages", false);
			blankPageSizeKb				= e.GetInt32("BlankPageSize", 1);
			skewFlags					= e.GetInt32("SkewFlags", skewFlagsDef);
			removeIsoNoise				= e.GetBool	("RemoveISONoise", false);
			correct3dperspective		= e.GetBool	("Correct3DPerspective", false);
			correctMotionBlur			= e.GetBool	("CorrectMotionBlur", false);
			detectOrientation			= e.GetBool	("DetectOrientation", true);
			removeGarbage				= e.GetBool ("RemoveGarbage", false);
			garbageSize					= e.GetInt32("GarbageSize", 0);
			removeTexture				= e.GetBool("RemoveTexture", false);
			correctResolution			= e.GetBool("CorrectResolution", false);
			resolution					= e.GetInt32("Resolution", 300);
			substractColor				= e.GetBool("SubstractColor", false);
			subsHue						= e.GetInt32("SubsHue", 0);
			subsBoundary				= e.GetInt32("SubsBoundary", 1);
			removeColorObjects			= e.GetBool("RemoveColorObjects", false);
			objectColor					= e.GetInt32("ObjectColor", 2);
			objectType					= e.GetInt32("ObjectType", 2);
			convertToBW					= e.GetBool("Convert2BW", false);
			dither						= e.GetInt32("Dither", 1);
			descreen					= e.GetBool("Descreen", false);
			evenBrightness				= e.GetBool("EvenBrightness", false);
		}

		/// <summary>
		/// Keys are written in a different order than they are read; that is harmless because
		/// reading looks each key up by name.
		/// </summary>
		public override void WriteToXml(XmlWriter writer, bool writeElement)
		{
			using(NETCommon.ElementRW e = new NETCommon.ElementRW(writer, writeElement ? "ImageProcessing" : ""))
			{
				e.WriteInt32 ("Rotation",					rotation);
				e.WriteInt32 ("SkewFlags",					skewFlags);
				e.WriteBool	 ("DiscardColorImage",			discardColorImage);
				e.WriteBool	 ("Invert",						invert);
				e.WriteBool	 ("Mirror",						mirror);
				e.WriteBool	 ("SinglePageProcessing",		singlePageProcessing);
				e.WriteBool  ("ConvertToImagePdfIfError",	convertToImagePdfIfError);
				e.WriteBool  ("RemoveBlankPages",			removeBlankPages);
				e.WriteInt32 ("BlankPageSize",				blankPageSizeKb);
				e.WriteBool	 ("RemoveISONoise",				removeIsoNoise);
				e.WriteBool	 ("Correct3DPerspective",		correct3dperspective);
				e.WriteBool	 ("CorrectMotionBlur",			correctMotionBlur);
				e.WriteBool	 ("DetectOrientation",			detectOrientation);
				e.WriteBool	 ("RemoveGarbage",				removeGarbage);
				e.WriteInt32 ("GarbageSize",				garbageSize);
				e.WriteBool	 ("RemoveTexture",				removeTexture);
				e.WriteBool	 ("CorrectResolution",			correctResolution);
				e.WriteInt32 ("Resolution",					resolution);
				e.WriteBool	 ("SubstractColor",				substractColor);
				e.WriteInt32 ("SubsHue",					subsHue);
				e.WriteInt32 ("SubsBoundary",				subsBoundary);
				e.WriteBool	 ("RemoveColorObjects",			removeColorObjects);
				e.WriteInt32 ("ObjectColor",				objectColor);	
				e.WriteInt32 ("ObjectType",					objectType);	
				e.WriteBool  ("Convert2BW",					convertToBW);			
				e.WriteInt32 ("Dither",						dither);	
				e.WriteBool	 ("Descreen",					descreen);
				e.WriteBool	 ("EvenBrightness",				evenBrightness);
			}
		}

		/// <summary>
		/// The properties are plain pass-throughs with no validation, so a value set here is kept
		/// and saved exactly as given.
		/// </summary>
		public int SkewFlags 
		{
			get {return skewFlags;}
			set {skewFlags = value;}
		}

		public int Rotation 
		{
			get {return rotation;}
			set {rotation = value;}
		}

		public bool DiscardColorImage 
		{
			get {return discardColorImage;}
			set {discardColorImage = value;}
		}

		public bool Mirror 
		{
			get {return mirror;}
			set {mirror = value;}
		}

		public bool Invert 
		{
			get {return invert;}
			set {invert = value;}
		}

		public bool SinglePageProcessing 
		{
			get {return singlePageProcessing;}
			set {singlePageProcessing = value;}
		}

		public bool ConvertToImagePdfIfError
		{
			get {return convertToImagePdfIfError;}
			set {convertToImagePdfIfError = value;}
		}

		/// <summary>
		/// DeleteBlankPages is the public name for removeBlankPages, which is saved under the key
		/// RemoveBlankPages.
		/// </summary>
		public bool DeleteBlankPages
		{
			get {return removeBlankPages;}
			set {removeBlankPages = value;}
		}

		/// <summary>
		/// Works together with DeleteBlankPages; it is stored as BlankPageSize and defaults to 1
		/// both in the field and on load.
		/// </summary>
		public int BlankPageSizeKb
		{
			get {return blankPageSizeKb;}
			set {blankPageSizeKb = value;}
		}

		public bool RemoveISONoise
		{
			get {return removeIsoNoise;}
			set {removeIsoNoise = value;}
		}

		public bool Correct3DPerspective
		{
			get {return correct3dperspective;}
			set {correct3dperspective = value;}
		}

		public bool CorrectMotionBlur
		{
			get {return correctMotionBlur;}
			set {correctMotionBlur = value;}
		}

		public bool DetectOrientation
		{
			get {return detectOrientation;}
			set {detectOrientation = value;}
		}

		public bool RemoveGarbage
		{
			get {return removeGarbage;}
			set {removeGarbage = value;}
		}

		public int GarbageSize
		{
			get {return garbageSize;}
			set {garbageSize = value;}
		}

		public bool RemoveTexture
		{
			get {return removeTexture;}
			set {removeTexture = value;}
		}

		public bool CorrectResolution
		{
			get {return correctResolution;}
			set {correctResolution = value;}
		}

		public int Resolution
		{
			get {return resolution;}
			set {resolution = value;}
		}

		public bool SubstractColor
		{
			get {return substractColor;}
			set {substractColor = value;}
		}

		public int SubsHue
		{
			get {return subsHue;}
			set {subsHue = value;}
		}

		/// <summary>
		/// Defaults to 1 both in the field and on load; it is an int, like SubsHue, and no range is
		/// enforced here.
		/// </summary>
		public int SubsBoundary
		{
			get {return subsBoundary;}
			set {subsBoundary = value;}
		}

		public bool RemoveColorObjects
		{
			get {return removeColorObjects;}
			set {removeColorObjects = value;}
		}

		/// <summary>
		/// ObjectColor and ObjectType both default to 2 in the field and on load; their meaning as
		/// numbers is defined outside this class.
		/// </summary>
		public int ObjectColor
		{
			get {return objectColor;}
			set {objectColor = value;}
		}

		public int ObjectType
		{
			get {return objectType;}
			set {objectType = value;}
		}

		public bool ConvertToBW
		{
			get {return convertToBW;}
			set {convertToBW = value;}
		}

		public int Dither
		{
			get {return dither;}
			set {dither = value;}
		}

		public bool Descreen
		{
			get {return descreen;}
			set {descreen = value;}
		}

		public bool EvenBrightness 
		{
			get{return evenBrightness;}
			set {evenBrightness = value;}
		}
	}

	/// <summary>
	/// Layout detection switches saved under the PageAnalysis element.
	/// </summary>
	internal class PageAnalysis : NETCommon.XmlDataObject
	{
		private bool detectPictures		= true;
		private bool detectTables		= true;
		private bool singleColumnMode;
		private bool detectSeparators	= true;
		private bool detectVectorGraphics	= true;
		private bool noShadows;
		private bool prohibitDoublePage;
		private bool prohibitModelAnalysis;

		public override void ReadFromXml(XmlElement el)
		{
			NETCommon.ElementRW e = new NETCommon.ElementRW(el);

			// DetectPictures, DetectTables and SingleColumnMode are read without an explicit
			// default, so a missing key does not fall back to the true set in the field
			// initializers for the first two; what it yields depends on ElementRW.GetBool.
			detectPictures			= e.GetBool("DetectPictures");
			detectTables			= e.GetBool("DetectTables");
			singleColumnMode		= e.GetBool("SingleColumnMode");
			// From here on each key has an explicit default that matches its field initializer.
			detectSeparators		= e.GetBool("DetectSeparators", true);
			detectVectorGraphics	= e.GetBool("DetectVectorGraphics", true);
			noShadows				= e.GetBool("NoShadows", false);
			prohibitDoublePage		= e.GetBool("ProhibitDoublePage", false);
			prohibitModelAnalysis	= e.GetBool("ProhibitModelAnalysis", false);
		}

		public override void  WriteToXml(XmlWriter writer, bool writeElement)
		{
			using(NETCommon.ElementRW e = new NETCommon.ElementRW(writer, writeElement ? "PageAnalysis" : ""))
			{
				e.WriteBool("DetectPictures",			detectPictures);
				e.WriteBool("DetectTables",				detectTables);
				e.WriteBool("SingleColumnMode",			singleColumnMode);
				e.WriteBool("DetectSeparators",			detectSeparators);
				e.WriteBool("DetectVectorGraphics",		detectVectorGraphics);
				e.WriteBool("NoShadows",				noShadows);
				e.WriteBool("ProhibitDoublePage",		prohibitDoublePage);
				e.WriteBool("ProhibitModelAnalysis",	prohibitModelAnalysis);
			}
		}

		public bool DetectPictures 
		{
			get {return detectPictures;}
			set {detectPictures = value;}
		}

		public bool DetectTables 
		{
			get {return detectTables;}
			set {detectTables = value;}
		}

		public bool SingleColumnMode 
		{
			get {return singleColumnMode;}
			set {singleColumnMode = value;}
		}

		public bool DetectSeparators 
		{
			get {return detectSeparators;}
			set {detectSeparators = value;}
		}

		/// <summary>
		/// DelectVectorGraphics is the property for detectVectorGraphics, stored as
		/// DetectVectorGraphics; callers must use the property name as written.
		/// </summary>
		public bool DelectVectorGraphics 
		{
			get {return detectVectorGraphics;}
			set {detectVectorGraphics = value;}
		}

		/// <summary>
		/// NoShadow wraps noShadows, which is saved under the key NoShadows.
		/// </summary>
		public bool NoShadow
		{
			get {return noShadows;}
			set {noShadows = value;}
		}

		public bool ProhibitDoublePage
		{
			get {return prohibitDoublePage;}
			set {prohibitDoublePage = value;}
		}

		public bool ProhibitModelAnalysis
		{
			get {return prohibitModelAnalysis;}
			set {prohibitModelAnalysis = value;}
		}
	}

	/// <summary>
	/// Table cell options. Both detection flags default to true in the fields and on load, and both
	/// remaining flags default to false, so an element missing any key reads back the same as a
	/// fresh object.
	/// </summary>
	internal class TableAnalysis : NETCommon.XmlDataObject
	{
		private bool detectCellsOrientation	= true;	
		private bool detectCellsInversion	= true;
		private bool singleLinePerCell;
		private bool splitOnlyBySep;

		public override void ReadFromXml(XmlElement el)
		{
			NETCommon.ElementRW e = new NETCommon.ElementRW(el);

			// Keys are read and written in the same order; SplitOnlyBySep is the stored key behind
			// the SplitOnlyBySeparators property.
			detectCellsInversion	= e.GetBool("DetectCellsInversion", true);
			detectCellsOrientation	= e.GetBool("DetectCellsOrientation", true);
			singleLinePerCell		= e.GetBool("SingleLinePerCell", false);
			splitOnlyBySep			= e.GetBool("SplitOnlyBySep", false);
		}

		public override void  WriteToXml(XmlWriter writer, bool writeElement)
		{
			using(NETCommon.ElementRW e = new NETCommon.ElementRW(writer, writeElement ? "TableAnalysis" : ""))
			{
				e.WriteBool("DetectCellsInversion",		detectCellsInversion);
				e.WriteBool("DetectCellsOrientation",	detectCellsOrientation);
				e.WriteBool("SingleLinePerCell",		singleLinePerCell);
				e.WriteBool("SplitOnlyBySep",			splitOnlyBySep);
			}
		}

		public bool DetectCellsInversion
		{
			get {return detectCellsInversion;}
			set {detectCellsInversion = value;}
		}

		public bool DetectCellsOrientation
		{
			get {return detectCellsOrientation;}
			set {detectCellsOrientation = value;}
		}

		public bool SingleLinePerCell
		{
			get {return singleLinePerCell;}
			set {singleLinePerCell = value;}
		}

		public bool SplitOnlyBySeparators
		{
			get {return splitOnlyBySep;}
			set {splitOnlyBySep = value;}
		}
	}

	/// <summary>
	/// Options for rebuilding page formatting, fonts, colours and links, saved under the
	/// PageSynthesis element.
	/// </summary>
	internal class PageSynthesis : NETCommon.XmlDataObject
	{
		private bool detectFontFontsAtPageLevel;
		private bool insertEmptyParagraphsForBigInterlines;
		private bool detectBold;
		private bool detectFontSize;
		private bool detectFontFamily;
		private bool detectTextColor;
		private bool detectBackColor;
		private bool correctDynamicRange;
		private bool allowGrayBackgroundColor	= true;	
		private bool allowGrayTextColor			= true;
		private bool detectDocumentLinks		= true;
		private bool detectHyperlinks			= true;
		private int  paragraphExtractionMode;

		public override void ReadFromXml(XmlElement el)
		{
			NETCommon.ElementRW e = new NETCommon.ElementRW(el);

			// The first five keys are read without an explicit default while their fields start
			// false; the later keys carry defaults that match the field initializers.
			detectBold							= e.GetBool("DetectBold");
			detectFontSize						= e.GetBool("DetectFontSize");
			detectTextColor						= e.GetBool("DetectTextColor");
			detectBackColor						= e.GetBool("DetectBackColor");
			correctDynamicRange					= e.GetBool("CorrectDynamicRange");
			allowGrayBackgroundColor			= e.GetBool("AllowGrayBgColor", true);
			allowGrayTextColor					= e.GetBool("AllowGrayTextColor", true);	
			detectDocumentLinks					= e.GetBool("DetectDocumentLinks", true);
			// The field detectFontFontsAtPageLevel is saved as DetectFontsAtPageLevel;
			// InsertEmptyParsForBigInterlines and ParagraphExtrMode are likewise shortened keys
			// that must match WriteToXml.
			detectFontFontsAtPageLevel			= e.GetBool("DetectFontsAtPageLevel", false);					
			detectHyperlinks					= e.GetBool("DetectHyperlinks", true);
			insertEmptyParagraphsForBigInterlines = e.GetBool("InsertEmptyParsForBigInterlines", false);
			// The mode is kept as a plain int with 0 as the default; nothing here limits its
			// range.
			paragraphExtractionMode				= e.GetInt32("ParagraphExtrMode", 0);
			detectFontFamily					= e.GetBool ("DetectFontFamily", false);
		}

		/// <summary>
		/// Each key written here must keep the exact spelling used in ReadFromXml; a mismatch would
		/// save a value that is never read back.
		/// </summary>
		public override void WriteToXml(XmlWriter writer, bool writeElement)
		{
			using(NETCommon.ElementRW e = new NETCommon.ElementRW(writer, writeElement ? "PageSynthesis" : ""))
			{
				e.WriteBool ("DetectBold",							detectBold);
				e.WriteBool ("DetectFontSize",						detectFontSize);
				e.WriteBool ("DetectTextColor",						detectTextColor);
				e.WriteBool ("DetectBackColor",						detectBackColor);
				e.WriteBool ("CorrectDynamicRange",					correctDynamicRange);
				e.WriteBool ("AllowGrayBgColor",					allowGrayBackgroundColor);
				e.WriteBool ("AllowGrayTextColor",					allowGrayTextColor);				
				e.WriteBool ("DetectDocumentLinks",					detectDocumentLinks);				
				e.WriteBool ("DetectFontsAtPageLevel",				detectFontFontsAtPageLevel);
				e.WriteBool	("DetectHyperlinks",					detectHyperlinks);				
				e.WriteBool ("InsertEmptyParsForBigInterlines",		insertEmptyParagraphsForBigInterlines);
				e.WriteInt32("ParagraphExtrMode",					paragraphExtractionMode);
				e.WriteBool("DetectFontFamily",						detectFontFamily);
			}
		}

		public bool DetectBold
		{
			get {return detectBold;}
			set {detectBold = value;}
		}

		public bool DetectFontSize
		{
			get {return detectFontSize;}
			set {detectFontSize = value;}
		}

		public bool DetectTextColor
		{
			get {return detectTextColor;}
			set {detectTextColor = value;}
		}

		public bool DetectBackColor
		{
			get {return detectBackColor;}
			set {detectBackColor = value;}
		}

		public bool CorrectDynamicRange
		{
			get {return correctDynamicRange;}
			set {correctDynamicRange = value;}
		}

		public bool AllowGrayBackgroundColor
		{
			get {return allowGrayBackgroundColor;}
			set {allowGrayBackgroundColor = value;}
		}

		public bool AllowGrayTextColor
		{
			get {return allowGrayTextColor;}
			set {allowGrayTextColor = value;}
		}

		public bool DetectDocumentLinks
		{
			get {return detectDocumentLinks;}
			set {detectDocumentLinks = value;}
		}

		/// <summary>
		/// The public name drops the doubled word in the field name; the stored key is
		/// DetectFontsAtPageLevel.
		/// </summary>
		public bool DetectFontsAtPageLevel
		{
			get {return detectFontFontsAtPageLevel;}
			set {detectFontFontsAtPageLevel = value;}
		}

		public bool DetectHyperlinks
		{
			get {return detectHyperlinks;}
			set {detectHyperlinks = value;}
		}

		public bool InsertEmptyParagraphsForBigInterlines
		{
			get {return insertEmptyParagraphsForBigInterlines;}
			set {insertEmptyParagraphsForBigInterlines = value;}
		}

		/// <summary>
		/// Stored and returned as an int, so any value, including negative ones, passes through
		/// unchanged.
		/// </summary>
		public int ParagraphExtractionMode
		{
			get {return paragraphExtractionMode;}
			set {paragraphExtractionMode = value;}
		}

		/// <summary>
		/// Defaults to false in the field and on load, so older elements without this key turn font
		/// family detection off.
		/// </summary>
		public bool DetectFontFamily
		{
			get {return detectFontFamily;}
			set {detectFontFamily = value;}
		}		
	}
}
