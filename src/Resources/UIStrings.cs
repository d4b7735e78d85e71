/*
 * Holds a single constant giving the application data folder path.
 */
namespace Cognex.GalnoRia.DataMan.UI.Resources
{
    public static class UIStrings
    {
        public const string ApplicationDataFolder = "Cognex\\DataMan\\Setup Tool v5.4.3";
    }
}
