using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NETCommon.Shell;

namespace PdfConverter.Engines.PdfEng
{
  /// <summary>
  /// Engine for PDF documents: makes them PDF/A when the export settings ask for it, else passes
  /// them through, then post-processes them.
  /// </summary>
  [PdfConverterEngine]
  public class PdfConv : IPdfConverterEngine, IDisposable
  {
    #region Supported input formats

    private List<string> formats = new List<string>(new[] { "pdf" });

    /// <summary>
    /// Gets an array of supported input formats.
    /// </summary>
    public string[] SupportedInputFormats
    {
      get { return formats.ToArray(); }
    }

    /// <summary>
    /// Determines if a given extension is supported by this engine.
    /// </summary>
    /// <param name="pathOrExt">File extension without a leading dot or path to the file.</param>
    /// <returns>true if input format is supported, false otherwise.</returns>
    public bool IsInputFormatSupported(string pathOrExt)
    {
      int lastDotPos = pathOrExt.LastIndexOf('.');
      if (lastDotPos >= 0)
        pathOrExt = pathOrExt.Substring(lastDotPos + 1);

      return formats.Contains(pathOrExt.Trim().ToLower());
    }

    #endregion

    #region Engine properties

    /// <summary>
    /// Gets the conversion errors.
    /// </summary>
    public ConversionErrorsCollection ConversionErrors { get; private set; }

    /// <summary>
    /// Gets the name of the engine.
    /// </summary>
    public string Name
    {
      get { return "Pdf2pdf(a)"; }
    }

    /// <summary>
    /// Gets the description of this engine.
    /// </summary>
    public string Description
    {
      get { return "Converts PDF documents to PDF/A, or passes them through."; }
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
      // The only setting, PDF/A, is the manager's.
      get { return null; }
    }

    /// <summary>
    /// Gets or sets the reference to the parent Engine Manager.
    /// </summary>
    public PdfConverterEngineManager EngineManager { get; set; }

    /// <summary>
    /// Gets or sets the conversion log.
    /// </summary>
    public ILog ConversionLog { get; set; }

    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public PdfConv()
    {
      ConversionErrors = new ConversionErrorsCollection();
    }

    /// <summary>
    /// Init the Engine.
    /// </summary>
    public void Initialize()
    {
    }

    /// <summary>
    /// Clean up the engine.
    /// </summary>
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
      EventWaitHandle finishEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

      Thread workerThread = new Thread(() =>
      {
        PdfConverterEngineManager.ChangeCulture("en-US");
        IsRunning = true;

        Exception caughtException = null;
        bool written = false;
        // the errors tell of this conversion only
        ConversionErrors.Clear();
        try
        {
          FireEngineEvent(PdfConverterEventType.Started, sourceFilePath, destinationFilePath, null);

          if (string.IsNullOrEmpty(sourceFilePath))
            throw new ArgumentNullException("sourceFilePath");

          if (!FileName.SafeFileExists(sourceFilePath))
            throw new IOException(sourceFilePath);

          if (string.IsNullOrEmpty(destinationFilePath))
            throw new ArgumentNullException("destinationFilePath");

          if (EngineManager == null)
            throw new InvalidOperationException("The engine manager was not set. The PDF Export Settings cannot be applied to the result document.");

          if (EngineManager.PdfExportSettings.PDFA)
          {
            EngineManager.ConvertToPdfA(sourceFilePath, destinationFilePath, this);
          }
          else if (!FileName.SafeCopyFile(sourceFilePath, destinationFilePath, true))
          {
            throw new IOException("Failed to copy the document to " + destinationFilePath);
          }
          written = true;

          // postprocessing only for the first level engine; a parent processes its whole result
          if (parentEngine == null)
            EngineManager.PostProcessPdfNET(destinationFilePath, false, this);
        }
        catch (ThreadAbortException e)
        {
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
          caughtException = new PdfConverterEngineException("", e);
        }
        finally
        {
          if (caughtException != null)
            ConversionErrors.Add(new ConversionError(caughtException));

          // a failed conversion leaves no file at the destination
          if (caughtException != null && written)
            FileName.SafeDeleteFile(destinationFilePath);

          if (parentEngine != null)
            parentEngine.ConversionErrors.AppendFrom(ConversionErrors);

          FireEngineEvent(PdfConverterEventType.Finished, sourceFilePath, destinationFilePath, caughtException);

          IsRunning = false;

          try
          {
            finishEvent.Set();
          }
          catch { }
        }
      });

      workerThread.SetApartmentState(ApartmentState.STA);
      workerThread.Start();

      return finishEvent;
    }

    /// <summary>
    /// Occurs when the engine want to signal out some event.
    /// </summary>
    public event EventHandler<PdfConverterEventArgs> EngineEvent;

    /// <summary>
    /// Fires a generic engine event; a throwing subscriber is ignored.
    /// </summary>
    internal void FireEngineEvent(PdfConverterEventType type, string src, string dst, Exception ex)
    {
      try
      {
        EventHandler<PdfConverterEventArgs> handler = EngineEvent;
        if (handler != null)
          handler(this, new PdfConverterEventArgs(type, src, dst, ex));
      }
      catch
      {
      }
    }

    /// <summary>
    /// Dispose all resources.
    /// </summary>
    public void Dispose()
    {
      Done();
    }
  }
}
