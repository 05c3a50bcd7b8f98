using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NETCommon.UI.Controls;
using PdfConverter.Engines;
using PdfConverter.Engines.IE;
using PdfConverter.Engines.IE.UI;
using PdfConverter.Engines.Image2Pdf;
using PdfConverter.Engines.PdfEng;
using PdfConverter.Engines.UI;
using PdfConverter.Engines.Zip;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The IE engine printing HTML and XML files through the virtual PDF printer.
	/// </summary>
	public class IETests
	{
		/// <summary>
		/// The manager as the sample's Office2PdfConverter.Init sets it up, with the engines built here.
		/// </summary>
		static PdfConverterEngineManager CreateManager()
		{
			PdfConverterEngineManager manager = new PdfConverterEngineManager();
			manager.Engines.Add(new IEEngine());
			manager.Engines.Add(new Image2PdfEngine());
			manager.Engines.Add(new PdfConv());
			manager.Engines.Add(new ZipEngine());
			foreach (var type in new string[] { "htm", "html", "xml" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "IEEngine"));
			foreach (var type in new string[] { "tif", "jpg", "bmp", "gif", "png" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "Image2Pdf"));
			foreach (var type in new string[] { "pdf" })
				if (!manager.Associations.Contains(type))
					manager.Associations.Add(new PdfConverterEngineAssociation(type, "Pdf2pdf(a)"));
			return manager;
		}

		static string Dir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ie" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static string Convert(PdfConverterEngineManager manager, string src)
		{
			IPdfConverterEngine engine = manager.ConvertToPdfSync(src, src + ".pdf");
			Assert.Equal("IEEngine", engine.Name);
			Assert.False(engine.ConversionErrors.HasErrors, string.Join("; ", engine.ConversionErrors.Cast<IConversionError>().Select(e => e.Message)));
			return Tools.Text(src + ".pdf");
		}

		[Fact]
		public void PagesAndXmlConvertToTheirText()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			string html = Path.Combine(dir, "a.html"), htm = Path.Combine(dir, "b.htm"), xml = Path.Combine(dir, "c.xml");
			File.WriteAllText(html, "<html><head><title>Menu</title><style>p { color: red }</style><script>var hidden = 1;</script></head>" +
				"<body><h1>Fish &amp; Chips</h1><p>Price &lt; 5&euro;</p></body></html>");
			File.WriteAllText(htm, "<p>Second <b>page</b></p>");
			File.WriteAllText(xml, "<?xml version=\"1.0\"?><order><item>Apples &amp; pears</item><note><![CDATA[ship <fast>]]></note></order>");

			string text = Convert(manager, html);
			Assert.Contains("Fish & Chips", text);
			Assert.Contains("Price < 5€", text);
			Assert.DoesNotContain("hidden", text);
			Assert.DoesNotContain("color", text);
			Assert.Contains("Second page", Convert(manager, htm));
			text = Convert(manager, xml);
			Assert.Contains("Apples & pears", text);
			Assert.Contains("ship <fast>", text);
			Assert.DoesNotContain("<item>", text);
		}

		[Fact]
		public void MissingPageGivesIOError()
		{
			string dir = Dir();
			PdfConverterEngineManager manager = CreateManager();
			IPdfConverterEngine engine = manager.ConvertToPdfSync(Path.Combine(dir, "missing.html"), Path.Combine(dir, "out.pdf"));
			Assert.Equal("IEEngine", engine.Name);
			Assert.Contains("I/O error", engine.ConversionErrors.First().Message);
			Assert.False(File.Exists(Path.Combine(dir, "out.pdf")));
		}

		[Fact]
		public void SettingsPageShowsAndRoundTrips()
		{
			string file = Path.Combine(Dir(), "settings.xml");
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
				Assert.Equal("IEEngine", navigation.Items[0].Title);
				IEEngineSettingsControl page = navigation.Items[0].Control.Controls.OfType<IEEngineSettingsControl>().Single();
				Assert.Equal("eDocPrintPro", page.eDocPrinter);
				page.Controls.OfType<NumericUpDown>().Single().Value = 42;
			}
			manager.ToFile(file);

			PdfConverterEngineManager back = CreateManager();
			back.FromFile(file);
			IEEngineSettingsControl settings = (IEEngineSettingsControl)back.Engines["IEEngine"].Settings.Control;
			Assert.Equal(42, settings.PrintingTimeout);
			Assert.Equal("eDocPrintPro", settings.eDocPrinter);
		}
	}
}
