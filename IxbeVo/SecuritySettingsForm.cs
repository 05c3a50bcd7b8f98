using System;
using System.Drawing;
using System.Windows.Forms;
using NETCommon.UI.Forms;

namespace IxbeVo
{
    /// <summary>
    /// Edits the settings of a PdfSecurity in the SecuritySettings control; OK copies them back.
    /// </summary>
    internal class SecuritySettingsForm : BaseDialogForm
    {
        private PdfSecurity security;
        private SecuritySettings settings;

        public SecuritySettingsForm(PdfSecurity security)
        {
            this.security = security;
            settings = new SecuritySettings();
            settings.Location = new Point(8, 8);
            Controls.Add(settings);
            ClientSize = new Size(settings.Width + 16, settings.Height + 50);
            Text = "Security settings";

            settings.EnableOpenPassword = security.EnableOpenPassword;
            settings.OpenPassword = security.OpenPassword;
            settings.EnablePermPassword = security.EnablePermPassword;
            settings.PermissionsPassword = security.PermPassword;
            settings.PrintingAllowed = (int)security.Printing;
            settings.ChangesAllowed = (int)security.Changes;
            settings.AllowFullCopy = security.Copy == CopyAllowed.Full;
            settings.AllowCopyForAccessibility = security.Copy != CopyAllowed.None;
        }

        protected override void OnOK()
        {
            security.EnableOpenPassword = settings.EnableOpenPassword;
            security.OpenPassword = settings.OpenPassword;
            security.EnablePermPassword = settings.EnablePermPassword;
            security.PermPassword = settings.PermissionsPassword;
            security.Printing = (PrintingAllowed)settings.PrintingAllowed;
            security.Changes = (ChangesAllowed)settings.ChangesAllowed;
            security.Copy = settings.AllowFullCopy ? CopyAllowed.Full : (settings.AllowCopyForAccessibility ? CopyAllowed.Accessibility : CopyAllowed.None);
            base.OnOK();
        }
    }
}
