namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    using System;

    /// <summary>
    /// Event data of ContentParameter.ValueChanged. TransmitValueToDevice is true when the value was
    /// changed on this side (and so is to be sent to the device), false when it came from the device.
    /// </summary>
    public class ParameterValueChangedEventArgs : EventArgs
    {
        private bool mTransmitValueToDevice;

        public ParameterValueChangedEventArgs(bool transmitValueToDevice)
        {
            mTransmitValueToDevice = transmitValueToDevice;
        }

        public bool TransmitValueToDevice
        {
            get { return mTransmitValueToDevice; }
        }
    }

    /// <summary>Handler of ContentParameter.ValueChanged; the sender is the parameter.</summary>
    public delegate void ParameterValueChangedHandler(object sender, ParameterValueChangedEventArgs e);
}
