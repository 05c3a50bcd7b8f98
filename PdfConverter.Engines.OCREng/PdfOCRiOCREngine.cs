namespace PdfConverter.Engines.OCREng
{
    [PdfConverterEngine]
    public class PdfOCRiOCREngine : PdfOCREngineBase
    {
        /// <summary>
        /// Must match the name the engine is registered under in the OCR engine manager.
        /// </summary>
        public PdfOCRiOCREngine() : base("iOCR")
        {
        }
    }
}
