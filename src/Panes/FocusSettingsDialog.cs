#region Using directives

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;


#endregion


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// A UserControl to handle focusing
    /// </summary>
    public class FocusSettingsDialog : PaneDialogBase, ISnapshotViewer
    {
        // These are paths relative to the leg10 setup tree
        private string sweepRangeHighPathId = "/Camera/Liquid Lens/Sweep/Range High";
        private string liquidLensValuePathId = "/Camera/Liquid Lens/Value";
        private string liquidLensEnablePathId = "/Camera/Liquid Lens/Enable";
        private string liveDisplayEnabledPathId = "/Communication/Interfaces/Input/Live image display";

        private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";
        private string sweepStepsPathId = "/Camera/Liquid Lens/Sweep/Steps";
        private string lensControlPathId = "/Camera/Liquid Lens/Lens Control";
        private string heightSensorSourcePathId = "/Height-Sensor/Source";
        private string liquidLensIdPathId = "/Info/Hardware/LL id";
        private string optimizeFocusEnabledPathId = "/Decoder/Adjust focus present";
        private string focusFeedbackPathId = "/Decoder/Focus feedback";

        private IntegerParameter sweepRangeHighParameter;
        private IntegerParameter liquidLensValueParameter;
        private BooleanParameter liquidLensEnableParameter;
        private BooleanParameter liveDisplayEnabledParameter;

        private EnumerationParameter triggerTypeParameter;
        private EnumerationParameter sweepStepsParameter;
        private EnumerationParameter lensControlParameter;
        private EnumerationParameter heightSensorSourceParameter;
        private DisplayParameter liquidLensIdParameter;
        private BooleanParameter optimizeFocusEnabledParameter;
        private BooleanParameter focusFeedbackParameter;

        /// <summary>
        /// This object provides all the actual business functionality of the Setup Tool.
        /// It is analgous to the Model from the MVC pattern.
        /// </summary>
        private ManagerBase mManager = null;

        private int panelOptimizeFocusOriginalHeight;
        /// <summary>
        /// Maps each SetupTree to its recipe TabPage. It is filled only in legacy mode, where tab
        /// labels follow setup name changes.
        /// </summary>
        private Hashtable setupToTabPage = new Hashtable();

        /// <summary>
        /// The latest snapshot that was displayed, valid only when latestSnapshotChanged = true. Used for redisplay when becoming visible.
        /// </summary>
        private Snapshot latestSnapshot;

        /// <summary>
        /// Signals whether the latest snapshot was changed since it was last displayed explicitly. Used for redisplay when becoming visible.
        /// </summary>
        private bool latestSnapshotChanged;

        private bool mProcessMonitorOn = false;
        /// <summary>
        /// One page per recipe: the main setup and up to three additional setups. Index 0 is also
        /// the focus sweep page outside legacy mode.
        /// </summary>
        private TabPage[] tabPageSetupsList = new TabPage[4];

        public FocusSettingsDialog()
        {
            InitializeComponent();
      
            this.Text = TitleText = UIResources.GetString("dnFocusSettingsDialogName");
            this.Name = UIResources.GetString("dnFocusSettingsDialogNameEnglish");

            tabPageSetupsList[0] = tabPageMainSetup;
            tabPageSetupsList[1] = tabPageSetup1;
            tabPageSetupsList[2] = tabPageSetup2;
            tabPageSetupsList[3] = tabPageSetup3;

            // Saved before Init can shrink the panel, so a later Init can restore the designed
            // height.
            panelOptimizeFocusOriginalHeight = panelOptimizeFocus.Height;

            Icon stateIcon = ImageListUtils.IconFromResource("Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.Monitor.ico");

            // The designer list is empty, so this icon becomes index 0, the image the live display
            // button uses.
            ImageListUtils.AddIconImageToImageList(imageListButtons, stateIcon);

            checkBoxLiveDisplay.ImageIndex = 0;
        }

        /// <summary>
        /// Sets the text of the controls on this dialog to the current UI language.
        /// This method is called on SetLanguage events from PaneManager.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = TitleText = UIResources.GetString("dnFocusSettingsDialogName");

            buttonXPOptimizeFocus.Text = UIResources.GetString("btnOptimizeFocus");
            checkBoxLiveDisplay.Text = UIResources.GetString("cbLiveDisplayEnabled");
            focusSweepSettingsMain.SetLanguage();
            focusSweepSettings2.SetLanguage();
            focusSweepSettings3.SetLanguage();
            focusSweepSettings4.SetLanguage();
            focusManualSettings.SetLanguage();
            focusHeightSensorSettings.SetLanguage();

            // set the Tab Page names
            if (mManager.DeviceDetails.LegacyFourRecipesSupportType == LegacyFourRecipeSupportType.LegacySetupRecipeSupported)
            {
                if (mManager.SetupContainer != null)
                {
                    // Every public setup is renamed. Setups without a tab are skipped inside
                    // Setup_NameChanged.
                    foreach (SetupTree setupTree in mManager.SetupContainer.AllPublicSetups)
                    {
                        if (setupTree != null)
                        {
                            Setup_NameChanged(setupTree, EventArgs.Empty);
                        }
                    }
                }
            }
            else
            {
                // Outside legacy mode pages are named by the panel they hold. The pages for
                // recipes 2 to 4 are never shown there, so they are not renamed.
                foreach (TabPage page in tabControlFocus.TabPages)
                {
                    if (page.Controls.Contains(focusSweepSettingsMain))
                    {
                        page.Text = UIResources.GetString("gbFocusSweep");
                    }
                    else if (page.Controls.Contains(focusManualSettings))
                    {
                        page.Text = UIResources.GetString("tcManualFocus");
                    }
                    else if (page.Controls.Contains(focusHeightSensorSettings))
                    {
                        page.Text = UIResources.GetString("tcAutoFocus");
                    }
                }
            }
            checkBoxFocusFeedback.Text = UIResources.GetString("cbFocusFeedback");
            UpdateLensWarning();

            viewer.SetLanguage();
        }
        #region Public properties
        /// <summary>
        /// Recommended location for this pane.
        /// </summary>
        [Browsable(true)]
        [Category("Layout")]
        [Description("This is the dockstyle that the dialog was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.Fill;
            }
        }


        /// <summary>
        /// Returns the current tabPage showing in the Pane Dialog.
        /// Useful for DaD
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        [Description("This is the set of tab pages displayed on this dialog")]
        public override TabPage CurrentTabPage
        {
            get
            {
                // We need to return the selected page if the tab control is shown.
                // We can tell the tab control is shown if the focus sweep settings
                // is not contained in the panel tabs.
                if (panelTabs.Controls.Contains(tabControlFocus))
                {
                    return tabControlFocus.SelectedTab;
                }
                // If we don't have the tab control, then we have one of
                // the pages that is displayed by itself. Return the Main page
                // if its the main setup tab, the manual focus tab if manual
                // settings or the auto focus tab if height sensor settings.
                else if (panelTabs.Controls.Contains(focusSweepSettingsMain))
                {
                    return tabPageMainSetup;
                }
                else if (panelTabs.Controls.Contains(focusManualSettings))
                {
                    return tabPageManualFocus;
                }
                else if (panelTabs.Controls.Contains(focusHeightSensorSettings))
                {
                    return tabPageAutoFocus;
                }
                else
                {
                    return tabControlFocus.SelectedTab;
                }
            }
        }

        /// <summary>
        /// Returns whether this dialog supports live display
        /// </summary>
        [Description("This indicates if the pane supports live display")]
        public override bool SupportsLiveDisplay
        {
            get
            {
                return true;
            }
        }
        #endregion Public properties

        /// <summary>
        /// Returns the corresponding string in the UIResources for this firmware string.
        /// </summary>
        /// <param name="fromFirmware">This is the string sent from the firmware.</param>
        /// <returns>The resources String.</returns>
        private static string GetUIResourcesString(string fromFirmware)
        {
            Regex rgx = new Regex(@"[A-Za-z0-9]*");
            // Null and empty input are returned unchanged without a lookup.
            if ((fromFirmware == null) || (fromFirmware.Equals("")))
            {
                return fromFirmware;
            }
            else
            {
                // The pattern also matches empty runs, which add nothing. Concatenating the
                // matches keeps only letters and digits, so "Lens: A.1" becomes the key "LensA1".
                MatchCollection matches = rgx.Matches(fromFirmware);
                string result = "";

                for (int i = 0; i < matches.Count; i++)
                {
                    result += matches[i].Value;
                }
                // XS doesn't support '.' so we replace '.' with ''
                string resultString = UIResources.GetString(result);

                // Falls back to the raw firmware text when no resource exists for the key.
                if (resultString == null)
                {
                    resultString = fromFirmware;
                }
                return resultString;
            }
        }

        private bool SetEnableOptimizeFocusButton()
        {
            bool optimizeFocusEnabled = DeviceUtils.IsOptimizeFocusEnabled(mManager);
            buttonXPOptimizeFocus.Enabled = optimizeFocusEnabled;
            return optimizeFocusEnabled;
        }

        /// <summary>
        /// Updates the warning label with the string returned in response to the '/Info/Hardware/LL id' request
        /// </summary>
        private void UpdateLensWarning()
        {
            // The panel is shown only when the lens is enabled and the lens id parameter exists.
            bool lensEnabled = (liquidLensEnableParameter != null) && liquidLensEnableParameter.Value;

            if (lensEnabled && liquidLensIdParameter != null)
            {
                panelWarning.Visible = true;

                // An exact match on this firmware text is the only case shown as the red
                // uncalibrated warning.
                if (liquidLensIdParameter.Value == "Unable to read lens type")
                {
                    pictureBoxWarning.Visible = true;
                    labelWarning.ForeColor = Color.Red;
                    labelWarning.Text = UIResources.GetString("lblLensUncalibrated");
                    return;
                }
                else
                {
                    pictureBoxWarning.Visible = false;
                    labelWarning.ForeColor = SystemColors.ControlText;

                    // Example input "Focal length: 10.3 mm HD" gives group 1 "10.3" and group 2
                    // "HD". The label then reads the localized focal length text with 10.3
                    // followed by " HD".
                    string lensTypePattern = @"^Focal length:\s*([0-9\.]+)\s*mm\s*(.*)$";
                    Match m = Regex.Match(liquidLensIdParameter.ValueString, lensTypePattern);

                    if (m.Success && (m.Groups.Count > 1))
                    {
                        float focalLength = 0.0f;
                        // Parsed with en-US so a '.' decimal point is read the same under any UI
                        // culture. If parsing fails, focalLength is 0 and 0.0 is shown.
                        float.TryParse(m.Groups[1].Value, NumberStyles.Number, new CultureInfo("en-US"), out focalLength);
                        // Written back with one decimal in the current culture, so 10.25 appears
                        // as "10.3" or "10,3".
                        labelWarning.Text = String.Format(UIResources.GetString("Focallengthmm"), focalLength.ToString("F1", NumberFormatInfo.CurrentInfo));

                        // The pattern always has two groups. An empty trailing text appends
                        // nothing.
                        string lensSubtype = m.Groups.Count > 2 ? m.Groups[2].Value : null;
                        if (!String.IsNullOrEmpty(lensSubtype))
                        {
                            labelWarning.Text += String.Format(" {0}", lensSubtype);
                        }
                    }
                    else
                    {
                        // Text that is not a focal-length line is shown through the resource
                        // lookup, or unchanged when no resource matches.
                        labelWarning.Text = GetUIResourcesString(liquidLensIdParameter.ValueString);
                    }
                }
            }
            else
            {
                panelWarning.Visible = false;
            }
        }

        /// <summary>
        /// The event raised when the tabcontrol selected tab is changed.
        /// </summary>
        public event EventHandler tabControlFocusSweepChanged;

        #region Initializing and uninitializing

        /// <summary>
        /// Create the ContentNodePanes for this control.  
        /// Then link content parameters to those ContentNodes
        /// Then link KeyBasedContentNodes to each KeyedValuesPool
        /// </summary>
        public void Init()
        {
            viewer.Manager = mManager;

            // Cleared so that a repeated Init does not list the same content parameters twice.
            mContentParameters.Clear();

            ClearTableViewNodes();
            // Level 1 header for this pane. In single-page layout the panel's own nodes are nested
            // under it.
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // get the sweepRangeHighParameter
            sweepRangeHighParameter = (IntegerParameter)mManager.CurrentParameter(sweepRangeHighPathId);
            if (sweepRangeHighParameter != null)
            {
                SetOptimizeFocusTooltip();
                sweepRangeHighParameter.ValueChanged += new ParameterValueChangedHandler(sweepRangeHighParameter_ValueChanged);
            }

            // get liquidLensValueParameter
            liquidLensValueParameter = (IntegerParameter)mManager.CurrentParameter(liquidLensValuePathId);
            if (liquidLensValueParameter != null)
            {
                SetOptimizeFocusTooltip();
                liquidLensValueParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensValueParameter_ValueChanged);
            }

            liquidLensEnableParameter = (BooleanParameter)mManager.CurrentParameter(liquidLensEnablePathId);
            bool lensEnabled = (liquidLensEnableParameter != null) && (liquidLensEnableParameter.Value);

            // With the lens disabled Init stops here. Parameter, image, tuning and history events
            // are not subscribed, and the optimize-focus panel keeps its current height.
            if (!lensEnabled)
            {
                buttonXPOptimizeFocus.Visible = false;

                checkBoxLiveDisplay.Visible = false;
                checkBoxFocusFeedback.Visible = false;

                // Main setup tab
                focusManualSettings.Visible = false;
                focusHeightSensorSettings.Visible = false;
                tabControlFocus.Visible = false;
                focusSweepSettingsMain.Visible = false;
                focusSweepSettings2.Visible = false;
                focusSweepSettings3.Visible = false;
                focusSweepSettings4.Visible = false;

                return;
            }

            // There are three suppoted focus modes: focus sweep, manual, height sensor.
            // Which ones are supported is determined by the presence of each parameter.
            // In the absence of ALL or ANY of them we have to default to something so if
            // there is no focus sweep parameter we will default to the focus sweep tab page
            // (in practice this should never even happen but we still have to be robust with
            // regards to it). Next, if there is no height sensor parameter we default to 
            // manual focus. At this point we can overwrite this default if there is a focus
            // sweep parameter.

            // get liveDisplayParameter
            liveDisplayEnabledParameter = (BooleanParameter)mManager.CurrentParameter(liveDisplayEnabledPathId);
            if (liveDisplayEnabledParameter == null)
            {
                checkBoxLiveDisplay.Visible = false;
            }
            else
            {
                mContentParameters.Add(liveDisplayEnabledParameter);

                checkBoxLiveDisplay.Visible = true;
                checkBoxLiveDisplay.Checked = (liveDisplayEnabledParameter.Value);
                
                liveDisplayEnabledParameter.ValueChanged +=new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
            }

            // subscribe to image events so we can pump to viewer as necessary
            mManager.LiveStreamFrameArrived += new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
            mManager.SnapshotArrived += new SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
            mManager.ProcessMonitorStateChanged += new BooleanHandler(mManager_ProcessMonitorStateChanged);
            if (PaneManager.TuningPane != null)
            {
                PaneManager.TuningPane.TuningActive_ValueChanged += new BooleanHandler(TuningPane_TuningActive_ValueChanged);
            }

            // get the focus feedback parameter
            focusFeedbackParameter = (BooleanParameter)mManager.CurrentParameter(focusFeedbackPathId);
            if (focusFeedbackParameter == null)
            {
                checkBoxFocusFeedback.Visible = false;
            }
            else
            {
                mContentParameters.Add(focusFeedbackParameter);

                checkBoxFocusFeedback.Visible = true;
                // CheckedChanged is already wired by the designer, so this assignment writes the
                // current value back to the parameter when it differs.
                checkBoxFocusFeedback.Checked = focusFeedbackParameter.Value;
                focusFeedbackParameter.ValueChanged += new ParameterValueChangedHandler(focusFeedbackParameter_ValueChanged);
            }

            // acquire the parameters that will affect the enabled state of the button and subscribe to them
            triggerTypeParameter = (EnumerationParameter)mManager.CurrentParameter(triggerTypePathId);
            if (triggerTypeParameter != null)
            {
                mContentParameters.Add(triggerTypeParameter);
                triggerTypeParameter.ValueChanged +=new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
            }

            sweepStepsParameter = (EnumerationParameter)mManager.CurrentParameter(sweepStepsPathId);
            if (sweepStepsParameter != null)
            {
                mContentParameters.Add(sweepStepsParameter);
                sweepStepsParameter.ValueChanged +=new ParameterValueChangedHandler(sweepStepsParameter_ValueChanged);
            }

            lensControlParameter = (EnumerationParameter)mManager.CurrentParameter(lensControlPathId);
            if (lensControlParameter != null)
            {
                mContentParameters.Add(lensControlParameter);
                lensControlParameter.ValueChanged +=new ParameterValueChangedHandler(lensControlParameter_ValueChanged);
            }

            heightSensorSourceParameter = (EnumerationParameter)mManager.CurrentParameter(heightSensorSourcePathId);

            liquidLensIdParameter = (DisplayParameter)mManager.CurrentParameter(liquidLensIdPathId);
            if (liquidLensIdParameter != null)
            {
                mContentParameters.Add(liquidLensIdParameter);
                liquidLensIdParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensIdParameter_ValueChanged);
            }

            UpdateLensWarning();

            optimizeFocusEnabledParameter = (BooleanParameter)mManager.CurrentParameter(optimizeFocusEnabledPathId);

            // show or hide the base on whether the device supports optimize focus
            bool optimizeFocusSupported = DeviceUtils.IsOptimizeFocusSupported(mManager);

            // Establish the enabled state of the button based on current conditions
            SetEnableOptimizeFocusButton();

            int tabIndex = 0;
            Size tabPageSize = new Size(0, 0);
            // The selected page is remembered so it can be reselected after the pages are rebuilt.
            // It is set to null whenever that page is removed.
            TabPage currentSelectedPage = tabControlFocus.SelectedTab;
            if (mManager.DeviceDetails.LegacyFourRecipesSupportType == LegacyFourRecipeSupportType.LegacySetupRecipeSupported)
            {

                /** Multi-setup tabbed **/

                // First remove the non-legacy focus settings form the display.
                if (panelTabs.Controls.Contains(focusSweepSettingsMain))
                {
                    panelTabs.Controls.Remove(focusSweepSettingsMain);
                }
                if (panelTabs.Controls.Contains(focusManualSettings))
                {
                    panelTabs.Controls.Remove(focusManualSettings);
                }
                if (panelTabs.Controls.Contains(focusHeightSensorSettings))
                {
                    panelTabs.Controls.Remove(focusHeightSensorSettings);
                }
                // Make sure the main tab control is displayed
                if (!panelTabs.Controls.Contains(tabControlFocus))
                {
                    panelTabs.Controls.Add(tabControlFocus);
                }

                // If the currentSelectedPage is the manual focus page or the auto focus page,
                // then we need to ensure that we select the first page.
                if ((currentSelectedPage == tabPageManualFocus) || (currentSelectedPage == tabPageAutoFocus))
                {
                    currentSelectedPage = null;
                }

                // Now we need to remove the manual focus and the auto focus tabs
                if (tabControlFocus.Controls.Contains(tabPageManualFocus))
                {
                    tabControlFocus.Controls.Remove(tabPageManualFocus);
                }
                if (tabControlFocus.Controls.Contains(tabPageAutoFocus))
                {
                    tabControlFocus.Controls.Remove(tabPageAutoFocus);
                }

                // We need to initialize all of the configuration settings panels. 
                // Whether or not these sections are supported is determined by whether
                // the associated setup is present. NOTE: that this set of sections
                // includes all of the settings controls that we want from the old
                // Init code.
                FocusSweepSettings[] tabCtrlsOfSettings = new FocusSweepSettings[] { focusSweepSettingsMain, focusSweepSettings2, focusSweepSettings3, focusSweepSettings4 };
                List<SetupTree> settingsSetups = new List<SetupTree>();
                settingsSetups.Add(mManager.SetupContainer.MainSetup);
                // Index 0 is always the main setup and lines up with tabPageMainSetup and
                // focusSweepSettingsMain.
                settingsSetups.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());

                // Hashtable.Add throws on a duplicate key. The map is cleared so a repeated Init
                // does not add the same setup twice.
                this.setupToTabPage.Clear();

                // Only four tab pages exist, so a fifth or later setup gets no tab. With no
                // additional setups only the main tab is shown.
                for (int TuningSetupIndex = 0; (TuningSetupIndex < settingsSetups.Count) && TuningSetupIndex < 4; TuningSetupIndex++)
                {
                    TabPage setupTab = tabPageSetupsList[TuningSetupIndex];
                    if (!tabControlFocus.Controls.Contains(setupTab))
                    {
                        tabControlFocus.Controls.Add(setupTab);
                    }
                    // Recipe tabs are put in setup order: main first, then the additional setups.
                    tabControlFocus.Controls.SetChildIndex(setupTab, tabIndex++);

                    FocusSweepSettings tuningSettingsTabCtrl = tabCtrlsOfSettings[TuningSetupIndex];

                    SetupTree setupTree = null;
                    if (TuningSetupIndex < settingsSetups.Count)
                    {
                        setupTree = settingsSetups[TuningSetupIndex];
                    }
                    if (setupTree != null)
                    {
                        setupToTabPage.Add(setupTree, setupTab);

                        setupTab.ToolTipText = setupTree.NameTranslated;
                        tuningSettingsTabCtrl.Init(setupTree, mManager);
                        tuningSettingsTabCtrl.Visible = true;

                        mContentParameters.AddRange(tuningSettingsTabCtrl.ContentParameters.ToArray());

                        setupTree.NameTranslatedChanged += new EventHandler(currentSetup_NameTranslatedChanged);
                        tabPageSize.Width = Math.Max(tabPageSize.Width, tuningSettingsTabCtrl.Width);
                        tabPageSize.Height = Math.Max(tabPageSize.Height, tuningSettingsTabCtrl.Height);
                    }
                }


                for (int unusedIndex = settingsSetups.Count; unusedIndex < tabPageSetupsList.Length; unusedIndex++)
                {
                    if (currentSelectedPage == tabPageSetupsList[unusedIndex])
                    {
                        currentSelectedPage = null;
                    }
                    if (tabControlFocus.TabPages.Contains(tabPageSetupsList[unusedIndex]))
                    {
                        tabControlFocus.TabPages.Remove(tabPageSetupsList[unusedIndex]);
                    }
                }

                // Now we need to init all of the individual tab pages
                focusSweepSettingsMain.Visible = true;
                focusSweepSettings2.Visible = true;
                focusSweepSettings3.Visible = true;
                focusSweepSettings4.Visible = true;
            }
            else
            {


                // Outside legacy mode every recipe page is removed, including the main page at
                // index 0. The main page is put back below only when focus sweep is supported and
                // active.
                for (int TuningSetupIndex = 0; TuningSetupIndex < tabPageSetupsList.Length &&
                    TuningSetupIndex < 4; TuningSetupIndex++)
                {
                  
                    if (currentSelectedPage == tabPageSetupsList[TuningSetupIndex])
                    {
                        currentSelectedPage = null;
                    }

                    if (tabControlFocus.TabPages.Contains(tabPageSetupsList[TuningSetupIndex]))
                    {
                        tabControlFocus.TabPages.Remove(tabPageSetupsList[TuningSetupIndex]);
                    }
                }
                // First, setup the main focus sweep panel, it is the default panel to use
                // if it is supported. Just for good measure, we will set up the all of the
                // panels.
                if (sweepStepsParameter != null)
                {
                    focusSweepSettingsMain.Init(mManager.CurrentSetup,mManager);

                }
                // Active is read only after Init, since Init decides whether the panel has
                // anything to show.
                if (sweepStepsParameter != null && focusSweepSettingsMain.Active)
                {
                    mContentParameters.AddRange(focusSweepSettingsMain.ContentParameters.ToArray());
                    if (!tabPageMainSetup.Controls.Contains(focusSweepSettingsMain))
                    {
                        tabPageMainSetup.Controls.Add(focusSweepSettingsMain);
                    }
                    if (!tabControlFocus.Controls.Contains(tabPageMainSetup))
                    {
                        tabControlFocus.Controls.Add(tabPageMainSetup);
                    }
                    // tabIndex is incremented only for pages actually added. This keeps the
                    // visible order sweep, manual, height sensor with no gaps.
                    tabControlFocus.Controls.SetChildIndex(tabPageMainSetup, tabIndex++);

                    tabPageSize.Width = Math.Max(tabPageSize.Width, focusSweepSettingsMain.Width);
                    tabPageSize.Height = Math.Max(tabPageSize.Height, focusSweepSettingsMain.Height);

                    // Make sure it is visible.
                    focusSweepSettingsMain.Visible = true;
                }
                else
                {
                    if (currentSelectedPage == tabPageMainSetup)
                    {
                        currentSelectedPage = null;
                    }
                    // Not enabled, so remove all of its controls from the controls
                    // and don't bother doing any future calculations.
                    if (tabControlFocus.Controls.Contains(tabPageMainSetup))
                    {
                        tabControlFocus.Controls.Remove(tabPageMainSetup);
                    }
                    focusSweepSettingsMain.Visible = false;
                }

                // Next setup the manual focus panel. Only add it if there isn't an focus
                // sweep panel. If the focus sweep panel is present then we don't need
                // to init the manual controls.
                if (sweepStepsParameter == null)
                {
                    focusManualSettings.Init(mManager);
                }
                if (sweepStepsParameter == null && focusManualSettings.Active)
                {
                    mContentParameters.AddRange(focusManualSettings.ContentParameters.ToArray());
                    if (!tabPageManualFocus.Controls.Contains(focusManualSettings))
                    {
                        tabPageManualFocus.Controls.Add(focusManualSettings);
                    }
                    if (!tabControlFocus.Controls.Contains(tabPageManualFocus))
                    {
                        tabControlFocus.Controls.Add(tabPageManualFocus);
                    }
                    tabControlFocus.Controls.SetChildIndex(tabPageManualFocus, tabIndex++);

                    tabPageSize.Width = Math.Max(tabPageSize.Width, focusManualSettings.Width);
                    tabPageSize.Height = Math.Max(tabPageSize.Height, focusManualSettings.Height);

                    // Make sure it is visible.
                    focusManualSettings.Visible = true;
                }
                else
                {
                    if (currentSelectedPage == tabPageManualFocus)
                    {
                        currentSelectedPage = null;
                    }
                    // Not enabled, so remove all of its controls from the controls
                    // and don't bother doing any future calculations.
                    if (tabControlFocus.Controls.Contains(tabPageManualFocus))
                    {
                        tabControlFocus.Controls.Remove(tabPageManualFocus);
                    }
                    focusManualSettings.Visible = false;
                }

                // The auto focus panel. This is the fall back panel if there is no focus sweep
                // and there is a height sensor. Note that, if there is no focus sweep but there
                // is a height sensor, then we don't need to configure the manual focus panel.
                if (heightSensorSourceParameter != null)
                {
                    focusHeightSensorSettings.Init(mManager);
                }
                // The height-sensor tab is independent of the other two, so it can sit next to
                // either the sweep tab or the manual tab.
                if (heightSensorSourceParameter != null && focusHeightSensorSettings.Active)
                {
                    mContentParameters.AddRange(focusHeightSensorSettings.ContentParameters.ToArray());
                    if (!tabPageAutoFocus.Controls.Contains(focusHeightSensorSettings))
                    {
                        tabPageAutoFocus.Controls.Add(focusHeightSensorSettings);
                    }
                    if (!tabControlFocus.Controls.Contains(tabPageAutoFocus))
                    {
                        tabControlFocus.Controls.Add(tabPageAutoFocus);
                    }
                    tabControlFocus.Controls.SetChildIndex(tabPageAutoFocus, tabIndex++);

                    tabPageSize.Width = Math.Max(tabPageSize.Width, focusHeightSensorSettings.Width);
                    tabPageSize.Height = Math.Max(tabPageSize.Height, focusHeightSensorSettings.Height);

                    // Make sure it is visible.
                    focusHeightSensorSettings.Visible = true;
                }
                else
                {
                    if (currentSelectedPage == tabPageAutoFocus)
                    {
                        currentSelectedPage = null;
                    }
                    // Not enabled, so remove all of its controls from the controls.
                    // Note that we are out of panels at this point so we don't need
                    // to do anything else ...
                    if (tabControlFocus.Controls.Contains(tabPageAutoFocus))
                    {
                        tabControlFocus.Controls.Remove(tabPageAutoFocus);
                    }
                    focusHeightSensorSettings.Visible = false;
                }

                // We now have all of the content that we are going to add to
                // the displayed controls so check to make sure that we actually
                // have a tab control to display.
                if (tabControlFocus.TabCount == 1)
                {
                    // We only have one tab so thats the tab page that we will
                    // display. First lets figure out which panel is displayed.
                    PaneTabPageBase visibleTabPage = null;
                    if (tabControlFocus.TabPages[0].Controls.Contains(focusSweepSettingsMain))
                    {
                        visibleTabPage = focusSweepSettingsMain;
                    }
                    else if (tabControlFocus.TabPages[0].Controls.Contains(focusManualSettings))
                    {
                        visibleTabPage = focusManualSettings;
                    }
                    else if (tabControlFocus.TabPages[0].Controls.Contains(focusHeightSensorSettings))
                    {
                        visibleTabPage = focusHeightSensorSettings;
                    }
                    // Now reconfigure the UI appropriately, first remove the configured
                    // panel and then display it and finally remove the tab control.
                    if (tabControlFocus.Controls.Contains(visibleTabPage))
                    {
                        tabControlFocus.Controls.Remove(visibleTabPage);
                    }
                    if (!panelTabs.Controls.Contains(visibleTabPage))
                    {
                        // Adding the panel to panelTabs takes it out of its tab page, because a
                        // WinForms control has only one parent.
                        panelTabs.Controls.Add(visibleTabPage);
                    }
                    if (panelTabs.Controls.Contains(tabControlFocus))
                    {
                        panelTabs.Controls.Remove(tabControlFocus);
                    }
                    visibleTabPage.Visible = true;
                    tabControlFocus.Visible = false;

                    // Now we need to reconfigure the tableview that is included
                    // with the tab page.
                    List<TableViewNode> currentTableViewNodeList = visibleTabPage.GetTableViewNodes();
                    // Check to see if the first element of the list is tableview header
                    // node. If so then we need to remove it and decerement by one the
                    // level for all of the remaining headers in the list. This is because we are
                    // changing the nesting of the list. If we don't reduce the level of 
                    // all of the remaining headers by one then the nesting will be incorrect.
                    if (currentTableViewNodeList.Count > 0)
                    {
                        if (currentTableViewNodeList[0] is TableViewHeaderNode)
                        {
                            currentTableViewNodeList.RemoveAt(0);
                            foreach (TableViewNode node in currentTableViewNodeList)
                            {
                                if (node is TableViewHeaderNode)
                                {
                                    node.Level -= 1;
                                }
                            }
                        }
                    }
                    // Appended after the header node added at the top of Init, so the panel's
                    // nodes sit under this pane's level 1 header.
                    AddRangeTableViewNode(currentTableViewNodeList);
                }
                else
                {
                    // In this case we don't need to have configured the individual
                    // panels so lets remove them if the tab control is visible.
                    if (panelTabs.Controls.Contains(focusManualSettings))
                    {
                        panelTabs.Controls.Remove(focusManualSettings);
                    }
                    if (panelTabs.Controls.Contains(focusHeightSensorSettings))
                    {
                        panelTabs.Controls.Remove(focusHeightSensorSettings);
                    }
                    if (!panelTabs.Controls.Contains(tabControlFocus))
                    {
                        panelTabs.Controls.Add(tabControlFocus);
                    }
                    tabControlFocus.Visible = true;
                }

                // adjust tab page sizes
                if ((currentSelectedPage == null) && tabControlFocus.TabPages.Contains(tabPageMainSetup))
                {
                    currentSelectedPage = tabPageMainSetup;
                }

            }
            if (panelTabs.Controls.Contains(tabControlFocus))
            {
                // The size stays as designed when no panel contributed a size. Otherwise it is the
                // largest panel plus padding, for example 486 x 197 becomes 495 x 227.
                if (tabPageSize != new Size(0, 0))
                {
                    // Add some padding so we don't clip the panel info just a little bit.
                    tabPageSize.Width += 9;
                    tabPageSize.Height += 30;
                    tabControlFocus.Size = tabPageSize;
                }
                if (currentSelectedPage != null)
                {
                    tabControlFocus.SelectedTab = currentSelectedPage;
                }
                tabControlFocus.PerformLayout();
            }

            // Always make sure that the Optimize Focus button is visible, if we support it.
            // If it is not supported then the Setup Tool may not be looking at a Legend firmware.
            // It is much safer to setup it up for Legend but just make it not visible and without height
            // if we don't support it.
            buttonXPOptimizeFocus.Visible = optimizeFocusSupported;
            // When optimize focus is unsupported, the row collapses to 10 pixels instead of being
            // removed. The constructor's saved height restores it on a later Init.
            panelOptimizeFocus.Height = optimizeFocusSupported ? panelOptimizeFocusOriginalHeight : 10;

            // Paired with UnSubscribeDependentParams in UnInit.
            SubscribeDependentParams();

            // subscribe to image history clear event
            ReadResultHistory.ImageHistoryCleared += new EventHandler(ReadResultHistory_ImageHistoryCleared);
        }

        private void currentSetup_NameTranslatedChanged(object sender, EventArgs e)
        {
            Setup_NameChanged(sender as SetupTree, e);
        }

        private void ReadResultHistory_ImageHistoryCleared(object sender, EventArgs e)
        {
            Reset(); // clear displayed snapshots
        }

        /// <summary>
        /// Undo anything we do in Init, as well as clearing
        /// </summary>
        public void UnInit()
        {
            viewer.Manager = null;

            // All four sweep panels are uninitialized whatever Init set up, and the same index is
            // used for both arrays of four.
            FocusSweepSettings[] tabCtrlsOfSettings = new FocusSweepSettings[] { focusSweepSettingsMain, focusSweepSettings2, focusSweepSettings3, focusSweepSettings4 };
            for (int TuningSetupIndex = 0; TuningSetupIndex < tabPageSetupsList.Length; TuningSetupIndex++)
            {
                FocusSweepSettings tuningSettingsTabCtrl = tabCtrlsOfSettings[TuningSetupIndex];
                tuningSettingsTabCtrl.UnInit(null, mManager);
            }

            if (panelTabs.Controls.Contains(tabControlFocus))
            {
                panelTabs.Controls.Remove(tabControlFocus);
            }

            if (mManager != null)
            {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method. Removing one that was never added does nothing.
                mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                mManager.SnapshotArrived -= new SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
                mManager.ProcessMonitorStateChanged -= new BooleanHandler(mManager_ProcessMonitorStateChanged);
                if (PaneManager.TuningPane != null)
                {
                    PaneManager.TuningPane.TuningActive_ValueChanged -= new BooleanHandler(TuningPane_TuningActive_ValueChanged);
                }
                if (mManager.SetupContainer != null && mManager.SetupContainer.AdditionalSetups != null)
                {
                    // Unsubscribes from every setup, including any beyond the four that got a tab.
                    List<SetupTree> tabSetupsList = new List<SetupTree>();
                    tabSetupsList.Add(mManager.SetupContainer.MainSetup);
                    tabSetupsList.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());
                    for (int TuningSetupIndex = 0; TuningSetupIndex < tabSetupsList.Count; TuningSetupIndex++)
                    {
                        SetupTree setupTree = null;
                        if (TuningSetupIndex < tabSetupsList.Count)
                        {
                            setupTree = tabSetupsList[TuningSetupIndex];
                        }
                        if (setupTree != null)
                        {
                            setupTree.NameTranslatedChanged -= new EventHandler(currentSetup_NameTranslatedChanged);
                        }
                    }
                }
            }
            if (sweepRangeHighParameter != null)
            {
                sweepRangeHighParameter.ValueChanged -= new ParameterValueChangedHandler(sweepRangeHighParameter_ValueChanged);
            }
            if (liquidLensValueParameter != null)
            {
                liquidLensValueParameter.ValueChanged -= new ParameterValueChangedHandler(liquidLensValueParameter_ValueChanged);
            }
            if (triggerTypeParameter != null)
            {
                triggerTypeParameter.ValueChanged -= new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
            }
            if (sweepStepsParameter != null)
            {
                sweepStepsParameter.ValueChanged -= new ParameterValueChangedHandler(sweepStepsParameter_ValueChanged);
            }
            if (liveDisplayEnabledParameter != null)
            {
                liveDisplayEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
            }
            if (lensControlParameter != null)
            {
                lensControlParameter.ValueChanged -= new ParameterValueChangedHandler(lensControlParameter_ValueChanged);
            }
            if (liquidLensIdParameter != null)
            {
                liquidLensIdParameter.ValueChanged -= new ParameterValueChangedHandler(liquidLensIdParameter_ValueChanged);
            }
            if (focusFeedbackParameter != null)
            {
                focusFeedbackParameter.ValueChanged -= new ParameterValueChangedHandler(focusFeedbackParameter_ValueChanged);
            }

            UnSubscribeDependentParams();

            ClearTableViewNodes();

            ReadResultHistory.ImageHistoryCleared -= new EventHandler(ReadResultHistory_ImageHistoryCleared);

            // Clears the viewer and the stored snapshot so a later Init starts with nothing shown.
            Reset();

            UnInitPaneDialogBase();
        }

        private void Setup_NameChanged(SetupTree setupTree, EventArgs e)
        {
            // Name-change events can still arrive after the pane is disposed, and CreateGraphics
            // cannot be used then.
            if (!this.IsDisposed)
            {
                // Only setups that got a tab in legacy Init are in the map. Name changes for any
                // other setup are ignored.
                if (!setupToTabPage.Contains(setupTree))
                {
                    return;
                }
                TabPage currentTabPage = setupToTabPage[setupTree] as TabPage;
                if (currentTabPage == null)
                {
                    return;
                }

                currentTabPage.ToolTipText = setupTree.NameTranslated;
                if (setupTree != null)
                {
                    // Measured without the page's handle: made before its tab control's (Init runs before the
                    // pane is shown), Mono keeps that handle in a hidden window and the page is never drawn.
                    using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        // The main setup counts as 0 whatever its Id. The label number is one
                        // higher, so the main setup shows "1: ..." and a setup with Id 2 shows "3:
                        // ...".
                        int setupId = setupTree.IsMainSetup ? 0 : setupTree.Id;
                        string setupName = setupTree.NameTranslated != null ? setupTree.NameTranslated :
                                (setupTree.IsMainSetup ? UIResources.GetString("MainSetupName") :
                                string.Format(UIResources.GetString("DefaultSetupName"), setupId));

                        setupName = (setupId + 1).ToString() + ": " + setupName;
                        
                        // An extra "W" is measured with the name, so the label must fit with one
                        // wide character to spare.
                        SizeF measureString = graphics.MeasureString("W" + setupName, currentTabPage.Font);

                        // The label has to fit a quarter of the tab strip less 20 pixels for the
                        // tab icon. With the designer width of 500 the limit is (500 - 4) / 4 - 20
                        // = 104 pixels.
                        int limit = (int)((tabControlFocus.Width - 4) / 4.0f) - 20; //limit = 1/4 * Tabs strip width - 20 (leftmost extra margin for the icon)
                        if (measureString.Width >= limit)
                        {
                            // Drops one character at a time until the name plus "..." fits. The
                            // loop stops at an empty name, so a very narrow strip ends as just
                            // "...".
                            while (graphics.MeasureString("W" + setupName + "...", currentTabPage.Font).Width >= limit)
                            {
                                if (setupName.Length == 0)
                                {
                                    break;
                                }
                                setupName = setupName.Substring(0, setupName.Length - 1);
                            }
                            setupName += "...";
                        }

                        currentTabPage.Text = setupName;
                    }
                    tabControlFocus.PerformLayout();
                }
            }
        }
        #endregion Initializing and uninitializing

        #region ManagerBased overrides

        /// <summary>
        /// Gets or sets the mManager for this Managed object.
        /// </summary>
        public override ManagerBase Manager
        {
            get 
            {
                return mManager;
            }
            set 
            {
                // Init runs only once the setup container exists. Assigning null runs UnInit only
                // when a manager was set.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer !=null)
                    {
                        Init();
                    }
                }
                else if (mManager != null)
                {
                    this.UnInit();
                    mManager = null;
                }
            }
        }

        #endregion ManagerBased overrides

        #region PaneBased overrides
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Cut()
        {
            // Only perform a cut operation if this dialog is currently visible.
            if (!Visible)
            {
                return;
            }
            // Forwarded to all six panels, including ones not currently shown.
            focusManualSettings.Cut();
            focusHeightSensorSettings.Cut();
            focusSweepSettingsMain.Cut();
            focusSweepSettings2.Cut();
            focusSweepSettings3.Cut();
            focusSweepSettings4.Cut();
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Copy()
        {
            // Only perform a copy operation if this dialog is currently visible.
            if (!Visible)
            {
                return;
            }
            focusManualSettings.Copy();
            focusHeightSensorSettings.Copy();
            focusSweepSettingsMain.Copy();
            focusSweepSettings2.Copy();
            focusSweepSettings3.Copy();
            focusSweepSettings4.Copy();
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Paste()
        {
            // Only perform a paste operation if this dialog is currently visible.
            if (!Visible)
            {
                return;
            }
            // Paste is forwarded only when the clipboard holds text.
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
            {
                focusManualSettings.Paste();
                focusHeightSensorSettings.Paste();
                focusSweepSettingsMain.Paste();
                focusSweepSettings2.Paste();
                focusSweepSettings3.Paste();
                focusSweepSettings4.Paste();
            }
        }
        #endregion

        /// <summary>
        /// OnTabPageChanged
        /// </summary>
        /// <param name="e"></param>
        protected void OnTabPageChanged(EventArgs e)
        {
            // With no subscriber, the tab change is passed to the manager instead, if one is
            // set.
            if (tabControlFocusSweepChanged != null)
            {
                tabControlFocusSweepChanged(this, e);
            }
            else if (mManager != null)
            {
                mManager.OnTabIndexChanged(this, e);
            }
        }

        /// <summary>
        /// Raise the tabControlFocusSweepChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlFocusSweep_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnTabPageChanged(e);
        }

        /// <summary>
        /// Sets the current tab page to the named tabpage, if present.
        /// Useful for circling around with results.
        /// </summary>
        /// <param name="tabPageName">The name of the tab page to select.</param>
        /// <returns>true if the tabpage was selected, false otherwise.</returns>
        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            foreach (TabPage tabPage in tabControlFocus.TabPages)
            {
                if (tabPage.Name.Equals(tabPageName))
                {
                    tabControlFocus.SelectTab(tabPage);
                    return true;
                }
            }
            Debug.print(this, Debug.priority.LOW_PRIORITY, String.Format("*** Error: could not select Focus's tab page by name: {0}. No such tab exists.", tabPageName));
            return false;
        }

        /// <summary>
        /// set tabControlFocusSweep's index to the first tabpage,
        /// so we can later disable all but the first one when entering tuning
        /// </summary>
        public void ResetTabControlIndex()
        {
            // Index 0 is the first page present, which is not always the main setup page.
            tabControlFocus.SelectedIndex = 0;
        }

        #region Event handlers
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }
            // NOTE: We may need to revisit adding more conditions for visibility of the live 
            // display option.  At this time it is always visible if it could be present in the 
            // currently connected device.
            if (liveDisplayEnabledParameter != null)
            {
                // Visibility and enabled state come from the parameter's Show and State
                // expressions, evaluated again on every dependent-parameter change.
                checkBoxLiveDisplay.Visible = mManager.EvaluateExpression(liveDisplayEnabledParameter.Show, liveDisplayEnabledParameter);
                checkBoxLiveDisplay.Enabled = mManager.EvaluateExpression(liveDisplayEnabledParameter.State, liveDisplayEnabledParameter);
            }

            if (optimizeFocusEnabledParameter != null)
            {
                SetEnableOptimizeFocusButton();
            }
        }

        private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
        {
            // Live frames are shown only while the device's live display parameter is on. Single
            // snapshots come through SnapshotArrived whatever that setting is.
            if (liveDisplayEnabledParameter != null && liveDisplayEnabledParameter.Value && e.LiveStreamFrame != null)
            {
                DisplaySnapshot(e.LiveStreamFrame);
            }
        }

        private void mManager_SnapshotArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
        {
            // Snapshot events can still arrive after the pane is disposed.
            if (!this.IsDisposed)
            {
                DisplaySnapshot(e.Snapshot);
            }
        }

        private void mManager_ProcessMonitorStateChanged(object sender, BooleanEventArgs e)
        {
            mProcessMonitorOn = e.Value;

            // no TransmitTrainFocus while monitoring is being done: enable only if monitoring is NOT on
            SetEnableOptimizeFocusButton();
            // no LiveDisplay while monitoring is being done: enable only if monitoring is NOT on
            checkBoxLiveDisplay.Enabled = !mProcessMonitorOn;
        }

        private void TuningPane_TuningActive_ValueChanged(object sender, BooleanEventArgs e)
        {
            // same state valid during device tuning
            bool tuningActive = e.Value;

            // no TransmitTrainFocus while monitoring is being done: enable only if monitoring is NOT on
            SetEnableOptimizeFocusButton();
            // no LiveDisplay while monitoring is being done: enable only if monitoring is NOT on
            checkBoxLiveDisplay.Enabled = !tuningActive;
        }

        /// <summary>
        /// Called when its visible status is changed.
        /// If it has become visible, and there is a new latest snapshot to be shown, then display it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FocusSettingsDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Catches up on snapshots that arrived while the pane was hidden.
            if (Visible && latestSnapshotChanged)
            {
                DisplaySnapshot(latestSnapshot);
            }
        }

        /// <summary>
        /// Displays the snapshot.
        /// </summary>
        /// <param name="snapshot">The snapshot.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// 	<paramref name="snapshot"/> is null.</exception>
        private void DisplaySnapshot(Snapshot snapshot)
        {
            // The snapshot is stored before the visibility check so that VisibleChanged can show
            // it later.
            latestSnapshot = snapshot;
            // Only Reset sets this back to false, so the latest snapshot is redrawn every time the
            // pane becomes visible.
            latestSnapshotChanged = true;

            // Display snapshot only if this pane is visible.
            // When this pane is close to its become visible, then it will display the latest
            // snapshot (see FocusSettingsDialog_VisibleChanged).
            if (!Visible)
            {
                return;
            }
            // With the lens disabled nothing is drawn. The snapshot is still kept for a later
            // display.
            bool lensEnabled = (liquidLensEnableParameter != null) && (liquidLensEnableParameter.Value);
            if (!lensEnabled)
            {
                return;
            }
            // A null snapshot throws only when the pane is visible and the lens is enabled. In the
            // other cases it is just stored.
            if (snapshot == null)
            {
                throw new ArgumentNullException(@"snapshot");
            }

            viewer.Snapshot = snapshot;
            if (viewer.Image == null)
            {
                viewer.BackColor = Color.Blue;
            }
            else
            {
                viewer.BackColor = Color.Black;
            }
            if (viewer.Image == null && snapshot.SvgData != null)
            {
                viewer.BackColor = Color.Black;
            }

            viewer.SvgOverlay = snapshot == null ? null : snapshot.SvgData;
            OnImageDisplayed(EventArgs.Empty);
        }

        public override void Reset()
        {
            viewer.BackColor = Color.Black;
            viewer.Snapshot = null;
            viewer.SvgOverlay = null;
            latestSnapshot = null;
            latestSnapshotChanged = false;
        }
        private void liveDisplayEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Checked raises CheckedChanged only when the state differs. That handler then
            // passes the state through HandleCheckboxBoundToParam.
            checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;
            SetEnableOptimizeFocusButton();
        }

        private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // check to see if we are currently in device tuning. If so don't allow the user to enter select the optimize focus button
            SetEnableOptimizeFocusButton();
        }

        private void sweepStepsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // check to see if we are currently in device tuning. If so don't allow the user to enter select the optimize focus button
            SetEnableOptimizeFocusButton();
        }

        private void lensControlParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // check to see if we are currently in device tuning. If so don't allow the user to enter select the optimize focus button
            SetEnableOptimizeFocusButton();
        }

        private void liquidLensIdParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateLensWarning();
        }

        private void sweepRangeHighParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetOptimizeFocusTooltip();
        }

        private void liquidLensValueParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetOptimizeFocusTooltip();
        }

        private void SetOptimizeFocusTooltip()
        {
            // which param is present?
            string toolTipText = null;
            string toolTipParamText = null;

            // The sweep range wins when both parameters exist. With neither, the tooltip is left
            // as it was.
            if (sweepRangeHighParameter != null)
            {
                toolTipText = UIResources.GetString("gbFocusValueMm");
                toolTipParamText = sweepRangeHighParameter.ValueString;
            }
            else if (liquidLensValueParameter != null)
            {
                toolTipText = UIResources.GetString("gbFocusValue");
                toolTipParamText = liquidLensValueParameter.ValueString;
            }

            if (toolTipText != null && toolTipParamText != null)
            {
                // The tooltip reads "<label>: <value>", with the value shown as the parameter's
                // ValueString.
                toolTip.SetToolTip(buttonXPOptimizeFocus, toolTipText + ": " + toolTipParamText);
            }
        }

        private void focusFeedbackParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // This can raise checkBoxFocusFeedback_CheckedChanged, which writes the same value
            // back to the parameter.
            checkBoxFocusFeedback.Checked = focusFeedbackParameter.Value;
        }

        /// <summary>
        /// checkBoxLiveDisplay.Checked's event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxLiveDisplay_CheckedChanged(object sender, EventArgs e)
        {
            PaneBase.HandleCheckboxBoundToParam(checkBoxLiveDisplay, liveDisplayEnabledParameter);
        }

        private void buttonXPOptimizeFocus_Click(object sender, EventArgs e)
        {
            mManager.TransmitTrainFocus();
        }

        public void SetEnabled(int tabPage, int enabled)
        {
            // tabPage must be 0 to 3, or the array index throws. enabled is an index into
            // imageListEnabled: 0 is "Tab Check.png" and 1 is "Tab X.png".
            tabPageSetupsList[tabPage].ImageIndex = enabled;
        }
        #endregion Event handlers

        /// <summary>
        /// checkBoxFocusFeedback.Checked's event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxFocusFeedback_CheckedChanged(object sender, EventArgs e)
        {
            // Uses focusFeedbackParameter directly. Init hides this checkbox when that parameter
            // is not found.
            focusFeedbackParameter.Value = checkBoxFocusFeedback.Checked;
        }
        /// <summary>
        /// Gets a value indicating whether the Image Save is available
        /// </summary>
        /// <value><c>true</c> if image save enabled; otherwise, <c>false</c>.</value>
        public bool ImageSaveEnabled
        {
            get
            {
                return viewer.Image != null;
            }
        }
        /// <summary>
        /// Gets the snapshot to be saved
        /// </summary>
        /// <param name="fullResolutionRequired">Whether a full resolution is required</param>
        /// <param name="dragDrop">true for drag and drop operation, false for Save As operation</param>
        /// <param name="fullResolutionFound">
        /// PicWindow image whether full resolution is available
        /// </param>
        /// <returns></returns>
        public Snapshot GetSnapshot(bool fullResolutionRequired, bool dragDrop, out bool fullResolutionFound)
        {
            // In focus sweep settings it is not acceptable to capture the next sweep (live or single) - especially
            // in live mode.
            bool allowAsyncWait = false;
            // The current image is captured instead of waiting for the next sweep, and single
            // trigger is reset afterwards.
            bool autoResetSingleTrigger = true;

            Snapshot snapshot = SnapshotViewerUtils.GetSnapshot(this, mManager, fullResolutionRequired, dragDrop, allowAsyncWait, autoResetSingleTrigger,
                latestSnapshot, null, out fullResolutionFound);
            return snapshot;
        }
        /// <summary>
        /// Gets a value indicating whether the image size mode setting is supported
        /// </summary>
        /// <value>
        /// 	<c>true</c> if Image Size Mode Setting Supported; otherwise, <c>false</c>.
        /// </value>
        public bool ImageSizeModeSettingSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether [zoom out enabled].
        /// </summary>
        /// <value><c>true</c> if [zoom out enabled]; otherwise, <c>false</c>.</value>
        public bool ZoomOutEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether [zoom in enabled].
        /// </summary>
        /// <value><c>true</c> if [zoom in enabled]; otherwise, <c>false</c>.</value>
        public bool ZoomInEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// Zooms the in.
        /// </summary>
        public void ZoomIn(Point centerPos)
        {

        }

        /// <summary>
        /// Zooms the out.
        /// </summary>
        public void ZoomOut(Point centerPos)
        {

        }

        /// <summary>
        /// Fits the image.
        /// </summary>
        public void FitImage(Point centerPos)
        {
        }

        /// <summary>
        /// Gets or sets the image size mode for the ImageViewer
        /// </summary>
        /// <value>The size of the image mode.</value>
        public Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode ImageSizeMode
        {
            get
            {
                return SizeMode.AutoSize;
            }
            // Size mode is fixed at AutoSize. Assigned values are ignored.
            set
            {
            }
        }
        /// <summary>
        /// The event to be raised after an image is displayed
        /// </summary>
        public event EventHandler ImageDisplayed;
        /// <summary>
        /// Raises the ImageDisplayed event.
        /// </summary>
        /// <param name="e"></param>
        private void OnImageDisplayed(EventArgs e)
        {
            if (ImageDisplayed != null)
            {
                ImageDisplayed(this, e);
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private TabPage tabPageMainSetup;
        private TabPage tabPageSetup1;
        private TabPage tabPageSetup2;
        private TabPage tabPageSetup3;
        private TabPage tabPageManualFocus;
        private TabPage tabPageAutoFocus;
        private TabControl tabControlFocus;
        private FocusSweepSettings focusSweepSettingsMain;
        private FocusSweepSettings focusSweepSettings2;
        private FocusSweepSettings focusSweepSettings3;
        private FocusSweepSettings focusSweepSettings4;
        private FocusFixedSettings focusManualSettings;
        private FocusHeightSensorSettings focusHeightSensorSettings;
        private Panel panelBack;
        private Panel panelOptimizeFocus;
        private Viewer viewer;
        private CheckBox checkBoxLiveDisplay;
        private Panel panelControls;
        private Panel panelViewer;
        private Button buttonXPOptimizeFocus;
        private ImageList imageListEnabled;
        private HelpProvider helpProvider1;
        private Panel panelTabs;
        private Panel panelWarning;
        private PictureBox pictureBoxWarning;
        private Label labelWarning;
        private ImageList imageListButtons;
        private CheckBox checkBoxFocusFeedback;
        private ToolTip toolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FocusSettingsDialog));
            this.panelBack = new Panel();
            this.panelViewer = new Panel();
            this.viewer = new Viewer();
            this.panelControls = new Panel();
            this.checkBoxFocusFeedback = new CheckBox();
            this.panelWarning = new Panel();
            this.pictureBoxWarning = new PictureBox();
            this.labelWarning = new Label();
            this.panelTabs = new Panel();
            this.tabControlFocus = new TabControl();
            this.tabPageMainSetup = new TabPage();
            this.focusSweepSettingsMain = new FocusSweepSettings();
            this.tabPageSetup1 = new TabPage();
            this.focusSweepSettings2 = new FocusSweepSettings();
            this.tabPageSetup2 = new TabPage();
            this.focusSweepSettings3 = new FocusSweepSettings();
            this.tabPageSetup3 = new TabPage();
            this.focusSweepSettings4 = new FocusSweepSettings();
            this.tabPageManualFocus = new TabPage();
            this.focusManualSettings = new FocusFixedSettings();
            this.tabPageAutoFocus = new TabPage();
            this.focusHeightSensorSettings = new FocusHeightSensorSettings();
            this.imageListEnabled = new ImageList(this.components);
            this.checkBoxLiveDisplay = new CheckBox();
            this.imageListButtons = new ImageList(this.components);
            this.panelOptimizeFocus = new Panel();
            this.buttonXPOptimizeFocus = new Button();
            this.helpProvider1 = new HelpProvider();
            this.toolTip = new ToolTip(this.components);
            this.panelBack.SuspendLayout();
            this.panelViewer.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelWarning.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelTabs.SuspendLayout();
            this.tabControlFocus.SuspendLayout();
            this.tabPageMainSetup.SuspendLayout();
            this.tabPageSetup1.SuspendLayout();
            this.tabPageSetup2.SuspendLayout();
            this.tabPageSetup3.SuspendLayout();
            this.tabPageManualFocus.SuspendLayout();
            this.tabPageAutoFocus.SuspendLayout();
            this.panelOptimizeFocus.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelViewer);
            this.panelBack.Controls.Add(this.panelOptimizeFocus);
            this.panelBack.Dock = DockStyle.Fill;
            this.panelBack.Location = new Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new Size(745, 669);
            this.panelBack.TabIndex = 2;
            // 
            // panelViewer
            // 
            this.panelViewer.Controls.Add(this.viewer);
            this.panelViewer.Controls.Add(this.panelControls);
            this.panelViewer.Dock = DockStyle.Fill;
            this.panelViewer.Location = new Point(0, 32);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new Size(745, 637);
            this.panelViewer.TabIndex = 2;
            // 
            // viewer
            // 
            this.viewer.BackColor = Color.Black;
            this.viewer.Dock = DockStyle.Fill;
            this.viewer.ImageSizeMode = SizeMode.AutoSize;
            this.viewer.Location = new Point(0, 0);
            this.viewer.Manager = null;
            this.viewer.Name = "viewer";
            this.viewer.Size = new Size(745, 344);
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;
            this.viewer.TabIndex = 0;
            this.viewer.TabStop = false;
            // 
            // panelControls
            // 
            this.panelControls.AutoScroll = true;
            this.panelControls.Controls.Add(this.checkBoxFocusFeedback);
            this.panelControls.Controls.Add(this.panelWarning);
            this.panelControls.Controls.Add(this.panelTabs);
            this.panelControls.Controls.Add(this.checkBoxLiveDisplay);
            this.panelControls.Dock = DockStyle.Bottom;
            this.panelControls.Location = new Point(0, 344);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new Size(745, 293);
            this.panelControls.TabIndex = 3;
            // 
            // checkBoxFocusFeedback
            // 
            this.checkBoxFocusFeedback.Anchor = AnchorStyles.Bottom;
            this.checkBoxFocusFeedback.Location = new Point(443, 5);
            this.checkBoxFocusFeedback.MinimumSize = new Size(30, 0);
            this.checkBoxFocusFeedback.Name = "checkBoxFocusFeedback";
            this.checkBoxFocusFeedback.Size = new Size(179, 22);
            this.checkBoxFocusFeedback.TabIndex = 47;
            this.checkBoxFocusFeedback.Text = "focus feedback";
            this.checkBoxFocusFeedback.UseVisualStyleBackColor = true;
            this.checkBoxFocusFeedback.CheckedChanged += new EventHandler(this.checkBoxFocusFeedback_CheckedChanged);
            // 
            // panelWarning
            // 
            this.panelWarning.Anchor = AnchorStyles.Top;
            this.panelWarning.Controls.Add(this.pictureBoxWarning);
            this.panelWarning.Controls.Add(this.labelWarning);
            this.panelWarning.Location = new Point(122, 263);
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Size = new Size(500, 25);
            this.panelWarning.TabIndex = 46;
            this.panelWarning.Visible = false;
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = ((Image)(resources.GetObject("pictureBoxWarning.Image")));
            this.pictureBoxWarning.Location = new Point(4, 5);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new Size(16, 16);
            this.pictureBoxWarning.TabIndex = 6;
            this.pictureBoxWarning.TabStop = false;
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.ForeColor = Color.Red;
            this.labelWarning.Location = new Point(26, 6);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new Size(81, 13);
            this.labelWarning.TabIndex = 0;
            this.labelWarning.Text = "labelWarning";
            this.labelWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelTabs
            // 
            this.panelTabs.Anchor = AnchorStyles.Top;
            this.panelTabs.Controls.Add(this.tabControlFocus);
            this.panelTabs.Location = new Point(122, 31);
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.Size = new Size(500, 230);
            this.panelTabs.TabIndex = 45;
            // 
            // tabControlFocus
            // 
            this.tabControlFocus.Controls.Add(this.tabPageMainSetup);
            this.tabControlFocus.Controls.Add(this.tabPageSetup1);
            this.tabControlFocus.Controls.Add(this.tabPageSetup2);
            this.tabControlFocus.Controls.Add(this.tabPageSetup3);
            this.tabControlFocus.Controls.Add(this.tabPageManualFocus);
            this.tabControlFocus.Controls.Add(this.tabPageAutoFocus);
            this.tabControlFocus.Dock = DockStyle.Fill;
            this.tabControlFocus.ImageList = this.imageListEnabled;
            this.tabControlFocus.Location = new Point(0, 0);
            this.tabControlFocus.Name = "tabControlFocus";
            this.tabControlFocus.SelectedIndex = 0;
            this.tabControlFocus.ShowToolTips = true;
            this.tabControlFocus.Size = new Size(500, 230);
            this.tabControlFocus.TabIndex = 44;
            this.tabControlFocus.SelectedIndexChanged += new EventHandler(this.tabControlFocusSweep_SelectedIndexChanged);
            // 
            // tabPageMainSetup
            // 
            this.tabPageMainSetup.Controls.Add(this.focusSweepSettingsMain);
            this.tabPageMainSetup.Location = new Point(4, 23);
            this.tabPageMainSetup.Name = "tabPageMainSetup";
            this.tabPageMainSetup.Padding = new Padding(3);
            this.tabPageMainSetup.Size = new Size(492, 203);
            this.tabPageMainSetup.TabIndex = 0;
            // 
            // focusSweepSettingsMain
            // 
            this.focusSweepSettingsMain.BackColor = SystemColors.Control;
            this.focusSweepSettingsMain.Dock = DockStyle.Fill;
            this.focusSweepSettingsMain.Location = new Point(3, 3);
            this.focusSweepSettingsMain.Name = "focusSweepSettingsMain";
            this.focusSweepSettingsMain.Size = new Size(486, 197);
            this.focusSweepSettingsMain.TabIndex = 0;
            // 
            // tabPageSetup1
            // 
            this.tabPageSetup1.Controls.Add(this.focusSweepSettings2);
            this.tabPageSetup1.Location = new Point(4, 23);
            this.tabPageSetup1.Name = "tabPageSetup1";
            this.tabPageSetup1.Padding = new Padding(3);
            this.tabPageSetup1.Size = new Size(492, 203);
            this.tabPageSetup1.TabIndex = 1;
            // 
            // focusSweepSettings2
            // 
            this.focusSweepSettings2.BackColor = SystemColors.Control;
            this.focusSweepSettings2.Dock = DockStyle.Fill;
            this.focusSweepSettings2.Location = new Point(3, 3);
            this.focusSweepSettings2.Name = "focusSweepSettings2";
            this.focusSweepSettings2.Size = new Size(486, 197);
            this.focusSweepSettings2.TabIndex = 0;
            // 
            // tabPageSetup2
            // 
            this.tabPageSetup2.Controls.Add(this.focusSweepSettings3);
            this.tabPageSetup2.Location = new Point(4, 23);
            this.tabPageSetup2.Name = "tabPageSetup2";
            this.tabPageSetup2.Padding = new Padding(3);
            this.tabPageSetup2.Size = new Size(492, 203);
            this.tabPageSetup2.TabIndex = 2;
            // 
            // focusSweepSettings3
            // 
            this.focusSweepSettings3.BackColor = SystemColors.Control;
            this.focusSweepSettings3.Dock = DockStyle.Fill;
            this.focusSweepSettings3.Location = new Point(3, 3);
            this.focusSweepSettings3.Name = "focusSweepSettings3";
            this.focusSweepSettings3.Size = new Size(486, 197);
            this.focusSweepSettings3.TabIndex = 0;
            // 
            // tabPageSetup3
            // 
            this.tabPageSetup3.Controls.Add(this.focusSweepSettings4);
            this.tabPageSetup3.Location = new Point(4, 23);
            this.tabPageSetup3.Name = "tabPageSetup3";
            this.tabPageSetup3.Padding = new Padding(3);
            this.tabPageSetup3.Size = new Size(492, 203);
            this.tabPageSetup3.TabIndex = 3;
            // 
            // focusSweepSettings4
            // 
            this.focusSweepSettings4.BackColor = SystemColors.Control;
            this.focusSweepSettings4.Dock = DockStyle.Fill;
            this.focusSweepSettings4.Location = new Point(3, 3);
            this.focusSweepSettings4.Name = "focusSweepSettings4";
            this.focusSweepSettings4.Size = new Size(486, 197);
            this.focusSweepSettings4.TabIndex = 0;
            // 
            // tabPageManualFocus
            // 
            this.tabPageManualFocus.Controls.Add(this.focusManualSettings);
            this.tabPageManualFocus.Location = new Point(4, 23);
            this.tabPageManualFocus.Name = "tabPageManualFocus";
            this.tabPageManualFocus.Padding = new Padding(3);
            this.tabPageManualFocus.Size = new Size(492, 203);
            this.tabPageManualFocus.TabIndex = 4;
            // 
            // focusManualSettings
            // 
            this.focusManualSettings.BackColor = SystemColors.Control;
            this.focusManualSettings.Dock = DockStyle.Fill;
            this.focusManualSettings.Location = new Point(3, 3);
            this.focusManualSettings.Name = "focusManualSettings";
            this.focusManualSettings.Size = new Size(486, 197);
            this.focusManualSettings.TabIndex = 1;
            // 
            // tabPageAutoFocus
            // 
            this.tabPageAutoFocus.Controls.Add(this.focusHeightSensorSettings);
            this.tabPageAutoFocus.Location = new Point(4, 23);
            this.tabPageAutoFocus.Name = "tabPageAutoFocus";
            this.tabPageAutoFocus.Padding = new Padding(3);
            this.tabPageAutoFocus.Size = new Size(492, 203);
            this.tabPageAutoFocus.TabIndex = 5;
            // 
            // focusHeightSensorSettings
            // 
            this.focusHeightSensorSettings.BackColor = SystemColors.Control;
            this.focusHeightSensorSettings.Dock = DockStyle.Fill;
            this.focusHeightSensorSettings.Location = new Point(3, 3);
            this.focusHeightSensorSettings.Name = "focusHeightSensorSettings";
            this.focusHeightSensorSettings.Padding = new Padding(3);
            this.focusHeightSensorSettings.Size = new Size(486, 197);
            this.focusHeightSensorSettings.TabIndex = 1;
            // 
            // imageListEnabled
            // 
            this.imageListEnabled.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
            this.imageListEnabled.TransparentColor = Color.Transparent;
            this.imageListEnabled.Images.SetKeyName(0, "Tab Check.png");
            this.imageListEnabled.Images.SetKeyName(1, "Tab X.png");
            // 
            // checkBoxLiveDisplay
            // 
            this.checkBoxLiveDisplay.Anchor = AnchorStyles.Top;
            this.checkBoxLiveDisplay.Appearance = Appearance.Button;
            this.checkBoxLiveDisplay.ImageAlign = ContentAlignment.MiddleLeft;
            this.checkBoxLiveDisplay.ImageList = this.imageListButtons;
            this.checkBoxLiveDisplay.Location = new Point(307, 2);
            this.checkBoxLiveDisplay.Name = "checkBoxLiveDisplay";
            this.checkBoxLiveDisplay.Size = new Size(130, 26);
            this.checkBoxLiveDisplay.TabIndex = 39;
            this.checkBoxLiveDisplay.Text = "Live Display En";
            this.checkBoxLiveDisplay.TextAlign = ContentAlignment.MiddleCenter;
            this.checkBoxLiveDisplay.UseVisualStyleBackColor = true;
            this.checkBoxLiveDisplay.CheckedChanged += new EventHandler(this.checkBoxLiveDisplay_CheckedChanged);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ColorDepth = ColorDepth.Depth24Bit;
            this.imageListButtons.ImageSize = new Size(16, 16);
            this.imageListButtons.TransparentColor = Color.Transparent;
            // 
            // panelOptimizeFocus
            // 
            this.panelOptimizeFocus.Controls.Add(this.buttonXPOptimizeFocus);
            this.panelOptimizeFocus.Dock = DockStyle.Top;
            this.panelOptimizeFocus.Location = new Point(0, 0);
            this.panelOptimizeFocus.Name = "panelOptimizeFocus";
            this.panelOptimizeFocus.Size = new Size(745, 32);
            this.panelOptimizeFocus.TabIndex = 1;
            // 
            // buttonXPOptimizeFocus
            // 
            this.buttonXPOptimizeFocus.Anchor = AnchorStyles.Top;
            this.buttonXPOptimizeFocus.BackColor = Color.FromArgb(0, 236, 233, 216);
            this.buttonXPOptimizeFocus.Location = new Point(305, 4);
            this.buttonXPOptimizeFocus.Name = "buttonXPOptimizeFocus";
            this.buttonXPOptimizeFocus.Size = new Size(135, 24);
            this.buttonXPOptimizeFocus.TabIndex = 41;
            this.buttonXPOptimizeFocus.Text = "Optimize Focus";
            this.buttonXPOptimizeFocus.UseVisualStyleBackColor = true;
            this.buttonXPOptimizeFocus.Click += new EventHandler(this.buttonXPOptimizeFocus_Click);
            // 
            // FocusSettingsDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "FocusSettingsDialog";
            this.Size = new Size(745, 701);
            this.VisibleChanged += new EventHandler(this.FocusSettingsDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelViewer.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.panelWarning.ResumeLayout(false);
            this.panelWarning.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.panelTabs.ResumeLayout(false);
            this.tabControlFocus.ResumeLayout(false);
            this.tabPageMainSetup.ResumeLayout(false);
            this.tabPageSetup1.ResumeLayout(false);
            this.tabPageSetup2.ResumeLayout(false);
            this.tabPageSetup3.ResumeLayout(false);
            this.tabPageManualFocus.ResumeLayout(false);
            this.tabPageAutoFocus.ResumeLayout(false);
            this.panelOptimizeFocus.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
