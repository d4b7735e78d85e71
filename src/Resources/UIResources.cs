/*
 * Looks up UI strings by key in a resource assembly loaded at run time, and formats them with
 * arguments. Assigning ResourceBase loads UI_resources.dll from the running assembly's folder and
 * builds the shared ResourceManager for that base name. GetString and both FormatString overloads
 * create the manager on first use with the Strings_en base if nothing was assigned. All state is
 * static, so every caller shares one manager and the last assigned base name.
 */
using System;
using System.Text;
using System.Resources;
using System.IO;
using System.Reflection;

namespace Cognex.GalnoRia.DataMan.UI.Resources
{
    public class UIResources
    {
        /// <summary>
        /// Setting this reloads the resource assembly and replaces the shared manager; for example,
        /// the value Strings_en yields the base name
        /// Cognex.GalnoRia.DataMan.UI.Resources.Strings_en.
        /// </summary>
        public static string ResourceBase
        {
            set
            {
                _resourceBase = value;
                String asmPath = "";
                string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Location is empty for an assembly loaded from a byte array, so the entry
                // assembly's folder is used instead.
                if (location.Length == 0) location = System.Reflection.Assembly.GetEntryAssembly().Location;
                asmPath = System.IO.Path.GetDirectoryName(location);
                Assembly assembly = loadAssembly("UI_resources,", asmPath + System.IO.Path.DirectorySeparatorChar + "UI_resources.dll");
                resourceManager = new ResourceManager("Cognex.GalnoRia.DataMan.UI.Resources." + value, assembly);
            }
            get
            {
                return _resourceBase;
            }
        }

        static private string _resourceBase;

        /// <summary>
        /// When the file exists, the assembly is loaded from the file's bytes, so it is not bound
        /// to a file path; otherwise it falls back to loading by the given name through normal
        /// probing.
        /// </summary>
        static private Assembly loadAssembly(string fullname, string filename)
        {
            if (File.Exists(filename))
            {
                using (FileStream inStream = File.OpenRead(filename))
                {
                    byte[] file = new Byte[inStream.Length];
                    inStream.Read(file, 0, file.Length);

                    inStream.Close();

                    MemoryStream srm = new MemoryStream(file);
                    Byte[] bytes = new Byte[1024];
                    bool done = false;
                    MemoryStream dstm = new MemoryStream();
                    // Copies in 1024-byte blocks and stops on the first short read; a 2500-byte
                    // file gives reads of 1024, 1024 and 452, and an exact multiple ends with a
                    // zero-byte read that writes nothing.
                    while (!done)
                    {
                        int numRead = srm.Read(bytes, 0, bytes.Length);
                        if (numRead < bytes.Length)
                        {
                            done = true;
                        }
                        dstm.Write(bytes, 0, numRead);
                    }
                    Byte[] bufffer = dstm.GetBuffer();
                    Assembly assembly = Assembly.Load(bufffer);
                    return assembly;
                }
            }
            return Assembly.Load(fullname);
        }
        /// <summary>
        /// Stays null until ResourceBase is assigned, either directly or by the first lookup.
        /// </summary>
        static ResourceManager resourceManager = null;

        /// <summary>
        /// Gets the string corresponding to the key.
        /// </summary>
        /// <param name="key">Unique key corresponding to the string to get</param>
        /// <exception cref="System.ArgumentNullException">key is null</exception>
        /// <exception cref="System.ArgumentException">key is empty</exception>
        /// <exception cref="System.Resources.MissingManifestResourceException">
        /// The manifest cannot find the resource
        /// </exception>
        public static string GetString(string key)
        {
            if (key == null) throw new ArgumentNullException("key");
            if (key.Length.Equals(0)) throw new ArgumentException("key is empty");

            // First-use initialization with the Strings_en base name.
            if (resourceManager == null)
            {
                ResourceBase = "Strings_en";
            }
            if (resourceManager == null) throw new MissingManifestResourceException(
                "resourceManager could not be initialized");

            // A key with no entry yields null here, whereas the FormatString overloads throw
            // MissingManifestResourceException for it.
            string retval = resourceManager.GetString(key);
            return retval;
        }

        public static string FormatString(string formatKey, object arg0)
        {
            if (formatKey == null) throw new ArgumentNullException("key");
            if (arg0 == null) throw new ArgumentNullException("arg0");
            if (formatKey.Length.Equals(0)) throw new ArgumentException("key is empty");

            if (resourceManager == null)
            {
                ResourceBase = "Strings_en";
            }
            if (resourceManager == null) throw new MissingManifestResourceException(
                "resourceManager could not be initialized");

            string unformattedString = resourceManager.GetString(formatKey);
            // Checked before formatting because string.Format would throw ArgumentNullException on
            // a null format.
            if (unformattedString == null) throw new MissingManifestResourceException(
                "Cannot find resource named " + formatKey);

            string retval = string.Format(unformattedString, arg0);
            return retval;
        }
        public static string FormatString(string formatKey, object[] args)
        {
            if (formatKey == null) throw new ArgumentNullException("key");
            if (args == null) throw new ArgumentNullException("args");
            if (formatKey.Length.Equals(0)) throw new ArgumentException("key is empty");

            if (resourceManager == null)
            {
                ResourceBase = "Strings_en";
            }
            if (resourceManager == null) throw new MissingManifestResourceException(
                "resourceManager could not be initialized");

            string unformattedString = resourceManager.GetString(formatKey);
            if (unformattedString == null) throw new MissingManifestResourceException(
                "Cannot find resource named " + formatKey);

            // Each array element fills the matching placeholder: a resource text of "{0} of {1}"
            // with args {2, 5} gives "2 of 5".
            string retval = string.Format(unformattedString, args);
            return retval;
        }
    }
}
