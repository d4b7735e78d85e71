/*
 * Draws a bordered progress bar on a tool strip. Each setter stores its value and invalidates the
 * item, and OnPaint works out the filled part from Minimum, Maximum and Value. In marquee mode it
 * instead uses a position that the timer moves on each tick. The timer runs only while Marquee is
 * true and is disposed with the item.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A status-bar progress bar (battery, signal, task progress) drawn in ForeColorCritical at or
    /// below CriticalValue and in ForeColorNonCritical above it. Marquee shows a running block
    /// instead of the value.
    /// </summary>
    public class ToolStripCogProgressBar : ToolStripItem
    {
        #region Fields

        private int mMinimum;
        private int mMaximum = 100;
        private int mValue;
        private int mCriticalValue;
        private Color mForeColorCritical = Color.Red;
        private Color mForeColorNonCritical = Color.LimeGreen;
        private bool mMarquee;
        private int mMarqueePosition;
        private readonly Timer timerMarquee = new Timer();

        #endregion

        public ToolStripCogProgressBar()
        {
            timerMarquee.Interval = 100;
            timerMarquee.Tick += new EventHandler(timerMarquee_Tick);
        }

        #region Properties

        public int Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; Invalidate(); }
        }

        /// <summary>The value, kept within Minimum..Maximum.</summary>
        public int Value
        {
            get { return mValue; }
            set
            {
                // Clamps to Minimum..Maximum, e.g. with 0..100 a value of 150 becomes 100 and -5
                // becomes 0; if Maximum is below Minimum, the upper bound becomes Minimum.
                mValue = Math.Min(Math.Max(value, mMinimum), Math.Max(mMinimum, mMaximum));
                Invalidate();
            }
        }

        /// <summary>At or below this value the bar is drawn in ForeColorCritical.</summary>
        public int CriticalValue
        {
            set { mCriticalValue = value; Invalidate(); }
        }

        public Color ForeColorCritical
        {
            set { mForeColorCritical = value; Invalidate(); }
        }

        public Color ForeColorNonCritical
        {
            set { mForeColorNonCritical = value; Invalidate(); }
        }

        /// <summary>Shows a running block instead of the value.</summary>
        public bool Marquee
        {
            get { return mMarquee; }
            set
            {
                mMarquee = value;
                timerMarquee.Enabled = value;
                Invalidate();
            }
        }

        /// <summary>Milliseconds between marquee steps.</summary>
        public int MarqueeAnimationSpeed
        {
            get { return timerMarquee.Interval; }
            // A Windows Forms timer rejects an interval below 1, so zero or negative speeds become
            // 1 ms.
            set { timerMarquee.Interval = Math.Max(1, value); }
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 18); }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(Point.Empty, Size);
            // Leaves a 1-pixel margin left and right and 2 pixels top and bottom; the default
            // 100x18 gives a 98x14 frame at (1, 2).
            bounds.Inflate(-1, -2);
            e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
            Rectangle bar = bounds;
            if (mMarquee)
            {
                // The marquee block is a quarter of the frame width; the modulo wraps it back to
                // the left edge, and Intersect cuts off the part that runs past the right edge.
                bar.Width = bounds.Width / 4;
                bar.X = bounds.X + mMarqueePosition % Math.Max(1, bounds.Width);
                bar.Intersect(bounds);
            }
            else
            {
                // Max(1, ...) avoids a division by zero when Maximum equals Minimum.
                int range = Math.Max(1, mMaximum - mMinimum);
                // Multiplies in long so a wide frame times a large range cannot overflow; 98 wide
                // with 0..100 at 50 gives 49 pixels.
                bar.Width = (int)((long)bounds.Width * (mValue - mMinimum) / range);
            }
            // The critical colour applies only to a value bar, never to the marquee block.
            Color color = !mMarquee && mValue <= mCriticalValue ? mForeColorCritical : mForeColorNonCritical;
            using (SolidBrush brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, bar);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timerMarquee.Dispose();
            base.Dispose(disposing);
        }

        private void timerMarquee_Tick(object sender, EventArgs e)
        {
            // Moves a twentieth of the item width per tick, at least 1 pixel; at the default width
            // of 100 that is 5 pixels every 100 ms.
            mMarqueePosition += Math.Max(1, Width / 20);
            Invalidate();
        }
    }
}
