namespace Cognex.GalnoRia.DataMan.DataObjects.Parameters
{
    /// <summary>Kind of script kept in the device configuration.</summary>
    public enum ScriptType
    {
        DataFormatting,
        FtpNameGeneration,
        /// <summary>Second spelling used by some callers; the same value as FtpNameGeneration.</summary>
        FTPNameGeneration = FtpNameGeneration,
        Communication,
        ResultFilter,
        parsing
    }
}
