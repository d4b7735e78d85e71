namespace Cognex.GalnoRia.DataMan.DataObjects
{
    /// <summary>
    /// How a device listed in the connection pane is reached. The code names each kind in
    /// several spellings (a COM port node is made as Serial, ComPort or COMPort and tested as
    /// Serial or ComPort), so each spelling is the same value.
    /// </summary>
    public enum DeviceInterfaceType
    {
        None,
        Serial,
        ComPort = Serial,
        COMPort = Serial,
        Network,
        NETWORK = Network,
        Ethernet = Network,
        EthernetNetwork = Network,
        HID,
        Usb = HID,
    }
}
