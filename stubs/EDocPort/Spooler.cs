// Stand-in for the print system as far as the virtual PDF printer sees it: the installed
// virtual printers, the Windows default printer (winspool.drv), the queue that takes the jobs of
// the Office application stand-ins, and the printer device that writes each job as a PDF (or
// PDF/A-1b) to the destination its port settings name, raising the port's start- and
// end-of-document events. The pages are plain text laid out on A4 with DejaVu Sans (PDFsharp).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace EDocPort
{
	public static class Spooler
	{
		[DllImport("winspool.drv", EntryPoint = "GetDefaultPrinter")]
		private static extern int GetDefaultPrinter(StringBuilder printerName, ref int bufferSize);

		class Job
		{
			public string PrinterName;
			public string DocumentName;
			public string Text;
		}

		static readonly List<PortClass> ports = new List<PortClass>();
		static readonly BlockingCollection<Job> queue = new BlockingCollection<Job>();
		static Thread worker;

		/// <summary>
		/// The installed virtual printers: the lines of ~/.config/EDocPort/printers, or the one
		/// printer "eDocPrintPro" when that file does not exist.
		/// </summary>
		public static string[] GetPrinterNames()
		{
			string path = Path.Combine(PortSettings.Folder, "printers");
			if (!File.Exists(path))
				return new string[] { "eDocPrintPro" };
			List<string> names = new List<string>();
			foreach (string line in File.ReadAllLines(path))
				if (line.Trim().Length > 0)
					names.Add(line.Trim());
			return names.ToArray();
		}

		/// <summary>
		/// The installed printer of that name (compared without case); throws when there is none.
		/// </summary>
		internal static string CheckPrinter(string printerName)
		{
			foreach (string name in GetPrinterNames())
				if (string.Equals(name, printerName, StringComparison.OrdinalIgnoreCase))
					return name;
			throw new ArgumentException(string.Format("The printer '{0}' is not installed", printerName));
		}

		/// <summary>
		/// The Windows default printer, or "" when none is set.
		/// </summary>
		public static string GetDefaultPrinterName()
		{
			int size = 256;
			StringBuilder sb = new StringBuilder(size);
			if (GetDefaultPrinter(sb, ref size) == 0)
				return "";
			return sb.ToString();
		}

		internal static void Attach(PortClass port)
		{
			lock (ports)
				ports.Add(port);
		}

		/// <summary>
		/// Sends a document to a printer (null or "" for the default printer) and returns once it
		/// is queued, as an application returns once its job is spooled. Pages are separated by
		/// form feeds ('\f'), lines by '\n'.
		/// </summary>
		public static void Print(string printerName, string documentName, string text)
		{
			if (string.IsNullOrEmpty(printerName))
			{
				printerName = GetDefaultPrinterName();
				if (printerName.Length == 0)
					throw new InvalidOperationException("No default printer is set");
			}
			Job job = new Job() { PrinterName = CheckPrinter(printerName), DocumentName = documentName, Text = text ?? "" };
			lock (queue)
			{
				if (worker == null)
				{
					worker = new Thread(Work);
					worker.IsBackground = true;
					worker.Start();
				}
			}
			queue.Add(job);
		}

		static void Work()
		{
			foreach (Job job in queue.GetConsumingEnumerable())
			{
				XmlDocument settings = PortSettings.Load(job.PrinterName);
				XmlElement action = PortSettings.Section(settings, "Action");
				XmlElement destination = PortSettings.Section(settings, "Destination");
				bool fireEvents = action.GetAttribute("fireEvents") == "True";

				if (fireEvents)
					Raise(true);
				try
				{
					string folder = destination.GetAttribute("destinationFolder");
					if (folder.Length == 0)
						folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					string name = destination.GetAttribute("fileName");
					if (name.Length == 0)
						name = Path.GetFileNameWithoutExtension(job.DocumentName);
					Directory.CreateDirectory(folder);
					WritePdf(Path.Combine(folder, name + ".pdf"), job.DocumentName, job.Text,
						destination.GetAttribute("fileType") == "PDF/A-1b");
				}
				catch (Exception ex)
				{
					// A job that cannot be written stays in error in the queue: its end of
					// document never comes.
					Console.Error.WriteLine("{0}: the job '{1}' failed: {2}", job.PrinterName, job.DocumentName, ex.Message);
					continue;
				}
				if (fireEvents)
					Raise(false);
			}
		}

		static void Raise(bool start)
		{
			PortClass[] list;
			lock (ports)
				list = ports.ToArray();
			foreach (PortClass port in list)
			{
				try
				{
					if (start)
						port.RaiseStartDoc();
					else
						port.RaiseEndDoc();
				}
				catch
				{
				}
			}
		}

		const string FontFolder = "/usr/share/fonts/truetype/dejavu/";

		class DejaVuFontResolver : IFontResolver
		{
			public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
			{
				return new FontResolverInfo(isBold ? (isItalic ? "DejaVuSans-BoldOblique" : "DejaVuSans-Bold") : (isItalic ? "DejaVuSans-Oblique" : "DejaVuSans"));
			}

			public byte[] GetFont(string faceName)
			{
				return File.ReadAllBytes(FontFolder + faceName + ".ttf");
			}
		}

		static readonly object fontSync = new object();
		static bool fontsSet;

		static void SetFonts()
		{
			lock (fontSync)
			{
				if (fontsSet)
					return;
				fontsSet = true;
				// PDFsharp takes one resolver a process, set before any font is used; another part
				// of the program may have set its own first, which then serves "DejaVu Sans".
				try
				{
					if (GlobalFontSettings.FontResolver == null)
						GlobalFontSettings.FontResolver = new DejaVuFontResolver();
				}
				catch (InvalidOperationException)
				{
				}
			}
		}

		/// <summary>
		/// Lays the text out on A4 pages: a new page at each form feed and whenever a page is
		/// full, long lines wrapped at spaces.
		/// </summary>
		static void WritePdf(string path, string title, string text, bool pdfa)
		{
			SetFonts();
			using (PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument())
			{
				doc.Info.Title = title;
				// PDF/A through PDFsharp: it writes the identification, output intent and
				// embedded fonts, and wants the content tagged, one paragraph a line.
				PdfSharp.UniversalAccessibility.StructureBuilder structure = null;
				if (pdfa)
				{
					doc.SetPdfA();
					structure = PdfSharp.UniversalAccessibility.UAManager.ForDocument(doc).StructureBuilder;
				}
				XFont font = new XFont("DejaVu Sans", 10);
				double margin = XUnit.FromMillimeter(20).Point;
				double lineHeight = font.GetHeight();
				XGraphics gfx = null;
				double y = 0;
				double width = 0;
				double bottom = 0;

				void NewPage()
				{
					if (gfx != null)
						gfx.Dispose();
					PdfSharp.Pdf.PdfPage page = doc.AddPage();
					page.Width = XUnit.FromMillimeter(210);
					page.Height = XUnit.FromMillimeter(297);
					gfx = XGraphics.FromPdfPage(page);
					width = page.Width.Point - 2 * margin;
					bottom = page.Height.Point - margin;
					y = margin;
				}

				foreach (string pageText in text.Replace("\r\n", "\n").Split('\f'))
				{
					NewPage();
					if (structure != null && doc.PageCount == 1)
						structure.BeginElement(PdfSharp.UniversalAccessibility.PdfGroupingElementTag.Document);
					foreach (string line in pageText.Replace("\t", "    ").Split('\n'))
					{
						foreach (string part in Wrap(line, font, gfx, width))
						{
							if (y + lineHeight > bottom)
								NewPage();
							if (structure != null)
								structure.BeginElement(PdfSharp.UniversalAccessibility.PdfBlockLevelElementTag.Paragraph);
							gfx.DrawString(part, font, XBrushes.Black, margin, y + lineHeight * 0.8);
							if (structure != null)
								structure.End();
							y += lineHeight;
						}
					}
				}
				if (structure != null)
					structure.End();
				gfx.Dispose();
				if (!pdfa)
				{
					doc.Save(path);
					return;
				}
				// PDFsharp identifies its PDF/A as level A; the port asks for PDF/A-1b. The
				// metadata stream is written unfiltered, and the change keeps its length.
				using (MemoryStream ms = new MemoryStream())
				{
					doc.Save(ms, false);
					byte[] data = ms.ToArray();
					const string level = "<pdfaid:conformance>";
					data[Encoding.ASCII.GetString(data).IndexOf(level + "A<", StringComparison.Ordinal) + level.Length] = (byte)'B';
					File.WriteAllBytes(path, data);
				}
			}
		}

		static List<string> Wrap(string line, XFont font, XGraphics gfx, double width)
		{
			List<string> parts = new List<string>();
			string current = "";
			foreach (string word in line.Split(' '))
			{
				string next = current.Length == 0 ? word : current + " " + word;
				if (current.Length > 0 && gfx.MeasureString(next, font).Width > width)
				{
					parts.Add(current);
					current = word;
				}
				else
					current = next;
			}
			parts.Add(current);
			return parts;
		}
	}
}
