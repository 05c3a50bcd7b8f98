using System;
using System.Collections.Generic;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

using NETCommon.Shell;
using PdfNET;

namespace PdfConverter.Engines.Office
{
	/// <summary>
	/// A helper class capable of working with MS Excel.
	/// </summary>
	class ExcelApp : OfficeHelperApp<Excel.ApplicationClass, Excel.Workbook>
    {
        /// <summary>
        /// Set by OpenDocument and read by PrintDocument to choose a single print job or per-sheet
        /// output.
        /// </summary>
        bool isCsv = false;
        
		public ExcelApp(PdfConverterEngineManager engineManager, IPdfConverterEngine engine)
			: base(engineManager, engine)
		{
			ProcessName = "excel";
		}
		
        /// <summary>
        /// Holds instance of Application.
        /// </summary>
        private Excel.ApplicationClass application;
		
        protected override Excel.ApplicationClass ApplicationCOMObject
        {
        	get { return application; }
        	set { application = value; }
        }
        
        /// <summary>
		/// Holds instance of Workbook.
		/// </summary>
        private Excel.Workbook doc;
        
        protected override Excel.Workbook DocumentCOMObject {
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
		/// Initialize/starts up Excel.
		/// </summary>
		public override void Startup()
		{
            try
            {
				// Only failures creating the application are fatal; a failed DisplayAlerts setting
				// is ignored.
				ApplicationCOMObject = new Excel.ApplicationClass();
				try {
					ApplicationCOMObject.DisplayAlerts = false;
				} catch {
				}
            }
            catch
            {
                throw new COMException("Failed to initialize the Office Application");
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
					DocumentCOMObject.Saved = true;
				} catch {
				}
				// As in the Word helper, errors are ignored so Quit and the COM release still run.
				try {
					DocumentCOMObject.Close(oCloseFalse, oMissing, oMissing);
				} catch {
				}
			}
			if (ApplicationCOMObject != null) {
				try {
					ApplicationCOMObject.Quit();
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
			// prepare required objects for the Open method
			object oMissing = System.Type.Missing;
			object oFormat = System.Type.Missing;
			object oOptional = oMissing;
			
            // check if the input file is CSV
            if (Path.GetExtension(filePath).ToLower() == ".csv")
            {
                // create new sheet
                Excel.Worksheet ws = ApplicationCOMObject.Workbooks.Add(oMissing).Worksheets.Add(oMissing, oMissing, oMissing, oMissing) as Excel.Worksheet;
                
                // fill the CSV into the sheet
                Excel.QueryTable query = ws.QueryTables.Add(
                	string.Format("TEXT;{0}", filePath), ws.get_Range("A1", oMissing), oMissing);
                
                query.Name = "sheet1";
                query.FieldNames = true;
                query.RowNumbers = true;
                query.FillAdjacentFormulas = true;
                query.PreserveFormatting = true;
                query.RefreshOnFileOpen = true;
                query.RefreshStyle = Excel.XlCellInsertionMode.xlInsertDeleteCells;
                query.SavePassword = false;
                query.SaveData = true;
                query.AdjustColumnWidth = false;
                query.RefreshPeriod = 0;
                query.TextFilePromptOnRefresh = false;
                query.TextFilePlatform = 1252;
                query.TextFileStartRow = 1;
                query.TextFileParseType = Excel.XlTextParsingType.xlDelimited;
                query.TextFileTextQualifier = Excel.XlTextQualifier.xlTextQualifierNone;
                query.TextFileConsecutiveDelimiter = false;
                query.TextFileTabDelimiter = false;
                query.TextFileSemicolonDelimiter = true;
                query.TextFileCommaDelimiter = false;
                query.TextFileSpaceDelimiter = false;
                query.Refresh(false);
                
                // The workbook added above is the active one, so it becomes the document to print.
                DocumentCOMObject = ApplicationCOMObject.ActiveWorkbook;
                
                this.isCsv = true;
            }
            else
            {
				// Only the path is given; every other Open option keeps Excel's default.
				DocumentCOMObject = ApplicationCOMObject.Workbooks.Open(filePath, oOptional, oOptional, oFormat, oOptional, oOptional, oOptional, oOptional, oMissing, oOptional, oOptional, oOptional, oOptional, oOptional, oOptional);
				this.isCsv = false;
            }
		}

		/// <summary>
		/// Checks sheet emptiness (Excel 2003).
		/// </summary>
		bool IsEmptySheet(Excel.Worksheet ws) 
		{
			object oMissing = System.Type.Missing;
			
			try {
	            // Each object kind is checked in its own try so an unsupported collection does not
	            // stop the later checks.
	            Excel.DrawingObjects drawings = ws.DrawingObjects(oMissing) as Excel.DrawingObjects;
	            if (drawings != null && drawings.Count > 0)
	                return false;
			} catch {
			}
			
			try {
				Excel.ChartObjects charts = ws.ChartObjects(oMissing) as Excel.ChartObjects;
				if (charts != null && charts.Count > 0)
				    return false;
			} catch {
			}
			
			try {
				Excel.OLEObjects embeds = ws.OLEObjects(oMissing) as Excel.OLEObjects;
				if (embeds != null && embeds.Count > 0)
				    return false;
			} catch {
			}
			
			// detect single hidden cell with '0' value
			if (ws.UsedRange.Rows.Count <= 1 &&
			    ws.UsedRange.Columns.Count <= 1) {
				try {
					Excel.Range rng = ws.UsedRange.Cells[1, 1] as Excel.Range;
					// Only an empty cell or an empty string counts as empty; a number is data.
					string value = System.Convert.ToString(rng.Value2);
					if (string.IsNullOrEmpty(value))
						return true;
				} catch {
				}
			}
            
			return false;
		}
		
		/// <summary>
		/// Prints currently loaded document to specified PDF.
		/// </summary>
		public override void PrintDocument(string outputFilePath, bool pdfa)
		{
            // Listed temporary files are always deleted in the finally block, even when merging
            // fails.
            List<string> tmpFiles = new List<string>();
            try
            {
            	// handle CSV differently - print whole single CSV worksheet
            	if (this.isCsv) {
                    eDocNET.Printer eDoc = new eDocNET.Printer(this.Settings.eDocPrinter);
                    try {
                        eDoc.Initialize(outputFilePath, pdfa);
										// prepare required objects for the Print method
						object oPrintMissing = System.Type.Missing;
						object oPrintToFile = eDoc.PrinterName;
                        // The fifth argument is ActivePrinter, so the printer is chosen per call
                        // instead of changing Excel's default.
                        DocumentCOMObject.PrintOut(oPrintMissing, oPrintMissing, oPrintMissing, oPrintMissing, oPrintToFile, oPrintMissing, oPrintMissing, oPrintMissing);
                        
                        eDoc.WaitForEnd((this.Settings.PrintingTimeout * 1000));
                    } finally {
                        if (eDoc != null )
                            eDoc.Dispose();
                    }
            	} else {
	            	// handle EXCEL by printing non-empty sheets separately
	            	int printedSheets = 0;
	                // Each sheet becomes its own temporary PDF so empty sheets can be left out;
	                // the pieces are merged below.
	                foreach (Excel.Worksheet ws in this.DocumentCOMObject.Sheets) {
                        // skip empty sheets
                        if (this.IsEmptySheet(ws))
                            continue;
	                    eDocNET.Printer eDoc = new eDocNET.Printer(this.Settings.eDocPrinter);
	                    try {
	                        string filePath = FileName.GetTempFile("pdf");
	                        eDoc.Initialize(filePath, pdfa);

										// prepare required objects for the Print method
										object oPrintMissing = System.Type.Missing;
										object oPrintToFile = eDoc.PrinterName;
	                        try {
                                ws.PrintOut(oPrintMissing,
                                    oPrintMissing, oPrintMissing, oPrintMissing, oPrintToFile, oPrintMissing,
                                    oPrintMissing, oPrintMissing);
               
                                // Wait ends before the file is queued, so a sheet is merged only
                                // after its print job has finished.
                                eDoc.WaitForEnd(this.Settings.PrintingTimeout * 1000);
								// add to be merged
								tmpFiles.Add(filePath);
	                        } catch {
	                            // a sheet that fails to print fails the document; the merged PDF
	                            // would lack its pages
	                            throw;
	                        }
	                    
	                        printedSheets++;
	                    } finally {
	                        if (eDoc != null )
	                            eDoc.Dispose();
	                    }
	                    // release
	                    try {
	                        Marshal.FinalReleaseComObject(ws);
	                    } catch {
	                    }
	                }
	                
	                // merge
	                PdfNET.PdfMerge merge = new PdfNET.PdfMerge();
	                foreach (string file in tmpFiles) {
	                	// An empty bookmark is set for each part.
	                	merge.Add(new PdfMergeFile(file) { Bookmark = "" });
	                }
	                // If every sheet is empty, the merge gets no files; the engine's output check
	                // reports a missing file.
	                merge.Process(outputFilePath, null);
            	}
            }
            finally
            {
                // delete all temp files
                FileName.SafeDeleteFiles(tmpFiles.ToArray());
            }
		}

    }
}
