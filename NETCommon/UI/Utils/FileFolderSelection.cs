using System;
using System.Windows.Forms;

namespace NETCommon.UI.Utils
{
    /// <summary>
    /// Folder and open-file dialogs; each returns "" when cancelled.
    /// </summary>
    public static class FileFolderSelection
    {
        public static string SelectFolder(string initialFolder)
        {
            using (FolderBrowserDialog f = new FolderBrowserDialog())
            {
                if (!String.IsNullOrEmpty(initialFolder))
                {
                    f.SelectedPath = initialFolder;
                }
                return f.ShowDialog() == DialogResult.OK ? f.SelectedPath : "";
            }
        }

        public static string GetOpenFileName(string filter)
        {
            using (OpenFileDialog fd = new OpenFileDialog() { Filter = filter, Multiselect = false })
            {
                return fd.ShowDialog() == DialogResult.OK ? fd.FileName : "";
            }
        }
    }
}
