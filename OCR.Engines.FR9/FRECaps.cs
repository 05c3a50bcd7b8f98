/*
 * Reports what the FR9 OCR engine can read and write, deciding once per process whether PDF input
 * and PDF/A export are available. The static constructor either assumes both when
 * FRE.DoNotCheckEngineFeatures is set, or loads the engine and tests two bit masks against its
 * current license; any exception leaves a flag false. The instance members expose fixed extension
 * lists, adding PDF to the inputs only when the license check passed, and match a file's extension
 * against those lists.
 */
using System;

namespace OCR.Engines.FR9
{
    class FRECaps:IOCREngineCaps
    {
        /// <summary>
        /// Bit masks tested against the license's AvailableEngineModules and AvailableExportFormats
        /// values; a flag is set only when every bit of its mask is present.
        /// </summary>
        const int PDFModule = 1024;
        const int PDFAExport = 2048;

        static bool canOpenPDF;
        static bool canExportPDFA;
        static FRECaps()
        {
            try
            {
                if (FRE.DoNotCheckEngineFeatures)
                {
                    canOpenPDF = true;
                    canExportPDFA = true;
                }
                else
                {
                    using (OCR.Engines.FR9.FREngine9Loader loader = new OCR.Engines.FR9.FREngine9Loader())
                    {
                        // With no current license or an empty license list, both flags keep their
                        // default false.
                        if (loader.Engine.CurrentLicense != null &&
                            loader.Engine.Licenses.Count > 0)
                        {
                            // Each check has its own try, so a failure reading the modules does
                            // not stop the export check.
                            try
                            {
                                canOpenPDF = ((loader.Engine.CurrentLicense.AvailableEngineModules & PDFModule) == PDFModule);
                            }
                            catch { }

                            try
                            {
                                canExportPDFA = ((loader.Engine.CurrentLicense.AvailableExportFormats & PDFAExport) == PDFAExport);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
        }

        public static bool CanOpenPDF
        {
            get { return canOpenPDF; }
        }

        public static bool CanExportPDFA
        {
            get { return canExportPDFA; }
        }

        #region IOCREngineCaps Members

        public string[] GetInputFormats()
        {
            if (canOpenPDF)
            {
                return new string[] { "PDF", "TIF", "TIFF", "PNG", "JPG", "BMP", "GIF", "PCX", "DCX" };
            }
            else
                return new string[] { "TIF", "TIFF", "PNG", "JPG", "BMP", "GIF", "PCX", "DCX" };
        }

        public string[] GetOutputFormats()
        {
            return new string[] { "PDF", "DOC", "RTF", "XLS", "TXT", "HTM", "XML" };
        }

        public bool CanRecognizeToText
        {
            get { return true; }
        }

        /// <summary>
        /// Uppercases the extension without its dot and compares it exactly with GetInputFormats:
        /// "scan.Tif" gives "TIF" and true, and a path with no extension gives an empty string and
        /// false. PDF matches only when canOpenPDF is set.
        /// </summary>
        public bool IsInputFormatSupported(string filePath)
        {
            string ext = System.IO.Path.GetExtension(filePath).TrimStart(new char[] { '.' }).ToUpperInvariant();
            foreach (string f in GetInputFormats())
            {
                if (f == ext) return true;
            }
            return false;
        }

        public bool IsOutputFormatSupported(string filePath)
        {
            // Same matching against the fixed output list, which depends on neither license flag.
            string ext = System.IO.Path.GetExtension(filePath).TrimStart(new char[] { '.' }).ToUpper();
            foreach (string f in GetOutputFormats())
            {
                if (f == ext) return true;
            }
            return false;
        }

        public bool CanReportAvailablePages
        {
            get { return true; }
        }

        #endregion
    }
}
