// Stand-in for the Office document host component (Office.DocumentHost): DocumentPrinter opens a
// legacy Office document (doc, xls) and prints the readable text it holds to the printer named.
using System;
using System.IO;

namespace Office.DocumentHost
{
	public class DocumentPrinter : IDisposable
	{
		private string name;
		private string text;

		public void OpenDocument(string path)
		{
			text = Microsoft.Office.Core.LegacyDocument.ReadableText(path);
			name = Path.GetFileName(path);
		}

		public void PrintDocument(string printerName)
		{
			if (text == null)
				throw new InvalidOperationException("No document is open");
			EDocPort.Spooler.Print(printerName, name, text);
		}

		public void Dispose()
		{
			text = null;
		}
	}
}
