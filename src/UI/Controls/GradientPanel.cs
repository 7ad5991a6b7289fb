using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Melretro.Newsfeed.Plugins.UI.Controls
{
    /// <summary>
    /// A panel filled with BackColor, or with a top-to-bottom BackColor to BackColor2 gradient,
    /// and framed by a 1-pixel BorderColor line; callers keep Padding(1) so children leave the
    /// frame visible. The fill is painted as the background, so transparent children show it.
    /// </summary>
    internal class GradientPanel : Panel
    {
        private Color _backColor2 = Color.White;
        private Color _borderColor = Color.Black;
        private GradientPanelFillStyle _fillStyle = GradientPanelFillStyle.Solid;

        public GradientPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; Invalidate(true); }
        }

        /// <summary>
        /// Set at run time for hot-tracking, so a change repaints at once.
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(true); }
        }

        public GradientPanelFillStyle FillStyle
        {
            get { return _fillStyle; }
            set { _fillStyle = value; Invalidate(true); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            if (_fillStyle == GradientPanelFillStyle.Gradient)
            {
                using (Brush brush = new LinearGradientBrush(bounds, BackColor, _backColor2, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(brush, bounds);
            }
            else
            {
                using (Brush brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, bounds);
            }

            using (Pen pen = new Pen(_borderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
        }
    }
}
