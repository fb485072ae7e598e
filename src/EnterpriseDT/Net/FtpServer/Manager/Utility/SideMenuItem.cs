/*
 * A clickable side-menu entry made of a square icon docked on the left and a caption label filling
 * the rest. Its highlighted state is not stored separately: it is read from the caption's text
 * colour. The icon is drawn as a tinted copy of the Image, where each pixel takes the highlight or
 * normal colour but keeps its own transparency. The two tinted bitmaps are cached and rebuilt
 * lazily in the icon's paint handler after an image or colour change clears them. Clicks and
 * mouse-enter on either child are raised again as the control's own events. Hiding the caption
 * moves the text into a tooltip on the icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
    [DefaultEvent("Click")]
    public class SideMenuItem : UserControl
    {
        private Color highlightedColor = Color.Blue;
        private Color unhighlightedColor = SystemColors.ControlText;
        private Image image;
        /// <summary>
        /// Tinted copies of image; null means it must be rebuilt on the next icon paint.
        /// </summary>
        private Bitmap highlightedImage, unhighlightedImage;
        /// <summary>
        /// Kept in its own field because a label's Visible getter also turns false whenever a
        /// parent is hidden.
        /// </summary>
        private bool captionVisible = true;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox icon;
        private System.Windows.Forms.Label caption;
        private System.Windows.Forms.ToolTip toolTip;

        public SideMenuItem()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true),
        Browsable(true), Category("Appearance"), DefaultValue(null), EditorBrowsable(EditorBrowsableState.Always)]
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                // Both cached tints come from the image, so both are dropped.
                highlightedImage = unhighlightedImage = null;
                Invalidate();
            }
        }

        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true),
        Browsable(true), Category("Appearance"), EditorBrowsable(EditorBrowsableState.Always)]
        public Color HighlightedColor
        {
            get { return highlightedColor; }
            set
            {
                highlightedColor = value;
                // Only the highlighted tint uses this colour, so the normal one stays cached.
                highlightedImage = null;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true),
        Browsable(true), Category("Appearance"), EditorBrowsable(EditorBrowsableState.Always)]
        public Color UnhighlightedColor
        {
            get { return unhighlightedColor; }
            set
            {
                unhighlightedColor = value;
                unhighlightedImage = null;
                caption.ForeColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The gap between icon and text, stored as the caption's left padding.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true),
        Browsable(true), Category("Appearance"), EditorBrowsable(EditorBrowsableState.Always)]
        public int Spacing
        {
            get { return caption.Padding.Left; }
            set { caption.Padding = new Padding(value, caption.Padding.Top, caption.Padding.Right, caption.Padding.Bottom); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true),
        Browsable(true), Category("Behaviour"), DefaultValue(false), EditorBrowsable(EditorBrowsableState.Always)]
        public bool Highlighted
        {
            // True exactly when the caption is painted in the highlight colour.
            get { return caption.ForeColor == highlightedColor; }
            set
            {
                // Leaving early when nothing changes avoids a needless icon repaint.
                if (value == Highlighted)
                    return;

                caption.ForeColor = value ? highlightedColor : unhighlightedColor;
                // The label repaints itself on a colour change, but the icon must be told to swap
                // its tinted bitmap.
                icon.Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true),
        Browsable(true), Category("Behaviour"), DefaultValue(true), EditorBrowsable(EditorBrowsableState.Always)]
        public bool CaptionVisible
        {
            get { return captionVisible; }
            set
            {
                // Acts only on a real change, so setting the current value leaves layout and
                // tooltip untouched.
                if (value == false && captionVisible == true)
                {
                    this.SuspendLayout();
                    caption.Visible = false;
                    this.ResumeLayout();

                    // When the caption is hidden, the tooltip shows its text on the icon; this is
                    // skipped in the designer.
                    if (!DesignMode)
                        toolTip.SetToolTip(icon, Text);
                }
                else if (value == true && captionVisible == false)
                {
                    this.SuspendLayout();
                    caption.Visible = true;
                    this.ResumeLayout();

                    if (!DesignMode)
                        toolTip.SetToolTip(icon, null);
                }

                captionVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true),
        Browsable(true), Category("Appearance"), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return caption.Text; }
            set
            {
                caption.Text = value;

                // Keeps the tooltip in step with the new text while the caption is hidden.
                if (!DesignMode && !CaptionVisible)
                    toolTip.SetToolTip(icon, Text);
            }
        }

        private void SideMenuItem_Load(object sender, EventArgs e)
        {
            // In the designer, an item with no text shows its control Name so it is not blank.
            if (DesignMode && caption.Text == "")
                caption.Text = Name;
        }

        private void icon_Paint(object sender, PaintEventArgs e)
        {
            // Tints are built here on demand; with no Image, nothing is drawn.
            if (highlightedImage == null && image != null)
            {
                highlightedImage = CreateTintedImage(highlightedColor);
            }

            if (unhighlightedImage == null && image != null)
            {
                unhighlightedImage = CreateTintedImage(unhighlightedColor);
            }

            // Chooses the bitmap from the caption colour, so a colour change alone switches the
            // icon.
            Image drawn = Highlighted ? highlightedImage : unhighlightedImage;
            if (drawn != null)
            {
                DrawImage(e.Graphics, drawn);
            }
        }

        private Bitmap CreateTintedImage(Color colour)
        {
            // Works on a copy so the assigned Image is never altered.
            Bitmap drawn = new Bitmap(image);
            for (int x = 0; x < drawn.Width; x++)
            {
                for (int y = 0; y < drawn.Height; y++)
                {
                    Color pixel = drawn.GetPixel(x, y);
                    // Keeps the pixel's alpha and takes red, green and blue from the tint; with a
                    // blue tint, a pixel of alpha 128 becomes (128, 0, 0, 255). Per-pixel access
                    // is slow, which is why the results are cached.
                    drawn.SetPixel(x, y, Color.FromArgb(pixel.A, colour));
                }
            }

            return drawn;
        }

        private void DrawImage(Graphics graphics, Image image)
        {
            // Centres the image: in a 30x30 icon, a 16x16 image is drawn at (7, 7); a larger image
            // gets negative offsets and is cropped evenly.
            graphics.DrawImage(image,
                (icon.Width - image.Width) / 2, (icon.Height - image.Height) / 2);
        }

        private void SideMenuItem_Resize(object sender, EventArgs e)
        {
            // Keeps the icon square at the control's height; a 40-pixel-high item gets a
            // 40-pixel-wide icon, and the docked caption takes what remains.
            icon.Width = icon.Height;
        }

        private void OnChildMouseEnter(object sender, EventArgs e)
        {
            // Raises the event on the control itself, so its handlers fire even though the pointer
            // is over a child.
            this.OnMouseEnter(e);
        }

        private void OnChildClick(object sender, EventArgs e)
        {
            // Forwards a click on either child as the control's Click, which is its default event.
            this.OnClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the tooltip, so disposing it releases the tooltip too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.icon = new System.Windows.Forms.PictureBox();
            this.caption = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();
            // 
            // icon
            // 
            this.icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.icon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.icon.Dock = System.Windows.Forms.DockStyle.Left;
            this.icon.Location = new System.Drawing.Point(0, 0);
            this.icon.Name = "icon";
            this.icon.Size = new System.Drawing.Size(30, 30);
            this.icon.TabIndex = 0;
            this.icon.TabStop = false;
            this.icon.Click += new System.EventHandler(this.OnChildClick);
            this.icon.Paint += new System.Windows.Forms.PaintEventHandler(this.icon_Paint);
            this.icon.MouseEnter += new System.EventHandler(this.OnChildMouseEnter);
            // 
            // caption
            // 
            this.caption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.caption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.caption.Location = new System.Drawing.Point(30, 0);
            this.caption.Name = "caption";
            this.caption.Size = new System.Drawing.Size(120, 30);
            this.caption.TabIndex = 1;
            this.caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.caption.Click += new System.EventHandler(this.OnChildClick);
            this.caption.MouseEnter += new System.EventHandler(this.OnChildMouseEnter);
            // 
            // SideMenuItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.caption);
            this.Controls.Add(this.icon);
            this.Name = "SideMenuItem";
            this.Size = new System.Drawing.Size(150, 30);
            this.Load += new System.EventHandler(this.SideMenuItem_Load);
            this.Resize += new System.EventHandler(this.SideMenuItem_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
