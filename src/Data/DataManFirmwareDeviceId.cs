namespace Cognex.GalnoRia.DataMan.Data
{
    /// <summary>
    /// The device type id as the firmware reports it (in discovery replies and the device
    /// identity). It is a number; DataManDevice.DetermineSetupToolDeviceId turns it into a
    /// DeviceID. Invalid (0) is "not reported".
    /// </summary>
    public enum DataManFirmwareDeviceId
    {
        Invalid = 0,
    }
}
