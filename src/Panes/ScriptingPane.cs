/*
 * Hosts up to three script-editing tabs (data formatting, FTP name generation and communication),
 * each holding a ScriptDataFormattingDialog inside a TabPage of one TabControl. Assigning a
 * non-null Manager that has a SetupContainer runs Init, which caches the device's JavaScript
 * definitions and shows or hides each tab through SetPaneVisible. Assigning null runs UnInit,
 * which hides all three tabs and clears that cache. SetPaneVisible keeps tab membership and dialog
 * initialization in step, and cut, copy, paste and script file load/save are forwarded to
 * whichever dialog sits on the selected tab. The enableTabIndexChanged flag keeps tab reshuffles
 * during Init from being reported to the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Pairs a snippet title, stored in SnippetName, with a DisplayPath string; both are public
    /// fields set by the constructor.
    /// </summary>
    class SnippetInfo
    {
        public string SnippetName;            
        public string DisplayPath;
        public SnippetInfo(string title, string displaypath)
        {
            SnippetName = title;
            DisplayPath = displaypath;
        }
    }
    

    public class ScriptingPane :
        PaneBase,
        IDeveloperMode,
        IScriptFileOperation
    {
        #region Fields
        /// <summary>
        /// Serves both as the resource key for the localized title and as the control's Name, so
        /// Name stays this English string in every language.
        /// </summary>
        private const string ScriptingPaneNameEnglish = "Scripting";

        /// <summary>
        /// Backing field for Manager; while it is null no device is attached, and Active reports
        /// false.
        /// </summary>
        private UIBase.ManagerBase mManager = null;

        /// <summary>
        /// Backing field for DeveloperMode; Init reads it to decide whether the communication tab
        /// is added or removed.
        /// </summary>
        private bool developerMode = false;
        /// <summary>
        /// Starts false and is cleared during Init, so SelectedIndexChanged events raised by
        /// constructing the pane or by adding and removing tabs are not forwarded to the manager.
        /// </summary>
        private bool enableTabIndexChanged = false;

        /// <summary>
        /// this stores the string of all javascript definitions in the device
        /// </summary>
        private string DeviceJavaScriptDefinitions = null;

        #endregion



        #region Constructor
        /// <summary>
        /// ScriptPane Constructor. Initializes the GUI components and sets the pane title.
        /// </summary>
        /// <param name="mainGuiManager"></param>
        public ScriptingPane(UIBase.IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            InitializeComponent();

            // Sets both the control's Text and the base TitleText to the same localized string.
            this.Text = TitleText = UI.Resources.UIResources.GetString(ScriptingPaneNameEnglish);
            this.Name = ScriptingPaneNameEnglish;

            // hide testing pane
            scriptFtpNameGenerationDialog.TestingPaneVisible = false;
            // Only the FTP and communication dialogs hide their testing pane; the data formatting
            // dialog keeps its default.
            scriptCommunicationDialog.TestingPaneVisible = false;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Re-reads every localized string and passes the call to all three dialogs, including
        /// those whose tabs are currently removed, so a tab that reappears already shows the
        /// current language.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = TitleText = UI.Resources.UIResources.GetString(ScriptingPaneNameEnglish);
            this.Name = ScriptingPaneNameEnglish;

            tabPageDataFormatting.Text = UI.Resources.UIResources.GetString("ScriptingDataFormattingTabTitle");
            tabPageFTPStorage.Text = UI.Resources.UIResources.GetString("ScriptingFtpNameGenerationTabTitle");
            tabPageCommunication.Text = UI.Resources.UIResources.GetString("ScriptingCommunicationTabTitle");

            scriptDataFormattingDialog.SetLanguage();
            scriptFtpNameGenerationDialog.SetLanguage();
            scriptCommunicationDialog.SetLanguage();
        }

        /// <summary>
        /// Given a scriptType, gets teh TabPage and ScriptDataFormattingDialog containing the script controls
        /// These pages can then be removed and added to make the script types appear and disappear
        /// </summary>
        /// <param name="scriptType"></param>
        /// <param name="page"></param>
        /// <param name="dialog"></param>
        private bool GetPaneData(ScriptType scriptType, out TabPage page, out ScriptDataFormattingDialog dialog)
        {
            // Any ScriptType other than these three yields false with both out values null, so
            // callers must check the result before using page or dialog.
            switch (scriptType)
            {
                case ScriptType.DataFormatting:
                    page = tabPageDataFormatting;
                    dialog = scriptDataFormattingDialog;
                    return true;
                case ScriptType.FtpNameGeneration:
                    page = tabPageFTPStorage;
                    dialog = scriptFtpNameGenerationDialog;
                    return true;
                case ScriptType.Communication:
                    page = tabPageCommunication;
                    dialog = scriptCommunicationDialog;
                    return true;
                default:
                    page = null;
                    dialog = null;
                    return false;
            }
        }

        /// <summary>
        /// Turns the visibility of a scripting pane on or off
        /// </summary>
        /// <param name="scriptType"></param>
        /// <param name="newVisibleState"></param>
        /// <returns>
        /// </returns>
        private bool SetPaneVisible(ScriptType scriptType, bool newVisibleState)
        {
            TabPage newPage;
            ScriptDataFormattingDialog dialog;
            // An unrecognized script type leaves the tabs and dialogs untouched and reports false.
            if (!GetPaneData(scriptType, out newPage, out dialog))
            {
                return false;
            }

            scriptType.ToString(); // for debugging

            // to add or remove script tabs, we have to add or remove refferences to the tab pages and
            // Init/UnInit the ScriptFormattingDialogs
            if (newVisibleState)
            {
                // check if the TabPage already exists
                if (!tabControlScripting.TabPages.Contains(newPage))
                {
                    // The Contains check keeps a page from being added twice; Add appends at the
                    // end, so tab order follows the order of show calls, e.g. showing
                    // communication before FTP places FTP after communication.
                    tabControlScripting.TabPages.Add(newPage);
                }

                // only Init the ScriptFormattingDialog if if is not Inited
                if (!dialog.Inited)
                {
                    // Make sure the device javascript definitions are set!
                    dialog.SetDeviceJavaScriptDefinitions(DeviceJavaScriptDefinitions);

                    // Receives the manager, the script type and the pane's PaneChanged delegate;
                    // the Inited check means a dialog that is already initialized keeps its
                    // earlier setup.
                    dialog.Init(mManager, scriptType, this.PaneChanged);
                }
            }
            else
            {
                // check if the TabPage is there
                if (tabControlScripting.TabPages.Contains(newPage))
                {
                    // Hiding detaches the page from the TabControl without disposing it, so the
                    // same page can be added back later.
                    tabControlScripting.TabPages.Remove(newPage);
                }

                // only UnInit the ScriptFormattingDialog if it is Inited
                if (dialog.Inited)
                {
                    // Teardown runs in reverse of the show path: definitions are cleared before
                    // UnInit.
                    dialog.SetDeviceJavaScriptDefinitions(null);

                    dialog.UnInit();
                }
            }

            // True means the script type was recognized, not that anything changed; repeating a
            // call with the same state changes nothing the second time.
            return true;
        }



        private void Init()
        {
            // store the JavaScript definitions
            DeviceJavaScriptDefinitions = mManager.GetJavaScriptDefinitions();

            if (mManager == null)
            {
                return;
            }

            // turn off index changed handling
            this.enableTabIndexChanged = false;

            // Data Formatting SHOULD ALWAYS BE AVAILABLE
            SetPaneVisible(ScriptType.DataFormatting, true);

            // FTP is only available if the device supports it and a default script exists
            bool enableFtp = false;
            // FTP is shown only when both hold: the device lists FtpNameGeneration among its
            // supported scripts and GetDefaultScript returns a non-empty string; supported but
            // with a null or empty default script leaves enableFtp false.
            if (mManager.DeviceDetails.SupportedScripts.Contains(ScriptType.FtpNameGeneration))
            {
                enableFtp = !string.IsNullOrEmpty(mManager.SetupContainer.Scripts.GetDefaultScript(ScriptType.FtpNameGeneration));
            }
            // Passing false also removes the tab and uninitializes its dialog if an earlier Init
            // had shown it.
            SetPaneVisible(ScriptType.FtpNameGeneration, enableFtp);

            // communication SHOULD only be available in Developer Mode
            if (DeveloperMode)
            {
                // AddSecret shows the communication tab only if the device supports that script
                // type; RemoveSecret hides it unconditionally.
                AddSecret();
            }
            else
            {
                RemoveSecret();
            }

            // turn on index changed handling
            this.enableTabIndexChanged = true;
        }

        /// <summary>
        /// Hides all three tabs whether or not they are shown, relying on SetPaneVisible's checks
        /// to skip pages already removed and dialogs not initialized, then clears the cached
        /// definitions and finishes with UnInitPaneBase.
        /// </summary>
        private void UnInit()
        {
            // Data Formatting
            SetPaneVisible(ScriptType.DataFormatting, false);

            // FTP
            SetPaneVisible(ScriptType.FtpNameGeneration, false);

            // Communication
            SetPaneVisible(ScriptType.Communication, false);


            this.DeviceJavaScriptDefinitions = null;

            UnInitPaneBase();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets/Sets the Manager associated with this Pane
        /// </summary>
        [Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Modem from teh MVC pattern.")]
        public override UIBase.ManagerBase Manager
        {
            set
            {
                // A non-null value always replaces mManager, but Init runs only when its
                // SetupContainer exists; otherwise the manager is stored and the tabs stay as they
                // were.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else
                {
                    // Setting null when no manager is attached does nothing; UnInit runs while
                    // mManager is still set and only then is the field cleared.
                    if (mManager != null)
                    {
                        UnInit();
                        mManager = null;
                    }
                }
            }
            get
            {
                return mManager;
            }
        }


        /// <summary>
        /// For snaps-in-view feature
        /// </summary>
        [Browsable(true),
        Category("Layout"),
        Description("This is the dockstyle that the pane was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                // The pane is laid out to fill its host.
                return DockStyle.Fill;
            }
        }

        /// <summary>
        /// Dummy implementation
        /// </summary>
        public override void ResetGui()
        {
            // Intentionally empty; there is no GUI state here to reset.
            ;
        }
        #endregion

        #region Tab Page Handling (Inherited)

        [Browsable(true),
        Category("Appearance"),
        Description("This is the set of tab pages displayed on this pane")]
        public override TabPage CurrentTabPage
        {
            get
            {
                // Null when the TabControl currently has no pages.
                return this.tabControlScripting.SelectedTab;
            }
        }

        /// <summary>
        /// used from MainGuiManager
        /// </summary>
        /// <param name="tabPageName">The name of the tab page to make current</param>
        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            // Compares against each page's Name, such as tabPageFTPStorage, not its localized
            // Text; a hidden page is not in TabPages, so selecting it fails.
            foreach (TabPage page in this.tabControlScripting.TabPages)
            {
                if (page.Name.Equals(tabPageName)) // Named TabPages should be there
                {
                    this.tabControlScripting.SelectTab(page);
                    return true;
                }
            }

            // On no match the failure is logged at level 1 and false is returned.
            Debug.print(this, 1, string.Format("*** Error: could not select IndustrialProtocols's tab page by name: {0}. No such tab exists.", tabPageName));

            return false;
        }

        #endregion

        #region Cut/Copy/Paste (Inherited)

        public override void Cut()
        {

            // Cut, Copy and Paste all act on the dialog of the selected tab and silently do
            // nothing when no tab or dialog is found.
            ScriptDataFormattingDialog dialog = CurrentScriptFormattingDialog;

            if (dialog != null)
            {
                dialog.Cut();
            }
        }

        public override void Copy()
        {
            ScriptDataFormattingDialog dialog = CurrentScriptFormattingDialog;

            if (dialog != null)
            {
                dialog.Copy();
            }
        }

        public override void Paste()
        {
            ScriptDataFormattingDialog dialog = CurrentScriptFormattingDialog;

            if (dialog != null)
            {
                dialog.Paste();
            }
        }
        #endregion

        #region MainGui Settings on Pane Activation (Inherited)

        public override void GetMainGuiSettingsOnPaneActivation(MainGuiSettings guiSettings)
        {

            // disable the file operation buttons by default
            guiSettings.EnableScriptFileOperations = false;

            if (this.Active)
            {
                ScriptDataFormattingDialog dialog = this.CurrentScriptFormattingDialog;
                if (dialog != null)
                {
                    // enable them if we can
                    guiSettings.EnableScriptFileOperations = dialog.GetUserScriptSettingEnabled();
                }
            }
        }


        /// <summary>
        /// Sets whether the pane is active or not, override to deal with the scripts not enabled issue
        /// </summary>
        public override bool Active
        {
            get
            {
                if (mManager == null) { return false; }

                // Requires both the base active state and at least one publicly supported script;
                // a device with zero public scripts makes this false even after Active was set to
                // true.
                return base.Active && (mManager.DeviceDetails.PubliclySupportedScripts.Count > 0);
            }
            set
            {
                // The setter only forwards to the base, so reading Active right after setting it
                // to true can still give false.
                base.Active = value;
            }
        }

        #endregion

        #region Script File Operations (interface)
        public bool GetUserScriptSettingEnabled()
        {
            // Returns false when there is no current dialog, otherwise whatever that dialog
            // reports.
            ScriptDataFormattingDialog dialog = CurrentScriptFormattingDialog;
            if (dialog != null)
            {
                if (dialog.GetUserScriptSettingEnabled())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Loads a script file into a tab
        /// </summary>
        /// <param name="scriptFilePath"></param>
        public void LoadScriptFile(string scriptFilePath)
        {
            ScriptDataFormattingDialog dialog = CurrentScriptFormattingDialog;
            if (dialog != null)
            {
                // Loading is skipped without notice when the user script setting is disabled or no
                // dialog is selected.
                if (GetUserScriptSettingEnabled())
                {
                    dialog.LoadScriptFile(scriptFilePath);
                }
            }
        }

        /// <summary>
        /// Saves the current script file to a file
        /// </summary>
        /// <param name="scriptFilePath"></param>
        public void SaveScriptFile(string scriptFilePath)
        {
            ScriptDataFormattingDialog dialog = CurrentScriptFormattingDialog;
            if (dialog != null)
            {
                // Saving has no user script setting check; it writes whenever a dialog is found.
                dialog.SaveScriptFile(scriptFilePath);
            }
        }

        #endregion

        #region Private Methods
        public ScriptDataFormattingDialog CurrentScriptFormattingDialog
        {
            get
            {
                // Finds the first ScriptDataFormattingDialog among the direct child controls of
                // the selected page; nested controls are not searched, and null is returned when
                // there is none.
                TabPage currentTabPage = CurrentTabPage;

                if (currentTabPage == null)
                    return null;

                // grab the ScriptDataFormattingDialog out of the CurrentTabPage
                foreach (Control control in CurrentTabPage.Controls)
                {
                    ScriptDataFormattingDialog dialog = control as ScriptDataFormattingDialog;
                    if (dialog != null)
                    {
                        return dialog;
                    }
                }

                return null;
            }
        }
        #endregion

        #region SECRET Developer Mode
        /// <summary>
        /// Sets the flag even without a manager; the tab is added only when a manager exists and
        /// its device supports Communication, otherwise a later Init adds it because DeveloperMode
        /// is then true.
        /// </summary>
        public void AddSecret()
        {
            DeveloperMode = true;

            // SECRET EXTRA TAB that appears and disappears
            if (mManager != null && mManager.DeviceDetails.SupportedScripts.Contains(ScriptType.Communication))
            {
                SetPaneVisible(ScriptType.Communication, true);
            }
        }

        /// <summary>
        /// Hiding does not consult the manager, so this works even when mManager is null.
        /// </summary>
        public void RemoveSecret()
        {
            DeveloperMode = false;

            // SECRET EXTRA TAB that appears and disappears
            SetPaneVisible(ScriptType.Communication, false);
        }

        /// <summary>
        /// Setting this property only stores the flag and changes no tabs; AddSecret and
        /// RemoveSecret do both.
        /// </summary>
        public bool DeveloperMode
        {
            get
            {
                return this.developerMode;
            }
            set
            {
                this.developerMode = value;
            }
        }
        #endregion

        private void tabControlScripting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Events are forwarded only between the end of Init and the next construction-time
            // state; during Init's tab changes they are dropped.
            if (enableTabIndexChanged)
            {
                mManager.OnTabIndexChanged(this, e);
            }
        }

        /// <summary>
        /// Each dialog receives this delegate through its Init call in SetPaneVisible.
        /// </summary>
        public event PaneChangedHandler PaneChanged;




        #region Component Designer Code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, then lets the base
            // class release the rest.
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptingPane));
            this.tabControlScripting = new System.Windows.Forms.TabControl();
            this.tabPageDataFormatting = new System.Windows.Forms.TabPage();
            this.scriptDataFormattingDialog = new Cognex.GalnoRia.DataMan.UI.Panes.ScriptDataFormattingDialog();
            this.tabPageFTPStorage = new System.Windows.Forms.TabPage();
            this.scriptFtpNameGenerationDialog = new Cognex.GalnoRia.DataMan.UI.Panes.ScriptDataFormattingDialog();
            this.tabPageCommunication = new System.Windows.Forms.TabPage();
            this.scriptCommunicationDialog = new Cognex.GalnoRia.DataMan.UI.Panes.ScriptDataFormattingDialog();
            this.tabControlScripting.SuspendLayout();
            this.tabPageDataFormatting.SuspendLayout();
            this.tabPageFTPStorage.SuspendLayout();
            this.tabPageCommunication.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlScripting
            // 
            this.tabControlScripting.Controls.Add(this.tabPageDataFormatting);
            this.tabControlScripting.Controls.Add(this.tabPageFTPStorage);
            this.tabControlScripting.Controls.Add(this.tabPageCommunication);
            this.tabControlScripting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlScripting.Location = new System.Drawing.Point(0, 32);
            this.tabControlScripting.Name = "tabControlScripting";
            this.tabControlScripting.SelectedIndex = 0;
            this.tabControlScripting.Size = new System.Drawing.Size(505, 592);
            this.tabControlScripting.TabIndex = 1;
            this.tabControlScripting.SelectedIndexChanged += new System.EventHandler(this.tabControlScripting_SelectedIndexChanged);
            // 
            // tabPageDataFormatting
            // 
            this.tabPageDataFormatting.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDataFormatting.Controls.Add(this.scriptDataFormattingDialog);
            this.tabPageDataFormatting.Location = new System.Drawing.Point(4, 22);
            this.tabPageDataFormatting.Name = "tabPageDataFormatting";
            this.tabPageDataFormatting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDataFormatting.Size = new System.Drawing.Size(497, 566);
            this.tabPageDataFormatting.TabIndex = 0;
            this.tabPageDataFormatting.Text = "data formatting";
            // 
            // scriptDataFormattingDialog
            // 
            this.scriptDataFormattingDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptDataFormattingDialog.Location = new System.Drawing.Point(3, 3);
            this.scriptDataFormattingDialog.Name = "scriptDataFormattingDialog";
            this.scriptDataFormattingDialog.Size = new System.Drawing.Size(491, 560);
            this.scriptDataFormattingDialog.TabIndex = 0;
            // 
            // tabPageFTPStorage
            // 
            this.tabPageFTPStorage.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFTPStorage.Controls.Add(this.scriptFtpNameGenerationDialog);
            this.tabPageFTPStorage.Location = new System.Drawing.Point(4, 22);
            this.tabPageFTPStorage.Name = "tabPageFTPStorage";
            this.tabPageFTPStorage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFTPStorage.Size = new System.Drawing.Size(497, 566);
            this.tabPageFTPStorage.TabIndex = 1;
            this.tabPageFTPStorage.Text = "ftp name generation";
            // 
            // scriptFtpNameGenerationDialog
            // 
            this.scriptFtpNameGenerationDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptFtpNameGenerationDialog.Location = new System.Drawing.Point(3, 3);
            this.scriptFtpNameGenerationDialog.Name = "scriptFtpNameGenerationDialog";
            this.scriptFtpNameGenerationDialog.Size = new System.Drawing.Size(491, 560);
            this.scriptFtpNameGenerationDialog.TabIndex = 1;
            // 
            // tabPageCommunication
            // 
            this.tabPageCommunication.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCommunication.Controls.Add(this.scriptCommunicationDialog);
            this.tabPageCommunication.Location = new System.Drawing.Point(4, 22);
            this.tabPageCommunication.Name = "tabPageCommunication";
            this.tabPageCommunication.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCommunication.Size = new System.Drawing.Size(497, 566);
            this.tabPageCommunication.TabIndex = 2;
            this.tabPageCommunication.Text = "communication";
            // 
            // scriptCommunicationDialog
            // 
            this.scriptCommunicationDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptCommunicationDialog.Location = new System.Drawing.Point(3, 3);
            this.scriptCommunicationDialog.Name = "scriptCommunicationDialog";
            this.scriptCommunicationDialog.Size = new System.Drawing.Size(491, 560);
            this.scriptCommunicationDialog.TabIndex = 1;
            // 
            // ScriptingPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlScripting);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ScriptingPane";
            this.Size = new System.Drawing.Size(505, 624);
            this.Controls.SetChildIndex(this.tabControlScripting, 0);
            this.tabControlScripting.ResumeLayout(false);
            this.tabPageDataFormatting.ResumeLayout(false);
            this.tabPageFTPStorage.ResumeLayout(false);
            this.tabPageCommunication.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        /// <summary>
        /// Created in InitializeComponent with all three pages already inside the TabControl, so
        /// all tabs are visible until a Manager is set and Init removes those that do not apply.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlScripting;
        private System.Windows.Forms.TabPage tabPageDataFormatting;
        private System.Windows.Forms.TabPage tabPageFTPStorage;
        private System.Windows.Forms.TabPage tabPageCommunication;
        private ScriptDataFormattingDialog scriptDataFormattingDialog;
        private ScriptDataFormattingDialog scriptFtpNameGenerationDialog;
        private ScriptDataFormattingDialog scriptCommunicationDialog;

    }
}
