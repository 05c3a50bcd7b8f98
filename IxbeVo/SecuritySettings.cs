/*
 * A user control that shows the security settings as checkboxes, password boxes and drop-down
 * lists. Each property reads or writes one control directly, so the controls themselves are the
 * only state. Three CheckedChanged handlers enable or disable the controls that depend on each
 * checkbox. The constructor runs them once so the starting layout matches the starting values. The
 * two lists are exposed as raw selected indexes, not enum values, so any mapping is left to the
 * caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxbeVo
{
    /// <summary>
    /// Contrl for setting security settings
    /// </summary>
    internal partial class SecuritySettings : UserControl
    {
        /// <summary>
        /// The handlers ignore sender and e, so passing null is harmless. They must run after
        /// InitializeComponent, once the controls exist. Both lists start on their first item
        /// instead of having no selection (-1).
        /// </summary>
        public SecuritySettings()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
            }
            chkOpenPassword_CheckedChanged(null, null);
            chkPermissionsPassword_CheckedChanged(null, null);
            chkAllowCopy_CheckedChanged(null, null);
            cmbChangesAllowed.SelectedIndex = 0;
            cmbPrintingAllowed.SelectedIndex = 0;
        }

        /// <summary>
        /// Browsable(false) and the Hidden serialization setting keep these properties out of the
        /// property grid and out of designer-generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableOpenPassword
        {
            get
            {
                return chkOpenPassword.Checked;
            }
            set
            {
                chkOpenPassword.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string OpenPassword
        {
            get
            {
                return this.txtUserPassword.Text;
            }
            set
            {
                this.txtUserPassword.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool EnablePermPassword
        {
            get
            {
                return chkPermissionsPassword.Checked;
            }
            set
            {
                chkPermissionsPassword.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string PermissionsPassword
        {
            get
            {
                return this.txtOwnerPassword.Text;
            }
            set
            {
                this.txtOwnerPassword.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int PrintingAllowed
        {
            get
            {
                return cmbPrintingAllowed.SelectedIndex;
            }
            set
            {
                cmbPrintingAllowed.SelectedIndex = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int ChangesAllowed
        {
            get
            {
                return cmbChangesAllowed.SelectedIndex;
            }
            set
            {
                cmbChangesAllowed.SelectedIndex = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AllowFullCopy
        {
            get
            {
                return chkAllowCopy.Checked;
            }
            set
            {
                chkAllowCopy.Checked = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AllowCopyForAccessibility
        {
            get
            {
                return chkAllowScreenReaders.Checked;
            }
            set
            {
                chkAllowScreenReaders.Checked = value;
            }
        }

        /// <summary>
        /// panelPerm holds the owner password, both lists and both copy checkboxes. Unchecking
        /// disables all of them but keeps their values.
        /// </summary>
        private void chkPermissionsPassword_CheckedChanged(object sender, EventArgs e)
        {
            panelPerm.Enabled = chkPermissionsPassword.Checked;
        }

        private void chkOpenPassword_CheckedChanged(object sender, EventArgs e)
        {
            // The label and the box are enabled or disabled together.
            labelOpenPassword.Enabled = txtUserPassword.Enabled = chkOpenPassword.Checked;
        }

        /// <summary>
        /// Checking copy forces screen readers to checked and locks it. Unchecking only unlocks it,
        /// so it stays checked until the user clears it.
        /// </summary>
        private void chkAllowCopy_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAllowCopy.Checked)
            {
                chkAllowScreenReaders.Checked = true;
                chkAllowScreenReaders.Enabled = false;
            }
            else
            {
                chkAllowScreenReaders.Enabled = true;
            }
        }
    }
}
