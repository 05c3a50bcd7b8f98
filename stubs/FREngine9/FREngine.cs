/*
 * Stands in for the interop types of the version 9 OCR SDK (namespace FREngine), with the types and
 * members that OCR.Engines.FR9 calls. The SDK itself is a licensed engine that is not here: its
 * factory (GetEngineObject, in the native stand-in fr9engine.c) grants no licence, so no IEngine
 * is ever handed out and these types only let the engine code compile.
 */
namespace FREngine
{
    public interface IEngine
    {
        License CurrentLicense { get; }
        Licenses Licenses { get; }
        PrepareImageMode CreatePrepareImageMode();
        PageProcessingParams CreatePageProcessingParams();
        StringsCollection PrepareImage(string imageFile, string outputFolder, PrepareImageMode mode, int pageIndex, object callback, ref documentInfo documentInfo);
        PDFExportParams CreatePDFExportParams();
        XMLExportParams CreateXMLExportParams();
        PDFAExportParams CreatePDFAExportParams();
        void RecognizeImageFile(string imageFile, PageProcessingParams pageProcessingParams, FileExportFormatEnum exportFormat, object exportParams, object callback, string outputFile);
        LayoutsCollection CreateLayoutsCollection();
        ImageDocumentsCollection CreateImageDocumentsCollection();
        ImageDocument OpenImage(string imageFile, documentInfo documentInfo);
        Layout CreateLayout();
        void AnalyzeAndRecognizePage(ImageDocument image, PageProcessingParams pageProcessingParams, Layout layout, documentInfo documentInfo);
        void ExportPages(FileExportFormatEnum exportFormat, string outputFile, ImageDocumentsCollection images, LayoutsCollection layouts, object exportParams, object callback);
        PlainText RecognizeImageAsPlainText(string imageFile, object pageProcessingParams, object callback);
    }

    public interface License
    {
        int RemainingUnits { get; }
        int AvailableEngineModules { get; }
        int AvailableExportFormats { get; }
    }

    public interface Licenses
    {
        int Count { get; }
    }

    public interface documentInfo
    {
    }

    public interface ImageDocument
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

    public interface LayoutsCollection
    {
        void Add(Layout layout);
        void RemoveAll();
    }

    public interface ImageDocumentsCollection
    {
        void Add(ImageDocument image);
        void RemoveAll();
    }

    public interface PrepareImageMode
    {
        bool CorrectSkew { get; set; }
        bool DiscardColorImage { get; set; }
        bool InvertImage { get; set; }
        bool MirrorImage { get; set; }
        bool RemoveGarbage { get; set; }
        bool CreatePreview { get; set; }
    }

    public interface PageProcessingParams
    {
        PageAnalysisParams PageAnalysisParams { get; }
        TableAnalysisParams TableAnalysisParams { get; }
        PageSynthesisParams PageSynthesisParams { get; }
        RecognizerParams RecognizerParams { get; }
    }

    public interface PageAnalysisParams
    {
        bool DetectInvertedImage { get; set; }
        bool DetectOrientation { get; set; }
        bool DetectPictures { get; set; }
        bool DetectTables { get; set; }
        bool RemoveTexture { get; set; }
        bool SingleColumnMode { get; set; }
    }

    public interface TableAnalysisParams
    {
        bool DetectCellsOrientation { get; set; }
        bool RectangularTables { get; set; }
        bool SingleLinePerCell { get; set; }
        bool SplitOnlyBySeparators { get; set; }
    }

    public interface PageSynthesisParams
    {
        bool CorrectDynamicRange { get; set; }
        bool DetectBackgroundColor { get; set; }
        bool DetectBold { get; set; }
        bool DetectDropCaps { get; set; }
        bool DetectFontSize { get; set; }
        bool DetectItalic { get; set; }
        bool DetectSerifs { get; set; }
        bool DetectSmallCaps { get; set; }
        bool DetectSubscriptsSuperscripts { get; set; }
        bool DetectTextColor { get; set; }
        bool DetectUnderlineStrikeout { get; set; }
        bool KeepBullets { get; set; }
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

    public interface PDFExportParams
    {
        bool EmbedFonts { get; set; }
        int Quality { get; set; }
        bool KeepTextAndBackgroundColor { get; set; }
        PDFExportModeEnum ExportMode { get; set; }
        ExportPictureFormatEnum PictureFormat { get; set; }
        int PictureResolution { get; set; }
        bool ReplaceUncertainWordsWithImage { get; set; }
        bool WriteLinks { get; set; }
    }

    public interface PDFAExportParams
    {
        int Quality { get; set; }
        PDFExportModeEnum ExportMode { get; set; }
        ExportPictureFormatEnum PictureFormat { get; set; }
        int PictureResolution { get; set; }
        bool WriteLinks { get; set; }
    }

    public interface XMLExportParams
    {
        bool WriteCharAttributes { get; set; }
        bool WriteAsciiCharAttributes { get; set; }
        bool WriteExtendedCharAttributes { get; set; }
        bool WriteNondeskewedCoordinates { get; set; }
        bool WriteCharFormatting { get; set; }
    }

    // The engine code passes these as plain numbers (format codes, combo indices).
    public enum FileExportFormatEnum
    {
    }

    public enum TextTypeEnum
    {
    }

    public enum _TextTypeEnum
    {
    }

    public enum PDFExportModeEnum
    {
    }

    public enum _PDFExportModeEnum
    {
        PEM_PICTURE_ON_TEXT = 2
    }

    public enum ExportPictureFormatEnum
    {
    }

    // 0 is kept free: the settings use it for "do not save images".
    public enum _ExportPictureFormatEnum
    {
        EPF_AUTO = 1,
        EPF_JPEG_COLOR,
        EPF_JPEG_GRAYSCALE,
        EPF_ZIP_COLOR,
        EPF_ZIP_GRAYSCALE,
        EPF_LZW_COLOR,
        EPF_LZW_GRAYSCALE,
        EPF_JBIG2_LOSSLESS,
        EPF_FAX_G4
    }
}
