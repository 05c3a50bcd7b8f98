using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IxbeVo;
using NETCommon.UI.Controls;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The IxbeVo library as a caller uses it: IxbeVoConverter and PdfSecurity.
	/// </summary>
	public class IxbeVoTests
	{
		static string Dir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ixbevo" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// pdfinfo's "Encrypted:" line, opened with the given pdfinfo password option; null when
		/// the file does not open.
		/// </summary>
		static string Encrypted(string pdf, string password)
		{
			return Tools.Run("pdfinfo", password + " \"" + pdf + "\"").Split('\n').FirstOrDefault(l => l.StartsWith("Encrypted:"));
		}

		static string Png(string dir, string text)
		{
			string png = Path.Combine(dir, "page.png");
			using (Bitmap bmp = new Bitmap(300, 100))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					g.DrawString(text, new Font(FontFamily.GenericSansSerif, 20), Brushes.Black, 10, 30);
				}
				bmp.Save(png, ImageFormat.Png);
			}
			return png;
		}

		[Fact]
		public void ConvertsOfficeHtmlAndImagesWithTheEvaluationStamp()
		{
			string dir = Dir();
			string doc = Path.Combine(dir, "a.doc"), htm = Path.Combine(dir, "a.htm");
			// a legacy Word file: the compound file signature, then its text as UTF-16
			File.WriteAllBytes(doc, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }.Concat(new byte[504]).Concat(Encoding.Unicode.GetBytes("Minutes of the board")).Concat(new byte[2]).ToArray());
			File.WriteAllText(htm, "<html><body><p>Price list</p></body></html>");
			IxbeVoConverter converter = new IxbeVoConverter();
			converter.Unlock(1234, "ABCD-EFGH-1234");

			foreach (string src in new[] { doc, htm, Png(dir, "scan") })
			{
				Assert.True(converter.Convert(src, src + ".pdf"), converter.LastError);
				Assert.Equal("", converter.LastError);
				Assert.StartsWith("Evaluation", Tools.Text(src + ".pdf"));
			}
			Assert.Contains("Minutes of the board", Tools.Text(doc + ".pdf"));
			Assert.Contains("Price list", Tools.Text(htm + ".pdf"));
		}

		[Fact]
		public void FailedConversionGivesErrorLinesAndMovesTheSource()
		{
			string dir = Dir(), errors = Path.Combine(dir, "errors");
			Directory.CreateDirectory(errors);
			string vsd = Path.Combine(dir, "plan.vsd");
			File.WriteAllText(vsd, "drawing");
			IxbeVoConverter converter = new IxbeVoConverter();
			converter.ErrorFolder = errors;

			// Visio is reached through the running object table, which Mono does not have
			Assert.False(converter.Convert(vsd, vsd + ".pdf"));
			Assert.Matches("^(Error: [^\r\n]+\r\n)+$", converter.LastError);
			Assert.False(File.Exists(vsd));
			Assert.True(File.Exists(Path.Combine(errors, "plan.vsd")));
		}

		/// <summary>
		/// Opens the configuration dialog, ticks PDF/A and closes it with the named button.
		/// </summary>
		static bool ShowConfig(IxbeVoConverter converter, string button)
		{
			Timer timer = new Timer() { Interval = 200 };
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.OfType<ConfigForm>().FirstOrDefault();
				if (form == null)
					return;
				timer.Stop();
				NavigationControl navigation = form.Controls.OfType<PdfConverter.Engines.UI.EngineManagerConfigControl>().Single().Controls.OfType<NavigationControl>().Single();
				navigation.Items.Single(i => i.Title == "PDF Export").Control.Controls.OfType<CheckBox>().Single().Checked = true;
				((Button)form.Controls[button]).PerformClick();
			};
			timer.Start();
			bool updated = converter.ShowConfig(0);
			timer.Dispose();
			return updated;
		}

		[Fact]
		public void ConfigDialogEditsAreSavedAndLoaded()
		{
			string dir = Dir(), file = Path.Combine(dir, "config.xml");
			IxbeVoConverter converter = new IxbeVoConverter();
			Assert.False(converter.LoadConfig(file));

			// PDF/A ticked: OK reports the update, Cancel does not
			Assert.True(ShowConfig(converter, "btnOK"));
			Assert.False(ShowConfig(converter, "btnCancel"));
			Assert.True(converter.SaveConfig(file));

			IxbeVoConverter back = new IxbeVoConverter();
			Assert.True(back.LoadConfig(file));
			string png = Png(dir, "archive");
			Assert.True(back.Convert(png, png + ".pdf"), back.LastError);
			Assert.Contains("pdfaid:part", File.ReadAllText(png + ".pdf"));
		}

		[Fact]
		public void SecurityAppliesPasswordsAndPermissions()
		{
			string dir = Dir(), png = Png(dir, "contract");
			Assert.True(new IxbeVoConverter().Convert(png, png + ".pdf"));
			string[] pdfs = Enumerable.Range(0, 3).Select(i => Path.Combine(dir, i + ".pdf")).ToArray();
			foreach (string pdf in pdfs)
				File.Copy(png + ".pdf", pdf);

			// nothing enabled: the file stays as it is
			Assert.True(new PdfSecurity() { OpenPassword = "stored" }.Apply(pdfs[0]));
			Assert.Equal(File.ReadAllBytes(png + ".pdf"), File.ReadAllBytes(pdfs[0]));

			Assert.True(new PdfSecurity() { EnableOpenPassword = true, OpenPassword = "open1" }.Apply(pdfs[1]));
			Assert.Null(Encrypted(pdfs[1], ""));
			Assert.Null(Encrypted(pdfs[1], "-upw wrong"));
			Assert.StartsWith("Encrypted:       yes", Encrypted(pdfs[1], "-upw open1"));

			// a permissions password alone: the file opens without a password (the stored open
			// password is not enabled) and carries the permissions
			PdfSecurity security = new PdfSecurity() { OpenPassword = "stored", EnablePermPassword = true, PermPassword = "owner1",
				Printing = PrintingAllowed.None, Copy = CopyAllowed.Full, Changes = ChangesAllowed.CommentingFillingFormFieldsSigning };
			Assert.True(security.Apply(pdfs[2]));
			Assert.Contains("(print:no copy:yes change:no addNotes:yes", Encrypted(pdfs[2], ""));
			Assert.Contains("Evaluation", Tools.Text(pdfs[2]));
		}

		[Fact]
		public void SecurityDialogKeepsEditsThroughItsConfigFile()
		{
			string file = Path.Combine(Dir(), "security.xml");
			PdfSecurity security = new PdfSecurity() { EnableOpenPassword = true, OpenPassword = "before", Copy = CopyAllowed.Accessibility };
			Assert.False(security.LoadConfig(file));

			string shown = null;
			Timer timer = new Timer() { Interval = 200 };
			timer.Tick += delegate
			{
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.Find("txtUserPassword", true).Length > 0);
				if (form == null)
					return;
				timer.Stop();
				shown = form.Controls.Find("txtUserPassword", true)[0].Text;
				form.Controls.Find("txtUserPassword", true)[0].Text = "after";
				((CheckBox)form.Controls.Find("chkPermissionsPassword", true)[0]).Checked = true;
				form.Controls.Find("txtOwnerPassword", true)[0].Text = "owner2";
				((ComboBox)form.Controls.Find("cmbPrintingAllowed", true)[0]).SelectedIndex = 2;
				((ComboBox)form.Controls.Find("cmbChangesAllowed", true)[0]).SelectedIndex = 4;
				((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
			};
			timer.Start();
			Assert.True(security.ShowConfig(0));
			Assert.Equal("before", shown);
			Assert.True(security.SaveConfig(file));

			PdfSecurity back = new PdfSecurity();
			Assert.True(back.LoadConfig(file));
			Assert.Equal(new object[] { true, "after", true, "owner2", PrintingAllowed.HighRes, CopyAllowed.Accessibility, ChangesAllowed.AnyExpectExtrPages },
				new object[] { back.EnableOpenPassword, back.OpenPassword, back.EnablePermPassword, back.PermPassword, back.Printing, back.Copy, back.Changes });
		}
	}
}
