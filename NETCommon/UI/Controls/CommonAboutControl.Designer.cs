namespace NETCommon.UI.Controls
{
    partial class CommonAboutControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonAboutControl));
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.labelAppTitle = new System.Windows.Forms.Label();
            this.labelAppVer = new System.Windows.Forms.Label();
            this.lnkSupportPage = new System.Windows.Forms.LinkLabel();
            this.lnkSupportEmail = new System.Windows.Forms.LinkLabel();
            this.btnPAM = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureLogo
            // 
            this.pictureLogo.Image = global::NETCommon.Properties.Resources.maylogo;
            resources.ApplyResources(this.pictureLogo, "pictureLogo");
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.TabStop = false;
            // 
            // labelAppTitle
            // 
            resources.ApplyResources(this.labelAppTitle, "labelAppTitle");
            this.labelAppTitle.Name = "labelAppTitle";
            // 
            // labelAppVer
            // 
            resources.ApplyResources(this.labelAppVer, "labelAppVer");
            this.labelAppVer.Name = "labelAppVer";
            // 
            // lnkSupportPage
            // 
            resources.ApplyResources(this.lnkSupportPage, "lnkSupportPage");
            this.lnkSupportPage.Name = "lnkSupportPage";
            this.lnkSupportPage.TabStop = true;
            // 
            // lnkSupportEmail
            // 
            resources.ApplyResources(this.lnkSupportEmail, "lnkSupportEmail");
            this.lnkSupportEmail.Name = "lnkSupportEmail";
            this.lnkSupportEmail.TabStop = true;
            // 
            // btnPAM
            // 
            resources.ApplyResources(this.btnPAM, "btnPAM");
            this.btnPAM.Name = "btnPAM";
            this.btnPAM.UseVisualStyleBackColor = true;
            // 
            // CommonAboutControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPAM);
            this.Controls.Add(this.lnkSupportEmail);
            this.Controls.Add(this.lnkSupportPage);
            this.Controls.Add(this.labelAppVer);
            this.Controls.Add(this.labelAppTitle);
            this.Controls.Add(this.pictureLogo);
            this.Name = "CommonAboutControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.Label labelAppTitle;
        private System.Windows.Forms.Label labelAppVer;
        private System.Windows.Forms.LinkLabel lnkSupportPage;
        private System.Windows.Forms.LinkLabel lnkSupportEmail;
        private System.Windows.Forms.Button btnPAM;
    }
}
