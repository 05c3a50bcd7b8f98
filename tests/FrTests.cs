using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using OCR;
using PdfConverter.Engines;
using PdfConverter.Engines.OCREng;
using Xunit;

namespace Tests
{
    public class FrTests
    {
        static readonly string bin = Path.GetDirectoryName(new Uri(typeof(FrTests).Assembly.CodeBase).LocalPath);

        // The engine loaders look for the SDK's FREngine.dll under Common Files, which is "" here;
        // the SDK stand-ins are put there unless an earlier step did so.
        static FrTests()
        {
            Install("FREngine9.dll", @"\MAYComputer\OCR\FREngine.dll");
            Install("FREngine10.dll", @"\GalviVel\OCR10\FREngine.dll");
        }

        static void Install(string standIn, string sdkPath)
        {
            string path = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + sdkPath);
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.Copy(Path.Combine(bin, standIn), path);
            }
        }

        // The engines look for the SDK, and the converter switches their licence-feature check
        // off, once per AppDomain: these jobs run in an AppDomain of their own.
        static void InFreshDomain(string id, string expected, CrossAppDomainDelegate job)
        {
            AppDomain domain = AppDomain.CreateDomain(id, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("id", id);
                domain.SetData("expected", expected);
                domain.SetData("job", job);
                domain.DoCallBack(RunJob);
                string failure = (string)domain.GetData("failure");
                Assert.True(failure == null, failure);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static void RunJob()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("job"))();
            }
            catch (Exception ex)
            {
                AppDomain.CurrentDomain.SetData("failure", ex.ToString());
            }
        }

        static string Arg(string name)
        {
            return (string)AppDomain.CurrentDomain.GetData(name);
        }

        static OCREngineManager LoadManager()
        {
            string config = Path.Combine(Path.GetTempPath(), "fr_engines_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(config, "<OCR><Engines>" +
                "<Engine Assembly=\"OCR.Engines.FR9\" Type=\"OCR.Engines.FR9.FRE\" />" +
                "<Engine Assembly=\"OCR.Engines.FR10\" Type=\"OCR.Engines.FR10.FRE\" />" +
                "</Engines></OCR>");
            OCREngineManager manager = new OCREngineManager();
            manager.LoadEngines(config);
            File.Delete(config);
            return manager;
        }

        static string Innermost(Exception ex)
        {
            while (ex.InnerException != null)
                ex = ex.InnerException;
            return ex.Message;
        }

        [Theory]
        [InlineData("FREngine9", "GetEngineObject returned: 2147746066")]
        [InlineData("FREngine10", "Engine license")]
        public void InitStopsAtTheSdkLicence(string id, string licenceError)
        {
            InFreshDomain(id, licenceError, () =>
            {
                using (OCREngineManager manager = LoadManager())
                {
                    OCREngine engine = manager.CreateEngine(Arg("id"));
                    OCREngineException ex = Assert.Throws<OCREngineException>(() => engine.Init());
                    Assert.Equal(OCREngineError.EngineInitFailed, ex.Error);
                    Assert.Equal(Arg("expected"), Innermost(ex));
                    Assert.False(engine.IsInitialized);
                    Assert.Throws<OCREngineException>(() => engine.RecognizeToText(Path.Combine(bin, "missing.tif")));
                }
            });
        }

        [Theory]
        [InlineData("FREngine9")]
        [InlineData("FREngine10")]
        public void AvailableButUnlicensedEngineOffersNoPdfInputAndNoPages(string id)
        {
            InFreshDomain(id, null, () =>
            {
                using (OCREngineManager manager = LoadManager())
                {
                    OCREngine engine = manager.CreateEngine(Arg("id"));
                    Assert.True(engine.IsAvailable);
                    Assert.DoesNotContain("PDF", engine.Caps.GetInputFormats());
                    Assert.Contains("TIF", engine.Caps.GetInputFormats());
                    Assert.Contains("PDF", engine.Caps.GetOutputFormats());
                    Assert.Equal(0, engine.GetAvailablePages());
                }
            });
        }

        [Theory]
        [InlineData("FREngine9", "GetEngineObject returned: 2147746066")]
        [InlineData("FREngine10", "Engine license")]
        public void ConversionReportsTheLicenceError(string id, string licenceError)
        {
            InFreshDomain(id, licenceError, () =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "frtest_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                string src = Path.Combine(dir, "scan.tif");
                using (Bitmap page = new Bitmap(200, 100))
                    page.Save(src, System.Drawing.Imaging.ImageFormat.Tiff);
                string dst = Path.Combine(dir, "scan.pdf");

                PdfConverterEngineManager manager = new PdfConverterEngineManager();
                IPdfConverterEngine engine = Arg("id") == "FREngine9" ? (IPdfConverterEngine)new PdfOCRFREngine9() : new PdfOCRFREngine10();
                manager.Engines.Add(engine);
                manager.Associations.Add(new PdfConverterEngineAssociation("tif", Arg("id")));

                Assert.Same(engine, manager.ConvertToPdfSync(src, dst));
                Assert.Equal(Arg("expected"), Innermost(engine.ConversionErrors.Cast<ConversionError>().Single().Exception));
                Assert.False(File.Exists(dst));
            });
        }

        [Theory]
        [InlineData("FREngine9", 8)]
        [InlineData("FREngine10", 10)]
        public void SettingsDialogFromTheConverterPageShowsItsPagesAndKeepsEdits(string id, int pageCount)
        {
            PdfConverterEngineSettings settings = (id == "FREngine9" ? (IPdfConverterEngine)new PdfOCRFREngine9() : new PdfOCRFREngine10()).Settings;
            int pages = 0;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "FRESettingsFrm");
                if (form == null)
                    return;
                timer.Stop();
                Control[] notUsed = form.Controls.Find("rProfNotUsed", true);
                if (notUsed.Length > 0)
                    ((RadioButton)notUsed[0]).Checked = true;
                TabControl main = form.Controls.OfType<TabControl>().Single();
                foreach (TabControl tabs in new[] { main }.Concat(main.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<TabControl>())))
                {
                    for (int i = 0; i < tabs.TabPages.Count; i++)
                    {
                        tabs.SelectedIndex = i;
                        pages++;
                    }
                }
                ((CheckBox)form.Controls.Find("chkDetectTables", true)[0]).Checked = false;
                ((ComboBox)form.Controls.Find("cmbTextType", true)[0]).SelectedIndex = 3;
                CheckedListBox languages = (CheckedListBox)form.Controls.Find("chkListLanguages", true)[0];
                languages.SetItemChecked(languages.Items.IndexOf("French"), true);
                ((ComboBox)form.Controls.Find("cmbExportMode", true)[0]).SelectedIndex = 1;
                ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
            };
            using (Form page = new Form())
            {
                page.Controls.Add(settings.Control);
                page.Show();
                timer.Start();
                settings.Control.Controls.OfType<Button>().Single().PerformClick();
            }

            Assert.Equal(pageCount, pages);
            string xml = settings.ToXml(ConformanceLevel.Document, false);
            Assert.Contains("<DetectTables>False</DetectTables>", xml);
            Assert.Contains("<TextType>3</TextType>", xml);
            Assert.Contains("<RecLang>English,French,German</RecLang>", xml);
            Assert.Contains("<PdfExportMode>1</PdfExportMode>", xml);
        }

        [Theory]
        [InlineData("FREngine9", 7)]
        [InlineData("FREngine10", 11)]
        public void SettingsXmlRoundTripKeepsEverySection(string id, int sections)
        {
            using (OCREngineManager manager = LoadManager())
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(manager.CreateEngine(id).SettingsToXml());
                XmlElement[] all = doc.DocumentElement.ChildNodes.OfType<XmlElement>().ToArray();
                Assert.Equal(sections, all.Length);
                // one value changed in each section
                foreach (XmlElement section in all)
                {
                    XmlElement value = section.ChildNodes.OfType<XmlElement>().First(e => e.InnerText == "True" || e.InnerText == "False" || (e.InnerText != "" && e.InnerText.All(char.IsDigit)));
                    value.InnerText = value.InnerText == "True" ? "False" : value.InnerText == "False" ? "True" : (int.Parse(value.InnerText) + 1).ToString();
                }

                OCREngine engine = manager.CreateEngine(id);
                engine.SettingsFromXml(doc.OuterXml);
                XmlDocument back = new XmlDocument();
                back.LoadXml(engine.SettingsToXml());
                Assert.Equal(doc.OuterXml, back.OuterXml);
            }
        }
    }
}
