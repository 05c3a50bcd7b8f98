/*
 * Declares TIFF and JPEG as the only inputs and PDF as the only output. It checks a path against
 * these lists by its extension, ignoring case, so scan.tif and SCAN.TIF both match while a path
 * with no extension never does.
 */
using System;

namespace OCR.Engines.iOCRNET {
	internal class BelnolioCaps : OCR.IOCREngineCaps {
		public string[] GetInputFormats() {
			return new string[] { "TIF", "TIFF", "JPG", "JPEG" };
		}

		public string[] GetOutputFormats() {
			return new string[] { "PDF" };
		}

		public bool CanRecognizeToText { get { return false; } }
		public bool IsInputFmtSupported( string filePath ) {
			string fileExt = System.IO.Path.GetExtension( filePath ).TrimStart( '.' ).ToUpperInvariant();
			foreach ( string str in GetInputFormats() ) {
				if ( str.ToUpper() == fileExt )
					return true;
			}
			return false;
		}

		public bool IsOutputFmtSupported( string filePath ) {
			string fileExt = System.IO.Path.GetExtension( filePath ).TrimStart( '.' ).ToUpper();
			foreach ( string str in GetOutputFormats() ) {
				if ( str.ToUpper() == fileExt )
					return true;
			}
			return false;
		}

		public bool CanReportAvailablePages {
			get { return false; }
		}
	}
}
