/*
 * Wraps a COM recognition engine, reached through the FREngine types, behind the IOCREngine
 * interfaces. Init creates an FREngine10Loader whose Engine every later call uses, and Term or
 * Dispose releases it and removes leftover temp folders. The Create* helpers copy values from the
 * shared FRSettings object into freshly created engine parameter objects, which the calling method
 * releases when it finishes. Recognize and Recognize2 choose a route: a TIFF-to-PDF job can be
 * split into single pages, a PDF-to-PDF job can be handed to another engine, and anything else
 * runs InternalRecognize, which loads, preprocesses, recognizes and exports one document. Progress
 * goes out through OCREngineEvent, and some steps are steered by AppDomain data and
 * GlobalProperties flags such as FRESinglePage.
 */
namespace OCR.Engines.FR10
{
	#region Using Directives

    using System;
    using System.IO;
    using System.Globalization;
    using System.Reflection;
    using NETCommon.Shell;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using NETCommon;

	#endregion

	/// <summary>
	/// One instance owns one loader, one settings object and one capabilities object. Most settings
	/// are read again on each recognition call, so edits made between calls apply to the next call;
	/// the multiprocessing settings are read only in Init.
	/// </summary>
	[OCREngine("FREngine10", "Abbyy Fine Reader 10 Engine")]
	public class FRE : IOCREngine2, IOCREngine, IDisposable
	{
		#region Members

		/// <summary>
		/// Static, so the value is shared by every instance in the process; here it is read and
		/// written only through HideXmlSettings.
		/// </summary>
		static bool hideXmlSettings;
		/// <summary>
		/// Answers which input and output file types are accepted (checked in InternalRecognize and
		/// RecognizeToText) and which extra export formats Recognize2 keeps.
		/// </summary>
		FRECaps caps;
		/// <summary>
		/// Null means not initialized: IsInitialized tests exactly this field, Init returns early
		/// when it is set, and Term sets it back to null.
		/// </summary>
		FREngine10Loader loader;
		/// <summary>
		/// Created once in the constructor and never replaced; the Settings property hands out this
		/// same object, so callers change settings in place.
		/// </summary>
		FRSettings settings;
		/// <summary>
		/// Temp folders that could not be deleted after split-page processing; Term and Dispose
		/// retry them through ClearGlobalTempFolders.
		/// </summary>
		List<string> globalTempFolders;

		#endregion

		#region Create Execution Modes And Params

        /// <summary>
        /// With final set, FinalReleaseComObject drops every runtime-callable-wrapper reference at
        /// once; otherwise one reference is released. Any exception, such as an ArgumentException
        /// for an object that is not a COM object, is ignored so cleanup code in finally blocks
        /// cannot throw.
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
			catch {}
		}

        /// <summary>
        /// Tries to delete each recorded folder, then forgets only the ones that are really gone; a
        /// folder that still exists stays in the list for the next Term or Dispose.
        /// </summary>
        void ClearGlobalTempFolders()
        {
            foreach(string folder in globalTempFolders)
                 ClearFolder(folder, true);
            // Walks backwards so RemoveAt does not shift entries that have not been checked yet;
            // with three entries and index 1 removed, index 0 is still visited next.
            for(int i = globalTempFolders.Count - 1; i >= 0 ; i--)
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
        /// Best effort: every file delete and the final folder delete swallow their own errors, so
        /// one locked file does not stop the others from being removed.
        /// </summary>
        void ClearFolder(string folder, bool deleteFolder)
        {
            try
            {
                foreach(string file in Directory.GetFiles(folder))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                    }
                }
                
            }
            catch
            {
            }
            // Directory.Delete with recursive true also removes subfolders, which the file loop
            // above does not touch.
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
        /// Builds the preprocessing mode passed to AddImageFile and PrepareImage. Preview creation
        /// is always off, and the remaining fields come from the ImageProcessing settings.
        /// </summary>
        FREngine.PrepareImageMode CreatePrepareImageMode()
		{
			FREngine.PrepareImageMode ret = null;

			ret = loader.Engine.CreatePrepareImageMode();

			ret.CorrectSkewMode =		settings.ImageProcessing.SkewFlags;
			ret.DiscardColorImage =		settings.ImageProcessing.DiscardColorImage;
			ret.InvertImage =			settings.ImageProcessing.Invert;
			ret.MirrorImage =			settings.ImageProcessing.Mirror;
			ret.CreatePreview =			false;
			// The integer setting is cast straight to the engine enum, so the stored number must
			// be a value of RotationTypeEnum itself, not an index.
			ret.Rotation =				(FREngine.RotationTypeEnum)settings.ImageProcessing.Rotation;

			return ret;
		}

		/// <summary>
		/// Builds document-level synthesis options from the DocSynthesis settings.
		/// InternalRecognize passes the result to Process and Recognize1 to RecognizeImageFile;
		/// with a predefined profile it is not built at all.
		/// </summary>
		FREngine.SynthesisParamsForDocument CreateDocumentSynthesisParams()
		{
			FREngine.SynthesisParamsForDocument ret = null;

			ret = loader.Engine.CreateSynthesisParamsForDocument();

			ret.DetectDocumentStructure =								settings.DocSynthesis.DetectDocumentStructure;
			ret.DetectFontFormatting =									settings.DocSynthesis.DetectFontFormatting;
			ret.DocumentStructureDetectionParams.DetectCaptions =		settings.DocSynthesis.DetectCaptions;
			ret.DocumentStructureDetectionParams.DetectColumns =		settings.DocSynthesis.DetectColumns;
			ret.DocumentStructureDetectionParams.DetectFootnotes =		settings.DocSynthesis.DetectFootnotes;
			ret.DocumentStructureDetectionParams.DetectHeadlines =		settings.DocSynthesis.DetectHeadlines;
			ret.DocumentStructureDetectionParams.DetectLists =			settings.DocSynthesis.DetectLists;
			ret.DocumentStructureDetectionParams.DetectOverflowingParagraphs = settings.DocSynthesis.DetectOverflowingParagraphs;
			ret.DocumentStructureDetectionParams.DetectRunningTitles =	settings.DocSynthesis.DetectRunningTitles;
			ret.DocumentStructureDetectionParams.DetectTableOfContents = settings.DocSynthesis.DetectTOC;

			ret.FontFormattingDetectionParams.DetectBold =				settings.DocSynthesis.DetectBold;
			ret.FontFormattingDetectionParams.DetectDropCaps =			settings.DocSynthesis.DetectDropCaps;
			ret.FontFormattingDetectionParams.DetectFontFamily =		settings.DocSynthesis.DetectFontFamily;
			ret.FontFormattingDetectionParams.DetectFontSize =			settings.DocSynthesis.DetectFontSize;
			ret.FontFormattingDetectionParams.DetectItalic =			settings.DocSynthesis.DetectItalic;
			ret.FontFormattingDetectionParams.DetectMonospace =			settings.DocSynthesis.DetectMonospace;
			ret.FontFormattingDetectionParams.DetectScaling =			settings.DocSynthesis.DetectScaling;
			ret.FontFormattingDetectionParams.DetectSerifs =			settings.DocSynthesis.DetectSerifs;
			ret.FontFormattingDetectionParams.DetectSmallCaps =			settings.DocSynthesis.DetectSmallCaps;
			ret.FontFormattingDetectionParams.DetectSpacing =			settings.DocSynthesis.DetectSpacing;
			ret.FontFormattingDetectionParams.DetectSubscriptsSuperscripts = settings.DocSynthesis.DetectSubsSuper;
			ret.FontFormattingDetectionParams.DetectUnderlineStrikeout = settings.DocSynthesis.DetectUnderStrike;
			// LowMemoryMode and PagePoolSize are handed to the engine unchanged; no range is
			// checked here.
			ret.LowMemoryMode =											settings.DocSynthesis.LowMemoryMode;
			ret.PagePoolSize =											settings.DocSynthesis.PagePoolSize;
			ret.DocumentStructureDetectionParams.DetectLists =			settings.DocSynthesis.DetectLists;
			return ret;
		}

