/*
 * Drives Word through COM to print a document while an eDoc printer, made from the engine
 * settings, writes the output file, logging every step through the engine manager's debug log.
 * Startup creates a hidden Word instance with alerts off, and OpenDocument keeps the opened
 * document. PrintDocument makes the eDoc printer Word's active printer and prints either the plain
 * content or the content with markup. Shutdown closes the document without saving and quits Word
 * before the base class releases the COM objects.
 */
using System;
using Word = Microsoft.Office.Interop.Word;

namespace PdfConverter.Engines.Office
{
    class WordApp : OfficeHelperApp<Word.ApplicationClass, Word.Document>
    {
        public WordApp(PdfConverterEngineManager engineManager, IPdfConverterEngine engine)
            : base(engineManager, engine)
        {
            // Base Shutdown(true) kills every process named "winword", not only the one started
            // here.
            ProcessName = "winword";
        }
        
        /// <summary>
        /// Holds instance of Application.
        /// </summary>
        private Word.ApplicationClass application;

		
        protected override Word.ApplicationClass ApplicationCOMObject {
        	get { return application; }
        	set { application = value; }
        }
        
        /// <summary>
		/// Holds instance of Document.
		/// </summary>
        private Word.Document doc;
        
        protected override Word.Document DocumentCOMObject {
        	get { return doc; }
        	set { doc = value; }
        }
        
        private string processName;
        
        /// <summary>
		/// Holds process name.
		/// </summary>
        protected override string ProcessName {
        	get { return processName; }
        	set { processName = value; }
        }
        
		/// <summary>
		/// Initialize/starts up Word.
		/// </summary>
		public override void Startup()
		{
            try {
                PdfConverterEngineManager.AppendDebugLog("Startup", null);
                ApplicationCOMObject = new Word.ApplicationClass();
                PdfConverterEngineManager.AppendDebugLog("DisplayAlerts", null);
                ApplicationCOMObject.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;
                PdfConverterEngineManager.AppendDebugLog("Visible", null);
                ApplicationCOMObject.Visible = false;
                PdfConverterEngineManager.AppendDebugLog("Startup finished", null);
            } catch (Exception e) {
                PdfConverterEngineManager.AppendDebugLog("Startup error", e);
                // Any failure in these steps is wrapped with the original exception kept as the
                // inner exception; the engine then tags it as stage "2".
                throw new System.Runtime.InteropServices.COMException("Failed to initialize the Office Application", e);
            }
		}
		
		/// <summary>
		/// Shutdown. As <c>true</c> argument uses brutal way (wins process termination).
		/// </summary>
		public override void Shutdown(bool force)
		{
			// prepare required objects for Close and Quit methods
			object oCloseFalse = false;
			object oMissing = System.Type.Missing;

			if (DocumentCOMObject != null) {
				try {
					// Marking the document as saved, together with passing false to Close, means
					// it closes without saving or asking.
					DocumentCOMObject.Saved = true;
				} catch {
				}
				try {
					DocumentCOMObject.Close(ref oCloseFalse,
						ref oMissing, ref oMissing);
				} catch {
				}
			}
			if (ApplicationCOMObject != null) {
				// Quit is also passed false, so other open documents in this instance are not
				// saved.
				try {
					// just to make sure
					ApplicationCOMObject.Quit(ref oCloseFalse,
						ref oMissing, ref oMissing);
				} catch {
				}
			}

            base.Shutdown(force);
		}
		
