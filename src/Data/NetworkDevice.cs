/*
 * NetworkDevice holds the identity and network settings of one reader as a discovery reply, or the
 * user, supplies them. Both constructors funnel into the full one, and the property values are
 * fixed there. Later code reads the values but cannot change them.
 */
namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System.Net;
    using System.Net.NetworkInformation;
    using Cognex.GalnoRia.DataMan.Data;

    /// <summary>
    /// A reader found on the network (or entered by the user) with its identity and network
    /// configuration, as its discovery reply gives them.
    /// </summary>
    public class NetworkDevice
    {
        #region Construction

        /// <summary>
        /// Used when the firmware device type and communication interface are not known; it passes
        /// Invalid and CommunicationInterface.Unknown to the full constructor.
        /// </summary>
        public NetworkDevice(PhysicalAddress macAddress, string serialNumber, string modelNumber, bool isDhcpEnabled,
            IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName,
            string hostName, string description, string firmwareVersion, int httpPort, int telnetPort, string groupName)
            : this(macAddress, serialNumber, modelNumber, isDhcpEnabled, ipAddress, subnetMask, defaultGateway, dnsServer,
                domainName, hostName, description, firmwareVersion, httpPort, telnetPort, groupName,
                DataManFirmwareDeviceId.Invalid, CommunicationInterface.Unknown)
        {
        }

        /// <summary>
        /// Each argument is stored as given; nulls and port numbers are not checked, so readers of
        /// these properties must handle null addresses or names themselves.
        /// </summary>
        public NetworkDevice(PhysicalAddress macAddress, string serialNumber, string modelNumber, bool isDhcpEnabled,
            IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName,
            string hostName, string description, string firmwareVersion, int httpPort, int telnetPort, string groupName,
            DataManFirmwareDeviceId firmwareDeviceTypeId, CommunicationInterface commInterface)
        {
            MacAddress = macAddress;
            SerialNumber = serialNumber;
            ModelNumber = modelNumber;
            IsDhcpEnabled = isDhcpEnabled;
            IPAddress = ipAddress;
            SubnetMask = subnetMask;
            DefaultGateway = defaultGateway;
            DnsServer = dnsServer;
            DomainName = domainName;
            HostName = hostName;
            Description = description;
            FirmwareVersion = firmwareVersion;
            HttpPort = httpPort;
            TelnetPort = telnetPort;
            GroupName = groupName;
            FirmwareDeviceTypeId = firmwareDeviceTypeId;
            CommInterface = commInterface;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every setter is private and assigned only in the constructor, so a device's details
        /// change only by building a new NetworkDevice.
        /// </summary>
        public PhysicalAddress MacAddress { get; private set; }
        public string SerialNumber { get; private set; }
        public string ModelNumber { get; private set; }
        public bool IsDhcpEnabled { get; private set; }
        public IPAddress IPAddress { get; private set; }
        public IPAddress SubnetMask { get; private set; }
        public IPAddress DefaultGateway { get; private set; }
        public IPAddress DnsServer { get; private set; }
        public string DomainName { get; private set; }
        public string HostName { get; private set; }
        public string Description { get; private set; }
        public string FirmwareVersion { get; private set; }
        /// <summary>
        /// Port values are kept as reported, with no range check.
        /// </summary>
        public int HttpPort { get; private set; }
        public int TelnetPort { get; private set; }
        public string GroupName { get; private set; }
        /// <summary>
        /// Invalid here means the reply did not report a type id, and code reading it has to treat
        /// that value as unknown.
        /// </summary>
        public DataManFirmwareDeviceId FirmwareDeviceTypeId { get; private set; }
        public CommunicationInterface CommInterface { get; private set; }

        #endregion
    }
}
