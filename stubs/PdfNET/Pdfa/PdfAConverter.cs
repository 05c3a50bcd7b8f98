// Stand-in for the PdfNET PDF library: conversion of a PDF to PDF/A-1b, through PDFsharp.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using PS = PdfSharp.Pdf;

namespace PdfNET.Pdfa
{
    /// <summary>
    /// Rewrites a PDF as PDF/A-1b and reports what does not comply in <see cref="Errors"/>.
    /// </summary>
    public class PdfAConverter : IDisposable
    {
        List<PdfAException> errors = new List<PdfAException>();

        public PdfAConverter()
        {
            PdfExportSettings = new PdfExportSettings();
        }

        public PdfExportSettings PdfExportSettings { get; private set; }

        /// <summary>
        /// Findings of the last conversion.
        /// </summary>
        public IList<PdfAException> Errors
        {
            get { return new ReadOnlyCollection<PdfAException>(errors); }
        }

        /// <summary>
        /// Writes the PDF/A version of the source to the destination, whatever the findings.
        /// Throws if the source cannot be read or the result cannot be written.
        /// </summary>
        public void Convert(string sourceFilePath, string destinationFilePath)
        {
            errors.Clear();
            using (PS.PdfDocument doc = Output.Open(sourceFilePath, PdfDocumentOpenMode.Modify))
            {
                PdfExportSettings.ApplyTo(doc);
                Prepare(doc, errors);
                Output.Save(doc, destinationFilePath);
            }
        }

        public void Dispose()
        {
            errors.Clear();
        }

        /// <summary>
        /// Switches the document to PDF/A output, corrects what can be corrected and reports the
        /// rest.
        /// </summary>
        internal static void Prepare(PS.PdfDocument doc, List<PdfAException> errors)
        {
            HashSet<string> seen = new HashSet<string>();
            Action<string, bool, bool> report = (message, warning, corrected) =>
            {
                if (seen.Add(message))
                    errors.Add(new PdfAException(message, warning, corrected));
            };

            Output.SetPdfA(doc);
            if (doc.Version > 14)
                report("The document was PDF " + doc.Version / 10 + "." + doc.Version % 10 + "; it is written as PDF 1.4.", true, false);

            PdfDictionary catalog = doc.Internals.Catalog;
            PdfDictionary names = catalog.Elements.GetDictionary("/Names");
            if (names != null && names.Elements.ContainsKey("/JavaScript"))
            {
                names.Elements.Remove("/JavaScript");
                report("JavaScript was removed.", false, true);
            }
            if (names != null && names.Elements.ContainsKey("/EmbeddedFiles"))
            {
                names.Elements.Remove("/EmbeddedFiles");
                report("Embedded files were removed.", false, true);
            }
            PdfDictionary openAction = catalog.Elements.GetDictionary("/OpenAction");
            if (openAction != null && openAction.Elements.GetName("/S") == "/JavaScript")
            {
                catalog.Elements.Remove("/OpenAction");
                report("JavaScript was removed.", false, true);
            }

            foreach (PS.PdfPage page in doc.Pages)
            {
                PdfDictionary group = page.Elements.GetDictionary("/Group");
                if (group != null && group.Elements.GetName("/S") == "/Transparency")
                {
                    page.Elements.Remove("/Group");
                    report("Page transparency groups were removed.", false, true);
                }

                PdfArray annots = page.Elements.GetArray("/Annots");
                if (annots == null)
                    continue;
                foreach (PdfItem item in annots.Elements)
                {
                    PdfDictionary annot = Deref(item);
                    if (annot == null || annot.Elements.GetName("/Subtype") == "/Popup")
                        continue;
                    // Print (4) set; Invisible (1), Hidden (2) and NoView (32) cleared.
                    int flags = annot.Elements.GetInteger("/F");
                    int fixedFlags = (flags | 4) & ~(1 | 2 | 32);
                    if (flags != fixedFlags || !annot.Elements.ContainsKey("/F"))
                    {
                        annot.Elements.SetInteger("/F", fixedFlags);
                        report("Annotations were made printable.", false, true);
                    }
                }
            }

            HashSet<PdfDictionary> visited = new HashSet<PdfDictionary>();
            foreach (PS.PdfPage page in doc.Pages)
                CheckResources(page.Elements.GetDictionary("/Resources"), visited, report);

            foreach (PdfObject obj in doc.Internals.GetAllObjects())
            {
                PdfDictionary dict = obj as PdfDictionary;
                if (dict == null || dict.Stream == null)
                    continue;
                string filter = dict.Elements["/Filter"] == null ? "" : dict.Elements["/Filter"].ToString();
                if (filter.Contains("/LZWDecode"))
                    report("LZW compression is used.", false, false);
                if (filter.Contains("/JPXDecode"))
                    report("JPEG 2000 compression is used.", false, false);
            }
        }

