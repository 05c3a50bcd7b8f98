/*
 * Combines a text box with a Browse button that fills it from either a folder picker or an
 * open-file dialog, chosen by IsFolder at click time. Text, ReadOnly, IsFolder and Filter pass
 * straight through so the designer can set them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NETCommon.UI.Utils;

namespace NETCommon.UI.Controls
{
    public partial class FileFolderSelectionControl : UserControl
    {
        string filter = "";
        private bool isFolder;
        
        public FileFolderSelectionControl()
        {
            InitializeComponent();
            btnBrowse.Click += new EventHandler((sender, e) =>
            {
                if (isFolder)
                {
                    // The folder picker starts from the current text; an empty result, as on
                    // cancel, leaves the text unchanged.
                    string folder = FileFolderSelection.SelectFolder(txtFileFolder.Text);
                    if (folder != "")
                    {
                        txtFileFolder.Text = folder;
                    }
                }
                else
                {
                    // Filter is handed to the file dialog as is; this branch ignores the current
                    // text.
                    string file = FileFolderSelection.GetOpenFileName(filter);
                    if (file != "")
                    {
                        txtFileFolder.Text = file;
                    }
                }
            });
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public new bool ReadOnly { get { return txtFileFolder.ReadOnly; } set { txtFileFolder.ReadOnly = value; } }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get { return txtFileFolder.Text; } set { txtFileFolder.Text = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool IsFolder { get { return isFolder; } set { isFolder = value; } }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Filter { get { return filter; } set { filter = value; } }
    }
}
