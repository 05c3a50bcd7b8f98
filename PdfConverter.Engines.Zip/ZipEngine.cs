using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using NETCommon.Shell;
using PdfNET;

namespace PdfConverter.Engines.Zip
{
  /// <summary>
  /// Engine for zip archives: converts each entry through the engine manager and merges the
  /// results into one PDF, with a bookmark per entry.
  /// </summary>
  [PdfConverterEngine]
  public class ZipEngine : IPdfConverterEngine, IDisposable
  {
    #region Supported input formats

    private List<string> formats = new List<string>(new[] { "zip" });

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
    /// Gets the conversion errors, with those of the entries.
    /// </summary>
    public ConversionErrorsCollection ConversionErrors { get; private set; }

    /// <summary>
    /// Gets the name of the engine.
    /// </summary>
    public string Name
    {
      get { return "Zip"; }
    }

    /// <summary>
    /// Gets the description of this engine.
    /// </summary>
    public string Description
    {
      get { return "Converts the documents of zip archives to one PDF or PDF/A."; }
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
      // The entries are converted with the settings of their engines.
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
    public ZipEngine()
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
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        // the errors tell of this conversion only; an archive inside the archive keeps them
        if (parentEngine != this)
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
            throw new InvalidOperationException("The engine manager was not set. The entries cannot be converted.");

          List<string> files = new List<string>();
          List<string> bookmarks = new List<string>();

          int index = 0;
          using (ZipArchive archive = new ZipArchive(File.OpenRead(sourceFilePath), ZipArchiveMode.Read))
          {
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
              // folders have no name
              if (string.IsNullOrEmpty(entry.Name))
                continue;

              // each entry in a folder of its own, under its own name, which picks its engine
              string entryFolder = Path.Combine(folder, (index++).ToString());
              string entryPath = Path.Combine(entryFolder, entry.Name);
              string pdfPath = entryPath + ".pdf";

              if (!EngineManager.CanConvert(entryPath))
              {
                // the archive's other documents are still converted
                ConversionErrors.Add(new ConversionError(new PdfConverterEngineException(
                  "The entry " + entry.FullName + " was not converted: no engine converts this format"), true));
                continue;
              }

              Directory.CreateDirectory(entryFolder);
              using (Stream input = entry.Open())
              using (FileStream output = File.Create(entryPath))
              {
                input.CopyTo(output);
              }

              // the entry's engine adds its errors to this engine's
              IPdfConverterEngine engine = EngineManager.ConvertToPdfSync(entryPath, pdfPath, this);
              if (!FileName.SafeFileExists(pdfPath) || (engine != this && engine.ConversionErrors.HasErrors))
                continue;

              files.Add(pdfPath);
              bookmarks.Add(Path.GetFileNameWithoutExtension(entry.Name));
            }
          }

          if (files.Count == 0)
            throw new PdfConverterEngineException("The archive holds no document that could be converted");

          PdfMerge merge = new PdfMerge();
          for (int i = 0; i < files.Count; i++)
            merge.Add(new PdfMergeFile(bookmarks[i], files[i]));
          merge.Process(destinationFilePath);

          // postprocessing only for the first level engine; a merged document is no PDF/A any more
          if (parentEngine == null)
            EngineManager.PostProcessPdfNET(destinationFilePath, EngineManager.PdfExportSettings.PDFA, this);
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
          FileName.SafeDeleteFolder(folder, true);

          if (caughtException != null)
            ConversionErrors.Add(new ConversionError(caughtException));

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