        /// <summary>
        /// Checks the fonts, graphics states and images of a resource dictionary, and of the
        /// forms it uses.
        /// </summary>
        static void CheckResources(PdfDictionary resources, HashSet<PdfDictionary> visited, Action<string, bool, bool> report)
        {
            if (resources == null || !visited.Add(resources))
                return;

            foreach (PdfDictionary font in Values(resources.Elements.GetDictionary("/Font")))
            {
                PdfDictionary f = font;
                if (f.Elements.GetName("/Subtype") == "/Type3")
                    continue;
                if (f.Elements.GetName("/Subtype") == "/Type0")
                {
                    PdfArray descendants = f.Elements.GetArray("/DescendantFonts");
                    f = descendants == null ? null : Deref(descendants.Elements[0]);
                    if (f == null)
                        continue;
                }
                PdfDictionary descriptor = f.Elements.GetDictionary("/FontDescriptor");
                if (descriptor == null || !(descriptor.Elements.ContainsKey("/FontFile")
                    || descriptor.Elements.ContainsKey("/FontFile2") || descriptor.Elements.ContainsKey("/FontFile3")))
                    report("The font '" + font.Elements.GetName("/BaseFont").TrimStart('/') + "' is not embedded.", false, false);
            }

            foreach (PdfDictionary gs in Values(resources.Elements.GetDictionary("/ExtGState")))
            {
                PdfItem smask = gs.Elements["/SMask"];
                string blend = gs.Elements.GetName("/BM");
                if ((smask != null && smask.ToString() != "/None")
                    || (gs.Elements.ContainsKey("/CA") && gs.Elements.GetReal("/CA") != 1)
                    || (gs.Elements.ContainsKey("/ca") && gs.Elements.GetReal("/ca") != 1)
                    || (blend != "" && blend != "/Normal" && blend != "/Compatible"))
                    report("Transparency is used.", false, false);
            }

            foreach (PdfDictionary xobject in Values(resources.Elements.GetDictionary("/XObject")))
            {
                string subtype = xobject.Elements.GetName("/Subtype");
                if (subtype == "/Image" && xobject.Elements.ContainsKey("/SMask"))
                    report("An image has a soft mask (transparency).", false, false);
                if (subtype == "/Form")
                {
                    PdfDictionary group = xobject.Elements.GetDictionary("/Group");
                    if (group != null && group.Elements.GetName("/S") == "/Transparency")
                        report("Transparency is used.", false, false);
                    CheckResources(xobject.Elements.GetDictionary("/Resources"), visited, report);
                }
            }
        }

        static IEnumerable<PdfDictionary> Values(PdfDictionary dict)
        {
            if (dict == null)
                yield break;
            foreach (string key in dict.Elements.Keys)
            {
                PdfDictionary value = Deref(dict.Elements[key]);
                if (value != null)
                    yield return value;
            }
        }

        static PdfDictionary Deref(PdfItem item)
        {
            PdfReference reference = item as PdfReference;
            return (reference != null ? reference.Value : item) as PdfDictionary;
        }
    }
}
