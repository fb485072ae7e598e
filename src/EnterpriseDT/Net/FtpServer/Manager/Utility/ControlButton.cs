/*
 * A clickable control that paints a flat background and a centred, single-colour image, using one
 * colour pair when selected and another when not. Each property setter stores its value and
 * invalidates, so the next OnPaint draws with it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
    /// <summary>
    /// A caption-bar button (minimize, maximize, close): its image on a flat background, both in
    /// the selected or unselected colours. Callers select it, typically while the mouse is over it.
    /// </summary>
    [DefaultEvent("Click")]
    public class ControlButton : Control
    {
        private bool selected;
        private Image image;
        private Color backColorSelected = SystemColors.Highlight;
        private Color backColorUnselected = Color.Transparent;
        private Color foreColorSelected = SystemColors.HighlightText;
        private Color foreColorUnselected = SystemColors.ControlText;

        public ControlButton()
        {
            // SupportsTransparentBackColor permits the transparent unselected default, and
            // ResizeRedraw repaints when the size changes.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                Invalidate();
            }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Invalidate();
            }
        }

        public Color BackColorSelected
        {
            get { return backColorSelected; }
            set { backColorSelected = value; Invalidate(); }
        }

        public Color BackColorUnselected
        {
            get { return backColorUnselected; }
            set { backColorUnselected = value; Invalidate(); }
        }

        public Color ForeColorSelected
        {
            get { return foreColorSelected; }
            set { foreColorSelected = value; Invalidate(); }
        }

        public Color ForeColorUnselected
        {
            get { return foreColorUnselected; }
            set { foreColorUnselected = value; Invalidate(); }
        }

        /// <summary>
        /// Fills the background and draws the image centred, its dark pixels in the fore colour.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = selected ? backColorSelected : backColorUnselected;
            // A fully transparent colour, such as the unselected default, skips the fill.
            if (back.A > 0)
                using (SolidBrush brush = new SolidBrush(back))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            if (image == null)
                return;
            Color fore = selected ? foreColorSelected : foreColorUnselected;
            // The zeroed colour rows drop the image's own colour, the alpha row keeps its alpha,
            // and the last row adds the fore colour. Every pixel therefore takes the fore colour
            // with its own transparency: with fore (255,0,0), a pixel (10,20,30) at alpha 200
            // becomes (255,0,0) at alpha 200.
            ColorMatrix tint = new ColorMatrix(new float[][] {
                new float[] { 0, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { fore.R / 255f, fore.G / 255f, fore.B / 255f, 0, 1 } });
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(tint);
                // Integer division centres the image: a 16-pixel image on a 23-pixel-wide button
                // starts at x 3. An image wider than the button gets a negative offset and is
                // clipped on both sides.
                Rectangle target = new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
                // The source and target rectangles are both the image's pixel size, so the image
                // is never scaled with the control.
                e.Graphics.DrawImage(image, target, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
