/*
 * Stands in for the interop types of the version 10 OCR SDK (namespaces FREngine and FREngineLib),
 * with the types and members that OCR.Engines.FR10 calls. The SDK itself is a licensed engine that
 * is not here: the loader hands out an engine that holds no licence (CurrentLicense is null) and
 * does no work, so the engine code stops at its own licence check; the other types only let that
 * code compile.
 */
using System;

namespace FREngine
{
    /// <summary>
    /// The SDK's engine loader: creates the engine object and unloads it again.
    /// </summary>
    public class OutprocLoaderClass
    {
        Engine engine;

        public IEngine GetEngineObject(string developerSN, string reserved1, string reserved2)
        {
            if (engine == null)
                engine = new Engine();
            return engine;
        }

        public void ExplicitlyUnload()
        {
            engine = null;
        }
    }

    /// <summary>
    /// An engine without a licence: it has no current licence and refuses every piece of work.
    /// </summary>
    class Engine : IEngine
    {
        public License CurrentLicense { get { return null; } }
        public Licenses Licenses { get { throw NotLicensed(); } }
        public MultiProcessingParams MultiProcessingParams { get { throw NotLicensed(); } }
        public bool CreateImageDocumentsInMemory { set { throw NotLicensed(); } }

        public PrepareImageMode CreatePrepareImageMode() { throw NotLicensed(); }
        public SynthesisParamsForDocument CreateSynthesisParamsForDocument() { throw NotLicensed(); }
        public SynthesisParamsForPage CreateSynthesisParamsForPage() { throw NotLicensed(); }
        public PageProcessingParams CreatePageProcessingParams() { throw NotLicensed(); }
        public StringsCollection PrepareImage(string imageFile, string outputFolder, PrepareImageMode mode, int pageIndex, object callback, DocumentInfo documentInfo) { throw NotLicensed(); }
        public PDFExportParams CreatePDFExportParams() { throw NotLicensed(); }
        public XMLExportParams CreateXMLExportParams() { throw NotLicensed(); }
        public TextExportParams CreateTextExportParams() { throw NotLicensed(); }
        public void RecognizeImageFile(string imageFile, PageProcessingParams pageProcessingParams, SynthesisParamsForPage pageSynthesisParams, SynthesisParamsForDocument documentSynthesisParams, FileExportFormatEnum exportFormat, object exportParams, object callback, string outputFile) { throw NotLicensed(); }
        public void LoadPredefinedProfile(string profileName) { throw NotLicensed(); }
        public FRDocument CreateFRDocument() { throw NotLicensed(); }
        public PlainText RecognizeImageAsPlainText(string imageFile, PageProcessingParams pageProcessingParams, SynthesisParamsForPage pageSynthesisParams, object callback) { throw NotLicensed(); }
        public LongsCollection CreateLongsCollection() { throw NotLicensed(); }
        public ImageDocument OpenImage(string imageFile) { throw NotLicensed(); }

        static Exception NotLicensed()
        {
            return new InvalidOperationException("The engine has no licence.");
        }
    }

    public interface IEngine
    {
        License CurrentLicense { get; }
        Licenses Licenses { get; }
        MultiProcessingParams MultiProcessingParams { get; }
        bool CreateImageDocumentsInMemory { set; }
        PrepareImageMode CreatePrepareImageMode();
        SynthesisParamsForDocument CreateSynthesisParamsForDocument();
        SynthesisParamsForPage CreateSynthesisParamsForPage();
        PageProcessingParams CreatePageProcessingParams();
        StringsCollection PrepareImage(string imageFile, string outputFolder, PrepareImageMode mode, int pageIndex, object callback, DocumentInfo documentInfo);
        PDFExportParams CreatePDFExportParams();
        XMLExportParams CreateXMLExportParams();
        TextExportParams CreateTextExportParams();
        void RecognizeImageFile(string imageFile, PageProcessingParams pageProcessingParams, SynthesisParamsForPage pageSynthesisParams, SynthesisParamsForDocument documentSynthesisParams, FileExportFormatEnum exportFormat, object exportParams, object callback, string outputFile);
        void LoadPredefinedProfile(string profileName);
        FRDocument CreateFRDocument();
        PlainText RecognizeImageAsPlainText(string imageFile, PageProcessingParams pageProcessingParams, SynthesisParamsForPage pageSynthesisParams, object callback);
        LongsCollection CreateLongsCollection();
        ImageDocument OpenImage(string imageFile);
    }

