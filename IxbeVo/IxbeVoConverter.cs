using PdfConverter.Engines;
using PdfConverter.Engines.Image2Pdf;
using PdfConverter.Engines.IE;
using PdfConverter.Engines.Office;
using PdfConverter.Engines.OCREng;
using PdfConverter.Engines.PdfEng;
using PdfConverter.Engines.Zip;
using PdfNET;
using System;
using System.Collections.Generic;
using System.IO;

namespace IxbeVo
{
	/// <summary>
	/// ClassInterfaceType.None exposes only IIxbeVoConverter to COM callers, so members must be
	/// added to the interface to be callable.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ProgId("IxbeVo.IxbeVoConverter")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class IxbeVoConverter : IIxbeVoConverter
	{
		/// <summary>
		/// Loads the configuration from an XML file
		/// </summary>
		/// <param name="filePath">XML file path</param>
		/// <returns>Returns true on success, false otherwise.</returns>
		public bool LoadConfig(string filePath)
		{
			try
			{
				// A missing file returns false without touching the current settings.
				if (!NETCommon.Shell.FileName.SafeFileExists(filePath))
				{
					return false;
				}

				EngineManager.FromFile(filePath);

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Save configuration to an XML file
		/// </summary>
		/// <param name="filePath">XML file path</param>
		/// <returns>Returns true on success, false otherwise</returns>
		public bool SaveConfig(string filePath)
		{
			try
			{
				EngineManager.ToFile(filePath);

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Show configuration dialog.
		/// </summary>
		/// <param name="hwndParent">Parent window handle</param>
		/// <returns>Returns true if updated</returns>
		public bool ShowConfig(int hwndParent)
		{
			using (ConfigForm dlg = new ConfigForm(EngineManager))
			{
				// A zero handle shows the dialog without an owner window.
				if (hwndParent != 0)
				{
					// The integer handle is wrapped so Windows Forms can use it as the dialog
					// owner.
					return (dlg.ShowDialog(new ParentWnd(new IntPtr(hwndParent))) == System.Windows.Forms.DialogResult.OK);
				}
				return (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK);
			}
		}

		/// <summary>
		/// Performs conversion.
		/// </summary>
		/// <param name="srcFilePath">Source file path</param>
		/// <param name="dstFilePath">Output file path</param>
		/// <returns>Returns true on success</returns>
		public bool Convert(string srcFilePath, string dstFilePath)
		{
			LastError = "";
			List<string> errorsAndWarnings = new List<string>();

			// On failure LastError ends up as one "Error: ..." or "Warning: ..." line per entry,
			// each ending in CRLF; on success it stays empty even if warnings occurred.
			if (!_Convert(srcFilePath, dstFilePath, errorsAndWarnings))
			{
				foreach (var s in errorsAndWarnings)
				{
					LastError += s + "\r\n";
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Specify the targeted folder following the conversion failures.
		/// </summary>
		public string ErrorFolder
		{
			get
			{
				return _ErrorFolder;
			}
			set
			{
				_ErrorFolder = value;
			}
		}

		/// <summary>
		/// Last conversion error text
		/// </summary>
		public string LastError
		{
			get;
			set;
		}

		/// <summary>
		/// IxbeVo.net license unlock
		/// </summary>
		/// <param name="licenseID">License ID</param>
		/// <param name="licenseKey">License key</param>
		public void Unlock(int licenseID, string licenseKey)
		{
			// The signed ID is cast to uint, so a negative value wraps to a large unsigned number.
			License.Unlock((uint)licenseID, licenseKey);
		}

		PdfConverterEngineManager EngineManager
		{
			get;
			set;
		}

		private string _ErrorFolder { get; set; }
		private int _MaxRetries { get; set; } /* Maximum attempts to convert each document */

		public IxbeVoConverter()
		{
			_ErrorFolder = "";
			_MaxRetries = 1;
			LastError = "";
			// Initialization failures are swallowed, so EngineManager may be null and later calls
			// can throw or return false.
			try
			{
				_Init();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Configuration initialization.
		/// </summary>
		private void _Init()
		{
			EngineManager = new PdfConverterEngineManager();

			/* Office format files handling... */
			var officeOleEngine = new OfficeOleEngine();
			EngineManager.Engines.Add(officeOleEngine);

			/* All HTML & XML format files handling... */
			var ieEngine = new IEEngine();
			EngineManager.Engines.Add(ieEngine);

			/* Assure image files handling by OCR to beat incorrect image parsing... */
			var ocrEngine10 = new PdfOCRFREngine10();
			var ocrEngine9 = new PdfOCRFREngine9();
			var ocrEngineiOCR = new PdfOCRiOCREngine();
			EngineManager.Engines.Add(ocrEngine10);
			EngineManager.Engines.Add(ocrEngine9);
			EngineManager.Engines.Add(ocrEngineiOCR);

			/* Because .Net Framework API is not enough to restore images, TIF and BMP to PDF. */
			var image2PdfEngine = new Image2PdfEngine();
			EngineManager.Engines.Add(image2PdfEngine);

			/* Any PDF handling to assure of PDF/A format... */
			var pdfconvEngine = new PdfConv();
			EngineManager.Engines.Add(pdfconvEngine);

			/* Zip format files handling... */
			var zipEngine = new ZipEngine();
			EngineManager.Engines.Add(zipEngine);

			/* Bind engines to effective extensions. */
			{
				string[] arExts = new string[] { "doc", "docx", "xls", "xlsx", "ppt", "msg", "vsd", "vdx", "mpp" };
				foreach (string ext in arExts)
				{
					// An extension is only bound if not already associated, so bindings present
					// beforehand are kept.
					if (!EngineManager.Associations.Contains(ext))
					{
						EngineManager.Associations.Add(new PdfConverterEngineAssociation(ext, "OfficeOLE"));
					}
				}
			}
			{
				var arExts = new string[] { "htm", "html", "xml" };
				foreach (var ext in arExts)
				{
					if (!EngineManager.Associations.Contains(ext))
					{
						EngineManager.Associations.Add(new PdfConverterEngineAssociation(ext, "IEEngine"));
					}
				}
			}
			{
				var arExts = new string[] { "tif", "jpg", "bmp", "gif", "png" };
				foreach (var ext in arExts)
				{
					if (!EngineManager.Associations.Contains(ext))
					{
						EngineManager.Associations.Add(new PdfConverterEngineAssociation(ext, "Image2Pdf"));
					}
				}
			}
			// This extension is capitalized unlike the others; whether matching is case sensitive
			// depends on the association collection.
			foreach (string ext in new string[] { "Zip" })
			{
				if (!EngineManager.Associations.Contains(ext))
				{
					EngineManager.Associations.Add(new PdfConverterEngineAssociation(ext, "Zip"));
				}
			}
			foreach (string ext in new string[] { "pdf" })
			{
				if (!EngineManager.Associations.Contains(ext))
				{
					EngineManager.Associations.Add(new PdfConverterEngineAssociation(ext, "Pdf2pdf(a)"));
				}
			}

			// Templates get %DATE% as yyyy/MM/dd and %TIME% as HH:mm:ss, e.g. 14:05:09; each token
			// reads the clock separately.
			EngineManager.VariableSolver = (templ) =>
			{
				return templ.Replace("%DATE%", System.DateTime.Now.ToString("yyyy/MM/dd"))
							.Replace("%TIME%", System.DateTime.Now.ToString("HH:mm:ss"))
							.Replace("%WSNAME%", Environment.MachineName)
							.Replace("%NTUSER%", Environment.UserName)
							;
			};
		}
		/// <summary>
		/// Error handling initialization.
		/// </summary>
		private void _InitErrorHandling()
		{
			// Builds Documents\IxbeVo.NET\Errors and creates it if absent.
			ErrorFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			ErrorFolder = Path.Combine(ErrorFolder, "IxbeVo.NET\\Errors");
			if (!Directory.Exists(ErrorFolder))
			{
				Directory.CreateDirectory(ErrorFolder);
			}
		}

		/// <summary>
		/// Performs conversion.
		/// </summary>
		/// <param name="sourceFilePath">Source file path</param>
		/// <param name="destinationFilePath">Output file path</param>
		/// <param name="errorsAndWarnings">Occurred errors and warnings are accumulated here</param>
		/// <returns>Returns true on success</returns>
		private bool _Convert(string sourceFilePath, string destinationFilePath, List<string> errorsAndWarnings)
		{
			int retry = _MaxRetries;
			IPdfConverterEngine engine = null;
			do
			{
				// Errors are cleared before each attempt so the final report holds only the last
				// attempt's errors.
				EngineManager.ClearErrors();
				try
				{
					engine = EngineManager.ConvertToPdfSync(sourceFilePath, destinationFilePath);
				}
				catch (Exception e)
				{
					// an attempt that throws has no engine result, not the last attempt's
					engine = null;
					errorsAndWarnings.Add("Error: " + e.Message);
				}
				// Retries only while the engine reports errors; a null engine or a clean result
				// stops the loop at once.
				if (engine == null || !engine.ConversionErrors.HasErrors) break;
			}
			while (--retry > 0);
			// A null engine means either an exception was thrown, whose message is listed above, or no
			// engine was returned for the source.
			if (engine == null)
			{
				errorsAndWarnings.Add("Conversion failed. Unknown error.");
				_MoveToErrorFolder(sourceFilePath);
				return false;
			}
			foreach (IConversionError err in engine.ConversionErrors)
			{
				errorsAndWarnings.Add(string.Format("{0}: {1}", (err.IsWarning ? "Warning" : "Error"), err.Message));
			}
			if (engine.ConversionErrors.HasErrors)
			{
				_MoveToErrorFolder(sourceFilePath);
				return false;
			}
			return true;
		}

		private void _MoveToErrorFolder(string file)
		{
			try
			{
				// With no error folder set, failed sources stay where they are.
				if (string.IsNullOrEmpty(ErrorFolder)) return;
				if (!Directory.Exists(ErrorFolder)) return;

				var fn = Path.GetFileName(file);
				var dstPath = Path.Combine(ErrorFolder, fn);
				// Copy with overwrite then delete, so an existing file of the same name in the
				// error folder is replaced; if the copy throws, the source is left in place.
				File.Copy(file, dstPath, true);
				File.Delete(file);
			}
			catch { }
		}
	}
	/// <summary>
	/// Lets a raw window handle from a COM caller act as an IWin32Window owner.
	/// </summary>
	class ParentWnd : System.Windows.Forms.IWin32Window
	{
		public ParentWnd(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle
		{
			get;
			private set;
		}
	}
}
