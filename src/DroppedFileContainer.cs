using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI
{
    /// <summary>
    /// This class is used to process a drop event, which can be initiated from 
    /// explorer, desktop or an application. Using data format of FileDrop,
    /// all the files will be retrieved, then separated according to its
    /// file extension, and being store in Files dictionary.
    /// </summary>
    public class DroppedFileContainer
    {
        private static Dictionary<String, DroppedFileType> KnownFileExtensions;
        public DroppedFileContainer()
        { 
        }
        public DroppedFileContainer(string[] filePaths)
        {
            AddFileNames(filePaths);
        }
        /// <summary>
        /// This contains the list of files separated into groups, one for each
        /// DroppedFileType. 
        /// </summary>
        public MultiMap<DroppedFileType, string> Files = new MultiMap<DroppedFileType, string>();

        /// <summary>
        /// Clear out the current value of the file names.
        /// </summary>
        public void Clear()
        {
            Files.Clear();
        }

        /// <summary>
        /// Add the full paths to a file in the Files. Files of same type will
        /// be appended together to a list.
        /// </summary>
        /// <param name="filePaths"></param>
        public void AddFileNames(String[] filePaths)
        {
            foreach (String path in filePaths)
            {
                // Extensions are lowered so ".JPG" and ".jpg" both match the lowercase keys; a
                // path with no extension gives an empty string and ends up Unknown.
                String ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
                DroppedFileType type = GetDroppedFileTypeFromExt(ext);
                // Unrecognised files are still stored under Unknown, so one stray file makes the
                // key count exceed one and blocks the whole drop.
                Files.Add(type, path);
            }
        }
        /// <summary>
        /// Each extension may be added only once; a repeated key makes Add throw and the type fails
        /// to initialise.
        /// </summary>
        static DroppedFileContainer()
        {
            KnownFileExtensions = new Dictionary<string, DroppedFileType>();
            KnownFileExtensions.Add(".bmp", DroppedFileType.Image);
            KnownFileExtensions.Add(".jpg", DroppedFileType.Image);
            KnownFileExtensions.Add(".cfg", DroppedFileType.Cfg);
            KnownFileExtensions.Add(".cdc", DroppedFileType.Cdc);
            KnownFileExtensions.Add(".gz", DroppedFileType.Firmware);
            KnownFileExtensions.Add(".xml", DroppedFileType.License);
        }
        /// <summary>
        /// Get a supported type for file extension. When a new file type is
        /// added, the DroppedFileContainer's constructor needs be modified,
        /// to map the extension to dropped file type.
        /// </summary>
        /// <param name="fileExt"></param>
        /// <returns></returns>
        public static DroppedFileType GetDroppedFileTypeFromExt(String fileExt)
        {
            DroppedFileType type;
            // Lookup is case-sensitive, so callers must pass a lowercase extension including the
            // leading dot.
            if (KnownFileExtensions.TryGetValue(fileExt, out type))
                return type;
            return DroppedFileType.Unknown;
        }
        public bool CanProcessDragDrop()
        {
            return GetCommonFileType() != DroppedFileType.Unknown;
        }
        public DroppedFileType GetCommonFileType()
        {
            // Any mix of kinds, or an empty container, counts as no common type, so a drop is only
            // handled when every file maps to the same key.
            if (Files.Keys.Count != 1) return DroppedFileType.Unknown;
            return Files.Keys.ToArray()[0];
        }
    }
}
