namespace Cognex.GalnoRia.DataMan.Data.Serial
{
    /// <summary>A serial port of this computer.</summary>
    public class ComPortInfo
    {
        public ComPortInfo(string port)
        {
            Port = port;
        }

        /// <summary>The port name, e.g. "COM3" or "/dev/ttyS0".</summary>
        public string Port { get; private set; }
    }
}
