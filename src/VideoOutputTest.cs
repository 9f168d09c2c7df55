/*
 * Pairs an active checkbox with a presence checkbox that can be changed only while the active one
 * is ticked.
 */
using System;
using System.Windows.Forms;

namespace ControlLibrary
{
    public partial class VideoOutputTest : UserControl
    {
        public VideoOutputTest()
        {
            InitializeComponent();
        }

        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxPresent.Enabled = checkBoxActive.Checked;
        }

        public string Title    { set { checkBoxActive.Text  = value; } }
        public bool   Active   { get { return checkBoxActive.Checked; } }
        /// <summary>
        /// Reads false whenever inactive, even if the presence box stays ticked.
        /// </summary>
        public bool   Present  { get { return checkBoxActive.Checked && checkBoxPresent.Checked; } }
    }
}
