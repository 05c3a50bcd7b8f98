using System;
using System.Drawing;
using System.Windows.Forms;

namespace NETCommon.UI.Forms
{
    /// <summary>
    /// A fixed dialog with OK and Cancel buttons at its bottom right. OK calls OnOK, which closes
    /// the dialog with DialogResult.OK; derived dialogs check and save their values there first.
    /// </summary>
    public class BaseDialogForm : Form
    {
        protected Button btnOK;
        protected Button btnCancel;

        public BaseDialogForm()
        {
            btnOK = new Button();
            btnCancel = new Button();

            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Size = new Size(75, 23);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler((s, e) => OnOK());

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;

            btnCancel.Location = new Point(ClientSize.Width - btnCancel.Width - 8, ClientSize.Height - btnCancel.Height - 8);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, btnCancel.Top);

            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        protected virtual void OnOK()
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Asks for the folder that holds the application's configuration.
    /// </summary>
    public class ConfigFolderForm : BaseDialogForm
    {
        private NETCommon.UI.Controls.FileFolderSelectionControl folder;

        public ConfigFolderForm(string initialFolder)
        {
            Text = "Configuration folder";
            ClientSize = new Size(420, 90);
            Label label = new Label() { Text = "Folder for the configuration files:", Location = new Point(8, 8), AutoSize = true };
            folder = new NETCommon.UI.Controls.FileFolderSelectionControl() { IsFolder = true, Location = new Point(8, 28), Width = 404 };
            folder.Text = initialFolder;
            Controls.Add(label);
            Controls.Add(folder);
        }

        public string Folder
        {
            get { return folder.Text; }
        }

        protected override void OnOK()
        {
            if (folder.Text.Trim() != "")
            {
                base.OnOK();
            }
        }
    }
}
