/*
 * Contract for a helper that starts an Office application, opens one file, prints it to PDF, then
 * shuts down.
 */
using System;
using NETCommon.Shell;
using System.Windows.Forms;

namespace PdfConverter.Engines.Office
{
	public interface IOfficeHelperApp: IDisposable
	{
		void Startup();
		void Shutdown(bool force);
		void OpenDocument(string filePath);
		void PrintDocument(string outputFilePath, bool pdfa);
		IPdfConverterEngine Parent { get; set;}
	}
}
