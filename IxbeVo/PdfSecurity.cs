/*
 * Holds PDF password and permission settings behind the COM-visible IPdfSecurity interface, saves
 * them to and loads them from an XML file, and applies them by encrypting a PDF in place. The
 * public properties are the shared state. The constructor and LoadConfig set them, ShowConfig
 * hands this object to a settings form, and SaveConfig and Apply read them. Apply encrypts into a
 * temp file and then copies that over the source, so one object can be configured once and applied
 * to many files. Apply, LoadConfig and SaveConfig catch every exception and report failure as
 * false.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using NETCommon;
using NETCommon.Shell;
using PdfNET;

namespace IxbeVo
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
    /// members only through IPdfSecurity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("IxbeVo.PdfSecurity")]
    public class PdfSecurity : IPdfSecurity
    {
        /// <summary>
        /// Both passwords start disabled and empty and every permission starts at None. With these
        /// defaults Apply returns true and leaves the file untouched.
        /// </summary>
        public PdfSecurity()
        {
            this.EnableOpenPassword = false;
            this.EnablePermPassword = false;
            this.OpenPassword = this.PermPassword = "";

            this.Copy = CopyAllowed.None;
            this.Printing = PrintingAllowed.None;
            this.Changes = ChangesAllowed.None;
        }

        #region IPdfSecurity Members

        /// <summary>
        /// Encrypts only when at least one enabled password is non-empty. For example,
        /// EnableOpenPassword true with OpenPassword "" and the permissions password disabled
        /// returns true without changing the file. Returns false on any exception or when the final
        /// copy fails.
        /// </summary>
        public bool Apply(string filePath)
        {
            try
            {
                bool apply = false;
                if ((this.EnableOpenPassword && !StringUtil.IsEmpty(this.OpenPassword)) ||
                    (this.EnablePermPassword && !StringUtil.IsEmpty(this.PermPassword)))
                {
                    apply = true;
                }

                if (!apply)
                {
                    return true;
                }

                // The encrypted output goes to this temp file, never straight to filePath, so
                // Encrypt never reads and writes the same file.
                string temp = NETCommon.Shell.FileName.GetTempFile("pdf");
                try
                {
                    EncryptionSettings settings = new EncryptionSettings();
                    //Set the user and owner passwords for the encrypted document (a password
                    //stored but not enabled is not applied)
                    settings.UserPassword = this.EnableOpenPassword ? this.OpenPassword : "";
                    // A password that is enabled but empty is passed through as "". The check
                    // above already requires at least one enabled password to be non-empty.
                    settings.OwnerPassword = this.EnablePermPassword ? this.PermPassword : "";
                    // The stored Copy, Printing and Changes values take effect only with a
                    // non-empty, enabled owner password. Otherwise every permission is granted,
                    // including high-resolution printing.
                    if (this.EnablePermPassword && !StringUtil.IsEmpty(this.PermPassword))
                    {
                        //Set permissions for the document:
                        settings.AllowCopying(this.Copy);
                        settings.AllowPrinting(this.Printing);
                        settings.AllowChanges(this.Changes);
                    }
                    else
                    {
                        settings.AllowCopying(EncryptionCopy.Allow);
                        settings.AllowChanges(EncryptionChanges.Allow);
                        settings.AllowPrinting(EncryptionPrint.AllowHiRes);
                    }

                    PdfDocument.Encrypt(filePath, temp, settings);

                    // The original is overwritten only after Encrypt returns; if it throws, the
                    // source file is left as it was. A copy that fails leaves it unprotected.
                    if (!FileName.SafeCopyFile(temp, filePath, true))
                        return false;
                }
                finally
                {
                    // Runs after success, after the early return false, and after an exception, so
                    // the temp file is removed in every case.
                    FileName.SafeDeleteFile(temp);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// SaveConfig stores these enums as ints and LoadConfig casts them back.
        /// </summary>
        public PrintingAllowed Printing { get; set; }
        public ChangesAllowed Changes { get; set; }
        public CopyAllowed Copy { get; set; }

        /// <summary>
        /// Returns false if the file is missing or cannot be loaded or read. Properties are
        /// assigned one after another, so a failure partway through leaves the earlier ones already
        /// overwritten.
        /// </summary>
        public bool LoadConfig(string filePath)
        {
            try
            {
                if (!FileName.SafeFileExists(filePath))
                {
                    return false;
                }

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(filePath);
                ElementRW erw = new ElementRW(doc.DocumentElement);
                this.EnableOpenPassword = erw.GetBool("EnableOpenPassword", false);
                this.OpenPassword = erw.GetString("OpenPassword", "");
                this.EnablePermPassword = erw.GetBool("EnablePermPassword", false);
                this.PermPassword = erw.GetString("PermPassword", "");

                // Each stored integer is cast straight back to its enum, mirroring the (int) casts
                // in SaveConfig.
                this.Copy = (CopyAllowed)erw.GetInt32("Copy", 0);
                this.Changes = (ChangesAllowed)erw.GetInt32("Changes", 0);
                this.Printing = (PrintingAllowed)erw.GetInt32("Printing", 0);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a SecuritySettings root whose element names must match the ones LoadConfig reads.
        /// Renaming an element on only one side breaks the round trip. Passwords are saved even
        /// when their Enable flag is off.
        /// </summary>
        public bool SaveConfig(string filePath)
        {
            System.Xml.XmlWriter xwt = null;
            try
            {
                // CloseOutput set to true makes Close on the writer also close the underlying
                // file.
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings()
                {
                    OmitXmlDeclaration = false,
                    Indent = true,
                    ConformanceLevel = System.Xml.ConformanceLevel.Auto,
                    CloseOutput = true
                };
                xwt = System.Xml.XmlWriter.Create(filePath, settings);
                xwt.WriteStartDocument();

                using (ElementRW erw = new ElementRW(xwt, "SecuritySettings"))
                {
                    erw.WriteBool("EnableOpenPassword", this.EnableOpenPassword);
                    erw.WriteString("OpenPassword", this.OpenPassword);
                    erw.WriteBool("EnablePermPassword", this.EnablePermPassword);
                    erw.WriteString("PermPassword", this.PermPassword);

                    erw.WriteInt32("Copy", (int)this.Copy);
                    erw.WriteInt32("Changes", (int)this.Changes);
                    erw.WriteInt32("Printing", (int)this.Printing);
                }

                xwt.WriteEndDocument();
                xwt.Flush();
                xwt.Close();

                return true;
            }
            catch
            {
                // a failed write still releases the file
                try
                {
                    // xwt is still null when XmlWriter.Create itself threw, so there is nothing to
                    // close.
                    if (xwt != null)
                        xwt.Close();
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// A handle of 0 shows the dialog with no owner. Any other value is wrapped as the owner
        /// window. Returns true only when the dialog ends with OK. Exceptions here are not caught.
        /// </summary>
        public bool ShowConfig(int hwndParent)
        {
            using (SecuritySettingsForm frm = new SecuritySettingsForm(this))
            {
                if (hwndParent == 0)
                {
                    return frm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    return frm.ShowDialog(new ParentWnd(new IntPtr(hwndParent))) == System.Windows.Forms.DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Each flag is kept separate from its password, so a password survives being disabled and
        /// comes back when the flag is set again.
        /// </summary>
        public bool EnableOpenPassword { get; set; }
        public string OpenPassword { get; set; }

        public bool EnablePermPassword { get; set; }
        public string PermPassword { get; set; }

        #endregion
    }
}
