namespace Cognex.GalnoRia.DataMan.Business
{
    /// <summary>
    /// Whether the images of a device carry only its field of view (the rest masked), as given
    /// by DataManDeviceDetails.GetImageMaskingType for the result overlay and snapshot.
    /// </summary>
    public enum ImageMaskingType
    {
        None,
        FieldOfView,
    }
}
