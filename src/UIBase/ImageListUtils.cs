namespace Cognex.GalnoRia.DataMan.UIBase
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Loads icons and bitmaps embedded in the program by manifest resource name, and maps device
    /// model names to the device icons of InitializeDeviceImageList.
    /// </summary>
    public static class ImageListUtils
    {
        private const string DeviceIconPrefix = "Cognex.GalnoRia.DataMan.UI.Images.Icons.treeview.";

        /// <summary>The device icons, in image-list order; "top" names the top view of a model.</summary>
        private static readonly string[] mDeviceIcons =
        {
            "AT70", "DM50", "DM60", "DM300top", "DM500top", "DM503", "DM700",
            "DM8000", "DM8020", "DM8050", "DM8600", "DM9500", "DMAE50"
        };

        /// <summary>Adds icon to imageList; a null icon (a missing resource) is skipped.</summary>
        public static void AddIconImageToImageList(ImageList imageList, Icon icon)
        {
            if (imageList != null && icon != null)
                imageList.Images.Add(icon);
        }

        /// <summary>The embedded icon with this manifest name, or null when there is none.</summary>
        public static Icon IconFromResource(string resourceName)
        {
            using (Stream stream = typeof(ImageListUtils).Assembly.GetManifestResourceStream(resourceName))
            {
                return stream == null ? null : new Icon(stream);
            }
        }

        /// <summary>
        /// The embedded bitmap (bmp, png ...) with this manifest name, or null. With
        /// makeTransparent, a bitmap without alpha channel gets its lower-left pixel colour as the
        /// transparent colour.
        /// </summary>
        public static Bitmap ImageFromResourceBitmap(string resourceName, bool makeTransparent)
        {
            using (Stream stream = typeof(ImageListUtils).Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    return null;
                using (Image loaded = Image.FromStream(stream))
                {
                    bool hasAlpha = Image.IsAlphaPixelFormat(loaded.PixelFormat);
                    Bitmap bitmap = new Bitmap(loaded);
                    if (makeTransparent && !hasAlpha)
                        bitmap.MakeTransparent();
                    return bitmap;
                }
            }
        }

        /// <summary>Fills imageList from an embedded strip bitmap, one image per ImageSize.Width pixels.</summary>
        public static void InitializeImageListFromResourceBitmap(ImageList imageList, string resourceName)
        {
            Image strip = ImageFromResourceBitmap(resourceName, true);
            if (strip == null)
                return;
            imageList.Images.Clear();
            imageList.Images.AddStrip(strip);
        }

        /// <summary>A new image list with the device icons, in the order GetDeviceImageIndex counts.</summary>
        public static ImageList InitializeDeviceImageList()
        {
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.ImageSize = new Size(16, 16);
            foreach (string name in mDeviceIcons)
            {
                Icon icon = IconFromResource(DeviceIconPrefix + name + ".ico");
                imageList.Images.Add(icon != null ? icon.ToBitmap() : new Bitmap(16, 16));
            }
            return imageList;
        }

        /// <summary>
        /// The index of the icon for a device model name ("DM8600", "dm-300x" ...): the icon with
        /// the longest name the model name starts with (case, '-', '_' and blanks ignored); -1 when none fits.
        /// </summary>
        public static int GetDeviceImageIndex(string modelName)
        {
            string model = (modelName ?? "").ToUpperInvariant().Replace("-", "").Replace("_", "").Replace(" ", "");
            int best = -1;
            int bestLength = 0;
            for (int i = 0; i < mDeviceIcons.Length; i++)
            {
                string name = mDeviceIcons[i].ToUpperInvariant().Replace("TOP", "");
                if (name.Length > bestLength && model.StartsWith(name, StringComparison.Ordinal))
                {
                    best = i;
                    bestLength = name.Length;
                }
            }
            return best;
        }
    }
}