		/// <summary>
		/// Builds page-level synthesis options from the PageSynthesis settings; the font-formatting
		/// subset here covers only bold, family and size.
		/// </summary>
		FREngine.SynthesisParamsForPage CreatePageSynthesisParams()
		{
			FREngine.SynthesisParamsForPage ret = null;

			ret = loader.Engine.CreateSynthesisParamsForPage();

			ret.AllowGrayBackgroundColor =				settings.PageSynthesis.AllowGrayBackgroundColor;
			ret.AllowGrayTextColor =					settings.PageSynthesis.AllowGrayTextColor;
			ret.CorrectDynamicRange =					settings.PageSynthesis.CorrectDynamicRange;
			ret.DetectBackgroundColor =					settings.PageSynthesis.DetectBackColor;
			ret.DetectDocumentLinks =					settings.PageSynthesis.DetectDocumentLinks;
			ret.DetectFontFormattingAtPageLevel =		settings.PageSynthesis.DetectFontsAtPageLevel;
			ret.DetectHyperlinks =						settings.PageSynthesis.DetectHyperlinks;
			ret.DetectTextColor =						settings.PageSynthesis.DetectTextColor;

			ret.FontFormattingDetectionParams.DetectBold =			settings.PageSynthesis.DetectBold;
			ret.FontFormattingDetectionParams.DetectFontFamily =	settings.PageSynthesis.DetectFontFamily;
			ret.FontFormattingDetectionParams.DetectFontSize =		settings.PageSynthesis.DetectFontSize;

			ret.InsertEmptyParagraphsForBigInterlines =	settings.PageSynthesis.InsertEmptyParagraphsForBigInterlines;
			// Like Rotation, the integer is cast straight to the enum, so it must hold an enum
			// value.
			ret.ParagraphExtractionMode =				(FREngine.ParagraphExtractionModeEnum)settings.PageSynthesis.ParagraphExtractionMode;
			
			return ret;
		}

		/// <summary>
		/// Variant used when a predefined profile is enabled: only recognizer options are set, so
		/// page analysis, table analysis, orientation and texture settings keep whatever the loaded
		/// profile gives.
		/// </summary>
		FREngine.PageProcessingParams CreatePageProcessingParamsProfile()
		{
			FREngine.PageProcessingParams ret = null;

			ret = loader.Engine.CreatePageProcessingParams();

			FREngine.RecognizerParams recognizerParams = ret.RecognizerParams;

			recognizerParams.BalancedMode =						settings.Recognizer.BalancedMode;
			recognizerParams.FastMode =							settings.Recognizer.FastMode;

			recognizerParams.OneLinePerBlock =					settings.Recognizer.OneLinePerBlock;
			recognizerParams.OneWordPerLine =					settings.Recognizer.OneWordPerLine;

			recognizerParams.ProhibitHyphenation =				settings.Recognizer.ProhibitHypenation;
			recognizerParams.ProhibitInterblockHyphenation =	settings.Recognizer.ProhibitInterblockHypenation;
			recognizerParams.ProhibitItalic =					settings.Recognizer.ProhibitItalic;
			recognizerParams.ProhibitSubscript =				settings.Recognizer.ProhibitSubscript;
			recognizerParams.ProhibitSuperscript =				settings.Recognizer.ProhibitSuperscript;

			try
			{
				// TextType is an index into the enum's values as Enum.GetValues returns them
				// (sorted by value), not an enum value: 0 picks the first entry. An index past the
				// end throws, the catch swallows it, and TextType keeps the engine default.
				Array textTypes = Enum.GetValues(typeof(FREngine.TextTypeEnum));
				recognizerParams.TextType = (FREngine.TextTypeEnum)textTypes.GetValue(settings.Recognizer.TextType);
			}
			catch
			{
			}

			try
			{
				// If the engine rejects the language name, the error is swallowed and recognition
				// runs with the default language.
				recognizerParams.SetPredefinedTextLanguage(settings.Recognizer.RecognitionLanguage);
			}
			catch
			{
			}

			return ret;
		}

		/// <summary>
		/// Full variant used without a profile: page analysis, table analysis, recognizer,
		/// orientation detection and texture removal are all taken from settings.
		/// </summary>
		FREngine.PageProcessingParams CreatePageProcessingParams()
		{
			FREngine.PageProcessingParams ret = null;

			ret = loader.Engine.CreatePageProcessingParams();

			FREngine.PageAnalysisParams pageAnalysisParams = ret.PageAnalysisParams;

			pageAnalysisParams.DetectPictures =					settings.PageAnalysis.DetectPictures;
			pageAnalysisParams.DetectTables =					settings.PageAnalysis.DetectTables;
			pageAnalysisParams.SingleColumnMode =				settings.PageAnalysis.SingleColumnMode;
			pageAnalysisParams.DetectSeparators =				settings.PageAnalysis.DetectSeparators;
			pageAnalysisParams.DetectVectorGraphics =			settings.PageAnalysis.DelectVectorGraphics;
			pageAnalysisParams.NoShadowsMode =					settings.PageAnalysis.NoShadow;
			pageAnalysisParams.ProhibitDoublePageMode =			settings.PageAnalysis.ProhibitDoublePage;
			pageAnalysisParams.ProhibitModelAnalysis =			settings.PageAnalysis.ProhibitModelAnalysis;

			FREngine.TableAnalysisParams tableAnalysisParams = pageAnalysisParams.TableAnalysisParams;

			tableAnalysisParams.DetectCellsOrientation =		settings.TableAnalysis.DetectCellsOrientation;
			tableAnalysisParams.SingleLinePerCell =				settings.TableAnalysis.SingleLinePerCell;
			tableAnalysisParams.SplitOnlyBySeparators =			settings.TableAnalysis.SplitOnlyBySeparators;
			tableAnalysisParams.DetectCellsInversion =			settings.TableAnalysis.DetectCellsInversion;

			FREngine.RecognizerParams recognizerParams = ret.RecognizerParams;

			// Balanced and fast mode are set in separate guarded blocks, so an engine refusing
			// either one still lets the other and all later options be applied.
			try
			{
                recognizerParams.BalancedMode = settings.Recognizer.BalancedMode;
			}
			catch
			{
			}

			try
			{
                recognizerParams.FastMode = settings.Recognizer.FastMode;
			}
			catch
			{
			}

			recognizerParams.OneLinePerBlock =					settings.Recognizer.OneLinePerBlock;
			recognizerParams.OneWordPerLine =					settings.Recognizer.OneWordPerLine;

			recognizerParams.ProhibitHyphenation =				settings.Recognizer.ProhibitHypenation;
			recognizerParams.ProhibitInterblockHyphenation =	settings.Recognizer.ProhibitInterblockHypenation;
			recognizerParams.ProhibitItalic =					settings.Recognizer.ProhibitItalic;
			recognizerParams.ProhibitSubscript =				settings.Recognizer.ProhibitSubscript;
			recognizerParams.ProhibitSuperscript =				settings.Recognizer.ProhibitSuperscript;

			try
			{
				Array textTypes = Enum.GetValues(typeof(FREngine.TextTypeEnum));
				recognizerParams.TextType = (FREngine.TextTypeEnum)textTypes.GetValue(settings.Recognizer.TextType);
			}
			catch
			{
			}

			try
			{
				recognizerParams.SetPredefinedTextLanguage(settings.Recognizer.RecognitionLanguage);
			}
			catch
			{
			}

			// Orientation detection is driven by an ImageProcessing setting even though it is a
			// page processing option.
			ret.DetectOrientation = settings.ImageProcessing.DetectOrientation;

			FREngine.ObjectsExtractionParams objectsExtractionParams = ret.ObjectsExtractionParams;
			objectsExtractionParams.RemoveTexture = settings.ImageProcessing.RemoveTexture;
			return ret;
		}

