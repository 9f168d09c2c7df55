/*
 * Shows a signal state on three lamps and counts down the time left in a pure red or green phase.
 * Setting Signal to a new value runs UpdateDisplay, which reads TR or TG, so set those first; the
 * timer then rewrites the remaining seconds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class CountdownPanel : UserControl
    {
        int r, g, signal;
        long deadline;

        public CountdownPanel()
        {
            InitializeComponent();
        }

        public int TR   { set { r = value; } }
        public int TG   { set { g = value; } }

        public int Signal
        {
            set { if (signal != value) { signal = value; UpdateDisplay(); } }
        }

        public string Title
        {
            set { title.Text = value; }
        }

        private void UpdateDisplay()
        {
            redSignal.On    = (signal & 1) != 0;
            yellowSignal.On = (signal & 2) != 0;
            greenSignal.On  = (signal & 4) != 0;
            if (signal == 1)
            {
                display.ForeColor = Color.Red;
                display.Text      = (r / 10).ToString();
                // For r = 50 the text starts at 5 and the deadline lies (50 + 10) * 100 = 6000 ms
                // ahead.
                deadline          = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond + (r + 10) * 100;
            }
            else if (signal == 4)
            {
                display.ForeColor = Color.Green;
                display.Text      = (g / 10).ToString();
                deadline          = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond + (g + 10) * 100;
            }
            else
            {
                display.ForeColor = Color.Black;
                display.Text      = "---";
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Any other signal, including combinations such as 3, keeps the "---" text.
            if (signal == 1 || signal == 4)
            {
                long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                // Once the deadline passes, the last shown value stays.
                if (deadline >= now) display.Text = ((deadline - now) / 1000L).ToString();
            }
        }
    }
}
