using System;
using System.Globalization;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Reflection;

namespace OCR
{
	/// <summary>
	/// Owns the engines read from the configuration file. It also acts as the list source for data
	/// binding and holds static helpers for merging PDFs, converting images and splitting TIFFs.
	/// </summary>
	public class OCREngineManager
		: IDisposable, IEnumerable<OCREngine>, IListSource
	{
		List<OCREngine> engines = new List<OCREngine>();
        /// <summary>
        /// Maps an engine ID to its loaded assembly so that CreateEngine loads each assembly at
        /// most once. Access is guarded by locking this dictionary.
        /// </summary>
        Dictionary<string, Assembly> assemblyCache = new Dictionary<string, Assembly>();

		/// <summary>
		/// Instantiate and initialize the engine manager
		/// </summary>
        public OCREngineManager()
        {
            // Publishes this manager in the AppDomain data slot "OCREngineManager", so code in the
            // same domain can reach it without a reference being passed in.
            AppDomain.CurrentDomain.SetData("OCREngineManager", this);
        }

		/// <summary>
		/// Load the recognition engines
		/// </summary>
		/// <param name="configFile">The configuration file</param>
		/// <exception cref="System.ArgumentNullException">If <paramref name="configFile"/> is <see langword="null"/></exception>
		/// <exception cref="System.ArgumentOutOfRangeException">If <paramref name="configFile"/> is empty string</exception>
		public void LoadEngines(string configFile)
		{
            if (configFile == null)
            {
                throw new ArgumentNullException("configFile");
            }
            if (configFile == string.Empty)
            {
                throw new ArgumentOutOfRangeException("configFile");
            }
            XmlDocument engCfg = new XmlDocument();
            // Load throws if the file is missing or is not well-formed XML. In that case the
            // previous engine list is left untouched, because the clear below has not run yet.
            engCfg.Load(configFile);

            // The list is cleared only after the file has parsed. Reloading therefore replaces the
            // engines instead of appending duplicates.
            engines.Clear();

            // The XPath is absolute, so it matches every Engines/Engine element in the document
            // regardless of the root element.
            foreach (XmlElement node in engCfg.DocumentElement.SelectNodes("//Engines/Engine"))
            {
                // A missing Assembly or Type attribute causes a NullReferenceException here,
                // outside the try block. That aborts the whole load instead of skipping this one
                // entry.
                string asmName = node.Attributes["Assembly"].Value;
                string typeName = node.Attributes["Type"].Value;
                // Any failure to load or instantiate an engine is swallowed, so one bad entry is
                // silently left out of the list.
                try
                {
                    Assembly asm = Assembly.Load(asmName);
                    if (asm != null)
                    {
                        // Types that do not implement IOCREngine give null and are skipped. The
                        // OCREngine constructor still throws, and is caught below, when the type
                        // lacks OCREngineAttribute.
                        IOCREngine intrfc = asm.CreateInstance(typeName) as IOCREngine;
                        if (intrfc != null)
                        {
                            OCREngine eng = new OCREngine(intrfc, asmName, typeName);
                            engines.Add(eng);
                        }
                    }
                }
                catch
                {
                }
            }
		}

		/// <summary>
		/// Load the recognition engines from the default configuration file
		/// </summary>
		public void LoadEngines()
		{
            string configPath = "";
            try
            {
                // The config file is looked for next to the entry executable. GetEntryAssembly is
                // null when hosted from unmanaged code, and that exception sends control to the
                // relative-path fallback.
                configPath = Path.Combine(
                    Path.GetDirectoryName(
                        new Uri(Assembly.GetEntryAssembly().GetName().CodeBase).LocalPath
                    ), "OCR.Engines.xml"
                );
            }
            catch
            {
                // This relative name is resolved against the current working directory.
                configPath = "OCR.Engines.xml";
            }
            LoadEngines(configPath);
		}

		/// <summary>
		/// Gets the available recognition engine count.
		/// </summary>
		public int Count
		{
            get { return engines.Count; }
		}

		/// <summary>
		/// Gets the recognition engine specified by the index
		/// </summary>
		/// <param name="index">The recognition engine index</param>
		public OCREngine this[int index]
		{
			get
			{
                return engines[index];
			}
		}

        /// <summary>
        /// Gets the recognition engine by ID
        /// </summary>
        /// <returns>Returns <see langword="null" />(<see langword="Nothing" /> in Visual Basic)
        /// if the ID engine is not found or not available</returns>
        public OCREngine this[string ID]
        {
            get
            {
                string engineID = ID;
                // "Belnolio" is accepted as an alias for the "iOCR" engine ID.
                if (engineID == "Belnolio")
                {
                    engineID = "iOCR";
                }

                // The comparison ignores case, and the first match wins. A null ID throws a
                // NullReferenceException from ToLower.
                return engines.Find(
                    delegate(OCREngine engine)
                    {
                        return engineID.ToLower() == engine.ID.ToLower();
                    }
                );
            }
        }

        /// <summary>
        /// Checks if the engine with the specified ID exists
        /// </summary>
        public bool Contains(string ID)
        {
            return this[ID] != null;
        }

		/// <summary>
		/// Checks if the specified engine exists
		/// </summary>
        public bool Contains(OCREngine eng)
		{
            return engines.Contains(eng);
		}

        /// <summary>
        /// Builds a fresh OCREngine around a new instance of the registered type, so each caller
        /// gets its own engine object separate from the shared one in the list.
        /// </summary>
        public OCREngine CreateEngine(string ID)
        {
            string engineID = ID;
            if (engineID == "Belnolio")
            {
                engineID = "iOCR";
            }
            
            // The assembly lookup uses an exact, case-sensitive ID match. An ID that only differs
            // in case can pass the indexer but fail here with a FileLoadException.
            Assembly asm = GetAssemblyForEngineID(engineID);
            if (asm == null)
            {
                throw new FileLoadException(engineID);
            }
            OCREngine eng = this[engineID];
            if (eng == null)
            {
                throw new OCREngineException(OCREngineError.EngineNotAvailable);
            }
            // The cast throws InvalidCastException if the created object is not an IOCREngine. It
            // gives null if the type name is not found in the assembly.
            IOCREngine intrfc = (IOCREngine)asm.CreateInstance(eng.TypeName);
            return new OCREngine(intrfc, eng.AssemblyName, eng.TypeName);
        }


        public void Unlock(uint licenseID, string licenseKey)
        {
            PdfNET.License.Unlock(licenseID, licenseKey);
        }

        private Assembly GetAssemblyForEngineID(string engineID)
        {
            Assembly ret;
            try
            {
                // The early returns inside the lock still release it.
                lock (assemblyCache)
                {
                    ret = null;
                    // A cached null is never stored, because only successful loads reach the
                    // cache.
                    if (assemblyCache.TryGetValue(engineID, out ret))
                    {
                        return ret;
                    }
                    foreach (OCREngine eng in engines)
                    {
                        if (engineID == eng.ID)
                        {
                            ret = Assembly.Load(eng.AssemblyName);
                            assemblyCache[engineID] = ret;
                            return ret;
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached when no engine has this ID or when Assembly.Load threw.
            return null;
        }


        #region IEnumerable Members
        /// <summary>
		/// Returns the Enumerator object for this OCREngineManager class
		/// </summary>
		public IEnumerator<OCREngine> GetEnumerator()
		{
            return engines.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
            return engines.GetEnumerator();
		}
		#endregion

		#region IDisposable Members
        /// <summary>
        /// Each engine is disposed separately so that one failing engine does not keep the rest
        /// from being released.
        /// </summary>
        public void Dispose()
        {
            foreach (OCREngine eng in engines)
            {
                try
                {
                    eng.Dispose();
                }
                catch
                {
                }
            }
            engines.Clear();
        }
		#endregion

		#region IListSource Members
		public bool ContainsListCollection
		{
			get { return false; }
		}

        /// <summary>
        /// Returns the live internal list, so changes made through it by a bound control change
        /// this manager.
        /// </summary>
        public IList GetList()
		{
            return engines;
		}
		#endregion

        /// <summary>
        /// An empty folder turns off the blank-page check entirely; see CheckBlankAndMove.
        /// </summary>
        private static string blankPagesFolder = "";
        private static string blankPagesSubfolderTemplate = "";
        
        /// <summary>
        /// Treats a split page as blank when its file is no larger than blankPageSizeKb KB. Such a
        /// page is moved into the blank-pages folder and the method returns true. Example: 4 KB
        /// allows up to 4096 bytes. Any error gives false, and the page is then kept as a normal
        /// output.
        /// </summary>
        private static bool CheckBlankAndMove(string filePath, string srcFilePath, int pageNr, int blankPageSizeKb)
        {
            try
            {
                if (string.IsNullOrEmpty(blankPagesFolder))
                {
                    return false;
                }

                if (!Directory.Exists(blankPagesFolder))
                {
                    Directory.CreateDirectory(blankPagesFolder);
                }

                FileInfo f = new FileInfo(filePath);
                // The page counts as blank only if it is at or under the limit. A larger file
                // stays where it was saved.
                if (f.Length > blankPageSizeKb * 1024)
                {
                    return false;
                }

                //Move file
                string fileName = Path.GetFileNameWithoutExtension(srcFilePath);
                string fext = Path.GetExtension(srcFilePath).TrimStart(new char[] { '.' });
                DateTime dt = DateTime.Now;
                // Example: source "scan.tif", page 3 becomes "scan_page#3_20240101120000.tif". The
                // name uses the source file's own extension.
                string dstFileName = string.Format(
                    "{0}_page#{1}_{2}.{3}", fileName, pageNr,
                    dt.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture), fext
                );

                NETCommon.Variables.VariableSolver solver = new NETCommon.Variables.VariableSolver(true);


                string folderName = NETCommon.GlobalProperties.Get("AutoOCRCurrentFolderName") as string;
                string folderPath = NETCommon.GlobalProperties.Get("AutoOCRCurrentFolderPath") as string;
                // FOLDER_NAME is defined only when both global folder properties are set.
                // Otherwise the template is solved without it.
                if (!string.IsNullOrEmpty(folderName) && !string.IsNullOrEmpty(folderPath))
                {
                    solver.SetVariable("FOLDER_NAME", folderName);
                }

                string subFolder = blankPagesSubfolderTemplate;
                subFolder = solver.Solve(subFolder, true, "", true);
                // Surrounding backslashes are removed so the combined path does not get doubled or
                // rooted separators.
                subFolder = subFolder.Trim(new char[] { '\\' });
                string targetFolder = blankPagesFolder;
                if (!string.IsNullOrEmpty(subFolder))
                {
                    targetFolder = targetFolder + "\\" + subFolder;
                    if (!Directory.Exists(targetFolder))
                    {
                        Directory.CreateDirectory(targetFolder);
                    }
                }
                dstFileName = Path.Combine(targetFolder, dstFileName);
                // MoveTo throws if the destination exists. The catch then returns false, and the
                // page is kept as an output.
                f.MoveTo(dstFileName);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string BlankPagesFolder
        {
            get { return blankPagesFolder; }
            set { blankPagesFolder = value; }
        }


        public static string BlankPagesSubfolderTemplate
        {
            get { return blankPagesSubfolderTemplate; }
            set { blankPagesSubfolderTemplate = value; }
        }

        /// <summary>
        /// Merge PDF files in one document
        /// </summary>
        /// <param name="files">The list of source files</param>
        /// <param name="dstFilePath">The destination document</param>
        /// <returns>Returns <see langword="true" /> if succeeded</returns>
        public static bool MergeFiles(string[] files, string dstFilePath)
        {
            try
            {
                PdfNET.PdfMerge merger = new PdfNET.PdfMerge();
                foreach (string path in files)
                {
                    PdfNET.PdfMergeFile file = new PdfNET.PdfMergeFile(path);
                    // An empty bookmark is set for each merged file.
                    file.Bookmark = "";
                    merger.Add(file);
                }
                merger.Process(dstFilePath, null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Convert an image to PDF
        /// </summary>
        /// <param name="srcFilePath">The image file path</param>
        /// <param name="dstFilePath">The name of the destination file</param>
        /// <returns>Returns <see langword="true" /> if succeeded</returns>
        public static bool Image2Pdf(string srcFilePath, string dstFilePath)
        {
            try
            {
                PdfNET.PdfConverter converter = new PdfNET.PdfConverter();
                converter.ImageToPdf(srcFilePath, dstFilePath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Split the TIFF file in individual files
        /// </summary>
        /// <param name="srcFilePath">The source file path</param>
        /// <param name="dstFolder">Where to save the splitted files</param>
        /// <param name="deleteBlankPages">
        ///  True to delete the blank pages (and move the blank pages to 'BlankPagesFolder')
        /// </param>
        /// <param name="blankPageSizeKb">The max size of a blank page in KByte</param>
        public static string[] SplitTiffFile(string srcFilePath, string dstFolder, string fileNamePrefix, bool deleteBlankPages, int blankPageSizeKb)
        {
            // Empty strings are rejected too, though the exception type says null.
            if (string.IsNullOrEmpty(srcFilePath))
            {
                throw new ArgumentNullException("srcFilePath");
            }
            if (string.IsNullOrEmpty(dstFolder))
            {
                throw new ArgumentNullException("dstFolder");
            }
            if (string.IsNullOrEmpty(fileNamePrefix))
            {
                throw new ArgumentNullException("fileNamePrefix");
            }

            List<string> ret = new List<string>();

            try
            {
                //FreeImage
                if (!File.Exists(srcFilePath))
                {
                    throw new FileNotFoundException();
                }

                if (!Directory.Exists(dstFolder))
                {
                    throw new DirectoryNotFoundException();
                }

                FreeImageAPI.FIMULTIBITMAP multiBmp = FreeImageAPI.FreeImage.OpenMultiBitmapEx(srcFilePath);
                try
                {
                    if (multiBmp.IsNull)
                    {
                        throw new Exception("Failed to open the document.");
                    }
                    int pageCnt = FreeImageAPI.FreeImage.GetPageCount(multiBmp);
                    int blankPagesCnt = 0;
                    for (int i = 0; i < pageCnt; i++)
                    {
                        string dstFileName = Path.Combine(
                            dstFolder, string.Format(
                                "{0}_{1}_{2}.tif", fileNamePrefix, Path.GetRandomFileName(), i
                            )
                        );

                        // Every locked page must be unlocked before the bitmap is closed. The
                        // finally block below makes sure of that even when saving throws.
                        FreeImageAPI.FIBITMAP bmp = FreeImageAPI.FreeImage.LockPage(multiBmp, i);
                        try
                        {
                            if (bmp.IsNull)
                            {
                                throw new Exception("Failed to open page: " + (i + 1) + ".");
                            }
                            if (!FreeImageAPI.FreeImage.SaveEx(bmp, dstFileName, FreeImageAPI.FREE_IMAGE_FORMAT.FIF_TIFF))
                            {
                                throw new Exception("Failed to save page: " + (i + 1) + ".");
                            }

                            //Check if blank
                            if (deleteBlankPages && CheckBlankAndMove(dstFileName, srcFilePath, i + 1, blankPageSizeKb))
                            {
                                blankPagesCnt++;
                                continue;
                            }

                            ret.Add(dstFileName);
                        }
                        finally
                        {
                            // Passing false discards any changes to the page, so the source file
                            // is never modified.
                            FreeImageAPI.FreeImage.UnlockPage(multiBmp, bmp, false);
                        }
                    }

                    if (deleteBlankPages)
                    {
                        // If every page was blank the caller would get nothing to process, so this
                        // case is an error. The blank pages have already been moved by then.
                        if (blankPagesCnt >= pageCnt)
                        {
                            throw new Exception("All pages are blank and are deleted");
                        }
                    }
                }
                finally
                {
                    // Closes the bitmap even when a page fails, so the source file's handle is
                    // released.
                    FreeImageAPI.FreeImage.CloseMultiBitmapEx(ref multiBmp);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to split the document.", ex);
            }

            return ret.ToArray();
        }


    }

    /// <summary>
	/// Encapsulate recognition engine's methods, properties and events
	/// </summary>
    public class OCREngine : IEquatable<OCREngine>, IOCREngine2
    {
        /// <summary>
        /// Carries the arguments for one asynchronous run. The run signals the wait handle when
        /// it finishes; the caller closes it.
        /// </summary>
        class ThreadData
        {
            public string srcFile;
            public string dstFile;
            public System.Threading.ManualResetEvent waitHandle;

            public ThreadData(string srcFile, string dstFile, System.Threading.ManualResetEvent waitHandle)
            {
                this.srcFile = srcFile;
                this.dstFile = dstFile;
                this.waitHandle = waitHandle;
            }
        }
        // Wrapped interface
        IOCREngine intrfc;

        /// <summary>
        /// Holds the background recognition thread. A non-null value means an asynchronous run is
        /// in progress, and that blocks a second one.
        /// </summary>
        System.Threading.Thread asyncThread;
        string typeName;
        string asmName;
        string displayName = "";
        string _ID = "";

		/// <summary>
		/// Initializes the OCREngine object
		/// </summary>
        public OCREngine(IOCREngine intrfc, string asmName, string typeName)
        {
            if (intrfc == null)
            {
                throw new ArgumentNullException("intrfc");
            }

            // Only the type's own OCREngineAttribute is read. An inherited attribute does not
            // count, and a type without one is rejected.
            object[] attrs = intrfc.GetType().GetCustomAttributes(typeof(OCREngineAttribute), false);
            if (attrs == null || attrs.Length == 0)
            {
                throw new ArgumentOutOfRangeException("intrfc");
            }

            OCREngineAttribute attr = attrs[0] as OCREngineAttribute;
            displayName = attr.ID;
            // The "FREngine" ID is shown as "FREngine8", while ID stays "FREngine".
            if (attr.ID == "FREngine")
            {
                displayName = "FREngine8";
            }
            _ID = attr.ID;

            this.asmName = asmName;
            this.typeName = typeName;
            this.intrfc = intrfc;
            // Forwards the wrapped engine's events to this object's subscribers. Exceptions thrown
            // by handlers are swallowed so they cannot interrupt recognition.
            this.intrfc.OCREngineEvent += delegate(object sender, OCREngineEventArgs e)
            {
                try
                {
                    if (OCREngineEvent != null)
                    {
                        OCREngineEvent(sender, e);
                    }
                }
                catch
                {
                }
            };
        }

        /// <summary>
        /// Errors that are only warnings, or that the converter corrected, still count as
        /// compliant.
        /// </summary>
        private bool IsPdfa(PdfNET.Pdfa.PdfAConverter pdfa)
        {
            foreach (PdfNET.Pdfa.PdfAException e in pdfa.Errors)
            {
                if (!e.Warning && !e.Corrected)
                {
                    return false;
                }
            }
            return true;
        }

        private bool ConvertToPdfa(string filePath)
        {
            try
            {
                using (PdfNET.Pdfa.PdfAConverter converter = new PdfNET.Pdfa.PdfAConverter())
                {
                    converter.PdfExportSettings.KeepOriginalMetadata = false;
                    // The conversion goes through a temporary file. The original is overwritten
                    // only when the result passes the compliance check.
                    string tmpFile = Path.GetTempFileName();
                    try
                    {
                        converter.Convert(filePath, tmpFile);

                        if (!IsPdfa(converter))
                        {
                            return false;
                        }

                        File.Copy(tmpFile, filePath, true);
                        return true;
                    }
                    finally
                    {
                        try
                        {
                            File.Delete(tmpFile);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false instead of throwing.
        /// </summary>
        private bool StampIfNeeded(string filePath)
        {
            try
            {
                PdfNET.PdfDocument.StampIfNeeded(filePath, PdfNET.Features.Evaluation);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Applies only to ".pdf" outputs from engines exposing IOCREngineSettings2. A boolean
        /// "pdfa1b" setting picks PDF/A conversion when true and stamping when false. A missing or
        /// non-boolean setting does nothing.
        /// </summary>
        private void ToPdfAOrStamp(string filePath)
        {
            try
            {
                IOCREngineSettings2 settings = intrfc.Settings as IOCREngineSettings2;
                if (settings == null)
                {
                    return;
                }

                string ext = Path.GetExtension(filePath).ToLower().TrimStart(new char[] { '.' });
                if (ext != "pdf")
                {
                    return;
                }

                object value = settings.GetSetting("pdfa1b");
                if (value == null || value.GetType() != typeof(System.Boolean))
                {
                    return;
                }

                if ((bool)value)
                {
                    if (!ConvertToPdfa(filePath))
                    {
                        throw new Exception("Failed to convert the destination document to PDF/A");
                    }
                }
                else
                {
                    if (!PdfNET.PdfDocument.StampIfNeeded(filePath, PdfNET.Features.Evaluation))
                    {
                        throw new Exception("Processing failed");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing this way resets the stack trace to this method.
                throw ex;
            }
        }


		/// <summary>
		/// Gets the assembly file name where the wrapped engine interface is implemented
		/// </summary>
		public string AssemblyName { get { return asmName; } }
        /// <summary>
        /// Gets the type of the implemented <see cref="IOCREngine"/> interface
        /// </summary>
        public string TypeName { get { return typeName; } }
        /// <summary>
        /// Gets the identifier of the recognition engine as defined in its
        /// <see cref="OCREngineAttribute">OCREngineAttribute's</see> <b>ID</b> property
        /// </summary>
        public string ID { get { return _ID; } }
        /// <summary>
        /// Gets the recognition engine display name
        /// </summary>
        public string DisplayName { get { return displayName; } }
        /// <summary>
        /// Gets a reference to the wrapped recognition engine interface
        /// </summary>
        public IOCREngine Engine { get { return intrfc; } }

        private void CollectGarbage()
        {
            try
            {
                GC.Collect();
            }
            catch
            {
            }
        }
        
		/// <summary>
		/// Initialize the engine
		/// </summary>
        public void Init()
        {
            // Init is tried up to 10 times, one second apart, so a failing engine blocks for about
            // 10 s before the error is thrown.
            int retry = 10;
            int time = 0;
            Exception lastEx = null;
            bool initialized = false;
            while (time++ < retry)
            {
                try
                {
                    intrfc.Init();
                }
                catch (Exception ex)
                {
                    lastEx = ex;
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                initialized = true;
                break;
            }
            if (!initialized)
            {
                if (lastEx != null)
                {
                    throw new OCREngineException(OCREngineError.EngineInitFailed, "4", lastEx);
                }
                else
                {
                    throw new OCREngineException(OCREngineError.EngineInitFailed, "4", new Exception("--"));
                }
            }
        }

		/// <summary>
		/// Releases any locked resources by the engine
		/// </summary>
        public void Term()
        {
            intrfc.Term();
        }

        private void SetDefaults(string filePath)
        {
            PdfNET.PdfDocument.SetDefaults(filePath);
        }

        private void InternalBeforeEnd(IOCREngine engine, string filePath)
        {
            ToPdfAOrStamp(filePath);
        }

        private void SetupAppDomain()
        {
            // Stores a flag value of 29 under the engine ID, together with this wrapper, for code
            // in the same AppDomain to read.
            AppDomain.CurrentDomain.SetData(ID, (1 | 4 | 8 | 16));
            AppDomain.CurrentDomain.SetData(string.Format("Engine_{0}", ID), this);
        }

        /// <summary>
		/// Recognises the specified document
		/// </summary>
		/// <remarks>The document actual format recognized 
		/// depends on the document extension and engine's capabilities</remarks>
		/// <param name="srcFilePath">The path of the input document</param>
		/// <param name="dstFilePath">The path where the recognition result is written</param>
		/// <exception cref="OCR.OCREngineException">If the engine is not available, not initialized,
		/// does not support the document format or the output format</exception>
        public void Recognize(string srcFilePath, string dstFilePath)
        {
            SetupAppDomain();

            intrfc.Recognize(srcFilePath, dstFilePath);
        }

        /// <summary>
        /// Engines without IOCREngine2 fall back to plain Recognize, and the extra export formats
        /// are ignored.
        /// </summary>
        public void Recognize2(string srcFilePath, string dstFilePath, string[] additionalExportFormats)
        {
            IOCREngine2 intrfc2 = intrfc as IOCREngine2;
            if (intrfc2 != null)
            {
                SetupAppDomain();

                intrfc2.Recognize2(srcFilePath, dstFilePath, additionalExportFormats);
            }
            else
            {
                this.Recognize(srcFilePath, dstFilePath);
            }
        }

		/// <summary>
		/// Recognises the specified document and returns the recognition result in a string
		/// </summary>
		/// <param name="srcFilePath">The path of the input document</param>
		public string RecognizeToText(string srcFilePath)
		{
            SetupAppDomain();

			return intrfc.RecognizeToText(srcFilePath);
		}

        public event EventHandler<OCREngineEventArgs> OCREngineEvent;

		/// <summary>
		/// Gets object capabilities - input and output formats, ability to return the output as string, etc.
		/// </summary>
        public IOCREngineCaps Caps
        {
            get { return intrfc.Caps; }
        }
        /// <summary>
        /// Gets a value which indicates if the recognition engine is initialized
        /// </summary>
        public bool IsInitialized
        {
            get { return intrfc.IsInitialized; }
        }
        /// <summary>
        /// Gets a value which indicates if the engine is available.
        /// The engine may be unavailable for several reasons - 
        /// unsupported operation system, license has expired, etc.
        /// </summary>
        public bool IsAvailable
        {
            get { return intrfc.IsAvailable; }
        }
        /// <summary>
        /// Gets object that encapsulates recognition engine settings
        /// </summary>
        public IOCREngineSettings Settings
        {
            get { return intrfc.Settings; }
        }
        
		/// <summary>
		/// Gets the total number of recognized pages since the last Init() call
		/// </summary>
        /// <returns>The total number of recognized pages or -1 if recognition is not initialized</returns>
		public int GetAvailablePages()
		{
            return intrfc.GetAvailablePages();
		}

		#region IDisposable Members
        /// <summary>
        /// Releases all resources held by the object
		/// </summary>
		public void Dispose()
		{
            intrfc.Dispose();
		}
		#endregion

        #region IEquatable<OCREngine> Members

        public bool Equals(OCREngine other)
        {
            // The comparison ignores case. A null other throws.
            return other.ID.ToLower() == this.ID.ToLower();
        }

        #endregion

        public override string ToString()
        {
            string ext = "";
            foreach (string s in Caps.GetInputFormats())
            {
                ext += s.ToUpper() + ",";
            }
            ext = ext.Trim(new char[] { ',' });
            if (ext != "")
            {
                return string.Format("{0} - {1}({2})", displayName,
                    IsAvailable ? OCR.Properties.Resources.strAvailable : OCR.Properties.Resources.strUnavailable, ext);
            }
            else
            {
                return string.Format("{0}", displayName);
            }
        }

        public void AbortAsync()
        {
            lock (this)
            {
                // The field is copied first because the finishing thread clears it without the
                // lock.
                System.Threading.Thread t = asyncThread;
                if (t == null)
                {
                    throw new InvalidOperationException();
                }
                // Thread.Abort interrupts the engine at any point. The thread procedure catches
                // the abort and still signals the wait handle.
                t.Abort();
            }
        }

        /// <summary>
        /// Recognise a document in a new thread and returns a WaitHandle event that gets signaled when the processing ends.
        /// </summary>
        /// <param name="srcFilePath">The path of the input document</param>
        /// <param name="dstFilePath">The path of the output document</param>
        /// <returns>Returns a <see cref="System.Threading.WaitHandle"/> object.</returns>
        /// <exception cref="System.InvalidOperationException">If another thread was already started.</exception>
        public System.Threading.WaitHandle RecognizeAsync(string srcFilePath, string dstFilePath)
        {
            lock (this)
            {
                if (asyncThread != null)
                {
                    throw new InvalidOperationException("The thread is already runnig");
                }
                System.Threading.ParameterizedThreadStart threadStart =
                    new System.Threading.ParameterizedThreadStart(this.AsyncThreadProc);
                System.Threading.ManualResetEvent waitHandle = new System.Threading.ManualResetEvent(false);
                this.asyncThread = new System.Threading.Thread(threadStart);
                // Lowest priority keeps recognition from starving the UI thread.
                this.asyncThread.Priority = System.Threading.ThreadPriority.Lowest;
                this.asyncThread.Start(new ThreadData(srcFilePath, dstFilePath, waitHandle));
                return waitHandle;
            }
        }

        /// <summary>
        /// Runs Init, Recognize and Term in sequence. Term runs only if Init succeeded. All
        /// failures are swallowed, so the caller learns only that the run ended.
        /// </summary>
        private void AsyncThreadProc(object data)
        {
            ThreadData td = data as ThreadData;

            try
            {
                this.Init();
                try
                {
                    this.Recognize(td.srcFile, td.dstFile);
                }
                finally
                {
                    this.Term();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // The thread is cleared before signaling, so a caller woken by the handle can
                // start a new run at once.
                this.asyncThread = null;
                // The handle stays open: the caller that got it from RecognizeAsync may wait on it
                // at any time after the run, and closes it.
                td.waitHandle.Set();
            }
        }


        /// <summary>
        /// Checks if the recognition engine supports the specified input file
        /// </summary>
        public bool IsInputSupported(string ext)
        {
            // The comparison ignores case. The formats are matched as given, so a leading dot has
            // to match too.
            foreach (string s in Caps.GetInputFormats())
            {
                if (s.ToUpperInvariant() == ext.ToUpperInvariant())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks if the specified output file is supported by the recognition engine
        /// </summary>
        public bool IsOutputSupported(string ext)
        {
            foreach (string s in Caps.GetOutputFormats())
            {
                if (s.ToUpper() == ext.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        public string SettingsToXml()
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.CloseOutput = true;
            writerSettings.ConformanceLevel = ConformanceLevel.Auto;
            writerSettings.OmitXmlDeclaration = true;
            writerSettings.Indent = true;
            System.Text.StringBuilder xml = new System.Text.StringBuilder();
            XmlWriter writer = XmlWriter.Create(xml, writerSettings);
            // Passing true writes the enclosing OCR_Settings element. The result omits the XML
            // declaration.
            Settings.SaveToXml(writer, true);
            writer.Flush();
            writer.Close();

            return xml.ToString();
        }

        public void SettingsFromXml(string xml)
        {
            // Null or empty XML leaves the current settings unchanged.
            if (xml == null || xml == string.Empty)
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Settings.LoadFromXml(doc.DocumentElement);
        }

    }
}
