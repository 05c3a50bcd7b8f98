/*
 * A rounded orange key for touch screens that draws its own label and takes part in dialogs
 * through IButtonControl. Painting happens in OnPaint and also directly on mouse down and mouse
 * up: while pressed, the label turns bold and the border gray. OnSizeChanged clips the control's
 * Region to a rounded rectangle, so the corners outside it are not part of the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace NETCommon.UI.Controls.TouchScreen
{
    public class TouchScreenButton : Control, IButtonControl
    {
        private DialogResult dialogResult = DialogResult.None;
        private string key = "";

        public TouchScreenButton()
        {
            this.Size = new Size(36, 36);
        }

        public TouchScreenButton(string key)
            : this()
        {
            // A null key is stored as empty, both here and in the Key setter, so DrawString always
            // gets a string.
            this.key = key ?? "";
        }

        /// <summary>
        /// Draws straight onto a Graphics from CreateGraphics to show the press at once, outside
        /// the normal paint cycle. The next OnPaint draws the unpressed look again.
        /// </summary>
        private void PaintContent(bool clicked)
        {
            using (Graphics g = this.CreateGraphics())
            {
                PaintContent(g, clicked);
            }
        }
        private void PaintContent(Graphics g, bool clicked)
        {
            Rectangle clientRectangle = this.ClientRectangle;
            // The two-pixel inset keeps the fill and the border inside the rounded Region set in
            // OnSizeChanged.
            clientRectangle.Inflate(-2, -2);

            Region region = NETCommon.Utils.CreateRoundRect(clientRectangle);

            g.FillRegion(Brushes.Orange, region);
            region.Dispose();

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Center;
            // The label is drawn with a bold copy of the control's font while pressed and a
            // regular copy otherwise. The copy is disposed right after drawing.
            using (Font f = new Font(this.Font, clicked ? FontStyle.Bold : FontStyle.Regular))
            {
                g.DrawString(key, f, Brushes.Black, clientRectangle, format);
            }
            format.Dispose();

            using (System.Drawing.Drawing2D.GraphicsPath path = NETCommon.Utils.CreateRoundPath(clientRectangle))
                g.DrawPath(clicked ? Pens.Gray : Pens.Orange, path);

            clientRectangle.Inflate(-1, 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            PaintContent(true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            PaintContent(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintContent(e.Graphics, false);
        }

        /// <summary>
        /// The value is only stored and returned here; nothing in this class reads it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public DialogResult DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
            }
        }

        public void NotifyDefault(bool value)
        {

        }

        /// <summary>
        /// Raises Click directly, without checking Enabled or Visible.
        /// </summary>
        public void PerformClick()
        {
            this.OnClick(new EventArgs());
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value ?? "";
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Any exception thrown while building the rounded region is swallowed, which leaves
            // the previous Region in place.
            try
            {
                this.Region = NETCommon.Utils.CreateRoundRect(this.ClientRectangle);
            }
            catch
            {

            }
        }
    }
}
