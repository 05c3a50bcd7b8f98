using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NETCommon;
using NETCommon.Mail;
using NETCommon.UI.Controls;
using NETCommon.UI.Controls.TouchScreen;
using NETCommon.UI.Forms;
using NETCommon.UI.Utils;
using Xunit;

namespace Tests
{
    // Each control is opened in a form on the test thread (under Xvfb) and driven through its own
    // events and properties; Application.DoEvents pumps the messages.
    public class NETCommonUITests
    {
        static Form Show(params Control[] controls)
        {
            Form form = new Form() { ClientSize = new Size(420, 300) };
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        // Runs act on the next modal dialog (message box, file dialog) once it shows; if act fails
        // the dialog is closed, which the test's own checks then report.
        static void WhenDialogOpens(Action<Form> act)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer() { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f.Visible)
                    {
                        t.Stop();
                        t.Dispose();
                        try
                        {
                            act(f);
                        }
                        catch (Exception)
                        {
                            f.Close();
                        }
                        return;
                    }
                }
            };
            t.Start();
        }

        static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T;
                if (found != null && match(found))
                {
                    return found;
                }
                found = Find(c, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // Types a path into a file dialog's name box and presses its Open or Save button.
        static void ChooseFile(Form dialog, string path, string button)
        {
            Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Find<Button>(dialog, b => b.Text == button).PerformClick();
        }

        [Fact]
        public void MessageBoxesCarryTheApplicationCaption()
        {
            AppMessageBox.Caption = "Scanner";
            string caption = null;
            WhenDialogOpens(f => { caption = f.Text; Find<Button>(f, b => b.Text == "Yes").PerformClick(); });
            Assert.Equal(DialogResult.Yes, AppMessageBox.AskYesNo("Overwrite the file?"));
            Assert.Equal("Scanner", caption);

            WhenDialogOpens(f => { caption = f.Text + "/" + Find<Button>(f, b => true).Text; f.Close(); });
            AppMessageBox.DisplayError("Could not save", new IOException("disk full"));
            Assert.Equal("Scanner/OK", caption);
        }

        [Fact]
        public void WaitCursorIsShownForItsScope()
        {
            using (Form form = Show())
            {
                using (new WaitCursor(form))
                {
                    Assert.Equal(Cursors.WaitCursor, form.Cursor);
                }
                Assert.Equal(Cursors.Default, form.Cursor);
            }
        }

        [Fact]
        public void CommandRunsFromEveryItemAndIsUpdatedWhenIdle()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem("Save");
            ToolStripButton button = new ToolStripButton("Save") { Image = new Bitmap(16, 16) };
            MenuStrip menuStrip = new MenuStrip();
            menuStrip.Items.Add(menu);
            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add(button);
            List<object> senders = new List<object>();
            bool dirty = false;
            Command save = new Command("Save", (s, e) => senders.Add(s), (s, e) => e.Command.Enabled = dirty, menu, button);
            new Commands().Add(save);
            Assert.Same(button.Image, menu.Image);
            menu.PerformClick();
            button.PerformClick();
            Assert.Equal(new object[] { save, save }, senders);

            // the update handler runs whenever the form's message loop goes idle
            List<bool> enabled = new List<bool>();
            using (Form form = new Form())
            {
                form.Controls.Add(menuStrip);
                form.Controls.Add(toolStrip);
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer() { Interval = 200 };
                t.Tick += (s, e) =>
                {
                    enabled.Add(menu.Enabled && button.Enabled);
                    dirty = true;
                    if (enabled.Count == 2)
                    {
                        t.Stop();
                        form.Close();
                    }
                };
                t.Start();
                form.ShowDialog();
            }
            Assert.Equal(new[] { false, true }, enabled);
        }

        class DropTarget : Panel
        {
            public DragDropEffects Drag(string[] files, bool drop)
            {
                DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                OnDragEnter(e);
                if (drop && e.Effect != DragDropEffects.None)
                {
                    OnDragDrop(e);
                }
                return e.Effect;
            }
        }

        [Fact]
        public void DraggedFilesAreFilteredAndDropped()
        {
            DropTarget target = new DropTarget();
            using (Form form = Show(target))
            {
                string[] dropped = null;
                new DragDropHandler(target, new[] { "PDF", "tif" }).Drop += (s, e) => dropped = e.Files;
                Assert.True(target.AllowDrop);
                Assert.Equal(DragDropEffects.None, target.Drag(new[] { "/in/a.pdf", "/in/notes.txt" }, true));
                Assert.Null(dropped);
                Assert.Equal(DragDropEffects.Copy, target.Drag(new[] { "/in/a.pdf", "/in/B.TIF" }, true));
                Assert.Equal(new[] { "/in/a.pdf", "/in/B.TIF" }, dropped);
            }
        }

        [Fact]
        public void BrowseButtonFillsTheTextBox()
        {
            Button browse = new Button();
            TextBox path = new TextBox();
            using (Form form = Show(browse, path))
            using (FileFolderBrowserExtension ext = new FileFolderBrowserExtension() { Button = browse, TextBox = path, Type = FileFolderBrowserExtensionType.SaveFile, Filter = "PDF files|*.pdf" })
            {
                int selected = 0;
                ext.FileFolderSelected += (s, e) => selected++;
                string target = Path.Combine(Path.GetTempPath(), "out.pdf");
                WhenDialogOpens(f => ChooseFile(f, target, "Save"));
                browse.PerformClick();
                Assert.Equal(target, path.Text);
                Assert.Equal(1, selected);

                WhenDialogOpens(f => Find<Button>(f, b => b.Text == "Cancel").PerformClick());
                browse.PerformClick();
                Assert.Equal(target, path.Text);
                Assert.Equal(1, selected);
            }
        }

        [Fact]
        public void FileSelectionControlTakesTheChosenFile()
        {
            string file = Path.GetTempFileName();
            FileFolderSelectionControl control = new FileFolderSelectionControl() { Filter = "All files|*.*", Text = "old" };
            using (Form form = Show(control))
            {
                WhenDialogOpens(f => ChooseFile(f, file, "Open"));
                Find<Button>(control, b => b.Text == "Browse").PerformClick();
                Assert.Equal(file, control.Text);
            }
            File.Delete(file);
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")]
        static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")]
        static extern int XFlush(IntPtr display);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")]
        static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);

        // A left click with the X server's own pointer (XTest), as a user's click reaches a popup menu.
        static void ClickOnScreen(Point p)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XTestFakeMotionEvent(display, -1, p.X, p.Y, UIntPtr.Zero);
            XFlush(display);
            // the menu sees the pointer over the item before the button goes down
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
            XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
            XTestFakeMotionEvent(display, -1, 0, 0, UIntPtr.Zero);
            XCloseDisplay(display);
        }

        [Fact]
        public void VariableMenuInsertsThePlaceholder()
        {
            Button button = new Button();
            TextBox text = new TextBox() { Text = "scan_", Top = 40 };
            using (Form form = Show(button, text))
            using (VariableExtension ext = new VariableExtension() { Button = button, TextBox = text, Variables = new[] { "DATE", "", "WSNAME" } })
            {
                List<string> chosen = new List<string>();
                ext.VariableSelected += (s, e) => { chosen.Add(e.Name); if (e.Name == "%DATE%") e.Cancel = true; else e.Value = e.Name.ToLower(); };
                foreach (int item in new[] { 0, 2 })
                {
                    button.PerformClick();
                    // the menu the button opened
                    ContextMenuStrip menu = (ContextMenuStrip)typeof(VariableExtension).GetField("ctx", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ext);
                    Assert.Equal(new[] { "%DATE%", "", "%WSNAME%" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text });
                    PumpUntil(() => menu.Visible);
                    Rectangle r = menu.Items[item].Bounds;
                    ClickOnScreen(menu.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2)));
                    PumpUntil(() => !menu.Visible);
                }
                Assert.Equal(new[] { "%DATE%", "%WSNAME%" }, chosen);
                Assert.Equal("scan_%wsname%", text.Text);
            }
        }

        [Fact]
        public void UpDownSelectsItsTextOnFocus()
        {
            NumericUpDown upd = new NumericUpDown() { Maximum = 5000, Value = 1234 };
            Button other = new Button();
            using (Form form = Show(other, upd))
            {
                UpdownExtensions.EnableSelectAllOnFocus(upd);
                other.Focus();
                upd.Focus();
                Application.DoEvents();
                TextBox edit = Find<TextBox>(upd, t => true);
                Assert.Equal(upd.Text.Length, edit.SelectionLength);
            }
        }

        [Fact]
        public void ColorComboPicksNamedColors()
        {
            ComboBox combo = new ComboBox();
            using (Form form = Show(combo))
            using (ColorComboBoxExtension ext = new ColorComboBoxExtension())
            {
                int changed = 0;
                ext.SelectedColorChanged += (s, e) => changed++;
                ext.ComboBox = combo;
                Assert.Equal(Color.Black, ext.SelectedColor);
                Assert.DoesNotContain(Color.Transparent, combo.Items.Cast<Color>());
                ext.SelectColorByName("Orange");
                Assert.Equal("Orange", ext.GetSelectedColorName());
                // taking over the combo selected black
                Assert.Equal(2, changed);
                ext.SelectedColor = Color.FromArgb(255, 0, 0, 255);
                Assert.Equal(Color.Blue, ext.SelectedColor);
            }

            // the combo given to the constructor is taken over the same way
            ComboBox other = new ComboBox();
            using (Form form = Show(other))
            using (ColorComboBoxExtension ext = new ColorComboBoxExtension(other))
            {
                Assert.Equal(DrawMode.OwnerDrawFixed, other.DrawMode);
                Assert.Equal(Color.Black, ext.SelectedColor);
                int changed = 0;
                ext.SelectedColorChanged += (s, e) => changed++;
                ext.SelectColorByName("Orange");
                Assert.Equal(1, changed);
            }
        }

        static Bitmap Draw(Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        [Fact]
        public void GradientControlDrawsGradientBorderAndImage()
        {
            Bitmap icon = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(icon))
            {
                g.Clear(Color.Lime);
            }
            GradientControl gc = new GradientControl() { Size = new Size(200, 40), StartColor = Color.Red, EndColor = Color.Blue, GradientMode = LinearGradientMode.Horizontal,
                BorderWidth = 2, BorderColor = Color.Black, Image = icon, ImageAlign = ImageAlignEnum.Right };
            using (Form form = Show(gc))
            using (Bitmap bmp = Draw(gc))
            {
                Color left = bmp.GetPixel(5, 20), right = bmp.GetPixel(150, 20);
                Assert.True(left.R > 200 && left.B < 50, left.ToString());
                Assert.True(right.B > 150 && right.R < 100, right.ToString());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(0, 20).ToArgb());
                // the image sits at the right, inside the border: x 181 to 190
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(185, 20).ToArgb());
                Assert.NotEqual(Color.Lime.ToArgb(), bmp.GetPixel(175, 20).ToArgb());
            }
        }

        [Fact]
        public void GroupHeaderShowsItsCaption()
        {
            GroupHeaderControl header = new GroupHeaderControl() { Width = 200, Text = "Output" };
            using (Form form = Show(header))
            using (Bitmap bmp = Draw(header))
            {
                int dark = 0;
                for (int x = 0; x < 60; x++)
                {
                    for (int y = 0; y < header.Height; y++)
                    {
                        dark += bmp.GetPixel(x, y).GetBrightness() < 0.4 ? 1 : 0;
                    }
                }
                Assert.InRange(dark, 10, 600);
                Assert.Equal(SystemColors.ControlLight.ToArgb(), bmp.GetPixel(150, 0).ToArgb());
                Assert.Equal(SystemColors.Control.ToArgb(), bmp.GetPixel(150, header.Height - 1).ToArgb());
            }
        }

        [Fact]
        public void NavigationShowsThePageOfTheSelectedEntry()
        {
            NavigationControl nav = new NavigationControl() { LeftHeaderText = "Options" };
            Panel general = new Panel(), mail = new Panel();
            using (Form form = Show(nav))
            {
                List<string> events = new List<string>();
                nav.NavigationEvent += (s, e) => events.Add(e.Item.Title);
                NavigationItem first = new NavigationItem("General", new Bitmap(24, 24), general);
                NavigationItem second = new NavigationItem("Mail", null, mail);
                nav.Items.Add(first);
                nav.Items.Add(second);
                Assert.True(general.Visible);
                Assert.False(mail.Visible);

                second.TreeView.SelectedNode = second;
                Assert.False(general.Visible);
                Assert.True(mail.Visible);
                Assert.Equal(new[] { "General", "Mail" }, events);
                Assert.NotNull(Find<GroupHeaderControl>(nav, h => h.Text == "Mail"));
                Assert.Equal("Options", nav.LeftHeaderText);
                Assert.Equal(0, first.ImageIndex);
            }
        }

        [Fact]
        public void AboutPanelShowsTitleVersionAndLinks()
        {
            CommonAboutControl about = new CommonAboutControl();
            using (Form form = Show(about))
            {
                about.Init(typeof(RangeParser).Assembly, "Scanner", "http://support.example.test", "mailto:help@example.test");
                Assert.Equal("v" + typeof(RangeParser).Assembly.GetName().Version.ToString(3), Find<Label>(about, l => l.Name == "labelAppVer").Text);
                Assert.Equal("Scanner", Find<Label>(about, l => l.Name == "labelAppTitle").Text);
                Assert.Equal("mailto:help@example.test", Find<LinkLabel>(about, l => l.Name == "lnkSupportEmail").Text);
                Assert.NotNull(Find<PictureBox>(about, p => true).Image);
                // no licence manager here: the launch failure is swallowed
                about.ActivateButton.PerformClick();
                about.HideActivateButton(true);
                Assert.False(about.ActivateButton.Enabled);
                about.HideActivateButton(false);
                Assert.False(about.ActivateButton.Visible);
            }
        }

        [Fact]
        public void TouchScreenKeyIsARoundedOrangeButton()
        {
            TouchScreenButton key = new TouchScreenButton("7") { Size = new Size(40, 40), DialogResult = DialogResult.OK };
            using (Form form = Show(key))
            {
                int clicks = 0;
                key.Click += (s, e) => clicks++;
                key.PerformClick();
                Assert.Equal(1, clicks);
                Assert.False(key.Region.IsVisible(0, 0));
                Assert.True(key.Region.IsVisible(20, 20));
                using (Bitmap bmp = Draw(key))
                {
                    Assert.Equal(Color.Orange.ToArgb(), bmp.GetPixel(8, 20).ToArgb());
                }
            }
        }

        [Fact]
        public void EmailSettingsAreEditedInTheControl()
        {
            EmailSettings settings = new EmailSettings() { To = "a@example.test", Subject = "Scan", Body = "Attached", IsHtml = true };
            EmailSettingsControls control = new EmailSettingsControls();
            using (Form form = Show(control))
            {
                control.LoadFrom(settings);
                TextBox subject = Find<TextBox>(control, t => t.Name == "txtSubject");
                Assert.Equal("Scan", subject.Text);
                subject.Text = "Scan %DATE%";
                Find<TextBox>(control, t => t.Name == "txtCc").Text = "b@example.test";
                control.AppendVariables(new[] { "PAGES" });
                control.SaveTo(settings);

                EmailSettings back = new EmailSettings();
                back.FromXml(settings.ToXml(ConformanceLevel.Document, false));
                Assert.Equal(new object[] { "a@example.test", "b@example.test", "", "Scan %DATE%", "Attached", true },
                    new object[] { back.To, back.Cc, back.Bcc, back.Subject, back.Body, back.IsHtml });
            }
        }

        [Fact]
        public void ConfigFolderDialogClosesOnlyWithAFolder()
        {
            using (ConfigFolderForm dlg = new ConfigFolderForm(""))
            {
                bool stayedOpen = false;
                WhenDialogOpens(f =>
                {
                    Button ok = Find<Button>(f, b => b.Name == "btnOK");
                    ok.PerformClick();
                    stayedOpen = f.Visible;
                    Find<FileFolderSelectionControl>(f, c => true).Text = "/srv/config";
                    ok.PerformClick();
                });
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.True(stayedOpen);
                Assert.Equal("/srv/config", dlg.Folder);
            }
            using (BaseDialogForm dlg = new BaseDialogForm())
            {
                WhenDialogOpens(f => Find<Button>(f, b => b.Name == "btnCancel").PerformClick());
                Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
            }
        }

        [Fact]
        public void TabControlSwitchesPages()
        {
            CustomTabControl tabs = new CustomTabControl() { Dock = DockStyle.Fill };
            tabs.TabPages.Add(new TabPage("General"));
            tabs.TabPages.Add(new TabPage("Output"));
            using (Form form = Show(tabs))
            {
                int changed = 0;
                tabs.SelectedIndexChanged += (s, e) => changed++;
                tabs.SelectedIndex = 1;
                Assert.Equal("Output", tabs.SelectedTab.Text);
                Assert.Equal(1, changed);
            }
        }

        class PagesTask : AsyncTask
        {
            protected override void AsyncOperation(object data)
            {
                for (int i = 1; i <= 2; i++)
                {
                    ReportProgress(i * 50, data);
                }
            }
        }

        class GatedTask : AsyncTask
        {
            public ManualResetEvent Gate = new ManualResetEvent(true);

            protected override void AsyncOperation(object data)
            {
                Gate.WaitOne();
            }
        }

        [Fact]
        public void AsyncHelpersReportOnTheUIThread()
        {
            SynchronizationContext old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new UIThreadContext());
            try
            {
                int ui = Thread.CurrentThread.ManagedThreadId;
                List<string> seen = new List<string>();
                Action<string> note = s => seen.Add(s + (Thread.CurrentThread.ManagedThreadId == ui ? "" : " off the UI thread"));

                PagesTask task = new PagesTask();
                task.AsyncProgressChanged += (s, e) => note(e.Data + " " + e.PercentComplete);
                task.AsyncOperationFinished += (s, e) => note(e.Data + " done");
                task.Start("doc");
                Assert.True(task.WaitForEnd(5, true));
                PumpUntil(() => !task.IsBusy);

                new AsyncOp(d => Thread.Sleep(50), "op", (d, error) => note(d + " done " + (error == null)));
                PumpUntil(() => seen.Count == 4);

                using (AsyncFunction fn = new AsyncFunction(d => note(d + " started"), d => note(d + " status"), d => note(d + " completed")))
                {
                    fn.Run(d => fn.RaiseStatus("fn"), "fn");
                    PumpUntil(() => seen.Count == 7);
                }
                Assert.Equal(new[] { "doc 50", "doc 100", "doc done", "op done True", "fn started", "fn status", "fn completed" }, seen);

                // an error in the function still completes it
                using (AsyncFunction failing = new AsyncFunction(d => note(d + " completed")))
                {
                    failing.Run(d => { throw new InvalidOperationException(); }, "failed");
                    PumpUntil(() => seen.Count == 8);
                }
                Assert.Equal("failed completed", seen[7]);

                // a finished handler starts the next run: that run is busy, and the end of the
                // first, which nobody waited for, does not end a wait on it
                List<object> ended = new List<object>();
                GatedTask gated = new GatedTask();
                gated.AsyncOperationFinished += (s, e) =>
                {
                    ended.Add(e.Data);
                    if ("first".Equals(e.Data))
                    {
                        gated.Gate.Reset();
                        gated.Start("second");
                    }
                };
                gated.Start("first");
                PumpUntil(() => ended.Count == 1);
                Assert.True(gated.IsBusy);
                Assert.False(gated.WaitForEnd(1, false));
                gated.Gate.Set();
                Assert.True(gated.WaitForEnd(5, true));
                PumpUntil(() => ended.Count == 2);
                Assert.Equal(new object[] { "first", "second" }, ended);

                // a worker thread, with no message loop, waits for the simple task to end
                string result = null;
                Thread worker = new Thread(() => Assert.True(SimpleAsyncTask.Start(d => result = d + " ran", "simple").WaitForEnd(5000)));
                worker.Start();
                worker.Join();
                Assert.Equal("simple ran", result);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }
    }
}
