/*
 * Lets any control accept files dragged from the shell, optionally limited to a set of extensions,
 * and reports each drop through the Drop event. The constructor wires the control's DragEnter and
 * DragOver to one handler, which decides whether to show the copy effect. It wires DragDrop to a
 * handler that reads the file list and raises Drop with it. Errors while reading the drag data,
 * and exceptions thrown by Drop subscribers, are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace NETCommon
{
    public class DragDropHandlerEventArgs : EventArgs
    {
        string[] files = null;

        public DragDropHandlerEventArgs(string[] files)
        {
            // Keeps the array reference taken from the drag data, so subscribers get that same
            // array.
            this.files = files;
        }

        public string[] Files
        {
            get
            {
                return files;
            }
        }
    }

    /// <summary>
    /// Just some convenient shortcut for handling drag&drop on controls.
    /// By the way, to use DragDrop with standard Windows apps you should call Application.OleRequired() before starting the DPP loop.
    /// </summary>
    public class DragDropHandler
    {
        List<string> allowedExts = new List<string>();

        /// <summary>
        /// Creates a new DragDropHandler for control c.
        /// </summary>
        /// <param name="c">A control.</param>
        public DragDropHandler(Control c, string[] allowedExts)
        {
            c.DragEnter += new DragEventHandler(c_DragEnter);
            // DragOver runs the same check as DragEnter, so the copy effect is kept while the
            // cursor moves over the control.
            c.DragOver += new DragEventHandler(c_DragEnter);
            c.DragDrop += new DragEventHandler(c_DragDrop);
            c.AllowDrop = true;

            foreach (string ext in allowedExts)
            {
                // Extensions are stored in lower case and compared with the file's extension after
                // its dot is removed, so they must be given without the dot, e.g. "csv" rather
                // than ".csv". An empty array accepts every file.
                this.allowedExts.Add(ext.ToLower());
            }

        }

        void c_DragDrop(object sender, DragEventArgs e)
        {
            // The extensions are not checked again here, because Windows Forms raises DragDrop
            // only when DragEnter or DragOver left an effect other than None.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                try
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    FireDrop(files);
                    e.Effect = DragDropEffects.Copy;
                }
                catch
                {
                    // Do nothing
                }
            }
        }

        void c_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                try
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    if (allowedExts.Count > 0)
                    {
                        foreach (string file in files)
                        {
                            string ext = Path.GetExtension(file).ToLower().TrimStart('.');
                            // One file with a disallowed extension rejects the whole set, because
                            // the method returns before setting the effect. A file with no
                            // extension yields "" and is rejected unless "" is in the list.
                            if (!allowedExts.Contains(ext))
                            {
                                return;
                            }
                        }
                    }

                    e.Effect = DragDropEffects.Copy;
                }
                catch
                {
                    // Do nothing
                }
            }
            
            
        }

        event EventHandler<DragDropHandlerEventArgs> drop;

        public event EventHandler<DragDropHandlerEventArgs> Drop
        {
            add { drop += value; }
            remove { drop -= value; }
        }

        protected virtual void OnDrop(DragDropHandlerEventArgs e)
        {
            try
            {
                if (drop != null)
                {
                    drop(this, e);
                }
            }
            catch
            {
                // Do nothing
            }
        }
        
        private void FireDrop(string[] files)
        {
            OnDrop(new DragDropHandlerEventArgs(files));
        }
    }
}
