using System;
using System.Windows.Forms;
using System.Drawing;
#if DEBUG
using NETCommon.UI;
#endif
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace NETCommon.UI.Controls
{
	public class GradientControl : Control
	{
		#region Fields

		 private    Color   	startColor = Color.Gray;
		 private    Color   	endColor = Color.LightGray;
		 private    LinearGradientMode	gradientMode = LinearGradientMode.ForwardDiagonal;
		 private    StringAlignment	verticalAlign = StringAlignment.Center;
		 private    StringAlignment	horizontalAlign;
		 private    Image			image;
		 private    ImageAlignEnum imageAlign;
		 private    int borderWidth;
		 private    Color   	borderColor = Color.Gray;
	         private    Color		startHoverColor = Color.LightGray;
		 private    Color	        endHoverColor = Color.Silver;
	         private    bool	hoverEnabled;
		 private	bool			hover;


		#endregion



		[DefaultValue(typeof(Color), "Color.Gray")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Gradient Caption Properties")]
		public virtual Color		StartColor
		{
			get
			{
				return startColor;
			}

			set
			{
				startColor = value;
				Invalidate();
			}
		}
	
		
		[Category("Gradient Caption Properties")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Color), "Color.LightGray")]
		public virtual Color	EndColor
		{
			get
			{
				return endColor;
			}

			set
			{
				endColor = value;
				Invalidate();

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(LinearGradientMode), "LinearGradientMode.ForwardDiagonal")]
		[Category("Gradient Caption Properties")]
		public virtual LinearGradientMode GradientMode
		{
			get
			{
				return gradientMode;
			}

			set
			{
				gradientMode = value;
				Invalidate();
			}
		}


		[DefaultValue(typeof(StringAlignment), "StringAlignment.Near")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Gradient Caption Properties")]
		public virtual StringAlignment HorizontalAlign
		{
			get
			{
				return horizontalAlign;
			}

			set
			{
				horizontalAlign = value;
				Invalidate();
			}
		}

		[Category("Gradient Caption Properties")]
		[DefaultValue(typeof(StringAlignment), "StringAlignment.Center")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual StringAlignment VerticalAlign
		{
			get
			{
				return verticalAlign;
			}

			set
			{
				verticalAlign = value;
				Invalidate();
			}
		}
		
		
		[DefaultValue(typeof(ImageAlignEnum), "ImageAlign.Left")]
		[Category("Gradient Caption Properties")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual ImageAlignEnum ImageAlign
		{
			get
			{
				return imageAlign;
			}

			set
			{
				imageAlign = value;
				Invalidate();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Gradient Caption Properties")]
		[DefaultValue(null)]
		public virtual Image		Image
		{
			get
			{
				return image;
			}
			
			set
			{
				image = value;
				Invalidate();
			}
		}
		
		
		[DefaultValue(0)]
		[Category("Gradient Caption Properties")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual int BorderWidth
		{
			get
			{
				return borderWidth;
			}

			set
			{
				borderWidth = value;
				Invalidate();
			}
		}
		
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("Gradient Caption Properties")]
		[DefaultValue(typeof(Color), "Color.Gray")]
		public virtual Color BorderColor
		{
			get
			{
				return borderColor;
			}

			set
			{
				borderColor = value;
				Invalidate();
			}
		}

		#region Hover
		private Color GetStartColor()
		{
			return (Hover && Enabled) ? startHoverColor : startColor;
		}

		private Color GetEndColor()
		{
			return (Hover && Enabled) ? endHoverColor : endColor;
		}

		private Color GetForeColor()
		{
			return (!Enabled) ? SystemColors.GrayText : ForeColor;
		}

		#endregion

		
		

	        /// <summary>
		///	Draw the gradient background and, if a border width is set, the border
		/// </summary>
		protected void DrawBackground(PaintEventArgs e)
		{
			Rectangle rcClient = new Rectangle(0, 0, Width, Height);

			// Create the gradient brush
			LinearGradientBrush fillBrush = new LinearGradientBrush(rcClient, GetStartColor(), GetEndColor(), gradientMode);

			e.Graphics.FillRectangle(fillBrush, rcClient);
			fillBrush.Dispose();

			// Only use a pen if we need it
			if (borderWidth > 0)
			{
				Pen outlinePen = new Pen(borderColor, borderWidth);
				outlinePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;
				e.Graphics.DrawRectangle(outlinePen, rcClient);
				outlinePen.Dispose();
			}

		}

		protected void DrawContent(PaintEventArgs e)
		{
			// Reduce the drawing space by the width of any border
			RectangleF rcDraw = new RectangleF(0, 0, Width, Height);
			rcDraw.Inflate(-borderWidth, -borderWidth);

			// Do we want to display a image and text or just text
			if (image != null)
			{				
				// Define the image position
				int		xImage = 5;
				int		yImage = (Height - image.Height) / 2;

				// Do we draw the image left or right
				switch(imageAlign)
				{

					// Reduce the free area on left to take into account image width
					case ImageAlignEnum.Left:
						rcDraw.X = rcDraw.X + image.Width + 10;
						break;

					// Set the x position that the image will be drawn
					case ImageAlignEnum.Right:
						rcDraw.Width = rcDraw.Width - image.Width - 10;
						xImage = (int)rcDraw.Width + 5;
						break;
				}
				// Draw the image
				e.Graphics.DrawImage(image, xImage, yImage, image.Width, image.Height);
			}

			// Define the text alignment
			StringFormat TextFormat = new StringFormat();	
			TextFormat.Alignment = horizontalAlign;
			TextFormat.LineAlignment = verticalAlign;

			// Draw the title text
			using (SolidBrush textBrush = new SolidBrush(GetForeColor()))
				e.Graphics.DrawString(Text, Font, textBrush, rcDraw, TextFormat);
			TextFormat.Dispose();
		}


		public void DrawControl(PaintEventArgs e)
		{
			DrawBackground(e);
			DrawContent(e);
		}

		public void RedrawControl()
		{
			using (Graphics g = CreateGraphics())
			{
				PaintEventArgs e = new PaintEventArgs(g, new Rectangle(0,0,Width, Height)); 
				DrawControl(e);
			}
		}

		/// <summary>Draws the control background using specified PaintEventArgs.</summary>
		public void DrawControlBackground(PaintEventArgs e)
		{
			DrawBackground(e);
		}



		#region Overrides

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			DrawBackground(pevent);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawContent(e);
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			if (hoverEnabled)
			{
				if (!hover) Invalidate();
				hover = true;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (hoverEnabled)
			{
				hover = false;
				Invalidate();
			}
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				Invalidate();
			}
		}
		#endregion

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (Width > 0 && Height > 0)
			{
				RedrawControl();
			}
		}

		#region Protected properties
		protected virtual Color StartHoverColor
		{
			get
			{
				return startHoverColor;
			}
			set
			{
				startHoverColor = value;
			}
		}

		protected virtual Color EndHoverColor
		{
			get
			{
				return endHoverColor;
			}
			set
			{
				endHoverColor = value;
			}
		}

		protected virtual bool HoverEnabled
		{
			get
			{
				return hoverEnabled;
			}
			set
			{
				hoverEnabled = value;
			}
		}


		protected virtual bool Hover
		{
			get
			{
				return hover;
			}
			set
			{
				hover = value;
			}
		}
		#endregion

	}
}
