namespace Cognex.GalnoRia.DataMan.DataObjects
{
    /// <summary>
    /// A communication interface of the device (its serial ports, wired network, wireless LAN,
    /// Bluetooth); also the interface of its current slide-in module. Spellings the code uses
    /// for the same interface are the same value.
    /// </summary>
    public enum CommunicationInterface
    {
        None,
        Unknown,
        Serial,
        SERIAL1 = Serial,
        SERIAL2,
        Ethernet,
        ETHERNET = Ethernet,
        WIFI,
        Wireless = WIFI,
        WirelessLan = WIFI,
        BT,
        WirelessBluetooth = BT,
    }
}
