// Stand-in for Microsoft PowerPoint as its interop assembly shows it
// (Microsoft.Office.Interop.PowerPoint): the application opens a presentation and prints a range
// of its slides, each on its own page, to the default printer. Presentations (pptx) are read with
// DocumentFormat.OpenXml, one line a text paragraph of a slide; other files (ppt) give one slide
// of the readable text they hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum PpAlertLevel
	{
		ppAlertsNone = 1,
		ppAlertsAll = 2
	}

	public interface Presentations
	{
		Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse,
			MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue);
	}

	public interface Presentation
	{
		Slides Slides { get; }
		void Close();
		void PrintOut(int From = -1, int To = -1, string PrintToFile = "", int Copies = 0,
			MsoTriState Collate = MsoTriState.msoTriStateMixed);
	}

	public interface Slides
	{
		int Count { get; }
	}

	public class ApplicationClass : Presentations
	{
		internal readonly List<PowerPointPresentation> Items = new List<PowerPointPresentation>();

		public PpAlertLevel DisplayAlerts { get; set; }

		public Presentations Presentations
		{
			get { return this; }
		}

		public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse,
			MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
		{
			PowerPointPresentation p = new PowerPointPresentation(this, FileName);
			Items.Add(p);
			return p;
		}

		public void Quit()
		{
			Items.Clear();
		}
	}

	class PowerPointPresentation : Presentation, Slides
	{
		private readonly ApplicationClass application;
		private readonly string name;
		private readonly List<string> slides = new List<string>();

		internal PowerPointPresentation(ApplicationClass application, string path)
		{
			this.application = application;
			name = Path.GetFileName(path);
			bool package;
			using (FileStream fs = File.OpenRead(path))
				package = fs.ReadByte() == 'P' && fs.ReadByte() == 'K';
			if (!package)
			{
				slides.Add(LegacyDocument.ReadableText(path));
				return;
			}
			using (PresentationDocument doc = PresentationDocument.Open(path, false))
			{
				PresentationPart part = doc.PresentationPart;
				foreach (P.SlideId id in part.Presentation.SlideIdList.Elements<P.SlideId>())
				{
					SlidePart slide = (SlidePart)part.GetPartById(id.RelationshipId);
					StringBuilder sb = new StringBuilder();
					foreach (A.Paragraph p in slide.Slide.Descendants<A.Paragraph>())
					{
						foreach (A.Text t in p.Descendants<A.Text>())
							sb.Append(t.Text);
						sb.Append('\n');
					}
					slides.Add(sb.ToString());
				}
			}
		}

		public Slides Slides
		{
			get { return this; }
		}

		public int Count
		{
			get { return slides.Count; }
		}

		public void Close()
		{
			application.Items.Remove(this);
		}

		/// <summary>
		/// Slides From to To (1-based; -1 for the first or last) to the default printer.
		/// </summary>
		public void PrintOut(int From = -1, int To = -1, string PrintToFile = "", int Copies = 0,
			MsoTriState Collate = MsoTriState.msoTriStateMixed)
		{
			int first = From < 1 ? 1 : From;
			int last = To < 1 ? slides.Count : Math.Min(To, slides.Count);
			if (first > last)
				throw new ArgumentOutOfRangeException("From", "No slide in the range to print");
			EDocPort.Spooler.Print(null, name, string.Join("\f", slides.GetRange(first - 1, last - first + 1).ToArray()));
		}
	}
}
