using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;

namespace WinFormsExample
{
    /// <summary>
    /// One form with the library's three Windows Forms controls: a lane countdown in its red
    /// phase, a video output's boxes and a key binding.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var countdown = new CountdownPanel { Location = new Point(10, 10), Title = "Lane 1", TR = 250, TG = 120 };
            countdown.Signal = 1;
            var output = new VideoOutputTest { Location = new Point(10, 120), Title = "HDMI 1" };
            var mapping = new KeyMapping { Location = new Point(10, 150), Text = "Start", ActionMapping = "START", KeyDefault = Keys.Space };

            var form = new Form { Text = "ControlLibrary", ClientSize = new Size(240, 185) };
            form.Controls.AddRange(new Control[] { countdown, output, mapping });
            Application.Run(form);
        }
    }
}
