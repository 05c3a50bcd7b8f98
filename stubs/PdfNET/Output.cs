// Stand-in for the PdfNET PDF library: reading and writing PDF files through PDFsharp, the
// evaluation mark, and the fonts (DejaVu from Debian's fonts-dejavu-core).
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PS = PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PdfNET
{
    internal static class Output
    {
        /// <summary>
        /// Page key set on each page that carries the evaluation mark, so it is drawn only once.
        /// Its value is new in each process, so a source file cannot claim the mark.
        /// </summary>
        internal const string EvaluationKey = "/PdfNETEvaluation";

        internal static readonly string EvaluationMark = Guid.NewGuid().ToString("N");

        // PDFsharp's public SetPdfA also turns on its tagged-PDF builder, which refuses untagged
        // drawing; the flag alone makes it write PDF/A: no page transparency groups, an sRGB
        // output intent and the PDF/A identification in the XMP metadata.
        static readonly FieldInfo pdfAFlag = typeof(PS.PdfDocument).GetField("_isPdfA", BindingFlags.NonPublic | BindingFlags.Instance);

        static readonly object fontLock = new object();

        /// <summary>
        /// Opens a PDF from a copy in memory, so the file itself may be overwritten.
        /// </summary>
        internal static PS.PdfDocument Open(string path, PdfDocumentOpenMode mode)
        {
            return PdfReader.Open(new MemoryStream(File.ReadAllBytes(path)), mode);
        }

        internal static void SetPdfA(PS.PdfDocument doc)
        {
            pdfAFlag.SetValue(doc, true);
        }

        /// <summary>
        /// True when the document's metadata identifies it as PDF/A-1.
        /// </summary>
        internal static bool IsPdfA(PS.PdfDocument doc)
        {
            PS.PdfDictionary meta = doc.Internals.Catalog.Elements.GetDictionary("/Metadata");
            if (meta == null || meta.Stream == null)
                return false;
            string xmp = Encoding.UTF8.GetString(meta.Stream.UnfilteredValue);
            return Regex.IsMatch(xmp, "pdfaid:part(>|=\")1");
        }

        /// <summary>
        /// Stamps (the library is never unlocked) and writes the document.
        /// </summary>
        internal static void Save(PS.PdfDocument doc, string path)
        {
            Stamp(doc);
            if (!doc.IsPdfA)
            {
                doc.Save(path);
                return;
            }

            // PDFsharp adds its own metadata, output intent and mark information on saving.
            doc.Internals.Catalog.Elements.Remove("/Metadata");
            doc.Internals.Catalog.Elements.Remove("/OutputIntents");
            doc.Internals.Catalog.Elements.Remove("/MarkInfo");
            if (doc.Version > 14)
                doc.Version = 14;
            byte[] data;
            using (MemoryStream ms = new MemoryStream())
            {
                doc.Save(ms, false);
                data = ms.ToArray();
            }
            // PDFsharp names the conformance level A; the files here are level B (not tagged).
            // The metadata stream is written unfiltered, and the change keeps its length.
            byte[] from = Encoding.ASCII.GetBytes("<pdfaid:conformance>A</pdfaid:conformance>");
            int at = IndexOf(data, from);
            if (at < 0)
                throw new InvalidOperationException("The PDF/A identification was not written.");
            data[at + "<pdfaid:conformance>".Length] = (byte)'B';
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// Draws the evaluation mark on each page that does not carry it yet.
        /// </summary>
        internal static void Stamp(PS.PdfDocument doc)
        {
            if (License.IsUnlocked(Features.Evaluation))
                return;
            RegisterFonts();
            XFont font = new XFont("DejaVu Sans", 12, XFontStyleEx.Bold);
            foreach (PS.PdfPage page in doc.Pages)
            {
                if (IsStamped(page))
                    continue;
                using (XGraphics g = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                {
                    g.DrawString("Evaluation", font, XBrushes.Red, 10, 10, XStringFormats.TopLeft);
                }
                page.Elements.SetString(EvaluationKey, EvaluationMark);
            }
        }

        internal static bool IsStamped(PS.PdfPage page)
        {
            PS.PdfString mark = page.Elements[EvaluationKey] as PS.PdfString;
            return mark != null && mark.Value == EvaluationMark;
        }

        /// <summary>
        /// Serves the DejaVu fonts to PDFsharp for any family name.
        /// </summary>
        internal static void RegisterFonts()
        {
            lock (fontLock)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            }
        }

        static int IndexOf(byte[] data, byte[] pattern)
        {
            for (int i = 0; i + pattern.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        class DejaVuFontResolver : IFontResolver
        {
            const string Folder = "/usr/share/fonts/truetype/dejavu/";

            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                string name = (familyName ?? "").ToLowerInvariant();
                string face;
                string slant = "Oblique";
                if (name.Contains("mono") || name.Contains("courier"))
                    face = "DejaVuSansMono";
                else if (name.Contains("serif") && !name.Contains("sans") || name.Contains("times"))
                {
                    face = "DejaVuSerif";
                    slant = "Italic";
                }
                else
                    face = "DejaVuSans";

                if (bold && italic)
                    face += "-Bold" + slant;
                else if (bold)
                    face += "-Bold";
                else if (italic)
                    face += "-" + slant;
                return new FontResolverInfo(face);
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(Folder + faceName + ".ttf");
            }
        }
    }
}
