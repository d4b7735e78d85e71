namespace Cognex.GalnoRia.DataMan.Data.Serial
{
    using System;
    using Cognex.GalnoRia.DataMan.Business;

    /// <summary>Tells that a reader was found (or is gone) on a serial port.</summary>
    public class DeviceNameEventArgs : EventArgs
    {
        public DeviceNameEventArgs(ComPortScanResult data)
        {
            Data = data;
        }

        /// <summary>The port and what was found on it.</summary>
        public ComPortScanResult Data { get; private set; }
    }

    public delegate void DeviceNameEventHandler(object sender, DeviceNameEventArgs e);
}