    public interface License
    {
        int AvailableEngineModules { get; }
        int AvailableExportFormats { get; }
        int get_VolumeRemaining(LicenseCounterTypeEnum counterType);
    }

    public interface Licenses
    {
        int Count { get; }
    }

    public interface MultiProcessingParams
    {
        MultiProcessingModeEnum MultiProcessingMode { get; set; }
        int RecognitionProcessesCount { get; set; }
        bool UseOnlyPhysicalCPUCores { get; set; }
    }

    public interface FRDocument
    {
        FRPages Pages { get; }
        void AddImageFile(string imageFile, PrepareImageMode mode, object pageIndices);
        void Process(PageProcessingParams pageProcessingParams, SynthesisParamsForPage pageSynthesisParams, SynthesisParamsForDocument documentSynthesisParams);
        void Export(string outputFile, FileExportFormatEnum exportFormat, object exportParams);
        void Close();
    }

    public interface FRPages
    {
        int Count { get; }
        FRPage this[int index] { get; }
    }

    public interface FRPage
    {
        ImageDocument ImageDocument { get; }
        void RemoveGeometricalDistortions(ObjectsExtractionParams objectsExtractionParams);
    }

    public interface ImageDocument
    {
        ImageColorTypeEnum ImageColorType { get; }
        void ChangeResolution(int resolution);
        void SubtractColor(byte hue, int boundary);
        void RemoveColorObjects(object region, ObjectsColorEnum color, ObjectsTypeEnum type);
        void RemoveCameraNoise(object region);
        void RemoveCameraBlur(object region);
        void EvenBrightness();
        void DescreenImage();
        void DitherImage(DitheringMethodEnum method);
        void RemoveGarbage(object region, int size);
        void SaveTo(string fileName);
    }

    public interface DocumentInfo
    {
    }

    public interface Layout
    {
    }

    public interface PlainText
    {
        string Text { get; }
    }

    public interface StringsCollection
    {
        int Count { get; }
        string Item(int index);
    }

    public interface LongsCollection
    {
        void Add(int value);
    }

    public interface IRecognizedPages
    {
    }

    public interface PrepareImageMode
    {
        int CorrectSkewMode { get; set; }
        bool DiscardColorImage { get; set; }
        bool InvertImage { get; set; }
        bool MirrorImage { get; set; }
        bool CreatePreview { get; set; }
        RotationTypeEnum Rotation { get; set; }
    }

    public interface SynthesisParamsForDocument
    {
        bool DetectDocumentStructure { get; set; }
        bool DetectFontFormatting { get; set; }
        bool LowMemoryMode { get; set; }
        int PagePoolSize { get; set; }
        DocumentStructureDetectionParams DocumentStructureDetectionParams { get; }
        FontFormattingDetectionParams FontFormattingDetectionParams { get; }
    }

    public interface DocumentStructureDetectionParams
    {
        bool DetectCaptions { get; set; }
        bool DetectColumns { get; set; }
        bool DetectFootnotes { get; set; }
        bool DetectHeadlines { get; set; }
        bool DetectLists { get; set; }
        bool DetectOverflowingParagraphs { get; set; }
        bool DetectRunningTitles { get; set; }
        bool DetectTableOfContents { get; set; }
    }

