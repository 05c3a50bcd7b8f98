// Stand-in for Microsoft Word as its interop assembly shows it (Microsoft.Office.Interop.Word):
// the application opens a document and prints it to its active printer (the default printer
// unless one is set). Word documents (docx) are read with DocumentFormat.OpenXml: the text of
// the paragraphs, with the deleted text and the comments when printed with markup; other files
// (doc) print the readable text they hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
	public enum WdAlertLevel
	{
		wdAlertsAll = -1,
		wdAlertsMessageBox = -2,
		wdAlertsNone = 0
	}

	public enum WdPrintOutItem
	{
		wdPrintDocumentContent = 0,
		wdPrintDocumentWithMarkup = 7
	}

	public interface Documents
	{
		Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
	}

	public interface Document
	{
		bool Saved { get; set; }
		void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
		void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName,
			ref object From, ref object To, ref object Item, ref object Copies, ref object Pages, ref object PageType,
			ref object PrintToFile, ref object Collate, ref object ActivePrinterMacGX, ref object ManualDuplexPrint,
			ref object PrintZoomColumn, ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight);
	}

	public class ApplicationClass
	{
		private readonly DocumentsCollection documents;
		private string activePrinter;

		public ApplicationClass()
		{
			documents = new DocumentsCollection(this);
		}

		public WdAlertLevel DisplayAlerts { get; set; }

		public bool Visible { get; set; }

		public Documents Documents
		{
			get { return documents; }
		}

		/// <summary>
		/// The printer documents print to; until one is set, the default printer.
		/// </summary>
		public string ActivePrinter
		{
			get { return activePrinter ?? EDocPort.Spooler.GetDefaultPrinterName(); }
			set { activePrinter = value; }
		}

		internal string PrinterToUse
		{
			get { return activePrinter; }
		}

		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			documents.Items.Clear();
		}
	}

	class DocumentsCollection : Documents
	{
		private readonly ApplicationClass application;
		internal readonly List<WordDocument> Items = new List<WordDocument>();

		internal DocumentsCollection(ApplicationClass application)
		{
			this.application = application;
		}

		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
			ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
			ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
			ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			WordDocument doc = new WordDocument(application, this, (string)FileName);
			Items.Add(doc);
			return doc;
		}
	}

	class WordDocument : Document
	{
		private readonly ApplicationClass application;
		private readonly DocumentsCollection owner;
		private readonly string name;
		private readonly string content;
		private readonly string withMarkup;

		internal WordDocument(ApplicationClass application, DocumentsCollection owner, string path)
		{
			this.application = application;
			this.owner = owner;
			name = Path.GetFileName(path);
			if (IsPackage(path))
			{
				content = ReadDocx(path, false);
				withMarkup = ReadDocx(path, true);
			}
			else
			{
				content = withMarkup = Microsoft.Office.Core.LegacyDocument.ReadableText(path);
			}
			Saved = true;
		}

		static bool IsPackage(string path)
		{
			using (FileStream fs = File.OpenRead(path))
				return fs.ReadByte() == 'P' && fs.ReadByte() == 'K';
		}

		/// <summary>
		/// One line a paragraph; with markup the deleted text stays in and the comments follow
		/// the document.
		/// </summary>
		static string ReadDocx(string path, bool markup)
		{
			StringBuilder sb = new StringBuilder();
			using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false))
			{
				MainDocumentPart main = doc.MainDocumentPart;
				foreach (W.Paragraph p in main.Document.Body.Descendants<W.Paragraph>())
				{
					AppendParagraph(sb, p, markup);
				}
				if (markup && main.WordprocessingCommentsPart != null && main.WordprocessingCommentsPart.Comments != null)
				{
					foreach (W.Comment c in main.WordprocessingCommentsPart.Comments.Elements<W.Comment>())
					{
						sb.Append("Comment [").Append(c.Author == null ? "" : c.Author.Value).Append("]: ");
						foreach (W.Paragraph p in c.Descendants<W.Paragraph>())
							AppendParagraph(sb, p, markup);
					}
				}
			}
			return sb.ToString();
		}

		static void AppendParagraph(StringBuilder sb, W.Paragraph p, bool markup)
		{
			foreach (OpenXmlElement e in p.Descendants())
			{
				if (e is W.Paragraph)
					break;
				if (e is W.Text)
					sb.Append(e.InnerText);
				else if (e is W.DeletedText && markup)
					sb.Append(e.InnerText);
				else if (e is W.TabChar)
					sb.Append('\t');
				else if (e is W.Break)
					sb.Append(((W.Break)e).Type != null && ((W.Break)e).Type.Value == W.BreakValues.Page ? '\f' : '\n');
				else if (e is W.CarriageReturn)
					sb.Append('\n');
			}
			sb.Append('\n');
		}

		public bool Saved { get; set; }

		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			owner.Items.Remove(this);
		}

		public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName,
			ref object From, ref object To, ref object Item, ref object Copies, ref object Pages, ref object PageType,
			ref object PrintToFile, ref object Collate, ref object ActivePrinterMacGX, ref object ManualDuplexPrint,
			ref object PrintZoomColumn, ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight)
		{
			bool markup = Item != null && !(Item is Missing) && (WdPrintOutItem)Item == WdPrintOutItem.wdPrintDocumentWithMarkup;
			EDocPort.Spooler.Print(application.PrinterToUse, name, markup ? withMarkup : content);
		}
	}
}
