using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ControlLibrary.Tests
{
    public class WindowsFormsControlsTests
    {
        static T Child<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; the index throws when no control has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static bool[] Lamps(CountdownPanel panel)
        {
            return new[]
            {
                Child<TrafficSignal>(panel, "redSignal").On,
                Child<TrafficSignal>(panel, "yellowSignal").On,
                Child<TrafficSignal>(panel, "greenSignal").On,
            };
        }

        [Fact]
        public void CountdownPanelShowsTheRedPhaseAndCountsItDown()
        {
            using (var form = new Form())
            {
                var panel = new CountdownPanel { Title = "Lane 1", TR = 250, TG = 120 };
                form.Controls.Add(panel);
                form.Show();
                panel.Signal = 1;

                var display = Child<Label>(panel, "display");
                Assert.Equal("Lane 1", Child<TextBox>(panel, "title").Text);
                // Count values show divided by ten: TR 250 shows as 25, and TG 120 shows as 12
                // below.
                Assert.Equal("25", display.Text);
                Assert.Equal(Color.Red, display.ForeColor);
                Assert.Equal(new[] { true, false, false }, Lamps(panel));

                // The form's timer refreshes the count as the deadline, 26 s away, comes nearer.
                var watch = Stopwatch.StartNew();
                // Waits at most 5 s. DoEvents lets the timer's ticks run on this thread; otherwise
                // the next assertion fails.
                while (display.Text == "25" && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                }
                Assert.Equal("24", display.Text);
            }
        }

        [Fact]
        public void CountdownPanelShowsGreenFromTGAndNoCountForOtherMasks()
        {
            var panel = new CountdownPanel { TR = 250, TG = 120 };
            var display = Child<Label>(panel, "display");

            // Signal 4 is the green phase, counted from TG.
            panel.Signal = 4;
            Assert.Equal("12", display.Text);
            Assert.Equal(Color.Green, display.ForeColor);
            Assert.Equal(new[] { false, false, true }, Lamps(panel));

            // Signal is a bit mask: 3 lights both red and yellow and shows no count.
            panel.Signal = 3;
            Assert.Equal("---", display.Text);
            Assert.Equal(Color.Black, display.ForeColor);
            Assert.Equal(new[] { true, true, false }, Lamps(panel));
        }

        [Fact]
        public void VideoOutputPresentCountsOnlyWhileActive()
        {
            var output = new VideoOutputTest();
            var active = Child<CheckBox>(output, "checkBoxActive");
            var present = Child<CheckBox>(output, "checkBoxPresent");
            // Present stays disabled until Active is checked.
            Assert.False(present.Enabled);

            active.Checked = true;
            Assert.True(present.Enabled);
            present.Checked = true;
            Assert.True(output.Active);
            Assert.True(output.Present);

            active.Checked = false;
            Assert.False(present.Enabled);
            // The box stays checked, yet Present reads false while Active is off.
            Assert.True(present.Checked);
            Assert.False(output.Present);
        }

        [Fact]
        public void KeyMappingRebindsToThePressedKey()
        {
            var mapping = new KeyMapping { KeyDefault = Keys.F1 };
            var box = Child<TextBox>(mapping, "textBox1");
            Assert.False(mapping.isKeyChanged());

            var args = new KeyEventArgs(Keys.F5);
            // OnKeyDown is protected, so reflection imitates a key press without a window.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { args });
            Assert.Equal(Keys.F5, mapping.Key);
            Assert.Equal("F5", mapping.KeyString);
            Assert.Equal("F5", box.Text);
            // Suppressed, so the key does not also type into the box.
            Assert.True(args.SuppressKeyPress);
            Assert.True(mapping.isKeyChanged());

            mapping.resetKeyChanged();
            Assert.False(mapping.isKeyChanged());

            // Restoring the default counts as a change when the key differed.
            mapping.setDefaultKey();
            Assert.Equal(Keys.F1, mapping.Key);
            Assert.True(mapping.isKeyChanged());

            // Restoring a key that already is the default leaves nothing changed.
            mapping.setDefaultKey();
            Assert.False(mapping.isKeyChanged());
        }
    }
}
