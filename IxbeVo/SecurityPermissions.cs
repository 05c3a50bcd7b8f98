using PdfNET;

namespace IxbeVo
{
    /// <summary>
    /// Passes the COM permission levels to the PDF library's encryption settings.
    /// </summary>
    internal static class SecurityPermissions
    {
        public static void AllowPrinting(this EncryptionSettings settings, PrintingAllowed printing)
        {
            switch (printing)
            {
                case PrintingAllowed.LowRes: settings.AllowPrinting(EncryptionPrint.Allow); break;
                case PrintingAllowed.HighRes: settings.AllowPrinting(EncryptionPrint.AllowHiRes); break;
                default: settings.AllowPrinting(EncryptionPrint.Deny); break;
            }
        }

        public static void AllowCopying(this EncryptionSettings settings, CopyAllowed copy)
        {
            switch (copy)
            {
                case CopyAllowed.Accessibility: settings.AllowCopying(EncryptionCopy.AllowAccessibility); break;
                case CopyAllowed.Full: settings.AllowCopying(EncryptionCopy.Allow); break;
                default: settings.AllowCopying(EncryptionCopy.Deny); break;
            }
        }

        public static void AllowChanges(this EncryptionSettings settings, ChangesAllowed changes)
        {
            switch (changes)
            {
                case ChangesAllowed.InsertDeleteRotatePages: settings.AllowChanges(EncryptionChanges.AllowAssembly); break;
                case ChangesAllowed.FillingFormFieldsSigning: settings.AllowChanges(EncryptionChanges.AllowFillIn); break;
                case ChangesAllowed.CommentingFillingFormFieldsSigning: settings.AllowChanges(EncryptionChanges.AllowAnnotateAndFillIn); break;
                case ChangesAllowed.AnyExpectExtrPages: settings.AllowChanges(EncryptionChanges.AllowAllButAssembly); break;
                default: settings.AllowChanges(EncryptionChanges.Deny); break;
            }
        }
    }
}
