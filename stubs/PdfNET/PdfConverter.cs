// Stand-in for the PdfNET PDF library: image to PDF, through System.Drawing and PDFsharp.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PS = PdfSharp.Pdf;

namespace PdfNET
{
    /// <summary>
    /// Converts images (TIFF, JPEG, BMP, GIF, PNG) to PDF, one page per image frame.
    /// </summary>
    public class PdfConverter
    {
        public PdfConverter()
        {
            PdfExportSettings = new PdfExportSettings();
        }

        public PdfExportSettings PdfExportSettings { get; private set; }

        /// <summary>
        /// Writes the image as a PDF, each page the size of its frame at the image's resolution.
        /// Throws if the image cannot be read or the PDF cannot be written.
        /// </summary>
        public void ImageToPdf(string sourceFilePath, string destinationFilePath)
        {
            using (Image image = Image.FromFile(sourceFilePath))
            using (PS.PdfDocument doc = new PS.PdfDocument())
            {
                if (PdfExportSettings.PdfA)
                    Output.SetPdfA(doc);
                PdfExportSettings.ApplyTo(doc);

                bool jpeg = image.RawFormat.Guid == ImageFormat.Jpeg.Guid;
                int frames = image.FrameDimensionsList.Contains(FrameDimension.Page.Guid)
                    ? image.GetFrameCount(FrameDimension.Page) : 1;
                for (int i = 0; i < frames; i++)
                {
                    if (frames > 1)
                        image.SelectActiveFrame(FrameDimension.Page, i);
                    double dpiX = image.HorizontalResolution > 1 ? image.HorizontalResolution : 96;
                    double dpiY = image.VerticalResolution > 1 ? image.VerticalResolution : 96;

                    PS.PdfPage page = doc.AddPage();
                    page.Width = XUnit.FromPoint(image.Width * 72.0 / dpiX);
                    page.Height = XUnit.FromPoint(image.Height * 72.0 / dpiY);

                    // A JPEG goes in as it is, other frames as PNG.
                    using (Stream frame = jpeg ? (Stream)File.OpenRead(sourceFilePath) : FrameAsPng(image))
                    using (XImage ximage = XImage.FromStream(frame))
                    using (XGraphics gfx = XGraphics.FromPdfPage(page))
                    {
                        gfx.DrawImage(ximage, 0, 0, page.Width.Point, page.Height.Point);
                    }
                }

                if (PdfExportSettings.PdfA)
                    Pdfa.PdfAConverter.Prepare(doc, new System.Collections.Generic.List<Pdfa.PdfAException>());
                Output.Save(doc, destinationFilePath);
            }
        }

        /// <summary>
        /// The active frame as PNG, with any alpha channel laid on white (PDF/A-1 allows no
        /// transparency).
        /// </summary>
        static Stream FrameAsPng(Image image)
        {
            MemoryStream ms = new MemoryStream();
            if (Image.IsAlphaPixelFormat(image.PixelFormat) || (image.Flags & (int)ImageFlags.HasAlpha) != 0)
            {
                using (Bitmap flat = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(flat))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(image, 0, 0, image.Width, image.Height);
                    }
                    flat.Save(ms, ImageFormat.Png);
                }
            }
            else
                image.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            return ms;
        }
    }
}
