using System;
using System.Collections.Generic;

namespace PdfConverter.Engines.IE
{
	using System.Threading;
	using System.Runtime.InteropServices;
	using NETCommon.Shell;
	using eDocNET;

	using System.IO;

	/// <summary>
	/// Engine converting HTML pages and XML files to PDF: Internet Explorer loads the file and
	/// prints it to the eDocPrint printer.
	/// </summary>
	[PdfConverterEngine]
	public class IEEngine : IPdfConverterEngine, IDisposable
	{
		private List<string> formats;
		private IEEngineSettings settings;
		private ConversionErrorsCollection conversionErrors;
		private PdfConverterEngineManager engineManager;
		private bool isRunning;
		private ILog conversionLog;

		public IEEngine()
		{
			formats = new List<string>(new string[] { "htm", "html", "xml" });
			ConversionErrors = new ConversionErrorsCollection();

			IsRunning = false;
			settings = new IEEngineSettings();
		}

		#region IPdfConverterEngine Members

		#region Read-only properties
		public ConversionErrorsCollection ConversionErrors
		{
			get { return conversionErrors; }
			private set { conversionErrors = value; }
		}

		public string Name
		{
			get
			{
				return "IEEngine";
			}
		}

		public string Description
		{
			get
			{
				return "Converts HTML and XML files to PDF and PDF/A";
			}
		}

		public string[] SupportedInputFormats
		{
			get { return formats.ToArray(); }
		}
		#endregion

		public PdfConverterEngineManager EngineManager
		{
			get
			{
				return engineManager;
			}
			set
			{
				engineManager = value;
			}
		}

		public bool IsInputFormatSupported(string pathOrExt)
		{
			int i = pathOrExt.LastIndexOf('.');
			if (i > 0) pathOrExt = pathOrExt.Substring(i + 1);
			return formats.Contains(pathOrExt.Trim().Trim('.').ToLower());
		}

		public PdfConverterEngineSettings Settings
		{
			get
			{
				return settings;
			}
		}

		public void Initialize()
		{
			// Nothing to do
		}

		public void Done()
		{
			// Nothing to do
		}

		/// <summary>
		/// Returns at once. The returned handle is set after the worker thread has reported
		/// Finished, whether the conversion succeeded or failed.
		/// </summary>
		public EventWaitHandle Convert(string sourceFilePath, string destinationFilePath, IPdfConverterEngine parentEngine)
		{
			Thread t;
			EventWaitHandle finishEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
			t = new Thread(delegate()
			{
				PdfConverterEngineManager.ChangeCulture("en-US");
				IsRunning = true;
				FireEngineEvent(PdfConverterEventType.Started, sourceFilePath, destinationFilePath, null);
				Exception ex = null;
				// the errors tell of this conversion only
				ConversionErrors.Clear();
				try
				{
					// Check inputs
					if (string.IsNullOrEmpty(sourceFilePath)) throw new ArgumentNullException("sourceFilePath");
					if (string.IsNullOrEmpty(destinationFilePath)) throw new ArgumentNullException("destinationFilePath");
					if (!FileName.SafeFileExists(sourceFilePath)) throw new IOException(sourceFilePath);
					if (EngineManager == null) throw new InvalidOperationException("The EngineManager property was not specified.");

					// Prepare eDocPrint; it becomes the default printer, which Internet Explorer
					// prints to
					using (Printer prt = new Printer(settings.eDocPrinter))
					{
						prt.Initialize(destinationFilePath, EngineManager.PdfExportSettings.PDFA);

						// Now load the page and print it
						SHDocVw.InternetExplorer ie = new SHDocVw.InternetExplorerClass();
						try
						{
							object missing = Type.Missing;
							ie.Visible = false;
							ie.Silent = true;
							ie.Navigate(Path.GetFullPath(sourceFilePath), ref missing, ref missing, ref missing, ref missing);
							WaitForPage(ie, settings.PrintingTimeout * 1000);

							ie.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref missing, ref missing);

							// wait for the printing to finish
							prt.WaitForEnd(settings.PrintingTimeout * 1000);
						}
						finally
						{
							try
							{
								ie.Quit();
								Marshal.ReleaseComObject(ie);
							}
							catch { }
						}
					}
					// (disposing the printer restored its settings)

					if (parentEngine == null)
					{
						EngineManager.PostProcessPdfNET(destinationFilePath, false, this);
					}
				}
				catch (ThreadAbortException taex)
				{
					// The conversion thread was aborted
					ex = new PdfConverterEngineException("Operation aborted", taex);
				}
				catch (ArgumentException aex)
				{
					// A invalid parameter was specified
					ex = new PdfConverterEngineException("Invalid parameters", aex);
				}
				catch (IOException ioex)
				{
					// An I/O error occurred during conversion
					ex = new PdfConverterEngineException("I/O error", ioex);
				}
				catch (Exception rex)
				{
					ex = new PdfConverterEngineException("", rex);
				}
				finally
				{
					if (ex != null)
						ConversionErrors.Add(new ConversionError(ex));

					// Errors are copied into the parent engine's collection so they are reported
					// by the top-level engine.
					if (parentEngine != null)
						parentEngine.ConversionErrors.AppendFrom(ConversionErrors);
					FireEngineEvent(PdfConverterEventType.Finished, sourceFilePath, destinationFilePath, ex);
					IsRunning = false;
					// Signal that we are done
					try
					{
						finishEvent.Set();
					}
					catch { }
				}
			});
			// Internet Explorer is driven through COM from this thread.
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			return finishEvent;
		}

		/// <summary>
		/// Waits until Internet Explorer has loaded the page.
		/// </summary>
		private static void WaitForPage(SHDocVw.InternetExplorer ie, int timeout)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeout);
			while (ie.Busy || ie.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
			{
				if (DateTime.Now > end)
					throw new TimeoutException("Operation timeout(load page)");
				Thread.Sleep(100);
			}
		}

		public event EventHandler<PdfConverterEventArgs> EngineEvent;

		private void FireEngineEvent(PdfConverterEventType type, string sourceFilePath, string destinationFilePath, Exception ex)
		{
			PdfConverterEventArgs args;
			args = new PdfConverterEventArgs(type, sourceFilePath, destinationFilePath, ex);
			try
			{
				EventHandler<PdfConverterEventArgs> evHandler = EngineEvent;
				if (evHandler != null) evHandler(this, args);
			}
			catch { }
		}

		#region Conversion flags
		public bool IsRunning
		{
			get { return isRunning; }
			private set { isRunning = value; }
		}

		public ILog ConversionLog
		{
			get { return conversionLog; }
			set { conversionLog = value; }
		}
		#endregion
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}
