namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>A reader found by probing a serial port.</summary>
    public class ComPortScanResult
    {
        public ComPortScanResult(string port, string name, string device, string firmwareVersion)
        {
            Port = port;
            Name = name;
            Device = device;
            FirmwareVersion = firmwareVersion;
        }

        public string Port { get; private set; }
        /// <summary>The name the user gave the reader.</summary>
        public string Name { get; private set; }
        /// <summary>The reader's model name.</summary>
        public string Device { get; private set; }
        public string FirmwareVersion { get; private set; }
    }
}
