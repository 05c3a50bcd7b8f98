using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NETCommon.Shell;
using PdfNET;

namespace PdfConverter.Engines.Image2Pdf
{
  /// <summary>
  /// Engine for converting images to PDF and PDF/A.
  /// </summary>
  [PdfConverterEngine]
  public class Image2PdfEngine : IPdfConverterEngine, IDisposable
  {
    #region Supported input formats

    /// <summary>
    /// Entries are lower case without dots, matching the normalization in IsInputFormatSupported.
    /// "jpeg" is not listed, so ".jpeg" files are rejected.
    /// </summary>
    private List<string> formats = new List<string>(new[] { "tif", "tiff", "jpg", "bmp", "gif", "png" });

    /// <summary>
    /// Gets an array of supported input formats.
    /// </summary>
    public string[] SupportedInputFormats
    {
      // Returns a copy, so callers cannot change the internal list.
      get { return formats.ToArray(); }
    }

    /// <summary>
    /// Determines if a given extension is supported by this engine.
    /// </summary>
    /// <param name="pathOrExt">File extension without a leading dot or path to the file.</param>
    /// <returns>true if input format is supported, false otherwise.</returns>
    public bool IsInputFormatSupported(string pathOrExt)
    {
      // find the last dot .
      int lastDotPos = pathOrExt.LastIndexOf('.');

      // if the path let's strip it away
      if (lastDotPos >= 0)
        pathOrExt = pathOrExt.Substring(lastDotPos + 1);

      // remove remaining dots
      pathOrExt = pathOrExt.Trim(new[] { '.' }).ToLower();

      // see if it's in the list
      return formats.Contains(pathOrExt);
    }

    #endregion

    #region Engine properties

    /// <summary>
    /// Gets the conversion errors of the most recent conversion.
    /// </summary>
    public ConversionErrorsCollection ConversionErrors { get; private set; }

    /// <summary>
    /// Gets the name of the engine.
    /// </summary>
    public string Name
    {
      get { return "Image2Pdf"; }
    }

    /// <summary>
    /// Gets the description of this engine.
    /// </summary>
    public string Description
    {
      get { return "Converts image documents to PDF and PDF/A."; }
    }

    /// <summary>
    /// Indicates if this engine is running.
    /// </summary>
    public bool IsRunning
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the engine settings.
    /// </summary>
    public PdfConverterEngineSettings Settings
    {
      // This engine exposes no settings of its own.
      get { return null; }
    }

    /// <summary>
    /// Gets or sets the reference to the parent Engine Manager.
    /// </summary>
    public PdfConverterEngineManager EngineManager { get; set; }

    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public Image2PdfEngine()
    {
      // init data
      ConversionErrors = new ConversionErrorsCollection();
    }

    /// <summary>
    /// Init the Engine.
    /// </summary>
    /// <remarks>
    /// This method is called exactly once after construction.
    /// </remarks>
    public void Initialize()
    {
    }

    /// <summary>
    /// Clean up the engine.
    /// </summary>
    /// <remarks>
    /// This method is called right before destruction. 
    /// If Initialize was called, this one is guaranteed to be called as well.
    /// </remarks>
    public void Done()
    {
    }

