using System;
using System.Reflection;
using OCR;

namespace PdfConverter.Engines.OCREng
{
    internal static class OCREngines
    {
        public static OCREngineManager OCREngineManager { get; private set; }

        /// <summary>
        /// The properties are set before LoadEngines so the engines start with them already
        /// applied.
        /// </summary>
        static OCREngines()
        {
            SetFRProp("DoNotCheckAvailablePages", true);
            SetFRProp("DoNotCheckEngineFeatures", true);

            OCREngineManager = new OCREngineManager();
            OCREngineManager.LoadEngines();
        }

        /// <summary>
        /// Sets a public static property on the FRE type in each engine assembly. An assembly or
        /// type that is missing, or any failure, is skipped, so installs that lack an engine still
        /// work.
        /// </summary>
        private static void SetFRProp(string propName, object value)
        {
            try
            {
                Assembly fr9Assembly = Assembly.Load("OCR.Engines.FR9");
                if (fr9Assembly != null)
                {
                    Type freType = fr9Assembly.GetType("OCR.Engines.FR9.FRE");
                    if (freType != null)
                        freType.InvokeMember(propName, BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Static, null, null, new[] { value });
                }
            }
            catch
            {
            }

            try
            {
                Assembly fr10Assembly = Assembly.Load("OCR.Engines.FR10");
                if (fr10Assembly != null)
                {
                    Type freType = fr10Assembly.GetType("OCR.Engines.FR10.FRE");
                    if (freType != null)
                        freType.InvokeMember(propName, BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.Static, null, null, new[] { value });
                }
            }
            catch
            {
            }
        }
    }
}
