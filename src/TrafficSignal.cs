using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ControlLibrary
{
    /// <summary>
    /// A round signal lamp: filled with its ForeColor while On, with a dark shade of it while off.
    /// </summary>
    public class TrafficSignal : Control
    {
        bool on;

        public TrafficSignal()
        {
            // A plain Control refuses a Transparent BackColor unless it says it supports one.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        public bool On
        {
            get { return on; }
            set { if (on != value) { on = value; Invalidate(); } }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color c = ForeColor;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush brush = new SolidBrush(on ? c : Color.FromArgb(c.R / 4, c.G / 4, c.B / 4)))
            {
                e.Graphics.FillEllipse(brush, 1, 1, Width - 3, Height - 3);
            }
        }
    }
}