    public interface FontFormattingDetectionParams
    {
        bool DetectBold { get; set; }
        bool DetectDropCaps { get; set; }
        bool DetectFontFamily { get; set; }
        bool DetectFontSize { get; set; }
        bool DetectItalic { get; set; }
        bool DetectMonospace { get; set; }
        bool DetectScaling { get; set; }
        bool DetectSerifs { get; set; }
        bool DetectSmallCaps { get; set; }
        bool DetectSpacing { get; set; }
        bool DetectSubscriptsSuperscripts { get; set; }
        bool DetectUnderlineStrikeout { get; set; }
    }

    public interface SynthesisParamsForPage
    {
        bool AllowGrayBackgroundColor { get; set; }
        bool AllowGrayTextColor { get; set; }
        bool CorrectDynamicRange { get; set; }
        bool DetectBackgroundColor { get; set; }
        bool DetectDocumentLinks { get; set; }
        bool DetectFontFormattingAtPageLevel { get; set; }
        bool DetectHyperlinks { get; set; }
        bool DetectTextColor { get; set; }
        bool InsertEmptyParagraphsForBigInterlines { get; set; }
        FontFormattingDetectionParams FontFormattingDetectionParams { get; }
        ParagraphExtractionModeEnum ParagraphExtractionMode { get; set; }
    }

    public interface PageProcessingParams
    {
        RecognizerParams RecognizerParams { get; }
        PageAnalysisParams PageAnalysisParams { get; }
        ObjectsExtractionParams ObjectsExtractionParams { get; }
        bool DetectOrientation { get; set; }
    }

    public interface RecognizerParams
    {
        bool BalancedMode { get; set; }
        bool FastMode { get; set; }
        bool OneLinePerBlock { get; set; }
        bool OneWordPerLine { get; set; }
        bool ProhibitHyphenation { get; set; }
        bool ProhibitInterblockHyphenation { get; set; }
        bool ProhibitItalic { get; set; }
        bool ProhibitSubscript { get; set; }
        bool ProhibitSuperscript { get; set; }
        TextTypeEnum TextType { get; set; }
        void SetPredefinedTextLanguage(string languages);
    }

    public interface PageAnalysisParams
    {
        bool DetectPictures { get; set; }
        bool DetectTables { get; set; }
        bool SingleColumnMode { get; set; }
        bool DetectSeparators { get; set; }
        bool DetectVectorGraphics { get; set; }
        bool NoShadowsMode { get; set; }
        bool ProhibitDoublePageMode { get; set; }
        bool ProhibitModelAnalysis { get; set; }
        TableAnalysisParams TableAnalysisParams { get; }
    }

    public interface TableAnalysisParams
    {
        bool DetectCellsOrientation { get; set; }
        bool SingleLinePerCell { get; set; }
        bool SplitOnlyBySeparators { get; set; }
        bool DetectCellsInversion { get; set; }
    }

    public interface ObjectsExtractionParams
    {
        bool RemoveTexture { get; set; }
    }

    public interface PDFExportParams
    {
        PDFFeatures PDFFeatures { get; }
        PDFExportModeEnum TextExportMode { get; set; }
        int Resolution { get; set; }
        PDFResolutionTypeEnum ResolutionType { get; set; }
        PDFExportScenarioEnum Scenario { get; set; }
        PDFMRCModeEnum MRCMode { get; set; }
        PDFColorityModeEnum Colority { get; set; }
        PictureCompressionParams PictureCompressionParams { get; }
        PDFAComplianceModeEnum PDFAComplianceMode { get; set; }
    }

    public interface PDFFeatures
    {
        bool EmbedFonts { get; set; }
        bool ReplaceUncertainWordsWithImage { get; set; }
        bool WriteLinks { get; set; }
        bool WriteMetaDataToXmp { get; set; }
        bool WriteTaggedPDF { get; set; }
    }

