/*
 * Shows up to four camera field-of-view containers as tab pages, one per setup, and acts as a
 * snapshot viewer for whichever tab is selected. Assigning Manager drives everything: a non-null
 * manager with a setup container runs Init, which binds containers to setups and records which tab
 * belongs to which setup, and clearing it runs UnInit. On legacy four-recipe devices the main
 * setup and additional setups each get a tab, headed by a truncated numbered name; otherwise one
 * tab is bound to the current setup and headings are hidden. Image-displayed events from the
 * containers are re-raised as this pane's own ImageDisplayed.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.Drawing;
using System.ComponentModel;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// This class wraps a CameraFoVContainer in an IDialogPane, so that it may
    /// be displayed using SandBar.  
    /// </summary>
    public partial class ROIDialog : PaneDialogBase, ISnapshotViewer
    {
        /// <summary>
        /// Sizes both the container and tab page arrays; Init never creates more tabs than this,
        /// however many setups exist.
        /// </summary>
        private const int SETUP_LIST_COUNT_FOR_TABS = 4; // main + 3 setups
        /// <summary>
        /// Assigned only through the Manager setter; Init and UnInit dereference it without a null
        /// check.
        /// </summary>
        ManagerBase mManager;

        // An array of CameraFoVContainers, one per tab page.
        // Indexing starts from 0 which symbolizes the Main setup.
        private CameraFoVContainer[] rois = new CameraFoVContainer[SETUP_LIST_COUNT_FOR_TABS];

        // An array of TabPages, one per controls above.
        private TabPage[] tabpagesList = new TabPage[SETUP_LIST_COUNT_FOR_TABS];

        // A HashTable containing associations between setup TreeItems and TabPages
        private System.Collections.Hashtable setupToTabPage = new System.Collections.Hashtable();

        /// <summary>
        /// Class Constructor: creates new ROIDialog pane containing
        /// one tab page per setup.
        /// </summary>       
        public ROIDialog()
        {
            InitializeComponent();

            tabpagesList[0] = this.tabPageMainSetup;
            tabpagesList[1] = this.tabPageSetup1;
            tabpagesList[2] = this.tabPageSetup2;
            tabpagesList[3] = this.tabPageSetup3;

            rois[0] = this.roiContainerMainSetup;
            rois[1] = this.roiContainerSetup1;
            rois[2] = this.roiContainerSetup2;
            rois[3] = this.roiContainerSetup3;

            this.Text = TitleText = UIResources.GetString("ROIDialogName");
            this.Name = UIResources.GetString("ROIDialogNameEnglish");

            tabControlROI.SizeMode = TabSizeMode.Fixed;
            tabControlROI.ShowToolTips = true;
        }

        /// <summary>
        /// This allows the user to set the language being displayed.
        /// </summary>
        public override void SetLanguage()
        {           
            // Refreshes the title, then each container, then relabels every tab by replaying the
            // name-changed handler for all public setups; setups with no tab are ignored by that
            // handler.
            this.Text = TitleText = UIResources.GetString("ROIDialogName");
            for (int i = 0; i < rois.Length; i++)
            {
                rois[i].SetLanguage();
            }

           // Without a manager or setup container there are no tab associations, so only the title
           // and containers are refreshed.
           if(mManager != null && mManager.SetupContainer != null)
            {
                foreach (SetupTree setup in mManager.SetupContainer.AllPublicSetups)
                {
                    if(setup != null)
                        Setup_NameChanged(setup, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        ///  Gets the DockStyle this dialog is meant to have in SandBar
        /// </summary>
        [Category("Layout")]
        [Description("This is the dockstyle that the dialog was designed to have")]
        [Browsable(true)]
        public override DockStyle RecommendedDockStyle
        {
            get { return DockStyle.Fill; }
        }

        /// <summary>
        /// Gets the currently selected TabPage of this dialog.
        /// </summary>
        [Category("Appearance")]
        [Description("This is the set of tab pages displayed on this pane")]
        [Browsable(true)]
        public override TabPage CurrentTabPage
        {
            get { return tabControlROI.SelectedTab; }
        }


        /****************************************************************
        * Utilities
        * 
        * **************************************************************/

        #region Utilities

        public void Init()
        {
            // Cleared first because Hashtable.Add throws on a duplicate key, so a repeated Init
            // would otherwise fail on the first setup already recorded.
            setupToTabPage.Clear();
            // Order matters: the main setup is index 0, matching tab 0, then additional setups in
            // their container order.
            System.Collections.Generic.List<SetupTree> setupList = new System.Collections.Generic.List<SetupTree>();
            setupList.Add(mManager.SetupContainer.MainSetup);
            setupList.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());

            // Clean up previous dialog data
            mContentParameters.Clear();
            ClearTableViewNodes();
            tableViewNodes.Add(new TableViewHeaderNode(this, 1));   // leave a line for the ROI's header

            // Selects between one tab per setup and a single tab bound to the current setup.
            bool isLFR = (mManager.DeviceDetails.LegacyFourRecipesSupportType == LegacyFourRecipeSupportType.LegacyFourRecipeSupport);

            // All pages are removed and only the ones used are re-added, so unused setups leave no
            // empty tabs.
            tabControlROI.TabPages.Clear();

            // Stops at the smaller of the setup count and four; for example a main setup plus five
            // additional setups gives four tabs.
            for (int i = 0; i < setupList.Count && i < SETUP_LIST_COUNT_FOR_TABS; i++)
            {
                TabPage tabPage = tabpagesList[i];
                tabControlROI.TabPages.Add(tabPage);

                // Init each field of view ROI and image.
                CameraFoVContainer roiContainer = rois[i];
                roiContainer.ImageDisplayed += currentROI_ImageDisplayed;

                SetupTree associatedSetup = null;
                if (isLFR)	// in FLR all of them are shown... first one is the only one in others...
                    associatedSetup = setupList[i];
                else
                    associatedSetup = mManager.CurrentSetup;

                // This table is what Setup_NameChanged consults, so a tab not recorded here never
                // gets its label updated.
                setupToTabPage.Add(associatedSetup, tabPage);   // keep the association between a setup and a tab page

                roiContainer.Init(associatedSetup, mManager);
                tabPage.Controls.Add(roiContainer);
                mContentParameters.AddRange(roiContainer.GetParameters().ToArray());
                // In the single-tab case only index 0 is filled. In the legacy case the
                // name-change subscription is what later sets and updates each tab's heading text,
                // since Init itself writes no heading.
                if (!isLFR) //we break at first item in non LFR cameras
                    break;
                else //LFR...
                    associatedSetup.NameTranslatedChanged += Setup_NameChanged;
            }

            // Headings are shown only when there is one tab per setup.
            tabControlROI.TabHeadingVisible = isLFR;
            tabControlROI.SelectedIndex = 0;
            // Any clearing of the image history clears the displayed images through Reset.
            ReadResultHistory.ImageHistoryCleared += ReadResultHistory_ImageHistoryCleared;
        }

        void ReadResultHistory_ImageHistoryCleared(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Clears the references and event subscriptions held by this dialog.
        /// </summary>
        public void UnInit()
        {
            // Walks all four containers, not just those Init used; removing a handler that was
            // never attached has no effect.
            for (int i = 0; i < tabpagesList.Length; i++)
            {
                CameraFoVContainer roiContainer = rois[i];

                roiContainer.ImageDisplayed -= currentROI_ImageDisplayed;
                roiContainer.UnInit(null, mManager);
            }
            // Rebuilds the same setup list as Init so the name-change handlers can be detached
            // from the same setups.
            System.Collections.Generic.List<SetupTree> setupList = new System.Collections.Generic.List<SetupTree>();
            setupList.Add(mManager.SetupContainer.MainSetup);
            setupList.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());

            for (int i = 0; i < setupList.Count && i < SETUP_LIST_COUNT_FOR_TABS; i++)
            {
                SetupTree setup = null;
                if (i < setupList.Count)
                {
                    setup = setupList[i];
                }
                setup.NameTranslatedChanged -= Setup_NameChanged;
            }
            ReadResultHistory.ImageHistoryCleared -= ReadResultHistory_ImageHistoryCleared;
            // Runs after the history subscription is removed, leaving every container without an
            // image.
            Reset();
        }

        #endregion
        #region Properties
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public override ManagerBase Manager
        {
            set
            {
                // A non-null value is stored before Init because Init reads it through mManager.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else if (mManager != null)
                {
                    UnInit();
                    mManager = null;
                }
            }
            get
            {
                return mManager;
            }
        }

        private void Setup_NameChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            SetupTree associatedSetup = sender as SetupTree;
            // Ignores setups that were never bound to a tab, such as additional setups outside
            // legacy four-recipe mode.
            if (!setupToTabPage.Contains(associatedSetup)) return;
            TabPage tab = setupToTabPage[associatedSetup] as TabPage;

            if (tab == null) return;
            tab.ToolTipText = associatedSetup.NameTranslated;
            if (associatedSetup != null)
            {
                // Measured without the page's handle: made before its tab control's (Init runs before the
                // pane is shown), Mono keeps that handle in a hidden window and the page is never drawn.
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    // The main setup shows as number 1; any other setup is numbered from its Id
                    // plus one, so Id 2 gives the prefix "3: ".
                    int tabIndex = (associatedSetup.IsMainSetup) ? 0 : associatedSetup.Id;
                    String setupName =
                            (associatedSetup.NameTranslated != null) ?
                                associatedSetup.NameTranslated :
                                (associatedSetup.IsMainSetup) ?
                                    UIResources.GetString("MainSetupName") :
                                    string.Format(UIResources.GetString("DefaultSetupName"), tabIndex);

                    setupName = (tabIndex + 1) + ": " + setupName;
                    // The extra "W" adds one wide character of margin to the measured width.
                    SizeF size = g.MeasureString("W" + setupName, tab.Font);
                    // Each of four tabs gets a quarter of the pane width less a margin; at the
                    // designed width of 529 that is (525 / 4) truncated to 131, minus 20, giving
                    // 111.
                    int maxTabWidth = (int)((Width - 4) / 4f) - 20;

                    if (size.Width >= maxTabWidth)
                    {
                        // Drops one trailing character at a time until the text plus the ellipsis
                        // fits, then appends the ellipsis once.
                        while (g.MeasureString("W" + setupName + "...", tab.Font).Width >= maxTabWidth)
                        {
                            // Stops on an empty name so Substring is never called with a length of
                            // -1.
                            if (setupName.Length == 0) break;
                            setupName = setupName.Substring(0, setupName.Length - 1);
                        }
                        setupName += "...";
                    }
                    tabControlROI.SetTabPageText(tab, setupName);
                }
                tabControlROI.PerformLayout();
            }
        }
        #endregion

        #region Clipboard functions
        /// <summary>
        /// Performs a Cut on each of the ROI containers.
        /// </summary>
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        public override void Cut()
        {
            // Applies to all four containers, including those not shown on any tab; the same holds
            // for Copy and Paste.
            foreach (CameraFoVContainer roi in rois)
            {
                roi.Cut();
            }
        }

        /// <summary>
        /// Performs a Copy on each of the ROI containers.
        /// </summary>
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        public override void Copy()
        {
            foreach (CameraFoVContainer roi in rois)
            {
                roi.Copy();
            }
        }

        /// <summary>
        /// Performs a Paste on each of the ROI containers.
        /// </summary>
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        public override void Paste()
        {
            foreach (CameraFoVContainer roi in rois)
            {
                roi.Paste();
            }
        }
        #endregion

        #region OnTabPageChanged

        /// <summary>
        /// When anyone subscribes to this event, the manager is no longer told about tab changes.
        /// </summary>
        public event EventHandler tabControlROIChanged;

        protected void OnTabPageChanged(EventArgs e)
        {
            if (tabControlROIChanged != null)
            {
                tabControlROIChanged(this, e);
            }
            else if (mManager != null)
                mManager.OnTabIndexChanged(this, e);
        }

        private void tabControlROI_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnTabPageChanged(e);
        }

        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            // Only pages currently added by Init are searched, and names are compared exactly,
            // case included.
            foreach (TabPage tabPage in tabControlROI.TabPages)
            {
                if (tabPage.Name.Equals(tabPageName))
                {
                    tabControlROI.SelectTab(tabPage);
                    return true;
                }
            }
            // A missing name is logged and reported through the false return; the selection stays
            // as it was.
            Debug.print(this, Debug.Level.BRIEF, String.Format("*** Error: could not select ROI's tab page by name: {0}. No such tab exists.", tabPageName));
            return false;
        }
        #endregion

        public override void Reset()
        {
            foreach (CameraFoVContainer roi in rois)
            {
                // Null entries are skipped, so this tolerates being called during construction or
                // teardown.
                if (roi != null)
                    roi.ClearImage();
            }
        }

        public void SetEnabled(int tabPage, int enabled)
        {
            // The value indexes the tab image list, where the designer assigns key "Tab Check.png"
            // to 0 and "Tab X.png" to 1; a page index outside 0 to 3 throws.
            tabpagesList[tabPage].ImageIndex = enabled;
        }

        private void currentROI_ImageDisplayed(object sender, EventArgs e)
        {
            OnImageDisplayed(e);
        }

        #region ISnapshotViwer Members

        public bool ImageSaveEnabled
        {
            get
            {
                if (tabControlROI.SelectedTab == null) return false;
                // Delegates to the selected page's first child control, which is expected to be
                // its CameraFoVContainer.
                return (tabControlROI.SelectedTab.Controls[0] as ISnapshotViewer).ImageSaveEnabled;
            }
        }

        public Cognex.GalnoRia.DataMan.DataObjects.Snapshot GetSnapshot(bool fullResolution, bool isDragDrop, out bool fullResolutionFound)
        {
            if (tabControlROI.SelectedTab == null)
            {
                fullResolutionFound = false;
                return null;
            }
            return (tabControlROI.SelectedTab.Controls[0] as ISnapshotViewer).GetSnapshot(fullResolution, isDragDrop, out fullResolutionFound);
        }

        public bool ImageSizeModeSettingSupported
        {
            // Zooming and size-mode selection are not offered; these members report false or do
            // nothing.
            get { return false; }
        }

        public bool ZoomOutEnabled
        {
            get { return false; }
        }

        public bool ZoomInEnabled
        {
            get { return false; }
        }

        public void ZoomIn(Point centerPos)
        {
        }

        public void ZoomOut(Point centerPos)
        {
        }

        public void FitImage(Point centerPos)
        {
        }

        public Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode ImageSizeMode
        {
            get
            {
                // Always reports FIT, matching the designer setting of every container; assigned
                // values are discarded.
                return Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.FIT;
            }
            set
            {
            }
        }
        
        public event EventHandler ImageDisplayed;
        /// <summary>
        /// Raised for any container's displayed image, with this pane as sender rather than the
        /// container.
        /// </summary>
        internal void OnImageDisplayed(EventArgs e)
        {
            if (ImageDisplayed != null)
            {
                ImageDisplayed(this, e);
            }
        }
        #endregion
    }
}
