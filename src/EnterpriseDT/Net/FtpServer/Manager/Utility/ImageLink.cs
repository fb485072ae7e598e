/*
 * Draws a clickable image-and-caption control that sizes and paints itself. Each property setter
 * stores its value and calls Relayout. When AutoSize is on, Relayout resizes the control to
 * GetPreferredSize, then repaints. OnPaint lays out the same pieces with the same gap, so the
 * measured and drawn widths agree. The image comes from Image or, failing that, from ImageList at
 * ImageIndex. Mouse enter and leave flip the hover flag that underlines the caption, and disabling
 * the control greys both parts and drops the hand cursor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
    /// <summary>
    /// A command shown as a small image followed by a link-style caption; the caption is
    /// underlined while the mouse is over it, and a click anywhere on it raises Click.
    /// </summary>
    [DefaultEvent("Click")]
    public class ImageLink : Control
    {
        private string caption = "";
        private bool captionVisible = true;
        private Image image;
        private ImageList imageList;
        private int imageIndex = -1;
        private bool hovered;

        public ImageLink()
        {
            // UserPaint hands all drawing to OnPaint. ResizeRedraw repaints on every size change,
            // because the image and caption are centred vertically.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
            ForeColor = Color.Blue;
            Cursor = Cursors.Hand;
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                // A null caption is kept as an empty string, so the Length checks in
                // GetPreferredSize and OnPaint never meet null.
                caption = value ?? "";
                Relayout();
            }
        }

        public bool CaptionVisible
        {
            get { return captionVisible; }
            set
            {
                captionVisible = value;
                Relayout();
            }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Relayout();
            }
        }

        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                Relayout();
            }
        }

        /// <summary>
        /// The image of the ImageList shown, when no Image is set; -1 for none.
        /// </summary>
        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                imageIndex = value;
                Relayout();
            }
        }

        private Image ShownImage
        {
            get
            {
                if (image != null)
                    return image;
                // An ImageIndex outside the list's range, including the default -1, shows no image
                // rather than throwing.
                if (imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count)
                    return imageList.Images[imageIndex];
                return null;
            }
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                Relayout();
            }
        }

        public void PerformClick()
        {
            // A disabled control ignores programmatic clicks as well as mouse ones.
            if (Enabled)
                OnClick(EventArgs.Empty);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Image shown = ShownImage;
            // Image and caption are separated by a 3-pixel gap, which OnPaint repeats. For a 16x16
            // image, a caption measuring 50x13 and no padding, the result is 69x16. The proposed
            // size is never used.
            int width = shown != null ? shown.Width + 3 : 0;
            int height = shown != null ? shown.Height : 0;
            if (captionVisible && caption.Length > 0)
            {
                Size text = TextRenderer.MeasureText(caption, Font);
                width += text.Width;
                height = Math.Max(height, text.Height);
            }
            return new Size(width + Padding.Horizontal, height + Padding.Vertical);
        }

        private void Relayout()
        {
            // The preferred size becomes the actual size only when AutoSize is on; otherwise only
            // a repaint follows.
            if (AutoSize)
                Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Relayout();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Cursor = Enabled ? Cursors.Hand : Cursors.Default;
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Padding.Left;
            Image shown = ShownImage;
            if (shown != null)
            {
                // Centres the image vertically: a 16-pixel image in a 20-pixel control is drawn at
                // y = 2.
                int y = (Height - shown.Height) / 2;
                if (Enabled)
                    e.Graphics.DrawImage(shown, x, y, shown.Width, shown.Height);
                else
                    ControlPaint.DrawImageDisabled(e.Graphics, shown, x, y, BackColor);
                x += shown.Width + 3;
            }
            if (captionVisible && caption.Length > 0)
            {
                // The underlined font is new and the plain one is a clone, so the using block
                // disposes only a copy and never the control's own Font.
                using (Font font = hovered && Enabled ? new Font(Font, Font.Style | FontStyle.Underline) : (Font)Font.Clone())
                    TextRenderer.DrawText(e.Graphics, caption, font, new Rectangle(x, 0, Math.Max(0, Width - x), Height),
                        Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
