/*
 * Binds three device settings (presentation mode, beeper enable and device name) to two check
 * boxes and a text box. It also hosts two handheld sub-panels on tabs and seven dialogs. Assigning
 * a non-null Manager runs Init, which looks up each parameter by path, hides its group box when
 * the lookup returns null, and fills the table-view nodes and content list. Init then subscribes
 * to ValueChanged, so device changes flow into the controls while control events push edits back.
 * Assigning null after a manager runs UnInit, which drops those subscriptions. Developer mode is
 * forwarded to every dialog implementing IDeveloperMode.
 */
using System;
using System.Collections.Generic;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Pane for the basic system settings of the device.
    /// </summary>
    public partial class SystemSettingsPane : PaneBase, IDeveloperMode
    {
        /// <summary>
        /// Set only through the Manager property; Init and the parameter handlers read it.
        /// </summary>
        private ManagerBase mManager = null;
        /// <summary>
        /// Backing field for DeveloperMode, set by AddSecret and RemoveSecret.
        /// </summary>
        private bool developerMode = false;


        /// <summary>
        /// Paths looked up with mManager.CurrentParameter in Init; a path that yields null makes
        /// Init hide the matching group box.
        /// </summary>
        private string presentationModePathId = "/Communication/Interfaces/Input/Presentation mode";
        private string deviceNamePathId = "/Info/Device name";
        private string beeperEnabledPathId = "/Diagnostics/Buzzer is enabled";

        /// <summary>
        /// Each dialog is registered under its Text in both Dialogs and DialogNamesOrdered, so
        /// insertion order becomes the listed order; two dialogs with the same Text would make
        /// Dictionary.Add throw.
        /// </summary>
        public SystemSettingsPane(Cognex.GalnoRia.DataMan.UIBase.IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // set Language
            this.Text = TitleText = UI.Resources.UIResources.GetString("SystemSettingsPaneName");
            // Name comes from its own resource entry, separate from the displayed title.
            this.Name = UI.Resources.UIResources.GetString("SystemSettingsPaneNameEnglish");


            Dialogs = new Dictionary<string, PaneDialogBase>();
            DialogNamesOrdered = new List<string>();

            toDialog = new TimeoutsDialog();
            Dialogs.Add(toDialog.Text, toDialog);
            DialogNamesOrdered.Add(toDialog.Text);

            toWifiDialog = new TimeoutsWiFiDialog();
            Dialogs.Add(toWifiDialog.Text, toWifiDialog);
            DialogNamesOrdered.Add(toWifiDialog.Text);

            pmDialog = new DecodeSettingsDialog();
            Dialogs.Add(pmDialog.Text, pmDialog);
            DialogNamesOrdered.Add(pmDialog.Text);

            // Of the seven dialogs, only this one receives the main GUI manager.
            msDialog = new MasterSlaveDialog(_MainGuiManager);
            Dialogs.Add(msDialog.Text, msDialog);
            DialogNamesOrdered.Add(msDialog.Text);

            smDialog = new StartupMessageDialog();
            Dialogs.Add(smDialog.Text, smDialog);
            DialogNamesOrdered.Add(smDialog.Text);

            pdtDialog = new PDTSettingsDialog();
            Dialogs.Add(pdtDialog.Text, pdtDialog);
            DialogNamesOrdered.Add(pdtDialog.Text);

            rlDialog = new ResultsLoggingDialog();
            Dialogs.Add(rlDialog.Text, rlDialog);
            DialogNamesOrdered.Add(rlDialog.Text);


            // The same seven dialogs in the same order, kept as an array for InitDialogs in Init
            // and SetLanguage.
            mPaneDialogs = new PaneDialogBase[] { toDialog, toWifiDialog, pmDialog, msDialog, smDialog, pdtDialog, rlDialog };
        }

        /// <summary>
        /// Re-reads the localized strings; InitDialogs gets true here and false in Init. The tab
        /// titles are copied from each sub-panel after its own SetLanguage, so tab and content stay
        /// in step.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = TitleText = UI.Resources.UIResources.GetString("SystemSettingsPaneName");
            InitDialogs(mPaneDialogs, mManager, true);

            // device settings group
            groupBoxPresentationMode.Text = UI.Resources.UIResources.GetString("gbPresentationMode");
            checkBoxPresentationMode.Text = UI.Resources.UIResources.GetString("cbPresentationMode");
            groupBoxDeviceName.Text = UI.Resources.UIResources.GetString("gbDeviceName");

            // outputs
            systemSettingsOutputHandheld.SetLanguage();
            tabPageOutputs.Text = systemSettingsOutputHandheld.Text;

            // tune button
            systemSettingsButtonHandheld.SetLanguage();
            tabPageTuneButton.Text = systemSettingsButtonHandheld.Text;
        }

        /// <summary>
        /// Initialize GUI objects
        /// </summary>
        private void Init()
        {
            // Init runs again whenever a new manager is assigned, so the content list and table
            // view are emptied first; otherwise entries would accumulate.
            mContentParameters.Clear();
            ClearTableViewNodes();
            // Root header at level 0; the beeper and device-name headers below use level 1.
            AddTableViewNode(new TableViewHeaderNode(this, 0));

            InitDialogs(mPaneDialogs, mManager, false);



            // A null result hides the group and skips its node and subscription; UnInit checks the
            // same field for null before unsubscribing.
            presentationModeParameter = (BooleanParameter)mManager.CurrentParameter(presentationModePathId);
            if (presentationModeParameter == null)
            {
                groupBoxPresentationMode.Visible = false;
            }
            else
            {
                mContentParameters.Add(presentationModeParameter);
                AddTableViewNode(new TableViewBooleanNode(groupBoxPresentationMode, presentationModeParameter));
                groupBoxPresentationMode.Visible = true;
                // Set before subscribing. If the value differs, setting Checked raises
                // CheckedChanged, and its handler writes the same value back to the parameter.
                checkBoxPresentationMode.Checked = presentationModeParameter.Value;
                presentationModeParameter.ValueChanged += new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
            }


            beeperEnabledParameter = (BooleanParameter)mManager.CurrentParameter(beeperEnabledPathId);
            if (beeperEnabledParameter == null)
            {
                groupBoxBeeper.Visible = false;
            }
            else
            {
                // The beeper group gets its own header node, while presentation mode has only its
                // boolean node.
                AddTableViewNode(new TableViewHeaderNode(groupBoxBeeper, 1));
                mContentParameters.Add(beeperEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxBeeperEnabled, beeperEnabledParameter));
                groupBoxBeeper.Visible = true;
                checkBoxBeeperEnabled.Checked = beeperEnabledParameter.Value;
                beeperEnabledParameter.ValueChanged += new ParameterValueChangedHandler(beeperEnabledParameter_ValueChanged);
            }


            deviceNameParameter = (TextParameter)mManager.CurrentParameter(deviceNamePathId);
            if (deviceNameParameter == null)
            {
                groupBoxDeviceName.Visible = false;
            }
            else
            {
                mContentParameters.Add(deviceNameParameter);
                AddTableViewNode(new TableViewHeaderNode(groupBoxDeviceName, 1));
                AddTableViewNode(new TableViewTextNode(groupBoxDeviceName, deviceNameParameter));
                groupBoxDeviceName.Visible = true;
                // MaxLength limits what the user types or pastes, but not the Text assignment on
                // the next line.
                textBoxDeviceName.MaxLength = deviceNameParameter.Length;
                textBoxDeviceName.Text = deviceNameParameter.Value;
                deviceNameParameter.ValueChanged += new ParameterValueChangedHandler(deviceNameParameter_ValueChanged);
            }

            #region active tabs
            // Paired with UnSubscribeDependentParams in UnInit.
            SubscribeDependentParams();

            // Index for the next active tab, which keeps the order outputs then tune button; e.g.
            // with outputs inactive, the tune button page goes to index 0.
            int itemNum = 0;

            // remember current selection
            System.Windows.Forms.TabPage currentSelectionTabPage = tabControlSettings.SelectedTab;

            // All pages are removed and only the active ones are re-added below, so the shown set
            // reflects the current manager.
            tabControlSettings.TabPages.Clear();

            // initialize tabs 

            // outputs
            systemSettingsOutputHandheld.Init(mManager);
            // Active is decided by the sub-panel's Init with the current manager.
            if (systemSettingsOutputHandheld.Active)
            {
                // The sub-panel's parameters join this pane's content list.
                mContentParameters.AddRange(systemSettingsOutputHandheld.GetParameters().ToArray());
                // add for conditional compilation because designer is broken
                if (!tabPageOutputs.Controls.Contains(systemSettingsOutputHandheld))
                {
                    tabPageOutputs.Controls.Add(systemSettingsOutputHandheld);
                }

                if (!tabControlSettings.Controls.Contains(tabPageOutputs))
                {
                    tabControlSettings.Controls.Add(tabPageOutputs);
                    tabControlSettings.Controls.SetChildIndex(tabPageOutputs, itemNum);
                }
                ++itemNum;
            }
            else
            {
                // A selected page that is being dropped is forgotten so it is not reselected at
                // the end.
                if (currentSelectionTabPage == tabPageOutputs)
                {
                    currentSelectionTabPage = null;
                }

                if (tabControlSettings.Controls.Contains(tabPageOutputs))
                {
                    tabControlSettings.Controls.Remove(tabPageOutputs);
                }
            }


            // tune button
            systemSettingsButtonHandheld.Init(mManager);
            if (systemSettingsButtonHandheld.Active)
            {
                mContentParameters.AddRange(systemSettingsButtonHandheld.GetParameters().ToArray());
                // add for conditional compilation because designer is broken
                if (!tabPageTuneButton.Controls.Contains(systemSettingsButtonHandheld))
                {
                    tabPageTuneButton.Controls.Add(systemSettingsButtonHandheld);
                }

                if (!tabControlSettings.Controls.Contains(systemSettingsButtonHandheld))
                {
                    tabControlSettings.Controls.Add(tabPageTuneButton);
                    tabControlSettings.Controls.SetChildIndex(tabPageTuneButton, itemNum);
                }
                ++itemNum;
            }
            else
            {
                if (currentSelectionTabPage == tabPageTuneButton)
                {
                    currentSelectionTabPage = null;
                }

                if (tabControlSettings.Controls.Contains(tabPageTuneButton))
                {
                    tabControlSettings.Controls.Remove(tabPageTuneButton);
                }
            }

            // Reselected only if that page is still shown; otherwise the tab control keeps
            // whatever selection adding pages gave it.
            if (currentSelectionTabPage != null)
            {
                tabControlSettings.SelectedTab = currentSelectionTabPage;
            }

            // hide tab control if there are no pages
            tabControlSettings.Visible = tabControlSettings.TabCount > 0;
            #endregion
        }

        /// <summary>
        /// Un-initialize GUI objects
        /// </summary>
        private void UnInit()
        {
            // Each removal builds a new delegate, which still matches the one added in Init
            // because delegate equality compares target and method.
            if (presentationModeParameter != null)
            {
                presentationModeParameter.ValueChanged -= new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
            }

            if (deviceNameParameter != null)
            {
                deviceNameParameter.ValueChanged -= new ParameterValueChangedHandler(deviceNameParameter_ValueChanged);
            }

            if (beeperEnabledParameter != null)
            {
                beeperEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(beeperEnabledParameter_ValueChanged);
            }


            // Sub-panels and dependent parameters are released before the table view; the base
            // pane's cleanup runs last.
            systemSettingsOutputHandheld.UnInit();
            systemSettingsButtonHandheld.UnInit();
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneBase();
        }

        #region IDeveloperMode Members

        /// <summary>
        /// Add secret tabs to the dialogs of this pane
        /// </summary>
        public virtual void AddSecret()
        {
            // Sets the flag, then forwards to each dialog that implements IDeveloperMode; other
            // dialogs are skipped.
            DeveloperMode = true;

            foreach (KeyValuePair<string, PaneDialogBase> pair in Dialogs)
            {
                IDeveloperMode devMode = pair.Value as IDeveloperMode;
                if (devMode != null)
                {
                    devMode.AddSecret();
                }
            }
        }

        /// <summary>
        /// Remove secret tabs from the dialogs of this pane
        /// </summary>
        public virtual void RemoveSecret()
        {
            // Mirror of AddSecret: clears the flag and forwards RemoveSecret to the same dialogs.
            DeveloperMode = false;

            foreach (KeyValuePair<string, PaneDialogBase> pair in Dialogs)
            {
                IDeveloperMode devMode = pair.Value as IDeveloperMode;
                if (devMode != null)
                {
                    devMode.RemoveSecret();
                }
            }
        }


        /// <summary>
        /// If true shows secret tabs
        /// false hides secret tabs
        /// </summary>
        public virtual bool DeveloperMode
        {
            // Only stores the flag; showing or hiding tabs is done by the dialogs through
            // AddSecret and RemoveSecret.
            get { return developerMode; }
            set { developerMode = value; }
        }


        #endregion

        #region Edit menu functions
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public override void Cut()
        {
            // Does nothing while the pane is hidden. The device-name box is cut only when it has
            // focus and a selection; the call then goes to both sub-panels either way.
            if (!this.Visible)
                return;

            if (textBoxDeviceName.SelectionLength > 0 && textBoxDeviceName.Focused)
            {
                textBoxDeviceName.Cut();
            }

            systemSettingsOutputHandheld.Cut();
            systemSettingsButtonHandheld.Cut();
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            // Same rules as Cut: skip while hidden, copy from the device-name box only when
            // focused with a selection, then pass to both sub-panels.
            if (!this.Visible)
                return;

            if (textBoxDeviceName.SelectionLength > 0 && textBoxDeviceName.Focused)
            {
                textBoxDeviceName.Copy();
            }

            systemSettingsOutputHandheld.Copy();
            systemSettingsButtonHandheld.Copy();
        }

        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public override void Paste()
        {
            if (!this.Visible)
                return;

            // Acts only when the clipboard holds text. The device-name box takes it only when
            // focused, and pasted text reaches the parameter only on Return or Leave.
            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text))
            {
                if (textBoxDeviceName.Focused)
                {
                    textBoxDeviceName.Paste();
                }

                systemSettingsOutputHandheld.Paste();
                systemSettingsButtonHandheld.Paste();
            }
        }
        #endregion

        #region GUI event handlers
        /// <summary>
        /// Every check change is written straight to the parameter, including changes made by
        /// presentationModeParameter_ValueChanged.
        /// </summary>
        private void checkBoxPresentationMode_CheckedChanged(object sender, EventArgs e)
        {
            presentationModeParameter.Value = checkBoxPresentationMode.Checked;
        }

        /// <summary>
        /// Only Return commits the typed name; other keys just edit the box.
        /// </summary>
        private void textBoxDeviceName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                deviceNameParameter.Value = textBoxDeviceName.Text;
            }
        }

        /// <summary>
        /// Leaving the box commits too, so a name typed without Return is still saved.
        /// </summary>
        private void textBoxDeviceName_Leave(object sender, EventArgs e)
        {
            deviceNameParameter.Value = textBoxDeviceName.Text;
        }


        /// <summary>
        /// Same two-way pattern as presentation mode: each check change is written to the
        /// parameter.
        /// </summary>
        private void checkBoxBeeperEnabled_CheckedChanged(object sender, EventArgs e)
        {
            beeperEnabledParameter.Value = checkBoxBeeperEnabled.Checked;
        }


        #endregion

        /// <summary>
        /// This is the dockstyle that the pane was designed to have
        /// </summary>
        [System.ComponentModel.Description("This is the dockstyle that the pane was designed to have")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Layout")]
        public override System.Windows.Forms.DockStyle RecommendedDockStyle
        {
            get
            {
                return System.Windows.Forms.DockStyle.Fill;
            }
        }

        /// <summary>
        /// This object manages the contents on this PaneBase
        /// </summary>
        [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        public override UIBase.ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            // A non-null value is stored before Init because Init reads mManager. GrowOnly lets
            // the pane grow to fit its content but never shrink. Null unbinds only if a manager
            // was set, and the field is cleared after UnInit.
            set
            {
                if (value != null)
                {
                    mManager = value;
                    Init();
                    this.AutoSize = true;
                    this.AutoSizeMode =System.Windows.Forms.AutoSizeMode.GrowOnly;
                    return;
                }
                if (mManager != null)
                {
                    UnInit();
                    mManager = null;
                }
            }
        }

        /// <summary>
        /// Get the tabPages objects of this PaneBase that are currently visible
        /// </summary>
        [System.ComponentModel.Description("This is the set of tab pages displayed on this pane")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        public override System.Windows.Forms.TabPage CurrentTabPage
        {
            // Null when no page is selected, e.g. when both pages are inactive.
            get { return tabControlSettings.SelectedTab; }
        }

        private void presentationModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxPresentationMode.Checked = presentationModeParameter.Value;
        }
        /// <summary>
        /// Unlike the other two handlers, a name change marks the manager as needing a reboot and
        /// fires the reboot request. This also happens when the change came from this pane's own
        /// Return or Leave.
        /// </summary>
        private void deviceNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxDeviceName.Text = deviceNameParameter.Value;
            mManager.ParameterChangesRebootRequired = true;
            mManager.FireRebootRequested(this);
        }

        /// <summary>
        /// Returns early when no manager is bound, then refreshes the three controls through
        /// PaneBase.Update. The null Label cast selects the overload taking a Label.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;
            PaneBase.Update(mManager, presentationModeParameter, checkBoxPresentationMode);
            PaneBase.Update(mManager, beeperEnabledParameter, checkBoxBeeperEnabled);
            PaneBase.Update(mManager, deviceNameParameter, textBoxDeviceName, (System.Windows.Forms.Label)null);
        }

        private void beeperEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxBeeperEnabled.Checked = beeperEnabledParameter.Value;
        }

        #region private

        /// <summary>
        /// Tab changes are forwarded only while a manager is bound; the designer attaches this
        /// handler.
        /// </summary>
        private void tabControlSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mManager != null)
                mManager.OnTabIndexChanged(this, e);
        }

        /// <summary>
        /// Null when their path was not found in Init; UnInit checks for that.
        /// </summary>
        private BooleanParameter presentationModeParameter;
        private TextParameter deviceNameParameter;
        private BooleanParameter beeperEnabledParameter;
        /// <summary>
        /// Dialog fields are assigned once in the constructor and never replaced.
        /// </summary>
        TimeoutsDialog toDialog = null;
        TimeoutsWiFiDialog toWifiDialog = null;
        DecodeSettingsDialog pmDialog = null;
        MasterSlaveDialog msDialog = null;
        StartupMessageDialog smDialog = null;
        PDTSettingsDialog pdtDialog = null;
        ResultsLoggingDialog rlDialog = null;
        PaneDialogBase[] mPaneDialogs = null;

        #endregion
    }
}
