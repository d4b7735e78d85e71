namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>
    /// The communication module plugged into a slide-in device, as reported by the device
    /// (its number or its name; see DataManDeviceDetails.TryParseSlideInId).
    /// </summary>
    public enum DataManSlideInId
    {
        None = 0,
        Standard = 1,
        Serial = 2,
        Ethernet = 3,
        Wifi = 4,
        Bluetooth = 5,
        WifiAndBluetooth = 6,
        EmergencyModule = 7,
        Manufacturing = 8,
        Emergency = 9,
        Unknown = 255,
    }
}
