#region Using directives
using System.Windows.Forms.Design;
using System.Windows.Forms;
#endregion
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Constants and enums that are needed from all panes.  
    /// Because these enums and constants are shared by many panes, where there is no
    /// namespace that would put them but one.
    /// </summary>
    static class CommonPaneResources
    {
        /// <summary>
        /// Control names of the tab pages, matched against names given to SetCurrentTabPageByName;
        /// they must equal the Name set on the tab pages.
        /// </summary>
        public const string tabPageNameUniversal = "tabPageUniversal";
        public const string tabPageNameDataMatrix = "tabPageDataMatrix";
        public const string tabPageNameQRCode = "tabPageQRCode";
        public const string tabPageNameDotCode = "tabPageDotCode";
        public const string tabPageNameBarcode = "tabPageBarcode";
    }
}
