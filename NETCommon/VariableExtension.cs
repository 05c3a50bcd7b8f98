/*
 * Designer component that pairs a button with a text box. Clicking the button pops up a menu of
 * placeholder names, each wrapped in VariableSeparator, and the chosen one is inserted into the
 * text box. The menu is built on the first click and refilled from Variables on every later click,
 * so changes to Variables show up on the next click. Before insertion, the VariableSelected event
 * lets subscribers replace the text to insert or cancel it. The component owns the popup menu and
 * disposes it along with itself.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace NETCommon
{
    /// <summary>
    /// Component that extends the functionality of a normal button and textbox with variables.
    /// </summary>
    public class VariableExtension : Component
    {
        #region Fields
        Button button = null;
        TextBox textBox = null;
        /// <summary>
        /// Entries that are null or empty become menu separators rather than items.
        /// </summary>
        string[] variables = new string[] { };

        char variableSep = '%';

        ContextMenuStrip ctx = null;
        #endregion

        #region Constructors and methods
        public VariableExtension() : base()
        {
        }

        /// <summary>
        /// Displays the popup menu when the button is clicked.
        /// </summary>
        private void VariableButtonCommand(object sender, EventArgs a)
        {
            if (variables == null || variables.Length == 0)
            {
                return;
            }

            if (textBox == null)
            {
                return;
            }

            // The menu and its ItemClicked handler are created only once, so the handler is not
            // attached again on later clicks; those clicks only clear and refill the items.
            if (ctx == null)
            {
                ctx = new ContextMenuStrip();

                ctx.ItemClicked += new ToolStripItemClickedEventHandler(delegate(object sender1, ToolStripItemClickedEventArgs e)
                {
                    // Name and Value both start as the item text, e.g. "%DATE%"; a subscriber may
                    // change Value or set Cancel.
                    VariableExtensionEventArgs args = new VariableExtensionEventArgs(e.ClickedItem.Text);
                    OnVariableSelected(args);
                    if (args.Cancel)
                    {
                        return;
                    }

                    string text = args.Value;

                    // With a selection, the text replaces it; otherwise it is appended at the end
                    // of the text, not at the caret. The caret then moves to the end and focus
                    // returns to the text box.
                    if (textBox.SelectionLength > 0)
                    {
                        textBox.Paste(text);
                    }
                    else
                    {
                        textBox.AppendText(text);
                    }
                    textBox.Select(textBox.Text.Length, 0);
                    textBox.Focus();

                });
            }
            else
            {
                ctx.Items.Clear();
            }

            foreach (string variable in variables)
            {
                if (String.IsNullOrEmpty(variable))
                {
                    ctx.Items.Add(new ToolStripSeparator());
                }
                else
                {
                    // With the default '%' and the entry "DATE", the item reads "%DATE%". A char
                    // added to a string concatenates, so the separator appears on both sides.
                    ctx.Items.Add(variableSep + variable + variableSep);
                }
            }
            // The button's Location is relative to its parent, so the parent converts it to screen
            // coordinates, and adding the button height opens the menu just below the button. The
            // button must have a parent at this point.
            Point pt = button.Location;
            pt = button.Parent.PointToScreen(pt);
            ctx.Show(
            new Point(pt.X, pt.Y + button.Height)
                );
        }

        /// <summary>
        /// Associates VariableButtonCommand to the button.
        /// </summary>
        private void SetupButton(bool setup)
        {
            if (button == null) return;
            if (setup)
            {
                button.Click += this.VariableButtonCommand;
            }
            else
            {
                button.Click -= this.VariableButtonCommand;
            }
        }
        #endregion

        /// <summary>
        /// Disposes of the components solely used internally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The menu is not in a container, so it is disposed here, and only when disposing is
            // true.
            if (ctx != null)
            {
                if (disposing)
                {
                    ctx.Dispose();
                    ctx = null;
                }
            }
        }


        #region Events and event handlers
        event EventHandler<VariableExtensionEventArgs> variableSelected;

        /// <summary>
        /// Fires when a variable is selected from the popup menu
        /// </summary>
        public event EventHandler<VariableExtensionEventArgs> VariableSelected
        {
            add
            {
                variableSelected += value;
            }
            remove
            {
                variableSelected -= value;
            }
        }
        protected virtual void OnVariableSelected(VariableExtensionEventArgs e)
        {
            try
            {
                EventHandler<VariableExtensionEventArgs> ev = this.variableSelected;
                // Subscriber exceptions are swallowed, so after a failing handler the insertion
                // still goes ahead with whatever Value and Cancel hold at that point.
                if (ev != null)
                {
                    ev(this, e);
                }
            }
            catch { }

        }
        #endregion


        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Button Button
        {
            get { return button; }
            set
            {
                SetupButton(false);
                button = value;
                SetupButton(true);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public TextBox TextBox
        {
            get { return textBox; }
            set { textBox = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string[] Variables
        {
            get { return variables; }
            set { variables = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public char VariableSeparator
        {
            get { return variableSep; }
            set { variableSep = value; }
        }


        #endregion
    }
}
