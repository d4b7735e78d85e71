/*
 * Draws a device's illumination as layered pictures: a base picture fitted to the control, then
 * each lit segment picture stretched over the same rectangle and tinted by a colour matrix.
 * Pictures come from embedded resources through LightControlImageCache, which loads each name once
 * and shares it among all controls. Initialize supplies the base picture, the segment pictures
 * keyed by parameter path, the colour and the intensity; UpdateLightStates then marks segments
 * lit. A left click finds a segment by the alpha of its pixels, switches it and reports only that
 * segment through LightStatesChanged.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    /// <summary>The colour of a device's illumination.</summary>
    public enum IlluminationColor
    {
        White,
        Red,
        Green,
        Blue,
        InfraRed
    }

    /// <summary>The light pictures, loaded once per resource name, and the illumination colour names.</summary>
    public static class LightControlImageCache
    {
        /// <summary>
        /// Shared by every control for the life of the process; GetImage reads and fills it under a
        /// lock.
        /// </summary>
        private static readonly Dictionary<string, Image> mImages = new Dictionary<string, Image>();

        /// <summary>
        /// The colour a description names ("Red", "IR LED", "blue" ...; case ignored); white when
        /// it names none.
        /// </summary>
        public static IlluminationColor ColorEnumFromDescription(string description)
        {
            string text = (description ?? "").ToUpperInvariant();
            // "INFRARED" contains "RED", so infrared is tested first. Any text containing "IR",
            // such as "IR LED", maps to InfraRed, while "Red" reaches the red test.
            if (text.Contains("INFRARED") || text.Contains("IR"))
                return IlluminationColor.InfraRed;
            if (text.Contains("RED"))
                return IlluminationColor.Red;
            if (text.Contains("GREEN"))
                return IlluminationColor.Green;
            if (text.Contains("BLUE"))
                return IlluminationColor.Blue;
            return IlluminationColor.White;
        }

        /// <summary>The embedded picture with this resource name (loaded once), or null.</summary>
        public static Image GetImage(string resourceName)
        {
            if (string.IsNullOrEmpty(resourceName))
                return null;
            lock (mImages)
            {
                Image image;
                // A load that returns null is stored too, so that resource is not loaded again.
                if (!mImages.TryGetValue(resourceName, out image))
                {
                    image = ImageListUtils.ImageFromResourceBitmap(resourceName, true);
                    mImages[resourceName] = image;
                }
                return image;
            }
        }
    }

    /// <summary>
    /// A picture of a device's illumination: the all-off picture with the lit segments drawn over
    /// it in the illumination colour, more opaque the higher the intensity. With
    /// ManualLightSwitchingEnabled, clicking a segment switches it and raises LightStatesChanged.
    /// The segments are keyed by their parameter path; "AIMER_IMAGE" is the aimer.
    /// </summary>
    public class LightControl : UserControl
    {
        /// <summary>The segments the user switched, with their new state.</summary>
        public class LightStatesChangedEventArgs : EventArgs
        {
            private readonly Dictionary<string, bool> mUpdatedLightStates;

            public LightStatesChangedEventArgs(Dictionary<string, bool> updatedLightStates)
            {
                mUpdatedLightStates = updatedLightStates;
            }

            public Dictionary<string, bool> UpdatedLightStates
            {
                get { return mUpdatedLightStates; }
            }
        }

        #region Fields

        public const string AimerKey = "AIMER_IMAGE";

        /// <summary>
        /// While this is null, nothing is drawn beneath the segments and the whole client area is
        /// used.
        /// </summary>
        private string mBaseImagePath;
        /// <summary>
        /// Maps segment key to resource name, the aimer included; HitTest searches these.
        /// </summary>
        private readonly Dictionary<string, string> mImagePaths = new Dictionary<string, string>();
        /// <summary>
        /// Only keys that are present here and true are drawn; a missing key counts as off.
        /// </summary>
        private readonly Dictionary<string, bool> mLightStates = new Dictionary<string, bool>();
        private IlluminationColor mColor = IlluminationColor.White;
        /// <summary>
        /// OnPaint turns the intensity into an opacity by its position between IntensityLower and
        /// IntensityUpper.
        /// </summary>
        private double mIntensity = 1;
        private double mIntensityLower;
        private double mIntensityUpper = 1;
        private bool mManualLightSwitchingEnabled = true;

        #endregion

        public event EventHandler<LightStatesChangedEventArgs> LightStatesChanged;

        public LightControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        public double Intensity
        {
            get { return mIntensity; }
            set { mIntensity = value; Invalidate(); }
        }

        public double IntensityLower
        {
            get { return mIntensityLower; }
            set { mIntensityLower = value; Invalidate(); }
        }

        public double IntensityUpper
        {
            get { return mIntensityUpper; }
            set { mIntensityUpper = value; Invalidate(); }
        }

        /// <summary>Whether a click on a segment switches it.</summary>
        public bool ManualLightSwitchingEnabled
        {
            get { return mManualLightSwitchingEnabled; }
            set { mManualLightSwitchingEnabled = value; }
        }

        /// <summary>The colour the lit segments are drawn in.</summary>
        public IlluminationColor Color
        {
            get { return mColor; }
            set { mColor = value; Invalidate(); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the pictures (resource names; aimerImagePath may be null), the segment pictures by
        /// parameter path, the illumination colour description and the intensity with its range.
        /// All segments start off.
        /// </summary>
        public void Initialize(string baseImagePath, string aimerImagePath, Dictionary<string, string> imageResourcePaths,
            string illuminationColor, double intensity, double min, double max)
        {
            mBaseImagePath = baseImagePath;
            // Both maps are cleared, so earlier segments and lit states do not carry over.
            mImagePaths.Clear();
            mLightStates.Clear();
            if (imageResourcePaths != null)
            {
                foreach (KeyValuePair<string, string> pair in imageResourcePaths)
                    mImagePaths[pair.Key] = pair.Value;
            }
            if (aimerImagePath != null)
                mImagePaths[AimerKey] = aimerImagePath;
            mColor = LightControlImageCache.ColorEnumFromDescription(illuminationColor);
            mIntensityLower = min;
            mIntensityUpper = max;
            // Fields are set directly and the control repaints once, instead of once per property
            // setter.
            mIntensity = intensity;
            Invalidate();
        }

        /// <summary>Takes the lit state of the segments named (other segments keep theirs).</summary>
        public void UpdateLightStates(Dictionary<string, bool> states)
        {
            if (states == null)
                return;
            // Merges the states: keys not in states keep their state, and new keys are added.
            foreach (KeyValuePair<string, bool> pair in states)
                mLightStates[pair.Key] = pair.Value;
            Invalidate();
        }

        public void AddContextMenuItem(string text, EventHandler onClick)
        {
            // The menu strip is created on first use.
            if (ContextMenuStrip == null)
                ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(text, null, onClick);
        }

        public void ClearContextMenuItems()
        {
            if (ContextMenuStrip != null)
                ContextMenuStrip.Items.Clear();
        }

        #endregion

        #region Painting and input

        /// <summary>Where the pictures are drawn: the base picture's aspect ratio, centred.</summary>
        private Rectangle GetPictureBounds(Image picture)
        {
            if (picture == null)
                return ClientRectangle;
            // The scale fits the whole picture. A 40x30 picture in a 200x100 client gives scale
            // 3.33 and a 133x100 rectangle at (33, 0).
            float scale = Math.Min((float)ClientSize.Width / picture.Width, (float)ClientSize.Height / picture.Height);
            int w = (int)(picture.Width * scale), h = (int)(picture.Height * scale);
            return new Rectangle((ClientSize.Width - w) / 2, (ClientSize.Height - h) / 2, w, h);
        }

        private float[] GetTint()
        {
            // Multipliers for red, green and blue used in the colour matrix; white leaves the
            // segment colours unchanged.
            switch (mColor)
            {
                case IlluminationColor.Red: return new float[] { 1f, 0.2f, 0.2f };
                case IlluminationColor.Green: return new float[] { 0.2f, 1f, 0.2f };
                case IlluminationColor.Blue: return new float[] { 0.3f, 0.3f, 1f };
                case IlluminationColor.InfraRed: return new float[] { 0.6f, 0.1f, 0.3f };
                default: return new float[] { 1f, 1f, 1f };
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image basePicture = LightControlImageCache.GetImage(mBaseImagePath);
            Rectangle bounds = GetPictureBounds(basePicture);
            if (basePicture != null)
                e.Graphics.DrawImage(basePicture, bounds);
            double range = mIntensityUpper - mIntensityLower;
            // Opacity runs from 0.35 at the lower bound to 1 at the upper and is clamped outside
            // them; a range of 0..100 at 50 gives 0.35 + 0.65 * 0.5 = 0.675. An empty or inverted
            // range draws fully opaque.
            float opacity = range > 0 ? (float)(0.35 + 0.65 * Math.Min(1, Math.Max(0, (mIntensity - mIntensityLower) / range))) : 1f;
            float[] tint = GetTint();
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix00 = tint[0];
            matrix.Matrix11 = tint[1];
            matrix.Matrix22 = tint[2];
            // A disabled control draws the segments at half that opacity.
            matrix.Matrix33 = Enabled ? opacity : opacity / 2;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                // Segments are drawn over each other in dictionary order; only lit ones whose key
                // has a picture path are drawn.
                foreach (KeyValuePair<string, bool> state in mLightStates)
                {
                    string path;
                    Image segment = state.Value && mImagePaths.TryGetValue(state.Key, out path) ? LightControlImageCache.GetImage(path) : null;
                    // The aimer is drawn without the attributes, so it keeps its own colours and
                    // full opacity. Every segment is stretched over the base picture's rectangle,
                    // so segment pictures have to line up with it.
                    if (segment != null)
                        e.Graphics.DrawImage(segment, bounds, 0, 0, segment.Width, segment.Height, GraphicsUnit.Pixel,
                            state.Key == AimerKey ? null : attributes);
                }
            }
        }

        /// <summary>The minimum size, else the all-off picture enlarged four times.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Image basePicture = LightControlImageCache.GetImage(mBaseImagePath);
            // An explicit MinimumSize wins; without a base picture the current size is kept.
            if (!MinimumSize.IsEmpty || basePicture == null)
                return MinimumSize.IsEmpty ? Size : MinimumSize;
            return new Size(basePicture.Width * 4, basePicture.Height * 4);
        }

        /// <summary>The segment whose picture is not transparent at point, or null.</summary>
        private string HitTest(Point point)
        {
            Rectangle bounds = GetPictureBounds(LightControlImageCache.GetImage(mBaseImagePath));
            if (!bounds.Contains(point))
                return null;
            // Any segment with a picture can be hit, lit or not, the aimer included; the first
            // opaque one in dictionary order wins.
            foreach (KeyValuePair<string, string> pair in mImagePaths)
            {
                // GetPixel needs a Bitmap, so other image types are skipped.
                Bitmap segment = LightControlImageCache.GetImage(pair.Value) as Bitmap;
                if (segment == null)
                    continue;
                // Maps the point into the segment's pixels. 66 pixels into a 133-wide rectangle on
                // a 40-wide picture gives x = 66 * 40 / 133 = 19. Max(1, ...) avoids dividing by
                // zero when the rectangle has no width.
                int x = (point.X - bounds.X) * segment.Width / Math.Max(1, bounds.Width);
                int y = (point.Y - bounds.Y) * segment.Height / Math.Max(1, bounds.Height);
                // Alpha above 64 counts as part of the segment, so faint or transparent areas
                // cannot be clicked.
                if (x >= 0 && y >= 0 && x < segment.Width && y < segment.Height && segment.GetPixel(x, y).A > 64)
                    return pair.Key;
            }
            return null;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!mManualLightSwitchingEnabled || e.Button != MouseButtons.Left)
                return;
            string key = HitTest(e.Location);
            if (key == null)
                return;
            bool lit;
            // A segment never set counts as off, so its first click lights it.
            mLightStates.TryGetValue(key, out lit);
            Dictionary<string, bool> changes = new Dictionary<string, bool>();
            // The event carries only this one segment, not every state.
            changes[key] = !lit;
            UpdateLightStates(changes);
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a call through null.
            EventHandler<LightStatesChangedEventArgs> handler = LightStatesChanged;
            if (handler != null)
                handler(this, new LightStatesChangedEventArgs(changes));
        }

        #endregion
    }
}
