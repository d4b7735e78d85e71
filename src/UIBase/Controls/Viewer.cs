namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>
    /// How the Viewer sizes the image before the zoom factor is applied. FIT and Fit are the same
    /// mode (both spellings are in use).
    /// </summary>
    public enum SizeMode
    {
        /// <summary>One image pixel per screen pixel.</summary>
        None,
        ActualSize,
        AutoSize,
        /// <summary>As large as fits the client area, keeping the aspect ratio.</summary>
        Fit,
        FIT = Fit,
        AutoFit,
        Zoom,
        /// <summary>Like Fit, but a small image is never enlarged.</summary>
        ForceContained,
        /// <summary>Stretched to the client area in both directions.</summary>
        Fill,
        StretchImage
    }

    /// <summary>
    /// Shows a device image (a Snapshot or a plain Image) with its SVG result overlay. The image is
    /// sized by ImageSizeMode and then scaled by the zoom factor; a larger image scrolls. Dragging
    /// the image with the left mouse button raises DoImageDragDrop.
    /// </summary>
    public class Viewer : Panel
    {
        #region Fields

        private Snapshot mSnapshot;
        private Image mImage;
        private SvgData mSvgOverlay;
        private SizeMode mImageSizeMode = SizeMode.Fit;
        private float mZoomFactor = 1.0f;
        private ManagerBase mManager;
        private Point mMouseDownPos;
        private bool mDragArmed;
        private CheckBox checkBoxOverlay;

        #endregion

        #region Events

        /// <summary>Raised when the user starts dragging the shown image.</summary>
        public event EventHandler DoImageDragDrop;

        #endregion

        public Viewer()
        {
            InitializeComponent();
            SetLanguage();
        }

        private void InitializeComponent()
        {
            this.checkBoxOverlay = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxOverlay
            // 
            this.checkBoxOverlay.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxOverlay.AutoSize = true;
            this.checkBoxOverlay.Checked = true;
            this.checkBoxOverlay.Location = new System.Drawing.Point(2, 2);
            this.checkBoxOverlay.Name = "checkBoxOverlay";
            this.checkBoxOverlay.TabStop = false;
            this.checkBoxOverlay.Visible = false;
            this.checkBoxOverlay.CheckedChanged += new System.EventHandler(this.checkBoxOverlay_CheckedChanged);
            // 
            // Viewer
            // 
            this.AutoScroll = true;
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.Controls.Add(this.checkBoxOverlay);
            this.ResumeLayout(false);
        }

        #region Properties

        /// <summary>The shown snapshot; null clears the image.</summary>
        public Snapshot Snapshot
        {
            get { return mSnapshot; }
            set
            {
                mSnapshot = value;
                mImage = value != null ? value.GetSnapshotImage() : null;
                UpdateScrollArea();
            }
        }

        /// <summary>The shown image (the snapshot's image when a snapshot is shown).</summary>
        public Image Image
        {
            get { return mImage; }
            set
            {
                mImage = value;
                mSnapshot = null;
                UpdateScrollArea();
            }
        }

        /// <summary>The result graphics drawn over the image; null for none.</summary>
        public SvgData SvgOverlay
        {
            get { return mSvgOverlay; }
            set
            {
                mSvgOverlay = value;
                UpdateScrollArea();
            }
        }

        public SizeMode ImageSizeMode
        {
            get { return mImageSizeMode; }
            set
            {
                mImageSizeMode = value;
                UpdateScrollArea();
            }
        }

        /// <summary>The manager of the device whose images are shown.</summary>
        public ManagerBase Manager
        {
            get { return mManager; }
            set { mManager = value; }
        }

        /// <summary>Shows the button that switches the overlay on and off.</summary>
        public bool EnableOverlayButton
        {
            set { checkBoxOverlay.Visible = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the zoom factor (1 = the size ImageSizeMode gives) and scrolls so that the image
        /// point under center stays there; a negative center means the middle of the view.
        /// </summary>
        public void Zoom(Point center, float factor)
        {
            if (center.X < 0 || center.Y < 0)
                center = new Point(ClientSize.Width / 2, ClientSize.Height / 2);
            RectangleF before = GetImageRectangle();
            PointF relative = new PointF(0.5f, 0.5f);
            if (before.Width > 0 && before.Height > 0)
                relative = new PointF((center.X - before.X) / before.Width, (center.Y - before.Y) / before.Height);
            mZoomFactor = factor > 0 ? factor : 1.0f;
            UpdateScrollArea();
            SizeF size = GetDisplaySize();
            AutoScrollPosition = new Point((int)(relative.X * size.Width - center.X), (int)(relative.Y * size.Height - center.Y));
            Invalidate();
        }

        public void SetLanguage()
        {
            checkBoxOverlay.Text = UIResources.GetString("cbOverlayGraphics");
        }

        /// <summary>Deletes a file that a drag out of a viewer created, once it was dropped back on the program.</summary>
        public static void DragDropGarbageCollect(string fileName)
        {
            VirtualFileDataObject.DeleteTemporaryFile(fileName);
        }

        #endregion

        #region Layout and painting

        /// <summary>Size of the picture in image pixels: the image, else the overlay, else empty.</summary>
        private SizeF GetSourceSize()
        {
            if (mImage != null)
                return mImage.Size;
            if (mSvgOverlay != null && mSvgOverlay.Width > 0 && mSvgOverlay.Height > 0)
                return new SizeF((float)mSvgOverlay.Width, (float)mSvgOverlay.Height);
            return SizeF.Empty;
        }

        /// <summary>The scale in x and y: the ImageSizeMode scale for the client size times the zoom factor.</summary>
        private SizeF GetScale()
        {
            SizeF source = GetSourceSize();
            if (source.Width <= 0 || source.Height <= 0)
                return new SizeF(mZoomFactor, mZoomFactor);
            float sx = ClientSize.Width / source.Width;
            float sy = ClientSize.Height / source.Height;
            float fit = Math.Min(sx, sy);
            switch (mImageSizeMode)
            {
                case SizeMode.None:
                case SizeMode.ActualSize:
                case SizeMode.AutoSize:
                    sx = sy = 1.0f;
                    break;
                case SizeMode.Fill:
                case SizeMode.StretchImage:
                    break;
                case SizeMode.ForceContained:
                    sx = sy = Math.Min(1.0f, fit);
                    break;
                default:
                    sx = sy = fit;
                    break;
            }
            return new SizeF(sx * mZoomFactor, sy * mZoomFactor);
        }

        private SizeF GetDisplaySize()
        {
            SizeF source = GetSourceSize();
            SizeF scale = GetScale();
            return new SizeF(source.Width * scale.Width, source.Height * scale.Height);
        }

        /// <summary>Where the picture is drawn: centred when smaller than the view, else scrolled.</summary>
        private RectangleF GetImageRectangle()
        {
            SizeF size = GetDisplaySize();
            float x = size.Width < ClientSize.Width ? (ClientSize.Width - size.Width) / 2 : AutoScrollPosition.X;
            float y = size.Height < ClientSize.Height ? (ClientSize.Height - size.Height) / 2 : AutoScrollPosition.Y;
            return new RectangleF(x, y, size.Width, size.Height);
        }

        private void UpdateScrollArea()
        {
            SizeF size = GetDisplaySize();
            Size scroll = new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            if (AutoScrollMinSize != scroll)
                AutoScrollMinSize = scroll;
            Invalidate();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            UpdateScrollArea();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RectangleF rect = GetImageRectangle();
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            e.Graphics.InterpolationMode = GetScale().Width > 1 ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBilinear;
            if (mImage != null)
                e.Graphics.DrawImage(mImage, rect);
            if (mSvgOverlay != null && checkBoxOverlay.Checked)
            {
                Size imageSize = Size.Round(GetSourceSize());
                int divisor = 1;
                if (mSnapshot != null)
                    divisor = mSnapshot.DisplayedSvgDivisor;
                else if (mImage != null && mSvgOverlay.Width > 0)
                    divisor = Math.Max(1, (int)Math.Round(mSvgOverlay.Width / mImage.Width));
                SvgOverlayPictureBox.PaintGroups(mSvgOverlay.Groups, e.Graphics, imageSize,
                    Point.Round(rect.Location), divisor, Size.Round(rect.Size));
            }
        }

        #endregion

        #region Event handlers

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mDragArmed = e.Button == MouseButtons.Left && mImage != null && GetImageRectangle().Contains(e.Location);
            mMouseDownPos = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!mDragArmed || e.Button != MouseButtons.Left)
                return;
            Size drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - mMouseDownPos.X) > drag.Width / 2 || Math.Abs(e.Y - mMouseDownPos.Y) > drag.Height / 2)
            {
                mDragArmed = false;
                EventHandler handler = DoImageDragDrop;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mDragArmed = false;
        }

        private void checkBoxOverlay_CheckedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        #endregion
    }
}
