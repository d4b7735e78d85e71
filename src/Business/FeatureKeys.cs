namespace Cognex.GalnoRia.DataMan.Business
{
    using System;
    using System.Collections.Generic;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.UIBase;

    /// <summary>
    /// Reads the licence bits a device reports (the names of its installed feature keys) for
    /// display. It only reads what the device reports; it makes and changes no key.
    /// </summary>
    public class FeatureKeys
    {
        private readonly bool mDeveloperMode;

        /// <param name="manager">The manager of the connected device.</param>
        /// <param name="developerMode">Show every reported bit, also those this program does not know.</param>
        /// <param name="firmwareVersion">The device's firmware version.</param>
        public FeatureKeys(ManagerBase manager, bool developerMode, DeviceVersion firmwareVersion)
        {
            mDeveloperMode = developerMode;
        }

        /// <summary>
        /// The reported keys, comma separated: those that name a known feature, and in developer
        /// mode every reported bit.
        /// </summary>
        public string GetFeatureKeysForDisplay(string[] licenseBits)
        {
            List<string> shown = new List<string>();
            foreach (string bit in licenseBits)
            {
                string name = bit.Trim();
                FeatureKey key;
                if (name.Length > 0 && (mDeveloperMode || (Enum.TryParse(name, out key) && !IsNumber(name))) && !shown.Contains(name))
                {
                    shown.Add(name);
                }
            }
            return string.Join(", ", shown.ToArray());
        }

        /// <summary>
        /// The model name among the reported bits (a bit naming a device type), or null.
        /// </summary>
        public string GetModelNameForFeatureKeys(string[] licenseBits)
        {
            foreach (string bit in licenseBits)
            {
                string name = bit.Trim();
                if (!IsNumber(name) && DataManDeviceDetails.GetDeviceIDFromModelName(name) != DeviceID.Unknown)
                {
                    return name;
                }
            }
            return null;
        }

        private static bool IsNumber(string text)
        {
            int number;
            return int.TryParse(text, out number);
        }
    }
}
