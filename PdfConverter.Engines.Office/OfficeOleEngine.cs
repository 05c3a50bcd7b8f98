/*
 * Converts Word, Excel, CSV, PowerPoint, Outlook message, Project and Visio files to PDF by
 * handing each file to an Office helper chosen by its extension. Convert starts a
 * single-threaded-apartment thread and returns a manual-reset event at once; the thread checks the
 * arguments, runs the helper's Startup, OpenDocument and PrintDocument in that order, and then
 * checks that the output file exists. For a top-level conversion with no error, the output is then
 * passed to the engine manager's PDF post-processing. Every failure is turned into a
 * PdfConverterEngineException, stored in ConversionErrors, copied to the parent engine if there is
 * one, and reported in the Finished event before the event handle is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NETCommon.Shell;
using System.ComponentModel;
using System.IO;
using PdfConverter.Engines;
using Microsoft.Office.Interop.Word;
using PdfNET;

namespace PdfConverter.Engines.Office
{
	/// <summary>
	/// Engine converting Office documents (Word, Excel, CSV, PowerPoint, Outlook messages, Project and Visio files) to PDF.
	/// </summary>
	[PdfConverterEngine]
	public class OfficeOleEngine : IPdfConverterEngine, IDisposable
	{
		private List<string> formats;
		/// <summary>
		/// Exposed through Settings as the base settings type; the helpers cast it to
		/// OfficeEngineSettingsBase for the printer, timeout and Word print mode, and Convert reads
		/// QuitBefore and QuitAfter from it.
		/// </summary>
		private OfficeOleEngineSetting settings;
		/// <summary>
		/// Written only by the conversion thread's finally block and cleared at the start of each
		/// conversion, unless the parent engine is this same engine.
		/// </summary>
		private ConversionErrorsCollection conversionErrors;
		private PdfConverterEngineManager engineManager;
        private bool isRunning;
        /// <summary>
        /// Only stored and returned; nothing in this class writes to it.
        /// </summary>
        private ILog conversionLog;

        #region Constructor
        /// <summary>
        /// Constructor - loads default values.
        /// </summary>
        public OfficeOleEngine()
		{
			// Lowercase extensions without dots, matched by IsInputFormatSupported;
			// CreateOfficeHelper keeps its own mapping for the same eleven extensions.
			this.formats = new List<string>(new string[]{"doc","docx","xls","xlsx", "csv","ppt","pptx","msg","mpp", "vsd","vdx"});

			IsRunning = false;
            ConversionErrors = new ConversionErrorsCollection();
			settings = new OfficeOleEngineSetting();
		}
        
		#endregion

		#region IPdfConverterEngine
		
        /// <summary>
        /// Returns conversion errors assigned with this instance.
        /// </summary>
        public ConversionErrorsCollection ConversionErrors
		{
			get { return conversionErrors; }
			private set { conversionErrors = value; }
		}

		/// <summary>
		/// Gets the current engine name.
		/// </summary>
		public string Name
		{
			get { return "OfficeOLE"; }
		}

		/// <summary>
		/// Gets the current engine description.
		/// </summary>
		public string Description
		{
			get { return "Converts Office Documents to PDF and PDF/A."; }
		}

		/// <summary>
		/// Gets or sets the engine manager owning this engine.
		/// </summary>
		public PdfConverterEngineManager EngineManager
		{
			get { return engineManager; }
			set { engineManager = value; }
		}

		/// <summary>
		/// Returns file formats supported by the current instance of the engine.
		/// </summary>
		public string[] SupportedInputFormats
		{
			// ToArray builds a new array on each call, so a caller cannot change the engine's list
			// through it.
			get { return formats.ToArray(); }
		}

		/// <summary>
		/// Gets a value indicating whether the specifed file is supported by the engine.
		/// </summary>
		/// <param name="pathOrExt">The file path or the file extension.</param>
		/// <returns>True if the specified file type is supported, False if the file is not supported.</returns>
		public bool IsInputFormatSupported(string pathOrExt)
		{
			// Everything after the last dot is kept only when the dot is past the first character.
			// "Report.DOCX" becomes "DOCX", then "docx", which is supported. ".pdf" has its dot at
			// index 0, so it is not cut, but Trim('.') still gives "pdf", which is not supported.
			// "xls" has no dot and is compared as it is.
			int idx = pathOrExt.LastIndexOf('.');
			if (idx > 0)
				pathOrExt = pathOrExt.Substring(idx + 1);
	
			return formats.Contains(pathOrExt.Trim('.').ToLower());
		}

		/// <summary>
		/// Represents the settings of the current engine.
		/// </summary>
		public PdfConverterEngineSettings Settings
		{
			get { return settings; }
		}

		/// <summary>
		/// Gets a value indicating whether the instance is running or not.
		/// </summary>
		public bool IsRunning
		{ 
			get { return isRunning; }
			private set { isRunning = value; }
		}
		
		/// <summary>
		/// Initialize the instance.
		/// </summary>
		public void Initialize()
		{
		}

		/// <summary>
		/// Performs cleanup.
		/// </summary>
		public void Done()
		{
			
		}

		/// <summary>
		/// Convert a file.
		/// </summary>
		/// <param name="sourceFilePath">The source file path.</param>
		/// <param name="destinationFilePath">The destination file path.</param>
		/// <returns>The event used to synchronize the conversion. The event is signalled when the conversion has finished.</returns>
		public System.Threading.EventWaitHandle Convert(string sourceFilePath, string destinationFilePath, IPdfConverterEngine parentEngine)
		{
			// Worked once on the calling thread, for example "Report.XLSX" gives ".XLSX", then
			// "XLSX", then "xlsx", the form CreateOfficeHelper expects.
			string ext = Path.GetExtension(sourceFilePath).Trim('.').ToLower();
			
			// Manual reset and unsignaled at first; once it is set, it stays set, so every waiter
			// is released, even one that starts waiting late.
			System.Threading.EventWaitHandle finishEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset);
			
			// All the work, including argument checks, runs on this thread. Convert therefore
			// returns before any check is made, and callers learn the outcome only from
			// ConversionErrors or the Finished event.
			System.Threading.Thread thread = new Thread( delegate()
			                                            {
			                                            	PdfConverterEngineManager.ChangeCulture("en-US");
			                                            	
			                                            	Exception err = null;
                                                            this.IsRunning = true;
                                                            // the errors tell of this conversion only; an
                                                            // attachment converted by this engine keeps them
                                                            if (parentEngine != this)
                                                            	this.ConversionErrors.Clear();
        													// Fired before validation, so every call, even one
        													// with bad arguments, produces a Started and
        													// Finished pair.
        													this.FireEngineEvent(PdfConverterEventType.Started, sourceFilePath, destinationFilePath, null);
        					                                try
        					                                {
                                                                // Runs before the argument checks, using the raw
                                                                // source path.
                                                                if (settings.QuitBefore)
                                                                {
                                                                    FileExtensionToExeName.KillExeByFileExt(sourceFilePath);
                                                                }
                                                                
                                                                // check for empty input
                                                                if (string.IsNullOrEmpty( sourceFilePath ))
                                                                    throw new ArgumentNullException("sourceFilePath");
                                                                
                                                                // check for empty input
                                                                if (string.IsNullOrEmpty( destinationFilePath ))
                                                                    throw new ArgumentNullException("destinationFilePath");
                                                                
                                                                // is the input file accesible
                                                                if (!NETCommon.Shell.FileName.SafeFileExists(sourceFilePath))
                                                                    throw new System.IO.IOException(sourceFilePath);
                                                                
                                                                // check the engine manager was set
                                                                if (null == this.EngineManager)
                                                                    throw new System.InvalidOperationException("The EngineManager was not set");
                                                                
                                                                // conversion
                                                                try {
                                                                
                                                                    // Leaving the using block disposes the helper, which
                                                                    // runs Shutdown(false): the document and application
                                                                    // are closed and released, but no process is killed.
                                                                    // This happens even when a stage throws, before the
                                                                    // catch clauses below run.
                                                                    using (IOfficeHelperApp app = this.CreateOfficeHelper(ext))
            														{
                                                                        // Each stage wraps its failure in a
                                                                        // PdfConverterEngineException with a code naming the
                                                                        // stage: "1" for setting Parent, "2" for Startup,
                                                                        // "3" for OpenDocument and "4" for PrintDocument.
                                                                        try {
                                                                            app.Parent = parentEngine;
                                                                        } catch (Exception e) {
                                                                            throw new PdfConverterEngineException("1", e);
                                                                        }   
                                                                            
            															try {
                                                                            app.Startup();    
                                                                        } catch (Exception e) {
                                                                            throw new PdfConverterEngineException("2", e);
                                                                        }
            															
            															
            															try {
                                                                            app.OpenDocument(sourceFilePath);                                                                        
                                                                        } catch(Exception e) {
                                                                            throw new PdfConverterEngineException("3", e);
                                                                        }
            															
                                                                        try {
                                                                            // The PDF/A flag comes from the manager's export
                                                                            // settings, not from this engine's settings.
                                                                            app.PrintDocument(destinationFilePath,  this.EngineManager.PdfExportSettings.PDFA);
                                                                        } catch (Exception e) {
                                                                            throw new PdfConverterEngineException("4", e);
                                                                        }
            															
            								
                                                                        // The Word helper logs and swallows its own printing
                                                                        // failures, so for Word documents this existence
                                                                        // check is what reports a print that produced
                                                                        // nothing.
                                                                        if (!FileName.SafeFileExists(destinationFilePath)) {     
                                                                            throw new Exception("The output file does not exists");
                                                                        }
            								
                                                                    }	
                                                                } catch (PdfConverterEngineException e) {
                                                                    // A staged failure is kept as it is, so its stage
                                                                    // code reaches ConversionErrors.
                                                                    err = e;
                                                                } catch (Exception e) {
                                                                    // Catches the unknown-type InvalidOperationException
                                                                    // from CreateOfficeHelper, the missing-output
                                                                    // exception, and anything thrown while the helper is
                                                                    // disposed.
                                                                    err = new PdfConverterEngineException("Unknown error. CreateOfficeHelper", e);   
                                                                }
                                                                
                                                                // postprocessing only for first level engine, and
                                                                // only for an output that was made
                                                                if (null == parentEngine && null == err) {
                                                                    
                                                                    // Both conditions must hold: with "Merged" stored as
                                                                    // true and PDFA on, post-processing gets true. With
                                                                    // PDFA off, or with no "Merged" key in the session,
                                                                    // it gets false.
                                                                    bool containsMerged = this.EngineManager.Session.ContainsKey("Merged") && ((bool)this.EngineManager.Session["Merged"]);
                                                                    
                                                                    this.EngineManager.PostProcessPdfNET(destinationFilePath, containsMerged && this.EngineManager.PdfExportSettings.PDFA, this);
                                                                }
                                                                
                                                            } catch (System.Threading.ThreadAbortException e) {
									    		            	// The runtime raises the abort again after this
									    		            	// catch, but the finally block still runs, so the
									    		            	// error is recorded and the handle is set.
									    		            	err = new PdfConverterEngineException("Operation aborted", e);
									
									    		            } catch (ArgumentException e) {
									    		            	// The ArgumentNullException from the empty-path
									    		            	// checks lands here, because it derives from
									    		            	// ArgumentException.
									    		            	err = new PdfConverterEngineException("Invalid parameters", e);
                                                            
                                                            } catch (System.IO.IOException e) {
                                                            	// Reached by the missing-source check; I/O errors
                                                            	// inside the helper stages have already been wrapped
                                                            	// and caught in the inner block.
                                                            	err = new PdfConverterEngineException("I/O error", e);
									    		            } catch (Exception e) {
									    		            	// Covers the missing EngineManager and any failure
									    		            	// in post-processing or in reading the session flag.
									    		            	err = new PdfConverterEngineException("", e);
									    		            }
                                                            finally
                                                            {
                                                                // Runs whether the conversion succeeded or not.
                                                                if (settings.QuitAfter)
                                                                {
                                                                    FileExtensionToExeName.KillExeByFileExt(sourceFilePath);
                                                                }
                                                                
                                                                if (err != null)
                                                                	this.ConversionErrors.Add(new ConversionError(err));
                                                                
                                                                // The parent receives this engine's errors only
                                                                // after this conversion's own error has been added.
                                                                if (parentEngine != null)
                                                                	parentEngine.ConversionErrors.AppendFrom(this.ConversionErrors);
                                                                
			                                                    // The error is null on success, so handlers can tell
			                                                    // the outcome from the event arguments.
			                                                    this.FireEngineEvent(PdfConverterEventType.Finished, sourceFilePath, destinationFilePath, err);
                                                                this.IsRunning = false;
																
																// Set last, so a waiter wakes after the handlers have
																// run and IsRunning is false; setting a disposed
																// handle throws and is ignored.
																try {
																	// Because IsRunning is cleared before this point, a
																	// caller released by the handle always sees the
																	// engine as not running.
																	finishEvent.Set();
																} catch {
																}
                                                            }
			                                            });
        	// The Office COM objects are created and used on this single-threaded-apartment
        	// thread.
        	thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            
            return finishEvent; 
		}
        #endregion
        
        private IOfficeHelperApp CreateOfficeHelper(string ext) 
		{
	    	// The extension arrives lowercase and without its dot. Any extension not matched here
	    	// throws, and Convert reports that as "Unknown error. CreateOfficeHelper".
	    	if (ext == "doc" || ext == "docx")
				return new WordApp(this.EngineManager, this);
            
            if (ext == "xls" || ext == "xlsx" || ext == "csv")
				return new ExcelApp(this.EngineManager, this);
            
            if (ext == "ppt" || ext == "pptx")
				return new PowerPointApp(this.EngineManager, this);
            
            if (ext == "msg")
                return new OutlookApp(this.EngineManager, this);
            
            if (ext == "mpp")
                return new ProjectApp(this.EngineManager, this);
            
            if (ext == "vsd" || ext == "vdx")
                return new VisioApp(this.EngineManager, this);
            
			throw new InvalidOperationException("Unknown document type");
		}

		#region event EngineEvent
        private EventHandler<PdfConverterEventArgs> _EngineEvent = null;

        /// <summary>
        /// Occurs when an event ocurred (conversion finished, started ...).
        /// </summary>
        public event EventHandler<PdfConverterEventArgs> EngineEvent
        {
            // Synchronized locks on the engine instance, so concurrent subscribe and unsubscribe
            // calls do not lose handlers.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            { _EngineEvent += value; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            { _EngineEvent -= value; }
        }

        private void FireEngineEvent(PdfConverterEventType type, string src, string dst, Exception ex)
        {
            PdfConverterEventArgs args = new PdfConverterEventArgs(type, src, dst, ex);

            try
            {
                // A local copy is taken so that an unsubscribe on another thread cannot make the
                // delegate null between the check and the call.
                EventHandler<PdfConverterEventArgs> handler = _EngineEvent;
                if (handler != null)
                {
                    // An exception from a handler is swallowed, so it cannot break the conversion
                    // thread's finally block; it does stop any later handlers in the chain.
                    handler(this, args);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region ConversionLog
        /// <summary>
        /// Log.
        /// </summary>
        public ILog ConversionLog
        {
            get { return conversionLog; }
            set { conversionLog = value; }
        }
        #endregion
        
        #region IDisposable Support
        public void Dispose()
        {
        }
        
		#endregion
	}
}
