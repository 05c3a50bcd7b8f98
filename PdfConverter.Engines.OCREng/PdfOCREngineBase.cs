using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using NETCommon.Shell;
using OCR;

namespace PdfConverter.Engines.OCREng
{
    /// <summary>
    /// Shared base for the engine wrappers; each subclass only passes the name under which its
    /// engine is registered in OCREngines.OCREngineManager.
    /// </summary>
    public class PdfOCREngineBase : IPdfConverterEngine
    {
        private PdfOCREngineSettingsBase settings;

        private List<string> inputFormats;

        protected PdfOCREngineBase(string name)
        {
            Name = name;
            Description = "Recognizes and converts image documents to PDF and PDF/A.";
            ConversionErrors = new ConversionErrorsCollection();
            settings = new PdfOCREngineSettingsBase(this);
        }

        public string Name { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// Fills the cache once, on first use, with lower-cased formats so lookups ignore case. If
        /// the lookup throws, the list is left empty and is not filled again.
        /// </summary>
        private void InitInputFormats()
        {
            if (inputFormats == null)
            {
                inputFormats = new List<string>();
                foreach (string inputFormat in OCREngines.OCREngineManager[Name].Caps.GetInputFormats())
                {
                    inputFormats.Add(inputFormat.ToLowerInvariant());
                }
            }
        }

        /// <summary>
        /// Any failure in looking up the engine gives an empty array, never an exception.
        /// </summary>
        public string[] SupportedInputFormats
        {
            get
            {
                try
                {
                    InitInputFormats();
                    return inputFormats.ToArray();
                }
                catch
                {
                    return new string[] {};
                }
            }
        }

        /// <summary>
        /// Accepts a full path or a bare extension; the text after the last dot is taken, so
        /// "scan.TIF" and "tif" both match "tif". Null input or any failure returns false.
        /// </summary>
        public bool IsInputFormatSupported(string pathOrExt)
        {
            try
            {
                InitInputFormats();

                int pos = pathOrExt.LastIndexOf('.');
                if (pos >= 0)
                {
                    pathOrExt = pathOrExt.Substring(pos + 1);
                }

                return inputFormats.Contains(pathOrExt.ToLowerInvariant());
            }
            catch
            {
                return false;
            }
        }

        public bool IsRunning { get; private set; }

        public PdfConverterEngineSettings Settings
        {
            get
            {
                return settings;
            }
        }

        public PdfConverterEngineManager EngineManager { get; set; }

        public ILog ConversionLog { get; set; }

        public ConversionErrorsCollection ConversionErrors { get; private set; }

        public void Initialize()
        {
        }

        public void Done()
        {
        }

        /// <summary>
        /// Runs the job on a new thread and returns at once; the handle is set once the job ends,
        /// whether it succeeded or failed.
        /// </summary>
        public EventWaitHandle Convert(string sourceFilePath, string destinationFilePath, IPdfConverterEngine parentEngine)
        {
            var finishEvent = new ManualResetEvent(false);
            var t = new Thread(() =>
            {
                // The recognition engine is set up on this thread, so OLE is initialised here
                // first.
                Application.OleRequired();
                // Every job runs under en-US culture, whatever the caller's culture is.
                PdfConverterEngineManager.ChangeCulture("en-US");
                IsRunning = true;
                Exception err = null;
                // the errors tell of this conversion only
                ConversionErrors.Clear();
                try
                {
                    FireEngineEvent(PdfConverterEventType.Started, sourceFilePath, destinationFilePath, null);
                    // These checks throw inside the try, so callers see them as a Finished event
                    // and a logged error, never as an exception.
                    if (string.IsNullOrEmpty(sourceFilePath))
                        throw new ArgumentNullException(nameof(sourceFilePath));
                    if (!FileName.SafeFileExists(sourceFilePath))
                        throw new System.IO.IOException(sourceFilePath);
                    if (string.IsNullOrEmpty(destinationFilePath))
                        throw new ArgumentNullException(nameof(destinationFilePath));
                    if (EngineManager == null)
                        throw new InvalidOperationException("The engine manager was not set. The PDF Export Settings cannot be applied to the result document.");
                    try
                    {
                        // A new engine instance is created, initialised and terminated for each
                        // call; it takes the settings kept on the manager's engine.
                        using (OCREngine engine = OCREngines.OCREngineManager.CreateEngine(Name))
                        {
                            engine.SettingsFromXml(OCREngines.OCREngineManager[Name].SettingsToXml());
                            engine.Init();
                            try
                            {
                                try
                                {
                                    // When a parent engine is given, the file is only part of a
                                    // larger OCR job, so post-processing waits for the parent to
                                    // finish.
                                    engine.Recognize(sourceFilePath, destinationFilePath);
                                    // do not process the destination file if OCR is in progress in another engine, it will be processed after full recognition
                                    if (parentEngine == null)
                                    {
                                        // PostProcessPdfNET is non-public and looked up by name at
                                        // run time; renaming it or changing its parameters breaks
                                        // this only when it runs.
                                        EngineManager.GetType().InvokeMember("PostProcessPdfNET",
                                            System.Reflection.BindingFlags.InvokeMethod |
                                            System.Reflection.BindingFlags.NonPublic |
                                            System.Reflection.BindingFlags.Instance,
                                            null,
                                            EngineManager,
                                            new object[] { destinationFilePath, EngineManager.PdfExportSettings.PDFA, this, new object[0] });
                                    }
                                }
                                catch
                                {
                                    // Any failure in recognition or post-processing is reported as
                                    // a write error, and the outer catch then wraps it as a
                                    // recognition error.
                                    throw new OCREngineException(OCREngineError.TO_WriteError);
                                }
                            }
                            finally
                            {
                                try
                                {
                                    // Errors from Term are swallowed so they do not hide the
                                    // outcome of the recognition.
                                    engine.Term();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new OCREngineException(OCREngineError.TO_RecognitionError, e);
                    }
                }
                catch (ThreadAbortException e)
                {
                    err = new PdfConverterEngineException("Operation aborted", e);
                }
                catch (ArgumentException e)
                {
                    err = new PdfConverterEngineException("Invalid parameters", e);
                }
                catch (System.IO.IOException e)
                {
                    err = new PdfConverterEngineException("I/O error", e);
                }
                catch (OCREngineException e)
                {
                    err = new PdfConverterEngineException("OCR Error", e);
                }
                catch (Exception e)
                {
                    err = new PdfConverterEngineException("", e);
                }
                finally
                {
                    if (err != null)
                    {
                        // ConversionErrors is shared by every call on this instance, so errors
                        // from earlier jobs are kept.
                        ConversionErrors.Add(new ConversionError(err));
                    }
                    if (parentEngine != null)
                    {
                        // Passes this conversion's errors up to the parent so they are reported
                        // with the parent job.
                        parentEngine.ConversionErrors.AppendFrom(ConversionErrors);
                    }
                    FireEngineEvent(PdfConverterEventType.Finished, sourceFilePath, destinationFilePath, err);
                    // IsRunning is a single flag; with two jobs running at once, the first one to
                    // finish clears it.
                    IsRunning = false;
                    try
                    {
                        // The handle is set last, so a waiting caller resumes after the event
                        // handlers have run and IsRunning is false.
                        finishEvent.Set();
                    }
                    catch
                    {
                    }
                }
            });

            t.Start();

            return finishEvent;
        }

#region Events

        public event EventHandler<PdfConverterEventArgs> EngineEvent;

        /// <summary>
        /// Exceptions thrown by handlers are swallowed so they cannot break the conversion thread.
        /// </summary>
        internal void FireEngineEvent(PdfConverterEventType type,
                                       string src,
                                       string dst,
                                       Exception ex)
        {
            try
            {
                // Copies the delegate first so that a handler unsubscribing on another thread
                // cannot leave it null between the check and the call.
                EventHandler<PdfConverterEventArgs> handler = EngineEvent;
                if (handler != null)
                {
                    handler(this, new PdfConverterEventArgs(type, src, dst, ex));
                }
            }
            catch
            {
            }
        }

#endregion Events

        public void Dispose()
        {
        }
    }
}
