/*
 * Fills an about panel from Init with a title, the assembly's three-part version and two support
 * links; the text each link shows is also what a click opens. The activation button launches
 * LicMan.exe from the folder that Folders supplies. HideActivateButton and ActivateButton let a
 * host disable, hide or rewire that button.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NETCommon.Shell;

namespace NETCommon.UI.Controls
{
    public partial class CommonAboutControl : UserControl
    {
        public CommonAboutControl()
        {
            InitializeComponent();

            btnPAM.Click += new EventHandler((sender, e) => 
            {
                try
                {
                    string licman = Path.Combine(Folders.GetGalviVelFolder(), "LicMan.exe");
                    // The returned Process is disposed at once; launch failures, such as a missing
                    // file, are swallowed.
                    using (Process.Start(licman))
                    {
                    }
                }
                catch 
                { 
                }
            });

            lnkSupportEmail.Click += new EventHandler((sender, e) => { ProcessLink(lnkSupportEmail); });
            lnkSupportPage.Click += new EventHandler((sender, e) => { ProcessLink(lnkSupportPage); });
        }

        private void ProcessLink(LinkLabel link)
        {
            try
            {
                // The link text goes to the shell, so it must be a URL or a mailto: address;
                // errors are ignored.
                Process.Start(link.Text);
            }
            catch
            {
            }
        }

        public void Init(Assembly asm, string appTitle, string supportUrl, string supportEmail)
        {
            labelAppTitle.Text = appTitle;
            labelAppVer.Text = "v" + asm.GetName().Version.ToString(3);
            lnkSupportPage.Text = supportUrl;
            lnkSupportEmail.Text = supportEmail;
        }

        public void Init(string appTitle, string supportUrl, string supportEmail)
        {
            Init(Assembly.GetEntryAssembly(), appTitle, supportUrl, supportEmail);
        }

        public void Init(string appTitle)
        {
            // Falls back to the built-in support link and address, and to the entry assembly's
            // version.
            Init(appTitle, "http://support.vendor.example", "mailto:support@vendor.example");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Turned off after load so Tab skips the links, overriding the designer's TabStop
            // setting.
            lnkSupportEmail.TabStop = false;
            lnkSupportPage.TabStop = false;
        }

        public void SetLogo(Image image)
        {
            pictureLogo.Image = image;
        }

        public void HideActivateButton(bool disableOnly)
        {
            // True keeps the button visible but greyed out; false removes it from view.
            if (disableOnly)
            {
                btnPAM.Enabled = false;
            }
            else
            {
                btnPAM.Visible = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Button ActivateButton
        {
            get { return btnPAM; }
        }
    }
}
