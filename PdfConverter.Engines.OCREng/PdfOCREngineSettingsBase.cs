using System.Windows.Forms;
using System.Xml;

namespace PdfConverter.Engines.OCREng
{
    /// <summary>
    /// Settings are held by the OCR engine manager under the engine's name; this class only passes
    /// XML to it and provides its settings panel.
    /// </summary>
    internal class PdfOCREngineSettingsBase : PdfConverterEngineSettings
    {
        public PdfOCREngineBase Base { get; private set; }

        private OCREngineSettingsControl control;

        public override void ReadFromXml(XmlElement el)
        {
            OCREngines.OCREngineManager[Base.Name].Settings.LoadFromXml(el);
        }

        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            OCREngines.OCREngineManager[Base.Name].Settings.SaveToXml(writer, writeElement);
        }

        public override void Reset()
        {
        }

        public override Control Control
        {
            get
            {
                return control;
            }
        }

        public PdfOCREngineSettingsBase(PdfOCREngineBase engine)
        {
            Base = engine;
            // The panel is built once, when the settings are created, which happens when the
            // engine is constructed.
            control = new OCREngineSettingsControl(OCREngines.OCREngineManager[engine.Name]);
        }
    }
}
