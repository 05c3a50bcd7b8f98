/*
 * Converts a document to PDF by opening it in an Office document host and printing it to an
 * eDocPrint printer, on a new STA thread for each call. Convert returns a manual-reset event at
 * once, and the thread then does the work: it checks inputs, may kill the matching Office process,
 * prints and waits, and post-processes the PDF for a top-level run. Errors are gathered in
 * ConversionErrors and passed to a parent engine when one is given, with Started and Finished
 * events around the run.
 */
using System;
using System.Collections.Generic;

namespace PdfConverter.Engines.Office
{
	using System.Threading;
	using NETCommon.Shell;
	using eDocNET;
	
	using System.IO;

	[PdfConverterEngine]
	public class OfficeHostEngine : IPdfConverterEngine, IDisposable
	{
		private List<string> formats;
		private global::Office.DocumentHost.DocumentPrinter documentPrinter;
		private OfficeHostEngineSettings settings;
		private ConversionErrorsCollection conversionErrors;
		private PdfConverterEngineManager engineManager;
		private bool isRunning;
		private ILog conversionLog;

		public OfficeHostEngine()
		{
			formats = new List<string>(new string[] { "doc", "xls" });
			ConversionErrors = new ConversionErrorsCollection();

			IsRunning = false;
			settings = new OfficeHostEngineSettings();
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
				return "OfficeHost";
			}
		}

		public string Description
		{
			get
			{
				return "Converts Office documents to PDF and PDF/A";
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
			// For "report.DOC", i is 6, which leaves "DOC", and that lowers to "doc" and matches.
			// For ".doc", i is 0, so nothing is cut and Trim('.') drops the dot. A name with no
			// dot is compared whole.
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

		private void AppendLog(ILogEntry entry)
		{
			if (ConversionLog != null)
				ConversionLog.Write(entry);
		}

		public EventWaitHandle Convert(string sourceFilePath, string destinationFilePath, IPdfConverterEngine parentEngine)
		{
			Thread t;
			// Manual reset keeps the event signaled after the run, so a caller that starts waiting
			// late still returns at once.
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
					// ArgumentNullException derives from ArgumentException and is reported as
					// "Invalid parameters". FileNotFoundException derives from IOException and is
					// reported as "I/O error".
					if (string.IsNullOrEmpty(destinationFilePath)) throw new ArgumentNullException("destinationFilePath");
					if (!FileName.SafeFileExists(sourceFilePath)) throw new FileNotFoundException(sourceFilePath);
					if (EngineManager == null) throw new InvalidOperationException("The EngineManager property was not specified.");
					// check whether we should kill Office before starting the conversion
                    if (settings.QuitBefore)
                    {
                        // The process is chosen from the source file's extension, so a type
                        // missing from that table kills nothing.
                        FileExtensionToExeName.KillExeByFileExt(sourceFilePath);
                    }

					// Prepare eDocPrint
					using (Printer prt = new Printer(settings.eDocPrinter))
					{
						prt.Initialize(destinationFilePath, EngineManager.PdfExportSettings.PDFA);

						// Now print the file
						using (documentPrinter = new global::Office.DocumentHost.DocumentPrinter())
						{
							documentPrinter.OpenDocument(sourceFilePath);
							// After printing, the wait takes PrintingTimeout in seconds times
							// 1000; for example, the default 300 gives 300000 ms.
							documentPrinter.PrintDocument(prt.PrinterName);

							// wait for the printing to finish
							prt.WaitForEnd(settings.PrintingTimeout * 1000);
						}
						
						// close eDocPrint
						if (parentEngine == null)
						{
							// Only a run with no parent engine post-processes the PDF; a nested
							// run skips this step and hands its errors up in the finally.
							EngineManager.PostProcessPdfNET(destinationFilePath, false, this);
						}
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
					// Any other failure, such as the InvalidOperationException for a missing
					// EngineManager, is wrapped with an empty message.
					ex = new PdfConverterEngineException("", rex);
				}
                finally
                {
                    // This runs whether the conversion failed or not, and before Finished is
                    // raised.
                    if (settings.QuitAfter)
                    {
                        FileExtensionToExeName.KillExeByFileExt(sourceFilePath);
                    }

					if (ex != null)
						ConversionErrors.Add(new ConversionError(ex));
					
					// The errors are appended to the parent's collection rather than replacing it,
					// so one parent gathers the errors of several nested runs.
					if (parentEngine != null)
						parentEngine.ConversionErrors.AppendFrom(ConversionErrors);
					FireEngineEvent(PdfConverterEventType.Finished, sourceFilePath, destinationFilePath, ex);
					// Set the IsRunning to false
					IsRunning = false;
					// Signal that we are done
					try
					{
						// Set comes last, so a waiter sees the event's results and IsRunning
						// false.
						finishEvent.Set();
					}
					catch { }
                }
			});
			// SetApartmentState must come before Start; opening, printing and waiting all run on
			// this STA thread.
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			return finishEvent;
		}

		public event EventHandler<PdfConverterEventArgs> EngineEvent;

		private void FireEngineEvent(PdfConverterEventType type, string sourceFilePath, string destinationFilePath, Exception ex)
		{
			PdfConverterEventArgs args;
			args = new PdfConverterEventArgs(type, sourceFilePath, destinationFilePath, ex);
			try
			{
				// Copying the delegate first stops a handler removed on another thread from
				// nulling it between the check and the call. Handler exceptions are swallowed so
				// that the finally still reaches IsRunning = false and Set.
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
