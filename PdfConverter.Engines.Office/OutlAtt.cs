/*
 * Describes one Outlook attachment that has been saved to disk. It holds the temporary file path,
 * the extension (lower-cased, without the dot), the name without extension (used as its bookmark)
 * and its position in the message.
 */
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace PdfConverter.Engines.Office
{
	internal class OutlAtt
	{
		private string path;
		public string AttachmentPath
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}


		private string ext;
		public string Extension
		{
			get
			{
				return ext;
			}
			set
			{
				ext = value;
			}
		}


		private string attName;
		public string AttachmentFileName
		{
			get
			{
				return attName;
			}
			set
			{
				attName = value;
			}
		}

		private int position;
		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}


		public OutlAtt()
		{

		}
	}
}
