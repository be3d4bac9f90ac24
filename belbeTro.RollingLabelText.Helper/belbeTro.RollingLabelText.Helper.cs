using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.ComponentModel;
using System.Drawing;

namespace belbeTro.RollingLabelText.Helper
{
    /// <summary>
    /// A label that scrolls TextToRoll by one character per timer tick while Rotate is true,
    /// showing only what fits in the label's width less 10 pixels.
    /// </summary>
    public class belbeTroRollingLabelText : Label
    {
        private int _RollTextInterval = 113;
        private bool _RightToLeft = true;
        private bool _Rotate;
        private string _TextToRoll = "";

        private int BeginIndex;
        private int EndIndex;
        private int NoOfCharsToShow;
        private bool oldAutoSize = true;
        private string oldText = "";
        private string _RollDelimiter = "      ";

        private System.Timers.Timer timer;

        public belbeTroRollingLabelText()
        {
            timer = new System.Timers.Timer(_RollTextInterval);
            // With the label as SynchronizingObject, Elapsed is invoked on the label's own thread,
            // so timer_Elapsed may set Text directly.
            timer.SynchronizingObject = this;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
        }

        [System.ComponentModel.DefaultValueAttribute("      ")]
        public string RollDelimiter
        {
            get { return _RollDelimiter; }
            set { _RollDelimiter = value; }
        }

        [System.ComponentModel.DefaultValueAttribute(113)]
        public int RollTextInterval
        {
            get { return _RollTextInterval; }
            set
            {
                _RollTextInterval = value;
                if (timer != null)
                {
                    timer.Dispose();
                }
                // The old timer is disposed and a new one wired the same way; Enabled copies
                // _Rotate, so changing the interval neither starts nor stops rolling.
                timer = new System.Timers.Timer(_RollTextInterval);
                timer.SynchronizingObject = this;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                timer.Enabled = _Rotate;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool RollTextRightToLeft
        {
            get { return _RightToLeft; }
            set
            {
                _RightToLeft = value;
                if (value == false)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    this.RightToLeft = RightToLeft.No;
                }
            }
        }

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Rotate
        {
            get { return _Rotate; }
            set
            {
                _Rotate = value;

                if (_Rotate == false)
                {
                    this.Text = oldText;
                    this.AutoSize = oldAutoSize;
                    timer.Stop();
                }
                else
                {
                    // Text and AutoSize are kept so that Rotate = false puts them back; AutoSize
                    // is off so each tick's shorter text does not resize the label.
                    oldAutoSize = this.AutoSize;
                    oldText = this.Text;

                    this.AutoSize = false;
                    timer.Start();
                }
            }
        }

        [System.ComponentModel.DefaultValueAttribute("belbeTro Software - made by John Doe")]
        public string TextToRoll
        {
            //This removes the delimiter placed at the end of the text

            //The delimiter must be placed at the end of the text, because it can be changed by the user 
            //and without it we will not know how many chars should be deleted in order to display the EXACT TEXT IN LABEL
            get
            {
                if (_TextToRoll.EndsWith(_RollDelimiter))
                {

                    return _TextToRoll.Remove(_TextToRoll.Length - _RollDelimiter.Length, _RollDelimiter.Length);
                }
                else
                {
                    return _TextToRoll;
                }
            }
            // The delimiter is appended once, giving a gap before the text repeats; e.g. "abc"
            // with six spaces is 9 chars, BeginIndex 0 and EndIndex 8.
            set { _TextToRoll = value + _RollDelimiter; BeginIndex = 0; EndIndex = _TextToRoll.Length-1; }
        }

        //Measures the width that the given chars occupy when drawn with the given font
        private float FindWidthOfChar(string TheChars, Font TheFont)
        {
            // Needs the control's handle; a Graphics is created and disposed on every call, once
            // per char added during a tick.
            float TheWidthOfChars = 0;
            Graphics oDraw = CreateGraphics();
            TheWidthOfChars = oDraw.MeasureString(TheChars, TheFont).Width;
            oDraw.Dispose();

            return TheWidthOfChars;
        }

        /// <summary>
        /// _TextToRoll must be non-empty here. Builds the visible window starting at BeginIndex or
        /// ending at EndIndex, wrapping over the text's end, then moves that index by one.
        /// </summary>
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Thread.BeginCriticalRegion();
            Char TheNext;

            string ChopString = "";

            //Right to Left
            if (_RightToLeft)
            {
                TheNext = _TextToRoll[BeginIndex];
                ChopString = TheNext.ToString();

                NoOfCharsToShow = 1;

                do
                {
                    // NoOfCharsToShow goes negative so the index restarts at 0; e.g. length 9,
                    // BeginIndex 7: offset 1 reads index 8, offset 2 becomes -7 and reads index 0.
                    if (BeginIndex + NoOfCharsToShow >= _TextToRoll.Length)//wraps around to the beginning of the text
                    {
                        NoOfCharsToShow -= _TextToRoll.Length;
                    }

                    ChopString += _TextToRoll[BeginIndex + NoOfCharsToShow];
                    NoOfCharsToShow += 1;
                }
                while (FindWidthOfChar(ChopString, this.Font) < this.Width - 10);

                // The loop stops on the first string at least Width - 10 wide, so the char that
                // crossed the limit is dropped.
                NoOfCharsToShow -= 1;
                ChopString = ChopString.Remove(ChopString.Length - 1, 1);//removes the last char from ChopString, it will make the string that will be placed in Label

                BeginIndex += 1;

                if (BeginIndex > _TextToRoll.Length - 1)//if the index has reached the lenght of text,
                {//starts from the begining of 'string'
                    BeginIndex = 0;
                }
            }

            //Left to Right
            else
            {

                TheNext = _TextToRoll[EndIndex];
                ChopString = TheNext.ToString();

                NoOfCharsToShow = 1;

                do
                {
                    // Mirror of the wrap above: NoOfCharsToShow goes negative so EndIndex -
                    // NoOfCharsToShow reads from the text's end again.
                    if (EndIndex - NoOfCharsToShow < 0)//wraps around to the end of the text
                    {
                        NoOfCharsToShow -= _TextToRoll.Length;
                    }
                    ChopString = (_TextToRoll[EndIndex - NoOfCharsToShow]) + ChopString;

                    NoOfCharsToShow += 1;

                }
                while (FindWidthOfChar(ChopString, this.Font) < this.Width - 10);

                NoOfCharsToShow -= 1;

                // Here the char that crossed the width limit was added at the front.
                ChopString = ChopString.Remove(0, 1); //removes the first char from ChopString

                EndIndex -= 1;

                if (EndIndex < 0)//if the index has reached negative 'field
                {
                    EndIndex = _TextToRoll.Length - 1; //starts from the end of 'string'
                }
            }

            this.Text = ChopString;
            Thread.EndCriticalRegion();
        }
    }
}
