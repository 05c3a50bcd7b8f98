// Namespaces the files import that hold nothing these files use.
namespace NETCommon.Misc { }
namespace NETCommon.Extensions { }
namespace NETCommon.Interop { }
namespace NETCommon.Windows.Drawing { }
namespace PdfConverter.Configuration { }
namespace PdfConverter.Engine { }
namespace PdfConverter.Office { }
