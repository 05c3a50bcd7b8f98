// Stand-in for the PdfNET PDF library: merging PDF files, through PDFsharp.
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf.IO;
using PS = PdfSharp.Pdf;

namespace PdfNET
{
    /// <summary>
    /// One PDF file to merge, with the bookmark that points at its first page.
    /// </summary>
    public class PdfMergeFile
    {
        /// <summary>
        /// The bookmark is the file name without extension; an empty bookmark adds none.
        /// </summary>
        public PdfMergeFile(string filePath)
            : this(Path.GetFileNameWithoutExtension(filePath), filePath)
        {
        }

        public PdfMergeFile(string bookmark, string filePath)
        {
            Bookmark = bookmark;
            FilePath = filePath;
        }

        public string Bookmark { get; set; }

        internal string FilePath { get; private set; }
    }

    /// <summary>
    /// Merges PDF files, in the order added, into one document.
    /// </summary>
    public class PdfMerge
    {
        List<PdfMergeFile> files = new List<PdfMergeFile>();

        public void Add(PdfMergeFile file)
        {
            files.Add(file);
        }

        public void Process(string destinationFilePath)
        {
            Process(destinationFilePath, null);
        }

        /// <summary>
        /// Writes the merged document; null settings are the defaults. With no files nothing is
        /// written. Throws if a file cannot be read or the result cannot be written.
        /// </summary>
        public void Process(string destinationFilePath, PdfExportSettings settings)
        {
            if (files.Count == 0)
                return;
            if (settings == null)
                settings = new PdfExportSettings();

            using (PS.PdfDocument doc = new PS.PdfDocument())
            {
                foreach (PdfMergeFile file in files)
                {
                    using (PS.PdfDocument src = Output.Open(file.FilePath, PdfDocumentOpenMode.Import))
                    {
                        PS.PdfPage first = null;
                        foreach (PS.PdfPage page in src.Pages)
                        {
                            PS.PdfPage added = doc.AddPage(page);
                            if (Output.IsStamped(page))
                                added.Elements.SetString(Output.EvaluationKey, Output.EvaluationMark);
                            if (first == null)
                                first = added;
                        }
                        if (first != null && !string.IsNullOrEmpty(file.Bookmark))
                            doc.Outlines.Add(file.Bookmark, first, true);
                    }
                }

                settings.ApplyTo(doc);
                if (settings.PdfA)
                    Pdfa.PdfAConverter.Prepare(doc, new List<Pdfa.PdfAException>());
                Output.Save(doc, destinationFilePath);
            }
        }
    }
}
