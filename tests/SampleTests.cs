using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxbeVo;
using NETCommon.UI.Controls;
using PdfConverter.Engines.Office.UI;
using Sample;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
	/// <summary>
	/// The sample program's main window and its configuration dialog, driven through their controls.
	/// </summary>
	public class SampleTests : IDisposable
	{
		// the main window keeps its settings under the application data folder (XDG_CONFIG_HOME on
		// Mono), so the tests keep theirs apart from the user's
		readonly string config = Dir();
		readonly string userConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

		public SampleTests()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userConfig);
			WindowsFormsSynchronizationContext.AutoInstall = true;
		}

		static string Dir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "sample" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static MainForm Start()
		{
			// the conversions report back through the window's message loop (each control made
			// would put Mono's own context back)
			WindowsFormsSynchronizationContext.AutoInstall = false;
			SynchronizationContext.SetSynchronizationContext(new UIThreadContext());
			MainForm form = new MainForm();
			form.Show();
			Application.DoEvents();
			return form;
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control k in All(c))
					yield return k;
			}
		}

		static void PumpUntil(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddMinutes(2);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(done());
		}

		/// <summary>
		/// Converts with the Convert button and returns the log.
		/// </summary>
		static string Convert(MainForm form, string src, string dst)
		{
			Find<TextBox>(form, "txtSourceFile").Text = src;
			Find<TextBox>(form, "txtDestinationFile").Text = dst;
			Button convert = Find<Button>(form, "btnConvert");
			convert.PerformClick();
			PumpUntil(() => convert.Enabled);
			return Find<TextBox>(form, "txtErrors").Text;
		}

		/// <summary>
		/// Opens the configuration dialog with the Config... button, lets the action see it, then
		/// closes it, also when the action fails.
		/// </summary>
		static void Configure(MainForm form, Action<NavigationControl> action)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				ConfigForm dialog = Application.OpenForms.OfType<ConfigForm>().FirstOrDefault();
				if (dialog == null)
					return;
				timer.Stop();
				try
				{
					action(All(dialog).OfType<NavigationControl>().Single());
				}
				finally
				{
					dialog.Close();
				}
			};
			timer.Start();
			Find<Button>(form, "btnConfig").PerformClick();
			timer.Dispose();
		}

		static void WriteImage(string path, string text, ImageFormat format)
		{
			using (Bitmap bmp = new Bitmap(700, 160))
			{
				bmp.SetResolution(150, 150);
				using (Graphics g = Graphics.FromImage(bmp))
				using (Font font = new Font("DejaVu Sans", 28))
				{
					g.Clear(Color.White);
					g.DrawString(text, font, Brushes.Black, 20, 50);
				}
				bmp.Save(path, format);
			}
		}

		[Fact]
		public void ConvertTellsWhatIsMissingAndReportsWarnings()
		{
			string dir = Dir();
			string zip = Path.Combine(dir, "bundle.zip"), pdf = Path.Combine(dir, "bundle.pdf");
			string content = Path.Combine(dir, "content");
			Directory.CreateDirectory(content);
			File.WriteAllText(Path.Combine(content, "page.htm"), "<p>Zipped page</p>");
			File.WriteAllText(Path.Combine(content, "notes.txt"), "no engine");
			ZipFile.CreateFromDirectory(content, zip);
			using (MainForm form = Start())
			{
				Assert.Equal("The source file does not exists or it was not specified.", Convert(form, "", pdf).Trim());
				Assert.Equal("The source file does not exists or it was not specified.", Convert(form, Path.Combine(dir, "none.doc"), pdf).Trim());
				Assert.StartsWith("Please specify the destination file.", Convert(form, zip, ""));

				string log = Convert(form, zip, pdf);
				Assert.StartsWith("Conversion succeeded with warnings: ('" + zip + "'->'" + pdf + "')", log);
				Assert.Contains("Warning: The entry notes.txt was not converted: no engine converts this format", log);
				Assert.Contains("Zipped page", Tools.Text(pdf));
			}
		}

		[Fact]
		public void BrowseListsTheEnginesFormatsAndProposesThePdf()
		{
			string dir = Dir();
			string[] formats = { "doc", "docx", "xls", "xlsx", "csv", "ppt", "pptx", "msg", "mpp", "vsd", "vdx", "htm", "html", "xml", "tif", "tiff", "jpg", "jpeg", "bmp", "gif", "png", "zip", "pdf" };
			foreach (string format in formats.Concat(new[] { "txt" }))
				File.WriteAllText(Path.Combine(dir, "a." + format), "");
			string[] listed = null;
			using (MainForm form = Start())
			{
				// the dialog makes thumbnails of the folder's images on a thread of its own, which Mono's
				// dialog waits for when it leaves the folder: each step comes half a second later
				Timer timer = new Timer();
				timer.Interval = 500;
				int ticks = 0;
				timer.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Text == "Open");
					if (dialog == null)
						return;
					try
					{
						ComboBox fileName = All(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.Text != "All supported formats");
						Button open = All(dialog).OfType<Button>().Single(b => b.Text == "Open");
						ListView files = All(dialog).OfType<ListView>().Single();
						if (listed == null)
						{
							// into the folder first
							fileName.Text = dir;
							open.PerformClick();
							listed = new string[0];
							return;
						}
						if (files.Items.Count == 0 && ++ticks < 20)
							return;
						listed = files.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
						timer.Stop();
						fileName.Text = "a.docx";
						open.PerformClick();
					}
					catch (Exception)
					{
						// a failing step closes the dialog; the checks below tell what went wrong
						timer.Stop();
						dialog.Close();
					}
				};
				timer.Start();
				Find<Button>(form, "btnSourceFile").PerformClick();
				timer.Dispose();

				Assert.Equal(formats.Select(f => "a." + f).OrderBy(f => f), listed.OrderBy(f => f));
				Assert.Equal(Path.Combine(dir, "a.docx"), Find<TextBox>(form, "txtSourceFile").Text);
				Assert.Equal(Path.Combine(dir, "a.pdf"), Find<TextBox>(form, "txtDestinationFile").Text);
			}
			// the dialog opens next time in the folder of this pick
			Directory.Delete(dir, true);
		}

		[Fact]
		public void ConfigShowsEveryEngineAndItsChangesApplyToTheNextConversion()
		{
			string dir = Dir();
			string tif = Path.Combine(dir, "scan.tif"), pdf = Path.Combine(dir, "scan.pdf");
			WriteImage(tif, "HELLO WORLD", ImageFormat.Tiff);
			using (MainForm form = Start())
			{
				Configure(form, navigation =>
				{
					Assert.Equal(new[] { "OfficeOLE", "IEEngine", "FREngine10", "FREngine9", "iOCR", "Image2Pdf", "Pdf2pdf(a)", "Zip", "Associations", "PDF Export" },
						navigation.Items.Select(i => i.Title).ToArray());
					Assert.Single(All(navigation.Items[0].Control).OfType<OfficeEngineSettingsControl>());
					Assert.Contains("iOCR - available", string.Join(" ", All(navigation.Items[4].Control).Select(c => c.Text)));
					Assert.Single(All(navigation.Items[9].Control).OfType<CheckBox>());
					DataGridView associations = (DataGridView)navigation.Items[8].Control;
					associations.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "tif").Cells[1].Value = "iOCR";
				});

				Assert.Equal("", Convert(form, tif, pdf));
				Assert.Contains("HELLO WORLD", Tools.Text(pdf));
			}
		}

		[Fact]
		public void SettingsAreWrittenOnCloseAndReadOnStart()
		{
			string file = Path.Combine(config, "IxbeVo.NET Sample", "EngineManagerSettings.xml");
			using (MainForm form = Start())
			{
				Configure(form, navigation => All(navigation.Items[9].Control).OfType<CheckBox>().Single().Checked = true);
				Assert.False(File.Exists(file));
				form.Close();
			}
			Assert.Contains("<PDFA>True</PDFA>", File.ReadAllText(file));

			using (MainForm form = Start())
			{
				Configure(form, navigation => Assert.True(All(navigation.Items[9].Control).OfType<CheckBox>().Single().Checked));
			}
		}

		[Fact]
		public void RepeatTestConvertsNumberedCopiesUntilStopped()
		{
			string dir = Dir();
			string png = Path.Combine(dir, "r.png");
			WriteImage(png, "R", ImageFormat.Png);
			using (MainForm form = Start())
			{
				Find<TextBox>(form, "txtSourceFile").Text = png;
				Find<TextBox>(form, "txtDestinationFile").Text = Path.Combine(dir, "r.pdf");
				NumericUpDown count = Find<NumericUpDown>(form, "numericUpDownTest");
				Button start = Find<Button>(form, "buttonStart"), stop = Find<Button>(form, "buttonStop");
				count.Value = 3;
				start.PerformClick();
				Assert.True(stop.Enabled);
				Assert.False(Find<Button>(form, "btnConvert").Enabled || Find<Button>(form, "btnConfig").Enabled || count.Enabled);
				PumpUntil(() => start.Enabled);
				Assert.False(stop.Enabled);
				Assert.Equal(0, count.Value);
				Assert.Equal(new[] { "r00001.pdf", "r00002.pdf", "r00003.pdf" }, Directory.GetFiles(dir, "r0*.pdf").Select(Path.GetFileName).OrderBy(f => f));

				// Stop lets the running conversion end and starts no other
				count.Value = 9;
				start.PerformClick();
				stop.PerformClick();
				PumpUntil(() => start.Enabled);
				Assert.Equal(8, count.Value);
				Assert.True(File.Exists(Path.Combine(dir, "r00009.pdf")));
				Assert.False(File.Exists(Path.Combine(dir, "r00008.pdf")));
			}
		}

		[Fact]
		public void SourceThatStillFailsMovesToTheErrorFolder()
		{
			string dir = Dir();
			string name = "chart" + Guid.NewGuid().ToString("N") + ".vsd";
			string vsd = Path.Combine(dir, name);
			File.WriteAllText(vsd, "drawing");
			string errors = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "IxbeVo.NET", "Errors");
			using (MainForm form = Start())
			{
				Assert.Equal("Errors: " + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"IxbeVo.NET\Errors"), Find<Label>(form, "labelErrors").Text);
				string log = Convert(form, vsd, Path.Combine(dir, "chart.pdf"));
				Assert.StartsWith("Conversion failed: ('" + vsd + "'->", log);
				Assert.Contains("Error: ", log);
			}
			Assert.False(File.Exists(vsd));
			Assert.True(File.Exists(Path.Combine(errors, name)));
			File.Delete(Path.Combine(errors, name));
		}

		[Fact]
		public void OpeningTheResultReportsItsError()
		{
			string dir = Dir();
			string png = Path.Combine(dir, "o.png"), pdf = Path.Combine(dir, "o.pdf");
			WriteImage(png, "O", ImageFormat.Png);
			// what opening a PDF gives on this machine: an error where no program opens PDF files
			string error = "";
			File.WriteAllText(pdf, "");
			try
			{
				using (Process.Start(pdf)) { }
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			File.Delete(pdf);
			using (MainForm form = Start())
			{
				Find<CheckBox>(form, "chkOpenFile").Checked = true;
				Assert.Equal(error, Convert(form, png, pdf).Trim());
				Assert.True(File.Exists(pdf));
			}
		}
	}
}
