/*
 * Designer component that turns a button into a browse button for a text box. Clicking it opens a
 * folder, open-file or save-file dialog according to Type, and writes the chosen path back into
 * the text box. Setting Button moves the Click subscription from the old button to the new one.
 * TextBox, Filter and Type are read only at click time, so they can be set in any order before the
 * first click. A successful selection raises FileFolderSelected; a cancelled dialog changes
 * nothing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace NETCommon
{
    /// <summary>
    /// "Extend" the browse buttons functionality:
    /// Associate it with a browse button and a textbox and this component does everything else.
    /// </summary>
    public class FileFolderBrowserExtension : Component
    {
        #region Fields
        Button button = null;
        TextBox textBox = null;

        /// <summary>
        /// Used only by the open and save dialogs; the folder dialog ignores it.
        /// </summary>
        string filter = "";

        FileFolderBrowserExtensionType type;
        #endregion

        #region Private methods
        /// <summary>
        /// Unsubscribing from the old button stops it from still opening dialogs, and subscribing
        /// on the new one keeps one handler per button. A null button is ignored.
        /// </summary>
        private void SetUpButton(bool setUp)
        {
            if (button == null)
            {
                return;
            }

            try
            {
                if (setUp)
                {
                    button.Click += this.BrowseButtonCommand;
                }
                else
                {
                    button.Click -= this.BrowseButtonCommand;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does the browsing (file or folder) and connects to textbox
        /// </summary>
        private void BrowseButtonCommand(object sender, EventArgs e)
        {
            // Both controls must be set before a click; if either is missing, the exception comes
            // out of the button's Click event.
            if (textBox == null || button == null)
            {
                throw new InvalidOperationException("Not all parameters were specified");
            }

            // The trimmed text seeds only the folder dialog's starting path; the file dialogs open
            // without it.
            string currentFolder = textBox.Text.Trim();

            string pathSelected = "";

            if (this.Type == FileFolderBrowserExtensionType.BrowseFolder)
            {
                FolderBrowserDialog f = new FolderBrowserDialog();
                if (!String.IsNullOrEmpty(currentFolder))
                {
                    f.SelectedPath = currentFolder;
                }
                if (f.ShowDialog() == DialogResult.OK)
                {
                    pathSelected = f.SelectedPath;
                }
            }
            else
            {
                FileDialog fd = null;
                if (this.Type == FileFolderBrowserExtensionType.OpenFile)
                {
                    fd = new OpenFileDialog()
                    {
                        Filter = filter,
                        Multiselect = false
                    };
                }
                else if (this.Type == FileFolderBrowserExtensionType.SaveFile)
                {
                    fd = new SaveFileDialog() { Filter = filter };
                }

                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // Multiselect is off for the open dialog and a save dialog returns a single
                    // name, so the first entry is the chosen path.
                    pathSelected = fd.FileNames[0];
                }
            }

            // An empty path means the dialog was cancelled, so the text box keeps its content and
            // no event fires.
            if (!String.IsNullOrEmpty(pathSelected))
            {
                textBox.Text = pathSelected;
                FireFileFolderSelected();
            }
        }

        #endregion

        #region Constructors
        public FileFolderBrowserExtension()
            : base()
        {
        }
        #endregion

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Button Button
        {
            get { return button; }
            set
            {
                SetUpButton(false);
                button = value;
                SetUpButton(true);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TextBox TextBox
        {
            get { return textBox; }
            set { textBox = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        /// <summary>
        /// E.g: "CSV files (*.csv)|*.csv|All files|*.*"
        /// </summary>
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FileFolderBrowserExtensionType Type
        {
            get { return type; }
            set { type = value; }
        }
        #endregion

        #region Events and event handlers
        event EventHandler fileFolderSelected;

        /// <summary>
        /// Fires after a file or folder was selected using the browse button and in the textbox
        /// </summary>
        public event EventHandler FileFolderSelected
        {
            add
            {
                fileFolderSelected += value;
            }
            remove
            {
                fileFolderSelected -= value;
            }
        }

        protected virtual void OnFileFolderSelected(object sender, EventArgs e)
        {
            try
            {
                // Copying the delegate into a local first means an unsubscribe between the null
                // check and the call can't leave a null to invoke. Exceptions thrown by
                // subscribers are swallowed.
                EventHandler fileFolderSelected = this.fileFolderSelected;
                if (fileFolderSelected != null)
                {
                    fileFolderSelected(sender, e);
                }
            }
            catch
            {
            }
        }

        private void FireFileFolderSelected()
        {
            OnFileFolderSelected(this, new EventArgs());
        }
        #endregion
    }
}
