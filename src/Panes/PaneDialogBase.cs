using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class PaneDialogBase : UserControl, IPaneCommon
    {
        #region Fields

        #region Local Variables
        /// <summary>
        /// This container holds objects
        /// required by the .NET Framework.
        /// Do not remove this object even if it is not referenced.
        /// </summary>
        private IContainer components = null;
        #region Base Controls
        /// <summary>
        /// This panel holds the shared features of the title
        /// across all Dialogs that are direct subclasses of this class
        /// </summary>
        protected Panel panelBaseTitle;
        /// <summary>
        /// This label holds the title displayed at the top of all direct
        /// subclasses of this class
        /// </summary>
        protected Label labelTitle;
        #endregion
        /// <summary>
        /// This array holds a list of all parameters in the setup tree
        /// that are "connected" to the Gui. If more parameters are 
        /// added to a derived class this methods has to have it's list of
        /// parameters appended.
        /// </summary>
        protected ArrayList mContentParameters = new ArrayList();
        /// <summary>
        /// This value indicates if the dialog should be actively
        /// gobbling up Events from the parameter controllers.
        /// This allows the Dialog to be dormant unless it is 
        /// in an activated tab page.
        /// </summary>
        protected bool mActive = true;
        protected List<TableViewNode> tableViewNodes = new List<TableViewNode>();
        private Icon mIcon;
        private Icon mIconGr;
        #endregion
        #endregion

        #region	OurDispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only created in InitializeComponent; the null check covers a dispose
            // without it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBaseTitle = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBaseTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBaseTitle
            // 
            this.panelBaseTitle.Controls.Add(this.labelTitle);
            this.panelBaseTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBaseTitle.Location = new System.Drawing.Point(0, 0);
            this.panelBaseTitle.Name = "panelBaseTitle";
            this.panelBaseTitle.Size = new System.Drawing.Size(292, 32);
            this.panelBaseTitle.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(292, 32);
            this.labelTitle.TabIndex = 100;
            this.labelTitle.Text = "label1";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // PaneDialogBase
            // 
            this.Controls.Add(this.panelBaseTitle);
            this.Name = "DialogBase";
            this.panelBaseTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        #region default constructor

        public PaneDialogBase()
        {
            this.InitializeComponent();
        }

        #endregion

        #region IPaneCommon Members

        /// <summary>
        /// The title displayed at the top of each Dialog
        /// </summary>
        [Description("The title displayed at the top of each Dialog")]
        [Browsable(true), Category("Appearance")]
        public virtual string TitleText
        {
            get { return this.labelTitle.Text; }
            set { this.labelTitle.Text = value; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made through this property affect
        /// what SubscribeDependentParams and Active see.
        /// </summary>
        public virtual ArrayList ContentParameters
        {
            get { return mContentParameters; }
        }

        /// <summary>
        /// This value indicates if the dialog should be actively
        /// gobbling up Events from the parameter controllers.
        /// This allows the Dialog to be dormant unless it is 
        /// in an activated tab page.
        /// </summary>
        public virtual bool Active
        {
            // Non-null entries in mContentParameters decide the result: if the list is empty or
            // holds only nulls, this is false.
            get
            {
                // .NET 7 - The problem with the initial plan was that some panes had
                // custom code to activate, which doesn't work well on re-activation.
                // Instead, we determine active based on the contained content parameters.
                bool retval = false;
                foreach (ContentParameter p in mContentParameters)
                {
                    if (p != null)
                    {
                        retval = true;
                        break;
                    }
                }
                return retval;
            }
            set
            {
                mActive = value;
            }
        }

        public virtual void SetLanguage()
        {
        }

        protected void AddTableViewNode(TableViewNode node)
        {
            tableViewNodes.Add(node);
        }
        /// <param name="collection"></param>
        protected void AddRangeTableViewNode(IEnumerable<TableViewNode> collection)
        {
            tableViewNodes.AddRange(collection);
        }
        protected void ClearTableViewNodes()
        {
            tableViewNodes.Clear();
        }

        /// <summary>
        /// Depth-first search that returns the first TabControl found. It only looks inside Panels
        /// and SplitContainers; a SplitContainer's two halves are themselves Panels, so the
        /// recursion reaches a TabControl in either half. Other container types are not searched.
        /// </summary>
        private TabControl GetTabControl(Control.ControlCollection controls)
        {
            TabControl tc;
            foreach (Control c in controls)
            {
                if (c is TabControl)
                {
                    tc = c as TabControl;
                    return tc;
                }
                else if ((c is Panel) ||              // Supports Panels and SplitContainers
                    (c is SplitContainer))
                {
                    tc = GetTabControl(c.Controls);
                    if (tc != null)
                    {
                        return tc;
                    }
                }
            }
            return null;
        }

        public virtual List<TableViewNode> GetTableViewNodes()
        {
            // Builds a new list each call, so callers can change the result without touching
            // tableViewNodes. Nodes added directly to the pane come before the tab page nodes.
            List<TableViewNode> contents = new List<TableViewNode>();
            contents.AddRange(tableViewNodes);

            TabControl tc = GetTabControl(this.Controls);
            if (tc != null)
            {
                // This supports 3 steps of indirection:
                // DialogBase -> TabControl -> TabPageBase
                //                          -> TabPageBase
                //            -> Panel(containing a TabControl)
                //                     |-> TabPageBase
                //                     |-> TabPageBase
                //            -> SplitContainer(containing a TabControl
                //                     |-> TabPageBase
                //                     |-> TabPageBase
                foreach (Control c in tc.Controls)
                {
                    if (c is TabPage)
                    {
                        // Only direct children of each TabPage are checked, so a PaneTabPageBase
                        // nested further down contributes nothing.
                        foreach (Control v in c.Controls)
                        {
                            if (v is PaneTabPageBase)
                            {
                                List<TableViewNode> p = ((PaneTabPageBase)v).GetTableViewNodes();
                                contents.AddRange(p);
                            }
                        }
                    }
                }
            }
            // A list holding only a single header node is treated as empty, so a pane whose tab
            // pages contribute no entries doesn't show a header with nothing under it.
            if ((contents.Count == 1) && (contents[0] is TableViewHeaderNode))
            {
                contents.Clear();
            }
            return contents;
        }

        /// <summary>
        /// Only the first additional setup is checked. If there is none, this is false whatever the
        /// content parameters are.
        /// </summary>
        public bool DependsOnReadSetups()
        {
            SetupTree st = TableViewResources.Manager.SetupContainer.
                GetFirstAdditionalSetup();

            if (st != null)
            {
                foreach (ContentParameter c in this.mContentParameters)
                {
                    // A parameter counts as a dependency when that setup holds a data object for
                    // its path identifier.
                    if (c != null && st.ContentDataObject(c.ParameterPathIdentifier) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public virtual void Reset()
        {
        }

        public virtual void SaveFormState()
        {
        }
        /// <summary>
        /// This is the Image of the pane as it should appear in the applications menu
        /// </summary>
        [Description("This is the Image of the pane as it should appear in the applications menu")]
        [Browsable(true), Category("Appearance")]
        public virtual Icon MenuItemIcon
        {
            get { return mIcon; }
            set { mIcon = value; }
        }

        /// <summary>
        /// This is the Grey Image of the pane as it should appear in the applications menu
        /// </summary>
        [Description("This is the Grey Image of the pane as it should appear in the applications menu")]
        [Browsable(true), Category("Appearance")]
        public virtual Icon MenuItemIconGr
        {
            get { return mIconGr; }
            set { mIconGr = value; }
        }

        private ManagerBase mDialogManager;

        /// <summary>
        /// The manager (the model) of the connected device; dialogs override this to set up and
        /// tear down when it is set and cleared.
        /// </summary>
        public virtual ManagerBase Manager
        {
            get { return mDialogManager; }
            set { mDialogManager = value; }
        }

        /// <summary>The dockstyle the dialog was designed to have; dialogs that have one override this.</summary>
        public virtual DockStyle RecommendedDockStyle
        {
            get { throw new System.NotImplementedException(); }
        }

        /// <summary>The same as MenuItemIcon.</summary>
        public Icon MenuItemImage
        {
            get { return MenuItemIcon; }
            set { MenuItemIcon = value; }
        }

        /// <summary>The same as MenuItemIconGr.</summary>
        public Icon MenuItemImageGr
        {
            get { return MenuItemIconGr; }
            set { MenuItemIconGr = value; }
        }

        /// <summary>
        /// Called when a parameter that the Show or State expression of a shown parameter reads
        /// has changed (and once after subscribing); dialogs override it to update their controls.
        /// </summary>
        protected virtual void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
        }

        [Description("This indicates if the pane supports live display")]
        public virtual bool SupportsLiveDisplay
        {
            get { return false; }
        }

        [Browsable(true), Category("Appearance")]
        [Description("This is the set of tab pages displayed on this dialog")]
        public virtual TabPage CurrentTabPage
        {
            // The base pane has no tab page to report, so this is null and SetCurrentTabPageByName
            // returns false.
            get { return null; }
        }

        /// <param name="tabPageName"></param>
        public virtual bool SetCurrentTabPageByName(string tabPageName)
        {
            return false;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual void ResetGui()
        {
        }

        /// <param name="guiSettings"></param>
        public virtual void GetMainGuiSettingsOnPaneActivation(MainGuiSettings guiSettings)
        {
        }

        /// <param name="container"></param>
        protected virtual int GetLargestBottomValue(Control container)
        {
            int maxValue = 0;
            foreach (Control c in container.Controls)
            {
                // The title panel is skipped so its docked bounds don't count toward the content
                // extent. With no other controls this returns 0.
                if ((c != panelBaseTitle) && (c.Bottom > maxValue))
                {
                    maxValue = c.Bottom;
                }
            }
            return maxValue;
        }
        /// <param name="container"></param>
        protected virtual int GetLargestRightValue(Control container)
        {
            int maxValue = 0;
            foreach (Control c in container.Controls)
            {
                // Same rule as GetLargestBottomValue, applied to the right edges.
                if ((c != panelBaseTitle) && (c.Right > maxValue))
                {
                    maxValue = c.Right;
                }
            }
            return maxValue;
        }
        /// <summary>
        /// Content placed below this value stays clear of the title bar, including after
        /// SetTitleVisible hides the panel.
        /// </summary>
        protected int GetTitleBottom()
        {
            return this.panelBaseTitle.Bottom;
        }
        #region EditMenuSupport

        /// <summary>
        /// The edit menu hooks do nothing here, so a pane ignores these commands unless it
        /// overrides them.
        /// </summary>
        public virtual void Cut()
        {
        }
        public virtual void Copy()
        {
        }
        public virtual void Paste()
        {
        }
        public virtual void Undo()
        {
        }
        public virtual void Redo()
        {
        }
        public virtual void Delete()
        {
        }
        public virtual void SelectAll()
        {
        }

        #endregion

        /// <summary>
        /// This clears the list that UnSubscribeDependentParams walks. Unsubscribe first, or the
        /// handlers stay attached to the dependency parameters.
        /// </summary>
        protected void UnInitPaneDialogBase()
        {
            if (mContentParameters != null)
            {
                mContentParameters.Clear();
            }
        }

        /// <param name="visible"></param>
        public void SetTitleVisible(bool visible)
        {
            this.panelBaseTitle.Visible = visible;
        }

        protected virtual void SubscribeDependentParams()
        {
            HashSet<ContentParameter> parameters;
            foreach (ContentParameter cp in mContentParameters)
            {
                if (cp != null)
                {
                    // Show and State dependencies go into one set, so a parameter used by both
                    // expressions of the same content parameter gets only one handler. A parameter
                    // shared by several content parameters still gets one handler per content
                    // parameter.
                    parameters = Manager.ExpressionDependsOn(cp.Show, cp);
                    parameters.UnionWith(Manager.ExpressionDependsOn(cp.State, cp));

                    foreach (ContentParameter param in parameters)
                    {
                        if (param != null)
                        {
                            param.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            // Runs the handler once right after subscribing, so the pane is evaluated against the
            // current parameter values instead of waiting for the first change.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        protected virtual void UnSubscribeDependentParams()
        {
            HashSet<ContentParameter> parameters;
            foreach (ContentParameter cp in mContentParameters)
            {
                if (cp != null)
                {
                    // This must rebuild exactly the same sets as SubscribeDependentParams, so each
                    // removal here matches one earlier addition and the handler counts balance.
                    parameters = Manager.ExpressionDependsOn(cp.Show, cp);
                    parameters.UnionWith(Manager.ExpressionDependsOn(cp.State, cp));

                    foreach (ContentParameter param in parameters)
                    {
                        if (param != null)
                        {
                            // A new delegate to the same method on the same instance is equal to
                            // the one that was added, so this removes an earlier subscription.
                            param.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }
        #endregion
        #region IPaneCommon Members

        string IPaneCommon.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }
        bool IPaneCommon.Focus()
        {
            return base.Focus();
        }
        #endregion
    }
}
