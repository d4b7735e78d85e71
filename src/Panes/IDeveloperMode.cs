/*
 * Declares a DeveloperMode flag that callers can read and set, alongside AddSecret and
 * RemoveSecret methods.
 */
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    internal interface IDeveloperMode
    {
        void AddSecret();
        void RemoveSecret();

        bool DeveloperMode
        {
            get;
            set;
        }
    }
}