    /// <summary>
    /// Converts supplied file into another format.
    /// </summary>
    /// <param name="sourceFilePath">Source file.</param>
    /// <param name="destinationFilePath">Destination file.</param>
    /// <param name="parentEngine">Instance of an engine instantiated by the caller.</param>
    /// <returns>An event that will be signaled when conversion completes.</returns>
    public EventWaitHandle Convert(string sourceFilePath, string destinationFilePath, IPdfConverterEngine parentEngine)
    {
      // Manual reset keeps the handle signaled after completion, so a caller that starts waiting
      // late still returns at once. The caller owns the handle and its disposal.
      EventWaitHandle finishEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

      // start a working thread
      Thread workerThread = new Thread(() =>
      {
        // Ensure US culture
        PdfConverterEngineManager.ChangeCulture("en-US");

        // it's running now
        IsRunning = true;

        Exception caughtException = null;
        // the errors tell of this conversion only
        ConversionErrors.Clear();
        try
        {
          // event first
          FireEngineEvent(PdfConverterEventType.Started, sourceFilePath, destinationFilePath, null);

          // check
          if (string.IsNullOrEmpty(sourceFilePath))
            throw new ArgumentNullException("sourceFilePath");

          // check if exists
          if (!NETCommon.Shell.FileName.SafeFileExists(sourceFilePath))
            throw new IOException(sourceFilePath);

          // The destination is validated after the source existence check, so a missing source is
          // reported as an I/O error even when the destination is also empty.
          if (string.IsNullOrEmpty(destinationFilePath))
            throw new ArgumentNullException("destinationFilePath");

          // Export settings come only from the manager, so conversion stops here instead of
          // writing a PDF that ignores the host's settings.
          if (EngineManager == null)
            throw new InvalidOperationException("The engine manager was not set. The PDF Export Settings cannot be applied to the result document.");

          // create converter
          PdfNET.PdfConverter converter = new PdfNET.PdfConverter();

          // configure output file
          EngineManager.ConfigurePdfNET(converter.PdfExportSettings, true);

          // convert
          converter.ImageToPdf(sourceFilePath, destinationFilePath);
        }
        catch (ThreadAbortException e)
        {
          // A ThreadAbortException is re-raised when this catch block ends, but the finally block
          // still runs, so the error is recorded and the stop event still fires.
          caughtException = new PdfConverterEngineException("Operation aborted", e);
        }
        catch (ArgumentException e)
        {
          caughtException = new PdfConverterEngineException("Invalid parameters", e);
        }
        catch (IOException e)
        {
          caughtException = new PdfConverterEngineException("I/O error", e);
        }
        catch (Exception e)
        {
          // Any other failure is wrapped with an empty message, so the inner exception is the only
          // description.
          caughtException = new PdfConverterEngineException("", e);
        }
        finally
        {
          if (caughtException != null)
            ConversionErrors.Add(new ConversionError(caughtException));

          // The parent engine gets this conversion's errors.
          if (parentEngine != null)
            parentEngine.ConversionErrors.AppendFrom(ConversionErrors);

          // next event signals stop
          FireEngineEvent(PdfConverterEventType.Finished, sourceFilePath, destinationFilePath, caughtException);

          // it has stopped now
          IsRunning = false;

          // Waiters are released last, after Finished has fired and IsRunning is reset. Setting
          // the handle can throw if the caller has already disposed it.
          try
          {
            finishEvent.Set();
          }
          catch { }
        }
      });

      // Runs on a single-threaded apartment thread, set before Start because the apartment state
      // cannot change once the thread is running.
      workerThread.SetApartmentState(ApartmentState.STA);
      workerThread.Start();

      return finishEvent;
    }

    /// <summary>
    /// Occurs when the engine want to signal out some event.
    /// </summary>
    public event EventHandler<PdfConverterEventArgs> EngineEvent;

    /// <summary>
    /// Fires a generic engine event.
    /// </summary>
    /// <param name="type">Type of the event.</param>
    /// <param name="src">Source file path if available.</param>
    /// <param name="dst">Destination file path if available.</param>
    /// <param name="ex">Extra exception information if available.</param>
    internal void FireEngineEvent(PdfConverterEventType type, string src, string dst, Exception ex)
    {
      // A throwing subscriber must not escape, because this is called from the worker's finally
      // block, where an exception would leave IsRunning true.
      try
      {
        // check if we can
        EventHandler<PdfConverterEventArgs> handler = EngineEvent;
        // The delegate is copied to a local first, so an unsubscribe on another thread cannot make
        // it null between the check and the call.
        if (handler != null)
        {
          // fire event safely
          handler(this, new PdfConverterEventArgs(type, src, dst, ex));
        }
      }
      catch
      {
        // no ret codes needed
      }
    }

    /// <summary>
    /// Gets or sets the conversion log.
    /// </summary>
    public ILog ConversionLog { get; set; }

    /// <summary>
    /// Dispose all resources.
    /// </summary>
    public void Dispose()
    {
      // Done is empty, so disposing releases nothing.
      Done();
    }
  }
}
