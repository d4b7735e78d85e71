/*
 * Paints a row of thumbnails itself instead of hosting child controls. Two parallel lists, file
 * names and thumbnails, share indices and must change together; the selection and the first
 * visible index both refer to those indices. AddImage makes each thumbnail once, at the size that
 * fits the current height, and the strip disposes it when it is removed or cleared or the control
 * is disposed. Painting, hit-testing and scrolling all use GetThumbnailBounds, which places
 * thumbnail i relative to mFirstVisible. Changing the selection scrolls it into view, repaints,
 * and raises SelectedImageIndexChanged.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A horizontal strip of image thumbnails, each remembered with its file name. Clicking a
    /// thumbnail or setting SelectedImageIndex selects it; a change of the selection raises
    /// SelectedImageIndexChanged. -1 means no selection.
    /// </summary>
    public class FilmStrip : Control
    {
        /// <summary>Handler of SelectedImageIndexChanged; imageIndex is the new selection.</summary>
        public delegate void SelectedImageIndexChangedHandler(int imageIndex);

        #region Fields

        /// <summary>
        /// Pixels around and between thumbnails.
        /// </summary>
        private const int Gap = 4;
        private readonly List<string> mFileNames = new List<string>();
        private readonly List<Bitmap> mThumbnails = new List<Bitmap>();
        private int mSelectedImageIndex = -1;
        /// <summary>
        /// Index of the leftmost painted thumbnail; the wheel and ScrollToSelection move it.
        /// </summary>
        private int mFirstVisible;

        #endregion

        public event SelectedImageIndexChangedHandler SelectedImageIndexChanged;

        public FilmStrip()
        {
            // The control draws everything in OnPaint, double-buffered, and repaints on each
            // resize so positions follow the new size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint, true);
        }

        #region Properties

        public int ImageCount
        {
            get { return mFileNames.Count; }
        }

        /// <summary>The selected image, -1 for none; an index out of range is ignored.</summary>
        public int SelectedImageIndex
        {
            get { return mSelectedImageIndex; }
            set
            {
                // An out-of-range value is ignored, and setting the current index again raises no
                // event; setting -1 clears the selection and raises the event with -1.
                if (value < -1 || value >= mFileNames.Count || value == mSelectedImageIndex)
                    return;
                mSelectedImageIndex = value;
                // The view scrolls before the repaint, so the repaint shows the selection;
                // handlers run after the state is already updated.
                ScrollToSelection();
                Invalidate();
                SelectedImageIndexChangedHandler handler = SelectedImageIndexChanged;
                if (handler != null)
                    handler(value);
            }
        }

        #endregion

        #region Public methods

        /// <summary>Adds a thumbnail of bitmap (the bitmap itself is not kept).</summary>
        public void AddImage(string fileName, Bitmap bitmap)
        {
            mFileNames.Add(fileName);
            // The thumbnail is sized for the current height, and a later resize does not remake
            // it. Duplicate file names are allowed, but RemoveImage finds only the first.
            mThumbnails.Add(MakeThumbnail(bitmap));
            Invalidate();
        }

        /// <summary>Removes the image of fileName; the selection stays on the same image, or moves to a neighbour.</summary>
        public void RemoveImage(string fileName)
        {
            // IndexOf finds the first matching name; an unknown name does nothing.
            int index = mFileNames.IndexOf(fileName);
            if (index < 0)
                return;
            mFileNames.RemoveAt(index);
            // The strip made this thumbnail, so it disposes it before dropping it from the list.
            mThumbnails[index].Dispose();
            mThumbnails.RemoveAt(index);
            // Clamps the scroll position to the new last index, or to 0 when the strip is empty.
            mFirstVisible = Math.Max(0, Math.Min(mFirstVisible, mFileNames.Count - 1));
            // With the selection at 3: removing index 1 moves it to 2, so it stays on the same
            // image and no event is raised; removing 3 selects the image now at 3, or the new last
            // one; removing 5 changes nothing.
            if (index < mSelectedImageIndex)
            {
                mSelectedImageIndex--;
            }
            else if (index == mSelectedImageIndex)
            {
                // The selection is reset first so the setter does not see an unchanged index and
                // skip the change. When the strip is now empty, Math.Min gives -1, which equals
                // the reset value, so the selection ends at -1 with no event.
                mSelectedImageIndex = -1;
                SelectedImageIndex = Math.Min(index, mFileNames.Count - 1);
            }
            Invalidate();
        }

        public void ClearImages()
        {
            foreach (Bitmap thumbnail in mThumbnails)
                thumbnail.Dispose();
            mThumbnails.Clear();
            mFileNames.Clear();
            // Clearing raises no SelectedImageIndexChanged, even when an image was selected.
            mSelectedImageIndex = -1;
            mFirstVisible = 0;
            Invalidate();
        }

        /// <summary>The file name of an image, or null for an index out of range.</summary>
        public string GetImageFileName(int index)
        {
            return index >= 0 && index < mFileNames.Count ? mFileNames[index] : null;
        }

        #endregion

        #region Layout and painting

        private Size ThumbnailSize
        {
            get
            {
                // The height is the client height less a gap above and below, at least 8, and the
                // width is 4/3 of it; a strip 100 pixels high gives 122 x 92 thumbnails.
                int height = Math.Max(8, ClientSize.Height - 2 * Gap);
                return new Size(height * 4 / 3, height);
            }
        }

        private Bitmap MakeThumbnail(Bitmap bitmap)
        {
            Size size = ThumbnailSize;
            Bitmap thumbnail = new Bitmap(size.Width, size.Height);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(thumbnail))
            {
                g.Clear(Color.Black);
                // Scales by the smaller ratio so the whole bitmap fits, centred on black. A
                // 640x480 bitmap into 122x92 has ratios 0.1906 and 0.1917, so it is drawn at
                // 122x91.5 with 0.25 of black above and below.
                float scale = Math.Min((float)size.Width / bitmap.Width, (float)size.Height / bitmap.Height);
                float w = bitmap.Width * scale, h = bitmap.Height * scale;
                g.DrawImage(bitmap, (size.Width - w) / 2, (size.Height - h) / 2, w, h);
            }
            return thumbnail;
        }

        private Rectangle GetThumbnailBounds(int index)
        {
            Size size = ThumbnailSize;
            // Thumbnails before mFirstVisible get a negative x and lie off to the left. With a
            // width of 122, index 5 with mFirstVisible 3 starts at 4 + 2 * 126 = 256.
            return new Rectangle(Gap + (index - mFirstVisible) * (size.Width + Gap), Gap, size.Width, size.Height);
        }

        /// <summary>Scrolls so that the selected thumbnail is visible.</summary>
        private void ScrollToSelection()
        {
            if (mSelectedImageIndex < 0)
                return;
            // Counts how many whole thumbnails fit, at least 1: a width of 400 holds (400 - 4) /
            // 126 = 3. With 3 visible and mFirstVisible 0, selecting 5 sets mFirstVisible to 3 so
            // that 3..5 show; a selection below mFirstVisible becomes the first.
            int visible = Math.Max(1, (ClientSize.Width - Gap) / (ThumbnailSize.Width + Gap));
            if (mSelectedImageIndex < mFirstVisible)
                mFirstVisible = mSelectedImageIndex;
            else if (mSelectedImageIndex >= mFirstVisible + visible)
                mFirstVisible = mSelectedImageIndex - visible + 1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Starts at the first visible thumbnail and stops once one begins past the right edge,
            // so a partly visible last thumbnail is still drawn.
            for (int i = mFirstVisible; i < mThumbnails.Count; i++)
            {
                Rectangle bounds = GetThumbnailBounds(i);
                if (bounds.Left > ClientSize.Width)
                    break;
                e.Graphics.DrawImage(mThumbnails[i], bounds);
                if (i == mSelectedImageIndex)
                {
                    // A 3-pixel highlight, one pixel outside the thumbnail, marks the selection.
                    using (Pen pen = new Pen(SystemColors.Highlight, 3))
                        e.Graphics.DrawRectangle(pen, Rectangle.Inflate(bounds, 1, 1));
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Hit-tests with the same bounds as painting; a click between thumbnails selects
            // nothing and keeps the current selection.
            for (int i = mFirstVisible; i < mThumbnails.Count; i++)
            {
                if (GetThumbnailBounds(i).Contains(e.Location))
                {
                    SelectedImageIndex = i;
                    return;
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each wheel event moves one thumbnail whatever the size of Delta: up scrolls left and
            // down scrolls right, clamped to 0..last index, and to 0 when the strip is empty. The
            // selection does not move.
            mFirstVisible = Math.Max(0, Math.Min(mThumbnails.Count - 1, mFirstVisible + (e.Delta > 0 ? -1 : 1)));
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // The thumbnails are released only on explicit disposal, before the base control is
            // disposed.
            if (disposing)
                ClearImages();
            base.Dispose(disposing);
        }

        #endregion
    }
}
