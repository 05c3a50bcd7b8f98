using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OCR;
using PdfConverter.Engines;
using PdfConverter.Engines.OCREng;
using Xunit;

namespace Tests
{
    public class OcrTests
    {
        static readonly string bin = Path.GetDirectoryName(new Uri(typeof(OcrTests).Assembly.CodeBase).LocalPath);

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ocrtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static Bitmap Page(string text)
        {
            Bitmap b = new Bitmap(900, 220);
            b.SetResolution(150, 150);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                if (text != "")
                    g.DrawString(text, new Font("DejaVu Sans", 30), Brushes.Black, 30, 60);
            }
            return b;
        }

        // Writes the pages as one uncompressed 8-bit grey TIFF at 150 dpi.
        static string Tiff(string path, params string[] texts)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(0x002A4949);
                long next = 4;
                w.Write(0);
                foreach (string text in texts)
                {
                    using (Bitmap b = Page(text))
                    {
                        long data = w.BaseStream.Position;
                        for (int y = 0; y < b.Height; y++)
                            for (int x = 0; x < b.Width; x++)
                                w.Write(b.GetPixel(x, y).R);
                        long res = w.BaseStream.Position;
                        w.Write(150);
                        w.Write(1);
                        long ifd = w.BaseStream.Position;
                        w.BaseStream.Position = next;
                        w.Write((int)ifd);
                        w.BaseStream.Position = ifd;
                        int[,] e = { { 256, 4, b.Width }, { 257, 4, b.Height }, { 258, 3, 8 }, { 259, 3, 1 }, { 262, 3, 1 },
                            { 273, 4, (int)data }, { 277, 3, 1 }, { 278, 4, b.Height }, { 279, 4, b.Width * b.Height },
                            { 282, 5, (int)res }, { 283, 5, (int)res }, { 296, 3, 2 } };
                        w.Write((short)12);
                        for (int i = 0; i < 12; i++)
                        {
                            w.Write((short)e[i, 0]);
                            w.Write((short)e[i, 1]);
                            w.Write(1);
                            w.Write(e[i, 2]);
                        }
                        next = w.BaseStream.Position;
                        w.Write(0);
                    }
                }
            }
            return path;
        }

        static string Jpeg(string path, string text)
        {
            using (Bitmap b = Page(text))
                b.Save(path, ImageFormat.Jpeg);
            return path;
        }

        static string Run(string file, string args, out int exitCode)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.WorkingDirectory = bin;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                exitCode = p.ExitCode;
                return output;
            }
        }

        static string PdfText(string pdf)
        {
            int rc;
            string text = Run("pdftotext", "\"" + pdf + "\" -", out rc);
            Assert.Equal(0, rc);
            return System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ");
        }

        // Turkish upper-cases "i" to a dotted capital I, unlike the invariant culture.
        static void InTurkish(Action job)
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                job();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        static OCREngineManager LoadManager()
        {
            OCREngineManager manager = new OCREngineManager();
            manager.LoadEngines(Path.Combine(bin, "OCR.Engines.xml"));
            return manager;
        }

        [Fact]
        public void IOcrProgramWritesSearchablePdf()
        {
            string dir = TempDir();
            string src = Tiff(Path.Combine(dir, "scan.tif"), "Invoice number 4711", "Second page paid");
            string dst = Path.Combine(dir, "scan.pdf");
            int rc;

            Run(Path.Combine(bin, "iOCR.exe"), "/src=\"" + src + "\" /dst=\"" + dst + "\" /lang=0", out rc);
            Assert.Equal(0, rc);
            string text = PdfText(dst);
            Assert.Contains("Invoice number 4711", text);
            Assert.Contains("Second page paid", text);

            Run(Path.Combine(bin, "iOCR.exe"), "/src=\"" + Path.Combine(dir, "missing.tif") + "\" /dst=\"" + dst + "\"", out rc);
            Assert.Equal(1, rc);
        }

        [Fact]
        public void IOcrProgramHandsOnOcrAndResolutionOptions()
        {
            string dir = TempDir();
            string src = Tiff(Path.Combine(dir, "scan.tif"), "Invoice number 4711");
            string dst = Path.Combine(dir, "scan.pdf");
            int rc;

            // /ocr=0 gives an image-only page; /restype=0 hands /res on as the output resolution
            Run(Path.Combine(bin, "iOCR.exe"), "/src=\"" + src + "\" /dst=\"" + dst + "\" /ocr=0 /restype=0 /res=100", out rc);
            Assert.Equal(0, rc);
            Assert.Equal("", PdfText(dst).Trim());
            string images = Run("pdfimages", "-list \"" + dst + "\"", out rc);
            Assert.Equal("100", images.Split('\n')[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[12]);
        }

        [Fact]
        public void IOcrEngineRecognizesTiffAndJpegThroughTheManager()
        {
            string dir = TempDir();
            using (OCREngineManager manager = LoadManager())
            {
                OCREngine engine = manager["iOCR"];
                Assert.True(engine.IsInputSupported("tif") && engine.IsInputSupported("JPEG"));
                Assert.False(engine.IsInputSupported("png") || engine.Caps.CanRecognizeToText);
                engine.Init();

                // extensions are matched the same way under any culture
                InTurkish(() =>
                {
                    Assert.True(engine.IsInputSupported("tif"));
                    engine.Recognize(Tiff(Path.Combine(dir, "a.tif"), "Delivery note 815"), Path.Combine(dir, "a.pdf"));
                });
                string text = PdfText(Path.Combine(dir, "a.pdf"));
                Assert.Contains("Delivery note 815", text);
                Assert.Contains("Evaluation", text);
                engine.Recognize(Jpeg(Path.Combine(dir, "b.jpg"), "Quarterly report"), Path.Combine(dir, "b.pdf"));
                Assert.Contains("Quarterly report", PdfText(Path.Combine(dir, "b.pdf")));

                string png = Path.Combine(dir, "c.png");
                File.Copy(Path.Combine(dir, "b.jpg"), png);
                OCREngineException ex = Assert.Throws<OCREngineException>(() => engine.Recognize(png, Path.Combine(dir, "c.pdf")));
                Assert.Equal(OCREngineError.EngineUnsupportedInputFormat, ex.Error);
                Assert.Equal("The recognition engine does not support the input format", ex.Message);
            }
        }

        [Fact]
        public void IOcrEngineRecognizesAsync()
        {
            string dir = TempDir();
            using (OCREngineManager manager = LoadManager())
            {
                string dst = Path.Combine(dir, "a.pdf");
                System.Threading.WaitHandle wh = manager.CreateEngine("iOCR").RecognizeAsync(Tiff(Path.Combine(dir, "a.tif"), "Delivery note 815"), dst);
                Assert.True(wh.WaitOne(60000));
                Assert.Contains("Delivery note 815", PdfText(dst));
                // the handle is the caller's: a later wait still sees the end
                Assert.True(wh.WaitOne(0));
                wh.Close();
            }
        }

        [Fact]
        public void IOcrSettingsDialogKeepsEditsAndRoundTripsThroughXml()
        {
            using (OCREngineManager manager = LoadManager())
            {
                OCREngine engine = manager["iOCR"];
                Timer timer = new Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "iOCRNETSettingsForm");
                    if (form == null)
                        return;
                    timer.Stop();
                    ((ComboBox)form.Controls.Find("cmbLanguage", true)[0]).SelectedIndex = 1;
                    ((ComboBox)form.Controls.Find("cmbCompression", true)[0]).SelectedIndex = 1;
                    ((ComboBox)form.Controls.Find("cmbResolution", true)[0]).SelectedIndex = 4;
                    form.Controls.Find("updResolution", true)[0].Text = "150";
                    ((NumericUpDown)form.Controls.Find("updJPEGQuality", true)[0]).Value = 60;
                    ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, engine.Settings.ShowDialog(null));

                string xml = engine.SettingsToXml();
                Assert.Contains("<Compression>1</Compression>", xml);
                Assert.Contains("<Resolution>150</Resolution>", xml);
                Assert.Contains("<JpegQuality>60</JpegQuality>", xml);
                Assert.Contains("<Language>1</Language>", xml);
                Assert.Contains("<ResolutionType>4</ResolutionType>", xml);

                OCREngine fresh = manager.CreateEngine("iOCR");
                fresh.SettingsFromXml(xml);
                Assert.Equal(xml, fresh.SettingsToXml());
            }
        }

        [Fact]
        public void SplitTiffMovesBlankPagesToTheFolder()
        {
            string dir = TempDir();
            string src = Tiff(Path.Combine(dir, "scan.tif"), "First page", "", "Third page");
            string blank = Path.Combine(dir, "blank");
            OCREngineManager.BlankPagesFolder = blank;
            try
            {
                string[] pages = OCREngineManager.SplitTiffFile(src, dir, "p", true, 5);
                Assert.Equal(2, pages.Length);
                Assert.True(pages.All(File.Exists));
                Assert.StartsWith("scan_page#2_", Path.GetFileName(Directory.GetFiles(blank).Single()));
            }
            finally
            {
                OCREngineManager.BlankPagesFolder = "";
            }
        }

        [Fact]
        public void Image2PdfAndMergeFiles()
        {
            string dir = TempDir();
            string a = Path.Combine(dir, "a.pdf"), b = Path.Combine(dir, "b.pdf"), m = Path.Combine(dir, "m.pdf");
            Assert.True(OCREngineManager.Image2Pdf(Tiff(Path.Combine(dir, "a.tif"), "First"), a));
            Assert.True(OCREngineManager.Image2Pdf(Jpeg(Path.Combine(dir, "b.jpg"), "Second"), b));
            Assert.True(OCREngineManager.MergeFiles(new[] { a, b }, m));
            int rc;
            Assert.Contains("Pages:           2", Run("pdfinfo", "\"" + m + "\"", out rc));
            Assert.False(OCREngineManager.MergeFiles(new[] { a, Path.Combine(dir, "missing.pdf") }, m));
        }
    
        [Fact]
        public void ConverterEngineRecognizesWithTheSavedSettings()
        {
            string dir = TempDir();
            PdfConverterEngineManager manager = new PdfConverterEngineManager();
            PdfOCRiOCREngine engine = new PdfOCRiOCREngine();
            manager.Engines.Add(engine);
            manager.Associations.Add(new PdfConverterEngineAssociation("tif", "iOCR"));
            string src = Tiff(Path.Combine(dir, "scan.tif"), "Delivery note 815");
            string dst = Path.Combine(dir, "scan.pdf");

            // output resolution 100 dpi, saved to the file and read back after a reset
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<iOCR-NET><ResolutionType>0</ResolutionType><Resolution>100</Resolution></iOCR-NET>");
            engine.Settings.ReadFromXml(doc.DocumentElement);
            string file = Path.Combine(dir, "settings.xml");
            manager.ToFile(file);
            doc.LoadXml("<iOCR-NET/>");
            engine.Settings.ReadFromXml(doc.DocumentElement);
            manager.FromFile(file);
            try
            {
                InTurkish(() => Assert.Same(engine, manager.ConvertToPdfSync(src, dst)));
                Assert.Empty(engine.ConversionErrors);
                Assert.Contains("Delivery note 815", PdfText(dst));
                int rc;
                string images = Run("pdfimages", "-list \"" + dst + "\"", out rc);
                Assert.Equal("100", images.Split('\n')[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[12]);
            }
            finally
            {
                engine.Settings.ReadFromXml(doc.DocumentElement);
            }
        }
    }
}
