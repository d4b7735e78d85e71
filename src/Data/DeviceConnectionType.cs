namespace Cognex.GalnoRia.DataMan.Data
{
    /// <summary>
    /// What kind of connection the connection pane asks for: the selected device as it is, a
    /// process-monitor session, a special serial set-up (cabled reader, base station, serial
    /// console), a HID device switched to a COM port, or a firmware or console session.
    /// </summary>
    public enum DeviceConnectionType
    {
        nothingSpecial,
        BySelectedDevice,
        processMonitor,
        hidToComDevice,
        Cabled,
        CabledReader = Cabled,
        BaseStation,
        SerCon,
        Stream,
        CommandConsole,
        HidFirmwareSwitch,
    }
}
