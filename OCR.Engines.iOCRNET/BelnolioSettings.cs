/*
 * Holds the recognition options that the engine turns into command-line arguments. Defaults are
 * compression 0, resolution 200, JPEG quality 75, resolution type 3 and depth 1. The values
 * round-trip through XML under the same element names in LoadFromXml and SaveToXml. ShowDialog
 * lets iOCRNETSettingsForm edit this object in place.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using NETCommon.DataAccess;

namespace OCR.Engines.iOCRNET {
	internal class BelnolioSettings : OCR.IOCREngineSettings2, OCR.IOCREngineSettings {
		public BelnolioSettings() {
			// A German culture (de or de-de) makes German, code 1, the default language; every
			// other culture keeps English, code 0.
			string name = System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToLower();
			if (name == "de-de" || name == "de")
			{
				this.systemLang = 1;
			}
			this.language = this.systemLang;
		}

		#region IOCREngineSettings Members

		public void LoadFromXml(System.Xml.XmlElement el) {
			if (el == null)
				throw new ArgumentNullException("el");

			// Each read passes the value the field is initialised with, except Language, which
			// passes the culture-based systemLang.
			DbxReader dr = new DbxReader(el);
			this.compression = dr.GetInt32("Compression", 0);
			this.resolution = dr.GetInt32("Resolution", 200);
            this.jpegQuality = dr.GetInt32("JpegQuality", 75);
            this.language = dr.GetInt32("Language", systemLang);
			this.resolutionType = dr.GetInt32("ResolutionType", 3);
			this.depth = dr.GetInt32("Depth", 1);
		}

		public void SaveToXml( XmlWriter writer, bool writeElement ) {
			if ( writer == null )
				throw new ArgumentNullException( "writer" );
			// With writeElement false, the six elements are written into whatever element the
			// caller already has open.
			if ( writeElement )
				writer.WriteStartElement( "iOCR-NET" );

			writer.WriteElementString( "Compression", compression.ToString() );
			writer.WriteElementString( "Resolution", resolution.ToString() );
			writer.WriteElementString( "JpegQuality", jpegQuality.ToString() );
			writer.WriteElementString( "Language", language.ToString() );
			writer.WriteElementString( "ResolutionType", resolutionType.ToString() );
			writer.WriteElementString( "Depth", depth.ToString() );

			if ( writeElement )
				writer.WriteEndElement();
		}

		/// <summary>
		/// The form writes into this object only when OK is clicked.
		/// </summary>
		public DialogResult ShowDialog( IWin32Window parent ) {
            iOCRNETSettingsForm sf = new iOCRNETSettingsForm(this);
			return sf.ShowDialog( parent );
		}

		/// <summary>
		/// Only "pdfa1b" is recognised, and it always reports false. Every other name yields null,
		/// and PutSetting ignores all writes.
		/// </summary>
		public object GetSetting( string settingName ) {
			if ( settingName == "pdfa1b" )
				return false;
			return null;
		}

		public void PutSetting( string settingName, object value ) { return; }

		#endregion
		#region Properties
		private int compression = 0;

		private int resolution = 200;

		/// <summary>
		/// Sent to the program as /lang. Codes 15 to 18 are unused, so a code is not a position in
		/// RecLang.All.
		/// </summary>
		private int language = 0;
		//    0 - English, 
		//    1 - German, 
		//    2 - French, 
		//    3 - Russian, 
		//    4 - Swedish, 
		//    5 - Spanish, 
		//    6 - Italian, 
		//    7 - Ruseng, 
		//    8 - Ukrainian, 
		//    9 - Serbian, 
		//   10 - Croatian, 
		//   11 - Polish, 
		//   12 - Danish, 
		//   13 - Portuguese, 
		//   14 - Dutch, 
		//   19 - Czech, 
		//   20 - Romanian, 
		//   21 - Hungarian, 
		//   22 - Bulgarian, 
		//   23 - Slovenian, 
		//   24 - Latvian, 
		//   25 - Lithuanian, 
		//   26 - Estonian, 
		//   27 - Turkish
        private int systemLang = 0;


		private int depth = 1;

		private int jpegQuality = 75;
		/// <summary>
		/// Type 3 blanks the resolution box in the dialog, and OK then leaves Resolution unchanged.
		/// Types 0 to 2 and the custom type store a resolution.
		/// </summary>
		private int resolutionType = 3;

		public int Compression { get { return compression; } set { compression = value; } }
		public int Resolution { get { return resolution; } set { resolution = value; } }
		public int Language { get { return language; } set { language = value; } }
		public int JpegQuality { get { return jpegQuality; } set { jpegQuality = value; } }
		public int ResolutionType { get { return resolutionType; } set { resolutionType = value; } }
		public int Depth { get { return depth; } set { depth = value; } }
		#endregion
	}
}
