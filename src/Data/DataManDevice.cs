namespace Cognex.GalnoRia.DataMan.Data
{
    using System;
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.DataObjects;

    /// <summary>
    /// Device-type helpers for listed devices: the device type of a firmware device type id, the
    /// order of device types in the connection pane (the row order of the capability table of
    /// DataManDeviceDetails) and what their interfaces allow.
    /// </summary>
    public static class DataManDevice
    {
        /// <summary>
        /// The firmware reports the DeviceID number as its device type id; an id that names no
        /// device type (or Invalid) is Unknown.
        /// </summary>
        public static DeviceID DetermineSetupToolDeviceId(DataManFirmwareDeviceId firmwareDeviceTypeId)
        {
            DeviceID id = (DeviceID)firmwareDeviceTypeId;
            return Enum.IsDefined(typeof(DeviceID), id) ? id : DeviceID.Unknown;
        }

        /// <summary>
        /// As above; a base station that reports Bluetooth as its interface is the Bluetooth base.
        /// </summary>
        public static DeviceID DetermineSetupToolDeviceId(DataManFirmwareDeviceId firmwareDeviceTypeId, CommunicationInterface commInterface)
        {
            DeviceID id = DetermineSetupToolDeviceId(firmwareDeviceTypeId);
            if (id == DeviceID.DM8000_Base && commInterface == CommunicationInterface.BT)
            {
                return DeviceID.DM8050_BT_Base;
            }
            return id;
        }

        /// <summary>The list position of a device type, or -1 (not valid) when it has none.</summary>
        public static int GetDeviceOrder(DeviceID id)
        {
            return DataManDeviceDetails.GetRowIndex(id);
        }

        public static bool IsOrderValid(int order)
        {
            return order >= 0;
        }

        /// <summary>
        /// A device found on the network can be connected unless its type is known to have
        /// neither a wired nor a wireless network interface.
        /// </summary>
        public static bool IsConnectableEthernetDevice(DeviceID id)
        {
            return id == DeviceID.Unknown
                || DataManDeviceDetails.HasInterface(id, CommunicationInterface.Ethernet)
                || DataManDeviceDetails.HasInterface(id, CommunicationInterface.WIFI);
        }

        /// <summary>A reader (not a base station) with a wireless LAN interface.</summary>
        public static bool IsWiFiReader(DeviceID id)
        {
            return DataManDeviceDetails.HasInterface(id, CommunicationInterface.WIFI)
                && !DataManDeviceDetails.DeviceSupports(ApplicationFeature.WirelessBase, id);
        }
    }
}
