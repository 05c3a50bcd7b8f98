using System.Runtime.CompilerServices;

// The engines call the manager's internal PostProcessPdfNET.
[assembly: InternalsVisibleTo("PdfConverter.Engines.Office")]
[assembly: InternalsVisibleTo("PdfConverter.Engines.IE")]
[assembly: InternalsVisibleTo("PdfConverter.Engines.PdfEng")]
[assembly: InternalsVisibleTo("PdfConverter.Engines.Zip")]
