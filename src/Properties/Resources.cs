/*
 * Serves the program's embedded images by name through one ResourceManager, created on first use
 * and reused afterwards. Each image property calls GetObject with its key and casts the result to
 * Bitmap, so a key missing from the resource set yields null, while an entry that is not a bitmap
 * throws InvalidCastException.
 */
using System.Drawing;
using System.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Properties
{
    /// <summary>
    /// Strongly typed access to the program's own images in Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        #region Fields

        private static ResourceManager mResourceManager;

        #endregion

        #region Properties

        /// <summary>
        /// The resource manager over Properties.Resources, created on first use.
        /// </summary>
        private static ResourceManager ResourceManager
        {
            get
            {
                // The null check makes the first image access create the manager; every later
                // access reuses the same instance.
                if (mResourceManager == null)
                {
                    // The base name must match the embedded resource set's name, or GetObject
                    // throws MissingManifestResourceException.
                    mResourceManager = new ResourceManager("Cognex.GalnoRia.DataMan.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return mResourceManager;
            }
        }

        internal static Bitmap cut
        {
            // Each access returns the object GetObject hands back for the key.
            get { return (Bitmap)ResourceManager.GetObject("cut"); }
        }

        internal static Bitmap copy
        {
            get { return (Bitmap)ResourceManager.GetObject("copy"); }
        }

        internal static Bitmap paste
        {
            get { return (Bitmap)ResourceManager.GetObject("paste"); }
        }

        internal static Bitmap completeWord
        {
            get { return (Bitmap)ResourceManager.GetObject("completeWord"); }
        }

        internal static Bitmap insertSnippet
        {
            get { return (Bitmap)ResourceManager.GetObject("insertSnippet"); }
        }

        internal static Bitmap Tab_X
        {
            get { return (Bitmap)ResourceManager.GetObject("Tab_X"); }
        }

        internal static Bitmap Tab_Check
        {
            get { return (Bitmap)ResourceManager.GetObject("Tab_Check"); }
        }

        internal static Bitmap info16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("info16x16"); }
        }

        #endregion
    }
}
