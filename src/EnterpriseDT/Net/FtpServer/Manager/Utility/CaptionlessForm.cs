/*
 * Windows Forms window that removes the native caption through CreateParams and lays out a title
 * panel of minimize, maximize and close ControlButtons docked to the right.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
    public class CaptionlessForm : Form
    {
        public static int WS_BORDER = 0x00800000;
        public static int WS_DLGFRAME = 0x00400000;
        /// <summary>
        /// Both bits together make up the caption style, so clearing this mask drops the title bar.
        /// </summary>
        public static int WS_CAPTION = WS_BORDER | WS_DLGFRAME;

        private System.ComponentModel.IContainer components;
        private Panel titlePanel;
        private ControlButton minimize;
        private ControlButton maximize;
        private ControlButton close;

        public CaptionlessForm()
        {
            // Required by a Designer
            this.InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Edits the params the base form derives from its properties, so the other style
                // bits stay as set.
                cp.Style &= ~CaptionlessForm.WS_CAPTION; // Turn off WS_CAPTION
                cp.ExStyle |= 0x00000001; // WS_EX_DLGMODALFRAME
                cp.ClassStyle |= 0x00000040; // CS_CLASSDC
                return cp;
            }
        }

        // Clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            // Disposing is false on finalizer calls, when managed components must not be touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        // Required method for Designer support - do not modify
        // the contents of this method with the code editor
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaptionlessForm));
            this.titlePanel = new System.Windows.Forms.Panel();
            this.minimize = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
            this.maximize = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
            this.close = new EnterpriseDT.Net.FtpServer.Manager.Utility.ControlButton();
            this.titlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titlePanel
            // 
            this.titlePanel.Controls.Add(this.minimize);
            this.titlePanel.Controls.Add(this.maximize);
            this.titlePanel.Controls.Add(this.close);
            this.titlePanel.Location = new System.Drawing.Point(0, 111);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(200, 100);
            this.titlePanel.TabIndex = 0;
            // 
            // minimize
            // 
            this.minimize.BackColor = System.Drawing.Color.Silver;
            this.minimize.BackColorSelected = System.Drawing.Color.White;
            this.minimize.BackColorUnselected = System.Drawing.Color.Transparent;
            this.minimize.Dock = System.Windows.Forms.DockStyle.Right;
            this.minimize.ForeColorSelected = System.Drawing.Color.Black;
            this.minimize.ForeColorUnselected = System.Drawing.Color.Black;
            this.minimize.Image = ((System.Drawing.Image)(resources.GetObject("minimize.Image")));
            this.minimize.Location = new System.Drawing.Point(65, 0);
            this.minimize.Name = "minimize";
            this.minimize.Size = new System.Drawing.Size(45, 100);
            this.minimize.TabIndex = 4;
            // 
            // maximize
            // 
            this.maximize.BackColor = System.Drawing.Color.Silver;
            this.maximize.BackColorSelected = System.Drawing.Color.White;
            this.maximize.BackColorUnselected = System.Drawing.Color.Transparent;
            this.maximize.Dock = System.Windows.Forms.DockStyle.Right;
            this.maximize.ForeColorSelected = System.Drawing.Color.Black;
            this.maximize.ForeColorUnselected = System.Drawing.Color.Black;
            this.maximize.Image = ((System.Drawing.Image)(resources.GetObject("maximize.Image")));
            this.maximize.Location = new System.Drawing.Point(110, 0);
            this.maximize.Name = "maximize";
            this.maximize.Size = new System.Drawing.Size(45, 100);
            this.maximize.TabIndex = 3;
            // 
            // close
            // 
            this.close.BackColor = System.Drawing.Color.Silver;
            this.close.BackColorSelected = System.Drawing.Color.Red;
            this.close.BackColorUnselected = System.Drawing.Color.Transparent;
            this.close.Dock = System.Windows.Forms.DockStyle.Right;
            this.close.ForeColorSelected = System.Drawing.Color.White;
            this.close.ForeColorUnselected = System.Drawing.Color.Black;
            this.close.Image = ((System.Drawing.Image)(resources.GetObject("close.Image")));
            this.close.Location = new System.Drawing.Point(155, 0);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(45, 100);
            this.close.TabIndex = 2;
            // 
            // FramelessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 252);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FramelessForm";
            this.Text = "FramelessForm";
            this.titlePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
