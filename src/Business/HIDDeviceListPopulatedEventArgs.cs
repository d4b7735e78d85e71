namespace Cognex.GalnoRia.DataMan.Data
{
    using System;

    /// <summary>Tells that the list of HID devices was (partly or completely) filled.</summary>
    public class HIDDeviceListPopulatedEventArgs : EventArgs
    {
        public HIDDeviceListPopulatedEventArgs(bool complete)
        {
            Complete = complete;
        }

        /// <summary>True when the scan has finished.</summary>
        public bool Complete { get; private set; }
    }

    public delegate void HIDDeviceListPopulatedHandler(object sender, HIDDeviceListPopulatedEventArgs e);
}
