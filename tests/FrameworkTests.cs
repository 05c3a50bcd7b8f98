using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using NETCommon.UI.Controls;
using PdfConverter.Engines;
using PdfConverter.Engines.Image2Pdf;
using PdfConverter.Engines.PdfEng;
using PdfConverter.Engines.UI;
using PdfConverter.Engines.Zip;
using Xunit;

namespace Tests
{
	public class FrameworkTests
	{
		// the manager as the sample's Office2PdfConverter.Init sets it up, with the engines built here
		static PdfConverterEngineManager CreateManager()
		{
			PdfConverterEngineManager manager = new PdfConverterEngineManager();
			manager.Engines.Add(new Image2PdfEngine());
			manager.Engines.Add(new PdfConv());
			manager.Engines.Add(new ZipEngine());
			foreach (var type in new string[] { "tif", "jpg", "bmp", "gif", "png" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "Image2Pdf"));
			foreach (var type in new string[] { "Zip" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "Zip"));
			foreach (var type in new string[] { "pdf" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "Pdf2pdf(a)"));
			manager.VariableSolver = templ => templ.Replace("%WSNAME%", Environment.MachineName);
			return manager;
		}

		static string Dir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "fw" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static Bitmap Image(string text)
		{
			Bitmap bmp = new Bitmap(300, 100);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.DrawString(text, new Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 10, 30);
			}
			return bmp;
		}

		// a multi-page grey TIFF, written by hand: the GDI+ of Mono cannot save one
		static void SaveTiff(string path, int pages)
		{
			using (BinaryWriter w = new BinaryWriter(File.Create(path)))
			{
				w.Write(new byte[] { (byte)'I', (byte)'I', 42, 0 });
				long next = w.BaseStream.Position;
				w.Write(0);
				for (int page = 1; page <= pages; page++)
				{
					using (Bitmap bmp = Image("page " + page))
					{
						long strip = w.BaseStream.Position;
						for (int y = 0; y < bmp.Height; y++)
							for (int x = 0; x < bmp.Width; x++)
								w.Write(bmp.GetPixel(x, y).R);
						long ifd = w.BaseStream.Position;
						w.BaseStream.Position = next;
						w.Write((int)ifd);
						w.BaseStream.Position = ifd;
						int[,] tags = { { 256, bmp.Width }, { 257, bmp.Height }, { 258, 8 }, { 259, 1 }, { 262, 1 },
							{ 273, (int)strip }, { 277, 1 }, { 278, bmp.Height }, { 279, bmp.Width * bmp.Height } };
						w.Write((short)tags.GetLength(0));
						for (int i = 0; i < tags.GetLength(0); i++)
						{
							w.Write((short)tags[i, 0]);
							w.Write((short)4); // LONG
							w.Write(1);
							w.Write(tags[i, 1]);
						}
						next = w.BaseStream.Position;
						w.Write(0);
					}
				}
			}
		}

		static int Pages(string pdf)
		{
			string info = Tools.Run("pdfinfo", "\"" + pdf + "\"");
			return int.Parse(info.Split('\n').First(l => l.StartsWith("Pages:")).Substring(6).Trim());
		}

		static int Marks(string pdf)
		{
			return Tools.Text(pdf).Split('\n', '\f').Count(l => l == "Evaluation");
		}

		// a PDF made elsewhere whose page claims the evaluation mark's key
		static void SaveMarkedPdf(string path)
		{
			using (PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument())
			{
				doc.AddPage().Elements.SetBoolean("/PdfNETEvaluation", true);
				doc.Save(path);
			}
		}

		[Fact]
		public void ImagesConvertToStampedPdf()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			string png = Path.Combine(dir, "a.png"), tif = Path.Combine(dir, "b.tif");
			using (Bitmap bmp = Image("hello"))
				bmp.Save(png, ImageFormat.Png);
			SaveTiff(tif, 3);

			IPdfConverterEngine engine = manager.ConvertToPdfSync(png, png + ".pdf");
			Assert.Equal("Image2Pdf", engine.Name);
			Assert.False(engine.ConversionErrors.HasErrors);
			Assert.Equal(1, Pages(png + ".pdf"));

