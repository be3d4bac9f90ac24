/*
 * Checks belbeTroRollingLabelText by pumping window messages on the test thread while it rotates:
 * the shown text moves, the interval and text can change mid-roll, every change happens on the
 * label's own thread, and the old text returns afterwards.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using belbeTro.RollingLabelText.Helper;
using Xunit;

namespace belbeTro.Tests
{
    public class RollingLabelTextTests
    {
        [Fact]
        public void RotateRollsTheTextOnTheLabelsThreadAndPutsTheOldTextBack()
        {
            belbeTroRollingLabelText label = new belbeTroRollingLabelText();
            label.Width = 100;
            label.Text = "old";
            // Creates the handle on the test thread, the thread every text change is later
            // required to come from.
            label.CreateControl();
            label.TextToRoll = "belbeTro logIQKey - encrypt your files and directories with a password";
            // One full cycle; since rolling wraps, any shown slice lies within two cycles joined.
            string rolled = label.TextToRoll + label.RollDelimiter;
            List<Thread> threads = new List<Thread>();
            label.TextChanged += (sender, e) => threads.Add(Thread.CurrentThread);

            label.Rotate = true;
            string first = Roll(label, 1500);
            // A shorter interval within a further half second must move the text away from the
            // first snapshot.
            label.RollTextInterval = 50;
            string second = Roll(label, 500);
            // Changing the text mid-roll must take effect; the test expects only 'x' and spaces
            // afterwards.
            label.TextToRoll = "x";
            string third = Roll(label, 500);
            // Stopping puts back the Text from before rotation but keeps the new TextToRoll.
            label.Rotate = false;

            Assert.Contains(first, rolled + rolled);
            Assert.Contains(second, rolled + rolled);
            Assert.NotEqual(first, second);
            Assert.Matches("^[x ]+$", third);
            Assert.All(threads, thread => Assert.Equal(Thread.CurrentThread, thread));
            Assert.Equal("old", label.Text);
            Assert.Equal("x", label.TextToRoll);
        }

        /// <summary>
        /// Pumps messages with DoEvents for the given time so the label's pending updates run on
        /// this thread, then returns what it shows.
        /// </summary>
        private static string Roll(Control label, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return label.Text;
        }
    }
}
