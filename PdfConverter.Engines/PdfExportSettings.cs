using System.Xml;
using NETCommon;

namespace PdfConverter.Engines
{
	/// <summary>
	/// How the engines write the PDF documents.
	/// </summary>
	public class PdfExportSettings : XmlDataObject
	{
		/// <summary>
		/// Gets or sets whether the documents are made PDF/A (PDF/A-1b).
		/// </summary>
		public bool PDFA { get; set; }

		public override void ReadFromXml(XmlElement el)
		{
			ElementRW erw = new ElementRW(el);
			PDFA = erw.GetBool("PDFA", false);
		}

		public override void WriteToXml(XmlWriter writer, bool writeElement)
		{
			using (ElementRW erw = new ElementRW(writer, writeElement ? "PdfExportSettings" : ""))
			{
				erw.WriteBool("PDFA", PDFA);
			}
		}
	}
}
