/*
 * Turns an attached ComboBox into an owner-drawn, pick-only list of the Color type's public static
 * colors, each painted as a swatch with its name. Assigning the ComboBox property unhooks and
 * resets any previous box, then hooks DrawItem, MeasureItem and SelectedIndexChanged and refills
 * the items. Every selection change is raised again as SelectedColorChanged. SelectedColor and
 * SelectColorByName map Color values onto list items by comparing ARGB components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace NETCommon.UI.Controls
{
    /// <summary>
    /// Component that can be used when designing to convert a ComboBox into a ColorComboBox.  It contains an extended
    /// property browser editor that permits easy selection of a named or system color.
    /// </summary>
    public class ColorComboBoxExtension : Component
    {
        /// Instance Data Members
        private ComboBox comboBox;

        /// Event Handlers
        private void MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (comboBox == null) { return; }
            // Each row is 20 pixels high and as wide as the box itself.
            e.ItemHeight = 20;
            e.ItemWidth = comboBox.Width;
        }

        private void DrawItem(object sender, DrawItemEventArgs e)
        {
            if (comboBox == null) { return; }

            // A negative index arrives when there is no item to paint, such as an empty selection,
            // so there is no Color to read.
            if (e.Index < 0) return;

            // The cast expects every item to be a Color, as FillColors adds them.
            Color color = (Color)(comboBox.Items[e.Index]);
            e.DrawBackground();
            Rectangle bounds = e.Bounds;
            // Shrinking by one pixel on each side leaves a frame of the background from
            // DrawBackground visible around the swatch.
            bounds.Inflate(-1, -1);
            using (SolidBrush b = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(b, bounds);
            }
            // Text is white only on the Black item; every other swatch gets black text.
            using (SolidBrush b = new SolidBrush(color == Color.Black ? Color.White : Color.Black))
            {
                using (Font f = new Font(comboBox.Font.FontFamily, 8))
                {
                    e.Graphics.DrawString(color.Name, f, b, bounds);
                }
            }
            e.DrawFocusRectangle();
        }

        private void FillColors()
        {
            comboBox.Items.Clear();
            System.Drawing.Color color;
            // Each public static property of Color is read by reflection; a property that fails to
            // read or cast is skipped by the catch.
            foreach (System.Reflection.PropertyInfo pi in typeof(System.Drawing.Color).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
            {
                try
                {
                    color = (Color)(typeof(System.Drawing.Color).InvokeMember(pi.Name,
                        System.Reflection.BindingFlags.Public |
                        System.Reflection.BindingFlags.Static |
                        System.Reflection.BindingFlags.GetProperty,
                        null, null, null));

                    if (color != System.Drawing.Color.Transparent) comboBox.Items.Add(color);
                }
                catch { }
            }
            // The handlers are hooked before FillColors runs, so this default selection already
            // raises SelectedColorChanged.
            comboBox.SelectedItem = System.Drawing.Color.Black;
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedColorChanged(new EventArgs());
        }

        /// Constructor(s)
        public ColorComboBoxExtension(ComboBox comboBox)
        {
            // Going through the property hooks the box right away; null leaves the component
            // unattached until the designer or caller assigns one.
            this.ComboBox = comboBox;
        }

        /// <summary>
        /// Parameterless form for the designer, which sets ComboBox afterwards.
        /// </summary>
        public ColorComboBoxExtension()
            : this(null)
        {
        }

        /// Public Properties
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ComboBox ComboBox
        {
            set
            {
                // Unhooking first stops a replaced box from painting or raising events through
                // this component, and leaves it in DropDown style with an empty list, whatever it
                // had before.
                if (comboBox != null)
                {
                    comboBox.DrawItem -= DrawItem;
                    comboBox.MeasureItem -= MeasureItem;
                    comboBox.SelectedIndexChanged -= SelectedIndexChanged;
                    comboBox.DrawMode = DrawMode.Normal;
                    comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                    comboBox.Items.Clear();
                }

                comboBox = value;

                if (comboBox != null)
                {
                    comboBox.DrawItem += DrawItem;
                    comboBox.MeasureItem += MeasureItem;
                    comboBox.SelectedIndexChanged += SelectedIndexChanged;
                    // OwnerDrawFixed makes DrawItem paint every row, and DropDownList prevents
                    // typed text, so the user can pick only from the listed colors.
                    comboBox.DrawMode = DrawMode.OwnerDrawFixed;
                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    FillColors();
                }
            }
            get { return comboBox; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Drawing.Color SelectedColor
        {
            get
            {
                if (comboBox != null)
                {
                    try
                    {
                        // With nothing selected SelectedItem is null; unboxing it to Color throws,
                        // and the catch turns that into Color.Empty.
                        return (Color)comboBox.SelectedItem;
                    }
                    catch { }
                }
                return Color.Empty;
            }
            set
            {
                try
                {
                    if (comboBox != null)
                    {
                        // Matching by ARGB lets a Color built from numbers select the named item
                        // of the same value. The loop does not stop at a match: Aqua and Cyan both
                        // hold A=255, R=0, G=255, B=255, so whichever comes later in the list ends
                        // up selected. With no match the selection stays as it was.
                        foreach (Color color in comboBox.Items)
                        {
                            if (color.R == value.R &&
                                color.G == value.G &&
                                color.B == value.B &&
                                color.A == value.A)
                            {
                                comboBox.SelectedItem = color;
                            }
                        }
                    }
                }
                catch { }
            }
        }

        public string GetSelectedColorName()
        {
            return SelectedColor.Name;
        }

        public void SelectColorByName(string name)
        {
            try
            {
                // For an unknown name FromName yields a color with all ARGB components zero;
                // Transparent was left out of the list, so nothing matches and the selection is
                // unchanged.
                System.Drawing.Color color = System.Drawing.Color.FromName(name);
                SelectedColor = color;
            }
            catch { }
        }

        /// Events
        event EventHandler selectedColorChanged;

        /// <summary>
        /// Explicit accessors forward subscriptions to the private delegate field that
        /// OnSelectedColorChanged invokes.
        /// </summary>
        public event EventHandler SelectedColorChanged
        {
            add { selectedColorChanged += value; }
            remove { selectedColorChanged -= value; }
        }

        /// Event Invocators
        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            try
            {
                // With no subscribers nothing happens; if one handler throws, the catch hides it
                // and handlers after it in the list are not called.
                if (selectedColorChanged != null)
                {
                    selectedColorChanged(this, e);
                }
            }
            catch { }
        }
    }
}
