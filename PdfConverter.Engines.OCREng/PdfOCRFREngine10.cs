namespace PdfConverter.Engines.OCREng
{
    [PdfConverterEngine]
    public class PdfOCRFREngine10 : PdfOCREngineBase
    {
        /// <summary>
        /// Must match the name the engine is registered under in the OCR engine manager.
        /// </summary>
        public PdfOCRFREngine10() : base("FREngine10")
        {
        }
    }
}
