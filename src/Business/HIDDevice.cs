namespace Cognex.GalnoRia.DataMan.Data
{
    /// <summary>
    /// A reader attached over USB HID. Two entries for the same device path are the same device,
    /// so a fresh listing can be matched against the one shown.
    /// </summary>
    public class HIDDevice
    {
        public HIDDevice(string path, string name, string modelNumber, string serialNumber)
        {
            Path = path;
            Name = name;
            ModelNumber = modelNumber;
            SerialNumber = serialNumber;
        }

        /// <summary>The operating system's device path.</summary>
        public string Path { get; private set; }
        public string Name { get; private set; }
        public string ModelNumber { get; private set; }
        public string SerialNumber { get; private set; }

        public override bool Equals(object obj)
        {
            HIDDevice other = obj as HIDDevice;
            return other != null && string.Equals(Path, other.Path);
        }

        public override int GetHashCode()
        {
            return Path == null ? 0 : Path.GetHashCode();
        }
    }
}