			engine = manager.ConvertToPdfSync(tif, tif + ".pdf");
			Assert.False(engine.ConversionErrors.HasErrors);
			Assert.Equal(3, Pages(tif + ".pdf"));
			Assert.Contains("evaluation", Tools.Text(tif + ".pdf").ToLower());
		}

		[Fact]
		public void PdfConvertsToPdfA()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			string png = Path.Combine(dir, "a.png"), pdf = Path.Combine(dir, "in.pdf"), pdfa = Path.Combine(dir, "out.pdf");
			using (Bitmap bmp = Image("hello"))
				bmp.Save(png, ImageFormat.Png);
			manager.ConvertToPdfSync(png, pdf);
			Assert.DoesNotContain("pdfaid", File.ReadAllText(pdf));

			manager.PdfExportSettings.PDFA = true;
			IPdfConverterEngine engine = manager.ConvertToPdfSync(pdf, pdfa);
			Assert.Equal("Pdf2pdf(a)", engine.Name);
			Assert.False(engine.ConversionErrors.HasErrors);
			Assert.Contains("pdfaid:part", File.ReadAllText(pdfa));
			// marked in this process before: marked once
			Assert.Equal(1, Marks(pdfa));

			// a source cannot claim the mark, plain or as PDF/A
			string marked = Path.Combine(dir, "marked.pdf");
			SaveMarkedPdf(marked);
			foreach (bool pdfA in new[] { false, true })
			{
				manager.PdfExportSettings.PDFA = pdfA;
				Assert.False(manager.ConvertToPdfSync(marked, pdfa).ConversionErrors.HasErrors);
				Assert.Equal(1, Marks(pdfa));
			}
		}

		[Fact]
		public void ZipEntriesMergeWithBookmarks()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			string zip = Path.Combine(dir, "in.zip"), pdf = Path.Combine(dir, "out.pdf");
			string content = Path.Combine(dir, "content");
			Directory.CreateDirectory(Path.Combine(content, "sub"));
			using (Bitmap bmp = Image("first"))
				bmp.Save(Path.Combine(content, "first.png"), ImageFormat.Png);
			File.WriteAllText(Path.Combine(content, "notes.txt"), "text");
			SaveMarkedPdf(Path.Combine(content, "marked.pdf"));
			using (Bitmap bmp = Image("second"))
				bmp.Save(Path.Combine(content, "sub", "second.bmp"), ImageFormat.Bmp);
			ZipFile.CreateFromDirectory(content, zip);

			IPdfConverterEngine engine = manager.ConvertToPdfSync(zip, pdf);
			Assert.Equal("Zip", engine.Name);
			Assert.False(engine.ConversionErrors.HasErrors);
			IConversionError warning = Assert.Single(engine.ConversionErrors);
			Assert.True(warning.IsWarning);
			Assert.Contains("notes.txt", warning.Message);

			using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
			{
				Assert.Equal(3, doc.PageCount);
				Assert.Equal(new[] { "first", "marked", "second" }, doc.Outlines.Select(o => o.Title).OrderBy(t => t).ToArray());
			}
			Assert.Equal(3, Marks(pdf));
		}

		[Fact]
		public void MissingSourceAndUnknownExtensionGiveErrors()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			manager.ClearErrors();
			IPdfConverterEngine engine = manager.ConvertToPdfSync(Path.Combine(dir, "missing.png"), Path.Combine(dir, "out.pdf"));
			Assert.True(engine.ConversionErrors.HasErrors);
			Assert.Contains("I/O error", engine.ConversionErrors.First().Message);
			Assert.False(File.Exists(Path.Combine(dir, "out.pdf")));
			// called again without the manager, the engine tells of that conversion only
			string png = Path.Combine(dir, "a.png");
			using (Bitmap bmp = Image("hello"))
				bmp.Save(png, ImageFormat.Png);
			using (System.Threading.EventWaitHandle done = engine.Convert(png, Path.Combine(dir, "out.pdf"), null))
				done.WaitOne();
			Assert.Empty(engine.ConversionErrors);

			string txt = Path.Combine(dir, "a.txt");
			File.WriteAllText(txt, "text");
			Assert.False(manager.CanConvert(txt));
			Assert.Null(manager.ConvertToPdfSync(txt, Path.Combine(dir, "out.pdf")));
			// a text file named .pdf leaves nothing at the destination
			string fake = Path.Combine(dir, "fake.pdf");
			File.WriteAllText(fake, "text");
			engine = manager.ConvertToPdfSync(fake, Path.Combine(dir, "out.pdf"));
			Assert.Contains("not a valid PDF", engine.ConversionErrors.First().Message);
			Assert.False(File.Exists(Path.Combine(dir, "out.pdf")));

			// associations match without regard to case
			Assert.True(manager.CanConvert("A.ZIP"));
		}

		[Fact]
		public void SettingsFileRoundTrip()
		{
			string file = Path.Combine(Dir(), "settings.xml");
			PdfConverterEngineManager manager = CreateManager();
			manager.FromFile(file); // the first start: no file, the defaults stay
			Assert.Equal(7, manager.Associations.Count);
			SettingsEngine engine = new SettingsEngine();
			manager.Engines.Add(engine);
			engine.TestSettings.Value = "changed";
			manager.PdfExportSettings.PDFA = true;
			manager.Associations.RemoveAt(0);
			manager.ToFile(file);

			PdfConverterEngineManager back = CreateManager();
			SettingsEngine engineBack = new SettingsEngine();
			back.Engines.Add(engineBack);
			back.FromFile(file);
			Assert.Equal(manager.Associations.Select(a => a.Extension + "=" + a.EngineName), back.Associations.Select(a => a.Extension + "=" + a.EngineName));
			Assert.Equal("changed", engineBack.TestSettings.Value);
			Assert.True(back.PdfExportSettings.PDFA);
		}

		[Fact]
		public void PostProcessingFoundByReflectionAsTheOcrEnginesCallIt()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			string png = Path.Combine(dir, "a.png"), pdf = Path.Combine(dir, "a.pdf");
			using (Bitmap bmp = Image("hello"))
				bmp.Save(png, ImageFormat.Png);
			manager.ConvertToPdfSync(png, pdf);
			IPdfConverterEngine engine = manager.Engines["Image2Pdf"];
			// as 011 PdfOCREngineBase calls it
			manager.GetType().InvokeMember("PostProcessPdfNET",
				System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
				null, manager, new object[] { pdf, true, engine, new object[0] });
			Assert.Contains("pdfaid:part", File.ReadAllText(pdf));
		}

		[Fact]
		public void ConfigControlShowsTheEngines()
		{
			PdfConverterEngineManager manager = CreateManager();
			using (Form form = new Form())
			{
				EngineManagerConfigControl control = new EngineManagerConfigControl();
				control.Dock = DockStyle.Fill;
				form.Controls.Add(control);
				control.EngineManager = manager;
				form.Show();
				Application.DoEvents();
				NavigationControl navigation = control.Controls.OfType<NavigationControl>().Single();
				Assert.Equal(new[] { "Image2Pdf", "Pdf2pdf(a)", "Zip", "Associations", "PDF Export" }, navigation.Items.Select(i => i.Title).ToArray());
				CheckBox pdfa = navigation.Items[4].Control.Controls.OfType<CheckBox>().Single();
				pdfa.Checked = true;
				Assert.True(manager.PdfExportSettings.PDFA);
			}
		}

		// an engine with settings, for the settings file
		class TestSettings : PdfConverterEngineSettings
		{
			public string Value = "default";
			public override void ReadFromXml(XmlElement el) { Value = new NETCommon.ElementRW(el).GetString("Value", "default"); }
			public override void WriteToXml(XmlWriter writer, bool writeElement)
			{
				using (NETCommon.ElementRW rw = new NETCommon.ElementRW(writer, writeElement ? "TestSettings" : ""))
					rw.WriteString("Value", Value);
			}
			public override void Reset() { Value = "default"; }
			public override Control Control { get { return null; } }
		}

		class SettingsEngine : IPdfConverterEngine
		{
			public TestSettings TestSettings = new TestSettings();
			public string Name { get { return "Settings"; } }
			public string Description { get { return ""; } }
			public string[] SupportedInputFormats { get { return new string[0]; } }
			public bool IsInputFormatSupported(string pathOrExt) { return false; }
			public bool IsRunning { get { return false; } }
			public PdfConverterEngineSettings Settings { get { return TestSettings; } }
			public PdfConverterEngineManager EngineManager { get; set; }
			public ILog ConversionLog { get; set; }
			public ConversionErrorsCollection ConversionErrors { get; } = new ConversionErrorsCollection();
			public void Initialize() { }
			public void Done() { }
			public System.Threading.EventWaitHandle Convert(string s, string d, IPdfConverterEngine p) { throw new NotSupportedException(); }
			public event EventHandler<PdfConverterEventArgs> EngineEvent { add { } remove { } }
			public void Dispose() { }
		}
	}
}