		/// <summary>
		/// Lets the engine preprocess a source image into files inside a new random folder under
		/// the system temp path and returns their paths. The folder is left in place; tempPath is
		/// handed back so the caller can remove it.
		/// </summary>
		string[] PrepareImage(string srcFilePath, ref FREngine.DocumentInfo docInfo, out string tempPath)
		{
			string temp = Path.GetTempPath();
			tempPath = Path.Combine(temp, Path.GetRandomFileName());

			Directory.CreateDirectory(tempPath);

			FREngine.PrepareImageMode prepareImageMode = null;
			try
			{
				prepareImageMode = CreatePrepareImageMode();
				FREngine.StringsCollection bmpFilesInfo = null;
				try
				{
					// docInfo is passed through to the engine by reference; the returned
					// collection holds one path per prepared image.
					bmpFilesInfo = loader.Engine.PrepareImage(srcFilePath, tempPath, prepareImageMode, -1, null, docInfo);
					List<string> images = new List<string>();
					for (int i = 0; i < bmpFilesInfo.Count; i++)
					{
						images.Add(bmpFilesInfo.Item(i));
					}
					// The return inside try still runs both finally blocks, so the collection and
					// the mode are released after the paths have been copied into a managed array.
					return images.ToArray();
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
		/// Builds PDF export options from PDFExport settings for the main export and for an extra
		/// PDF export in InternalRecognize.
		/// </summary>
		FREngine.PDFExportParams CreatePDFExportParams()
		{
			FREngine.PDFExportParams ret = null;

			ret = loader.Engine.CreatePDFExportParams();

			ret.PDFFeatures.EmbedFonts =						settings.PDFExport.EmbedFonts;
			ret.TextExportMode =								(FREngine.PDFExportModeEnum)settings.PDFExport.PdfExportMode;

			// With KeepOrigRes the resolution type is Original and 300 is stored only as the
			// Resolution value; otherwise the configured picture resolution is used as a fixed
			// value, for example 150 gives PRT_Fixed at 150.
			if (settings.PDFExport.KeepOrigRes)
			{
				ret.Resolution =								300;
				ret.ResolutionType =							FREngine.PDFResolutionTypeEnum.PRT_Original;
			}
			else
			{
				ret.Resolution =								settings.PDFExport.PdfPictureResolution;
				ret.ResolutionType =							FREngine.PDFResolutionTypeEnum.PRT_Fixed;
			}

			ret.Scenario =										(FREngine.PDFExportScenarioEnum)settings.PDFExport.PdfScenario;
			
			// A failed MRC assignment is ignored and MRCMode keeps the engine default, which the
			// check further down then reads.
			try
			{
				ret.MRCMode =									(FREngine.PDFMRCModeEnum)settings.PDFExport.MCR;
			}
			catch
			{
			}

			ret.PDFFeatures.ReplaceUncertainWordsWithImage =	settings.PDFExport.ReplaceUncertainWordsWithImages;
			ret.PDFFeatures.WriteLinks =						settings.PDFExport.WriteLinks;
			ret.PDFFeatures.WriteMetaDataToXmp =				settings.PDFExport.WriteXmp;
			ret.PDFFeatures.WriteTaggedPDF =					settings.PDFExport.WriteTagged;

			ret.Colority =										(FREngine.PDFColorityModeEnum)settings.PDFExport.Colority;
			ret.PictureCompressionParams.JpegQuality =			settings.PDFExport.JpegQuality;

            // Background quality is set only when MRCMode is something other than images-only, and
            // it reuses the JPEG quality value.
            if (ret.MRCMode != FREngine.PDFMRCModeEnum.PMM_UseImagesOnly)
                ret.PictureCompressionParams.MRCParams.BackgroundQuality = settings.PDFExport.JpegQuality;

			ret.PictureCompressionParams.ColorFormat =			(FREngine.ExportPictureFormatEnum)settings.PDFExport.PdfColorPictureFormat;
			ret.PictureCompressionParams.GrayFormat =			(FREngine.ExportPictureFormatEnum)settings.PDFExport.PdfGrayPictureFormat;
			ret.PictureCompressionParams.BwFormat =				(FREngine.ExportPictureFormatEnum)settings.PDFExport.PdfBWPictureFormat;

			// This block comes after the WriteTagged assignment, so with PdfA on, tagged output is
			// forced off whatever WriteTagged says, and PDF/A-1b compliance is requested.
			if (settings.PDFExport.PdfA)
			{
				ret.PDFFeatures.WriteTaggedPDF =				false;
				ret.PDFAComplianceMode =						FREngine.PDFAComplianceModeEnum.PAMC_PdfA1b;
			}
			else
			{
				ret.PDFAComplianceMode =						FREngine.PDFAComplianceModeEnum.PAMC_None;
			}

			return ret;
		}

		/// <summary>
		/// Builds XML export options from XMLExport settings; WriteCharAttributes is an integer
		/// cast directly to the engine enum.
		/// </summary>
		FREngine.XMLExportParams CreateXmlExportParams()
		{
			FREngine.XMLExportParams ret = null;

			ret = loader.Engine.CreateXMLExportParams();
			ret.WriteCharAttributes =							(FREngine.XMLCharAttributesEnum)settings.XMLExport.WriteCharAttributes;
			ret.WriteNondeskewedCoordinates =					settings.XMLExport.WriteOriginalCoordinates;
			ret.WriteCharFormatting =							settings.XMLExport.WriteCharFormats;
			ret.WriteCharacterRecognitionVariants =				settings.XMLExport.WriteCharRecVariants;
			ret.WriteWordRecognitionVariants =					settings.XMLExport.WriteWordRecVariants;
			
			return ret;
		}

		#endregion

		#region Validate

		/// <summary>
		/// True only when AppDomain data under "FREngine10" converts to a nonzero Int32. Missing
		/// data gives null, Convert.ToInt32(null) returns 0, so the result is false; a value that
		/// cannot convert throws, and the catch also returns false.
		/// </summary>
		bool Validate()
		{
			try
			{
				Int32 val = System.Convert.ToInt32(AppDomain.CurrentDomain.GetData("FREngine10"));
				return !(val == 0);
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region IOCREngine members

		#region Init

		/// <summary>
		/// Safe to call again: a second call returns at once while a loader exists. On any failure
		/// the half-built loader is disposed and cleared, so IsInitialized stays false and a later
		/// Init starts over.
		/// </summary>
		public void Init()
		{
            try
            {
                if (loader != null)
                    return;

                loader = new FREngine10Loader();

                // A loader whose Engine is null is treated as a failed start and goes through the
                // cleanup below.
                if (loader.Engine == null)
                    throw new OCREngineException(OCREngineError.EngineInitFailed, "1", new Exception("-"));

                try
                {
                    // A positive process count selects parallel mode, while zero or less selects
                    // sequential mode; the count itself is still written as given. Failures in
                    // this block are swallowed so Init succeeds with the engine defaults.
                    if (settings.MultiProc.RecProcessesCount > 0)
                        loader.Engine.MultiProcessingParams.MultiProcessingMode =
                            FREngine.MultiProcessingModeEnum.MPM_Parallel;
                    else
                        loader.Engine.MultiProcessingParams.MultiProcessingMode =
                            FREngine.MultiProcessingModeEnum.MPM_Sequential;

                    loader.Engine.MultiProcessingParams.RecognitionProcessesCount = settings.MultiProc.RecProcessesCount;
                    loader.Engine.MultiProcessingParams.UseOnlyPhysicalCPUCores = settings.MultiProc.UsePhysicalCPUs;
                }
                catch
                {
                }
            }
            catch (OCREngineException ex)
            {
                // Same cleanup as the general catch below; this branch exists so an
                // OCREngineException leaves without being wrapped again.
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
                // Any other failure is wrapped as EngineInitFailed, with a code string different
                // from the null-engine case so the two paths can be told apart.
                throw new OCREngineException(OCREngineError.EngineInitFailed, "2", ex);
            }
		}

		#endregion

		#region Term

		/// <summary>
		/// loader is cleared and the temp folders are cleaned even when disposing the loader
		/// throws. The failure is still reported as EngineTermFailed.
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
                throw new OCREngineException(OCREngineError.EngineTermFailed, ex);
			}
            finally
            {
                loader = null;
                ClearGlobalTempFolders();
            }
		}

		#endregion

		#region Recognize1

		/// <summary>
		/// Recognizes and exports straight to a PDF in one engine call, with none of the argument
		/// checks, events or preprocessing of InternalRecognize. It uses loader.Engine directly, so
		/// Init must have run; otherwise the resulting NullReferenceException comes back wrapped as
		/// RecognitionFailed.
		/// </summary>
		public void Recognize1(string srcFilePath, string dstFilePath)
		{
			try
			{
				FREngine.SynthesisParamsForPage pageSynthesisParams = CreatePageSynthesisParams();
				FREngine.PageProcessingParams pageProcessingParams = CreatePageProcessingParams();
				FREngine.SynthesisParamsForDocument documentSynthesisParams = CreateDocumentSynthesisParams();
				try
				{
					loader.Engine.RecognizeImageFile(srcFilePath, pageProcessingParams, pageSynthesisParams, documentSynthesisParams, FREngine.FileExportFormatEnum.FEF_PDF, null, null, dstFilePath);
				}
				finally
				{
					if (pageSynthesisParams != null)
						ReleaseCom(pageSynthesisParams, false);
					if (pageProcessingParams != null)
						ReleaseCom(pageProcessingParams, false);
					if (documentSynthesisParams != null)
						ReleaseCom(documentSynthesisParams, false);
				}
			}
			catch (Exception ex)
			{
                throw new OCREngineException(OCREngineError.RecognitionFailed, "1", ex);
			}
		}

		#endregion

		#region InternalBeforeEnd

		/// <summary>
		/// If another component has put an object under "Engine_FREngine10" in AppDomain data, its
		/// non-public instance method InternalBeforeEnd is called with this engine and the path of
		/// the exported temp file, before that file is copied to its final place.
		/// </summary>
		void InternalBeforeEnd(string tmpDst)
		{
			object hook = AppDomain.CurrentDomain.GetData("Engine_FREngine10");
            if (hook != null)
            {
                try
                {
                    // InvokeMember binds by name at run time; a missing method or an exception
                    // inside it comes back as an exception that is rethrown and then wrapped by
                    // InternalRecognize as RecognitionFailed.
                    hook.GetType().InvokeMember("InternalBeforeEnd", 
                        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, 
                        null, hook, new object[] { 
                        this,
                        tmpDst});
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
		}

		#endregion

		#region InternalRecognize

		/// <summary>
		/// Single-document pipeline: check arguments, build parameters (or load a profile), open
		/// the image, correct each page, recognize, export to a temp file, run the hook, copy to
		/// the destination, then write any extra formats next to it. Events go out in the order
		/// Start, Open, Recognize, Export, End, and any step can stop the sequence early.
		/// </summary>
		void InternalRecognize(string srcFilePath, string dstFilePath, string[] additionalExportFormats)
		{
			OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Start, srcFilePath, dstFilePath));

			try
			{
				// Each guard throws inside the try, so the Start event above is always paired with
				// the End event in the finally block, even when a check rejects the call.
				if (!IsInitialized)
					throw new OCREngineException(OCREngineError.EngineNotInitialized);

				// Validate depends on AppDomain data, so an initialized engine can still be
				// rejected as not initialized.
				if (!Validate())
					throw new OCREngineException(OCREngineError.EngineNotInitialized);

				if (srcFilePath == null || srcFilePath == String.Empty)
					throw new ArgumentNullException(@"srcFilePath");

				if (!File.Exists(srcFilePath))
					throw new FileNotFoundException("", srcFilePath);

				// Format support is decided by the caps object from the file path; dstFilePath
				// gets the same check further down.
				if (!caps.IsInputFormatSupported(srcFilePath))
					throw new ArgumentOutOfRangeException(@"srcFilePath");

				if (dstFilePath == null || dstFilePath == String.Empty)
					throw new ArgumentNullException(@"dstFilePath");

				if (!caps.IsOutputFormatSupported(dstFilePath))
					throw new ArgumentOutOfRangeException(@"dstFilePath");

				object exportParams = null;
				FREngine.PrepareImageMode prepareImageMode = null;
				FREngine.PageProcessingParams pageProcessingParams = null;
				FREngine.SynthesisParamsForPage pageSynthesisParams = null;
				FREngine.SynthesisParamsForDocument documentSynthesisParams = null;
				FREngine.FRDocument document = null;
				try
				{
					// With a predefined profile, the engine profile supplies the preprocessing and
					// synthesis settings. prepareImageMode, pageSynthesisParams and
					// documentSynthesisParams stay null and go to AddImageFile and Process as null,
					// and the per-page image corrections further down are skipped.
					if (settings.PreProf.Enabled)
					{
						// The profile is loaded into the shared engine object, so it stays in
						// effect for later calls on the same engine.
						loader.Engine.LoadPredefinedProfile(settings.PreProf.Predefined);
						pageProcessingParams = CreatePageProcessingParamsProfile();
					}
					else
					{
						prepareImageMode = CreatePrepareImageMode();
							
						pageProcessingParams = CreatePageProcessingParams();

						pageSynthesisParams = CreatePageSynthesisParams();

						documentSynthesisParams = CreateDocumentSynthesisParams();
					}

					// Tells the engine not to keep image documents in memory, set before the
					// document is created.
					loader.Engine.CreateImageDocumentsInMemory = false;
					document = loader.Engine.CreateFRDocument();

					OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Open, srcFilePath, dstFilePath));

					// prepareImageMode is null when a profile is used, leaving preprocessing to
					// the engine.
					document.AddImageFile(srcFilePath, prepareImageMode, null);

					if (!settings.PreProf.Enabled)
					{
						// Corrections run in this order on every page. Most of them act only on
						// color pages; resolution change, perspective correction and dithering
						// apply to any page. RemoveGarbage is checked after dithering, so it sees
						// the color type as it stands after ConvertToBW.
						for (int i = 0; i < document.Pages.Count; i++)
						{
							FREngine.FRPage page = document.Pages[i];
																
							if (settings.ImageProcessing.CorrectResolution)
								page.ImageDocument.ChangeResolution(settings.ImageProcessing.Resolution);
							if (settings.ImageProcessing.SubstractColor && page.ImageDocument.ImageColorType == FREngine.ImageColorTypeEnum.ICT_Color)
								page.ImageDocument.SubtractColor((byte)settings.ImageProcessing.SubsHue, settings.ImageProcessing.SubsBoundary);
							if (settings.ImageProcessing.RemoveColorObjects && page.ImageDocument.ImageColorType == FREngine.ImageColorTypeEnum.ICT_Color)
								page.ImageDocument.RemoveColorObjects(null, (FREngine.ObjectsColorEnum)settings.ImageProcessing.ObjectColor, (FREngine.ObjectsTypeEnum)settings.ImageProcessing.ObjectType);
							if (settings.ImageProcessing.RemoveISONoise && page.ImageDocument.ImageColorType == FREngine.ImageColorTypeEnum.ICT_Color)
								page.ImageDocument.RemoveCameraNoise(null);
							if (settings.ImageProcessing.CorrectMotionBlur && page.ImageDocument.ImageColorType == FREngine.ImageColorTypeEnum.ICT_Color)
								page.ImageDocument.RemoveCameraBlur(null);
							if (settings.ImageProcessing.Correct3DPerspective)
								page.RemoveGeometricalDistortions(pageProcessingParams.ObjectsExtractionParams);
							if (settings.ImageProcessing.EvenBrightness && page.ImageDocument.ImageColorType == FREngine.ImageColorTypeEnum.ICT_Color)
								page.ImageDocument.EvenBrightness();
							if (settings.ImageProcessing.Descreen && page.ImageDocument.ImageColorType == FREngine.ImageColorTypeEnum.ICT_Color)
								page.ImageDocument.DescreenImage();
							if (settings.ImageProcessing.ConvertToBW)
								page.ImageDocument.DitherImage((FREngine.DitheringMethodEnum)settings.ImageProcessing.Dither);
							if (settings.ImageProcessing.RemoveGarbage && page.ImageDocument.ImageColorType == FREngine.ImageColorTypeEnum.ICT_BlackWhite)
								page.ImageDocument.RemoveGarbage(null, settings.ImageProcessing.GarbageSize > 0 ? settings.ImageProcessing.GarbageSize : -1);
						}
					}

					OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Recognize, srcFilePath, dstFilePath));
					
					// Synthesis parameters may be null here when a profile is active.
					document.Process(pageProcessingParams, pageSynthesisParams, documentSynthesisParams);

					// The export format comes from the destination extension, upper-cased without
					// the dot: "C:\out\Report.Docx" gives "DOCX" and FEF_DOCX.
					String ext = Path.GetExtension(dstFilePath).TrimStart('.').ToUpper();
					// An extension matching none of the branches below keeps FEF_PDF with no
					// export parameters.
					FREngine.FileExportFormatEnum format = FREngine.FileExportFormatEnum.FEF_PDF;
					// PDF output always gets export parameters built from settings, with or
					// without PdfA.
					if (ext == @"PDF")
					{
						if (settings.PDFExport.PdfA)
						{
							exportParams = CreatePDFExportParams();
							format = FREngine.FileExportFormatEnum.FEF_PDF;
						}
						else
						{
							exportParams = CreatePDFExportParams();
							format = FREngine.FileExportFormatEnum.FEF_PDF;
						}
					}
					else if (ext == @"RTF" || ext == @"DOC" || ext == @"DOCX")
					{
						format = FREngine.FileExportFormatEnum.FEF_RTF;
						if (ext == @"DOCX")
							format = FREngine.FileExportFormatEnum.FEF_DOCX;
					}
					else if (ext == @"HTML" || ext == @"HTM")
					{
						format = FREngine.FileExportFormatEnum.FEF_HTML;
					}
					else if (ext == @"XLS" || ext == @"XLSX")
					{
						format = FREngine.FileExportFormatEnum.FEF_XLS;
						if (ext == @"XLSX")
							format = FREngine.FileExportFormatEnum.FEF_XLSX;
					}
					else if (ext == @"TXT")
					{
						// Plain text is exported as one column, with the encoding taken as an
						// integer cast to the engine enum.
						format = FREngine.FileExportFormatEnum.FEF_TextOneColumn;
						FREngine.TextExportParams textExportParams = null;
						textExportParams = loader.Engine.CreateTextExportParams();
						textExportParams.EncodingType =					(FREngine.TextEncodingTypeEnum)settings.TextExport.TextEncoding;
						exportParams = textExportParams;
					}
					else if (ext == @"XML")
					{
						format = FREngine.FileExportFormatEnum.FEF_XML;
						exportParams = CreateXmlExportParams();
					}
                    else if (ext == "PPT" || ext == "PPTX")
                    {
                        // PPT and PPTX both use the PPTX format.
                        format = FREngine.FileExportFormatEnum.FEF_PPTX;
                    }

                    // Exporting to a temp file first means the destination is written only after
                    // the export, and the hook, have succeeded.
                    string tmpDst = FileName.GetTempFile(ext);

                    try
                    {
                        OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Export, srcFilePath, dstFilePath));
                        document.Export(tmpDst, format, exportParams);
                        // During split-page processing FRESinglePage is true, so the hook is
                        // skipped per page and run once on the merged file instead.
                        if (!GlobalProperties.GetBool("FRESinglePage", false))
                            InternalBeforeEnd(tmpDst);
                        // Overwrites an existing destination file.
                        File.Copy(tmpDst, dstFilePath, true);

                        // Extra formats come from Recognize2; Recognize passes an empty array, so
                        // this loop does nothing then.
                        foreach (string additionalFormat in additionalExportFormats)
                        {
                            object additionalParams = null;
                            try
                            {
                                try
                                {
                                    // An extension matching none of the branches below is exported
                                    // as one-column text with no parameters.
                                    FREngine.FileExportFormatEnum additionalExportFormat = FREngine.FileExportFormatEnum.FEF_TextOneColumn;
                                    string additionalExt = additionalFormat.ToUpper();
                                    // Each extra file sits next to the destination with the same
                                    // name and a new extension: "C:\out\a.pdf" with "TXT" gives
                                    // "C:\out\a.TXT".
                                    string dst = Path.ChangeExtension(dstFilePath, additionalExt);
                                    if (additionalExt == "DOCX")
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_DOCX;
                                    else if (additionalExt == "DOC")
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_RTF;
                                    else if (additionalExt == "RTF")
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_RTF;
                                    else if (additionalExt == "XLS")
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_XLS;
                                    else if (additionalExt == "XLSX")
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_XLSX;
                                    else if (additionalExt == "TXT")
                                    {
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_TextOneColumn;
                                        FREngine.TextExportParams textExportParams = null;
                                        textExportParams = loader.Engine.CreateTextExportParams();
                                        textExportParams.EncodingType = (FREngine.TextEncodingTypeEnum)settings.TextExport.TextEncoding;
                                        additionalParams = textExportParams;
                                    }
                                    else if (additionalExt == "HTM" || additionalExt == "HTML")
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_HTML;
                                    else if (additionalExt == "PDF")
                                    {
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_PDF;
                                        additionalParams = CreatePDFExportParams();
                                    }
                                    else if (additionalExt == "PPT" || additionalExt == "PPTX")
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_PPTX;
                                    else if (additionalExt == "XML")
                                    {
                                        additionalExportFormat = FREngine.FileExportFormatEnum.FEF_XML;
                                        additionalParams = CreateXmlExportParams();
                                    }
                                    // Failures of an extra export are swallowed, so one bad format
                                    // neither stops the others nor fails the call; its parameters
                                    // are still released in the finally.
                                    document.Export(dst, additionalExportFormat, additionalParams);
                                }
                                catch
                                {
                                }
                            }
                            finally
                            {
                                if (additionalParams != null)
                                    ReleaseCom(additionalParams, false);
                            }
                        }
                    }
                    finally
                    {
                        try
                        {
                            // The temp file is removed whether or not export and copy succeeded;
                            // delete errors are ignored.
                            File.Delete(tmpDst);
                        }
                        catch
                        {
                        }
                    }
                }
                finally
                {
                    // The document is closed before its wrapper is released; every parameter
                    // object gets a final release, since each was created by this call.
                    if (document != null)
                    {
                        document.Close();
                        Marshal.FinalReleaseComObject(document);
                    }
                    if (prepareImageMode != null)
                        Marshal.FinalReleaseComObject(prepareImageMode);
                    if (pageSynthesisParams != null)
                        Marshal.FinalReleaseComObject(pageSynthesisParams);
                    if (documentSynthesisParams != null)
                        Marshal.FinalReleaseComObject(documentSynthesisParams);
                    if (pageProcessingParams != null)
                        Marshal.FinalReleaseComObject(pageProcessingParams);
                    if (exportParams != null)
                        Marshal.FinalReleaseComObject(exportParams);
                }
            }
			catch (OCREngineException ex)
			{
				// Rethrowing here keeps OCREngineException, including the guard failures, from
				// being wrapped by the general catch.
				throw ex;
			}
			catch (Exception ex)
			{
                // Everything else, including argument and file-not-found exceptions and hook
                // failures, becomes RecognitionFailed.
                throw new OCREngineException(OCREngineError.RecognitionFailed, "3", ex);
			}
			finally
			{
				// Runs on success and failure alike, so every Start event above gets a matching
				// End.
				OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.End, srcFilePath, dstFilePath));
			}
		}

		#endregion

		#region IntelligentProcessing
		
		/// <summary>
		/// Hands the job to another engine created by the OCREngineManager stored in AppDomain data
		/// under "OCREngineManager". The engine is named "iOCR", gets IntelligentProcessing
		/// switched on with the language fixed to "eng", and is disposed when done. With txt set, a
		/// TXT file is also written through Recognize2.
		/// </summary>
		void IntelligentProcessing(string srcFilePath, string dstFilePath, bool txt)
		{
            OCREngineManager manager = AppDomain.CurrentDomain.GetData("OCREngineManager") as OCREngineManager;

			using (OCREngine engine = manager.CreateEngine("iOCR"))
			{
				engine.Init();
				IOCREngineSettings2 isettings = engine.Settings as IOCREngineSettings2;
				isettings.PutSetting("IntelligentProcessing", true);
				isettings.PutSetting("Lang", "eng");
				if (txt)
				{ 
					engine.Recognize2(srcFilePath, dstFilePath, new string[] { "TXT" });
				}
				else
				{ 
					engine.Recognize(srcFilePath, dstFilePath);
				}
			}
		}

		#endregion

		#region Recognize

		/// <summary>
		/// Routes one job with no extra formats. A TIFF source with a PDF destination goes to
		/// split-page processing when SinglePageProcessing is on; a PDF-to-PDF job goes to the
		/// other engine when IntelligentProcessing is on; everything else goes to
		/// InternalRecognize. The extension tests are case-insensitive.
		/// </summary>
		public void Recognize(string srcFilePath, string dstFilePath)
		{
            string srcExt = Path.GetExtension(srcFilePath).TrimStart('.').ToLower();
            string dstExt = Path.GetExtension(dstFilePath).TrimStart('.').ToLower();

            if (settings.ImageProcessing.SinglePageProcessing)
            {
                if (srcExt == "tif" || srcExt == "tiff")
                {
                    if (dstExt == "pdf")
                    {
                        ProcessWithSplitPage(srcFilePath, dstFilePath);
                        return;
                    }
                }
            }

            if (settings.Recognizer.IntelligentProcessing && 
                    srcExt == "pdf" && dstExt == "pdf")
            {
                this.IntelligentProcessing(srcFilePath, dstFilePath, false);
                return;
            }

            this.InternalRecognize(srcFilePath, dstFilePath, new string[0]);

		}

		#endregion

		#region RecognizeToText

		/// <summary>
		/// Returns recognized text instead of writing a file, using the same guards and Start/End
		/// event pairing as InternalRecognize but no destination checks and no document synthesis
		/// options.
		/// </summary>
		public string RecognizeToText(string srcFilePath)
		{
			OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.Start, srcFilePath, ""));

			try
			{
				if (!IsInitialized)
					throw new OCREngineException(OCREngineError.EngineNotInitialized);

				if (!Validate())
					throw new OCREngineException(OCREngineError.EngineNotInitialized);

				if (srcFilePath == null || srcFilePath == String.Empty)
					throw new ArgumentNullException(@"srcFilePath");

				if (!File.Exists(srcFilePath))
					throw new FileNotFoundException("", srcFilePath);

				if (!caps.IsInputFormatSupported(srcFilePath))
					throw new ArgumentOutOfRangeException(@"srcFilePath");

				FREngine.PageProcessingParams pageProcessingParams = CreatePageProcessingParams();
				FREngine.SynthesisParamsForPage pageSynthesisParams = CreatePageSynthesisParams();
				try
				{
					FREngine.PlainText plainText = null;
					// The engine call reads the image, recognizes it and hands back plain text in
					// one step; the synthesis parameters are released in the finally after the
					// text has been read.
					plainText = loader.Engine.RecognizeImageAsPlainText(srcFilePath, pageProcessingParams, pageSynthesisParams, null);

					// A null result is turned into RecognitionFailed, which the OCREngineException
					// catch below passes through without wrapping.
					if (plainText == null)
						throw new OCREngineException(OCREngineError.RecognitionFailed, "4", new Exception("---"));

					return plainText.Text;
				}
				finally
				{
					if (pageProcessingParams != null)
						ReleaseCom(pageProcessingParams, false);
					if (pageSynthesisParams != null)
						ReleaseCom(pageSynthesisParams, false);
				}
			}
			catch (OCREngineException ex)
			{
				throw ex;
			}
			catch (Exception ex)
			{
                throw new OCREngineException(OCREngineError.RecognitionFailed, "5", ex);
			}
			finally
			{
				OnOCREngineEvent(new OCREngineEventArgs(OCREngineEventType.End, srcFilePath, ""));
			}
		}
		#endregion

		#region OCREngineEvent

		/// <summary>
		/// Raised through OnOCREngineEvent; subscribers receive the event type and the source and
		/// destination paths.
		/// </summary>
		public event EventHandler<OCREngineEventArgs> OCREngineEvent;

		#endregion

		#region Caps

		public IOCREngineCaps Caps
		{
			get
			{
				return caps;
			}
		}

		#endregion

		#region IsAvailable
		
		/// <summary>
		/// Answered by a static loader property, so it can be checked before Init.
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				return FREngine10Loader.IsFREngine10DllAvailable;
			}
		}
		#endregion

		#region IsInitialized

		public bool IsInitialized
		{
			get
			{
				return this.loader != null;
			}
		}

		#endregion

		#region Settings

		public IOCREngineSettings Settings
		{
			get
			{
				return this.settings;
			}
		}

		#endregion

		#endregion

        #region GetAvailablePages

        /// <summary>
        /// Reads the remaining page volume from the license. Without an initialized engine a
        /// temporary loader is created and disposed just for this query. Any failure gives 0.
        /// </summary>
        public int GetAvailablePages()
        {
            try
            {
                if (this.loader != null && loader.Engine != null)
                    return loader.Engine.CurrentLicense.get_VolumeRemaining(FREngine.LicenseCounterTypeEnum.LCT_Pages);
                else
                {
                    using (FREngine10Loader tempLoader = new FREngine10Loader())
                    {
                        return tempLoader.Engine.CurrentLicense.get_VolumeRemaining(FREngine.LicenseCounterTypeEnum.LCT_Pages);
                    }
                }
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region ProcessWithSplitPage(string srcFilePath, string dstFilePath)
        /// <summary>
        /// Splits a TIFF into single-page files in a random temp folder, recognizes each to its own
        /// PDF, merges them into a temp PDF, runs the hook once, and copies the result to the
        /// destination. FRESinglePage is true for the whole run so per-page calls skip the hook,
        /// and the outer finally resets it even on failure.
        /// </summary>
        void ProcessWithSplitPage(string srcFilePath, string dstFilePath)
        {
            GlobalProperties.Set("FRESinglePage", true);
            try
            {
                string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                Directory.CreateDirectory(folder);
                try
                {

                    try
                    {
                        // Blank pages can be dropped during the split, depending on the
                        // DeleteBlankPages setting and the BlankPageSizeKb threshold.
                        string[] pages = OCREngineManager.SplitTiffFile(srcFilePath, folder, "snglpg", this.settings.ImageProcessing.DeleteBlankPages, this.settings.ImageProcessing.BlankPageSizeKb);
                        List<string> results = new List<string>();
                        bool stopped = false;
                        for (int i = 0; i < pages.Length; i++)
                        {
                            string fileName = pages[i];
                            string resultfilename = Path.ChangeExtension(fileName, ".pdf");
                            try
                            {
                                InternalRecognize(fileName, resultfilename, new string[0]);
                                results.Add(resultfilename);
                                // The cancel flag is checked only after a page has been recognized
                                // and added, so a cancelled run holds every page finished so far.
                                if (GlobalProperties.GetBool("AutoOCRSpecialCancel", false))
                                {
                                    stopped = true;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                // With ConvertToImagePdfIfError, a page that fails recognition is
                                // turned into an image-only PDF so the merged result keeps its
                                // page count; if that also fails, the whole run fails with the
                                // 1-based page number.
                                if (this.settings.ImageProcessing.ConvertToImagePdfIfError)
                                {
                                    if (OCREngineManager.Image2Pdf(fileName, resultfilename))
                                        results.Add(resultfilename);
                                    else
                                        throw new Exception(string.Format("Failed to convert the page {0} to PDF image.", i + 1), ex);
                                }
                                else
                                    throw new Exception("Failed to recognize page: " + (i + 1) + ".", ex);
                            }
                        }
                        // The merge runs unless the run was cancelled; a cancelled run is merged
                        // only when AutoOCRSpecialKeep is set. For example, a cancel after page 2
                        // of 5 merges pages 1 and 2 when Keep is true and writes nothing when it
                        // is false.
                        if (!stopped || (stopped && GlobalProperties.GetBool("AutoOCRSpecialKeep", false)))
                        {
                            string tmp = FileName.GetTempFile("pdf");

                            try
                            {

                                if (!OCREngineManager.MergeFiles(results.ToArray(), tmp))
                                    throw new Exception("Failed to merge PDF pages to a single PDF document.");

                                InternalBeforeEnd(tmp);

                                // The merged temp file is deleted in the finally whether or not
                                // the copy worked.
                                if (!FileName.SafeCopyFile(tmp, dstFilePath, true))
                                    throw new Exception("Failed to copy the processed file to the destination folder (single page processing).");
                            }
                            finally
                            {
                                FileName.SafeDeleteFile(tmp);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new OCREngineException(OCREngineError.RecognitionFailed, "6", ex);
                    }
                }
                finally
                {
                    try
                    {
                        foreach (string file in Directory.GetFiles(folder))
                        {
                            try
                            {
                                File.Delete(file);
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
                        // If the folder cannot be removed now, it is recorded so Term or Dispose
                        // can try again.
                        Directory.Delete(folder, true);
                    }
                    catch 
                    {
                        this.globalTempFolders.Add(folder);
                    }
                }
            }
            finally
            {
                GlobalProperties.Set("FRESinglePage", false);
            }
        }
        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Unlike Term, errors from disposing the loader are swallowed and the loader reference is
        /// kept; the temp folders are still cleared.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (loader != null)
                    loader.Dispose();
            }
            catch { }
            finally
            {
                ClearGlobalTempFolders();
            }
        }
        #endregion

        #region OnOCREngineEvent

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null dereference. Handler exceptions are swallowed so a failing
        /// subscriber never aborts recognition.
        /// </summary>
        protected virtual void OnOCREngineEvent(OCREngineEventArgs e)
		{
			EventHandler<OCREngineEventArgs> eventHandler = this.OCREngineEvent;
			if (eventHandler != null)
            {
                try
                {
                    eventHandler(this, e);
                }
                catch
                {
                }
            }
		}

		#endregion

		#region Static Methods and Properties

		/// <summary>
		/// Stored in AppDomain data, so the value is shared by every instance in the domain. A
		/// stored value that is not a bool fails the cast, and the catch returns false.
		/// </summary>
		public static bool DoNotCheckEngineFeatures
		{
			get
			{
                try
                {
                    object val = AppDomain.CurrentDomain.GetData("FREngine8DontCheckEngineFeatures");
                    if (val != null)
                        return (bool)val;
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
        /// Same pattern as DoNotCheckEngineFeatures, under its own AppDomain key; missing or
        /// non-bool data reads as false.
        /// </summary>
        public static bool DoNotCheckAvailablePages
		{
			get
			{
                try
                {
                    object val = AppDomain.CurrentDomain.GetData("FREngine10DontCheckAvailablePages");
                    if (val != null)
                        return (bool)val;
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
                    AppDomain.CurrentDomain.SetData("FREngine10DontCheckAvailablePages", value);
                }
                catch
                {
                }
			}
		}

        public static bool HideXmlSettings
		{
			get { return hideXmlSettings; }
			set { hideXmlSettings = value; }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Settings, caps and the temp-folder list exist from construction, but the engine itself
		/// is created only by Init.
		/// </summary>
		public FRE()
		{
            this.settings = new FRSettings();
            this.caps = new FRECaps();
            this.globalTempFolders = new List<string>();

            FRECaps.CheckCaps();
		}
		#endregion

        /// <summary>
        /// Like Recognize, but it can also write extra formats next to the destination. Any extra
        /// formats turn off split-page processing for this call only, since split-page processing
        /// writes just the merged PDF. The original SinglePageProcessing value is restored in the
        /// finally, even after an exception.
        /// </summary>
        public void Recognize2(string srcFilePath, string dstFilePath, string[] additionalExportFormats)
        {
            bool backup = this.settings.ImageProcessing.SinglePageProcessing;
            try
            {
                if (additionalExportFormats != null && additionalExportFormats.Length > 0)
                    this.settings.ImageProcessing.SinglePageProcessing = false;

                string srcExt = Path.GetExtension(srcFilePath).TrimStart('.').ToLower();
                string dstExt = Path.GetExtension(dstFilePath).TrimStart('.').ToLower();

                if (this.settings.ImageProcessing.SinglePageProcessing)
                {
                    if (srcExt == "tif" || srcExt == "tiff")
                    {
                        if (dstExt == "pdf")
                        {
                            ProcessWithSplitPage(srcFilePath, dstFilePath);
                            return;
                        }
                    }
                }

                List<string> additional = new List<string>();
                if (additionalExportFormats != null && additionalExportFormats.Length > 0)
                {
                    // Extra formats are kept only when their upper-cased names appear in the caps
                    // output list, so unsupported names are silently dropped.
                    List<string> outputFormats = new List<string>(caps.GetOutputFormats());
                    foreach (string format in additionalExportFormats)
                        if (outputFormats.Contains(format.ToUpper()))
                            additional.Add(format.ToUpper());
                    string dstFormat = Path.GetExtension(dstFilePath).TrimStart('.').ToUpper();
                    // The destination's own format is removed so it is not exported twice. IndexOf
                    // finds only the first match, so with dst "a.pdf" and extras ["pdf","txt"] the
                    // result is ["TXT"].
                    int index = additional.IndexOf(dstFormat);
                    if (index >= 0)
                        additional.RemoveAt(index);
                }

                // txtonly is true only for exactly one remaining extra, TXT; with extras
                // ["txt","txt"] two entries remain and the job goes to InternalRecognize.
                bool txtonly = additional.Count == 1 && additional[0].ToUpper() == "TXT";
                bool nothing = additional.Count == 0;

                // The other engine can write only the PDF plus an optional TXT, so any other extra
                // format keeps the job in InternalRecognize.
                if (this.settings.Recognizer.IntelligentProcessing &&
                        srcExt == "pdf" && dstExt == "pdf" && (txtonly || nothing))
                {
                    if (txtonly)
                    {
                        this.IntelligentProcessing(srcFilePath, dstFilePath, true);
                    }
                    else
                    {
                        this.IntelligentProcessing(srcFilePath, dstFilePath, false);
                    }
                    return;
                }

                this.InternalRecognize(srcFilePath, dstFilePath, additional.ToArray());
            }
            finally
            {
                this.settings.ImageProcessing.SinglePageProcessing = backup;
            }
        }

        /// <summary>
        /// Gives the engine page-by-page access to image documents and layouts through the
        /// IRecognizedPages interface. Images are saved to disk on construction and reopened on
        /// demand, so at most the requested pages sit in memory as COM objects.
        /// </summary>
        class RecognizedPages : FREngine.IRecognizedPages, IDisposable
        {
            public FREngine.ImageDocument[] ImageDocuments { get; private set; }
            public FREngine.Layout[] Layouts { get; private set; }
            public FREngine.IEngine Engine { get; private set; }
            public string FolderPath { get; private set; }
            public RecognizedPages(FREngine.IEngine engine, FREngine.ImageDocument[] imageDocuments, FREngine.Layout[] layouts)
            {
                this.ImageDocuments = imageDocuments;
                this.Layouts = layouts;
                this.Engine = engine;
                // Page files live in a subfolder of the shared temp folder named after the current
                // time to the second, with disallowed characters replaced by "_".
                this.FolderPath = NETCommon.Shell.Folders.GetTempFolder();
                string name = DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                name = NETCommon.Shell.FileName.ReplaceNotAllowed(name, "_", true);
                this.FolderPath = Path.Combine(this.FolderPath, name);
                Directory.CreateDirectory(this.FolderPath);
                // Each image is saved under its index as the file name and its COM object is
                // released at once, so the array entries must not be used until get_ImageDocument
                // reopens them.
                for (int i = 0; i < this.ImageDocuments.Length; i++)
                {
                    string imgfile = Path.Combine(this.FolderPath, i.ToString());
                    this.ImageDocuments[i].SaveTo(imgfile);
                    Marshal.FinalReleaseComObject(this.ImageDocuments[i]);
                }
            }
            /// <summary>
            /// Page ids are the array indexes 0 to Length - 1, matching the saved file names.
            /// </summary>
            public FREngine.LongsCollection PageIds
            {
                get
                {
                    FREngine.LongsCollection c = Engine.CreateLongsCollection();
                    for (int i = 0; i < ImageDocuments.Length; i++)
                        c.Add(i);
                    return c;
                }
            }
            /// <summary>
            /// Frees the image most recently opened for this id; get_ImageDocument must have
            /// reopened it first.
            /// </summary>
            public void ReleasePage(int PageId)
            {
                Marshal.FinalReleaseComObject(this.ImageDocuments[PageId]);
            }
            /// <summary>
            /// Each call opens the saved file again and replaces the array entry, so a page can be
            /// requested again after ReleasePage.
            /// </summary>
            public FREngine.ImageDocument get_ImageDocument(int PageId)
            {
                this.ImageDocuments[PageId] = Engine.OpenImage(Path.Combine(this.FolderPath, PageId.ToString()));
                return this.ImageDocuments[PageId];
            }

            public FREngine.Layout get_Layout(int PageId)
            {
                return this.Layouts[PageId];
            }
            public void set_Layout(int PageId, FREngine.Layout Result)
            {
                this.Layouts[PageId] = Result;
            }

            /// <summary>
            /// Deletes the saved page files and their folder, then gives every layout a final
            /// release; image documents are not released here.
            /// </summary>
            public void Dispose()
            {
                NETCommon.Shell.FileName.SafeClearFolder(this.FolderPath);
                NETCommon.Shell.FileName.SafeDeleteFolder(this.FolderPath, true);
                for (int i = 0; i < this.Layouts.Length; i++)
                    Marshal.FinalReleaseComObject(this.Layouts[i]);
            }
        }
    }
}
