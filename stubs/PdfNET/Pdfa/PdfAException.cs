// Stand-in for the PdfNET PDF library: one finding of the PDF/A conversion.
using System;

namespace PdfNET.Pdfa
{
    /// <summary>
    /// A PDF/A-1b compliance finding. A finding that is only a warning, or that the converter
    /// corrected, leaves the result compliant.
    /// </summary>
    public class PdfAException : Exception
    {
        internal PdfAException(string message, bool warning, bool corrected)
            : base(message)
        {
            Warning = warning;
            Corrected = corrected;
        }

        public bool Warning { get; private set; }

        public bool Corrected { get; private set; }
    }
}
