// Stand-in for the PdfNET PDF library: settings applied to the PDF files it writes.
namespace PdfNET
{
    /// <summary>
    /// How a result document is written.
    /// </summary>
    public class PdfExportSettings
    {
        public PdfExportSettings()
        {
            KeepOriginalMetadata = true;
        }

        /// <summary>
        /// Write the result as PDF/A-1b.
        /// </summary>
        public bool PdfA { get; set; }

        /// <summary>
        /// Keep the source document's information (title, author, subject, keywords, creator)
        /// when an existing PDF is rewritten; when false it is dropped.
        /// </summary>
        public bool KeepOriginalMetadata { get; set; }

        /// <summary>
        /// Document information written when not empty.
        /// </summary>
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Creator { get; set; }

        internal void ApplyTo(PdfSharp.Pdf.PdfDocument doc)
        {
            PdfSharp.Pdf.PdfDocumentInformation info = doc.Info;
            if (!KeepOriginalMetadata)
            {
                foreach (string key in new[] { "/Title", "/Author", "/Subject", "/Keywords", "/Creator" })
                    info.Elements.Remove(key);
            }
            if (!string.IsNullOrEmpty(Title))
                info.Title = Title;
            if (!string.IsNullOrEmpty(Author))
                info.Author = Author;
            if (!string.IsNullOrEmpty(Subject))
                info.Subject = Subject;
            if (!string.IsNullOrEmpty(Creator))
                info.Creator = Creator;
        }
    }
}
