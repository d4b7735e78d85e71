/*
 * Carries one listed device to handlers of NetworkDeviceInfoHandler; the constructor sets it once,
 * and it may be null, since nothing checks it.
 */
namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;

    /// <summary>Event data carrying one listed device.</summary>
    public class NetworkDeviceInfoEventArgs : EventArgs
    {
        public NetworkDeviceInfoEventArgs(NetworkDeviceInfo networkDeviceInfo)
        {
            NetworkDeviceInfo = networkDeviceInfo;
        }

        public NetworkDeviceInfo NetworkDeviceInfo { get; private set; }
    }

    public delegate void NetworkDeviceInfoHandler(object sender, NetworkDeviceInfoEventArgs e);
}
