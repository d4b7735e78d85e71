/*
 * Common contract that lets the host treat every pane alike. Through it the host can read or set
 * the title and name, focus the pane and ask whether it supports live display. It can also inspect
 * the shown tab page or switch to one by name, reset the GUI, and hand over the main GUI settings
 * when the pane becomes active.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    internal interface IPaneCommon
    {
        [Category("Appearance"), Description("The title displayed at the top of each Dialog"), Browsable(true)]
        string TitleText
        {
            get;
            set;
        }
        [Browsable(false)]
        string Name
        {
            get;
            set;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool Focus();

        [Description("This indicates if the pane supports live display")]
        bool SupportsLiveDisplay
        {
            get;
        }

        [Browsable(true), Category("Appearance"), Description("This is the current tab page displayed on this pane")]
        TabPage CurrentTabPage
        {
            get;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        bool SetCurrentTabPageByName(string tabPageName);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void ResetGui();
        
        void GetMainGuiSettingsOnPaneActivation(MainGuiSettings mainGuiSettings);
    }
}
