/*
 * Draws a two-slider range bar and turns mouse drags and keys into low and high values. Every
 * change, whether from a property, a drag or a key, goes through SetValues. SetValues clamps both
 * values, stores them, repaints, and then raises the event of each value that changed.
 * ValueToPixel and PixelToValue map values to positions along the track and back; they are shared
 * by painting and hit-testing. The mouse handlers pick the thumb nearest the click, and
 * mActiveThumb chooses which thumb the keys move.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A track bar with two sliders (Value1 low, Value2 high) for a range. A slider is dragged
    /// with the mouse or moved with the arrow keys (SmallChange) and PageUp/PageDown
    /// (LargeChange); Value1 never passes Value2. Each value change raises its event once.
    /// </summary>
    public class CogRangeBar : Control
    {
        #region Fields

        private const int ThumbWidth = 10;
        /// <summary>
        /// EdgeSpace is 10 / 2 + 2 = 7 pixels at each end, so a thumb centred on Minimum or Maximum
        /// stays inside the control.
        /// </summary>
        private const int EdgeSpace = ThumbWidth / 2 + 2;

        private int mMinimum;
        private int mMaximum = 10;
        private int mValue1;
        private int mValue2 = 10;
        private bool mValue1Visible = true;
        private bool mValue2Visible = true;
        private int mSmallChange = 1;
        private int mLargeChange = 5;
        private int mTickFrequency = 1;
        private TickStyle mTickStyle = TickStyle.BottomRight;
        private Orientation mOrientation = Orientation.Horizontal;
        /// <summary>0 none, 1 or 2: the slider dragged or moved by keys.</summary>
        private int mActiveThumb = 1;
        /// <summary>
        /// Set by a left press while a thumb is visible and cleared on mouse up; while it is true,
        /// mouse moves reposition the active thumb.
        /// </summary>
        private bool mDragging;

        #endregion

        #region Events

        public event EventHandler Value1Changed;
        public event EventHandler Value2Changed;

        #endregion

        public CogRangeBar()
        {
            // Selectable lets the control take focus, which the arrow, page and space keys need.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            Size = new Size(200, 45);
        }

        #region Properties

        public int Minimum
        {
            get { return mMinimum; }
            // Raising Minimum above Maximum drags Maximum up with it; SetValues then re-clamps
            // both values and may raise their events.
            set
            {
                mMinimum = value;
                if (mMaximum < value)
                    mMaximum = value;
                SetValues(mValue1, mValue2);
            }
        }

        public int Maximum
        {
            get { return mMaximum; }
            set
            {
                mMaximum = value;
                if (mMinimum > value)
                    mMinimum = value;
                SetValues(mValue1, mValue2);
            }
        }

        /// <summary>The low value, kept within Minimum..Value2.</summary>
        public int Value1
        {
            get { return mValue1; }
            // Setting Value1 above Value2 pushes Value2 up to it. For example, with Value1 3 and
            // Value2 5, setting 8 calls SetValues(8, 8).
            set { SetValues(value, Math.Max(value, mValue2)); }
        }

        /// <summary>The high value, kept within Value1..Maximum.</summary>
        public int Value2
        {
            get { return mValue2; }
            // Setting Value2 below Value1 pulls Value1 down to it.
            set { SetValues(Math.Min(mValue1, value), value); }
        }

        public bool Value1Visible
        {
            get { return mValue1Visible; }
            set { mValue1Visible = value; Invalidate(); }
        }

        public bool Value2Visible
        {
            get { return mValue2Visible; }
            set { mValue2Visible = value; Invalidate(); }
        }

        public int SmallChange
        {
            // These write-only setters floor the step at 1, so a key press always moves a thumb.
            set { mSmallChange = Math.Max(1, value); }
        }

        public int LargeChange
        {
            set { mLargeChange = Math.Max(1, value); }
        }

        public int TickFrequency
        {
            set { mTickFrequency = Math.Max(1, value); Invalidate(); }
        }

        public TickStyle TickStyle
        {
            set { mTickStyle = value; Invalidate(); }
        }

        public Orientation Orientation
        {
            set { mOrientation = value; Invalidate(); }
        }

        #endregion

        #region Values

        /// <summary>Stores both values clamped into range, then raises the events of those that changed.</summary>
        private void SetValues(int value1, int value2)
        {
            // Value1 is clamped into Minimum..Maximum first, then Value2 into Value1..Maximum.
            // With range 0..10, SetValues(-3, 12) stores 0 and 10.
            value1 = Math.Min(Math.Max(value1, mMinimum), mMaximum);
            value2 = Math.Min(Math.Max(value2, value1), mMaximum);
            bool changed1 = value1 != mValue1;
            bool changed2 = value2 != mValue2;
            mValue1 = value1;
            mValue2 = value2;
            // Both fields are stored before either event is raised, so a handler reads the new
            // pair.
            Invalidate();
            if (changed1 && Value1Changed != null)
                Value1Changed(this, EventArgs.Empty);
            if (changed2 && Value2Changed != null)
                Value2Changed(this, EventArgs.Empty);
        }

        private int Length
        {
            // The usable track length is never below 1, so PixelToValue cannot divide by zero. A
            // width of 200 gives 186.
            get { return Math.Max(1, (mOrientation == Orientation.Horizontal ? ClientSize.Width : ClientSize.Height) - 2 * EdgeSpace); }
        }

        private int ValueToPixel(int value)
        {
            // When Minimum equals Maximum, the range is taken as 1, so every value maps to
            // EdgeSpace.
            int range = Math.Max(1, mMaximum - mMinimum);
            // The long product avoids overflow. With range 0..10 and width 200, value 5 maps to 7
            // + 5 * 186 / 10 = 100.
            return EdgeSpace + (int)((long)(value - mMinimum) * Length / range);
        }

        private int PixelToValue(int pixel)
        {
            int range = mMaximum - mMinimum;
            // This rounds the inverse of ValueToPixel: pixel 100 gives round(93 * 10 / 186) = 5. A
            // pixel past the ends can give a value outside the range, which SetValues clamps.
            return mMinimum + (int)Math.Round((double)(pixel - EdgeSpace) * range / Length);
        }

        private void MoveActive(int delta)
        {
            // A key press does nothing while the active thumb is hidden.
            if (mActiveThumb == 1 && mValue1Visible)
                Value1 = Math.Min(mValue1 + delta, mValue2);
            else if (mActiveThumb == 2 && mValue2Visible)
                Value2 = Math.Max(mValue2 + delta, mValue1);
        }

        #endregion

        #region Painting and input

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            bool horizontal = mOrientation == Orientation.Horizontal;
            int across = (horizontal ? ClientSize.Height : ClientSize.Width) / 3;
            Color fore = Enabled ? ForeColor : SystemColors.GrayText;
            // Maps an along-track position and a cross offset to a point, swapping x and y when
            // vertical, so one drawing routine serves both orientations.
            Func<int, int, Point> at = (along, off) => horizontal ? new Point(along, off) : new Point(off, along);
            using (Pen track = new Pen(SystemColors.ControlDark, 3))
                g.DrawLine(track, at(EdgeSpace, across), at(EdgeSpace + Length, across));
            using (Pen range = new Pen(fore, 5))
                g.DrawLine(range, at(ValueToPixel(mValue1), across), at(ValueToPixel(mValue2), across));
            if (mTickStyle != TickStyle.None)
            {
                // Ticks sit 10 pixels above or below the track line and are 4 pixels long.
                int tickOff = mTickStyle == TickStyle.TopLeft ? across - 10 : across + 10;
                for (int v = mMinimum; v <= mMaximum; v += mTickFrequency)
                {
                    int p = ValueToPixel(v);
                    g.DrawLine(SystemPens.ControlDarkDark, at(p, tickOff), at(p, tickOff + 4));
                }
            }
            // Thumb 2 is drawn after thumb 1, so it covers thumb 1 where they overlap.
            DrawThumb(g, 1, mValue1, mValue1Visible, across, at);
            DrawThumb(g, 2, mValue2, mValue2Visible, across, at);
        }

        private void DrawThumb(System.Drawing.Graphics g, int thumb, int value, bool visible, int across, Func<int, int, Point> at)
        {
            if (!visible)
                return;
            int p = ValueToPixel(value);
            Point a = at(p - ThumbWidth / 2, across - 8);
            Point b = at(p + ThumbWidth / 2, across + 8);
            // The corners are normalised because the vertical swap can reverse them.
            Rectangle r = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
            g.FillRectangle(thumb == mActiveThumb && Focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, r);
            g.DrawRectangle(SystemPens.ControlDarkDark, r);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Every mouse button takes the focus, but only the left button selects or drags a
            // thumb.
            Focus();
            if (e.Button != MouseButtons.Left)
                return;
            int pixel = mOrientation == Orientation.Horizontal ? e.X : e.Y;
            // A hidden thumb gets distance int.MaxValue, so it is never chosen.
            int d1 = mValue1Visible ? Math.Abs(pixel - ValueToPixel(mValue1)) : int.MaxValue;
            int d2 = mValue2Visible ? Math.Abs(pixel - ValueToPixel(mValue2)) : int.MaxValue;
            if (d1 == int.MaxValue && d2 == int.MaxValue)
                return;
            // On a tie, a click before the shared position picks thumb 1 and a click at or after
            // it picks thumb 2. With both thumbs at pixel 100, a click at 95 takes thumb 1, so
            // stacked thumbs can be pulled apart either way.
            mActiveThumb = d1 < d2 || (d1 == d2 && pixel < ValueToPixel(mValue1)) ? 1 : 2;
            mDragging = true;
            // The active thumb jumps to the click position at once instead of waiting for the
            // first move.
            OnMouseMove(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!mDragging)
                return;
            int value = PixelToValue(mOrientation == Orientation.Horizontal ? e.X : e.Y);
            if (mActiveThumb == 1)
                Value1 = Math.Min(value, mValue2);
            else
                Value2 = Math.Max(value, mValue1);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mDragging = false;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys normally move focus between controls; marking them as input keys routes
            // them to OnKeyDown.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Down:
                    MoveActive(-mSmallChange);
                    break;
                case Keys.Right:
                case Keys.Up:
                    MoveActive(mSmallChange);
                    break;
                case Keys.PageDown:
                    MoveActive(-mLargeChange);
                    break;
                case Keys.PageUp:
                    MoveActive(mLargeChange);
                    break;
                case Keys.Space:
                    // Space toggles the active thumb even when that thumb is hidden.
                    mActiveThumb = mActiveThumb == 1 ? 2 : 1;
                    Invalidate();
                    break;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints so the active thumb's highlight follows the focus.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #endregion
    }
}
