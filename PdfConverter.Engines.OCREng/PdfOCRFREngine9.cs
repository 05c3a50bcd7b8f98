namespace PdfConverter.Engines.OCREng
{
    [PdfConverterEngine]
    public class PdfOCRFREngine9 : PdfOCREngineBase
    {
        /// <summary>
        /// Must match the name the engine is registered under in the OCR engine manager.
        /// </summary>
        public PdfOCRFREngine9() : base("FREngine9")
        {
        }
    }
}
