using System;
using System.Drawing;
using System.Windows.Forms;

namespace TG_Hat {
    /// <summary>
    /// Lengths are given at 96 DPI and turned into pixels at the DPI of the control's screen.
    /// </summary>
    public static class GSTgraph {
        private static float dpi(Control ctrl) {
            using (Graphics g = ctrl.CreateGraphics()) {
                return g.DpiX;
            }
        }

        public static int cp(Control ctrl, int px) {
            return (int)Math.Round(px * dpi(ctrl) / 96f);
        }

        public static int cpTo96(Control ctrl, int px) {
            return (int)Math.Round(px * 96f / dpi(ctrl));
        }

        public static Image Resize48pxImageDpiDependent(Control ctrl, Image img) {
            int px = cp(ctrl, 48);
            return new Bitmap(img, px, px);
        }
    }
}
