/*
 * Shows a burst of snapshots as child PictureBox controls inside an auto-scrolling panel.
 * InitLists discards the previous pictures and creates one per snapshot, keeping the snapshot in
 * the picture's Tag. OnLayout places the pictures in a row sized to the panel height. A click
 * moves the 3D border to the clicked picture and raises FilmStripClick with the snapshot taken
 * back from the Tag. mPictures keeps the pictures in burst order, and that order sets their
 * positions.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.DataObjects;

    /// <summary>
    /// The thumbnails of a burst of images, side by side (scrolling when they do not fit).
    /// Clicking one raises FilmStripClick with its snapshot.
    /// </summary>
    public class FilmStripContainer : Panel
    {
        /// <summary>The clicked burst image.</summary>
        public class FilmStripEventArgs : EventArgs
        {
            private readonly Snapshot mImage;

            public FilmStripEventArgs(Snapshot image)
            {
                mImage = image;
            }

            public Snapshot Image
            {
                get { return mImage; }
            }
        }

        public delegate void FilmStripEventHandler(object sender, FilmStripEventArgs args);

        #region Fields

        private readonly List<PictureBox> mPictures = new List<PictureBox>();

        #endregion

        public event FilmStripEventHandler FilmStripClick;

        public FilmStripContainer()
        {
            AutoScroll = true;
        }

        /// <summary>Shows the images of burst (null clears the strip) and marks the one at imageIndex.</summary>
        public void InitLists(List<Snapshot> burst, int imageIndex)
        {
            // Layout is suspended while pictures are removed and added, then done once by
            // PerformLayout at the end.
            SuspendLayout();
            foreach (PictureBox picture in mPictures)
            {
                Controls.Remove(picture);
                // Old pictures are disposed as well as removed from the panel.
                picture.Dispose();
            }
            mPictures.Clear();
            if (burst != null)
            {
                for (int i = 0; i < burst.Count; i++)
                {
                    PictureBox picture = new PictureBox();
                    picture.SizeMode = PictureBoxSizeMode.Zoom;
                    picture.BackColor = Color.Black;
                    // A null entry still gets a picture, empty and black, so positions stay
                    // aligned with burst indices; clicking it raises no event because its Tag is
                    // not a Snapshot.
                    picture.Image = burst[i] != null ? burst[i].GetSnapshotImage() : null;
                    picture.Tag = burst[i];
                    // Only the picture at imageIndex gets the sunken border; an index out of range
                    // marks none.
                    picture.BorderStyle = i == imageIndex ? BorderStyle.Fixed3D : BorderStyle.None;
                    picture.Click += new EventHandler(picture_Click);
                    mPictures.Add(picture);
                    Controls.Add(picture);
                }
            }
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int height = Math.Max(8, ClientSize.Height - 4);
            // Same 4:3 sizing as the thumbnails: a panel 100 pixels high gives 128 x 96 pictures,
            // spaced 132 apart from x = 2.
            int width = height * 4 / 3;
            for (int i = 0; i < mPictures.Count; i++)
                mPictures[i].SetBounds(AutoScrollPosition.X + 2 + i * (width + 4), 2, width, height);
        }

        private void picture_Click(object sender, EventArgs e)
        {
            PictureBox clicked = (PictureBox)sender;
            foreach (PictureBox picture in mPictures)
                picture.BorderStyle = picture == clicked ? BorderStyle.Fixed3D : BorderStyle.None;
            FilmStripEventHandler handler = FilmStripClick;
            if (handler != null && clicked.Tag is Snapshot)
                handler(this, new FilmStripEventArgs((Snapshot)clicked.Tag));
        }
    }
}
