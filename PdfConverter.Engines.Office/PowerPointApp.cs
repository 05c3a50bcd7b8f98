/*
 * Drives PowerPoint through COM to print a whole presentation while an eDoc printer, made from the
 * engine settings, writes the output file. Startup creates the application with alerts off,
 * OpenDocument keeps the opened presentation, PrintDocument prints every slide and waits for the
 * printer, and Shutdown closes and quits before the base class releases the COM objects.
 */
using System;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace PdfConverter.Engines.Office
{
    class PowerPointApp : OfficeHelperApp<Ppt.ApplicationClass, Ppt.Presentation>
    {
        public PowerPointApp(PdfConverterEngineManager engineManager, IPdfConverterEngine engine)
            : base(engineManager, engine)
		{
			// Base Shutdown(true) kills every process named "powerpnt", not only the one started
			// here.
			ProcessName = "powerpnt";
		}
        
        
        /// <summary>
        /// Holds instance of Application.
        /// </summary>
        private Ppt.ApplicationClass application;

		
        protected override Ppt.ApplicationClass ApplicationCOMObject {
        	get { return application; }
        	set { application = value; }
        }
        
        /// <summary>
		/// Holds instance of Document.
		/// </summary>
        private Ppt.Presentation doc;
        
        protected override Ppt.Presentation DocumentCOMObject {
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
		/// Initialize/starts up PowerPoint.
		/// </summary>
		public override void Startup()
		{
            try
            {
            	ApplicationCOMObject = new Ppt.ApplicationClass();
            	// Setting alerts is inside the same try as creation, so a failure here is also
            	// reported as a failed initialization, which the engine tags as stage "2".
            	ApplicationCOMObject.DisplayAlerts = Microsoft.Office.Interop.PowerPoint.PpAlertLevel.ppAlertsNone;
            }
            catch
            {
                throw new System.Runtime.InteropServices.COMException("Failed to initialize the Office application");
            }
		}	
		
		/// <summary>
		/// Shutdown. As <c>true</c> argument uses brutal way (wins process termination).
		/// </summary>
		public override void Shutdown(bool force)
		{
			// Close and Quit each have their own try, so a failure in one still lets the other and
			// the base release run.
			try {
				if (DocumentCOMObject != null) {
					DocumentCOMObject.Close();
				}
			} catch {
			}
			try {
				if (ApplicationCOMObject != null) {
					ApplicationCOMObject.Quit();
				}
			} catch {
			}
		
			base.Shutdown(force);
		}
		
		/// <summary>
		/// Loads document with specified path.
		/// </summary>
		public override void OpenDocument(string filePath)
		{
            // Opens the file read-only, titled with its own file name, and with no window.
            DocumentCOMObject = ApplicationCOMObject.Presentations.Open(filePath,
                Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoFalse); 
		}
		
		/// <summary>
		/// Prints currently loaded document to specified PDF.
		/// </summary>
		public override void PrintDocument(string outputFilePath, bool pdfa)
		{
            using (eDocNET.Printer eDoc = new eDocNET.Printer(this.Settings.eDocPrinter)) 
            {
                eDoc.Initialize(outputFilePath, pdfa);
                	// Prints slides 1 through the slide count, for example 1 to 12 for twelve
                	// slides, as one uncollated copy.
                	DocumentCOMObject.PrintOut (1, DocumentCOMObject.Slides.Count, "", 1, Microsoft.Office.Core.MsoTriState.msoFalse);
                // The setting is multiplied by 1000, so 30 becomes 30000. The using block disposes
                // the printer even when PrintOut or the wait throws.
                eDoc.WaitForEnd((this.Settings.PrintingTimeout * 1000));
            }
            
		}

    }
}
