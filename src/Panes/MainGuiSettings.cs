/*
 * Holds three public boolean flags as plain mutable fields, with no behaviour.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class MainGuiSettings
    {
        public bool DeselectAdvancedTreeNode;
        public bool ActivateQuickSetupSubPanel;
        public bool EnableScriptFileOperations;
    }
}