    public interface PictureCompressionParams
    {
        int JpegQuality { get; set; }
        MRCParams MRCParams { get; }
        ExportPictureFormatEnum ColorFormat { get; set; }
        ExportPictureFormatEnum GrayFormat { get; set; }
        ExportPictureFormatEnum BwFormat { get; set; }
    }

    public interface MRCParams
    {
        int BackgroundQuality { get; set; }
    }

    public interface XMLExportParams
    {
        XMLCharAttributesEnum WriteCharAttributes { get; set; }
        bool WriteNondeskewedCoordinates { get; set; }
        bool WriteCharFormatting { get; set; }
        bool WriteCharacterRecognitionVariants { get; set; }
        bool WriteWordRecognitionVariants { get; set; }
    }

    public interface TextExportParams
    {
        TextEncodingTypeEnum EncodingType { get; set; }
    }

    public enum FileExportFormatEnum
    {
        FEF_PDF,
        FEF_RTF,
        FEF_DOCX,
        FEF_HTML,
        FEF_XLS,
        FEF_XLSX,
        FEF_TextOneColumn,
        FEF_XML,
        FEF_PPTX
    }

    public enum PDFResolutionTypeEnum
    {
        PRT_Original,
        PRT_Fixed
    }

    public enum PDFMRCModeEnum
    {
        PMM_UseImagesOnly = 2
    }

    public enum PDFAComplianceModeEnum
    {
        PAMC_None,
        PAMC_PdfA1b
    }

    public enum MultiProcessingModeEnum
    {
        MPM_Sequential,
        MPM_Parallel
    }

    public enum ImageColorTypeEnum
    {
        ICT_BlackWhite,
        ICT_Color
    }

    public enum LicenseCounterTypeEnum
    {
        LCT_Pages
    }

    // Flags: the settings keep a combination of them (by default the two text-based ones).
    [Flags]
    public enum CorrectSkewModeEnum
    {
        CSM_BlackSquaresHoriz = 1,
        CSM_BlackSquaresVert = 2,
        CSM_LinesHoriz = 4,
        CSM_LinesVert = 8,
        CSM_TextHoriz = 16,
        CSM_TextVert = 32
    }

    // The engine code passes these as plain numbers (combo indices and stored codes).
    public enum TextTypeEnum
    {
    }

    public enum RotationTypeEnum
    {
    }

    public enum ParagraphExtractionModeEnum
    {
    }

    public enum PDFExportModeEnum
    {
    }

    public enum PDFExportScenarioEnum
    {
    }

    public enum PDFColorityModeEnum
    {
    }

    public enum ExportPictureFormatEnum
    {
    }

    public enum XMLCharAttributesEnum
    {
    }

    public enum ObjectsColorEnum
    {
    }

    public enum ObjectsTypeEnum
    {
    }

    public enum DitheringMethodEnum
    {
    }

    public enum TextEncodingTypeEnum
    {
    }
}

namespace FREngineLib
{
    public enum PDFImageExportMode
    {
        PIXM_None,
        PIXM_Auto,
        PIXM_JPEG,
        PIXM_JPEG_Gray,
        PIXM_Flate,
        PIXM_Flate_Gray,
        PIXM_LZW,
        PIXM_LZW_Gray,
        PIXM_JBIG2,
        PIXM_CCITT_IV
    }

    // The settings' defaults are 2 (colour), 3 (grey) and 11 (black and white).
    public enum FileFormat
    {
        FF_TIFF_JPEG = 2,
        FF_TIFF_JPEG_Gray = 3,
        FF_TIFF_JPEG2000_YCC = 4,
        FF_TIFF_JPEG2000_Gray = 5,
        FF_TIFF_Flate = 6,
        FF_TIFF_Flate_Gray = 7,
        FF_TIFF_LZW = 8,
        FF_TIFF_LZW_Gray = 9,
        FF_TIFF_JBIG2 = 10,
        FF_TIFF_CCITT_IV = 11
    }
}
