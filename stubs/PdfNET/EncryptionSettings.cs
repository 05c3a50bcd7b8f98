// Stand-in for the PdfNET PDF library: passwords and permissions of an encrypted document,
// handed on to PDFsharp's security settings.
using PdfSharp.Pdf.Security;

namespace PdfNET
{
    // The permission levels of each enum rise from 0 (none) in steps of one.

    public enum EncryptionPrint
    {
        /// <summary>No printing.</summary>
        Deny = 0,
        /// <summary>Printing at low resolution.</summary>
        Allow = 1,
        /// <summary>Printing at full quality.</summary>
        AllowHiRes = 2
    }

    public enum EncryptionCopy
    {
        /// <summary>No copying or extracting of content.</summary>
        Deny = 0,
        /// <summary>Extracting only for accessibility. PDFsharp does not set this permission
        /// on its own; PDF 2.0 readers always allow it, so this is the same as Deny.</summary>
        AllowAccessibility = 1,
        /// <summary>Copying and extracting of content.</summary>
        Allow = 2
    }

    public enum EncryptionChanges
    {
        /// <summary>No changes.</summary>
        Deny = 0,
        /// <summary>Inserting, deleting and rotating pages.</summary>
        AllowAssembly = 1,
        /// <summary>Filling in form fields and signing.</summary>
        AllowFillIn = 2,
        /// <summary>Commenting, filling in form fields and signing.</summary>
        AllowAnnotateAndFillIn = 3,
        /// <summary>Any change except inserting, deleting and rotating pages.</summary>
        AllowAllButAssembly = 4,
        /// <summary>Any change.</summary>
        Allow = 5
    }

    /// <summary>
    /// Passwords and permissions for <see cref="PdfDocument.Encrypt"/>. Everything is allowed
    /// until restricted.
    /// </summary>
    public class EncryptionSettings
    {
        EncryptionPrint print = EncryptionPrint.AllowHiRes;
        EncryptionCopy copy = EncryptionCopy.Allow;
        EncryptionChanges changes = EncryptionChanges.Allow;

        /// <summary>
        /// Password to open the document.
        /// </summary>
        public string UserPassword { get; set; }

        /// <summary>
        /// Password that lifts the permission restrictions.
        /// </summary>
        public string OwnerPassword { get; set; }

        public void AllowPrinting(EncryptionPrint value)
        {
            print = value;
        }

        public void AllowCopying(EncryptionCopy value)
        {
            copy = value;
        }

        public void AllowChanges(EncryptionChanges value)
        {
            changes = value;
        }

        internal void ApplyTo(PdfSecuritySettings security)
        {
            security.UserPassword = UserPassword ?? "";
            security.OwnerPassword = OwnerPassword ?? "";

            security.PermitPrint = print != EncryptionPrint.Deny;
            security.PermitFullQualityPrint = print == EncryptionPrint.AllowHiRes;

            security.PermitExtractContent = copy == EncryptionCopy.Allow;

            security.PermitAssembleDocument = changes == EncryptionChanges.AllowAssembly || changes == EncryptionChanges.Allow;
            security.PermitFormsFill = changes != EncryptionChanges.Deny && changes != EncryptionChanges.AllowAssembly;
            security.PermitAnnotations = changes == EncryptionChanges.AllowAnnotateAndFillIn
                || changes == EncryptionChanges.AllowAllButAssembly || changes == EncryptionChanges.Allow;
            security.PermitModifyDocument = changes == EncryptionChanges.AllowAllButAssembly || changes == EncryptionChanges.Allow;
        }
    }
}
