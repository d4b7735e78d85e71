namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>How the device presents itself on USB.</summary>
    public enum UsbMode
    {
        Auto,
        VendorSpecific,
        HidVendorSpecific,
    }
}
