/*
 * Reports which file formats the OCR engine can read and write. CheckCaps fills two static flags
 * once: both become true when engine feature checks are turned off, otherwise an engine is loaded
 * and two bits of its current licence are tested. Any exception leaves a flag at its value so far,
 * which starts as false. GetInputFormats and IsInputFormatSupported read these flags, so PDF input
 * is offered only after CheckCaps has run and found the PDF module.
 */
using System;


namespace OCR.Engines.FR10
{	
	#region FRECaps

	internal class FRECaps : IOCREngineCaps
	{
		private const int PDFModule = 1024;	// See FREngine.idl
		private const int PDFAExport = 2048;	// See FREngine.idl

		private static bool canOpenPDF = false;
		private static bool canExportPDFA = false;

		internal static void CheckCaps()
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
					using (FREngine10Loader engLoader = new FREngine10Loader())
					{				
						// A current licence and at least one licence are both required; otherwise
						// both flags keep their values.
						if (engLoader.Engine.CurrentLicense != null && engLoader.Engine.Licenses.Count>0)
						{
							try
							{							
								// Bit test against the mask: modules 1028 (1024 | 4) gives 1028 &
								// 1024 = 1024, so true; modules 4 gives 0, so false.
								canOpenPDF = (engLoader.Engine.CurrentLicense.AvailableEngineModules & PDFModule) == PDFModule;
							}
							catch {}
							try
							{							
								canExportPDFA    = (engLoader.Engine.CurrentLicense.AvailableExportFormats & PDFAExport) == PDFAExport;
							}
							catch {}
						}
					}
				}
			}
			catch {}
		}

		public static bool CanOpenPDF
		{
			get
			{
				return canOpenPDF;
			}
		}

		public static bool CanExportPDFA
		{
			get
			{
				return canExportPDFA;
			}
		}


		#region IOCREngineCaps Members

        public string[] GetInputFormats()
		{
			if (canOpenPDF)
			{
                return new string[] {"PDF", "TIF", "TIFF", "PNG", "JPG", "JPEG", "BMP", "GIF", "PCX", "DCX", "JP2", "JPC", "DJV", "DJVU", "WDP"};
			}
			else
			{
                return new string[] { "TIF", "TIFF", "PNG", "JPG", "JPEG", "BMP", "GIF", "PCX", "DCX", "JP2", "JPC", "DJV", "DJVU", "WDP" };
			}
		}

		public string[] GetOutputFormats()
		{
			return new string[] {"PDF", "DOC", "DOCX", "RTF", "XLS", "XLSX", "TXT", "HTM", "HTML", "XML", "PPT"};
		}

		public bool CanRecognizeToText
		{
			get
			{
				return true;
			}
		}

		public bool IsInputFormatSupported(string filePath)
		{
			string ext = System.IO.Path.GetExtension(filePath).TrimStart('.').ToUpperInvariant();
			foreach (string f in GetInputFormats())
			{
				if (f == ext)
					return true;
			}
			return false;
		}

		public bool IsOutputFormatSupported(string filePath)
		{
			string ext = System.IO.Path.GetExtension(filePath).TrimStart('.').ToUpper();
			foreach (string f in GetOutputFormats())
			{
				if (f == ext)
					return true;
			}
			return false;			
		}

		public bool CanReportAvailablePages
		{
			get
			{
				return true;
			}
		}

		#endregion
	}	
	#endregion

}