		/// <summary>
		/// Loads document with specified path.
		/// </summary>
		public override void OpenDocument(string filePath)
		{
            try {
                PdfConverterEngineManager.AppendDebugLog("OpenDocument", null);
                object fileName = filePath;
                object oMissing = System.Type.Missing;
                object oTrue = true;
                object oFalse = false;
                // Second argument false opens the file without the format conversion prompt; the
                // fourth false leaves it out of the recent files list; the fifteenth true opens it
                // without the encoding dialog.
                object openedDocument = ApplicationCOMObject.Documents.Open(
                          ref fileName, ref oFalse, ref oMissing, ref oFalse, ref oMissing, ref oMissing,
                          ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                          ref oMissing, ref oMissing, ref oTrue, ref oMissing);
                if (openedDocument != null) {
                    PdfConverterEngineManager.AppendDebugLog("the result is not null, if not casted!", null);
                }
                // If the result is not a Word.Document, the field stays null; PrintDocument then
                // logs that, and its PrintOut call fails inside the try that only logs.
                DocumentCOMObject = openedDocument as Word.Document;
                if (null == DocumentCOMObject)
                    PdfConverterEngineManager.AppendDebugLog("Failed to open documen!!!!!", null);
                PdfConverterEngineManager.AppendDebugLog("OpenDOcument finished", null);
            } catch (Exception e) {
                PdfConverterEngineManager.AppendDebugLog("OpenDocument error", e);
                // The failure is rethrown so that the engine records it as stage "3".
                throw e;
            }
		}
		
		/// <summary>
		/// Prints currently loaded document to specified PDF.
		/// </summary>
		public override void PrintDocument(string outputFilePath, bool pdfa)
		{
            
            PdfConverterEngineManager.AppendDebugLog("PrintDOcument", null);
			// prepare required objects for the Print method
			object oMissing = System.Type.Missing;
			object oTrue = true;
			object oFalse = false;
			object oMarkup = Word.WdPrintOutItem.wdPrintDocumentWithMarkup;
			object oPrintRange = Word.WdPrintOutItem.wdPrintDocumentContent;

            PdfConverterEngineManager.AppendDebugLog("Settings..", null);
            // Only a setting equal to the integer value of wdPrintDocumentContent prints plain
            // content. Any other number, including the markup value, selects
            // wdPrintDocumentWithMarkup.
            object oPrint =
                (this.Settings.WordPrintDoc == (int)Word.WdPrintOutItem.wdPrintDocumentContent)
                    ? oPrintRange : oMarkup;
            
            PdfConverterEngineManager.AppendDebugLog("Creating edoc", null);
            try {
                using (eDocNET.Printer eDoc = new eDocNET.Printer(this.Settings.eDocPrinter)) {
                    PdfConverterEngineManager.AppendDebugLog("eDoc created", null);
                    eDoc.Initialize(outputFilePath, pdfa);
                    PdfConverterEngineManager.AppendDebugLog("eDoc initialized", null);
                    // PrintOut below names no printer, so setting the active printer is what sends
                    // this document to the eDoc printer.
                    ApplicationCOMObject.ActivePrinter = eDoc.PrinterName;
                    PdfConverterEngineManager.AppendDebugLog("Active printer set: " + eDoc.PrinterName, null);

                    PdfConverterEngineManager.AppendDebugLog("Before print out", null);
                    if (this.DocumentCOMObject == null)
                        PdfConverterEngineManager.AppendDebugLog("Document nulll", null);
                    try {
                        // Background is false, so Word prints in the foreground. The seventh
                        // argument is the item to print, chosen above.
                        DocumentCOMObject.PrintOut(
                            ref oFalse, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oPrint,
                            ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing ,ref oMissing, ref oMissing, ref oMissing,
                            ref oMissing, ref oMissing, ref oMissing);
                    } catch (Exception e) {
                        // A print failure is only logged, and the wait still runs.
                        PdfConverterEngineManager.AppendDebugLog("Printerror: ", e);
                    }
                    PdfConverterEngineManager.AppendDebugLog("after print out, before wait", null);
                    eDoc.WaitForEnd((this.Settings.PrintingTimeout * 1000));
                    PdfConverterEngineManager.AppendDebugLog("after wait", null);
                }
            } catch (Exception e) {
                // Any failure here is logged and not rethrown, so PrintDocument returns normally
                // and the engine's check for the output file is what reports the failure.
                PdfConverterEngineManager.AppendDebugLog("PrintDocument - edoc failed:", e);
            }
		}

    }
}
