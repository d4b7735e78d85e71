/*
 * Paints an optional icon, centred vertically at the left, then the Text wrapped in the remaining
 * width, and repaints whenever either one changes.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>A hint bar: an icon followed by a wrapped message (Text).</summary>
    public class InfoPanel : Panel
    {
        private Image mImage;

        public InfoPanel()
        {
            // ResizeRedraw repaints on every resize, so the wrapping follows the new width.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>The icon shown left of the text.</summary>
        public Image Image
        {
            get { return mImage; }
            set
            {
                mImage = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // A Panel does not draw its Text itself, so OnPaint has to run again to show the
                // new message.
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Padding.Left + 2;
            if (mImage != null)
            {
                e.Graphics.DrawImage(mImage, x, (ClientSize.Height - mImage.Height) / 2, mImage.Width, mImage.Height);
                x += mImage.Width + 4;
            }
            // Text starts 4 pixels after the icon and keeps 2 pixels clear on the right; the width
            // is clamped to 0 when the panel is narrow.
            Rectangle textBounds = new Rectangle(x, 0, Math.Max(0, ClientSize.Width - x - 2), ClientSize.Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.Left);
        }
    }
}
