/*
 * Wraps one engine manager and turns a conversion into a success or failure result plus a list of
 * readable messages. The constructor runs Init to register the engines, map file extensions to
 * engine names and install a placeholder solver for strings. Convert retries attempts that report
 * errors, up to MaxRetries times in total. It moves a source that still fails into ErrorFolder,
 * but only when InitErrorHandling has set that folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using PdfConverter.Engines;

using PdfConverter.Engines.OCREng;
using PdfConverter.Engines.PdfEng;
using PdfConverter.Engines.Office;
using PdfConverter.Engines.IE;
using PdfConverter.Engines.Image2Pdf;
using PdfConverter.Engines.Zip;


namespace Sample
{
	public class Office2PdfConverter
	{
		/// <summary>
		/// Obtains a reference to the engine manager that is used by this Office2PdfConverter
		/// </summary>
		public PdfConverterEngineManager EngineManager { get; private set; }

		/// <summary>
		/// Max convertion attempts
		/// </summary>
		public int MaxRetries { get; set; }

		/// <summary>
		/// Error folder to save the failed files
		/// </summary>
		public string ErrorFolder { get; set; }

		/// <summary>
		/// Initializes the instance of Office2PdfConverter
		/// </summary>
		public void Init()
		{
			// Defaults give a single attempt and leave failed files in place, because
			// MoveToErrorFolder does nothing while ErrorFolder is empty.
			MaxRetries = 0;
			ErrorFolder = "";

			// A new manager is built on every call, so calling Init again discards engines and any
			// settings loaded into the previous one.
			EngineManager = new PdfConverterEngineManager();

			//create the engine instances and pass them to the engine manager
			OfficeOleEngine engineOffice = new OfficeOleEngine();
			EngineManager.Engines.Add(engineOffice);

			IEEngine engineIE = new IEEngine();
			EngineManager.Engines.Add(engineIE);

			PdfOCRFREngine10 engineOCR10 = new PdfOCRFREngine10();
			PdfOCRFREngine9 engineOCR9 = new PdfOCRFREngine9();
			PdfOCRiOCREngine engineiOCR = new PdfOCRiOCREngine();
			EngineManager.Engines.Add(engineOCR10);
			EngineManager.Engines.Add(engineOCR9);
			EngineManager.Engines.Add(engineiOCR);

			Image2PdfEngine engineImage = new Image2PdfEngine();
			EngineManager.Engines.Add(engineImage);

			PdfConv enginePdf = new PdfConv();
			EngineManager.Engines.Add(enginePdf);

			ZipEngine engineZip = new ZipEngine();
			EngineManager.Engines.Add(engineZip);

			//Assign the engines to handle file types
			foreach (var type in new string[] { "doc", "docx", "xls", "xlsx", "ppt", "msg", "vsd", "vdx", "mpp" })
				if (!EngineManager.Associations.Contains(type))
					EngineManager.Associations.Add(new PdfConverterEngineAssociation(type, "OfficeOLE"));
			foreach (var type in new string[] { "htm", "html", "xml" })
				if (!EngineManager.Associations.Contains(type))
					EngineManager.Associations.Add(new PdfConverterEngineAssociation(type, "IEEngine"));
			foreach (var type in new string[] { "tif", "jpg", "bmp", "gif", "png" })
				if (!EngineManager.Associations.Contains(type))
					EngineManager.Associations.Add(new PdfConverterEngineAssociation(type, "Image2Pdf"));
			foreach (var type in new string[] { "Zip" })
				if (!EngineManager.Associations.Contains(type))
					EngineManager.Associations.Add(new PdfConverterEngineAssociation(type, "Zip"));
			foreach (var type in new string[] { "pdf" })
				if (!EngineManager.Associations.Contains(type))
					EngineManager.Associations.Add(new PdfConverterEngineAssociation(type, "Pdf2pdf(a)"));
			//Create a variable solver for variables in strings
			EngineManager.VariableSolver = templ => templ.Replace("%DATE%", System.DateTime.Now.ToString("yyyy/MM/dd")).
					Replace("%TIME%", System.DateTime.Now.ToString("HH:mm:ss")).
					Replace("%WSNAME%", System.Environment.MachineName).
					Replace("%NTUSER%", System.Environment.UserName);
		}
		public Office2PdfConverter()
		{
			Init();
		}

		/// <summary>
		/// Chains to this(), so Init runs first and InitErrorHandling then overrides MaxRetries and
		/// ErrorFolder.
		/// </summary>
		public Office2PdfConverter(bool errorHandling)
			: this()
		{
			if (errorHandling)
				InitErrorHandling();
		}

		/// <summary>
		/// Initializes the client to handle errors or move the documents with errors in a given folder
		/// </summary>
		public void InitErrorHandling()
		{
			ErrorFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			// Both nested folders under Documents are created if they are missing.
			ErrorFolder = Path.Combine(ErrorFolder, @"IxbeVo.NET\Errors");
			if (!Directory.Exists(ErrorFolder))
				Directory.CreateDirectory(ErrorFolder);
			MaxRetries = 2;
		}

		/// <summary>
		/// Returns false when no engine result came back or errors remain after the last attempt,
		/// and true otherwise, with warnings still counting as success.
		/// </summary>
		public bool Convert(string sourceFilePath, string destinationFilePath, List<string> errorsAndWarnings)
		{
			// The loop always runs once. With MaxRetries 2, --retries gives 1, which allows a
			// second attempt, and then 0, which stops. With 0 it gives -1, so there is a single
			// attempt.
			int retries = MaxRetries;
			IPdfConverterEngine engineUsed = null;
			do
			{
				// Errors are cleared before each attempt so the check below sees only that
				// attempt's result.
				EngineManager.ClearErrors();
				try
				{
					engineUsed = EngineManager.ConvertToPdfSync(sourceFilePath, destinationFilePath);
				}
				catch (Exception ex)
				{
					// an attempt that throws has no engine result, not the last attempt's
					engineUsed = null;
					MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
				}
				// Retries happen only when an engine ran and reported errors. A null engine or a
				// clean result ends the loop.
				if (engineUsed == null || engineUsed.ConversionErrors.HasErrors == false)
					break;
			} while (--retries > 0); // try again...
			if (engineUsed == null)
			{
				errorsAndWarnings.Add("Conversion failed. Unknown error.");
				MoveToErrorFolder(sourceFilePath); //move this file to the errors subfolder
				return false;
			}
			foreach (IConversionError error in engineUsed.ConversionErrors)
			{
				// Each entry becomes "Warning: <message>" or "Error: <message>".
				errorsAndWarnings.Add(
					string.Format("{0}: {1}", error.IsWarning ? "Warning" : "Error", error.Message));
			}
			if (engineUsed.ConversionErrors.HasErrors)
			{
				MoveToErrorFolder(sourceFilePath);
				return false;
			}
			return true;
		}
		private void MoveToErrorFolder(string file)
		{
			try
			{
				if (string.IsNullOrEmpty(ErrorFolder))
					return;
				if (!Directory.Exists(ErrorFolder))
					return;
				string filename = Path.GetFileName(file);
				string destfile = Path.Combine(ErrorFolder, filename);
				// The copy overwrites a file of the same name in ErrorFolder, and the source is
				// deleted only after the copy succeeds. Any failure is ignored and leaves the
				// source where it was.
				File.Copy(file, destfile, true);
				File.Delete(file);
			}
			catch { }
		}

	}
}
