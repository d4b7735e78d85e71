/*
 * Draws a details-view list of readers itself, so that items can be shown bold or greyed and can
 * carry a real CheckBox control in the second column. ReaderListViewItem holds each item's style
 * flags and its CheckBox. ReaderListView paints every cell in OnDrawSubItem. Each time it paints a
 * second-column cell, it moves that item's CheckBox into the cell, adding the box to the list's
 * controls the first time. Clearing HasCheckBoxColumn hides every box and repaints the list.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// An item of a ReaderListView: a reader shown bold (user-added) or greyed (not movable),
    /// with a check box placed in the list's second column.
    /// </summary>
    public class ReaderListViewItem : ListViewItem
    {
        /// <summary>
        /// Created hidden and without a parent; PlaceCheckBox adds it to the list when its cell is
        /// first drawn.
        /// </summary>
        private readonly CheckBox mCheckBox = new CheckBox();
        private bool mItemBold;
        private bool mItemEnabled = true;

        public ReaderListViewItem()
        {
            mCheckBox.Visible = false;
            mCheckBox.BackColor = Color.Transparent;
        }

        /// <summary>The check box of the second column.</summary>
        public CheckBox CheckBox
        {
            get { return mCheckBox; }
        }

        public bool ItemBold
        {
            get { return mItemBold; }
            set { mItemBold = value; }
        }

        /// <summary>False shows the reader greyed out.</summary>
        public bool ItemEnabled
        {
            get { return mItemEnabled; }
            set { mItemEnabled = value; }
        }
    }

    /// <summary>
    /// A list of readers (owner-drawn details view). With HasCheckBoxColumn, each
    /// ReaderListViewItem's check box is shown in the second column.
    /// </summary>
    public class ReaderListView : ListView
    {
        private bool mHasCheckBoxColumn;

        public ReaderListView()
        {
            // Reduces flicker, since every cell is fully repainted.
            DoubleBuffered = true;
        }

        /// <summary>Shows the items' check boxes in the second column.</summary>
        public bool HasCheckBoxColumn
        {
            get { return mHasCheckBoxColumn; }
            set
            {
                mHasCheckBoxColumn = value;
                if (!value)
                {
                    // Only boxes of items already in the list are hidden here; PlaceCheckBox hides
                    // any that are drawn later.
                    foreach (ListViewItem item in Items)
                    {
                        ReaderListViewItem reader = item as ReaderListViewItem;
                        if (reader != null)
                            reader.CheckBox.Visible = false;
                    }
                }
                Invalidate();
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Headers keep the system look; only item cells are custom drawn.
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            // In other views the list draws items itself. In Details view the drawing falls to
            // OnDrawSubItem.
            if (View != View.Details)
                e.DrawDefault = true;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            ReaderListViewItem reader = e.Item as ReaderListViewItem;
            // The highlight shows only while the list has focus, unless HideSelection is off.
            bool selected = e.Item.Selected && (Focused || !HideSelection);
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            if (e.ColumnIndex == 0)
            {
                Rectangle text = e.Bounds;
                if (SmallImageList != null && e.Item.ImageIndex >= 0 && e.Item.ImageIndex < SmallImageList.Images.Count)
                {
                    // The image is centred vertically, and the text then starts 3 px past it. For
                    // example, a 16 px image at x 0 moves the text to x 19.
                    SmallImageList.Draw(e.Graphics, text.X + 1, text.Y + (text.Height - SmallImageList.ImageSize.Height) / 2, e.Item.ImageIndex);
                    text.X += SmallImageList.ImageSize.Width + 3;
                    text.Width -= SmallImageList.ImageSize.Width + 3;
                }
                bool bold = reader != null && reader.ItemBold;
                bool enabled = reader == null || reader.ItemEnabled;
                // Grey wins over the selection colour, so a disabled reader stays greyed even when
                // selected.
                Color color = !enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : ForeColor;
                using (Font font = new Font(Font, bold ? FontStyle.Bold : FontStyle.Regular))
                    TextRenderer.DrawText(e.Graphics, e.Item.Text, font, text, color,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
            }
            else if (e.ColumnIndex == 1 && reader != null)
            {
                // Columns after the second get only their background painted here.
                PlaceCheckBox(reader, e.Bounds);
            }
        }

        /// <summary>Puts the item's check box into the cell bounds, centred.</summary>
        private void PlaceCheckBox(ReaderListViewItem reader, Rectangle bounds)
        {
            CheckBox box = reader.CheckBox;
            if (!mHasCheckBoxColumn)
            {
                box.Visible = false;
                return;
            }
            if (box.Parent != this)
                Controls.Add(box);
            // The box is capped at 16 px and centred in the cell. For example, a 100 × 20 cell at
            // (50, 40) gives a 16 px box at (92, 42).
            int size = Math.Min(bounds.Height, 16);
            Rectangle target = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
            // Bounds and visibility are set only when they change, so each repaint does not move
            // or re-show the box again.
            if (box.Bounds != target)
                box.Bounds = target;
            if (!box.Visible)
                box.Visible = true;
        }
    }
}
