namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.NetworkInformation;
    using Cognex.GalnoRia.DataMan.Data;

    /// <summary>
    /// One device listed in the connection pane: a reader on the network (found or entered by
    /// the user), a serial port or a HID device. The network values start as the discovery
    /// reply gave them and are updated as newer replies arrive.
    /// </summary>
    public class NetworkDeviceInfo : ICloneable
    {
        #region Fields

        private static readonly int[] mLegacyHttpPorts = { 8080 };

        private readonly DeviceInterfaceType mInterfaceType;
        private readonly HIDDevice mHIDDevice;
        private readonly bool mIsUserAdded;
        private readonly DateTime mTimeDiscovered;

        #endregion

        #region Construction

        public NetworkDeviceInfo(DeviceInterfaceType interfaceType, string name, string modelName, NetworkDevice networkDevice,
            HIDDevice hidDevice, bool isUserAdded, DateTime timeDiscovered)
        {
            mInterfaceType = interfaceType;
            mHIDDevice = hidDevice;
            mIsUserAdded = isUserAdded;
            mTimeDiscovered = timeDiscovered;
            NameProp = name;
            ModelNameProp = (string.IsNullOrEmpty(modelName) && networkDevice != null) ? networkDevice.ModelNumber : modelName;
            NetworkDeviceProp = networkDevice;
            MacAddressProp = PhysicalAddress.None;
            if (networkDevice != null)
            {
                IpAddressProp = networkDevice.IPAddress;
                MacAddressProp = networkDevice.MacAddress ?? PhysicalAddress.None;
                HttpPortProp = networkDevice.HttpPort;
                TelnetPortProp = networkDevice.TelnetPort;
                FirmwareVersionProp = networkDevice.FirmwareVersion;
            }
        }

        #endregion

        #region Properties

        /// <summary>The HTTP port of a reader that reports none.</summary>
        public static int DefaultHttpPort
        {
            get { return 80; }
        }

        /// <summary>Ports older firmware served HTTP on, tried after the default.</summary>
        public static IEnumerable<int> LegacyHttpPorts
        {
            get { return mLegacyHttpPorts; }
        }

        public DeviceInterfaceType InterfaceType { get { return mInterfaceType; } }
        public string NameProp { get; set; }
        public string ModelNameProp { get; set; }
        public string FirmwareVersionProp { get; set; }
        public NetworkDevice NetworkDeviceProp { get; set; }
        public IPAddress IpAddressProp { get; set; }
        public PhysicalAddress MacAddressProp { get; set; }
        public int HttpPortProp { get; set; }
        public int TelnetPortProp { get; set; }
        public string ToolTipTextProp { get; set; }
        public bool IsUserAddedProp { get { return mIsUserAdded; } }
        public DateTime TimeDiscoveredProp { get { return mTimeDiscovered; } }
        public HIDDevice HIDDeviceProp { get { return mHIDDevice; } }

        public string HidPathProp
        {
            get { return mHIDDevice != null ? mHIDDevice.Path : null; }
        }

        public DataManFirmwareDeviceId FirmwareDeviceTypeIdProp
        {
            get { return NetworkDeviceProp != null ? NetworkDeviceProp.FirmwareDeviceTypeId : DataManFirmwareDeviceId.Invalid; }
        }

        #endregion

        #region Identity

        /// <summary>
        /// A key that stays the same for one listed device while its details change: a network
        /// reader by its MAC address (by address and port while it has none), a serial port by
        /// its name, a HID device by its path; entries the user added are kept apart from found
        /// ones.
        /// </summary>
        public string GetDeviceKey()
        {
            string origin = mIsUserAdded ? "user" : "found";
            switch (mInterfaceType)
            {
                case DeviceInterfaceType.Serial:
                    return NameProp;
                case DeviceInterfaceType.HID:
                    return "hid|" + HidPathProp;
                case DeviceInterfaceType.Network:
                    if (MacAddressProp != null && MacAddressProp.GetAddressBytes().Length > 0)
                    {
                        return "net|" + origin + "|" + MacAddressProp;
                    }
                    return "net|" + origin + "|" + IpAddressProp + ":" + HttpPortProp;
                default:
                    return "none|" + NameProp;
            }
        }

        /// <summary>Two entries are equal when they stand for the same listed device.</summary>
        public override bool Equals(object obj)
        {
            NetworkDeviceInfo other = obj as NetworkDeviceInfo;
            return other != null && other.GetDeviceKey() == GetDeviceKey();
        }

        public override int GetHashCode()
        {
            return GetDeviceKey().GetHashCode();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
