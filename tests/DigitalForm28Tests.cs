/*
 * Each test opens DigitalForm28, raises the private interactivityLevel through reflection, then
 * sets a control property or pumps the message loop, and checks the result. Most checks compare
 * Snapshot strings taken before and after. Open writes the level before Show, so the load runs at
 * the level passed in. Tests that open at 0 and only then call SetLevel keep level 100 for the
 * step under test alone. The scheduled-load test stops the private dynamicTimer first, so timer
 * ticks cannot be mistaken for the load change.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The forms share one UI thread's message loop, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrototypeApplication.Tests
{
    /// <summary>
    /// Drives the main window through its real controls and events under Xvfb. Where a chance
    /// decides, interactivityLevel is raised to 100, at which every chance in the form is certain.
    /// </summary>
    public class DigitalForm28Tests
    {
        [Fact]
        public void OpensWithTitleAndARefilledList()
        {
            // Built directly rather than through Open, so interactivityLevel keeps whatever value
            // the form gives itself.
            using (var form = new DigitalForm28())
            {
                form.Show();
                Assert.Equal("DigitalForm28 - Prototype Interface", form.Text);
                ListBox list = (ListBox)form.Controls["listbox3"];
                // InRange is inclusive, so three to six entries all pass.
                Assert.InRange(list.Items.Count, 3, 6);
                AssertNumbered(list);
            }
        }

        [Theory]
        [InlineData("checkbox2")]
        [InlineData("checkbox5")]
        [InlineData("checkbox11")]
        [InlineData("radiobutton9")]
        public void CheckedChangeMovesEveryControlInsideTheClientArea(string name)
        {
            using (var form = Open(0))
            {
                SetLevel(form, 100);
                var checkBox = form.Controls[name] as CheckBox;
                // The as-cast yields null for radiobutton9, which sends that case to the
                // RadioButton cast; a name matching no control would fail there with a
                // NullReferenceException.
                if (checkBox != null)
                {
                    checkBox.Checked = true;
                }
                else
                {
                    ((RadioButton)form.Controls[name]).Checked = true;
                }
                foreach (Control ctrl in form.Controls)
                {
                    // Math.Max keeps the upper bound from going negative for a control wider than
                    // the client area: width 300 in a 250-wide area gives the range 0..0, so Left
                    // must be exactly 0.
                    Assert.InRange(ctrl.Left, 0, Math.Max(0, form.ClientSize.Width - ctrl.Width));
                    Assert.InRange(ctrl.Top, 0, Math.Max(0, form.ClientSize.Height - ctrl.Height));
                }
            }
        }

        [Fact]
        public void SelectingAnEntryRefillsTheList()
        {
            using (var form = Open(0))
            {
                ListBox list = (ListBox)form.Controls["listbox3"];
                // ToArray copies the entries now, because Items is live and would otherwise show
                // the refilled contents.
                object[] before = list.Items.Cast<object>().ToArray();
                SetLevel(form, 100);
                list.SelectedIndex = 0;
                // Sequences are compared entry by entry, so a refill that happens to produce
                // identical entries fails this test.
                Assert.NotEqual(before, list.Items.Cast<object>());
                AssertNumbered(list);
            }
        }

        [Fact]
        public void TypingRecoloursTheTextBoxAndEnteringWritesAConfigurationText()
        {
            using (var form = Open(0))
            {
                SetLevel(form, 100);
                TextBox box = (TextBox)form.Controls["textbox7"];
                box.Text = "typed";
                Color color = box.BackColor;
                // Each of the red, green and blue channels must fall between 100 and 199
                // inclusive.
                Assert.All(new[] { color.R, color.G, color.B }, channel => Assert.InRange(channel, (byte)100, (byte)199));
                box.Text = "";
                box.Focus();
                // Expects two capitalised words separated by a single space, such as "Quick
                // Setup".
                Assert.Matches("^[A-Z][a-z]+ [A-Z][a-z]+$", box.Text);
            }
        }

        [Fact]
        public void TimerTickChangesTheForm()
        {
            using (var form = Open(0))
            {
                // Taken while the level is still 0, so any later difference comes from ticks at
                // level 100.
                string before = Snapshot(form);
                SetLevel(form, 100);
                // PumpUntil returns on the first change or after 7 seconds, so the assert below
                // tells which of the two happened.
                PumpUntil(() => Snapshot(form) != before, 7);
                Assert.NotEqual(before, Snapshot(form));
            }
        }

        [Fact]
        public void ScheduledLoadChangeFiresOnceAfterOneToThreeSeconds()
        {
            using (var form = Open(100))
            {
                ((Timer)typeof(DigitalForm28).GetField("dynamicTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Stop();
                string loaded = Snapshot(form);
                // Time is counted from here, after Open has already pumped once, so the 0.9 to 3.5
                // second range leaves slack around the one-to-three-second window.
                TimeSpan changedAt = PumpUntil(() => Snapshot(form) != loaded, 5);
                Assert.InRange(changedAt.TotalSeconds, 0.9, 3.5);
                string changed = Snapshot(form);
                // A second change within 3.5 seconds would make the next assert fail; normally
                // PumpUntil simply runs out of time here.
                PumpUntil(() => Snapshot(form) != changed, 3.5);
                Assert.Equal(changed, Snapshot(form));
            }
        }

        private static DigitalForm28 Open(int interactivityLevel)
        {
            var form = new DigitalForm28();
            SetLevel(form, interactivityLevel);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void SetLevel(DigitalForm28 form, int interactivityLevel)
        {
            // GetField returns null if no such private instance field exists, and SetValue then
            // throws a NullReferenceException.
            typeof(DigitalForm28).GetField("interactivityLevel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, interactivityLevel);
        }

        private static void AssertNumbered(ListBox list)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Numbers are 1-based by position, so the entry at index 0 must end with " #1".
                Assert.EndsWith(" #" + (i + 1), list.Items[i].ToString());
            }
        }

        /// <summary>
        /// What the user sees: each control's bounds, colours and text, and the list's entries.
        /// </summary>
        private static string Snapshot(Form form)
        {
            var state = new StringBuilder();
            foreach (Control ctrl in form.Controls)
            {
                // Bounds, both colours and text all go into one line per control, so a move,
                // recolour or retitle changes the snapshot.
                state.AppendLine(ctrl.Name + " " + ctrl.Bounds + " " + ctrl.BackColor + " " + ctrl.ForeColor + " " + ctrl.Text);
            }
            foreach (object item in ((ListBox)form.Controls["listbox3"]).Items)
            {
                state.AppendLine(item.ToString());
            }
            return state.ToString();
        }

        private static TimeSpan PumpUntil(Func<bool> done, double seconds)
        {
            // The condition is checked before each pump, so an already-true condition returns at
            // once with near-zero elapsed time.
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                // The 20 ms sleep lets timer intervals elapse between pumps without busy-waiting.
                System.Threading.Thread.Sleep(20);
            }
            // Elapsed time comes back whether or not the condition was met, so callers must check
            // the state again themselves.
            return clock.Elapsed;
        }
    }
}
