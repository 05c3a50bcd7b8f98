/*
 * Runs OCR through the FREngine COM engine, reached via a loader object, and exposes it through
 * the IOCREngine and IOCREngine2 interfaces. The order of calls is fixed: Init creates the loader,
 * Term or Dispose releases it, and each recognition call needs it in between. Most files go to
 * InternalRecognize, which prepares page images in a temp folder, recognises each page with
 * parameters built from the settings object, exports to a temp file and copies that to the
 * destination. With single-page processing on, a TIFF to PDF job is split into pages and run
 * through that pipeline once per page, and the results are merged. Temp folders that cannot be
 * deleted are queued and retried later.
 */
using System;
using OCR;
using NETCommon;
using FREngine;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace OCR.Engines.FR9
{
    /// <summary>
    /// Registers the class under the engine name FREngine9. Each instance holds at most one loader,
    /// and its settings and caps objects live as long as the instance.
    /// </summary>
    [OCREngine("FREngine9", "Abbyy Fine Reader 9 Engine")]
    public class FRE : IOCREngine2, IOCREngine, IDisposable
    {
        /// <summary>
        /// Static, so every instance shares it. This class only stores it and returns it through
        /// HideXmlSettings.
        /// </summary>
        static bool hideXmlSettings = false;
        /// <summary>
        /// Every Create helper reads this object afresh, so changes made between calls apply to the
        /// next recognition.
        /// </summary>
        private FRSettings settings = new FRSettings();

        /// <summary>
        /// Answers the input and output format checks in InternalRecognize and RecognizeToText, and
        /// supplies the list that Recognize2 filters extra formats against.
        /// </summary>
        private FRECaps caps;
        /// <summary>
        /// Null means not initialised. IsInitialized tests it, Init sets it and Term resets it, and
        /// every engine call goes through loader.Engine.
        /// </summary>
        private FREngine9Loader loader = null;
        /// <summary>
        /// Temp folders whose deletion failed. ClearGlobalTempFolders retries them at Term and
        /// Dispose and keeps only those that still exist.
        /// </summary>
        private List<string> globalTempFolders = new List<string>();

        public FRE()
        {
            // Only the caps object is built here. The engine is not loaded until Init.
            caps = new FRECaps();
        }

        /// <summary>
        /// Lowers the COM reference count of o, by one when final is false or to zero when final is
        /// true, and ignores any error, such as o not being a COM object. Every call in this class
        /// passes false.
        /// </summary>
        void ReleaseCom(object o, bool final)
        {
            try
            {
                if (final)
                    Marshal.FinalReleaseComObject(o);
                else
                    Marshal.ReleaseComObject(o);
            }
            catch
            {
            }
        }

        /// <summary>
        /// First tries to delete each queued folder with its contents. It then drops from the list
        /// only the folders that are now gone, and any folder that still exists stays queued for
        /// the next call.
        /// </summary>
        void ClearGlobalTempFolders()
        {
            foreach (string d in globalTempFolders)
                ClearFolder(d, true);

            // Walks backwards so that RemoveAt at index i leaves the indexes not yet checked
            // unchanged.
            for (int i = globalTempFolders.Count - 1; i >= 0; i--)
            {
                try
                {
                    if (!Directory.Exists(globalTempFolders[i]))
                        globalTempFolders.RemoveAt(i);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Deletes files one at a time, so a locked file does not stop the rest, then deletes the
        /// folder recursively if deleteFolder is set. All errors are swallowed, so callers must use
        /// Directory.Exists afterwards to learn whether it worked.
        /// </summary>
        void ClearFolder(string folder, bool deleteFolder)
        {
            try
            {
                foreach (string f in Directory.GetFiles(folder))
                {
                    try
                    {
                        File.Delete(f);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }

            if (deleteFolder)
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds a new engine PrepareImageMode from the ImageProcessing settings. The caller owns
        /// it and must release it, as PrepareImage does in its finally block.
        /// </summary>
        private PrepareImageMode CreatePrepareImageMode()
        {
            PrepareImageMode prepareImageMode = loader.Engine.CreatePrepareImageMode();
            prepareImageMode.CorrectSkew = settings.ImageProcessing.CorrectSkew;
            prepareImageMode.DiscardColorImage = settings.ImageProcessing.DiscardColorImage;
            prepareImageMode.InvertImage = settings.ImageProcessing.Invert;
            prepareImageMode.MirrorImage = settings.ImageProcessing.Mirror;
            prepareImageMode.RemoveGarbage = settings.ImageProcessing.RemoveGarbage;
            // Preview creation is always off, whatever the settings say.
            prepareImageMode.CreatePreview = false;
            
            return prepareImageMode;
        }
        

        /// <summary>
        /// Creates a fresh engine parameter object and copies four settings groups onto its page
        /// analysis, table analysis, page synthesis and recognizer sub-objects. The caller owns the
        /// result, and InternalRecognize releases it after export.
        /// </summary>
        private PageProcessingParams CreatePageProcessingParams()
        {
            PageProcessingParams pageProcessingParams = loader.Engine.CreatePageProcessingParams();                        

            PageAnalysisParams pageAnalysisParams = pageProcessingParams.PageAnalysisParams;
            pageAnalysisParams.DetectInvertedImage = settings.PageAnalysis.DetectInvertedImages;
            pageAnalysisParams.DetectOrientation = settings.PageAnalysis.DetectOrientation;
            pageAnalysisParams.DetectPictures = settings.PageAnalysis.DetectPictures;
            pageAnalysisParams.DetectTables = settings.PageAnalysis.DetectTables;
            pageAnalysisParams.RemoveTexture = settings.PageAnalysis.RemoveTexture;
            pageAnalysisParams.SingleColumnMode = settings.PageAnalysis.SingleColumnMode;

            TableAnalysisParams tableAnalysisParams = pageProcessingParams.TableAnalysisParams;
            tableAnalysisParams.DetectCellsOrientation = settings.TableAnalysis.DetectCellsOrientation;
            tableAnalysisParams.RectangularTables = settings.TableAnalysis.RectangularTables;
            tableAnalysisParams.SingleLinePerCell = settings.TableAnalysis.SingleLinePerCell;
            tableAnalysisParams.SplitOnlyBySeparators = settings.TableAnalysis.SplitOnlyBySeparators;

            PageSynthesisParams pageSynthesisParams = pageProcessingParams.PageSynthesisParams;
            pageSynthesisParams.CorrectDynamicRange = settings.PageSynthesis.CorrectDynamicRange;
            pageSynthesisParams.DetectBackgroundColor = settings.PageSynthesis.DetectBackColor;
            pageSynthesisParams.DetectBold = settings.PageSynthesis.DetectBold;
            pageSynthesisParams.DetectDropCaps = settings.PageSynthesis.DetectDropCaps;
            pageSynthesisParams.DetectFontSize = settings.PageSynthesis.DetectFontSize;
            pageSynthesisParams.DetectItalic = settings.PageSynthesis.DetectItalic;
            pageSynthesisParams.DetectSerifs = settings.PageSynthesis.DetectSerifs;
            pageSynthesisParams.DetectSmallCaps = settings.PageSynthesis.DetectSmallCaps;
            pageSynthesisParams.DetectSubscriptsSuperscripts = settings.PageSynthesis.DetectSubSuperScripts;
            pageSynthesisParams.DetectTextColor = settings.PageSynthesis.DetectTextColor;
            pageSynthesisParams.DetectUnderlineStrikeout = settings.PageSynthesis.DetectUnderlineStrikeout;
            pageSynthesisParams.KeepBullets = settings.PageSynthesis.KeepBullets;


            RecognizerParams recognizerParams = pageProcessingParams.RecognizerParams;
            recognizerParams.BalancedMode = settings.Recognizer.BalancedMode;
            recognizerParams.FastMode = settings.Recognizer.FastMode;
            recognizerParams.OneLinePerBlock = settings.Recognizer.OneLinePerBlock;
            recognizerParams.OneWordPerLine = settings.Recognizer.OneWordPerLine;
            recognizerParams.ProhibitHyphenation = settings.Recognizer.ProhibitHypenation;
            recognizerParams.ProhibitInterblockHyphenation = settings.Recognizer.ProhibitInterblockHypenation;
            recognizerParams.ProhibitItalic = settings.Recognizer.ProhibitItalic;
            recognizerParams.ProhibitSubscript = settings.Recognizer.ProhibitSubscript;
            recognizerParams.ProhibitSuperscript = settings.Recognizer.ProhibitSuperscript;
            // The setting is cast by number, so its values have to line up with the engine's
            // TextTypeEnum.
            recognizerParams.TextType = (FREngine.TextTypeEnum)settings.Recognizer.TextType;
            // If the engine rejects the language setting, the error is ignored and the parameters
            // keep the language they were created with.
            try
            {
                recognizerParams.SetPredefinedTextLanguage(settings.Recognizer.RecognitionLanguage);
            }
            catch
            {
            }
            return pageProcessingParams;
        }

        /// <summary>
        /// Converts the source file into page image files inside a new folder under the system temp
        /// path and returns their paths in the engine's order. docInfo is passed by reference; the
        /// engine fills it, and it is later used by OpenImage and AnalyzeAndRecognizePage.
        /// </summary>
        private string[] PrepareImage(string srcFilePath, ref documentInfo docInfo, out string tempPath)
        {
            // prepare temp folder            
            string sysTemp = System.IO.Path.GetTempPath();
            // tempPath is assigned before any call that can throw, so the caller's finally block
            // always knows which folder to clean up.
            tempPath = System.IO.Path.Combine(sysTemp, System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(tempPath);
            
            PrepareImageMode prepareImageMode = null;

            try
            {
                prepareImageMode = CreatePrepareImageMode();

                StringsCollection bmpFilesInfo = null;

                try
                {
                    // The returned collection is copied into a plain array because the collection
                    // itself is released in the finally below.
                    bmpFilesInfo = loader.Engine.PrepareImage(srcFilePath, tempPath, prepareImageMode, -1, null, ref docInfo);

                    List<string> images = new List<string>();

                    // An empty collection gives an empty array, which InternalRecognize turns into
                    // RecognitionFailed with code 2.
                    for (int i = 0; i < bmpFilesInfo.Count; i++)
                        images.Add(bmpFilesInfo.Item(i));

                    return images.ToArray();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (bmpFilesInfo != null)
                        ReleaseCom(bmpFilesInfo, false);
                }
            }
            finally
            {
                if (prepareImageMode != null)
                    ReleaseCom(prepareImageMode, false);
            }            
        }
        
        /// <summary>
        /// Copies the PDFExport settings onto new engine PDF export parameters, with JpegQuality
        /// going to Quality. The caller owns the object and releases it after export.
        /// </summary>
        private PDFExportParams CreatePDFExportParams()
        {
            PDFExportParams p = loader.Engine.CreatePDFExportParams();
            p.EmbedFonts = settings.PDFExport.EmbedFonts;
            p.Quality = settings.PDFExport.JpegQuality;
            p.KeepTextAndBackgroundColor = settings.PDFExport.KeepTextAndBackgroundColor;
            p.ExportMode = (PDFExportModeEnum)settings.PDFExport.PdfExportMode;
            p.PictureFormat = (ExportPictureFormatEnum)settings.PDFExport.PdfPictureFormat;
            p.PictureResolution = settings.PDFExport.PdfPictureResolution;
            p.ReplaceUncertainWordsWithImage = settings.PDFExport.ReplaceUncertainWordsWithImages;
            p.WriteLinks = settings.PDFExport.WriteLinks;
            return p;
        }

        /// <summary>
        /// Builds the parameters used when XML is requested as an extra format. The
        /// WriteCharAttributes setting drives both the plain and the ASCII character attribute
        /// flags.
        /// </summary>
        private XMLExportParams CreateXmlExportParams()
        {
            XMLExportParams p = loader.Engine.CreateXMLExportParams();
            p.WriteCharAttributes = settings.XMLExport.WriteCharAttributes;
            p.WriteAsciiCharAttributes = settings.XMLExport.WriteCharAttributes;
            p.WriteExtendedCharAttributes = settings.XMLExport.WriteEnhancedCharAttributes;
            p.WriteNondeskewedCoordinates = settings.XMLExport.WriteOriginalCoordinates;
            p.WriteCharFormatting = settings.XMLExport.WriteCharFormats;
            return p;
        }

        /// <summary>
        /// Takes the same quality, mode, picture and link settings as CreatePDFExportParams but
        /// does not set EmbedFonts, KeepTextAndBackgroundColor or ReplaceUncertainWordsWithImage.
        /// If it throws, InternalRecognize falls back to the plain PDF parameters.
        /// </summary>
        private PDFAExportParams CreatePDFAExportParams()
        {
            PDFAExportParams p = loader.Engine.CreatePDFAExportParams();
            p.Quality = settings.PDFExport.JpegQuality;
            p.ExportMode = (PDFExportModeEnum)settings.PDFExport.PdfExportMode;
            p.PictureFormat = (ExportPictureFormatEnum)settings.PDFExport.PdfPictureFormat;
            p.PictureResolution = settings.PDFExport.PdfPictureResolution;
            p.WriteLinks = settings.PDFExport.WriteLinks;

            return p;
        }

        /// <summary>
        /// Passes only when the app domain holds data named FREngine9 that converts to a non-zero
        /// integer. Missing data converts to 0 and fails, and data that cannot convert throws and
        /// also fails. For example, a stored string "1" passes, while "0" or "x" fails.
        /// </summary>
        private bool Validate()
        {
            try
            {
                int i = Convert.ToInt32(AppDomain.CurrentDomain.GetData("FREngine9"));
                if (i == 0)
                    return false;
            }
            catch
            {
                return false;
            }
            
            return true;
        }
      
        /// <summary>
        /// Does nothing when a loader already exists, so repeated calls are harmless. On any
        /// failure the half-built loader is disposed and set back to null, so IsInitialized stays
        /// false and Init can be called again. OCREngineException errors pass through unchanged,
        /// and any other error becomes EngineInitFailed with code 2.
        /// </summary>
        public void Init()
        {
            try
            {                
                if (loader != null)
                    return;

                loader = new FREngine9Loader();

                // A loader without an engine counts as a failure with code 1, and the catch below
                // cleans it up.
                if (loader.Engine == null)
                    throw new OCREngineException( OCREngineError.EngineInitFailed, "1", new Exception("-"));
            }
            catch (OCREngineException ex)
            {
                if (loader != null)
                {
                    try
                    {
                        loader.Dispose();
                    }
                    catch
                    {
                    }
                    loader = null;
                }

                throw ex;
            }
            catch (Exception ex)
            {
                if (loader != null)
                {
                    try
                    {
                        loader.Dispose();
                    }
                    catch
                    {
                    }
                    loader = null;
                }

                throw new OCREngineException( OCREngineError.EngineInitFailed, "2", ex);
            }
        }

        /// <summary>
        /// Clears loader and the queued temp folders even if Dispose throws. The error is still
        /// rethrown as EngineTermFailed.
        /// </summary>
        public void Term()
        {
            try
            {
                if (loader != null)
                    loader.Dispose();
            }
            catch (Exception ex)
            {
                throw new OCREngineException( OCREngineError.EngineTermFailed, ex);
            }
            finally
            {
                loader = null;
                // Clears only the folders queued by earlier failed deletions.
                ClearGlobalTempFolders();
            }
        }

        /// <summary>
        /// Uses engine defaults for page processing and export, with format value 3. No validation
        /// is done, and any failure is wrapped as RecognitionFailed.
        /// </summary>
        public void Recognize1(string srcFilePath, string dstFilePath)
        {
            try
            {
                // Without Init the loader is null, and the resulting NullReferenceException is
                // wrapped as RecognitionFailed code 1 like any engine error. The settings object
                // is not used on this path.
                loader.Engine.RecognizeImageFile(
                    srcFilePath, 
                    null, // pageprocessingparams
                    (FileExportFormatEnum)3, // exportFormat
                    null, // exportParams
                    null, // imagepasscallback
                    dstFilePath);       // outputfilename
            }
            catch (Exception ex)
            {
                throw new OCREngineException( OCREngineError.RecognitionFailed, "1", ex);
            }
        }

        /// <summary>
        /// Looks up an object stored in the app domain under Engine_FREngine9. If one is there, it
        /// calls that object's non-public instance method InternalBeforeEnd by reflection, passing
        /// this engine and the temp output path. Callers run it before copying the temp file to its
        /// destination, so the hook sees the export first. Errors are rethrown: a missing method
        /// surfaces as a reflection error, and an exception inside the hook arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private void InternalBeforeEnd(string tmpDst)
        {
            object hook = AppDomain.CurrentDomain.GetData("Engine_FREngine9");

            if (hook != null)
            {
                try
                {
                    hook.GetType().InvokeMember(
                        "InternalBeforeEnd",
                        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
                        null,
                        hook,
                        new object[] { this, tmpDst }
                    );
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Runs the shared pipeline: check inputs, prepare the page images, recognise each page,
        /// export the main format plus any extras, then release the COM objects and temporary
        /// files. Start and End are raised even when the checks fail.
        /// </summary>
        private void InternalRecognize(string srcFilePath, string dstFilePath, string[] additionalExportFormats)
        {
            // Raised before any check, so subscribers see Start even for calls rejected below. The
            // matching End is raised in the outer finally.
            OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Start, srcFilePath, dstFilePath));

            try
            {
                // The checks stop at the first failure. Only the two EngineNotInitialized errors
                // stay OCREngineException; the argument and file errors are caught at the end and
                // rewrapped.
                if (!this.IsInitialized)
                    throw new OCREngineException( OCREngineError.EngineNotInitialized);

                if (!Validate())
                    throw new OCREngineException( OCREngineError.EngineNotInitialized);

                if ((srcFilePath == null) || (srcFilePath == string.Empty))
                    throw new ArgumentNullException("srcFilePath");

                if (!File.Exists(srcFilePath))
                    throw new FileNotFoundException("", srcFilePath);

                if (!this.caps.IsInputFormatSupported(srcFilePath))
                    throw new ArgumentOutOfRangeException("srcFilePath");

                if ((dstFilePath == null) || (dstFilePath == string.Empty))
                    throw new ArgumentNullException("dstFilePath");

                if (!this.caps.IsOutputFormatSupported(dstFilePath))
                    throw new ArgumentOutOfRangeException("dstFilePath");

                string tempPath = null;

                try
                {
                    OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Prepare, srcFilePath, dstFilePath));


                    documentInfo docInfo = null;
                    // docInfo starts null and is filled through the ref argument. Every page then
                    // shares it, and it is released in the cleanup below.
                    string[] files = PrepareImage(srcFilePath, ref docInfo, out tempPath);

                    if ((files == null) || (files.Length == 0))
                        throw new OCREngineException(OCREngineError.RecognitionFailed, "2", new Exception("-"));

                    // prepare layouts collection
                    LayoutsCollection layouts = loader.Engine.CreateLayoutsCollection();

                    // prepare image documents collection
                    ImageDocumentsCollection images = loader.Engine.CreateImageDocumentsCollection();

                    // prepare image
                    PageProcessingParams pageProcessingParams = CreatePageProcessingParams();

                    object pdfParams = null;

                    // Collects every per-page ImageDocument and Layout so they are released in the
                    // finally even if a later page fails.
                    List<object> toDispose = new List<object>();

                    try
                    {
                        for (int i = 0; i < files.Length; i++)
                        {
                            // Page numbers in events are 1-based, so the third file reports 3.
                            OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.RecognizePage, srcFilePath, dstFilePath, -1, -1, i + 1));
                            
                            ImageDocument imageDocument = loader.Engine.OpenImage(files[i], docInfo);

                            // A file the engine cannot open is skipped without an error, so the
                            // export may hold fewer pages than there are files.
                            if (imageDocument != null)
                            {
                                toDispose.Add(imageDocument);

                                Layout layout = loader.Engine.CreateLayout();
                                toDispose.Add(layout);

                                loader.Engine.AnalyzeAndRecognizePage(imageDocument, pageProcessingParams, layout, docInfo);

                                // Layouts and images are added together, so index k in one
                                // collection matches index k in the other when ExportPages pairs
                                // them.
                                layouts.Add(layout);
                                images.Add(imageDocument);
                            }
                        }
                        OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Export, srcFilePath, dstFilePath));

                        // define output format
                        string ext = Path.GetExtension(dstFilePath).TrimStart(new char[] { '.' }).ToUpper();
                        
                        // The destination extension, upper-cased without its dot, picks the
                        // format; for example out.Pdf gives PDF. An extension not listed below
                        // keeps this value 3 with no parameter object, while a real PDF extension
                        // gets PDF parameters.
                        FileExportFormatEnum exportFormat = (FileExportFormatEnum)3;
                        
                        if (ext == "PDF")
                        {
                            // With PdfA on, format 8 with PDF/A parameters is tried first. If
                            // building those parameters throws, the code falls back to format 3
                            // with ordinary PDF parameters.
                            if (settings.PDFExport.PdfA)
                            {
                                try
                                {
                                    pdfParams = CreatePDFAExportParams();
                                    exportFormat = (FileExportFormatEnum)8;
                                }
                                catch
                                {
                                    pdfParams = CreatePDFExportParams();
                                    exportFormat = (FileExportFormatEnum)3;
                                }
                            }
                            else
                            {
                                pdfParams = CreatePDFExportParams();
                                exportFormat = (FileExportFormatEnum)3;
                            }
                        }
                        else if ((ext == "RTF") || (ext == "DOC"))
                            exportFormat = (FileExportFormatEnum)0;
                        else if ((ext == "HTML") || (ext == "HTM"))
                            exportFormat = (FileExportFormatEnum)1;
                        else if (ext == "XLS")
                            exportFormat = (FileExportFormatEnum)2;
                        else if (ext == "TXT")
                            exportFormat = (FileExportFormatEnum)5;
                        else if (ext == "XML")
                            exportFormat = (FileExportFormatEnum)6;                        

                        // The engine writes to a temp file with the same extension. The
                        // destination is overwritten only after both the export and the hook
                        // succeed, and the temp file is deleted in the finally whatever happens.
                        string tmpDst = NETCommon.Shell.FileName.GetTempFile(ext);

                        try
                        {
                            loader.Engine.ExportPages(exportFormat, tmpDst, images, layouts, pdfParams, null);

                            // ProcessWithSplitPage sets FRESinglePage and runs the hook once on
                            // the merged PDF instead of on each page.
                            if (GlobalProperties.GetBool("FRESinglePage", false) == false)
                                InternalBeforeEnd(tmpDst);

                            // Overwrites any existing destination file.
                            File.Copy(tmpDst, dstFilePath, true);

                            // Each extra format sits next to dstFilePath with the extension
                            // swapped, for example out.pdf with "TXT" gives out.TXT. An extra that
                            // fails is skipped silently. Any value not matched below exports as
                            // format 5, and only XML and PDF get their own parameter object.
                            foreach (string additionalFormat in additionalExportFormats)
                            {
                                // Reset for each extra format and released in the finally, so one
                                // format's parameters never reach the next export.
                                object additionalParams = null;
                                
                                try
                                {
                                    FileExportFormatEnum additionalExportFormat = (FileExportFormatEnum)5;
                                    string additionalExt = additionalFormat.ToUpper();
                                    string dst = Path.ChangeExtension(dstFilePath, additionalExt);

                                    if (additionalExt == "DOC")
                                        additionalExportFormat = (FileExportFormatEnum)0;
                                    else if (additionalExt == "RTF")
                                        additionalExportFormat = (FileExportFormatEnum)0;
                                    else if (additionalExt == "XLS")
                                        additionalExportFormat = (FileExportFormatEnum)2;
                                    else if (additionalExt == "TXT")
                                        additionalExportFormat = (FileExportFormatEnum)5;
                                    else if ((additionalExt == "HTM") || (additionalExt == "HTML"))
                                        additionalExportFormat = (FileExportFormatEnum)1;
                                    else if (additionalExt == "PDF")
                                    {
                                        additionalExportFormat = (FileExportFormatEnum)3;
                                        additionalParams = CreatePDFExportParams();
                                    }
                                    else if (additionalExt == "XML")
                                    {
                                        additionalExportFormat = (FileExportFormatEnum)6;
                                        additionalParams = CreateXmlExportParams();
                                    }

                                    loader.Engine.ExportPages(additionalExportFormat, dst, images, layouts, additionalParams, null);
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    try
                                    {
                                        if (additionalParams != null)
                                            ReleaseCom(additionalParams, false);
                                    }
                                    catch
                                    {
                                    }
                                    finally
                                    {
                                        additionalParams = null;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            try
                            {
                                File.Delete(tmpDst);
                            }
                            catch
                            {
                            }
                        }
                    }
                    finally
                    {
                        // Releases the per-page objects first, then empties and releases both
                        // collections, then docInfo and the parameter objects. ReleaseCom swallows
                        // errors, so every step runs.
                        foreach (object o in toDispose)
                            ReleaseCom(o, false);

                        if (layouts != null)
                        {
                            try 
                            {
                                // Empties the collection before it is released. A failure here is
                                // ignored so that the release still runs.
                                layouts.RemoveAll();
                            }
                            catch
                            {
                            }

                            ReleaseCom(layouts, false);
                        }

                        if (images != null)
                        {
                            try
                            {
                                images.RemoveAll();
                            }
                            catch
                            {
                            }

                            ReleaseCom(images, false);
                        }

                        if (docInfo != null)
                            ReleaseCom(docInfo, false);

                        if (pdfParams != null)
                            ReleaseCom(pdfParams, false);

                        if (pageProcessingParams != null)
                            ReleaseCom(pageProcessingParams, false);
                    }
                }
                finally
                {
                    // remove temporary directory
                    try
                    {
                        // ClearFolder reports nothing, so whether the folder survived is checked
                        // afterwards.
                        if (tempPath != null)
                            this.ClearFolder(tempPath, true);
                    }
                    finally
                    {
                        // A surviving folder is queued for Term or Dispose. A null tempPath makes
                        // Directory.Exists return false, so nothing is queued.
                        if (Directory.Exists(tempPath))
                            globalTempFolders.Add(tempPath);
                    }
                }
            }
            catch (OCREngineException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Every error other than OCREngineException, including the argument and file
                // checks above, becomes RecognitionFailed code 3.
                throw new OCREngineException( OCREngineError.RecognitionFailed, "3", ex);
            }
            finally
            {
                // Raised on success and on failure alike, after all cleanup.
                OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.End, srcFilePath, dstFilePath));
            }
        }

        /// <summary>
        /// Takes the split-page route only when SinglePageProcessing is on, the source extension is
        /// tif or tiff, and the destination is pdf, compared case-insensitively. For example,
        /// scan.TIF to out.PDF is split, while scan.png to out.pdf goes straight to
        /// InternalRecognize with no extra formats.
        /// </summary>
        public void Recognize(string srcFilePath, string dstFilePath)
        {
            string srcExt = Path.GetExtension(srcFilePath).TrimStart(new char[] { '.' }).ToLower();
            string dstExt = Path.GetExtension(dstFilePath).TrimStart(new char[] { '.' }).ToLower();
            
            if(settings.ImageProcessing.SinglePageProcessing)
                if (srcExt == "tif" || srcExt == "tiff" )
                    if (dstExt == "pdf")
                    {
                        ProcessWithSplitPage(srcFilePath, dstFilePath);

                        return;
                    }

            InternalRecognize(srcFilePath, dstFilePath, new string[] { });
        }

        /// <summary>
        /// Recognises straight to a string, with the same Start and End events and input checks as
        /// InternalRecognize. It uses no temp folders, no destination and null engine parameters,
        /// so none of the settings object is applied. A null result becomes RecognitionFailed code
        /// 4, and any other error that is not an OCREngineException becomes code 5.
        /// </summary>
        public string RecognizeToText(string srcFilePath)
        {
            OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Start, srcFilePath, string.Empty));

            try
            {
                if (!this.IsInitialized)
                    throw new OCREngineException( OCREngineError.EngineNotInitialized);

                if (!Validate())
                    throw new OCREngineException( OCREngineError.EngineNotInitialized);

                if ((srcFilePath == null) || (srcFilePath == string.Empty))
                    throw new ArgumentNullException("srcFilePath");

                if (!File.Exists(srcFilePath))
                    throw new FileNotFoundException("", srcFilePath);

                if (!this.caps.IsInputFormatSupported(srcFilePath))
                    throw new ArgumentOutOfRangeException("srcFilePath");

                PlainText plainText = loader.Engine.RecognizeImageAsPlainText(srcFilePath, null, null);
                
                if (plainText == null)
                    throw new OCREngineException(OCREngineError.RecognitionFailed, "4", new Exception("---"));

                return plainText.Text;                
            }
            catch (OCREngineException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new OCREngineException( OCREngineError.RecognitionFailed, "5", ex);
            }
            finally
            {
                OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.End, srcFilePath, string.Empty));
            }
        }

        #region IOCREngine Members

        /// <summary>
        /// Backing delegate for OCREngineEvent. It stays null until a handler subscribes, which
        /// OnOCREngineEvent checks.
        /// </summary>
        private EventHandler<OCREngineEventArgs> ocrEngineEvent;

        public event EventHandler<OCREngineEventArgs> OCREngineEvent
        {
            add
            {
                this.ocrEngineEvent += value;
            }
            remove
            {
                this.ocrEngineEvent -= value;
            }
        }

        /// <summary>
        /// Returns the caps object itself, not a copy.
        /// </summary>
        public IOCREngineCaps Caps
        {
            get { return this.caps; }
        }

        public bool IsAvailable
        {
            get 
            {
                // Asks the loader type statically, so it works before Init.
                return FREngine9Loader.IsFREngine9DllAvailable;
            }
        }

        public bool IsInitialized
        {
            get { return loader != null; }
        }

        public IOCREngineSettings Settings
        {
            // This is the same FRSettings instance that Recognize2 changes temporarily and then
            // restores.
            get { return settings; }
        }

        /// <summary>
        /// With a loaded engine, returns its license's RemainingUnits. Otherwise it loads a
        /// temporary engine just to read the value and disposes it through the using block. A
        /// missing license, a failed load or any other error returns 0, so 0 does not tell these
        /// cases apart from a used-up license.
        /// </summary>
        public int GetAvailablePages()
        {
            try
            {
                if ((loader != null) && (loader.Engine != null))
                {
                    return loader.Engine.CurrentLicense.RemainingUnits;
                }
                else
                {
                    FREngine9Loader l = new FREngine9Loader();

                    using (l)
                    {
                        if (l.Engine.CurrentLicense != null)
                        {
                            return l.Engine.CurrentLicense.RemainingUnits;
                        }
                        else
                            return 0;
                    }
                }
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// Splits a multi-page TIFF into single-page files in a private temp folder and recognises
        /// each one to its own PDF with InternalRecognize. It then merges the PDFs, runs the hook
        /// once on the merged file and copies it to dstFilePath. FRESinglePage stays set for the
        /// whole run and is cleared in the outer finally, so InternalRecognize skips the hook for
        /// each page. Errors inside the run become RecognitionFailed code 6.
        /// </summary>
        void ProcessWithSplitPage(string srcFilePath, string dstFilePath)
        {
            GlobalProperties.Set("FRESinglePage", true);
            
            #region try

            try
            {
                // get temp dir
                string sysTmpDir = Path.GetTempPath();

                // create temp sub folder
                string tmpDir = Path.Combine(sysTmpDir, Path.GetRandomFileName());
                Directory.CreateDirectory(tmpDir);

                #region try

                // DeleteBlankPages and BlankPageSizeKb are passed to the split, so blank pages may
                // be dropped before recognition and never reach the output.
                try
                {
                    // split tiff to a set of single-page tiff files
                    string[] tifs = OCREngineManager.SplitTiffFile(srcFilePath, tmpDir,
                        "snglpg", settings.ImageProcessing.DeleteBlankPages, settings.ImageProcessing.BlankPageSizeKb);

                    List<string> pdfs = new List<string>();
                    bool stopped = false;

                    for (int i = 0; i < tifs.Length; i++)
                    {
                        string tif = tifs[i];
                        string pdf = Path.ChangeExtension(tif, ".pdf");
                        
                        try
                        {
                            InternalRecognize(tif, pdf, new string[] { });
                            pdfs.Add(pdf);

                            // The cancel flag is checked only after a page succeeds, so the page
                            // in progress always finishes and is kept in the list.
                            if (GlobalProperties.GetBool("AutoOCRSpecialCancel", false) == true)
                            {
                                stopped = true;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // With ConvertToImagePdfIfError on, a page that fails recognition
                            // becomes an image-only PDF, so the document keeps its page count. If
                            // that conversion also fails, or the option is off, the whole run
                            // stops with the 1-based page number in the message.
                            if (settings.ImageProcessing.ConvertToImagePdfIfError)
                            {
                                // just convert to pdf image
                                bool b = OCREngineManager.Image2Pdf(tif, pdf);

                                if (b)
                                    pdfs.Add(pdf);
                                else
                                    throw new Exception(string.Format("Failed to convert the page {0} to PDF image.", i + 1), ex);
                            }
                            else
                            {
                                throw new Exception("Failed to recognize page: " + (i + 1) + ".",
                                    ex);
                            }
                        }
                    }

                    // Merges when the run was not cancelled. After a cancel it merges only if
                    // AutoOCRSpecialKeep is set, and then only the pages done so far. A cancel
                    // without that flag leaves dstFilePath untouched and returns without an error.
                    if (!stopped || (stopped && GlobalProperties.GetBool("AutoOCRSpecialKeep", false) == true))
                    {
                        string tmpPdf = NETCommon.Shell.FileName.GetTempFile("pdf");

                        try
                        {
                            bool b = OCREngineManager.MergeFiles(pdfs.ToArray(), tmpPdf);

                            if (!b)
                                throw new Exception(
                                    "Failed to merge PDF pages to a single PDF document.");

                            // here we process tmp dst, don't remove!
                            this.InternalBeforeEnd(tmpPdf);

                            // The hook has already run on tmpPdf, so the copy carries its changes.
                            // A failed copy is turned into an exception here.
                            bool bres = NETCommon.Shell.FileName.SafeCopyFile(tmpPdf, dstFilePath, true);

                            if (!bres)
                                throw new Exception(
                                    "Failed to copy the processed file to the destination folder (single page processing).");
                        }
                        finally
                        {
                            // remove tmp pdf safe
                            NETCommon.Shell.FileName.SafeDeleteFile(tmpPdf);
                        }
                    }

                }
                catch (Exception ex1)
                {
                    throw new OCREngineException(OCREngineError.RecognitionFailed, "6", ex1);
                }
                finally
                {
                    // remove tmp dir
                    try
                    {
                        // Uses the same two steps as ClearFolder. If the folder itself cannot be
                        // removed, it is queued for Term or Dispose.
                        foreach (string f in Directory.GetFiles(tmpDir))
                        {
                            try
                            {
                                File.Delete(f);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        Directory.Delete(tmpDir, true);
                    }
                    catch
                    {
                        globalTempFolders.Add(tmpDir);
                    }
                }

                #endregion
            }
            finally
            {
                // Cleared even after an error, so later InternalRecognize calls run the hook
                // again.
                GlobalProperties.Set("FRESinglePage", false);
            }

            #endregion
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the loader and clears queued folders like Term, but swallows all errors and
        /// leaves loader set, so IsInitialized still reports true afterwards.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (loader != null)
                    loader.Dispose();
            }
            catch
            {
            }
            finally
            {
                ClearGlobalTempFolders();
            }
        }

        #endregion
        /// <summary>
        /// Event trigger helper.
        /// </summary>
        /// <param name="e">OCREngine event arguments.</param>
        protected virtual void OnOCREngineEvent(OCREngineEventArgs e)
        {
            // Copying the field first keeps a handler removed by another thread between the check
            // and the call from causing a null call. Handler exceptions are ignored so a
            // subscriber cannot abort recognition, but handlers later in the invocation list are
            // skipped when an earlier one throws.
            EventHandler<OCREngineEventArgs> handler = ocrEngineEvent;
            if (handler != null)
            {
                try
                {
                    handler(this, e);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Stored in app domain data under FREngine8DontCheckEngineFeatures, so every instance in
        /// the domain shares the value. A missing value reads as false, and so does a stored value
        /// that is not a bool, because the failed cast is caught.
        /// </summary>
        public static bool DoNotCheckEngineFeatures
        {
            get
            {
                try
                {
                    object obj = AppDomain.CurrentDomain.GetData("FREngine8DontCheckEngineFeatures");

                    if (obj != null)
                        return (bool)obj;
                    else
                        return false;
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    AppDomain.CurrentDomain.SetData("FREngine8DontCheckEngineFeatures", value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Works like DoNotCheckEngineFeatures, but under the key FREngine9DontCheckAvailablePages.
        /// A setter failure is ignored.
        /// </summary>
        public static bool DoNotCheckAvailablePages
        {
            get
            {
                try
                {
                    object obj = AppDomain.CurrentDomain.GetData("FREngine9DontCheckAvailablePages");

                    if (obj != null)
                        return (bool)obj;
                    else
                        return false;
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    AppDomain.CurrentDomain.SetData("FREngine9DontCheckAvailablePages", value);
                }
                catch
                {
                }
            }
        }

        public static bool HideXmlSettings
        {
            get
            {
                return hideXmlSettings;
            }
            set
            {
                hideXmlSettings = value;
            }
        }
        
        #region IOCREngine2 Members

        /// <summary>
        /// Recognises with extra export formats. Any extras turn off SinglePageProcessing for this
        /// call, so the split route is taken only when there are no extras. The original value is
        /// restored in the finally, even after an error or an early return.
        /// </summary>
        public void Recognize2(string srcFilePath, string dstFilePath, string[] additionalExportFormats)
        {
            bool backup = settings.ImageProcessing.SinglePageProcessing;

            try
            {
                if (additionalExportFormats != null && additionalExportFormats.Length > 0)
                    settings.ImageProcessing.SinglePageProcessing = false;

                string srcExt = Path.GetExtension(srcFilePath).TrimStart(new char[] { '.' }).ToLower();
                string dstExt = Path.GetExtension(dstFilePath).TrimStart(new char[] { '.' }).ToLower();
                
                if(settings.ImageProcessing.SinglePageProcessing)
                    if (srcExt == "tif" || srcExt == "tiff")
                        if (dstExt == "pdf")
                        {
                            ProcessWithSplitPage(srcFilePath, dstFilePath);
                            return;
                        }

                List<string> additional = new List<string>();

                if (additionalExportFormats != null && additionalExportFormats.Length > 0)
                {
                    // Extras are upper-cased and kept only if the caps output list contains them,
                    // and then one entry equal to the destination format is removed. For example,
                    // with out.pdf and extras pdf, txt and foo, and caps listing PDF and TXT but
                    // not FOO, the list becomes PDF and TXT, then just TXT. Only the first match
                    // is removed, so extras pdf and PDF with out.pdf still leave one PDF.
                    List<string> outputFormats = new List<string>(caps.GetOutputFormats());

                    foreach (string format in additionalExportFormats)
                        if (outputFormats.Contains(format.ToUpper()))
                            additional.Add(format.ToUpper());

                    string dstFormat = Path.GetExtension(dstFilePath).TrimStart(new char[] { '.' }).ToUpper();

                    int index = additional.IndexOf(dstFormat);


                    if (index >= 0)
                        additional.RemoveAt(index);
                }

                InternalRecognize(srcFilePath, dstFilePath, additional.ToArray());                
            }
            finally
            {
                settings.ImageProcessing.SinglePageProcessing = backup;
            }
        }

        #endregion
    }
}
