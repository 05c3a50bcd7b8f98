namespace IxbeVo
{
    partial class SecuritySettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecuritySettings));
            this.labelChangesAllowed = new System.Windows.Forms.Label();
            this.cmbChangesAllowed = new System.Windows.Forms.ComboBox();
            this.labelPrintingAllowed = new System.Windows.Forms.Label();
            this.cmbPrintingAllowed = new System.Windows.Forms.ComboBox();
            this.labelPermPassword = new System.Windows.Forms.Label();
            this.txtOwnerPassword = new System.Windows.Forms.TextBox();
            this.labelOpenPassword = new System.Windows.Forms.Label();
            this.txtUserPassword = new System.Windows.Forms.TextBox();
            this.chkAllowScreenReaders = new System.Windows.Forms.CheckBox();
            this.chkAllowCopy = new System.Windows.Forms.CheckBox();
            this.chkOpenPassword = new System.Windows.Forms.CheckBox();
            this.grpPermissions = new System.Windows.Forms.GroupBox();
            this.panelPerm = new System.Windows.Forms.Panel();
            this.chkPermissionsPassword = new System.Windows.Forms.CheckBox();
            this.grpPermissions.SuspendLayout();
            this.panelPerm.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelChangesAllowed
            // 
            this.labelChangesAllowed.AccessibleDescription = null;
            this.labelChangesAllowed.AccessibleName = null;
            resources.ApplyResources(this.labelChangesAllowed, "labelChangesAllowed");
            this.labelChangesAllowed.Font = null;
            this.labelChangesAllowed.Name = "labelChangesAllowed";
            // 
            // cmbChangesAllowed
            // 
            this.cmbChangesAllowed.AccessibleDescription = null;
            this.cmbChangesAllowed.AccessibleName = null;
            resources.ApplyResources(this.cmbChangesAllowed, "cmbChangesAllowed");
            this.cmbChangesAllowed.BackgroundImage = null;
            this.cmbChangesAllowed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChangesAllowed.Font = null;
            this.cmbChangesAllowed.FormattingEnabled = true;
            this.cmbChangesAllowed.Items.AddRange(new object[] {
            resources.GetString("cmbChangesAllowed.Items"),
            resources.GetString("cmbChangesAllowed.Items1"),
            resources.GetString("cmbChangesAllowed.Items2"),
            resources.GetString("cmbChangesAllowed.Items3"),
            resources.GetString("cmbChangesAllowed.Items4")});
            this.cmbChangesAllowed.Name = "cmbChangesAllowed";
            // 
            // labelPrintingAllowed
            // 
            this.labelPrintingAllowed.AccessibleDescription = null;
            this.labelPrintingAllowed.AccessibleName = null;
            resources.ApplyResources(this.labelPrintingAllowed, "labelPrintingAllowed");
            this.labelPrintingAllowed.Font = null;
            this.labelPrintingAllowed.Name = "labelPrintingAllowed";
            // 
            // cmbPrintingAllowed
            // 
            this.cmbPrintingAllowed.AccessibleDescription = null;
            this.cmbPrintingAllowed.AccessibleName = null;
            resources.ApplyResources(this.cmbPrintingAllowed, "cmbPrintingAllowed");
            this.cmbPrintingAllowed.BackgroundImage = null;
            this.cmbPrintingAllowed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintingAllowed.Font = null;
            this.cmbPrintingAllowed.FormattingEnabled = true;
            this.cmbPrintingAllowed.Items.AddRange(new object[] {
            resources.GetString("cmbPrintingAllowed.Items"),
            resources.GetString("cmbPrintingAllowed.Items1"),
            resources.GetString("cmbPrintingAllowed.Items2")});
            this.cmbPrintingAllowed.Name = "cmbPrintingAllowed";
            // 
            // labelPermPassword
            // 
            this.labelPermPassword.AccessibleDescription = null;
            this.labelPermPassword.AccessibleName = null;
            resources.ApplyResources(this.labelPermPassword, "labelPermPassword");
            this.labelPermPassword.Font = null;
            this.labelPermPassword.Name = "labelPermPassword";
            // 
            // txtOwnerPassword
            // 
            this.txtOwnerPassword.AccessibleDescription = null;
            this.txtOwnerPassword.AccessibleName = null;
            resources.ApplyResources(this.txtOwnerPassword, "txtOwnerPassword");
            this.txtOwnerPassword.BackgroundImage = null;
            this.txtOwnerPassword.Font = null;
            this.txtOwnerPassword.Name = "txtOwnerPassword";
            this.txtOwnerPassword.UseSystemPasswordChar = true;
            // 
            // labelOpenPassword
            // 
            this.labelOpenPassword.AccessibleDescription = null;
            this.labelOpenPassword.AccessibleName = null;
            resources.ApplyResources(this.labelOpenPassword, "labelOpenPassword");
            this.labelOpenPassword.Font = null;
            this.labelOpenPassword.Name = "labelOpenPassword";
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.AccessibleDescription = null;
            this.txtUserPassword.AccessibleName = null;
            resources.ApplyResources(this.txtUserPassword, "txtUserPassword");
            this.txtUserPassword.BackgroundImage = null;
            this.txtUserPassword.Font = null;
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.UseSystemPasswordChar = true;
            // 
            // chkAllowScreenReaders
            // 
            this.chkAllowScreenReaders.AccessibleDescription = null;
            this.chkAllowScreenReaders.AccessibleName = null;
            resources.ApplyResources(this.chkAllowScreenReaders, "chkAllowScreenReaders");
            this.chkAllowScreenReaders.BackgroundImage = null;
            this.chkAllowScreenReaders.Font = null;
            this.chkAllowScreenReaders.Name = "chkAllowScreenReaders";
            this.chkAllowScreenReaders.UseVisualStyleBackColor = true;
            // 
            // chkAllowCopy
            // 
            this.chkAllowCopy.AccessibleDescription = null;
            this.chkAllowCopy.AccessibleName = null;
            resources.ApplyResources(this.chkAllowCopy, "chkAllowCopy");
            this.chkAllowCopy.BackgroundImage = null;
            this.chkAllowCopy.Font = null;
            this.chkAllowCopy.Name = "chkAllowCopy";
            this.chkAllowCopy.UseVisualStyleBackColor = true;
            this.chkAllowCopy.CheckedChanged += new System.EventHandler(this.chkAllowCopy_CheckedChanged);
            // 
            // chkOpenPassword
            // 
            this.chkOpenPassword.AccessibleDescription = null;
            this.chkOpenPassword.AccessibleName = null;
            resources.ApplyResources(this.chkOpenPassword, "chkOpenPassword");
            this.chkOpenPassword.BackgroundImage = null;
            this.chkOpenPassword.Font = null;
            this.chkOpenPassword.Name = "chkOpenPassword";
            this.chkOpenPassword.UseVisualStyleBackColor = true;
            this.chkOpenPassword.CheckedChanged += new System.EventHandler(this.chkOpenPassword_CheckedChanged);
            // 
            // grpPermissions
            // 
            this.grpPermissions.AccessibleDescription = null;
            this.grpPermissions.AccessibleName = null;
            resources.ApplyResources(this.grpPermissions, "grpPermissions");
            this.grpPermissions.BackgroundImage = null;
            this.grpPermissions.Controls.Add(this.panelPerm);
            this.grpPermissions.Controls.Add(this.chkPermissionsPassword);
            this.grpPermissions.Font = null;
            this.grpPermissions.Name = "grpPermissions";
            this.grpPermissions.TabStop = false;
            // 
            // panelPerm
            // 
            this.panelPerm.AccessibleDescription = null;
            this.panelPerm.AccessibleName = null;
            resources.ApplyResources(this.panelPerm, "panelPerm");
            this.panelPerm.BackgroundImage = null;
            this.panelPerm.Controls.Add(this.txtOwnerPassword);
            this.panelPerm.Controls.Add(this.labelPermPassword);
            this.panelPerm.Controls.Add(this.labelChangesAllowed);
            this.panelPerm.Controls.Add(this.cmbPrintingAllowed);
            this.panelPerm.Controls.Add(this.cmbChangesAllowed);
            this.panelPerm.Controls.Add(this.chkAllowCopy);
            this.panelPerm.Controls.Add(this.labelPrintingAllowed);
            this.panelPerm.Controls.Add(this.chkAllowScreenReaders);
            this.panelPerm.Font = null;
            this.panelPerm.Name = "panelPerm";
            // 
            // chkPermissionsPassword
            // 
            this.chkPermissionsPassword.AccessibleDescription = null;
            this.chkPermissionsPassword.AccessibleName = null;
            resources.ApplyResources(this.chkPermissionsPassword, "chkPermissionsPassword");
            this.chkPermissionsPassword.BackgroundImage = null;
            this.chkPermissionsPassword.Font = null;
            this.chkPermissionsPassword.Name = "chkPermissionsPassword";
            this.chkPermissionsPassword.UseVisualStyleBackColor = true;
            this.chkPermissionsPassword.CheckedChanged += new System.EventHandler(this.chkPermissionsPassword_CheckedChanged);
            // 
            // SecuritySettings
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.grpPermissions);
            this.Controls.Add(this.chkOpenPassword);
            this.Controls.Add(this.labelOpenPassword);
            this.Controls.Add(this.txtUserPassword);
            this.Name = "SecuritySettings";
            this.grpPermissions.ResumeLayout(false);
            this.grpPermissions.PerformLayout();
            this.panelPerm.ResumeLayout(false);
            this.panelPerm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelChangesAllowed;
        private System.Windows.Forms.ComboBox cmbChangesAllowed;
        private System.Windows.Forms.Label labelPrintingAllowed;
        private System.Windows.Forms.ComboBox cmbPrintingAllowed;
        private System.Windows.Forms.Label labelPermPassword;
        private System.Windows.Forms.TextBox txtOwnerPassword;
        private System.Windows.Forms.Label labelOpenPassword;
        private System.Windows.Forms.TextBox txtUserPassword;
        private System.Windows.Forms.CheckBox chkAllowScreenReaders;
        private System.Windows.Forms.CheckBox chkAllowCopy;
        private System.Windows.Forms.CheckBox chkOpenPassword;
        private System.Windows.Forms.GroupBox grpPermissions;
        private System.Windows.Forms.Panel panelPerm;
        private System.Windows.Forms.CheckBox chkPermissionsPassword;
    }
}
