namespace Cognex.GalnoRia.DataMan.DataObjects
{
    /// <summary>
    /// How the program is connected to the device. The connection pane sets tcpIp, comPort or
    /// hid, and the panes test the same connection under other spellings (Network, NETWORK,
    /// Ethernet, TelnetSocket; Serial; USBKeyboardWedge), so each spelling is the same value.
    /// </summary>
    public enum ConnectionMethod
    {
        Serial,
        comPort = Serial,
        Network,
        NETWORK = Network,
        Ethernet = Network,
        tcpIp = Network,
        TelnetSocket = Network,
        hid,
        USBKeyboardWedge = hid,
    }
}
