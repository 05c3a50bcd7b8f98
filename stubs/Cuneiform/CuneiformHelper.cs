/*
 * Stands in for the Cuneiform OCR library (CuneiformHelper and the members iOCR.exe sets). The pages
 * are prepared with System.Drawing and recognised by Debian's tesseract, which writes the searchable
 * PDF; with OCR off the page images are written to an image-only PDF with PDFsharp.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Cuneiform
{
    public static class Cuneiform
    {
        /// <summary>
        /// Recognition languages, numbered as the engine numbers them.
        /// </summary>
        public enum Language
        {
            English = 0, German, French, Russian, Swedish, Spanish, Italian, RusEng, Ukrainian, Serbian,
            Croatian, Polish, Danish, Portuguese, Dutch, Digits, Uzbek, Kazakh, KazEng, Czech,
            Romanian, Hungarian, Bulgarian, Slovenian, Latvian, Lithuanian, Estonian, Turkish
        }
    }

    /// <summary>
    /// Time limit of one ProcessFile call.
    /// </summary>
    public class ProcessTimeout
    {
        /// <summary>
        /// Seconds; 0 or less means no limit.
        /// </summary>
        public int Timeout { get; set; }
    }

    public class CuneiformHelper
    {
        public enum OutputType
        {
            Pdf = 0
        }

        /// <summary>
        /// How the page images are stored in the PDF.
        /// </summary>
        public enum CustomOutputFormat
        {
            Jpeg = 0,
            Flate = 1
        }

        // tesseract language names, indexed by Cuneiform.Language
        static readonly string[] tessLanguages = {
            "eng", "deu", "fra", "rus", "swe", "spa", "ita", "rus+eng", "ukr", "srp",
            "hrv", "pol", "dan", "por", "nld", "eng", "uzb", "kaz", "kaz+eng", "ces",
            "ron", "hun", "bul", "slv", "lav", "lit", "est", "tur"
        };

        public CuneiformHelper()
        {
            Timeout = new ProcessTimeout();
            OutputFormat = OutputType.Pdf;
            ImageOutputFormat = CustomOutputFormat.Jpeg;
            Language = Cuneiform.Language.English;
            JpegQuality = 75;
            CustomDepth = 1;
            MultiPage = true;
            EnableOcr = true;
            DestinationDirectory = "";
        }

        public ProcessTimeout Timeout { get; private set; }
        public OutputType OutputFormat { get; set; }
        public CustomOutputFormat ImageOutputFormat { get; set; }
        public Cuneiform.Language Language { get; set; }
        public int JpegQuality { get; set; }
        /// <summary>
        /// Resolution of the page images in the PDF; 0 keeps the source resolution.
        /// </summary>
        public int OutputDpi { get; set; }
        /// <summary>
        /// Kept as set; the page images keep the colour depth System.Drawing gives them.
        /// </summary>
        public int CustomDepth { get; set; }
        /// <summary>
        /// True for every page of a multi-page image, false for the first page only.
        /// </summary>
        public bool MultiPage { get; set; }
        public bool EnableOcr { get; set; }
        public string DestinationDirectory { get; set; }

        /// <summary>
        /// Writes DestinationDirectory\&lt;source name&gt;.pdf; throws on any failure.
        /// </summary>
        public void ProcessFile(string path)
        {
            if (OutputFormat != OutputType.Pdf)
                throw new NotSupportedException("Output format " + OutputFormat);
            int lang = (int)Language;
            if (lang < 0 || lang >= tessLanguages.Length)
                throw new ArgumentOutOfRangeException("Language");

            string dst = Path.Combine(DestinationDirectory ?? "", Path.GetFileNameWithoutExtension(path) + ".pdf");
            string work = Path.Combine(Path.GetTempPath(), "cuneiform_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            try
            {
                int dpi;
                List<string> pages = PreparePages(path, work, out dpi);
                if (EnableOcr)
                {
                    string list = Path.Combine(work, "pages.txt");
                    File.WriteAllLines(list, pages);
                    string outBase = Path.Combine(work, "out");
                    string args = string.Format("\"{0}\" \"{1}\" -l {2} --dpi {3}", list, outBase, tessLanguages[lang], dpi);
                    if (Language == Cuneiform.Language.Digits)
                        args += " -c tessedit_char_whitelist=0123456789";
                    RunTesseract(args + " pdf");
                    File.Copy(outBase + ".pdf", dst, true);
                }
                else
                {
                    WriteImagePdf(pages, dpi, dst);
                }
            }
            finally
            {
                try
                {
                    Directory.Delete(work, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Saves each page as a JPEG or PNG file at the output resolution; tesseract embeds such files
        /// in the PDF as they are.
        /// </summary>
        List<string> PreparePages(string path, string work, out int dpi)
        {
            List<string> pages = new List<string>();
            using (Image img = Image.FromFile(path))
            {
                int count = MultiPage ? img.GetFrameCount(FrameDimension.Page) : 1;
                float srcDpi = img.HorizontalResolution > 1 ? img.HorizontalResolution : 200;
                dpi = OutputDpi > 0 ? OutputDpi : (int)Math.Round(srcDpi);
                ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                EncoderParameters quality = new EncoderParameters(1);
                quality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)JpegQuality);
                for (int i = 0; i < count; i++)
                {
                    if (count > 1)
                        img.SelectActiveFrame(FrameDimension.Page, i);
                    int w = Math.Max(1, (int)Math.Round(img.Width * dpi / srcDpi));
                    int h = Math.Max(1, (int)Math.Round(img.Height * dpi / srcDpi));
                    using (Bitmap page = new Bitmap(w, h, PixelFormat.Format24bppRgb))
                    {
                        page.SetResolution(dpi, dpi);
                        using (Graphics g = Graphics.FromImage(page))
                        {
                            g.Clear(Color.White);
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            g.DrawImage(img, 0, 0, w, h);
                        }
                        string file = Path.Combine(work, "page" + i.ToString("D4"));
                        if (ImageOutputFormat == CustomOutputFormat.Flate)
                        {
                            file += ".png";
                            page.Save(file, ImageFormat.Png);
                        }
                        else
                        {
                            file += ".jpg";
                            page.Save(file, jpeg, quality);
                        }
                        pages.Add(file);
                    }
                }
            }
            return pages;
        }

        void RunTesseract(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("tesseract", args);
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
                p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(Timeout.Timeout > 0 ? Timeout.Timeout * 1000 : -1))
                {
                    try
                    {
                        p.Kill();
                    }
                    catch
                    {
                    }
                    throw new TimeoutException("Recognition did not end within " + Timeout.Timeout + " s");
                }
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception("tesseract failed (" + p.ExitCode + "): " + err.Result);
            }
        }

        static void WriteImagePdf(List<string> pages, int dpi, string dst)
        {
            using (PdfDocument doc = new PdfDocument())
            {
                foreach (string file in pages)
                {
                    using (XImage img = XImage.FromFile(file))
                    {
                        PdfPage page = doc.AddPage();
                        page.Width = XUnit.FromPoint(img.PixelWidth * 72.0 / dpi);
                        page.Height = XUnit.FromPoint(img.PixelHeight * 72.0 / dpi);
                        using (XGraphics g = XGraphics.FromPdfPage(page))
                        {
                            g.DrawImage(img, 0, 0, page.Width.Point, page.Height.Point);
                        }
                    }
                }
                doc.Save(dst);
            }
        }
    }
}
