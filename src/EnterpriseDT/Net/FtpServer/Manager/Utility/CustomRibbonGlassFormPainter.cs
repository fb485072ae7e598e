/*
 * Adjusts non-client hit testing for a glass ribbon form. DWM gets the message first, and the base
 * window procedure handles it when DWM returns 0. Caption-button hits on Windows 7 are trimmed to
 * the button height. Client, caption and system-menu results then go through resize detection.
 * Client hits inside the caption band are remapped to caption or icon codes.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.Utility
{
    using DevExpress.Skins;
    using DevExpress.Skins.XtraForm;
    using DevExpress.Utils.Drawing.Helpers;
    using DevExpress.XtraBars.Ribbon;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CustomRibbonGlassFormPainter : RibbonGlassFormPainter
    {
        public CustomRibbonGlassFormPainter(DevExpress.XtraBars.Ribbon.RibbonForm form, DevExpress.Skins.ISkinProvider provider) : base(form, provider)
        {
        }

        /// <summary>
        /// In 64-bit processes this masks off the upper 32 bits. In 32-bit processes it returns the
        /// value directly.
        /// </summary>
        private int GetLowInt32(IntPtr value)
        {
            if (IntPtr.Size != 8)
            {
                return value.ToInt32();
            }
            return (int) (value.ToInt64() & 0xffffffffL);
        }

        private bool IsCaptionButtonHit(ref Message msg)
        {
            int hitTest = this.GetLowInt32(msg.Result);
            // Standard WM_NCHITTEST codes: close (20), maximize (9) and minimize (8).
            return ((hitTest == 20) || (hitTest == 9)) || (hitTest == 8);
        }

        protected override void NCHitTest(ref Message msg)
        {
            NativeVista.CallDwmBase(ref msg);
            if (this.GetLowInt32(msg.Result) == 0)
            {
                base.DoBaseWndProc(ref msg);
            }
            // new Point(int) takes x from the low word of LParam and y from the high word.
            Point point = base.PointToFormBoundsCore(new Point(this.GetLowInt32(msg.LParam)));
            if (this.IsCaptionButtonHit(ref msg))
            {
                if (!this.IsWindows8OrNewer() && NativeVista.IsWindows7)
                {
                    // Points below the button height become caption (2). When the window is
                    // maximized with a negative top, the height grows by that overhang: a Top of
                    // -8 turns a height of 21 into 29.
                    int height = SystemInformation.CaptionButtonSize.Height;
                    if (((Form) base.RibbonForm).WindowState == FormWindowState.Maximized)
                    {
                        Rectangle bounds = ((Control) base.RibbonForm).Bounds;
                        if (bounds.Top < 0)
                        {
                            height -= ((Control) base.RibbonForm).Bounds.Top;
                        }
                    }
                    if (point.Y >= height)
                    {
                        msg.Result = new IntPtr(2);
                    }
                }
            }
            else if (this.CheckOffice2010HeaderPanel(ref msg))
            {
                // A true result from the header panel check ends processing and keeps msg.Result
                // as it is.
                return;
            }
            int hitTest = this.GetLowInt32(msg.Result);
            // Caption (2) and system menu (3) results continue only when the ribbon may be
            // displayed. Client (1) always continues.
            if ((hitTest == 2) || (hitTest == 3))
            {
                if (!base.IsAllowDisplayRibbon)
                {
                    return;
                }
            }
            else if (hitTest != 1)
            {
                return;
            }
            msg.Result = new IntPtr(base.WMNCHitTestResize(point, this.GetLowInt32(msg.Result)));
            // Once resize detection leaves a client result, the band from the caption top to the
            // caption client bottom is checked. Points over the icon there become 5, and other
            // points become caption (2).
            if (this.GetLowInt32(msg.Result) == 1)
            {
                point = base.PointToFormBounds(msg.LParam);
                if (base.ViewInfo != null)
                {
                    Rectangle clientBounds = base.ViewInfo.Caption.ClientBounds;
                    clientBounds.Y = base.ViewInfo.Caption.Bounds.Y;
                    clientBounds.Height = base.ViewInfo.Caption.ClientBounds.Bottom - clientBounds.Y;
                    if (clientBounds.Contains(point))
                    {
                        if (base.IconBounds.Contains(point))
                        {
                            msg.Result = new IntPtr(5);
                        }
                        else
                        {
                            msg.Result = new IntPtr(2);
                        }
                    }
                }
            }
        }

        private bool IsWindows8OrNewer()
        {
            // Requires an NT platform and a version of at least 6.2 with build 0x23f0.
            return ((PlatformID.Win32NT == Environment.OSVersion.Platform) && (Environment.OSVersion.Version >= new Version(6, 2, 0x23f0, 0)));
        }
    }

}
