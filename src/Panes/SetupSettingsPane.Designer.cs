namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    public class SetupSettingsPane : PaneBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupSettingsPane));
            this.panelViewer = new System.Windows.Forms.Panel();
            this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
            this.tabControlSetups = new System.Windows.Forms.TabControl();
            this.tabPageMainSetup = new System.Windows.Forms.TabPage();
            this.setupContainerControlMain = new Cognex.GalnoRia.DataMan.UI.Panes.SetupControlContainer();
            this.tabPageSetup1 = new System.Windows.Forms.TabPage();
            this.setupContainerControl1 = new Cognex.GalnoRia.DataMan.UI.Panes.SetupControlContainer();
            this.tabPageSetup2 = new System.Windows.Forms.TabPage();
            this.setupContainerControl2 = new Cognex.GalnoRia.DataMan.UI.Panes.SetupControlContainer();
            this.tabPageSetup3 = new System.Windows.Forms.TabPage();
            this.setupContainerControl3 = new Cognex.GalnoRia.DataMan.UI.Panes.SetupControlContainer();
            this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
            this.timerSlowLiveStream = new System.Windows.Forms.Timer(this.components);
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelMid = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.groupBoxImagerSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxAimerEnabled = new System.Windows.Forms.CheckBox();
            this.comboBoxTriggerType = new System.Windows.Forms.ComboBox();
            this.labelTriggerType = new System.Windows.Forms.Label();
            this.groupBoxImageDisplay = new System.Windows.Forms.GroupBox();
            this.checkBoxLiveDisplay = new System.Windows.Forms.CheckBox();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.panelWarning = new System.Windows.Forms.Panel();
            this.panelWarningImageAndLabel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxUlLimited = new System.Windows.Forms.PictureBox();
            this.labelUlLimited = new System.Windows.Forms.Label();
            this.timerFastLiveStream = new System.Windows.Forms.Timer(this.components);
            this.panelViewer.SuspendLayout();
            this.tabControlSetups.SuspendLayout();
            this.tabPageMainSetup.SuspendLayout();
            this.tabPageSetup1.SuspendLayout();
            this.tabPageSetup2.SuspendLayout();
            this.tabPageSetup3.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.panelMid.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.groupBoxImagerSettings.SuspendLayout();
            this.groupBoxImageDisplay.SuspendLayout();
            this.panelWarning.SuspendLayout();
            this.panelWarningImageAndLabel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUlLimited)).BeginInit();
            this.SuspendLayout();
            // 
            // panelViewer
            // 
            this.panelViewer.Controls.Add(this.viewer);
            this.panelViewer.Location = new System.Drawing.Point(29, 16);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(168, 120);
            this.panelViewer.TabIndex = 1;
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.EnableOverlayButton = true;
            this.viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.Fill;
            this.viewer.Location = new System.Drawing.Point(0, -2);
            this.viewer.Manager = null;
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(168, 120);
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;
            this.viewer.TabIndex = 0;
            // 
            // tabControlSetups
            // 
            this.tabControlSetups.Controls.Add(this.tabPageMainSetup);
            this.tabControlSetups.Controls.Add(this.tabPageSetup1);
            this.tabControlSetups.Controls.Add(this.tabPageSetup2);
            this.tabControlSetups.Controls.Add(this.tabPageSetup3);
            this.tabControlSetups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSetups.ImageList = this.imageListEnabled;
            this.tabControlSetups.ItemSize = new System.Drawing.Size(85, 19);
            this.tabControlSetups.Location = new System.Drawing.Point(0, 0);
            this.tabControlSetups.MinimumSize = new System.Drawing.Size(344, 352);
            this.tabControlSetups.Name = "tabControlSetups";
            this.tabControlSetups.SelectedIndex = 0;
            this.tabControlSetups.Size = new System.Drawing.Size(464, 383);
            this.tabControlSetups.TabIndex = 4;
            // 
            // tabPageMainSetup
            // 
            this.tabPageMainSetup.Controls.Add(this.setupContainerControlMain);
            this.tabPageMainSetup.Location = new System.Drawing.Point(4, 23);
            this.tabPageMainSetup.Name = "tabPageMainSetup";
            this.tabPageMainSetup.Size = new System.Drawing.Size(456, 356);
            this.tabPageMainSetup.TabIndex = 0;
            // 
            // setupContainerControlMain
            // 
            this.setupContainerControlMain.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControlMain.Name = "setupContainerControlMain";
            this.setupContainerControlMain.Size = new System.Drawing.Size(400, 295);
            this.setupContainerControlMain.TabIndex = 0;
            // 
            // tabPageSetup1
            // 
            this.tabPageSetup1.Controls.Add(this.setupContainerControl1);
            this.tabPageSetup1.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup1.Name = "tabPageSetup1";
            this.tabPageSetup1.Size = new System.Drawing.Size(456, 356);
            this.tabPageSetup1.TabIndex = 1;
            // 
            // setupContainerControl1
            // 
            this.setupContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControl1.Name = "setupContainerControl1";
            this.setupContainerControl1.Size = new System.Drawing.Size(400, 295);
            this.setupContainerControl1.TabIndex = 0;
            // 
            // tabPageSetup2
            // 
            this.tabPageSetup2.Controls.Add(this.setupContainerControl2);
            this.tabPageSetup2.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup2.Name = "tabPageSetup2";
            this.tabPageSetup2.Size = new System.Drawing.Size(456, 356);
            this.tabPageSetup2.TabIndex = 2;
            // 
            // setupContainerControl2
            // 
            this.setupContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControl2.Name = "setupContainerControl2";
            this.setupContainerControl2.Size = new System.Drawing.Size(400, 295);
            this.setupContainerControl2.TabIndex = 0;
            // 
            // tabPageSetup3
            // 
            this.tabPageSetup3.Controls.Add(this.setupContainerControl3);
            this.tabPageSetup3.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup3.Name = "tabPageSetup3";
            this.tabPageSetup3.Size = new System.Drawing.Size(456, 356);
            this.tabPageSetup3.TabIndex = 3;
            // 
            // setupContainerControl3
            // 
            this.setupContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.setupContainerControl3.Name = "setupContainerControl3";
            this.setupContainerControl3.Size = new System.Drawing.Size(400, 295);
            this.setupContainerControl3.TabIndex = 0;
            // 
            // imageListEnabled
            // 
            this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
            this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEnabled.Images.SetKeyName(0, "Tab Check.png");
            this.imageListEnabled.Images.SetKeyName(1, "Tab X.png");
            // 
            // timerSlowLiveStream
            // 
            this.timerSlowLiveStream.Interval = 1000;
            this.timerSlowLiveStream.Tick += new System.EventHandler(this.timerSlowLiveStream_Tick);
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelMid);
            this.panelBack.Controls.Add(this.panelTop);
            this.panelBack.Controls.Add(this.panelWarning);
            this.panelBack.Location = new System.Drawing.Point(0, 40);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 576);
            this.panelBack.TabIndex = 5;
            this.panelBack.VisibleChanged += new System.EventHandler(this.panelSetupChoice_VisibleChanged);
            // 
            // panelMid
            // 
            this.panelMid.Controls.Add(this.tabControlSetups);
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMid.Location = new System.Drawing.Point(0, 200);
            this.panelMid.Name = "panelMid";
            this.panelMid.Size = new System.Drawing.Size(464, 383);
            this.panelMid.TabIndex = 6;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.groupBoxImagerSettings);
            this.panelTop.Controls.Add(this.groupBoxImageDisplay);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 32);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(464, 168);
            this.panelTop.TabIndex = 5;
            // 
            // groupBoxImagerSettings
            // 
            this.groupBoxImagerSettings.Controls.Add(this.checkBoxAimerEnabled);
            this.groupBoxImagerSettings.Controls.Add(this.comboBoxTriggerType);
            this.groupBoxImagerSettings.Controls.Add(this.labelTriggerType);
            this.groupBoxImagerSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxImagerSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxImagerSettings.Name = "groupBoxImagerSettings";
            this.groupBoxImagerSettings.Size = new System.Drawing.Size(228, 162);
            this.groupBoxImagerSettings.TabIndex = 4;
            this.groupBoxImagerSettings.TabStop = false;
            this.groupBoxImagerSettings.Text = "Imager Settings";
            // 
            // checkBoxAimerEnabled
            // 
            this.checkBoxAimerEnabled.AutoSize = true;
            this.checkBoxAimerEnabled.Location = new System.Drawing.Point(6, 62);
            this.checkBoxAimerEnabled.Name = "checkBoxAimerEnabled";
            this.checkBoxAimerEnabled.Size = new System.Drawing.Size(93, 17);
            this.checkBoxAimerEnabled.TabIndex = 78;
            this.checkBoxAimerEnabled.Text = "Aimer enabled";
            this.checkBoxAimerEnabled.UseVisualStyleBackColor = true;
            this.checkBoxAimerEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAimerEnabled_CheckedChanged);
            // 
            // comboBoxTriggerType
            // 
            this.comboBoxTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerType.Location = new System.Drawing.Point(6, 35);
            this.comboBoxTriggerType.Name = "comboBoxTriggerType";
            this.comboBoxTriggerType.Size = new System.Drawing.Size(175, 21);
            this.comboBoxTriggerType.TabIndex = 3;
            this.comboBoxTriggerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerType_SelectedIndexChanged);
            // 
            // labelTriggerType
            // 
            this.labelTriggerType.Location = new System.Drawing.Point(6, 19);
            this.labelTriggerType.Name = "labelTriggerType";
            this.labelTriggerType.Size = new System.Drawing.Size(175, 16);
            this.labelTriggerType.TabIndex = 2;
            this.labelTriggerType.Text = "label1";
            this.labelTriggerType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupBoxImageDisplay
            // 
            this.groupBoxImageDisplay.Controls.Add(this.checkBoxLiveDisplay);
            this.groupBoxImageDisplay.Controls.Add(this.panelViewer);
            this.groupBoxImageDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxImageDisplay.Location = new System.Drawing.Point(231, 0);
            this.groupBoxImageDisplay.Name = "groupBoxImageDisplay";
            this.groupBoxImageDisplay.Size = new System.Drawing.Size(228, 162);
            this.groupBoxImageDisplay.TabIndex = 3;
            this.groupBoxImageDisplay.TabStop = false;
            this.groupBoxImageDisplay.Text = "Image Display";
            // 
            // checkBoxLiveDisplay
            // 
            this.checkBoxLiveDisplay.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxLiveDisplay.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxLiveDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxLiveDisplay.ImageList = this.imageListButtons;
            this.checkBoxLiveDisplay.Location = new System.Drawing.Point(49, 135);
            this.checkBoxLiveDisplay.Name = "checkBoxLiveDisplay";
            this.checkBoxLiveDisplay.Size = new System.Drawing.Size(130, 26);
            this.checkBoxLiveDisplay.TabIndex = 2;
            this.checkBoxLiveDisplay.Text = "Live Display En";
            this.checkBoxLiveDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLiveDisplay.UseVisualStyleBackColor = true;
            this.checkBoxLiveDisplay.CheckedChanged += new System.EventHandler(this.checkBoxLiveDisplay_CheckedChanged);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListButtons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelWarning
            // 
            this.panelWarning.AutoSize = true;
            this.panelWarning.Controls.Add(this.panelWarningImageAndLabel);
            this.panelWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWarning.Location = new System.Drawing.Point(0, 0);
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Size = new System.Drawing.Size(464, 32);
            this.panelWarning.TabIndex = 7;
            // 
            // panelWarningImageAndLabel
            // 
            this.panelWarningImageAndLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWarningImageAndLabel.AutoSize = true;
            this.panelWarningImageAndLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelWarningImageAndLabel.Controls.Add(this.tableLayoutPanel1);
            this.panelWarningImageAndLabel.Location = new System.Drawing.Point(174, 3);
            this.panelWarningImageAndLabel.Name = "panelWarningImageAndLabel";
            this.panelWarningImageAndLabel.Size = new System.Drawing.Size(78, 26);
            this.panelWarningImageAndLabel.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxUlLimited, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelUlLimited, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(78, 26);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pictureBoxUlLimited
            // 
            this.pictureBoxUlLimited.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxUlLimited.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUlLimited.Image")));
            this.pictureBoxUlLimited.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxUlLimited.Name = "pictureBoxUlLimited";
            this.pictureBoxUlLimited.Size = new System.Drawing.Size(16, 20);
            this.pictureBoxUlLimited.TabIndex = 35;
            this.pictureBoxUlLimited.TabStop = false;
            // 
            // labelUlLimited
            // 
            this.labelUlLimited.AutoSize = true;
            this.labelUlLimited.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelUlLimited.Location = new System.Drawing.Point(25, 0);
            this.labelUlLimited.Name = "labelUlLimited";
            this.labelUlLimited.Size = new System.Drawing.Size(50, 26);
            this.labelUlLimited.TabIndex = 36;
            this.labelUlLimited.Text = "UlLimited";
            this.labelUlLimited.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerFastLiveStream
            // 
            this.timerFastLiveStream.Interval = 20;
            this.timerFastLiveStream.Tick += new System.EventHandler(this.timerFastLiveStream_Tick);
            // 
            // SetupSettingsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "SetupSettingsPane";
            this.Size = new System.Drawing.Size(469, 620);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelViewer.ResumeLayout(false);
            this.tabControlSetups.ResumeLayout(false);
            this.tabPageMainSetup.ResumeLayout(false);
            this.tabPageSetup1.ResumeLayout(false);
            this.tabPageSetup2.ResumeLayout(false);
            this.tabPageSetup3.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.panelMid.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.groupBoxImagerSettings.ResumeLayout(false);
            this.groupBoxImagerSettings.PerformLayout();
            this.groupBoxImageDisplay.ResumeLayout(false);
            this.panelWarning.ResumeLayout(false);
            this.panelWarning.PerformLayout();
            this.panelWarningImageAndLabel.ResumeLayout(false);
            this.panelWarningImageAndLabel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUlLimited)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        //parameter id's
        private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";
        private string liveDisplayEnabledPathId = "/Communication/Interfaces/Input/Live image display";
        private string focusFeedbackPathId = "/Decoder/Focus feedback";
        private string disableIllumReducPathId = "/Power Management/Illumination reduction for host powered USB/Disable illumination reduction";
        private string illumReducActivePathId = "/Power Management/Illumination reduction for host powered USB/Illumination reduction active";
        private string targetAimerPathId = "/Camera/Target aimer";

        private SetupControlContainer[] setupControls = new SetupControlContainer[4];
        private TabPage[] tabpagesList = new TabPage[4];
        private Dictionary<SetupTree, TabPage> setupToTabPage = new Dictionary<SetupTree, TabPage>(4);  //maps setup tree nodes to TabPages
        private Dictionary<SetupControlContainer, TabPage> containerToTabPage = new Dictionary<SetupControlContainer, TabPage>(4);

        public SetupSettingsPane(IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            InitializeComponent();
            setupControls[0] = this.setupContainerControlMain;
            setupControls[1] = this.setupContainerControl1;
            setupControls[2] = this.setupContainerControl2;
            setupControls[3] = this.setupContainerControl3;

            tabpagesList[0] = this.tabPageMainSetup;
            tabpagesList[1] = this.tabPageSetup1;
            tabpagesList[2] = this.tabPageSetup2;
            tabpagesList[3] = this.tabPageSetup3;

            Text = TitleText = UIResources.GetString("SetupPaneName");
            Name = UIResources.GetString("SetupPaneNameEnglish");

            PaneDialogBase dialog;

            Dialogs = new Dictionary<string, PaneDialogBase>();
            DialogNamesOrdered = new List<string>();

            cameraControlDialog = new CameraControlDialog();
            cameraControlDialog.tabControlCameraControlChanged += new System.EventHandler(cameraControlDialog_tabControlCameraControlChanged);

            dialog = (PaneDialogBase)cameraControlDialog;
            Dialogs.Add(dialog.Text, dialog);
            DialogNamesOrdered.Add(dialog.Text);

            roiDialog = new ROIDialog();
            roiDialog.tabControlROIChanged += new System.EventHandler(roiDialog_tabControlROIChanged);
                
            dialog = (PaneDialogBase)roiDialog;
            Dialogs.Add(dialog.Text, dialog);
            DialogNamesOrdered.Add(dialog.Text);

            focusSettingsDialog = new FocusSettingsDialog();
            focusSettingsDialog.tabControlFocusSweepChanged += new System.EventHandler(focusSettingsDialog_tabControlFocusSweepChanged);

            dialog = (PaneDialogBase)focusSettingsDialog;
            Dialogs.Add(dialog.Text, dialog);
            DialogNamesOrdered.Add(dialog.Text);

            mPaneDialogs = new PaneDialogBase[]
            {
                cameraControlDialog,
                roiDialog,
                focusSettingsDialog
            };

            this.tabControlSetups.SelectedIndexChanged += new EventHandler(tabControlSetups_SelectedIndexChanged);
            this.tabControlSetups.SizeMode = TabSizeMode.Fixed;
            this.tabControlSetups.ShowToolTips = true;

            //Display pic on live display checkbox
            System.Drawing.Icon displayPic = ImageListUtils.IconFromResource("Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.Monitor.ico");
            ImageListUtils.AddIconImageToImageList(this.imageListButtons, displayPic);
            this.checkBoxLiveDisplay.ImageIndex = 0;
        }

        public override void SetLanguage()
        {
            Text = TitleText = UIResources.GetString("SetupPaneName");

            this.labelTriggerType.Text = UIResources.GetString("lblTriggerType");
            this.checkBoxLiveDisplay.Text = UIResources.GetString("cbLiveDisplayEnabled");
            labelUlLimited.Text = UIResources.GetString("lblUltraLightLimited");

            InitDialogs(mPaneDialogs, mManager, true);

            this.groupBoxImageDisplay.Text = UIResources.GetString("gbImageDisplay");
            
            this.checkBoxAimerEnabled.Text = UIResources.GetString("cbAimerEnabled");

            //init enums
            if (triggerTypeParameter != null)
                PaneUtils.InitEnumerationCombo(comboBoxTriggerType, triggerTypeParameter);

            //setup names
            if (mManager != null && mManager.SetupContainer != null)
            {
                foreach (SetupTree currSetup in mManager.SetupContainer.AllPublicSetups)
                {
                    if (currSetup != null)
                        Setup_NameChanged(currSetup, EventArgs.Empty);
                }
            }

            this.setupContainerControlMain.SetLanguage();
            this.setupContainerControl1.SetLanguage();
            this.setupContainerControl2.SetLanguage();
            this.setupContainerControl3.SetLanguage();

            UpdateWarningLabelState(true);
            viewer.SetLanguage();
        }

        private void DoLiveStreamFrame(int src)
        {
            if (mManager == null)
                return;

            bool liveDisplayEnabled = liveDisplayEnabledParameter != null && liveDisplayEnabledParameter.Value;
            bool focusFeedback = focusFeedbackParameter != null && focusFeedbackParameter.Value;

            //Only stream one or the other, not both
            if (!focusFeedback)
            {
                if (Visible || liveDisplayEnabled)
                {
                    ManagerBase.LiveStreamFrameWorker worker = mManager.GetLiveStreamFrameWorker(false, false);
                    worker.StartWorker();
                    timerSlowLiveStream.Start();
                }
            }
        }

        private void panelSetupChoice_VisibleChanged(object sender, EventArgs e)
        {
            DoLiveStreamFrame(1);
        }

        //This callback occurs on the UI Thread
        private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
        {
            if (!this.IsDisposed)
            {
                timerSlowLiveStream.Stop();
                timerFastLiveStream.Stop();
                if (e.LiveStreamFrame != null)
                {
                    viewer.Snapshot = e.LiveStreamFrame;
                    if ((liveDisplayEnabledParameter != null) && (liveDisplayEnabledParameter.Value))
                        timerFastLiveStream.Start();
                    else
                        timerSlowLiveStream.Start();
                }
                else //empty snapshot, reschedule live stream attempt
                {
                    // Timer less images for S, MS, and MX imagers
                    if (liveDisplayEnabledParameter != null && liveDisplayEnabledParameter.Value
                        && mManager.IsDeviceIDOneOf(DeviceID.ES1Imager, DeviceID.ES1ImagerAF, DeviceID.MethenyImager, DeviceID.MethenyImagerAF, 
                                                        DeviceID.DAWSON_Imager, DeviceID.DAWSON_ImagerAF, DeviceID.ES1_MultisetCustom))
                        timerFastLiveStream.Start();
                    else
                        timerSlowLiveStream.Start();
                }
            }
        }

        //Runs on the UI thread
        public override void Reset()
        {
            timerFastLiveStream.Stop();
            viewer.Snapshot = null;
        }

        private void timerSlowLiveStream_Tick(object sender, System.EventArgs e)
        {
            DoLiveStreamFrame(2);
        }
        #region init/uninit
        private void Init()
        {
            //try to setup a new frame with a live upate from the imager
            viewer.Manager = mManager;

            //Populate table view

            ClearTableViewNodes();

            AddTableViewNode(new TableViewHeaderNode(this, 0));

            InitDialogs(mPaneDialogs, mManager, false);

            // Make imager settings visible for X, S, MS and MX.
            if (mManager.IsDeviceIDOneOf(DeviceID.MethenyImagerAF, DeviceID.DAWSON_Imager, DeviceID.DAWSON_ImagerAF, DeviceID.ES1_MultisetCustom))
                groupBoxImagerSettings.Visible = true;
            else
                groupBoxImagerSettings.Visible = false;

            //Trigger type:
            triggerTypeParameter = (EnumerationParameter)mManager.CurrentParameter(triggerTypePathId);
            if (triggerTypeParameter != null)
            {
                mContentParameters.Add(triggerTypeParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelTriggerType, triggerTypeParameter));

                labelTriggerType.Visible = true;
                comboBoxTriggerType.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxTriggerType, triggerTypeParameter);
                triggerTypeParameter.ValueChanged += triggerTypeParameter_ValueChanged;
            }
            else
            {
                labelTriggerType.Visible = false;
                comboBoxTriggerType.Visible = false;
            }

            //Live display enabled:
            liveDisplayEnabledParameter = (BooleanParameter)mManager.CurrentParameter(liveDisplayEnabledPathId);
            if (liveDisplayEnabledParameter != null)
            {
                // Supported on X, S, MS and MX
                if (mManager.IsDeviceIDOneOf(DeviceID.MethenyImagerAF, DeviceID.DAWSON_Imager, DeviceID.DAWSON_ImagerAF, DeviceID.ES1_MultisetCustom))
                {
                    mContentParameters.Add(liveDisplayEnabledParameter);
                    checkBoxLiveDisplay.Visible = true;
                    checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;
                    liveDisplayEnabledParameter.ValueChanged += liveDisplayEnabledParameter_ValueChanged;
                }
                else
                {
                    mContentParameters.Add(liveDisplayEnabledParameter);
                    // Device doesn't support image streaming
                    checkBoxLiveDisplay.Visible = false;
                }
            }
            else
            {
                checkBoxLiveDisplay.Visible = false;
            }
            mManager.LiveStreamFrameArrived += new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);

            //focus feedback
            focusFeedbackParameter = (BooleanParameter)mManager.CurrentParameter(focusFeedbackPathId);

            labelUlLimited.Text = UIResources.GetString("lblUltraLightLimited");
            illumReducActiveParameter = (BooleanParameter)mManager.CurrentParameter(illumReducActivePathId);
            if (illumReducActiveParameter != null)
            {
                mContentParameters.Add(illumReducActiveParameter);
                illumReducActiveParameter.ValueChanged += illumReducActiveParameter_ValueChanged;
            }
            else
            {
                panelWarning.Visible = false;
            }

            disableIllumReducParameter = (BooleanParameter)mManager.CurrentParameter(disableIllumReducPathId);
            if (disableIllumReducParameter != null)
            {
                mContentParameters.Add(disableIllumReducParameter);
                UpdateWarningLabelState();
                disableIllumReducParameter.ValueChanged += disableIllumReducParameter_ValueChanged;
            }
            else
            {
                panelWarning.Visible = false;
            }

            // Target aimer is supports on X, S, MS and MX
            targetAimerParameter = mManager.IsDeviceIDOneOf(DeviceID.ES1Imager, DeviceID.ES1ImagerAF, DeviceID.MethenyImager, 
                DeviceID.MethenyImagerAF, DeviceID.DAWSON_Imager, DeviceID.DAWSON_ImagerAF, DeviceID.ES1_MultisetCustom)
                ? (EnumerationParameter)mManager.CurrentParameter(targetAimerPathId) : null;
            if (targetAimerParameter != null)
            {
                mContentParameters.Add(targetAimerParameter);
                AddTableViewNode(new TableViewEnumerationNode(checkBoxAimerEnabled, targetAimerParameter, DeviceUtils.GetPublicAimerStates(mManager.DeviceDetails)));
                checkBoxAimerEnabled.Visible = true;
                checkBoxAimerEnabled.Checked = DeviceUtils.GetAimerEnabledState(targetAimerParameter);
                targetAimerParameter.ValueChanged += new ParameterValueChangedHandler(targetAimerParameter_ValueChanged);
            }
            else
            {
                checkBoxAimerEnabled.Visible = false;
            }

            setupToTabPage.Clear();
            containerToTabPage.Clear();
            List<SetupTree> setupTrees = new List<SetupTree>(4);
            setupTrees.Add(mManager.SetupContainer.MainSetup);
            setupTrees.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());

            this.tabControlSetups.Controls.Clear();

            for (int i = 0; i < setupTrees.Count && i < 4; ++i)
            {
                TabPage currTabPage = tabpagesList[i];
                tabControlSetups.Controls.Add(currTabPage);

                // Add mapping from the setup control container to the tab page.
                SetupControlContainer setupControl = setupControls[i];
                containerToTabPage.Add(setupControl, currTabPage);

                setupControl.SetupEnabledChanged += new SetupControlContainer.EnabledChangedEventHandler(currentSetupControl_EnabledChanged);

                SetupTree setupTreeInner = null;
                if (i < setupTrees.Count)
                    setupTreeInner = setupTrees[i];
                setupToTabPage.Add(setupTreeInner, currTabPage);
                currTabPage.ToolTipText = setupTreeInner.NameTranslated;
                
                setupControl.Init(setupTreeInner, mManager);
                setupTreeInner.NameTranslatedChanged += new EventHandler(Setup_NameChanged);
            }

            // Default to showing the Main Setup tab
            tabControlSetups.SelectedIndex = 0;

            // Get size for tabs as 1/4 of the panel width excluding border
            int tabWidth = (int)((Width - 8) / 4f);
            if (tabWidth >= 0)
                tabControlSetups.ItemSize = new Size(tabWidth, tabControlSetups.ItemSize.Height);

            SubscribeDependentParams();
        }

        public void ResetTabControlIndex()
        {
            tabControlSetups.SelectedIndex = 0;
        }

        private void UnInit()
        {
            //remove references to our frame
            viewer.Manager = null;

            for (int i = 0; i < tabpagesList.Length; ++i)
            {
                TabPage currTabPage = tabpagesList[i];

                SetupControlContainer setupControl = setupControls[i];

                setupControl.SetupEnabledChanged -= new SetupControlContainer.EnabledChangedEventHandler(currentSetupControl_EnabledChanged);
                setupControl.UnInit(null, mManager);
            }

            if (mManager != null)
            {
                mManager.LiveStreamFrameArrived -= mManager_LiveStreamFrameArrived;
                if (mManager.SetupContainer != null && mManager.SetupContainer.AdditionalSetups != null)
                {
                    List<SetupTree> setupTrees = new List<SetupTree>(4);
                    setupTrees.Add(mManager.SetupContainer.MainSetup);
                    setupTrees.AddRange(mManager.SetupContainer.AdditionalSetups.ToArray());
                    for (int i = 0; i < setupTrees.Count; ++i)
                    {
                        SetupTree setupTreeInner = null;
                        if (i < setupTrees.Count)
                            setupTreeInner = setupTrees[i];
                        setupTreeInner.NameTranslatedChanged -= new EventHandler(Setup_NameChanged);
                    }
                }
            }

            if (triggerTypeParameter != null)
                triggerTypeParameter.ValueChanged -= triggerTypeParameter_ValueChanged;

            if (liveDisplayEnabledParameter != null)
                liveDisplayEnabledParameter.ValueChanged -= liveDisplayEnabledParameter_ValueChanged;

            if (illumReducActiveParameter != null)
                illumReducActiveParameter.ValueChanged -= illumReducActiveParameter_ValueChanged;

            if (disableIllumReducParameter != null)
                disableIllumReducParameter.ValueChanged -= disableIllumReducParameter_ValueChanged;

            if (targetAimerParameter != null)
                targetAimerParameter.ValueChanged -= targetAimerParameter_ValueChanged;

            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneBase();
        }

        private void Setup_NameChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
                return;
            SetupTree setupTree = sender as SetupTree;

            TabPage page;
            // Make sure that this is a setup tree we're concerned about because
            // we could potentially receive setup name changed events for setup
            // trees we don't display.
            if (!setupToTabPage.ContainsKey(setupTree))
                return;

            page = setupToTabPage[setupTree];

            if (page == null)
                return;

            page.ToolTipText = setupTree.NameTranslated;

            Graphics graphics;
            int tabWidth = tabControlSetups.Width;
            SizeF size;
            int sizeLessWidth;
            const int EmpiricalWidthGap = 20; 

            int tabNumber;

            if (setupTree != null)
            {
                // Measured without the page's handle: made before its tab control's (Init runs before the
                // pane is shown), Mono keeps that handle in a hidden window and the page is never drawn.
                using (graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    tabNumber = setupTree.IsMainSetup ? 0 : setupTree.Id;
                    String tabName;

                    if (setupTree.NameTranslated != null)
                        tabName = setupTree.NameTranslated;
                    else
                    {
                        // Use generic name if setup tree does not
                        // have a name.
                        tabName = setupTree.IsMainSetup
                            ? UIResources.GetString("MainSetupName")
                            : String.Format(UIResources.GetString("DefaultSetupName"), tabNumber);
                    }

                    // Prepend tab number to setup name.
                    tabName = (tabNumber + 1).ToString() + ": " + tabName;

                    size = graphics.MeasureString("W" + tabName, page.Font);

                    sizeLessWidth = (int)((tabWidth - 4) / 4f) - EmpiricalWidthGap;

                    if (size.Width >= sizeLessWidth)
                    {
                        // Be sure we leave space for the ellipsis characters (...)
                        while (graphics.MeasureString("W" + tabName + "...", page.Font).Width >= sizeLessWidth)
                        {
                            // Truncate the name when it gets too long to show fully in the tab
                            tabName = tabName.Substring(0, (tabName.Length - 1));

                            // Check just in case, to eleminate the posibility of an infinite
                            // loop, this better be working, 
                            if (tabName.Length == 0)
                                break;
                        }

                        // Add ellipsis characters to the end of the name
                        tabName += "...";
                    }
                    page.Text = tabName;
                }
                tabControlSetups.PerformLayout();
            }
        }
        #endregion
        #region properties
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                        Init();
                }
                else if (mManager != null)
                {
                    UnInit();
                    mManager = null;
                }
            }
        }

        [Browsable(true)]
        [Category("Layout")]
        [Description("This is the dockstyle that the pane was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("This is the set of tab pages displayed on this pane")]
        public override TabPage CurrentTabPage
        {
            get { return (tabControlSetups.SelectedTab); }
        }

        [Description("This indicates if the pane supports live display")]
        public override bool SupportsLiveDisplay
        {
            get { return (true); }
        }
        #endregion

        //two-way syncing of current tab page with cameraControlDialog
        private void cameraControlDialog_tabControlCameraControlChanged(object sender, System.EventArgs e)
        {
            if (cameraControlDialog.CurrentTabPage == null)
                return;

            string currTabPageName = cameraControlDialog.CurrentTabPage.Name;
            if (tabControlSetups.SelectedTab.Name != currTabPageName)
                tabControlSetups.SelectTab(currTabPageName);
        }

        // Only transmit parameters for visible setups controls
        private void tabControlSetups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlSetups.TabCount > 0)
            {
                if (lastVisibleControl == 0)
                    setupContainerControlMain.EnsureTransmittingSetupName();
                else if (lastVisibleControl == 1)
                    setupContainerControl1.EnsureTransmittingSetupName();
                else if (lastVisibleControl == 2)
                    setupContainerControl2.EnsureTransmittingSetupName();
                else if (lastVisibleControl == 3)
                    setupContainerControl3.EnsureTransmittingSetupName();

                string CurrTabPageName = tabControlSetups.SelectedTab.Name;
                this.cameraControlDialog.SetCurrentTabPageByName(CurrTabPageName);
                this.roiDialog.SetCurrentTabPageByName(CurrTabPageName);
                this.focusSettingsDialog.SetCurrentTabPageByName(CurrTabPageName);
                lastVisibleControl = tabControlSetups.SelectedIndex;
            }
        }

        private void roiDialog_tabControlROIChanged(object sender, System.EventArgs e)
        {
            if (roiDialog.CurrentTabPage == null)
                return;

            string currTabPageName = roiDialog.CurrentTabPage.Name;
            if (tabControlSetups.SelectedTab.Name != currTabPageName)
                tabControlSetups.SelectTab(currTabPageName);
        }

        private void focusSettingsDialog_tabControlFocusSweepChanged(object sender, System.EventArgs e)
        {
            string currTabPageName = focusSettingsDialog.CurrentTabPage.Name;

            if (tabControlSetups.SelectedTab.Name != currTabPageName)
                tabControlSetups.SelectTab(currTabPageName);
        }

        private void currentSetupControl_EnabledChanged(object sender, SetupControlContainer.EnabledChangedEventArgs e)
        {
            string cameraControlDialogName = UIResources.GetString("CameraControlDialogName");
            string roiDialogName = UIResources.GetString("ROIDialogName");

            string focusSettingsDialogName = UIResources.GetString("dnFocusSettingsDialogName");

            SetupControlContainer setupControl = sender as SetupControlContainer;

            if (!e.Enabled)
            {
                containerToTabPage[setupControl].ImageIndex = 1;
                int controlId = setupControl.Id;
                if (controlId >= 0)
                {
                    if (Dialogs.ContainsKey(cameraControlDialogName))
                        ((CameraControlDialog)Dialogs[cameraControlDialogName]).SetEnabled(controlId, 1);

                    if (Dialogs.ContainsKey(roiDialogName))
                        ((ROIDialog)Dialogs[roiDialogName]).SetEnabled(controlId, 1);

                    if (Dialogs.ContainsKey(focusSettingsDialogName))
                        ((FocusSettingsDialog)Dialogs[focusSettingsDialogName]).SetEnabled(controlId, 1);
                }
            }
            else
            {
                containerToTabPage[setupControl].ImageIndex = 0;
                int controlId = setupControl.Id;
                if (controlId >= 0)
                {
                    if (Dialogs.ContainsKey(cameraControlDialogName))
                        ((CameraControlDialog)Dialogs[cameraControlDialogName]).SetEnabled(controlId, 0);

                    if (Dialogs.ContainsKey(roiDialogName))
                        ((ROIDialog)Dialogs[roiDialogName]).SetEnabled(controlId, 0);

                    if (Dialogs.ContainsKey(focusSettingsDialogName))
                        ((FocusSettingsDialog)Dialogs[focusSettingsDialogName]).SetEnabled(controlId, 0);
                }
            }
        }
        #region setting parameter values
        private void comboBoxTriggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            triggerTypeParameter.Value = (int)triggerTypeParameter.ItemLocalizedToVal[comboBoxTriggerType.SelectedItem];
        }

        private void checkBoxLiveDisplay_CheckedChanged(object sender, EventArgs e)
        {
            HandleCheckboxBoundToParam(checkBoxLiveDisplay, liveDisplayEnabledParameter);
        }

        private void checkBoxAimerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            DeviceUtils.SetAimerEnabledState(mManager.DeviceDetails, targetAimerParameter, this.checkBoxAimerEnabled.Checked);
        }
        #endregion
        #region parameter value change events
        private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxTriggerType.SelectedItem = triggerTypeParameter.Val2ItemLocalized[triggerTypeParameter.Value];
        }

        private void liveDisplayEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;

            if (liveDisplayEnabledParameter.Value)
                DoLiveStreamFrame(3);
        }

        private void illumReducActiveParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateWarningLabelState();
        }

        private void disableIllumReducParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateWarningLabelState();
        }

        private void targetAimerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if ("Off" == targetAimerParameter.ValueDescription)
                checkBoxAimerEnabled.Checked = false;
            else
                checkBoxAimerEnabled.Checked = true;
        }
        #endregion

        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;
            if (triggerTypeParameter != null)
            {
                labelTriggerType.Visible = comboBoxTriggerType.Visible = mManager.EvaluateExpression(triggerTypeParameter.Show, triggerTypeParameter);
                labelTriggerType.Enabled = comboBoxTriggerType.Enabled = mManager.EvaluateExpression(triggerTypeParameter.State, triggerTypeParameter);
            }

            if (liveDisplayEnabledParameter != null)
            {
                checkBoxLiveDisplay.Visible = mManager.EvaluateExpression(liveDisplayEnabledParameter.Show, liveDisplayEnabledParameter);
                checkBoxLiveDisplay.Enabled = mManager.EvaluateExpression(liveDisplayEnabledParameter.State, liveDisplayEnabledParameter);
            }

            if (targetAimerParameter != null)
            {
                checkBoxAimerEnabled.Visible = mManager.EvaluateExpression(targetAimerParameter.Show, targetAimerParameter);
                checkBoxAimerEnabled.Enabled = mManager.EvaluateExpression(targetAimerParameter.State, targetAimerParameter);
            }
        }

        #region commands
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!Visible) return;

            setupContainerControlMain.Cut();
            setupContainerControl1.Cut();
            setupContainerControl2.Cut();
            setupContainerControl3.Cut();
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!Visible) return;

            setupContainerControlMain.Copy();
            setupContainerControl1.Copy();
            setupContainerControl2.Copy();
            setupContainerControl3.Copy();
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!Visible) return;

            setupContainerControlMain.Paste();
            setupContainerControl1.Paste();
            setupContainerControl2.Paste();
            setupContainerControl3.Paste();
        }
        #endregion

        private void timerFastLiveStream_Tick(object sender, System.EventArgs e)
        {
            timerFastLiveStream.Stop();
            DoLiveStreamFrame(4);
        }

        private void UpdateWarningLabelState()
        {
            this.UpdateWarningLabelState(false);
        }

        private void UpdateWarningLabelState(bool forced)
        {
            if (illumReducActiveParameter == null || disableIllumReducParameter == null)
                return;

            if (disableIllumReducParameter.Value)
            {
                panelWarning.Visible = false;
            }
            else
            {
                if (forced || (panelWarning.Visible != illumReducActiveParameter.Value))
                {
                    if (illumReducActiveParameter.Value)
                    {
                        panelWarning.Visible = true;
                        panelWarningImageAndLabel.Location = new Point((panelWarningImageAndLabel.Parent.Width - panelWarningImageAndLabel.Width) / 2, panelWarningImageAndLabel.Location.Y);
                    }
                    else
                    {
                        panelWarning.Visible = false;
                    }
                }
            }
        }

        private TabControl tabControlSetups;
        private TabPage tabPageMainSetup;
        private TabPage tabPageSetup1;
        private TabPage tabPageSetup2;
        private TabPage tabPageSetup3;
        private Viewer viewer;
        private SetupControlContainer setupContainerControlMain;
        private SetupControlContainer setupContainerControl1;
        private SetupControlContainer setupContainerControl2;
        private SetupControlContainer setupContainerControl3;
        
        private Panel panelViewer;
        private Panel panelBack;
        private Panel panelTop;
        
        private GroupBox groupBoxImageDisplay;
        
        private System.Windows.Forms.Timer timerSlowLiveStream;

        private ImageList imageListEnabled;
        private Panel panelMid;
        private GroupBox groupBoxImagerSettings;

        private ComboBox comboBoxTriggerType;
        private Label labelTriggerType;
        private CheckBox checkBoxLiveDisplay;
        private EnumerationParameter triggerTypeParameter;
        private BooleanParameter liveDisplayEnabledParameter;
        private BooleanParameter focusFeedbackParameter;
        private BooleanParameter disableIllumReducParameter;
        private BooleanParameter illumReducActiveParameter;
        private EnumerationParameter targetAimerParameter;
        private PictureBox pictureBoxUlLimited;
        private Label labelUlLimited;
        private ImageList imageListButtons;
        private Panel panelWarning;
        
        private CameraControlDialog cameraControlDialog;
        private ROIDialog roiDialog;
        private FocusSettingsDialog focusSettingsDialog;

        private CheckBox checkBoxAimerEnabled;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelWarningImageAndLabel;
        private System.Windows.Forms.Timer timerFastLiveStream;


        private ManagerBase mManager = null;
        private PaneDialogBase[] mPaneDialogs = null;
        private int lastVisibleControl = 0;
    }
}
