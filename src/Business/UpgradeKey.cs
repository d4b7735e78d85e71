namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>
    /// One entry of an upgrade key file: the firmware version up to which a device type of a
    /// vendor may be upgraded.
    /// </summary>
    public class UpgradeKey
    {
        public UpgradeKey(string device, string vendor, string version)
        {
            Device = device;
            Vendor = vendor;
            Version = version;
        }

        /// <summary>The device id as the device reports it ("/Info/DeviceID").</summary>
        public string Device { get; private set; }
        /// <summary>The manufacturer id as the device reports it ("/Info/ManufacturerID").</summary>
        public string Vendor { get; private set; }
        public string Version { get; private set; }
    }
}
