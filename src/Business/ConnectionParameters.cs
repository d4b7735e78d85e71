namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System.Collections.Generic;
    using System.Net;
    using Cognex.GalnoRia.DataMan.Data;

    /// <summary>
    /// How to reach the device for one connection: the method, the network address and HTTP
    /// ports to try, or the serial port and its settings, or the HID device, and what is known of
    /// the model beforehand.
    /// </summary>
    public class ConnectionParameters
    {
        private readonly List<int> mAlternativeHttpPortNumbers = new List<int>();

        public ConnectionMethod ConnectionMethod { get; set; }

        #region Network

        public IPAddress IPAddress { get; set; }
        /// <summary>The HTTP port; 0 or less when none was given (then the alternatives are tried).</summary>
        public int HttpPortNumber { get; set; }
        /// <summary>The HTTP ports to try in turn when no port was given.</summary>
        public List<int> AlternativeHttpPortNumbers
        {
            get { return mAlternativeHttpPortNumbers; }
        }

        #endregion

        #region Serial

        public string PortName { get; set; }
        public int PortSpeed { get; set; }
        /// <summary>Keep PortSpeed instead of searching the device's speed.</summary>
        public bool FixedSpeed { get; set; }
        public bool ForceConnect { get; set; }
        public int PacketSize { get; set; }
        public bool ForcePacketSizeUsage { get; set; }
        public bool SerialConnectionToDm7xxx { get; set; }

        #endregion

        public HIDDevice HIDDevice { get; set; }
        public string ModelName { get; set; }
        public string ModelFirmwareVersion { get; set; }
        public DataManFirmwareDeviceId FirmwareDeviceTypeId { get; set; }
        /// <summary>Connect as a process monitor (watch the device without changing it).</summary>
        public bool ProcessMonitor { get; set; }
    }
}
