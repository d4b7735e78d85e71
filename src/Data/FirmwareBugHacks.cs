namespace Cognex.GalnoRia.DataMan.Business
{
    using System;
    using Cognex.GalnoRia.DataMan.Data;

    /// <summary>
    /// Work-arounds for firmware that reports parameters it cannot honour, keyed by the device
    /// type name.
    /// </summary>
    public static class FirmwareBugHacks
    {
        /// <summary>
        /// The decoder usage type (with its timeout) is hidden on a known device type whose
        /// Data Matrix algorithm is not selectable, even when its firmware reports the parameter.
        /// </summary>
        public static bool ForceHideTimeout(string deviceId)
        {
            DeviceID id;
            if (!Enum.TryParse(deviceId, out id) || id == DeviceID.Unknown)
            {
                return false;
            }
            DataManDeviceDetails details = new DataManDeviceDetails();
            details.Init("0.0", "0.0", (DataManFirmwareDeviceId)id, DataObjects.CommunicationInterface.None, DataObjects.ConnectionMethod.Network);
            return !details.IsDataMatrixAlgorithmSelectable;
        }
    }
}
