/*
 * Shows a device's system settings in one pane: an IO module selector and a device name box at the
 * top, and a tab control whose pages each host a child settings control for the trigger button,
 * tune button, inputs, outputs, output delay, encoder or height sensor. Setting Manager to a
 * non-null value runs Init, which looks up the two top parameters by path, wires their change
 * events, initializes each child and rebuilds the tab strip from the children that report Active.
 * Setting Manager to null runs UnInit, which undoes that wiring. Two flags read from the device
 * details in Init choose whether the tune tab exists and which inputs control is used, and
 * SetLanguage, UnInit and the clipboard methods follow those same flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Summary description for SystemSettingsPane.
    /// </summary>
    public class SystemSettingsPaneFixedMount : PaneBase, IDeveloperMode
    {

        #region Start-up Methods
        /// <summary>
        /// Builds the designer controls, sets the localized title and the English name, and
        /// registers five dialogs. Each dialog goes into Dialogs keyed by its Text and into
        /// DialogNamesOrdered in the same order. Dictionary.Add throws on a duplicate key, so two
        /// dialogs sharing one localized Text would fail here.
        /// </summary>
        public SystemSettingsPaneFixedMount(IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            Text = TitleText = UIResources.GetString("SystemSettingsPaneName");
            // Name comes from a separate resource entry, so it can stay the same across languages
            // while Text changes with the language.
            Name = UIResources.GetString("SystemSettingsPaneNameEnglish");

            Dialogs = new System.Collections.Generic.Dictionary<string, PaneDialogBase>();
            DialogNamesOrdered = new System.Collections.Generic.List<string>();
            toDialog = new TimeoutsDialog();
            Dialogs.Add(toDialog.Text, toDialog);
            DialogNamesOrdered.Add(toDialog.Text);

            pmDialog = new DecodeSettingsDialog();
            Dialogs.Add(pmDialog.Text, pmDialog);
            DialogNamesOrdered.Add(pmDialog.Text);

            msDialog = new MasterSlaveDialog(_MainGuiManager);
            Dialogs.Add(msDialog.Text, msDialog);
            DialogNamesOrdered.Add(msDialog.Text);

            smDialog = new StartupMessageDialog();
            Dialogs.Add(smDialog.Text, smDialog);
            DialogNamesOrdered.Add(smDialog.Text);

            rlDialog = new ResultsLoggingDialog();
            Dialogs.Add(rlDialog.Text, rlDialog);
            DialogNamesOrdered.Add(rlDialog.Text);

            // The same five dialogs as an array in registration order; InitDialogs receives this
            // array from both SetLanguage and Init.
            mPaneDialogs = new PaneDialogBase[] { toDialog, pmDialog, msDialog, smDialog, rlDialog };
        }
        #endregion Start-up Methods


        #region Implementation of PaneBase abstract methods
        /// <summary>
        /// Loads the language to be used in this user control.
        /// </summary>
        public override void SetLanguage()
        {
            // Re-reads every localized string and pushes it into the controls, child settings
            // controls and tab headers. It relies on the flags set by the last Init; before any
            // Init both flags are false, so only the single-input control and the trigger button
            // get the new language.
            Text = TitleText = UIResources.GetString("SystemSettingsPaneName");
            // Connection
            groupBoxIOModule.Text = UIResources.GetString("lblIOModule");
            groupBoxDeviceName.Text = UIResources.GetString("gbDeviceName");
            // The combo is repopulated only when Init found the IO module parameter, because its
            // localized item list comes from that parameter.
            if (null != ioModuleParameter)
            {
                PaneUtils.InitEnumerationCombo(comboBoxIOModule, ioModuleParameter);
            }

            // Initialize child dialogs
            InitDialogs(mPaneDialogs, mManager, true);

            // Set language in buttons
            systemSettingsButtonTrig.SetLanguage();
            // The tune button control is refreshed only when the device supports it, mirroring
            // Init.
            if (shouldHaveTuneButtonTab)
            {
                systemSettingsButtonTune.SetLanguage();
            }
            // Only the inputs control that Init chose is refreshed: the two-input control or the
            // single-input control, never both.
            if (shouldHaveTwoInputsTab)
            {
                systemSettingsTwoInputs.SetLanguage();
            }
            else
            {
                systemSettingsInput.SetLanguage();
            }
            systemSettingsOutput.SetLanguage();
            systemSettingsOutputDelay.SetLanguage();
            systemSettingsEncoder.SetLanguage();
            systemSettingsHeightSensor.SetLanguage();

            // Set correct tab names to update tab headers
            tabPageButtonTrig.Text = systemSettingsButtonTrig.Text;
            // Tab headers are copied from the child controls after their SetLanguage calls, so
            // each header shows the child's freshly localized Text; the inputs header takes its
            // text from whichever inputs control is in use.
            tabPageButtonTune.Text = systemSettingsButtonTune.Text;
            tabPageInputs.Text = shouldHaveTwoInputsTab ? systemSettingsTwoInputs.Text : systemSettingsInput.Text;
            tabPageOutputs.Text = systemSettingsOutput.Text;
            tabPageOutputDelay.Text = systemSettingsOutputDelay.Text;
            tabPageEncoder.Text = systemSettingsEncoder.Text;
            tabPageHeightSensor.Text = systemSettingsHeightSensor.Text;
        }


        /// <summary>
        /// Binds the pane to mManager. It collects the shown parameters into mContentParameters,
        /// rebuilds the table view nodes, wires change handlers and rebuilds the tab strip so that
        /// it holds only the active children, in a fixed order. The Manager setter calls it each
        /// time a non-null manager is assigned.
        /// </summary>
        private void Init()
        {
            // Clear the list
            mContentParameters.Clear();

            // Clear the previous TableLayout nodes
            ClearTableViewNodes();

            // The level 0 header node goes first so the nodes added below nest under it; the
            // device name group adds its own level 1 header.
            AddTableViewNode(new TableViewHeaderNode(this, 0));

            InitDialogs(mPaneDialogs, mManager, false);

            #region Connection

            // On the DMH_DX and ISH2D_U device IDs the IO module group is always hidden and its
            // parameter is not looked up.
            if (mManager.IsDeviceIDOneOf(DeviceID.DMH_DX, DeviceID.ISH2D_U))
            {
                groupBoxIOModule.Visible = false;
            }
            else
            {
                // CurrentParameter returns null when the device has no parameter at this path; the
                // group is then hidden and nothing is subscribed.
                ioModuleParameter = (EnumerationParameter)mManager.CurrentParameter(ioModulePathId);
                if (null == ioModuleParameter)
                {
                    groupBoxIOModule.Visible = false;
                }
                else
                {
                    mContentParameters.Add(ioModuleParameter);
                    AddTableViewNode(new TableViewEnumerationNode(groupBoxIOModule, ioModuleParameter));
                    groupBoxIOModule.Visible = true;
                    PaneUtils.InitEnumerationCombo(comboBoxIOModule, ioModuleParameter);
                    // This keeps the combo in step when the value changes elsewhere; UnInit
                    // removes this handler.
                    ioModuleParameter.ValueChanged += new ParameterValueChangedHandler(ioModuleParameter_ValueChanged);
                }

            }

            // The device name follows the same pattern: hide the group if the parameter is
            // missing, otherwise register it, show its current value and listen for changes.
            deviceNameParameter = (TextParameter)mManager.CurrentParameter(deviceNamePathId);
            if (null == deviceNameParameter)
            {
                groupBoxDeviceName.Visible = false;
            }
            else
            {
                mContentParameters.Add(deviceNameParameter);
                AddTableViewNode(new TableViewHeaderNode(groupBoxDeviceName, 1));
                AddTableViewNode(new TableViewTextNode(groupBoxDeviceName, deviceNameParameter));
                groupBoxDeviceName.Visible = true;
                // MaxLength limits typing to the parameter's Length; in a TextBox a MaxLength of 0
                // means no limit other than the control's own maximum.
                textBoxDeviceName.MaxLength = deviceNameParameter.Length;
                textBoxDeviceName.Text = deviceNameParameter.Value;
                if (deviceNameParameter.Length > 0)
                {
                    textBoxDeviceName.MaxLength = deviceNameParameter.Length;
                }
                deviceNameParameter.ValueChanged += new ParameterValueChangedHandler(deviceNameParameter_ValueChanged);
            }

            // Subscribes the dependent parameters that drive paramToSubscribe_ValueChanged, which
            // recomputes visibility and enabled state of the two groups.
            SubscribeDependentParams();

            #endregion Connection

            // Both flags are captured here and reused by SetLanguage, UnInit, Cut, Copy and Paste,
            // so those calls follow the device bound by the last Init.
            shouldHaveTuneButtonTab = mManager.DeviceDetails.IsTuneAndTrigButtonsSupported;
            shouldHaveTwoInputsTab = mManager.DeviceDetails.IsTwoInputsSupported;

            #region Buttons
            systemSettingsButtonTrig.Init(mManager, SystemSettingsButton.Button.TRIG);
            if (shouldHaveTuneButtonTab)
            {
                systemSettingsButtonTune.Init(mManager, SystemSettingsButton.Button.TUNE);
            }
            #endregion Buttons

            #region Inputs
            if (shouldHaveTwoInputsTab)
            {
                systemSettingsTwoInputs.Init(mManager);
            }
            else
            {
                systemSettingsInput.Init(mManager);
            }
            #endregion Inputs

            systemSettingsOutput.Init(mManager);
            systemSettingsOutputDelay.Init(mManager);
            systemSettingsEncoder.Init(mManager);
            systemSettingsHeightSensor.Init(mManager);

            // insertIndex counts the tab pages added so far and gives each active page the next
            // position. Example: with the trigger button inactive and no tune tab, inputs gets
            // position 0, outputs 1 and output delay 2.
            object[] buttonTrigParameters, buttonTuneParameters, inputsSingleParameters, outputParameters, outputDelayParameters, encoderParameters, heightSensorParameters;
            int insertIndex = 0;
            // The selected tab is saved before the pages are cleared so it can be restored at the
            // end if it is still shown.
            TabPage oldSelectedTab = tabControlIO.SelectedTab;
            TabPage newSelectedTab;

            buttonTrigParameters = systemSettingsButtonTrig.GetParameters().ToArray();
            // Parameters are collected from every child, including the tune button when the device
            // lacks it; only the lists of active children are added to mContentParameters below.
            buttonTuneParameters = systemSettingsButtonTune.GetParameters().ToArray();
            inputsSingleParameters = shouldHaveTwoInputsTab ? systemSettingsTwoInputs.GetParameters().ToArray() : systemSettingsInput.GetParameters().ToArray();
            outputParameters = systemSettingsOutput.GetParameters().ToArray();
            outputDelayParameters = systemSettingsOutputDelay.GetParameters().ToArray();
            encoderParameters = systemSettingsEncoder.GetParameters().ToArray();
            heightSensorParameters = systemSettingsHeightSensor.GetParameters().ToArray();

            // After clearing, no page is in the tab control, so each active page below is added
            // again and placed at insertIndex; that way the order never depends on earlier Init
            // runs.
            tabControlIO.TabPages.Clear();

            #region TabPageText
            if (systemSettingsButtonTrig.Active)
            {
                // The child's parameters count as pane content only while its tab is shown.
                mContentParameters.AddRange(buttonTrigParameters);

                // Add the child control to the tab page if it's not already there
                if (!(tabPageButtonTrig.Controls.Contains(systemSettingsButtonTrig)))
                {
                    tabPageButtonTrig.Controls.Add(systemSettingsButtonTrig);
                }

                // Add the tab page to the tab control if it's not already there
                //     then move to the correct position
                if (!tabControlIO.Controls.Contains(tabPageButtonTrig))
                {
                    tabControlIO.Controls.Add(tabPageButtonTrig);
                    tabControlIO.Controls.SetChildIndex(tabPageButtonTrig, insertIndex++);
                }
            }
            else
            {
                // A page that will not be shown cannot be reselected, so the saved selection is
                // dropped.
                if (tabPageButtonTrig == oldSelectedTab)
                    oldSelectedTab = null;
                // Remove the tab page from the tab control if it's there
                if (tabControlIO.Controls.Contains(tabPageButtonTrig))
                {
                    tabControlIO.Controls.Remove(tabPageButtonTrig);
                }
            }

            // The tune tab needs both device support and an active child.
            if (shouldHaveTuneButtonTab && systemSettingsButtonTune.Active)
            {
                mContentParameters.AddRange(buttonTuneParameters);

                if (!(tabPageButtonTune.Controls.Contains(systemSettingsButtonTune)))
                {
                    tabPageButtonTune.Controls.Add(systemSettingsButtonTune);
                }
                if (!tabControlIO.Controls.Contains(tabPageButtonTune))
                {
                    tabControlIO.Controls.Add(tabPageButtonTune);
                    tabControlIO.Controls.SetChildIndex(tabPageButtonTune, insertIndex++);
                }
            }
            else
            {
                if (tabPageButtonTune == oldSelectedTab)
                    oldSelectedTab = null;
                if (tabControlIO.Controls.Contains(tabPageButtonTune))
                {
                    tabControlIO.Controls.Remove(tabPageButtonTune);
                }
            }

            // The inputs tab hosts whichever inputs control matches the device, and the check uses
            // that control's Active flag.
            if ((shouldHaveTwoInputsTab && systemSettingsTwoInputs.Active) ||
                (!shouldHaveTwoInputsTab && systemSettingsInput.Active))
            {
                mContentParameters.AddRange(inputsSingleParameters);

                // Only one inputs control may sit on the inputs page, so the one that is not used
                // is removed. The designer places the single-input control there; the two-input
                // control enters the page only here.
                if (shouldHaveTwoInputsTab)
                {
                    if (!(tabPageInputs.Controls.Contains(systemSettingsTwoInputs)))
                    {
                        tabPageInputs.Controls.Add(systemSettingsTwoInputs);
                    }
                    // Remove from the other tab if it is there, because it can only have one.
                    if (tabPageInputs.Controls.Contains(systemSettingsInput))
                    {
                        tabPageInputs.Controls.Remove(systemSettingsInput);
                    }
                }
                else
                {
                    if (!(tabPageInputs.Controls.Contains(systemSettingsInput)))
                    {
                        tabPageInputs.Controls.Add(systemSettingsInput);
                    }
                    // Remove from the other tab if it is there, because it can only have one.
                    if (tabPageInputs.Controls.Contains(systemSettingsTwoInputs))
                    {
                        tabPageInputs.Controls.Remove(systemSettingsTwoInputs);
                    }
                }

                if (!tabControlIO.Controls.Contains(tabPageInputs))
                {
                    tabControlIO.Controls.Add(tabPageInputs);
                    tabControlIO.Controls.SetChildIndex(tabPageInputs, insertIndex++);
                }
            }
            else
            {
                if (tabPageInputs == oldSelectedTab)
                    oldSelectedTab = null;
                if (tabControlIO.Controls.Contains(tabPageInputs))
                {
                    tabControlIO.Controls.Remove(tabPageInputs);
                }
            }

            // The remaining tabs follow the same rule: add the child's parameters and page when it
            // is active, otherwise drop the page and forget it as the saved selection.
            if (systemSettingsOutput.Active)
            {
                mContentParameters.AddRange(outputParameters);

                if (!(tabPageOutputs.Controls.Contains(systemSettingsOutput)))
                {
                    tabPageOutputs.Controls.Add(systemSettingsOutput);
                }
                if (!tabControlIO.Controls.Contains(tabPageOutputs))
                {
                    tabControlIO.Controls.Add(tabPageOutputs);
                    tabControlIO.Controls.SetChildIndex(tabPageOutputs, insertIndex++);
                }
            }
            else
            {
                if (tabPageOutputs == oldSelectedTab)
                    oldSelectedTab = null;
                if (tabControlIO.Controls.Contains(tabPageOutputs))
                {
                    tabControlIO.Controls.Remove(tabPageOutputs);
                }
            }

            if (systemSettingsOutputDelay.Active)
            {
                mContentParameters.AddRange(outputDelayParameters);

                if (!(tabPageOutputDelay.Controls.Contains(systemSettingsOutputDelay)))
                {
                    tabPageOutputDelay.Controls.Add(systemSettingsOutputDelay);
                }
                if (!tabControlIO.Controls.Contains(tabPageOutputDelay))
                {
                    tabControlIO.Controls.Add(tabPageOutputDelay);
                    tabControlIO.Controls.SetChildIndex(tabPageOutputDelay, insertIndex++);
                }
            }
            else
            {
                if (tabPageOutputDelay == oldSelectedTab)
                    oldSelectedTab = null;
                if (tabControlIO.Controls.Contains(tabPageOutputDelay))
                {
                    tabControlIO.Controls.Remove(tabPageOutputDelay);
                }
            }

            #region EncoderTabPage
            if (systemSettingsEncoder.Active)
            {
                mContentParameters.AddRange(encoderParameters);

                if (!(tabPageEncoder.Controls.Contains(systemSettingsEncoder)))
                {
                    tabPageEncoder.Controls.Add(systemSettingsEncoder);
                }
                if (!tabControlIO.Controls.Contains(tabPageEncoder))
                {
                    tabControlIO.Controls.Add(tabPageEncoder);
                    tabControlIO.Controls.SetChildIndex(tabPageEncoder, insertIndex++);
                }
            }
            else
            {
                if (tabPageEncoder == oldSelectedTab)
                    oldSelectedTab = null;
                if (tabControlIO.Controls.Contains(tabPageEncoder))
                {
                    tabControlIO.Controls.Remove(tabPageEncoder);
                }
            }
            #endregion

            #region HeightSensorTabPage

            if (systemSettingsHeightSensor.Active)
            {
                mContentParameters.AddRange(heightSensorParameters);

                if (!(tabPageHeightSensor.Controls.Contains(systemSettingsHeightSensor)))
                {
                    tabPageHeightSensor.Controls.Add(systemSettingsHeightSensor);
                }
                if (!tabControlIO.Controls.Contains(tabPageHeightSensor))
                {
                    tabControlIO.Controls.Add(tabPageHeightSensor);
                    tabControlIO.Controls.SetChildIndex(tabPageHeightSensor, insertIndex++);
                }
            }
            else
            {
                if (tabPageHeightSensor == oldSelectedTab)
                    oldSelectedTab = null;
                if (tabControlIO.Controls.Contains(tabPageHeightSensor))
                {
                    tabControlIO.Controls.Remove(tabPageHeightSensor);
                }
            }

            #endregion
            #endregion

            // When the saved tab was hidden, or none was selected, selection is left to what the
            // rebuilt tab control chose.
            if (null != oldSelectedTab)
                tabControlIO.SelectedTab = oldSelectedTab;
        }


        /// <summary>
        /// Undoes Init: removes both value change handlers and the dependent subscriptions, clears
        /// the table view nodes, uninitializes the children chosen by the flags, and finishes with
        /// the base class cleanup. The Manager setter calls it only when a manager was bound.
        /// </summary>
        private void UnInit()
        {
            if (null != ioModuleParameter)
            {
                // A new delegate built from the same target and method compares equal to the one
                // added in Init, so this removes that subscription.
                ioModuleParameter.ValueChanged -= new ParameterValueChangedHandler(ioModuleParameter_ValueChanged);
            }
            if (null != deviceNameParameter)
            {
                deviceNameParameter.ValueChanged -= new ParameterValueChangedHandler(deviceNameParameter_ValueChanged);
            }

            UnSubscribeDependentParams();

            ClearTableViewNodes();

            #region Buttons
            systemSettingsButtonTrig.UnInit();
            // These branches mirror Init's choices, so each child that Init initialized is
            // uninitialized.
            if (shouldHaveTuneButtonTab)
            {
                systemSettingsButtonTune.UnInit();
            }
            #endregion Buttons
            #region Inputs
            if (shouldHaveTwoInputsTab)
            {
                systemSettingsTwoInputs.UnInit();
            }
            else
            {
                systemSettingsInput.UnInit();
            }
            #endregion Inputs
            systemSettingsOutput.UnInit();
            systemSettingsOutputDelay.UnInit();
            systemSettingsEncoder.UnInit();
            systemSettingsHeightSensor.UnInit();

            // Base class cleanup runs last, after this pane's own subscriptions are gone.
            UnInitPaneBase();
        }
        #endregion Implementation of PaneBase abstract methods

        #region Implementation of IDeveloperMode
        /// <summary>
        /// Marks this component as being in a special mode usually denoted by all of the other components
        /// as well as visually showing the components as having their developer mode active. If the IDeveloperMode
        /// value is not true this method will set it to true.
        /// </summary>
        public virtual void AddSecret()
        {
            // Sets this pane's flag and passes the mode on to every registered dialog that
            // implements IDeveloperMode; dialogs that do not implement it are skipped.
            DeveloperMode = true;
            IDeveloperMode idm;
            foreach (System.Collections.Generic.KeyValuePair<string, PaneDialogBase> pair in Dialogs)
            {
                idm = pair.Value as IDeveloperMode;
                if (null != idm)
                    idm.AddSecret();
            }
        }
        /// <summary>
        /// Removes the component from it's particular special mode.
        /// </summary>
        public virtual void RemoveSecret()
        {
            // Clears this pane's flag and takes the mode off the same dialogs that AddSecret would
            // reach.
            DeveloperMode = false;
            IDeveloperMode idm;
            foreach (System.Collections.Generic.KeyValuePair<string, PaneDialogBase> pair in Dialogs)
            {
                idm = pair.Value as IDeveloperMode;
                if (null != idm)
                    idm.RemoveSecret();
            }
        }
        public virtual bool DeveloperMode
        {
            get { return developerMode; }
            set { developerMode = value; }
        }
        private bool developerMode;
        #endregion Implementation of IDeveloperMode

        #region Implementation of SystemSettingsUserControl abstract methods
        /// <summary>
        /// Parameter paths that Init passes to CurrentParameter to find the IO module and device
        /// name parameters.
        /// </summary>
        private string ioModulePathId = "/Communication/IO Module";
        private string deviceNamePathId = "/Info/Device name";

        /// <summary>
        /// Both stay null when the device lacks the parameter; SetLanguage, UnInit and
        /// paramToSubscribe_ValueChanged check for null before use.
        /// </summary>
        private EnumerationParameter ioModuleParameter;
        private TextParameter deviceNameParameter;
        #endregion Implementation of SystemSettingsUserControl abstract methods

        #region Parameter GUI Response Logic Events
        private void comboBoxIOModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the selected localized combo item back to the parameter's integer value through
            // ItemLocalizedToVal; ioModuleParameter_ValueChanged does the reverse mapping.
            ioModuleParameter.Value = (int)ioModuleParameter.ItemLocalizedToVal[comboBoxIOModule.SelectedItem];
        }

        private void textBoxDeviceName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the typed name at once; other keys only edit the box until Enter or
            // focus loss.
            if (e.KeyCode == Keys.Return)
            {
                deviceNameParameter.Value = textBoxDeviceName.Text;
            }
        }

        private void textBoxDeviceName_Leave(object sender, EventArgs e)
        {
            // Leaving the box also commits, so a name typed without pressing Enter is still
            // written to the parameter.
            deviceNameParameter.Value = textBoxDeviceName.Text;
        }
        #endregion Parameter GUI Response Logic Events

        #region Parameter Value Changed Events
        private void ioModuleParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Shows the new value by looking up its localized item in Val2ItemLocalized.
            comboBoxIOModule.SelectedItem = ioModuleParameter.Val2ItemLocalized[ioModuleParameter.Value];
        }

        private void deviceNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Every device name change also marks the changes as needing a reboot and raises the
            // reboot request with this pane as the source.
            textBoxDeviceName.Text = deviceNameParameter.Value;
            mManager.ParameterChangesRebootRequired = true;
            mManager.FireRebootRequested(this);
        }
        #endregion Parameter Value Changed Events

        private void SystemSettingsPane_Layout(object sender, LayoutEventArgs e)
        {
            // Places panelBack 8 pixels below the title, so a title bottom at 30 puts the panel at
            // y 38. The panel is sized to its contents: GetLargestBottomValue gives the height and
            // GetLargestRightValue the width. The pane keeps a width of 464, the designer width,
            // and takes its height from its own largest bottom value.
            int titleBottom = GetTitleBottom();
            panelBack.Location = new Point(0, titleBottom + 8);
            int boundX = GetLargestBottomValue(panelBack);
            int boundY = GetLargestRightValue(panelBack);
            panelBack.Size = new Size(boundY, boundX);

            boundX = GetLargestBottomValue(this);
            boundY = GetLargestRightValue(this);
            Size = new Size(464, boundX);
        }

        #region Standard IView methods
        [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Cut()
        {
            // Clipboard commands are ignored while the pane is hidden; otherwise each child in use
            // gets the command, chosen by the same flags as Init.
            if (!Visible) return;

            #region Buttons
            systemSettingsButtonTrig.Cut();
            if (shouldHaveTuneButtonTab)
            {
                systemSettingsButtonTune.Cut();
            }
            #endregion Buttons

            #region Inputs
            if (shouldHaveTwoInputsTab)
            {
                systemSettingsTwoInputs.Cut();
            }
            else
            {
                systemSettingsInput.Cut();
            }
            #endregion Inputs

            systemSettingsOutput.Cut();
            systemSettingsOutputDelay.Cut();
            systemSettingsEncoder.Cut();
            systemSettingsHeightSensor.Cut();

            // The name box is cut only when it has focus and a non-empty selection.
            if (textBoxDeviceName.SelectionLength > 0 && textBoxDeviceName.Focused)
            {
                textBoxDeviceName.Cut();
            }
        }

        [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Copy()
        {
            if (!Visible) return;

            #region Buttons
            systemSettingsButtonTrig.Copy();
            if (shouldHaveTuneButtonTab)
            {
                systemSettingsButtonTune.Copy();
            }
            #endregion Buttons

            #region Inputs
            if (shouldHaveTwoInputsTab)
            {
                systemSettingsTwoInputs.Copy();
            }
            else
            {
                systemSettingsInput.Copy();
            }
            #endregion Inputs

            systemSettingsOutput.Copy();
            systemSettingsOutputDelay.Copy();
            systemSettingsEncoder.Copy();
            systemSettingsHeightSensor.Copy();

            // The name box is copied only when it has focus and a non-empty selection.
            if (textBoxDeviceName.SelectionLength > 0 && textBoxDeviceName.Focused)
            {
                textBoxDeviceName.Copy();
            }
        }

        [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Paste()
        {
            if (!Visible) return;

            #region Buttons
            systemSettingsButtonTrig.Paste();
            if (shouldHaveTuneButtonTab)
            {
                systemSettingsButtonTune.Paste();
            }
            #endregion Buttons

            #region Inputs
            if (shouldHaveTwoInputsTab)
            {
                systemSettingsTwoInputs.Paste();
            }
            else
            {
                systemSettingsInput.Paste();
            }
            #endregion Inputs

            systemSettingsOutput.Paste();
            systemSettingsOutputDelay.Paste();
            systemSettingsEncoder.Paste();
            systemSettingsHeightSensor.Paste();

            // Paste needs focus only, because pasting with no selection inserts at the caret.
            if (textBoxDeviceName.Focused)
            {
                textBoxDeviceName.Paste();
            }
        }

        /// <summary>
        /// This is the dockstyle that the pane was designed to have
        /// </summary>
        [Browsable(true), Category("Layout"), Description("This is the dockstyle that the pane was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            // None means the pane is not docked; its size comes from the Layout handler.
            get { return DockStyle.None; }
        }

        /// <summary>
        /// This object provides all the actual background funtionality of the Setup Tool.
        /// It is analgous to the Model from the MVC pattern.
        /// </summary>
        [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override ManagerBase Manager
        {
            get { return mManager; }
            set
            {
                // Assigning a manager always runs Init, so assigning one again rebuilds the pane.
                // Assigning null runs UnInit only if a manager was bound, so a second null is a
                // no-op.
                if (null != value)
                {
                    mManager = value;
                    Init();
                }
                else
                {
                    if (null != mManager)
                    {
                        UnInit();
                        mManager = null;
                    }
                }
            }
        }

        /// <summary>
        /// This is the set of tab pages displayed on this pane
        /// </summary>
        [Browsable(true), Category("Appearance"), Description("This is the set of tab pages displayed on this pane")]
        public override TabPage CurrentTabPage
        {
            get
            {
                // Returns the selected page, or null when Init left no tab pages in the control.
                return tabControlIO.SelectedTab;
            }
        }
        #endregion Standard IView methods

        #region Arrow logic Methods
        /// <summary>
        /// This is when one of the dependent parameters is changed. The idea is to check if this affects the state
        /// of the visibility or usability of the components within the pane.
        /// </summary>
        /// <param name="sender">The caller, probably a parameter.</param>
        /// <param name="e">Contains the event arguments for value changed including the new value.</param>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Recomputes visibility from each parameter's Show expression and enabled state from
            // its State expression. Nothing happens without a manager, and a group whose parameter
            // was not found stays as Init left it.
            if (mManager == null) return;

            if (null != ioModuleParameter)
            {
                // The IO module group stays hidden on the DMH_DX and ISH2D_U device IDs whatever
                // its Show expression says, matching Init.
                groupBoxIOModule.Visible = (!mManager.IsDeviceIDOneOf(DeviceID.DMH_DX, DeviceID.ISH2D_U))
                    && (mManager.EvaluateExpression(
                    ioModuleParameter.Show, ioModuleParameter));
                groupBoxIOModule.Enabled = mManager.EvaluateExpression(
                   ioModuleParameter.State, ioModuleParameter);
            }
            if (null != deviceNameParameter)
            {
                groupBoxDeviceName.Visible = mManager.EvaluateExpression(
                   deviceNameParameter.Show, deviceNameParameter);
                groupBoxDeviceName.Enabled = mManager.EvaluateExpression(
                   deviceNameParameter.State, deviceNameParameter);
            }
        }
        #endregion Arrow logic Methods

        private void tabControlIO_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tab changes are forwarded only while a manager is bound.
            if (mManager != null)
                mManager.OnTabIndexChanged(this, e);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private ComboBox comboBoxIOModule;
        private TabControl tabControlIO;
        private TabPage tabPageButtonTrig;
        private TabPage tabPageButtonTune;
        private TabPage tabPageInputs;
        private TabPage tabPageOutputs;
        private TabPage tabPageOutputDelay;
        private TabPage tabPageEncoder;
        private TabPage tabPageHeightSensor;
        private SystemSettingsButton systemSettingsButtonTrig;
        private SystemSettingsButton systemSettingsButtonTune;
        /// <summary>
        /// The designer creates the two-input control but puts it on no page; Init places it on the
        /// inputs page when the device supports two inputs.
        /// </summary>
        private SystemSettingsTwoInputs systemSettingsTwoInputs;
        private SystemSettingsInput systemSettingsInput;
        private SystemSettingsOutput systemSettingsOutput;
        private SystemSettingsOutputDelay systemSettingsOutputDelay;
        private SystemSettingsEncoder systemSettingsEncoder;
        private SystemSettingsHeightSensor systemSettingsHeightSensor;
        private GroupBox groupBoxDeviceName;
        private TextBox textBoxDeviceName;
        private GroupBox groupBoxIOModule;
        private Panel panelBack;
        private TimeoutsDialog toDialog;
        private DecodeSettingsDialog pmDialog;
        private MasterSlaveDialog msDialog;
        private StartupMessageDialog smDialog;
        private ResultsLoggingDialog rlDialog;
        /// <summary>
        /// The five dialogs in registration order, passed to InitDialogs.
        /// </summary>
        private PaneDialogBase[] mPaneDialogs;
        /// <summary>
        /// Null until a manager is assigned; the Manager setter keeps it in step with Init and
        /// UnInit.
        /// </summary>
        private ManagerBase mManager = null;

        /// <summary>
        /// Both flags stay false until the first Init reads them from the device details.
        /// </summary>
        private bool shouldHaveTwoInputsTab = false;
        private bool shouldHaveTuneButtonTab = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only on an explicit dispose, then lets the base
            // class release the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingsPaneFixedMount));
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBoxDeviceName = new System.Windows.Forms.GroupBox();
            this.textBoxDeviceName = new System.Windows.Forms.TextBox();
            this.groupBoxIOModule = new System.Windows.Forms.GroupBox();
            this.comboBoxIOModule = new System.Windows.Forms.ComboBox();
            this.tabControlIO = new System.Windows.Forms.TabControl();
            this.tabPageButtonTrig = new System.Windows.Forms.TabPage();
            this.systemSettingsButtonTrig = new SystemSettingsButton();
            this.tabPageButtonTune = new System.Windows.Forms.TabPage();
            this.systemSettingsButtonTune = new SystemSettingsButton();
            this.tabPageInputs = new System.Windows.Forms.TabPage();
            this.systemSettingsInput = new SystemSettingsInput();
            this.tabPageOutputs = new System.Windows.Forms.TabPage();
            this.systemSettingsOutput = new SystemSettingsOutput();
            this.tabPageOutputDelay = new System.Windows.Forms.TabPage();
            this.systemSettingsOutputDelay = new SystemSettingsOutputDelay();
            this.tabPageEncoder = new System.Windows.Forms.TabPage();
            this.systemSettingsEncoder = new SystemSettingsEncoder();
            this.tabPageHeightSensor = new System.Windows.Forms.TabPage();
            this.systemSettingsHeightSensor = new SystemSettingsHeightSensor();
            this.systemSettingsTwoInputs = new SystemSettingsTwoInputs();
            this.panelBack.SuspendLayout();
            this.groupBoxDeviceName.SuspendLayout();
            this.groupBoxIOModule.SuspendLayout();
            this.tabControlIO.SuspendLayout();
            this.tabPageButtonTrig.SuspendLayout();
            this.tabPageButtonTune.SuspendLayout();
            this.tabPageInputs.SuspendLayout();
            this.tabPageOutputs.SuspendLayout();
            this.tabPageOutputDelay.SuspendLayout();
            this.tabPageEncoder.SuspendLayout();
            this.tabPageHeightSensor.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBoxDeviceName);
            this.panelBack.Controls.Add(this.groupBoxIOModule);
            this.panelBack.Controls.Add(this.tabControlIO);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 568);
            this.panelBack.TabIndex = 0;
            // 
            // groupBoxDeviceName
            // 
            this.groupBoxDeviceName.Controls.Add(this.textBoxDeviceName);
            this.groupBoxDeviceName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDeviceName.Location = new System.Drawing.Point(232, 3);
            this.groupBoxDeviceName.Name = "groupBoxDeviceName";
            this.groupBoxDeviceName.Size = new System.Drawing.Size(228, 50);
            this.groupBoxDeviceName.TabIndex = 4;
            this.groupBoxDeviceName.TabStop = false;
            this.groupBoxDeviceName.Text = "Device Name";
            // 
            // textBoxDeviceName
            // 
            this.textBoxDeviceName.Location = new System.Drawing.Point(7, 19);
            this.textBoxDeviceName.Name = "textBoxDeviceName";
            this.textBoxDeviceName.Size = new System.Drawing.Size(215, 20);
            this.textBoxDeviceName.TabIndex = 0;
            this.textBoxDeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDeviceName_KeyDown);
            this.textBoxDeviceName.Leave += new System.EventHandler(this.textBoxDeviceName_Leave);
            // 
            // groupBoxIOModule
            // 
            this.groupBoxIOModule.Controls.Add(this.comboBoxIOModule);
            this.groupBoxIOModule.Location = new System.Drawing.Point(4, 3);
            this.groupBoxIOModule.Name = "groupBoxIOModule";
            this.groupBoxIOModule.Size = new System.Drawing.Size(228, 50);
            this.groupBoxIOModule.TabIndex = 3;
            this.groupBoxIOModule.TabStop = false;
            this.groupBoxIOModule.Text = "IOModule";
            // 
            // comboBoxIOModule
            // 
            this.comboBoxIOModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIOModule.Location = new System.Drawing.Point(6, 19);
            this.comboBoxIOModule.Name = "comboBoxIOModule";
            this.comboBoxIOModule.Size = new System.Drawing.Size(216, 21);
            this.comboBoxIOModule.TabIndex = 1;
            this.comboBoxIOModule.SelectedIndexChanged += new System.EventHandler(this.comboBoxIOModule_SelectedIndexChanged);
            // 
            // tabControlIO
            // 
            this.tabControlIO.Controls.Add(this.tabPageButtonTrig);
            this.tabControlIO.Controls.Add(this.tabPageButtonTune);
            this.tabControlIO.Controls.Add(this.tabPageInputs);
            this.tabControlIO.Controls.Add(this.tabPageOutputs);
            this.tabControlIO.Controls.Add(this.tabPageOutputDelay);
            this.tabControlIO.Controls.Add(this.tabPageEncoder);
            this.tabControlIO.Controls.Add(this.tabPageHeightSensor);
            this.tabControlIO.Location = new System.Drawing.Point(0, 64);
            this.tabControlIO.Name = "tabControlIO";
            this.tabControlIO.SelectedIndex = 0;
            this.tabControlIO.Size = new System.Drawing.Size(464, 504);
            this.tabControlIO.TabIndex = 2;
            this.tabControlIO.SelectedIndexChanged += new System.EventHandler(this.tabControlIO_SelectedIndexChanged);
            // 
            // tabPageButtonTrig
            // 
            this.tabPageButtonTrig.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageButtonTrig.Controls.Add(this.systemSettingsButtonTrig);
            this.tabPageButtonTrig.Location = new System.Drawing.Point(4, 22);
            this.tabPageButtonTrig.Name = "tabPageButtonTrig";
            this.tabPageButtonTrig.Size = new System.Drawing.Size(456, 478);
            this.tabPageButtonTrig.TabIndex = 0;
            this.tabPageButtonTrig.Text = "Btn";
            // 
            // systemSettingsButtonTrig
            // 
            this.systemSettingsButtonTrig.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsButtonTrig.Name = "systemSettingsButtonTrig";
            this.systemSettingsButtonTrig.Size = new System.Drawing.Size(456, 472);
            this.systemSettingsButtonTrig.TabIndex = 0;
            // 
            // tabPageButtonTune
            // 
            this.tabPageButtonTune.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageButtonTune.Controls.Add(this.systemSettingsButtonTune);
            this.tabPageButtonTune.Location = new System.Drawing.Point(4, 22);
            this.tabPageButtonTune.Name = "tabPageButtonTune";
            this.tabPageButtonTune.Size = new System.Drawing.Size(456, 478);
            this.tabPageButtonTune.TabIndex = 0;
            this.tabPageButtonTune.Text = "Btn";
            // 
            // systemSettingsButtonTune
            // 
            this.systemSettingsButtonTune.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsButtonTune.Name = "systemSettingsButtonTune";
            this.systemSettingsButtonTune.Size = new System.Drawing.Size(456, 472);
            this.systemSettingsButtonTune.TabIndex = 0;
            // 
            // tabPageInputs
            // 
            this.tabPageInputs.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageInputs.Controls.Add(this.systemSettingsInput);
            this.tabPageInputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageInputs.Name = "tabPageInputs";
            this.tabPageInputs.Size = new System.Drawing.Size(456, 478);
            this.tabPageInputs.TabIndex = 0;
            this.tabPageInputs.Text = "In";
            // 
            // systemSettingsInput
            // 
            this.systemSettingsInput.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsInput.Name = "systemSettingsInput";
            this.systemSettingsInput.Size = new System.Drawing.Size(456, 472);
            this.systemSettingsInput.TabIndex = 0;
            // 
            // tabPageOutputs
            // 
            this.tabPageOutputs.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOutputs.Controls.Add(this.systemSettingsOutput);
            this.tabPageOutputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutputs.Name = "tabPageOutputs";
            this.tabPageOutputs.Size = new System.Drawing.Size(456, 478);
            this.tabPageOutputs.TabIndex = 0;
            this.tabPageOutputs.Text = "Out";
            // 
            // systemSettingsOutput
            // 
            this.systemSettingsOutput.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsOutput.Name = "systemSettingsOutput";
            this.systemSettingsOutput.Size = new System.Drawing.Size(456, 472);
            this.systemSettingsOutput.TabIndex = 0;
            // 
            // tabPageOutputDelay
            // 
            this.tabPageOutputDelay.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOutputDelay.Controls.Add(this.systemSettingsOutputDelay);
            this.tabPageOutputDelay.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutputDelay.Name = "tabPageOutputDelay";
            this.tabPageOutputDelay.Size = new System.Drawing.Size(456, 478);
            this.tabPageOutputDelay.TabIndex = 0;
            this.tabPageOutputDelay.Text = "Out Delay";
            // 
            // systemSettingsOutputDelay
            // 
            this.systemSettingsOutputDelay.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsOutputDelay.Name = "systemSettingsOutputDelay";
            this.systemSettingsOutputDelay.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.systemSettingsOutputDelay.Size = new System.Drawing.Size(456, 472);
            this.systemSettingsOutputDelay.TabIndex = 0;
            // 
            // tabPageEncoder
            // 
            this.tabPageEncoder.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEncoder.Controls.Add(this.systemSettingsEncoder);
            this.tabPageEncoder.Location = new System.Drawing.Point(4, 22);
            this.tabPageEncoder.Name = "tabPageEncoder";
            this.tabPageEncoder.Size = new System.Drawing.Size(456, 478);
            this.tabPageEncoder.TabIndex = 0;
            this.tabPageEncoder.Text = "Encoder";
            // 
            // systemSettingsEncoder
            // 
            this.systemSettingsEncoder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemSettingsEncoder.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsEncoder.Name = "systemSettingsEncoder";
            this.systemSettingsEncoder.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.systemSettingsEncoder.Size = new System.Drawing.Size(456, 478);
            this.systemSettingsEncoder.TabIndex = 0;
            // 
            // tabPageHeightSensor
            // 
            this.tabPageHeightSensor.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHeightSensor.Controls.Add(this.systemSettingsHeightSensor);
            this.tabPageHeightSensor.Location = new System.Drawing.Point(4, 22);
            this.tabPageHeightSensor.Name = "tabPageHeightSensor";
            this.tabPageHeightSensor.Size = new System.Drawing.Size(456, 478);
            this.tabPageHeightSensor.TabIndex = 0;
            this.tabPageHeightSensor.Text = "Height Sensor";
            // 
            // systemSettingsHeightSensor
            // 
            this.systemSettingsHeightSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemSettingsHeightSensor.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsHeightSensor.Name = "systemSettingsHeightSensor";
            this.systemSettingsHeightSensor.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.systemSettingsHeightSensor.Size = new System.Drawing.Size(456, 478);
            this.systemSettingsHeightSensor.TabIndex = 0;
            // 
            // systemSettingsTwoInputs
            // 
            this.systemSettingsTwoInputs.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsTwoInputs.Name = "systemSettingsTwoInputs";
            this.systemSettingsTwoInputs.Size = new System.Drawing.Size(456, 482);
            this.systemSettingsTwoInputs.TabIndex = 0;
            // 
            // SystemSettingsPaneFixedMount
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "SystemSettingsPaneFixedMount";
            this.Size = new System.Drawing.Size(464, 568);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SystemSettingsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.groupBoxDeviceName.ResumeLayout(false);
            this.groupBoxDeviceName.PerformLayout();
            this.groupBoxIOModule.ResumeLayout(false);
            this.tabControlIO.ResumeLayout(false);
            this.tabPageButtonTrig.ResumeLayout(false);
            this.tabPageButtonTune.ResumeLayout(false);
            this.tabPageInputs.ResumeLayout(false);
            this.tabPageOutputs.ResumeLayout(false);
            this.tabPageOutputDelay.ResumeLayout(false);
            this.tabPageEncoder.ResumeLayout(false);
            this.tabPageHeightSensor.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
