// Stand-in for the PdfNET PDF library: creating, encrypting and stamping documents, through
// PDFsharp.
using System;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using PS = PdfSharp.Pdf;

namespace PdfNET
{
    /// <summary>
    /// A PDF document. Sizes and positions are in millimetres.
    /// </summary>
    public class PdfDocument : IDisposable
    {
        PS.PdfDocument doc;

        PdfDocument(PS.PdfDocument doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// A new document with one empty page of the given size.
        /// </summary>
        public static PdfDocument Create(double width, double height)
        {
            PS.PdfDocument doc = new PS.PdfDocument();
            PS.PdfPage page = doc.AddPage();
            page.Width = XUnit.FromMillimeter(width);
            page.Height = XUnit.FromMillimeter(height);
            return new PdfDocument(doc);
        }

        /// <summary>
        /// The page with the given number, counted from 1.
        /// </summary>
        public PdfPage GetPage(int pageNumber)
        {
            if (pageNumber < 1 || pageNumber > doc.PageCount)
                throw new ArgumentOutOfRangeException("pageNumber");
            return new PdfPage(doc.Pages[pageNumber - 1]);
        }

        public void Save(string filePath)
        {
            Output.Save(doc, filePath);
        }

        public void Dispose()
        {
            doc.Dispose();
        }

        /// <summary>
        /// Writes the source encrypted with the settings' passwords and permissions.
        /// </summary>
        public static void Encrypt(string sourceFilePath, string destinationFilePath, EncryptionSettings settings)
        {
            using (PS.PdfDocument doc = Output.Open(sourceFilePath, PdfDocumentOpenMode.Modify))
            {
                settings.ApplyTo(doc.SecuritySettings);
                Output.Save(doc, destinationFilePath);
            }
        }

        /// <summary>
        /// Stamps the file in place with the evaluation mark unless the feature is unlocked,
        /// which it never is. Returns true when the file is as it should be; throws if it cannot
        /// be read or written.
        /// </summary>
        public static bool StampIfNeeded(string filePath, Features feature)
        {
            if (License.IsUnlocked(feature))
                return true;
            using (PS.PdfDocument doc = Output.Open(filePath, PdfDocumentOpenMode.Modify))
            {
                if (Output.IsPdfA(doc))
                    Output.SetPdfA(doc);
                Output.Save(doc, filePath);
            }
            return true;
        }

        /// <summary>
        /// Rewrites the file with the viewer settings at their defaults (single page, no side
        /// panel).
        /// </summary>
        public static void SetDefaults(string filePath)
        {
            using (PS.PdfDocument doc = Output.Open(filePath, PdfDocumentOpenMode.Modify))
            {
                doc.PageLayout = PS.PdfPageLayout.SinglePage;
                doc.PageMode = PS.PdfPageMode.UseNone;
                if (Output.IsPdfA(doc))
                    Output.SetPdfA(doc);
                Output.Save(doc, filePath);
            }
        }
    }

    /// <summary>
    /// A page of a <see cref="PdfDocument"/>.
    /// </summary>
    public class PdfPage
    {
        PS.PdfPage page;

        internal PdfPage(PS.PdfPage page)
        {
            this.page = page;
        }

        /// <summary>
        /// Writes one line of text with its top left corner at the options' position.
        /// </summary>
        public void AddText(string text, TextOptions options)
        {
            Output.RegisterFonts();
            using (XGraphics g = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
            {
                g.DrawString(text, new XFont(options.FontName, options.FontSize), XBrushes.Black,
                    XUnit.FromMillimeter(options.X).Point, XUnit.FromMillimeter(options.Y).Point, XStringFormats.TopLeft);
            }
        }
    }

    /// <summary>
    /// Font (name, size in points) and position (millimetres from the top left corner) of text.
    /// </summary>
    public class TextOptions
    {
        public TextOptions(string fontName, double fontSize)
        {
            FontName = fontName;
            FontSize = fontSize;
        }

        internal string FontName { get; private set; }

        internal double FontSize { get; private set; }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
