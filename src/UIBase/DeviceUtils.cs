namespace Cognex.GalnoRia.DataMan.UIBase
{
    using System;
    using System.Collections.Generic;
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

    /// <summary>
    /// Device-model facts the UI needs: the light segments and their pictures, the aimer, battery
    /// and charging state, optimize-focus support, and names for help and firmware folders.
    /// </summary>
    public static class DeviceUtils
    {
        #region Constants

        private const string LightImagePrefix = "Cognex.GalnoRia.DataMan.UI.Images.Icons.lights.";
        private const string TargetLedPathId = "/Camera/Target LED";
        private const string TargetAimerPathId = "/Camera/Target aimer";
        private const string BatteryLevelPathId = "/Power Management/Battery level";
        private const string OptimizeFocusPathId = "/Tuner/Adjust Focus";
        private const string OptimizeFocusPresentPathId = "/Decoder/Adjust focus present";
        private const string AimerOff = "Off";
        private const string AimerOn = "On";

        /// <summary>Light segment parameters and the picture of each (in1..4/out1..4 are north, east, south, west).</summary>
        private static readonly string[,] mLightSegments =
        {
            { "/Camera/Brightfield Inside North", "ltsgmntin1.png" },
            { "/Camera/Brightfield Inside East", "ltsgmntin2.png" },
            { "/Camera/Brightfield Inside South", "ltsgmntin3.png" },
            { "/Camera/Brightfield Inside West", "ltsgmntin4.png" },
            { "/Camera/Brightfield Outside North", "ltsgmntout1.png" },
            { "/Camera/Brightfield Outside East", "ltsgmntout2.png" },
            { "/Camera/Brightfield Outside South", "ltsgmntout3.png" },
            { "/Camera/Brightfield Outside West", "ltsgmntout4.png" },
            { "/Camera/North", "ltsgmntout1.png" },
            { "/Camera/East", "ltsgmntout2.png" },
            { "/Camera/South", "ltsgmntout3.png" },
            { "/Camera/West", "ltsgmntout4.png" },
        };

        #endregion

        #region Nested types

        /// <summary>The light segment parameters of a device, by path; a path the device lacks gives null.</summary>
        public class LightParameterCollection
        {
            private readonly SortedDictionary<string, ContentParameter> mParameters = new SortedDictionary<string, ContentParameter>();

            public ContentParameter this[string pathId]
            {
                get
                {
                    ContentParameter parameter;
                    return pathId != null && mParameters.TryGetValue(pathId, out parameter) ? parameter : null;
                }
            }

            public int Count
            {
                get { return mParameters.Count; }
            }

            public ICollection<ContentParameter> Values
            {
                get { return mParameters.Values; }
            }

            public bool Contains(ContentParameter parameter)
            {
                return parameter != null && this[parameter.ParameterPathIdentifier] == parameter;
            }

            /// <summary>The parameters sorted by path.</summary>
            public ContentParameter[] ToSortedArray()
            {
                ContentParameter[] result = new ContentParameter[mParameters.Count];
                mParameters.Values.CopyTo(result, 0);
                return result;
            }

            internal void Add(ContentParameter parameter)
            {
                mParameters[parameter.ParameterPathIdentifier] = parameter;
            }
        }

        /// <summary>What a LightControl shows for a device: its pictures and its light segment parameters.</summary>
        public class LightControlResourceParameters
        {
            private readonly LightParameterCollection mLightParameters = new LightParameterCollection();
            private readonly Dictionary<string, string> mImageResourcePaths = new Dictionary<string, string>();

            /// <summary>Resource name of the picture with all lights off.</summary>
            public string BaseImagePath { get; internal set; }

            /// <summary>Resource name of the aimer picture; null when the device has none.</summary>
            public string AimerImagePath { get; internal set; }

            /// <summary>Segment parameter path to the resource name of its lit picture.</summary>
            public Dictionary<string, string> ImageResourcePaths
            {
                get { return mImageResourcePaths; }
            }

            public LightParameterCollection LightParameters
            {
                get { return mLightParameters; }
            }

            /// <summary>The paths of the light parameters that pass filter (all when filter is null).</summary>
            public List<String> GetLightParameterNames(Predicate<ContentParameter> filter)
            {
                List<String> names = new List<String>();
                foreach (ContentParameter parameter in mLightParameters.Values)
                {
                    if (filter == null || filter(parameter))
                        names.Add(parameter.ParameterPathIdentifier);
                }
                return names;
            }

            /// <summary>
            /// Lit state by path of the light parameters that pass filter: a boolean segment is lit
            /// when true, an enumeration segment when "Internal".
            /// </summary>
            public Dictionary<String, bool> GetLightParameterStates(Predicate<ContentParameter> filter)
            {
                Dictionary<String, bool> states = new Dictionary<String, bool>();
                foreach (ContentParameter parameter in mLightParameters.Values)
                {
                    if (filter != null && !filter(parameter))
                        continue;
                    BooleanParameter boolean = parameter as BooleanParameter;
                    EnumerationParameter enumeration = parameter as EnumerationParameter;
                    states[parameter.ParameterPathIdentifier] = boolean != null ? boolean.Value
                        : enumeration != null && enumeration.ValueDescription == "Internal";
                }
                return states;
            }
        }

        #endregion

        #region Lights and aimer

        /// <summary>The light segments the connected device has, with their pictures.</summary>
        public static LightControlResourceParameters InitializeLightControl(ManagerBase manager)
        {
            LightControlResourceParameters resources = new LightControlResourceParameters();
            resources.BaseImagePath = LightImagePrefix + "ltsgmntoff.png";
            for (int i = 0; i < mLightSegments.GetLength(0); i++)
            {
                ContentParameter parameter = manager != null ? manager.CurrentParameter(mLightSegments[i, 0]) : null;
                if (parameter == null)
                    continue;
                resources.LightParameters.Add(parameter);
                resources.ImageResourcePaths[parameter.ParameterPathIdentifier] = LightImagePrefix + mLightSegments[i, 1];
            }
            return resources;
        }

        /// <summary>The aimer parameter of the device (target LED, else target aimer), or null.</summary>
        public static EnumerationParameter GetTargetLedParameter(ManagerBase manager)
        {
            return (manager.CurrentParameter(TargetLedPathId) ?? manager.CurrentParameter(TargetAimerPathId)) as EnumerationParameter;
        }

        /// <summary>True when the aimer parameter is set to any item other than "Off".</summary>
        public static bool GetAimerEnabledState(EnumerationParameter aimerParameter)
        {
            return aimerParameter != null && aimerParameter.Val2Items.ContainsKey(aimerParameter.Value)
                && !string.Equals(aimerParameter.ValueDescription, AimerOff, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Sets the aimer parameter to the first offered on-state, or to "Off".</summary>
        public static void SetAimerEnabledState(DataManDeviceDetails details, EnumerationParameter aimerParameter, bool enabled)
        {
            if (aimerParameter == null)
                return;
            foreach (string item in GetPublicAimerStates(details))
            {
                bool isOff = string.Equals(item, AimerOff, StringComparison.OrdinalIgnoreCase);
                foreach (string name in aimerParameter.Items)
                {
                    if (isOff != enabled && string.Equals(name, item, StringComparison.OrdinalIgnoreCase))
                    {
                        aimerParameter.Value = (int)aimerParameter.Items2Val[name];
                        return;
                    }
                }
            }
        }

        /// <summary>The aimer states a user can choose (the aimer check box's two states).</summary>
        public static string[] GetPublicAimerStates(DataManDeviceDetails details)
        {
            return new string[] { AimerOff, AimerOn };
        }

        #endregion

        #region Power and focus

        /// <summary>
        /// Battery level (-1 when the device reports none); a cradle is present for a wireless
        /// reader. The device reports no charging connection, so cradleConnected is false.
        /// </summary>
        public static void GetChargingInfo(ManagerBase manager, out bool cradlePresent, out bool cradleConnected, out int batteryLevel)
        {
            IntegerParameter battery = manager.CurrentParameter(BatteryLevelPathId) as IntegerParameter;
            batteryLevel = battery != null ? battery.Value : -1;
            cradlePresent = manager.IsWiFiReader();
            cradleConnected = false;
        }

        /// <summary>True when the device can optimize its focus (it has the tuner's adjust-focus setting).</summary>
        public static bool IsOptimizeFocusSupported(ManagerBase manager)
        {
            return manager != null && manager.CurrentParameter(OptimizeFocusPathId) != null;
        }

        /// <summary>True when optimize focus is supported and the device reports its focus adjuster present.</summary>
        public static bool IsOptimizeFocusEnabled(ManagerBase manager)
        {
            if (!IsOptimizeFocusSupported(manager))
                return false;
            BooleanParameter present = manager.CurrentParameter(OptimizeFocusPresentPathId) as BooleanParameter;
            return present == null || present.Value;
        }

        #endregion

        #region Names and data logging

        /// <summary>The model name as the user sees it: the "/Info/Device" value without surrounding blanks.</summary>
        public static string GetDeviceModelNameForUserDisplay(string deviceValue)
        {
            return (deviceValue ?? "").Trim();
        }

        /// <summary>The platform name the help pages are filtered by; "" for an unknown device.</summary>
        public static string GetDeviceNameForHelp(DeviceID deviceID)
        {
            return deviceID == DeviceID.Unknown ? "" : deviceID.ToString();
        }

        /// <summary>The firmware sub-folder of a device: its model name, else its device type.</summary>
        public static string GetFirmwareFolderSuffix(DeviceID deviceID, string deviceValue)
        {
            string model = GetDeviceModelNameForUserDisplay(deviceValue);
            return model.Length > 0 ? model : deviceID.ToString();
        }

        /// <summary>Devices that do not send the images of failed reads (they send images only on request).</summary>
        public static bool ForciblyHideFailedImagesForDataLogging(DeviceID deviceID)
        {
            return !DataManDeviceDetails.DeviceSupports(ApplicationFeature.CameraDeviceImageTransfer, deviceID);
        }

        /// <summary>Devices whose images can be logged with the results.</summary>
        public static bool IsBufferedImagesSupportedForDataLogging(DeviceID deviceID)
        {
            return DataManDeviceDetails.DeviceSupports(ApplicationFeature.CameraDeviceImageTransfer, deviceID);
        }

        #endregion
    }
}
