using System.Threading;
using belbeTro.RollingLabelText.Helper;
using Xunit;

namespace belbeTro.Tests
{
    public class RollingLabelTextTests
    {
        [Fact]
        public void RotateRollsTheTextAndPutsTheOldTextBack()
        {
            belbeTroRollingLabelText label = new belbeTroRollingLabelText();
            label.Width = 100;
            label.Text = "old";
            label.CreateControl();
            label.TextToRoll = "belbeTro logIQKey";
            string rolled = label.TextToRoll + label.RollDelimiter;

            label.Rotate = true;
            Thread.Sleep(500);
            string first = label.Text;
            Thread.Sleep(500);
            string second = label.Text;
            label.Rotate = false;

            Assert.NotEqual(first, second);
            Assert.Contains(first, rolled + rolled);
            Assert.Contains(second, rolled + rolled);
            Assert.Equal("old", label.Text);
            Assert.Equal("belbeTro logIQKey", label.TextToRoll);
        }
    }
}
