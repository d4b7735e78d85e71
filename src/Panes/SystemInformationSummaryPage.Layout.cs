/*
 * Gathers a device's public information into a list of strings indexed by PublicDeviceInfoItem,
 * then writes it out as labeled lines. GetInfo creates a fresh collection and fills each slot by
 * looking up fixed setup paths through manager.SetupContainer.MainSetup, leaving a slot null when
 * its parameter is absent. GetInfo also reads an upgrade key file under the common program files
 * folder and combines it with the shipped and base versions to work out the latest allowed
 * firmware version. Export, called on a filled collection, writes a timestamp and then one line
 * for each non-null slot in a fixed order, with each label taken from UIResources.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cognex.GalnoRia.DataMan.UIBase;
using System.Windows.Forms;
using System.IO;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Business;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// This class holds all public information of the device. This information is used for the
    /// device system information summary and also for exporting the device information to a file.
    /// </summary>
    public class PublicDeviceInfoCollection : List<String>
    {
        /// <summary>
        /// Creates a new instance of the PublicDeviceInfoCollection class.
        /// </summary>
        public PublicDeviceInfoCollection()
        {
            // Clear then AddRange of a new string array gives one slot per enum value, all null;
            // for example, an enum with 18 members gives Count 18 and 18 nulls. Null is what
            // Export treats as "not available", so items that are never set are simply left out.
            Clear();
            AddRange(new string[Enum.GetValues(typeof(PublicDeviceInfoItem)).Length]);
        }

        /// <summary>
        /// Gets or sets a value of an item in the PublicDeviceInfoCollection collection using its
        /// enumeration type.
        /// </summary>
        /// <remarks>
        /// This indexer works exactly the same as List indexer, except it uses the enumeration
        /// values of PublicDeviceInfoItem type instead of integers.
        /// </remarks>
        public string this[PublicDeviceInfoItem index]
        {
            get
            {
                // The enum value is used directly as the list position, so the enum members must
                // stay numbered from 0 to count-1 with no gaps; a value outside that range makes
                // List throw ArgumentOutOfRangeException.
                return base[(int)index];
            }
            set
            {
                // Setting a slot to null is allowed and makes Export skip that item again.
                base[(int)index] = value;
            }
        }

        #region Static IDs

        // Parameters on the device:
        static string devicePathId = "/Info/Device";
        /// <summary>
        /// Each path names one parameter in the device's setup tree. GetInfo passes it to
        /// ContentDataObject and casts the result to the parameter type it expects, so changing a
        /// path changes which device value fills that slot.
        /// </summary>
        static string SNPathId = "/Info/Serial number";
        static string deviceNamePathId = "/Info/Device name";
        static string slideInIdPathId = "/Info/Hardware/Slide-in id";
        static string macPathId = "/Communication/Interfaces/EN0/MAC address";
        static string versionPathId = "/Info/Version";
        static string baseVersionPathId = "/Info/BaseVersion";
        static string startupVersionPathId = "/Info/Startup version";
        static string bootloaderVersionPathId = "/Info/Bootloader version";
        static string apploaderVersionPathId = "/Info/Apploader version";
        static string failsafeVersionPathId = "/Info/Failsafe version";
        static string pdtFirmwareVersionPathId = "/Info/PDT Version";
        static string pdtBootloaderVersionPathId = "/Info/PDT Bootloader version";
        static string licenseBitPathId = "/Info/Software/Enabled licenses";
        static string liquidLensEnablePathId = "/Camera/Liquid Lens/Enable";
        static string illuminationEnhancedPathId = "/Camera/Enhanced illumination";
        static string heightSensorStatusPathId = "/Height-Sensor/Status";
        static string customerDefaultsPeresentPathId = "/Info/Software/User specific defaults";

        #endregion

        /// <summary>
        /// Gets the public information of the device.
        /// </summary>
        /// <param name="manager">The manager used to get the device information.</param>
        /// <param name="developerMode">If developer mode checked.</param>
        /// <param name="deviceInfo">Output the PublicDeviceInfoCollection</param>
        static public void GetInfo(ManagerBase manager, bool developerMode, out PublicDeviceInfoCollection deviceInfo)
        {
            DataManSlideInId slideInIdEnum;

            // The out parameter always receives a new collection, so callers never see values from
            // an earlier call; any item whose parameter is missing stays null.
            deviceInfo = new PublicDeviceInfoCollection();

            //Device type
            DisplayParameter device = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(devicePathId);
            // ContentDataObject can return null when the device lacks the parameter, and a cast of
            // null stays null, so this check skips the item. A non-null object of another type
            // would make the direct cast throw InvalidCastException.
            if (device != null)
            {
                // The raw device string is turned into a display model name before it is stored.
                // The raw value is still read further down through device.ValueString to choose
                // the default vendor and id.
                deviceInfo[PublicDeviceInfoItem.DeviceType] = DeviceUtils.GetDeviceModelNameForUserDisplay(device.Value);
            }

            //Seial number
            DisplayParameter SN = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(SNPathId);
            if (SN != null)
            {
                deviceInfo[PublicDeviceInfoItem.SerialNumber] = SN.Value;
            }

            //Firmware
            DisplayParameter version = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(versionPathId);
            if (version != null)
            {
                deviceInfo[PublicDeviceInfoItem.FirmwareVersion] = version.Value;
            }

            //Firmware base version
            DisplayParameter baseVersion = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(baseVersionPathId);
            if (baseVersion != null)
            {
                deviceInfo[PublicDeviceInfoItem.FirmwareBaseVersion] = baseVersion.Value;
            }

            //Latest Allowed Version
            string progFiles = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
            // This builds the folder that holds the License subfolder: the common program files
            // path plus either two fixed subfolder names or ProgramFilesSubFolder.
            // ProgramFilesSubFolder is appended with no separator, so it must begin with a
            // directory separator. The += also changes progFiles.
            string render64 = null;
            if (CompanySpecificResources.ProgramFilesSubFolder==null)
                render64 = progFiles += System.IO.Path.DirectorySeparatorChar + "Cognex" + System.IO.Path.DirectorySeparatorChar + "DataMan";
            else
                render64 = progFiles += CompanySpecificResources.ProgramFilesSubFolder;

            // In the default branch, upgradeFile ends as the common files path, then the two fixed
            // subfolders, then License, then upgradekey.txt.
            string upgradeFile = render64 += System.IO.Path.DirectorySeparatorChar + "License" + System.IO.Path.DirectorySeparatorChar + "upgradekey.txt";
            // fileExists ends false if either the License folder or the file itself is missing; in
            // that case the key store is skipped, and no upgrade keys count.
            bool fileExists = true;
            // first open the file and read it
            if (!System.IO.Directory.Exists(Path.GetDirectoryName(upgradeFile)))
            {
                fileExists = false;
            }
            if (!File.Exists(upgradeFile))
            {
                fileExists = false;
            }

            // get the shipped version
            DeviceVersion shippedVersion = null;

            // Each of these four lookups fetches the object twice, once for the null test and once
            // to read ValueString. A missing entry leaves the local null, so the defaults below
            // apply.
            if (manager.SetupContainer.MainSetup.ContentDataObject("/Info/Shipped version") != null)
            {
                shippedVersion = new DeviceVersion(manager.SetupContainer.MainSetup.ContentDataObject("/Info/Shipped version").ValueString);
            }

            // get the baseversion
            DeviceVersion baseVersionFW = null;
            if (manager.SetupContainer.MainSetup.ContentDataObject("/Info/BaseVersion") != null)
            {
                baseVersionFW = new DeviceVersion(manager.SetupContainer.MainSetup.ContentDataObject("/Info/BaseVersion").ValueString);
            }

            // get the deviceId
            String vendor = null;
            if (manager.SetupContainer.MainSetup.ContentDataObject("/Info/ManufacturerID") != null)
            {
                vendor = manager.SetupContainer.MainSetup.ContentDataObject("/Info/ManufacturerID").ValueString;
            }
            String id = null;
            if (manager.SetupContainer.MainSetup.ContentDataObject("/Info/DeviceID") != null)
            {
                id = manager.SetupContainer.MainSetup.ContentDataObject("/Info/DeviceID").ValueString;
            }

            // Missing shipped and base versions fall back to 2.1 and 2.0, so the version
            // comparison below always has two non-null operands.
            if (shippedVersion == null)
            {
                shippedVersion = new DeviceVersion("2.1");   // set this one to a default version
            }
            if (baseVersionFW == null)
            {
                baseVersionFW = new DeviceVersion("2.0");   // set this one to a default version
            }
            // The default vendor depends on the raw device string. It is "1" unless a device value
            // is present and does not start with "DM", in which case it is "4". For example,
            // "DM7500" keeps "1" and "6300" gets "4"; with no device parameter at all it stays
            // "1".
            if (vendor == null)
            {
                vendor = "1";   // set this to a default hardcoded value for backwards compatibility
                if (device != null && !device.ValueString.StartsWith("DM"))
                {
                    vendor = "4";   // set this to the default for not bogus devices.
                }
            }
            // With no reported DeviceID, the raw device string picks a fixed id, and each id is
            // shared by a DM-prefixed name and a numeric name; for example, both "DM7550" and
            // "6320" give "12". Matching is exact and case-sensitive, so "DM7500LR" does not take
            // the "DM7500" branch. Any other name, including the empty string used when no device
            // parameter exists, gives "0".
            if (id == null)
            {
                try
                {
                    String ds = device != null ? device.ValueString : "";
                    if (ds.Equals("DM7500") || ds.Equals("6300"))
                    {
                        id = "13";
                    }
                    else if (ds.Equals("DM7550") || ds.Equals("6320"))
                    {
                        id = "12";
                    }
                    else if (ds.Equals("DM7500LR") || ds.Equals("6300ILR"))
                    {
                        id = "18";
                    }
                    else if (ds.Equals("DM7550LR") || ds.Equals("6320ILR"))
                    {
                        id = "17";
                    }
                    else
                    {
                        id = "0";
                        deviceInfo[PublicDeviceInfoItem.LatestAllowedVersion] = "All";
                    }
                }
                catch (System.Exception)
                {
                    Cognex.GalnoRia.DataMan.Utils.Debug.print(deviceInfo, ExtendedTraceEventType.Error, "No Device Id on uploading Firmware");
                }
            }

            // get some upgrade versions
            DeviceVersion upgradeVersionFW = new DeviceVersion("0.0");   // initialize a null one

            if (fileExists == true)
            {

                // iterate the file into a look up hash
                UpgradeKeyStore keyStore = new UpgradeKeyStore(upgradeFile);

                // get the bag of keys
                foreach (UpgradeKey key in keyStore)
                {
                    // A key counts only when its Device equals the id and its Vendor equals the
                    // vendor found above. Each matching key is folded into upgradeVersionFW
                    // through DeviceVersion.Max.
                    if (key.Device.Equals(id) && vendor.Equals(key.Vendor))
                    {
                        upgradeVersionFW = DeviceVersion.Max(upgradeVersionFW, new DeviceVersion(key.Version));
                    }
                }
            }

            // The shipped and base versions are combined first, and that result is then combined
            // with the upgrade version through DeviceVersion.Max.
            DeviceVersion tempMax = DeviceVersion.Max(shippedVersion, baseVersionFW); // see if the base is bigger
            DeviceVersion toRet = DeviceVersion.Max(tempMax, upgradeVersionFW); // see if there's an upgrade key that modifies that

            // Only the major and minor parts are kept. A result with MajorVersion 5 and
            // MinorVersion 4 is stored as "5.4", and any further part is dropped. This assignment
            // runs for every device.
            deviceInfo[PublicDeviceInfoItem.LatestAllowedVersion] = (toRet.MajorVersion.ToString() + "." + toRet.MinorVersion.ToString());

            // Device Bootloader version
            DisplayParameter bootloaderVersion = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(bootloaderVersionPathId);
            if (bootloaderVersion != null)
            {
                deviceInfo[PublicDeviceInfoItem.BootloaderVersion] = bootloaderVersion.Value;
            }

            //license bits
            DisplayParameter licenseBit = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(licenseBitPathId);
            if (licenseBit != null)
            {
                // The enabled licenses arrive as one comma-separated string, and the pieces are
                // passed to FeatureKeys as they are, without trimming.
                string[] licenseBitValues = licenseBit.Value.Split(new char[] { ',' });
                if (licenseBitValues.Length > 0)
                {
                    DeviceVersion version1;
                    // A firmware version text containing "Development" is replaced by the fixed
                    // 99.99.99 before FeatureKeys is built; any other firmware string is parsed as
                    // it is.
                    if (version.ValueString.Contains("Development"))
                    {
                        version1 = new DeviceVersion("99.99.99");
                    }
                    else
                    {
                        version1 = new DeviceVersion(version.ValueString);
                    }

                    // FeatureKeys receives the manager, the developer mode flag and this version.
                    // It supplies the display text for the license list and, when the result is
                    // non-null, a model name.
                    FeatureKeys keys = new FeatureKeys(manager, developerMode, version1);
                    deviceInfo[PublicDeviceInfoItem.FeatureKeys] = keys.GetFeatureKeysForDisplay(licenseBitValues);

                    string modelName = keys.GetModelNameForFeatureKeys(licenseBitValues);
                    if (modelName != null)
                    {
                        // A model name stored here takes precedence in Export over the DeviceType
                        // set earlier, because Export prints DeviceModel whenever it is non-null.
                        deviceInfo[PublicDeviceInfoItem.DeviceModel] = modelName;
                    }
                }
            }

            //Startup version
            DisplayParameter startupVersion = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(startupVersionPathId);
            if (startupVersion != null)
            {
                deviceInfo[PublicDeviceInfoItem.StartupVersion] = startupVersion.Value;
            }

            //Apploader version
            DisplayParameter apploaderVersion = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(apploaderVersionPathId);
            if (apploaderVersion != null)
            {
                deviceInfo[PublicDeviceInfoItem.ApploaderVersion] = apploaderVersion.Value;
            }

            //Failsafe version
            DisplayParameter failsafeVersion = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(failsafeVersionPathId);
            if (failsafeVersion != null)
            {
                deviceInfo[PublicDeviceInfoItem.FailsafeVersion] = failsafeVersion.Value;
            }

            //MAC address
            TextParameter mac = (TextParameter)manager.SetupContainer.MainSetup.ContentDataObject(macPathId);
            if (mac != null)
            {
                deviceInfo[PublicDeviceInfoItem.MacAddress] = mac.Value;
            }

            //Device Name
            TextParameter deviceName = (TextParameter)manager.SetupContainer.MainSetup.ContentDataObject(deviceNamePathId);
            if (deviceName != null)
            {
                deviceInfo[PublicDeviceInfoItem.DeviceName] = deviceName.Value;
            }

            //Communication Module Type
            DisplayParameter slideInId = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(slideInIdPathId);
            // The communications module is reported only for slide-in mounted devices, and only
            // when the slide-in id both exists and parses into DataManSlideInId.
            if ((slideInId != null) && (manager.DeviceDetails.MountType == DataManDeviceDetails.DeviceMountType.SlideIn))
            {
                string commTypeTranslationId = null;

                if (DataManDeviceDetails.TryParseSlideInId(slideInId.Value, out slideInIdEnum))
                {
                    // Unknown, Emergency and any unlisted value leave the translation id null, so
                    // no communications module entry is stored. None maps to the unknown-module
                    // label, and both WiFi variants share one label.
                    switch (slideInIdEnum)
                    {
                        case DataManSlideInId.Unknown:
                        case DataManSlideInId.Emergency:
                            break;

                        case DataManSlideInId.None:
                            commTypeTranslationId = "lblCommunicationsModuleUnknown";
                            break;

                        case DataManSlideInId.Standard:
                            commTypeTranslationId = "lblCommunicationsModuleStandard";
                            break;

                        case DataManSlideInId.Serial:
                            commTypeTranslationId = "lblCommunicationsModuleSerial";
                            break;

                        case DataManSlideInId.Ethernet:
                            commTypeTranslationId = "lblCommunicationsModuleEthernet";
                            break;

                        case DataManSlideInId.Wifi:
                        case DataManSlideInId.WifiAndBluetooth:
                            commTypeTranslationId = "lblCommunicationsModuleWiFi";
                            break;

                        case DataManSlideInId.Bluetooth:
                            commTypeTranslationId = "lblCommunicationsModuleBluetooth";
                            break;

                        case DataManSlideInId.Manufacturing:
                            commTypeTranslationId = "lblCommunicationsModuleManufacturing";
                            break;

                        case DataManSlideInId.EmergencyModule:
                            commTypeTranslationId = "lblCommunicationsModuleEmergency";
                            break;

                        default:
                            break;
                    }
                }

                if (commTypeTranslationId != null)
                {
                    // The stored value is the localized text, not the resource key, so Export
                    // prints it directly.
                    deviceInfo[PublicDeviceInfoItem.CommunicationsModule] = UI.Resources.UIResources.GetString(commTypeTranslationId);
                }
            }

            //Installed Hardware
            {
                // This collects the present hardware features into one comma-separated string.
                // Each addition adds ", " first only when the string already has content, so a
                // liquid lens plus a height sensor gives the lens text, a comma and a space, then
                // the sensor text, with no leading separator.
                string hardware = "";

                BooleanParameter liquidLens = (BooleanParameter)manager.SetupContainer.MainSetup.ContentDataObject(liquidLensEnablePathId);

                // Liquid lens and enhanced illumination count as installed whenever their
                // parameter exists, whatever its boolean value.
                if (liquidLens != null)
                {
                    if (hardware.Length > 0)
                    {
                        hardware += ", ";
                    }
                    hardware += UI.Resources.UIResources.GetString("LiquidLens");
                }

                BooleanParameter illuminationEnhanced = (BooleanParameter)manager.SetupContainer.MainSetup.ContentDataObject(illuminationEnhancedPathId);

                if (illuminationEnhanced != null)
                {
                    if (hardware.Length > 0)
                    {
                        hardware += ", ";
                    }
                    hardware += UI.Resources.UIResources.GetString("HPIA");
                }

                DisplayParameter heightSensorStatus = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(heightSensorStatusPathId);

                if (heightSensorStatus != null)
                {
                    // The height sensor counts only when its status text is exactly "OK", compared
                    // case-sensitively.
                    if (heightSensorStatus.ValueString == "OK")
                    {
                        if (hardware.Length > 0)
                        {
                            hardware += ", ";
                        }
                        hardware += UI.Resources.UIResources.GetString("HeightSensor");
                    }
                }

                DisplayParameter customerDefaults = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(customerDefaultsPeresentPathId);

                if (customerDefaults != null)
                {
                    // User specific defaults are listed only when the value text is exactly
                    // "true", compared case-sensitively; their label comes from the "custom"
                    // resource.
                    if (customerDefaults.ValueString == "true")
                    {
                        if (hardware.Length > 0)
                        {
                            hardware += ", ";
                        }
                        hardware += UI.Resources.UIResources.GetString("custom");
                    }
                }


                // An empty string is not stored, so the slot stays null and Export leaves out the
                // installed hardware line.
                if (hardware.Length > 0)
                {
                    deviceInfo[PublicDeviceInfoItem.InstalledHardware] = hardware;
                }
            }

            //PDT device firmware version
            DisplayParameter pdtFirmwareVersion = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(pdtFirmwareVersionPathId);
            // The PDT firmware and bootloader versions are read last; a device without these
            // parameters leaves both slots null.
            if (pdtFirmwareVersion != null)
            {
                deviceInfo[PublicDeviceInfoItem.PdtFirmwareVersion] = pdtFirmwareVersion.Value;
            }

            //PDT device bootloader version
            DisplayParameter pdtBootloaderVersion = (DisplayParameter)manager.SetupContainer.MainSetup.ContentDataObject(pdtBootloaderVersionPathId);
            if (pdtBootloaderVersion != null)
            {
                deviceInfo[PublicDeviceInfoItem.PdtBootloaderVersion] = pdtBootloaderVersion.Value;
            }
        }

        /// <summary>
        /// Writes the public device information to a file.
        /// </summary>
        /// <param name="text">The ITextBuilder interface which is used to write the information.</param>
        public void Export(ITextBuilder text)
        {
            // The timestamp line is always written first, using the local time at export in the
            // default format of the current culture.
            text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDateTime"), DateTime.Now.ToString());
            
            // The device line prefers DeviceModel, which comes from the feature keys, and falls
            // back to DeviceType. If both are null, no device line is written.
            if (null==this[PublicDeviceInfoItem.DeviceModel])
            {
                if (this[PublicDeviceInfoItem.DeviceType] != null)
                {
                    text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDialogDevice"), this[PublicDeviceInfoItem.DeviceType]);
                }
                
            }
            else
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDialogDevice"), this[PublicDeviceInfoItem.DeviceModel]);
            }
            
            // Each remaining item follows the same rule: a null slot is skipped, otherwise one
            // labeled line is written. The order of these checks, not the enum order, sets the
            // order of lines in the output.
            if (this[PublicDeviceInfoItem.SerialNumber] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDialogSerialNumber"), this[PublicDeviceInfoItem.SerialNumber]);
            }

            if (this[PublicDeviceInfoItem.DeviceName] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDeviceName"), this[PublicDeviceInfoItem.DeviceName]);
            }

            if (this[PublicDeviceInfoItem.CommunicationsModule] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblCommunicationsModule"), this[PublicDeviceInfoItem.CommunicationsModule]);
            }

            if (this[PublicDeviceInfoItem.MacAddress] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoMac"), this[PublicDeviceInfoItem.MacAddress]);
            }

            if (this[PublicDeviceInfoItem.FirmwareVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDialogVersion"), this[PublicDeviceInfoItem.FirmwareVersion]);
            }

            if (this[PublicDeviceInfoItem.LatestAllowedVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblLatestAllowedVersion"), this[PublicDeviceInfoItem.LatestAllowedVersion]);
            }

            if (this[PublicDeviceInfoItem.StartupVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDialogStartupVersion"), this[PublicDeviceInfoItem.StartupVersion]);
            }
                        
            if (this[PublicDeviceInfoItem.BootloaderVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoDialogBootloaderVersion"), this[PublicDeviceInfoItem.BootloaderVersion]);
            }

            if (this[PublicDeviceInfoItem.ApploaderVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("labelApploaderVersion"), this[PublicDeviceInfoItem.ApploaderVersion]);
            }

            if (this[PublicDeviceInfoItem.FailsafeVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("labelFailsafeVersion"), this[PublicDeviceInfoItem.FailsafeVersion]);
            }

            // The PDT bootloader line is written before the PDT firmware line, which is the
            // reverse of the order in which GetInfo fills them.
            if (this[PublicDeviceInfoItem.PdtBootloaderVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("labelMobileComputerBootloaderVersion"), this[PublicDeviceInfoItem.PdtBootloaderVersion]);
            }

            if (this[PublicDeviceInfoItem.PdtFirmwareVersion] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("labelMobileComputerVersion"), this[PublicDeviceInfoItem.PdtFirmwareVersion]);
            }

            if (this[PublicDeviceInfoItem.InstalledHardware] != null)
            {
                text.WriteLine(UI.Resources.UIResources.GetString("lblSystemInfoInstalledHardware"), this[PublicDeviceInfoItem.InstalledHardware]);
            }

            if (this[PublicDeviceInfoItem.FeatureKeys] != null)
            {
                // This slot holds the text built by GetFeatureKeysForDisplay, and it is written as
                // the last line.
                text.WriteLine(UI.Resources.UIResources.GetString("lblLicenseBits"), this[PublicDeviceInfoItem.FeatureKeys]);
            }
        }
    }
}
