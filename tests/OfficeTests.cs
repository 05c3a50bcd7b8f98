using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using PdfConverter.Engines;
using PdfConverter.Engines.Image2Pdf;
using PdfConverter.Engines.Office;
using PdfConverter.Engines.Office.UI;
using PdfConverter.Engines.PdfEng;
using PdfConverter.Engines.Zip;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Tests
{
	/// <summary>
	/// The Office engines printing through the virtual PDF printer (eDocNET and the stand-ins).
	/// </summary>
	public class OfficeTests
	{
		/// <summary>
		/// The engines and associations of the sample program's Init, with csv and pptx, which the
		/// Office engine takes but Init does not associate.
		/// </summary>
		static PdfConverterEngineManager CreateManager()
		{
			PdfConverterEngineManager manager = new PdfConverterEngineManager();
			manager.Engines.Add(new OfficeOleEngine());
			manager.Engines.Add(new Image2PdfEngine());
			manager.Engines.Add(new PdfConv());
			manager.Engines.Add(new ZipEngine());
			foreach (var type in new string[] { "doc", "docx", "xls", "xlsx", "ppt", "msg", "vsd", "vdx", "mpp", "csv", "pptx" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "OfficeOLE"));
			foreach (var type in new string[] { "tif", "jpg", "bmp", "gif", "png" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "Image2Pdf"));
			foreach (var type in new string[] { "pdf" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "Pdf2pdf(a)"));
			return manager;
		}

		/// <summary>
		/// The Office engine's settings, which its settings control holds.
		/// </summary>
		static OfficeEngineSettingsControl Settings(PdfConverterEngineManager manager)
		{
			return (OfficeEngineSettingsControl)manager.Engines["OfficeOLE"].Settings.Control;
		}

		static string Dir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "office" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static int Pages(string pdf)
		{
			using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
				return doc.PageCount;
		}

		static string Convert(PdfConverterEngineManager manager, string src)
		{
			IPdfConverterEngine engine = manager.ConvertToPdfSync(src, src + ".pdf");
			Assert.False(engine.ConversionErrors.HasErrors, string.Join("; ", engine.ConversionErrors.Cast<IConversionError>().Select(e => e.Message)));
			return Tools.Text(src + ".pdf");
		}

		static void WriteDocx(string path, string text, string deleted, string comment)
		{
			using (WordprocessingDocument doc = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
			{
				MainDocumentPart main = doc.AddMainDocumentPart();
				main.Document = new W.Document(new W.Body(
					new W.Paragraph(
						new W.CommentRangeStart() { Id = "0" },
						new W.Run(new W.Text(text)),
						new W.DeletedRun(new W.Run(new W.DeletedText(deleted))) { Id = "1", Author = "Ann" },
						new W.CommentRangeEnd() { Id = "0" },
						new W.Run(new W.CommentReference() { Id = "0" }))));
				WordprocessingCommentsPart comments = main.AddNewPart<WordprocessingCommentsPart>();
				comments.Comments = new W.Comments(new W.Comment(new W.Paragraph(new W.Run(new W.Text(comment)))) { Id = "0", Author = "Ann" });
			}
		}

		/// <summary>
		/// One sheet a row list (null for an empty sheet); cell values as inline strings.
		/// </summary>
		static void WriteXlsx(string path, params string[][] sheets)
		{
			using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
			{
				WorkbookPart wbp = doc.AddWorkbookPart();
				wbp.Workbook = new S.Workbook(new S.Sheets());
				for (int i = 0; i < sheets.Length; i++)
				{
					WorksheetPart wsp = wbp.AddNewPart<WorksheetPart>();
					S.SheetData data = new S.SheetData();
					for (int r = 0; sheets[i] != null && r < sheets[i].Length; r++)
					{
						S.Row row = new S.Row() { RowIndex = (uint)(r + 1) };
						string[] cells = sheets[i][r].Split(';');
						for (int c = 0; c < cells.Length; c++)
							row.Append(new S.Cell() { CellReference = (char)('A' + c) + (r + 1).ToString(), DataType = S.CellValues.InlineString, InlineString = new S.InlineString(new S.Text(cells[c])) });
						data.Append(row);
					}
					wsp.Worksheet = new S.Worksheet(data);
					wbp.Workbook.Sheets.Append(new S.Sheet() { Id = wbp.GetIdOfPart(wsp), SheetId = (uint)(i + 1), Name = "Sheet" + (i + 1) });
				}
			}
		}

		static void WritePptx(string path, params string[] slides)
		{
			using (PresentationDocument doc = PresentationDocument.Create(path, PresentationDocumentType.Presentation))
			{
				PresentationPart part = doc.AddPresentationPart();
				part.Presentation = new P.Presentation(new P.SlideIdList(), new P.SlideSize() { Cx = 9144000, Cy = 6858000 }, new P.NotesSize() { Cx = 6858000, Cy = 9144000 });
				uint id = 256;
				foreach (string text in slides)
				{
					SlidePart slide = part.AddNewPart<SlidePart>();
					slide.Slide = new P.Slide(new P.CommonSlideData(new P.ShapeTree(
						new P.NonVisualGroupShapeProperties(new P.NonVisualDrawingProperties() { Id = 1, Name = "" }, new P.NonVisualGroupShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
						new P.GroupShapeProperties(),
						new P.Shape(
							new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties() { Id = 2, Name = "Title" }, new P.NonVisualShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
							new P.ShapeProperties(),
							new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.Run(new A.Text(text))))))));
					part.Presentation.SlideIdList.Append(new P.SlideId() { Id = id++, RelationshipId = part.GetIdOfPart(slide) });
				}
			}
		}

		/// <summary>
		/// A legacy binary Office file (doc, xls, mpp): the compound file signature, then the text
		/// as UTF-16 among binary bytes.
		/// </summary>
		static void WriteBinary(string path, string text)
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
				w.Write(new byte[68]);
				// the container's filler: free sectors, end of chain
				w.Write(Enumerable.Repeat((byte)0xFF, 436).ToArray());
				w.Write(Encoding.Unicode.GetBytes(text));
				w.Write(new byte[] { 0xFE, 0xFF, 0xFF, 0xFF, 0xFD, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF });
				w.Write(new byte[] { 0, 0, 3, 0x81, 0x7F, 0 });
			}
		}

		static void WriteMsg(string path, string body, params string[] attachments)
		{
			using (MsgKit.Email email = new MsgKit.Email(new MsgKit.Sender("ann@example.org", "Ann"), "Quarterly figures", false, false, false))
			{
				email.Recipients.AddTo("bob@example.org", "Bob", MsgKit.Enums.AddressType.Smtp, MsgKit.Enums.MapiObjectType.MAPI_MAILUSER, MsgKit.Enums.RecipientRowDisplayType.MessagingUser);
				email.BodyText = body;
				email.BodyHtml = "<html><body><p>" + body + "</p></body></html>";
				foreach (string a in attachments)
					email.Attachments.Add(a, -1, false, "");
				email.Save(path);
			}
		}

		[Fact]
		public void WordPrintsContentOrContentWithMarkup()
		{
			string dir = Dir();
			string docx = Path.Combine(dir, "report.docx");
			WriteDocx(docx, "Quarterly report", "obsolete remark", "Check the figures");
			PdfConverterEngineManager manager = CreateManager();

			string text = Convert(manager, docx);
			Assert.Contains("Quarterly report", text);
			Assert.DoesNotContain("Check the figures", text);

			Settings(manager).WordPrintDoc = 1;
			text = Convert(manager, docx);
			Assert.Contains("Quarterly report", text);
			Assert.Contains("Check the figures", text);
		}

		[Fact]
		public void ExcelPrintsEachSheetThatHoldsSomething()
		{
			string dir = Dir();
			string xlsx = Path.Combine(dir, "sales.xlsx");
			WriteXlsx(xlsx, new[] { "Region;Total", "North;123" }, null, new[] { "Remember the audit" });

			string text = Convert(CreateManager(), xlsx);
			Assert.Contains("North", text);
			Assert.Contains("Remember the audit", text);
			Assert.Equal(2, Pages(xlsx + ".pdf"));
		}

		[Fact]
		public void CsvIsImportedAtSemicolons()
		{
			string dir = Dir();
			string csv = Path.Combine(dir, "fruit.csv");
			File.WriteAllText(csv, "Name;Amount\r\nApples;12\r\n");

			string text = Convert(CreateManager(), csv);
			Assert.Contains("Apples", text);
			Assert.DoesNotContain(";", text);
		}

		[Fact]
		public void PowerPointPrintsEverySlide()
		{
			string dir = Dir();
			string pptx = Path.Combine(dir, "talk.pptx");
			WritePptx(pptx, "Opening slide", "Closing slide");

			string text = Convert(CreateManager(), pptx);
			Assert.Contains("Opening slide", text);
			Assert.Contains("Closing slide", text);
			Assert.Equal(2, Pages(pptx + ".pdf"));
		}

		[Fact]
		public void MessageIsMergedWithItsConvertedAttachments()
		{
			string dir = Dir();
			string docx = Path.Combine(dir, "figures.docx");
			WriteDocx(docx, "Figures of the quarter", "", "");
			string other = Path.Combine(dir, "data.xyz");
			File.WriteAllText(other, "no engine for this");
			string msg = Path.Combine(dir, "mail.msg");
			WriteMsg(msg, "Please find the figures attached.", docx, other);
			PdfConverterEngineManager manager = CreateManager();

			string text = Convert(manager, msg);
			Assert.Contains("Please find the figures attached.", text);
			Assert.Contains("Figures of the quarter", text);
			Assert.Contains("The attachment 'data' was not converted", text);
			using (PdfSharp.Pdf.PdfDocument pdf = PdfSharp.Pdf.IO.PdfReader.Open(msg + ".pdf", PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
				Assert.Equal(new[] { "mail", "figures", "data" }, pdf.Outlines.Select(o => o.Title).ToArray());

			// a post (the message class IPM.Post) converts with its attachments as well
			string post = Path.Combine(dir, "post.msg");
			WriteMsg(post, "Posted to the team.", docx);
			Encoding latin1 = Encoding.GetEncoding(28591);
			File.WriteAllBytes(post, latin1.GetBytes(latin1.GetString(File.ReadAllBytes(post)).Replace("I\0P\0M\0.\0N\0o\0t\0e\0", "I\0P\0M\0.\0P\0o\0s\0t\0")));
			text = Convert(manager, post);
			Assert.Contains("Posted to the team.", text);
			Assert.Contains("Figures of the quarter", text);

			// without the error page the attachment that cannot be converted fails the conversion
			Settings(manager).OutlReplaceAtt = false;
			IPdfConverterEngine engine = manager.ConvertToPdfSync(msg, Path.Combine(dir, "again.pdf"));
			Assert.True(engine.ConversionErrors.HasErrors);
			Assert.False(File.Exists(Path.Combine(dir, "again.pdf")));
		}

		[Fact]
		public void ProjectFilePrints()
		{
			string dir = Dir();
			string mpp = Path.Combine(dir, "plan.mpp");
			WriteBinary(mpp, "Build the bridge");

			Assert.Contains("Build the bridge", Convert(CreateManager(), mpp));
		}

		[Fact]
		public void OfficeHostEnginePrintsDocAndXls()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = new PdfConverterEngineManager();
			manager.Engines.Add(new OfficeHostEngine());
			foreach (var type in new string[] { "doc", "xls" })
				manager.Associations.Add(new PdfConverterEngineAssociation(type, "OfficeHost"));
			string doc = Path.Combine(dir, "letter.doc"), xls = Path.Combine(dir, "table.xls");
			WriteBinary(doc, "Dear customer");
			WriteBinary(xls, "Monthly totals");

			// the text runs print, the container's filler does not
			Assert.Equal("Evaluation\n\nDear customer\n\n\f", Convert(manager, doc));
			Assert.Equal("Evaluation\n\nMonthly totals\n\n\f", Convert(manager, xls));
		}

		[Fact]
		public void PdfASettingReachesThePrinter()
		{
			string dir = Dir();
			string docx = Path.Combine(dir, "archive.docx");
			WriteDocx(docx, "Kept for ever", "", "");
			PdfConverterEngineManager manager = CreateManager();

			Convert(manager, docx);
			Assert.DoesNotContain("pdfaid:part", File.ReadAllText(docx + ".pdf", Encoding.GetEncoding(28591)));

			manager.PdfExportSettings.PDFA = true;
			Convert(manager, docx);
			// one XMP stream, the catalog's, identifying PDF/A-1b
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(docx + ".pdf", Encoding.GetEncoding(28591)), "<x:xmpmeta"));
			string meta = Tools.Run("pdfinfo", "-meta \"" + docx + ".pdf\"");
			Assert.Contains("<pdfaid:part>1</pdfaid:part>", meta);
			Assert.Contains("<pdfaid:conformance>B</pdfaid:conformance>", meta);
		}

		[Fact]
		public void QuitBeforeAndAfterEndTheApplicationByName()
		{
			string dir = Dir();
			string docx = Path.Combine(dir, "a.docx");
			WriteDocx(docx, "Text", "", "");
			// a process named as Word's
			string winword = Path.Combine(dir, "winword");
			File.Copy("/bin/sleep", winword);
			PdfConverterEngineManager manager = CreateManager();
			OfficeEngineSettingsControl settings = Settings(manager);

			settings.QuitBefore = true;
			settings.QuitAfter = false;
			using (Process p = Process.Start(new ProcessStartInfo(winword, "60") { UseShellExecute = false }))
			{
				Convert(manager, docx);
				Assert.True(p.WaitForExit(5000));
			}

			settings.QuitBefore = false;
			settings.QuitAfter = true;
			using (Process p = Process.Start(new ProcessStartInfo(winword, "60") { UseShellExecute = false }))
			{
				Convert(manager, docx);
				Assert.True(p.WaitForExit(5000));
			}
		}

		[Fact]
		public void SettingsControlShowsPrintersAndSettingsGoThroughXml()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			OfficeEngineSettingsControl settings = Settings(manager);
			System.Windows.Forms.ComboBox printers = (System.Windows.Forms.ComboBox)settings.Controls.Find("cmbPrinters", true)[0];
			Assert.Equal(eDocNET.Printer.GetPrinterNames(), printers.Items.Cast<string>().ToArray());
			Assert.Equal("eDocPrintPro", settings.eDocPrinter);

			settings.PrintingTimeout = 42;
			settings.QuitBefore = true;
			settings.QuitAfter = false;
			settings.WordPrintDoc = 1;
			settings.DoNotConvertAttachments = true;
			settings.OutlReplaceAtt = false;
			string file = Path.Combine(dir, "settings.xml");
			manager.ToFile(file);

			PdfConverterEngineManager other = CreateManager();
			other.FromFile(file);
			OfficeEngineSettingsControl back = Settings(other);
			Assert.Equal(new object[] { "eDocPrintPro", 42, true, false, 1, true, false },
				new object[] { back.eDocPrinter, back.PrintingTimeout, back.QuitBefore, back.QuitAfter, back.WordPrintDoc, back.DoNotConvertAttachments, back.OutlReplaceAtt });
		}

		[Fact]
		public void PrinterWaitsForItsOwnJobAndGivesTheDefaultPrinterBack()
		{
			string dir = Dir();
			string defaultPrinter = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".config", "winspool", "default-printer");
			Directory.CreateDirectory(Path.GetDirectoryName(defaultPrinter));
			File.WriteAllText(defaultPrinter, "Office Printer");
			try
			{
				using (eDocNET.Printer printer = new eDocNET.Printer("eDocPrintPro"))
				{
					// a job whose end comes when no one waits, as after a wait that timed out
					printer.Initialize(Path.Combine(dir, "late.pdf"), false);
					Assert.Equal("eDocPrintPro", File.ReadAllText(defaultPrinter));
					EDocPort.Spooler.Print(null, "late", "Late job");
					Stopwatch watch = Stopwatch.StartNew();
					while (!File.Exists(Path.Combine(dir, "late.pdf")) && watch.ElapsedMilliseconds < 30000)
						System.Threading.Thread.Sleep(10);
					System.Threading.Thread.Sleep(200);

					// the next job's wait does not end before that job has printed
					printer.Initialize(Path.Combine(dir, "next.pdf"), false);
					Assert.False(printer.WaitForEndEx(200));
					EDocPort.Spooler.Print(null, "next", "Next job");
					Assert.True(printer.WaitForEndEx(30000));
				}
				Assert.Equal("Office Printer", File.ReadAllText(defaultPrinter));
			}
			finally
			{
				// the default printer that the other conversions leave
				File.WriteAllText(defaultPrinter, "eDocPrintPro");
			}
		}

		[Fact]
		public void PrintThatNeverEndsFailsOnceTheTimeoutHasPassed()
		{
			string dir = Dir();
			string pptx = Path.Combine(dir, "talk.pptx");
			WritePptx(pptx, "Slide");
			// the printer cannot write under a file, so the job never ends
			string blocked = Path.Combine(dir, "file");
			File.WriteAllText(blocked, "");
			PdfConverterEngineManager manager = CreateManager();
			Settings(manager).PrintingTimeout = 1;

			Stopwatch watch = Stopwatch.StartNew();
			IPdfConverterEngine engine = manager.ConvertToPdfSync(pptx, Path.Combine(blocked, "talk.pdf"));
			Assert.True(watch.ElapsedMilliseconds >= 1000);
			Assert.Contains("Operation timeout(wait port)", string.Join("; ", engine.ConversionErrors.Cast<IConversionError>().Select(e => e.Message)));
		}
	}
}
