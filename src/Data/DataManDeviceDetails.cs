namespace Cognex.GalnoRia.DataMan.Business
{
    using System;
    using System.Collections.Generic;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

    /// <summary>
    /// What a device type is and can do: its mount, internal illumination, set-up recipes,
    /// interfaces, protocol layers, scripts and the features and flags the panes ask for. All of
    /// it comes from one table, mTable, one row per family of device types, derived from the
    /// panes each device type is given (PaneManager) and from what the panes test. The row
    /// order is also the order in which device types are listed in the connection pane.
    /// An instance describes the connected device (Init); the static members answer for any
    /// device type.
    /// </summary>
    public class DataManDeviceDetails
    {
        #region Nested types

        /// <summary>How a device is built in or mounted.</summary>
        public enum DeviceMountType
        {
            Handheld,
            FixedMount,
            Embedded,
            SlideIn,
            eReader,
            InSight_iv2,
        }

        /// <summary>The internal illumination a device has.</summary>
        public enum InternalIlluminationTypes
        {
            /// <summary>Not known (no row for the device type, or a base station).</summary>
            None,
            NoInternalIllumination,
            SingleLightSegmented,
            MultiLightSegmented,
        }

        /// <summary>One row of the capability table (see mTable).</summary>
        private class Row
        {
            public DeviceID[] Ids;
            public DeviceMountType Mount;
            public InternalIlluminationTypes Light;
            public LegacyFourRecipeSupportType Recipes;
            public string Interfaces;
            public string Layers;
            public string PublicScripts;
            public string DeveloperScripts;
            public string Features;
        }

        #endregion

        #region The capability table

        // Words of the features column besides the ApplicationFeature names: the flags below,
        // each read by the property of the same name; LiquidLens and HeightSensor (the focus and
        // height sensor settings of the fixed-mount panes) are read by Parameters.xml only.
        private static readonly string[] mFlags =
        {
            "LiquidLens", "HeightSensor",
            "IsActiveImager", "IsTuningSupported", "IsLightingTuningSupported", "IsCameraFovSupported",
            "IsLiveStreamParametrizable", "IsFTPImageSupportedButImageLiftIsNot", "IsSymbolDifficultySelectable",
            "IsNetworkExternallyConfigurable", "IsTuneAndTrigButtonsSupported", "IsTwoInputsSupported",
            "IsStrobeIlluminationSupported", "IsIdQuickUsageTypeSelectable", "HideDebouncing",
            "IsArtificialRestrictionsRequiredOnInputs", "IsDataMatrixAlgorithmSelectable",
            "UseNetworkSettingsForDisplay", "ImageUpload",
        };

        // Column groups used by several rows.
        private const string NetLayers = "Ethernet TCP_IP Telnet Ftp Other OdbcServer";
        private const string AllLayers = NetLayers + " Industrial Profinet ClassENQIP Ipc";
        private const string Scripts = "parsing DataFormatting";
        private const string DevScripts = "Communication ResultFilter FtpNameGeneration";
        private const string Imager = "IsActiveImager ImageUpload CameraDeviceImageTransfer UseFreezeFlag TimeToDecode Train LicensieFileUpload";
        private const string Fixed = Imager + " ProcessMonitor FanucCamInspect Flashing AddDevice MULTICODE MultiEngineReporting In1 TriggerHardwareStatus IsTuneAndTrigButtonsSupported IsStrobeIlluminationSupported IsLiveStreamParametrizable LiquidLens HeightSensor";
        private const string FixedScripted = Fixed + " IsTuningSupported IsLightingTuningSupported IsCameraFovSupported ScriptReadFromDevice TrainingByFile TransferNowDirectToPrimaryNetworkSettings IsSymbolDifficultySelectable IsIdQuickUsageTypeSelectable IsDataMatrixAlgorithmSelectable";
        private const string Hand = Imager + " HIDConnection ChangeToCDC ConfigurationCode JobCaptureCode DecodeTimeout LEARN_TRIGGER HideDebouncing UsbVendorSpecificCommunicationIsSupported";

        private static Row R(string ids, DeviceMountType mount, InternalIlluminationTypes light, LegacyFourRecipeSupportType recipes,
            string interfaces, string layers, string publicScripts, string developerScripts, string features)
        {
            List<DeviceID> list = new List<DeviceID>();
            foreach (string id in Words(ids))
            {
                list.Add((DeviceID)Enum.Parse(typeof(DeviceID), id));
            }
            foreach (string word in Words(features))
            {
                ApplicationFeature feature;
                if (!Enum.TryParse(word, out feature) && Array.IndexOf(mFlags, word) < 0)
                {
                    throw new ArgumentException("Unknown capability " + word);
                }
            }
            return new Row { Ids = list.ToArray(), Mount = mount, Light = light, Recipes = recipes, Interfaces = interfaces,
                Layers = layers, PublicScripts = publicScripts, DeveloperScripts = developerScripts, Features = features };
        }

        private const DeviceMountType HH = DeviceMountType.Handheld, FM = DeviceMountType.FixedMount, EM = DeviceMountType.Embedded,
            SI = DeviceMountType.SlideIn, ER = DeviceMountType.eReader, IS = DeviceMountType.InSight_iv2;
        private const InternalIlluminationTypes NoL = InternalIlluminationTypes.None, Ext = InternalIlluminationTypes.NoInternalIllumination,
            One = InternalIlluminationTypes.SingleLightSegmented, Multi = InternalIlluminationTypes.MultiLightSegmented;
        private const LegacyFourRecipeSupportType Only = LegacyFourRecipeSupportType.OnlyOne, Four = LegacyFourRecipeSupportType.LegacyFourRecipeSupport,
            Setups = LegacyFourRecipeSupportType.LegacySetupRecipeSupported;

        /// <summary>
        /// ids | mount | illumination | recipes | interfaces | protocol layers | public scripts |
        /// developer-only scripts | features and flags.
        /// </summary>
        private static readonly Row[] mTable =
        {
            R("DM300 DM_300_HRT_A DM530 DM_503_HRT_PRM_A", FM, Multi, Setups, "Serial SERIAL2 Ethernet", AllLayers, Scripts, DevScripts, FixedScripted + " TestMode ManageableSetupIDs"),
            R("DM50Ind_V2 DM_50_HRT_A DM60Ind_V2 DM_60_HRT_A", FM, Multi, Setups, "Serial Ethernet", AllLayers, Scripts, DevScripts, FixedScripted + " TestMode ManageableSetupIDs"),
            R("DMAT70 DM_AT70", FM, Multi, Setups, "Serial Ethernet", AllLayers, Scripts, DevScripts, FixedScripted + " ManageableSetupIDs"),
            R("DM500 DM_500_HRT_A", FM, Multi, Four, "Serial Ethernet", AllLayers, Scripts, DevScripts, FixedScripted),
            R("DM3000 DM_AE50_HRT_A", FM, One, Only, "Serial Ethernet", NetLayers, "", "", Fixed + " CodeQuality"),
            R("DM200 DM100 TI6437EVM_200", FM, One, Four, "Serial Ethernet", NetLayers, "", "", Fixed + " IsArtificialRestrictionsRequiredOnInputs"),
            R("DMCCBasic DMCCSlim DMCCSolo DMCCVector", FM, One, Only, "Serial Ethernet", AllLayers, Scripts, DevScripts, FixedScripted),
            R("DX8000 DX8200 DX8210 DX8300", FM, Multi, Only, "Serial Ethernet", AllLayers, Scripts, DevScripts, FixedScripted + " IRB"),
            R("ID272 ID2005 CIC CIC2005 CIC2A30 IVMDTA35_1000 IVMDTA35_2000", FM, One, Only, "Serial Ethernet", NetLayers, "", "", Fixed + " IsTwoInputsSupported IsArtificialRestrictionsRequiredOnInputs"),
            R("DMV10 DMV74 DMSE545x DataMan150RackUnitStandard ClassID5", FM, Ext, Only, "Serial Ethernet", NetLayers, "", "", Fixed + " CodeQuality HideDebouncing"),
            R("DM8400 DM8401 DM8402 DM8300 DM8400Classic DM8600 DM_8600_CMOS_A DM_8600_CMOS_RGB_A DM_8600_COLOR_A DM_8600_COLOR_RGB_A", HH, Multi, Setups, "Serial", "", Scripts, DevScripts, Hand + " TestMode ManageableSetupIDs ProcessMonitor CodeQuality IsTuningSupported IsLightingTuningSupported MULTICODE ScriptReadFromDevice IsDataMatrixAlgorithmSelectable"),
            R("DM860 DM861 DM861R DM8001 DM_8050_CMOS_A DM_8050_CMOS_RGB_A DM_8050_COLOR_A DM_8050_COLOR_RGB_A", HH, One, Only, "Serial BT WIFI", "", Scripts, DevScripts, Hand + " IsTuningSupported WirelessReader WifiReaderAssociated ScriptReadFromDevice"),
            R("DM8102 DM8102v2 DM8102v3 DM8031 DM_8020_CMOS_A DM_8020_CMOS_RGB_A DM_8020_COLOR_A DM_8020_COLOR_RGB_A", HH, One, Only, "Serial", "", Scripts, DevScripts, Hand + " IsTuningSupported ScriptReadFromDevice"),
            R("DM8100 DM8120 DM8125 DM8200", HH, One, Only, "Serial", "", "", "", Hand),
            R("DM8500 DM8510 DM8520 DM8520R DM8900 DM_9500_PRM_RGB_A DMR DMR750 DM9600 DMXpress rML", HH, Multi, Only, "Serial", "", "", "", "IsActiveImager UseFreezeFlag TimeToDecode Train HIDConnection ConfigurationCode JobCaptureCode DecodeTimeout LEARN_TRIGGER IsFTPImageSupportedButImageLiftIsNot"),
            R("DM9600WI", HH, Multi, Only, "Serial WIFI", "Ethernet TCP_IP Ftp", "", "", "IsActiveImager UseFreezeFlag TimeToDecode Train ConfigurationCode DecodeTimeout LEARN_TRIGGER WirelessReader WifiReaderAssociated IsFTPImageSupportedButImageLiftIsNot"),
            R("DM700 DM_700_PRM_A DM_700_STAND_A DM50_200", HH, One, Only, "Serial", "", "", "", Hand + " IsTuningSupported"),
            R("DM8000_Base", FM, NoL, Only, "Serial Ethernet WIFI", "Ethernet TCP_IP", "", "", "WirelessBase BaseWireless WIMBaseStation WifiBaseStationAssociated CmdSetStaticIP Flashing AddDevice UseNetworkSettingsForDisplay IsNetworkExternallyConfigurable"),
            R("DM8050_BT_Base", FM, NoL, Only, "Serial BT", "", "", "", "WirelessBase BaseWireless"),
            R("DM_8000_CL_X4_A DM_8000_CL_X8_A DM_8000_RS232_X2_A DM_8000_RS422_A DM_8000_RS422_X2_A DM_8000_XFRM_A", SI, One, Only, "Serial SERIAL2 Ethernet WIFI BT", NetLayers, "", "", Imager + " TriggerHardwareStatus"),
            R("ES1Imager ES1ImagerAF ES1_MultisetCustom MethenyImager MethenyImagerAF DAWSON_Imager DAWSON_ImagerAF ISH2D_U DMH_DX SE924 ES4 ImagerDevice", EM, One, Only, "Serial", "", "", "", Imager + " HIDConnection ChangeToCDC DecodeTimeout UsbVendorSpecificCommunicationIsSupported"),
            R("DMMX4000 DMMX7500 DMA120 Dolphin_70e Stinger_35 Honeywell_IT5300", ER, One, Only, "Serial BT", "", "", "", "IsActiveImager Train DecodeTimeout LEARN_TRIGGER"),
            R("MobileComputerBase", FM, NoL, Only, "Serial BT WIFI", "Ethernet TCP_IP", "", "", "WirelessBase BaseWireless WIMBaseStation"),
            R("Igor DMX MatrixVs", IS, Ext, Only, "Ethernet", NetLayers, "", "", Imager + " Flashing AddDevice MultiEngineReporting"),
            R("DM150 DMCU DLSearch SR40 SR1100 DMSeriesFamily", FM, One, Only, "Serial Ethernet", NetLayers, Scripts, DevScripts, Fixed),
        };

        private static string[] Words(string text)
        {
            return (text ?? "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The row of a device type and its index, or null and -1.</summary>
        private static Row FindRow(DeviceID id, out int index)
        {
            for (index = 0; index < mTable.Length; index++)
            {
                if (Array.IndexOf(mTable[index].Ids, id) >= 0)
                {
                    return mTable[index];
                }
            }
            index = -1;
            return null;
        }

        private static bool Lists(string words, string name)
        {
            return Array.IndexOf(Words(words), name) >= 0;
        }

        /// <summary>The position of a device type in the table, or -1 when it has no row.</summary>
        internal static int GetRowIndex(DeviceID id)
        {
            int index;
            FindRow(id, out index);
            return index;
        }

        /// <summary>Whether the row of a device type lists an interface.</summary>
        internal static bool HasInterface(DeviceID id, CommunicationInterface commInterface)
        {
            int index;
            Row row = FindRow(id, out index);
            if (row == null)
            {
                return false;
            }
            foreach (string word in Words(row.Interfaces))
            {
                if ((CommunicationInterface)Enum.Parse(typeof(CommunicationInterface), word) == commInterface)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the row of a device type lists a word among its interfaces, protocol layers or
        /// features and flags (the words the devices attribute of Parameters.xml may name).
        /// </summary>
        internal static bool HasCapability(DeviceID id, string word)
        {
            int index;
            Row row = FindRow(id, out index);
            return row != null && (Lists(row.Interfaces, word) || Lists(row.Layers, word) || Lists(row.Features, word));
        }

        #endregion

        #region Static members

        /// <summary>Whether a device type has a feature; an unknown device type has none.</summary>
        public static bool DeviceSupports(ApplicationFeature feature, DeviceID id)
        {
            int index;
            Row row = FindRow(id, out index);
            return row != null && Lists(row.Features, feature.ToString());
        }

        /// <summary>
        /// The device type of a model name as the device reports it ("DM8600", "DM300X",
        /// "dm-8600"): case, blanks, '-' and '_' are ignored; an exact name wins, else the longest
        /// device type name the model name starts with, when a non-digit follows it. Unknown
        /// when none fits.
        /// </summary>
        public static DeviceID GetDeviceIDFromModelName(string modelName)
        {
            string model = Normalize(modelName);
            DeviceID best = DeviceID.Unknown;
            int bestLength = 0;
            if (model.Length == 0)
            {
                return best;
            }
            foreach (DeviceID id in Enum.GetValues(typeof(DeviceID)))
            {
                string name = Normalize(id.ToString());
                if (id == DeviceID.Unknown || name.Length <= bestLength || !model.StartsWith(name, StringComparison.Ordinal))
                {
                    continue;
                }
                if (model.Length == name.Length || !char.IsDigit(model[name.Length]))
                {
                    best = id;
                    bestLength = name.Length;
                }
            }
            return best;
        }

        private static string Normalize(string name)
        {
            return (name ?? "").ToUpperInvariant().Replace(" ", "").Replace("-", "").Replace("_", "");
        }

        /// <summary>Reads a slide-in module id given as its number or its name.</summary>
        public static bool TryParseSlideInId(string text, out DataManSlideInId slideInId)
        {
            int number;
            string value = (text ?? "").Trim();
            if (int.TryParse(value, out number))
            {
                slideInId = (DataManSlideInId)number;
                return Enum.IsDefined(typeof(DataManSlideInId), slideInId);
            }
            return Enum.TryParse(value, true, out slideInId) && Enum.IsDefined(typeof(DataManSlideInId), slideInId);
        }

        #endregion

        #region Instance: the connected device

        private Row mRow;
        private DeviceID mDeviceID = DeviceID.Unknown;
        private CommunicationInterface mCurrentSlideIn = CommunicationInterface.None;

        /// <summary>
        /// Describes the device with the given identity. The version strings are the device's
        /// (a placeholder is allowed); the device type comes from the firmware device type id and
        /// the interface it reports.
        /// </summary>
        public void Init(string startupVersion, string firmwareVersion, DataManFirmwareDeviceId firmwareDeviceTypeId,
            CommunicationInterface commInterface, ConnectionMethod connectionMethod)
        {
            mDeviceID = DataManDevice.DetermineSetupToolDeviceId(firmwareDeviceTypeId, commInterface);
            int index;
            mRow = FindRow(mDeviceID, out index);
            mCurrentSlideIn = commInterface;
        }

        private bool Has(string word)
        {
            return mRow != null && Lists(mRow.Features, word);
        }

        public bool Supports(ApplicationFeature feature)
        {
            return Has(feature.ToString());
        }

        public DeviceMountType MountType
        {
            get { return mRow != null ? mRow.Mount : DeviceMountType.FixedMount; }
        }

        public InternalIlluminationTypes InternalIlluminationType
        {
            get { return mRow != null ? mRow.Light : InternalIlluminationTypes.None; }
        }

        public LegacyFourRecipeSupportType LegacyFourRecipesSupportType
        {
            get { return mRow != null ? mRow.Recipes : LegacyFourRecipeSupportType.OnlyOne; }
        }

        /// <summary>The interface of the plugged-in module, as reported at Init.</summary>
        public CommunicationInterface CurrentSlideIn
        {
            get { return mCurrentSlideIn; }
        }

        /// <summary>Every script type the device runs (shown in developer mode).</summary>
        public HashSet<ScriptType> SupportedScripts
        {
            get { return mRow == null ? new HashSet<ScriptType>() : ParseScripts(mRow.PublicScripts + " " + mRow.DeveloperScripts); }
        }

        /// <summary>The script types shown to every user.</summary>
        public HashSet<ScriptType> PubliclySupportedScripts
        {
            get { return mRow == null ? new HashSet<ScriptType>() : ParseScripts(mRow.PublicScripts); }
        }

        private static HashSet<ScriptType> ParseScripts(string names)
        {
            HashSet<ScriptType> scripts = new HashSet<ScriptType>();
            foreach (string name in Words(names))
            {
                scripts.Add((ScriptType)Enum.Parse(typeof(ScriptType), name));
            }
            return scripts;
        }

        public bool IsCommInterfaceSupported(CommunicationInterface commInterface)
        {
            return HasInterface(mDeviceID, commInterface);
        }

        /// <summary>
        /// An interface the device has; on a slide-in device only the one of the plugged-in
        /// module (and its serial ports).
        /// </summary>
        public bool IsCommInterfaceConfigurable(CommunicationInterface commInterface)
        {
            if (!IsCommInterfaceSupported(commInterface))
            {
                return false;
            }
            return MountType != DeviceMountType.SlideIn || commInterface == mCurrentSlideIn
                || commInterface == CommunicationInterface.Serial || commInterface == CommunicationInterface.SERIAL2;
        }

        public bool IsCommLayerConfigurable(CommunicationLayerType layer)
        {
            if (mRow == null)
            {
                return false;
            }
            foreach (string word in Words(mRow.Layers))
            {
                if ((CommunicationLayerType)Enum.Parse(typeof(CommunicationLayerType), word) == layer)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An image file can be sent to the device for decoding only in the internal trigger
        /// modes (values 1 and 4, the modes the panes treat as self-triggered acquisition).
        /// </summary>
        public bool IsImageUploadSupportedInTriggerMode(int triggerType)
        {
            return Has("ImageUpload") && (triggerType == 1 || triggerType == 4);
        }

        /// <summary>Images of devices with a camera field of view carry only that field.</summary>
        public ImageMaskingType GetImageMaskingType()
        {
            return IsCameraFovSupported ? ImageMaskingType.FieldOfView : ImageMaskingType.None;
        }

        public bool IsActiveImager { get { return Has("IsActiveImager"); } }
        public bool IsTuningSupported { get { return Has("IsTuningSupported"); } }
        public bool IsLightingTuningSupported { get { return Has("IsLightingTuningSupported"); } }
        public bool IsCameraFovSupported { get { return Has("IsCameraFovSupported"); } }
        public bool IsLiveStreamParametrizable { get { return Has("IsLiveStreamParametrizable"); } }
        public bool IsFTPImageSupportedButImageLiftIsNot { get { return Has("IsFTPImageSupportedButImageLiftIsNot"); } }
        public bool IsSymbolDifficultySelectable { get { return Has("IsSymbolDifficultySelectable"); } }
        public bool IsNetworkExternallyConfigurable { get { return Has("IsNetworkExternallyConfigurable"); } }
        public bool IsTuneAndTrigButtonsSupported { get { return Has("IsTuneAndTrigButtonsSupported"); } }
        public bool IsTwoInputsSupported { get { return Has("IsTwoInputsSupported"); } }
        public bool IsStrobeIlluminationSupported { get { return Has("IsStrobeIlluminationSupported"); } }
        public bool IsIdQuickUsageTypeSelectable { get { return Has("IsIdQuickUsageTypeSelectable"); } }
        public bool HideDebouncing { get { return Has("HideDebouncing"); } }
        public bool IsArtificialRestrictionsRequiredOnInputs { get { return Has("IsArtificialRestrictionsRequiredOnInputs"); } }
        public bool IsDataMatrixAlgorithmSelectable { get { return Has("IsDataMatrixAlgorithmSelectable"); } }
        public bool UseNetworkSettingsForDisplay { get { return Has("UseNetworkSettingsForDisplay"); } }

        #endregion
    }
}
