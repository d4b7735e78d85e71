namespace Cognex.GalnoRia.DataMan.DataObjects
{
    /// <summary>
    /// A protocol layer the device runs over its interfaces (network settings, telnet, FTP,
    /// industrial protocols, database server). Spellings the code uses for the same layer are
    /// the same value.
    /// </summary>
    public enum CommunicationLayerType
    {
        Ethernet,
        ETHERNET = Ethernet,
        TCP_IP,
        Telnet,
        Ftp,
        CommunicationLayerFtp = Ftp,
        Industrial,
        Profinet,
        ClassENQIP,
        Ipc,
        OdbcServer,
        Other,
    }
}
