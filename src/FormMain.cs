/*
 * Builds the main window: creates its menus, toolbars, docked panes, timers and status strip, lays
 * them out with layout suspended, and wires their events to the form's handlers.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Xsl;
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.UI.Panes;
    using Cognex.GalnoRia.DataMan.UI.Properties;
    using Cognex.GalnoRia.DataMan.UIBase;
    using QWhale.Syntax;
    using TD.SandBar;

	public partial class FormMain : Form, IFileDragDestination
	{
		#region Designer Generated Code

		/// <summary>
		/// Many menu items and buttons start disabled, and several docks and toolbars start hidden,
		/// so this sets only their initial state.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.sandBarManager1 = new TD.SandBar.SandBarManager(this.components);
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.toolBarSetups = new TD.SandBar.ToolBar();
			this.setupSelector = new Cognex.GalnoRia.DataMan.UIBase.Controls.SetupSelector();
			this.setupSelectorPanel = new Cognex.GalnoRia.DataMan.UIBase.Controls.SetupSelectorToolBarItem(this.setupSelector);
			this.toolBarTasks = new TD.SandBar.ToolBar();
			this.imageListTreeViewIcons = new System.Windows.Forms.ImageList(this.components);
			this.toolBarCodeQuality = new TD.SandBar.ToolBar();
			this.buttonItemCodeQualityOff = new TD.SandBar.ButtonItem();
			this.buttonItemCodeQualityOn = new TD.SandBar.ButtonItem();
			this.buttonItemCodeQuality = new TD.SandBar.ButtonItem();
			this.menuBar1 = new TD.SandBar.MenuBar();
			this.menuBarItemFile = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuButtonItemOpenConfig = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemSaveConfig = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemPrintConfigurationCode = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemRestoreDevice = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemBackupDevice = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemPrintDeviceBackupCode = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemExportParameters = new TD.SandBar.MenuButtonItem();
			this.menuButtonItemExportParametersAll = new TD.SandBar.MenuButtonItem();
			this.menuButtonItemExportParametersNonDefaultOnly = new TD.SandBar.MenuButtonItem();
			this.menuButtonItemFileLoadImage = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemSaveImage = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemSaveBurstImages = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemTrainImage = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemOpenScript = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemSaveScript = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemExit = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuBarItemEdit = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuButtonItemCut = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemCopy = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemPaste = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuBarItemView = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuButtonItemViewSecret = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemHelp = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemTasks = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemViewTaskToolBar = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemViewGeneralToolBar = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemViewSetupsToolBar = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemImageWindow = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemRAResults = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemSystemInfo = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuBarItemTasks = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuBarItemSystem = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuButtonItemApply = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemDefaultAll = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemFirmwareUpdate = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemUploadLicenseFile = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemVericodeLicense = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemShowDeviceLog = new TD.SandBar.MenuButtonItem();
			this.menuButtonItemDeleteDeviceLog = new TD.SandBar.MenuButtonItem();
			this.menuBarItemCognex = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuButtonItemSaveDeviceInfo = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemGetAll = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemLoadImage = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemLoadImages = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemDisableGrabber = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemGetAndSaveImage = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemAutosaveCodes = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemAutosaveCodesAll = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemAutosaveCodesGoodRead = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemAutosaveCodesBadRead = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemAutosaveCodesNone = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemTriggerOn = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemTriggerOff = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemImageArea = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemTransmitCommand = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemFeatureKeyWizard = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemNoAliveTimeout = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemGetDebugLog = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemDeleteDebugLog = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemSaveLivestream = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemShowDebugInformation = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemGenNullRef = new TD.SandBar.MenuButtonItem();
			this.menuBarItemLanguage = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuButtonItemEnglish = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemGerman = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemFrench = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemSpanish = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemPortuguese = new TD.SandBar.MenuButtonItem();
			this.menuButtonItemJapanese = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemChinese = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemKorean = new TD.SandBar.MenuButtonItem();
			this.menuBarItemHelp = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuBarItem();
			this.menuButtonItemAbout = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.menuButtonItemConfigureUltraLight = new Cognex.GalnoRia.DataMan.UI.FormMain.SandBarMenuButtonItem();
			this.toolBarGeneral = new TD.SandBar.ToolBar();
			this.buttonItemTrigger = new TD.SandBar.ButtonItem();
			this.buttonItemIn1 = new TD.SandBar.ButtonItem();
			this.buttonItemTune = new TD.SandBar.ButtonItem();
			this.buttonItemTestMode = new TD.SandBar.ButtonItem();
			this.buttonItemViewSecret = new TD.SandBar.ButtonItem();
			this.buttonItemZoomIn = new TD.SandBar.ButtonItem();
			this.buttonItemZoomOut = new TD.SandBar.ButtonItem();
			this.buttonItemFitImage = new TD.SandBar.ButtonItem();
			this.buttonItemPixelToPixelMapping = new TD.SandBar.ButtonItem();
			this.buttonItemImageWindow = new TD.SandBar.ButtonItem();
			this.buttonItemBasic = new TD.SandBar.ButtonItem();
			this.buttonItemAdvanced = new TD.SandBar.ButtonItem();
			this.buttonItemSave = new TD.SandBar.ButtonItem();
			this.containerBar1 = new TD.SandBar.ContainerBar();
			this.rightSandBarDockHelp = new TD.SandBar.ToolBarContainer();
			this.containerBarHelp = new TD.SandBar.ContainerBar();
			this.containerBarClientPanelHelp = new TD.SandBar.ContainerBarClientPanel();
			this.webBrowserHelp = new System.Windows.Forms.WebBrowser();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.containerBarBasicView = new TD.SandBar.ContainerBar();
			this.containerBarClientPanel = new TD.SandBar.ContainerBarClientPanel();
			this.splitContainerTasks = new System.Windows.Forms.SplitContainer();
			this.buttonQuickSetup = new System.Windows.Forms.Button();
			this.panelAdvanced = new System.Windows.Forms.Panel();
			this.treeViewAdvanced = new System.Windows.Forms.TreeView();
			this.imageListTreeViewIconsGr = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.imageListTreeViewIconsGrForProcessMonitor = new System.Windows.Forms.ImageList(this.components);
			this.timerLearnTrigger = new System.Windows.Forms.Timer(this.components);
			this.timerLicenseBitUpload = new System.Windows.Forms.Timer(this.components);
			this.timerUpdateSignalStrength = new System.Windows.Forms.Timer(this.components);
			this.imageListTreeViewIconsGrForLiveMode = new System.Windows.Forms.ImageList(this.components);
			this.rightSandBarDockResults = new TD.SandBar.ToolBarContainer();
			this.containerBarResults = new TD.SandBar.ContainerBar();
			this.containerBarClientPanelResults = new TD.SandBar.ContainerBarClientPanel();
			this.raResultsPane = new Cognex.GalnoRia.DataMan.UI.Panes.RAResultsPane();
			this.panelMain = new System.Windows.Forms.Panel();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelArrival = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelCode = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelTestMode = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelTrain = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelSeparator = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelBattery = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBarBattery = new Cognex.GalnoRia.DataMan.UIBase.Controls.ToolStripCogProgressBar();
			this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBarProgress = new Cognex.GalnoRia.DataMan.UIBase.Controls.ToolStripCogProgressBar();
			this.tabSchemeProvider = new SMcMaster.TabSchemeProvider();
			this.topSandBarDock.SuspendLayout();
			this.toolBarSetups.SuspendLayout();
			this.rightSandBarDockHelp.SuspendLayout();
			this.containerBarHelp.SuspendLayout();
			this.containerBarClientPanelHelp.SuspendLayout();
			this.leftSandBarDock.SuspendLayout();
			this.containerBarBasicView.SuspendLayout();
			this.containerBarClientPanel.SuspendLayout();
			this.splitContainerTasks.Panel1.SuspendLayout();
			this.splitContainerTasks.Panel2.SuspendLayout();
			this.splitContainerTasks.SuspendLayout();
			this.panelAdvanced.SuspendLayout();
			this.rightSandBarDockResults.SuspendLayout();
			this.containerBarResults.SuspendLayout();
			this.containerBarClientPanelResults.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Magenta;
			this.imageListIcons.Images.SetKeyName(0, "");
			this.imageListIcons.Images.SetKeyName(1, "");
			this.imageListIcons.Images.SetKeyName(2, "");
			this.imageListIcons.Images.SetKeyName(3, "");
			this.imageListIcons.Images.SetKeyName(4, "");
			this.imageListIcons.Images.SetKeyName(5, "");
			this.imageListIcons.Images.SetKeyName(6, "");
			this.imageListIcons.Images.SetKeyName(7, "");
			this.imageListIcons.Images.SetKeyName(8, "");
			// 
			// sandBarManager1
			// 
			this.sandBarManager1.EnableContextMenu = false;
			this.sandBarManager1.OwnerForm = this;
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandBarDock.Guid = new System.Guid("d6321f9e-115a-4d69-91ec-6cff0fc2cf92");
			this.bottomSandBarDock.Location = new System.Drawing.Point(0, 704);
			this.bottomSandBarDock.Manager = this.sandBarManager1;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.Size = new System.Drawing.Size(1016, 0);
			this.bottomSandBarDock.TabIndex = 11;
			this.bottomSandBarDock.Visible = false;
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.Add(this.toolBarSetups);
			this.topSandBarDock.Controls.Add(this.toolBarTasks);
			this.topSandBarDock.Controls.Add(this.toolBarCodeQuality);
			this.topSandBarDock.Controls.Add(this.menuBar1);
			this.topSandBarDock.Controls.Add(this.toolBarGeneral);
			this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSandBarDock.Guid = new System.Guid("7307215f-0857-4237-b95f-d2e30181788c");
			this.topSandBarDock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.topSandBarDock.Manager = this.sandBarManager1;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.Size = new System.Drawing.Size(1016, 0);
			this.topSandBarDock.TabIndex = 12;
			this.topSandBarDock.Visible = false;
			// 
			// toolBarSetups
			// 
			this.toolBarSetups.AddRemoveButtonsVisible = false;
			this.toolBarSetups.Controls.Add(this.setupSelector);
			this.toolBarSetups.DockLine = 1;
			this.toolBarSetups.DrawActionsButton = false;
			this.toolBarSetups.Guid = new System.Guid("be1ddefe-e266-485f-a001-14cc682e6d8f");
			this.toolBarSetups.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.setupSelectorPanel});
			this.toolBarSetups.Location = new System.Drawing.Point(2, 23);
			this.toolBarSetups.Name = "toolBarSetups";
			this.toolBarSetups.Size = new System.Drawing.Size(700, 26);
			this.toolBarSetups.TabIndex = 1;
			this.toolBarSetups.Text = "Setups toolbar";
			this.toolBarSetups.VisibleChanged += new System.EventHandler(this.toolBarSetups_VisibleChanged);
			// 
			// setupSelector
			// 
			this.setupSelector.AutoSize = true;
			this.setupSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.setupSelector.Enabled = false;
			this.setupSelector.Location = new System.Drawing.Point(0, 0);
			this.setupSelector.Name = "setupSelector";
			this.setupSelector.Size = new System.Drawing.Size(288, 27);
			this.setupSelector.TabIndex = 0;
			// 
			// setupSelectorPanel
			// 
			this.setupSelectorPanel.ControlHeight = 27;
			this.setupSelectorPanel.MinimumControlWidth = 700;
			this.setupSelectorPanel.SetupSelector = this.setupSelector;
			this.setupSelectorPanel.Tag = 0;
			// 
			// toolBarTasks
			// 
			this.toolBarTasks.AddRemoveButtonsVisible = false;
			this.toolBarTasks.DockLine = 1;
			this.toolBarTasks.DrawActionsButton = false;
			this.toolBarTasks.Guid = new System.Guid("fe2434b1-43aa-4e90-85bb-58404c36377b");
			this.toolBarTasks.ImageList = this.imageListTreeViewIcons;
			this.toolBarTasks.Location = new System.Drawing.Point(350, 23);
			this.toolBarTasks.Name = "toolBarTasks";
			this.toolBarTasks.Size = new System.Drawing.Size(18, 26);
			this.toolBarTasks.TabIndex = 3;
			this.toolBarTasks.Text = "Control";
			this.toolBarTasks.Visible = false;
			this.toolBarTasks.VisibleChanged += new System.EventHandler(this.toolBarTasks_VisibleChanged);
			// 
			// imageListTreeViewIcons
			// 
			this.imageListTreeViewIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListTreeViewIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTreeViewIcons.TransparentColor = System.Drawing.Color.Transparent; 
			// 
			// toolBarCodeQuality
			// 
			this.toolBarCodeQuality.AddRemoveButtonsVisible = false;
			this.toolBarCodeQuality.DockLine = 1;
			this.toolBarCodeQuality.DrawActionsButton = false;
			this.toolBarCodeQuality.Guid = new System.Guid("fe2434b1-43aa-4e90-85bb-58404c36377b");
			this.toolBarCodeQuality.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.buttonItemCodeQualityOff,
            this.buttonItemCodeQualityOn,
            this.buttonItemCodeQuality});
			this.toolBarCodeQuality.Location = new System.Drawing.Point(268, 23);
			this.toolBarCodeQuality.Name = "toolBarCodeQuality";
			this.toolBarCodeQuality.Size = new System.Drawing.Size(80, 26);
			this.toolBarCodeQuality.TabIndex = 2;
			this.toolBarCodeQuality.Text = "Control";
			this.toolBarCodeQuality.Visible = false;
			// 
			// buttonItemCodeQualityOff
			// 
			this.buttonItemCodeQualityOff.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemCodeQualityOff.Icon")));
			this.buttonItemCodeQualityOff.Visible = false;
			// 
			// buttonItemCodeQualityOn
			// 
			this.buttonItemCodeQualityOn.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemCodeQualityOn.Icon")));
			this.buttonItemCodeQualityOn.Visible = false;
			// 
			// buttonItemCodeQuality
			// 
			this.buttonItemCodeQuality.Activate += new System.EventHandler(this.buttonItemCodeQuality_Activate);
			// 
			// menuBar1
			// 
			this.menuBar1.Guid = new System.Guid("8f2dff21-7480-4a17-83e5-7a0a278154b6");
			this.menuBar1.ImageList = this.imageListIcons;
			this.menuBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.menuBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuBarItemFile,
            this.menuBarItemEdit,
            this.menuBarItemView,
            this.menuBarItemTasks,
            this.menuBarItemSystem,
            this.menuBarItemCognex,
            this.menuBarItemLanguage,
            this.menuBarItemHelp});
			this.menuBar1.Location = new System.Drawing.Point(2, 0);
			this.menuBar1.Name = "menuBar1";
			this.menuBar1.OwnerForm = this;
			this.menuBar1.Size = new System.Drawing.Size(1014, 23);
			this.menuBar1.TabIndex = 0;
			this.menuBar1.Text = "Serial Trigger";
			// 
			// menuBarItemFile
			// 
			this.menuBarItemFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemOpenConfig,
            this.menuButtonItemSaveConfig,
            this.menuButtonItemPrintConfigurationCode,
            this.menuButtonItemRestoreDevice,
            this.menuButtonItemBackupDevice,
            this.menuButtonItemPrintDeviceBackupCode,
            this.menuButtonItemExportParameters,
            this.menuButtonItemFileLoadImage,
            this.menuButtonItemSaveImage,
            this.menuButtonItemSaveBurstImages,
            this.menuButtonItemTrainImage,
            this.menuButtonItemOpenScript,
            this.menuButtonItemSaveScript,
            this.menuButtonItemExit});
			this.menuBarItemFile.Text = "File";
			// 
			// menuButtonItemOpenConfig
			// 
			this.menuButtonItemOpenConfig.Enabled = false;
			this.menuButtonItemOpenConfig.ImageIndex = 1;
			this.menuButtonItemOpenConfig.Text = "Open Configuration File";
			this.menuButtonItemOpenConfig.Activate += new System.EventHandler(this.menuButtonItemOpenConfig_Activate);
			// 
			// menuButtonItemSaveConfig
			// 
			this.menuButtonItemSaveConfig.Enabled = false;
			this.menuButtonItemSaveConfig.Text = "Save Configuration";
			this.menuButtonItemSaveConfig.Activate += new System.EventHandler(this.menuButtonItemSaveConfig_Activate);
			// 
			// menuButtonItemPrintConfigurationCode
			// 
			this.menuButtonItemPrintConfigurationCode.Enabled = false;
			this.menuButtonItemPrintConfigurationCode.Text = "Print code";
			this.menuButtonItemPrintConfigurationCode.Activate += new System.EventHandler(this.menuButtonItemPrintConfigurationCode_Activate);
			// 
			// menuButtonItemRestoreDevice
			// 
			this.menuButtonItemRestoreDevice.Enabled = false;
			this.menuButtonItemRestoreDevice.BeginGroup = true;
			this.menuButtonItemRestoreDevice.Text = "Restore Device";
			this.menuButtonItemRestoreDevice.Activate += new System.EventHandler(this.menuButtonItemRestoreDevice_Activate);
			// 
			// menuButtonItemBackupDevice
			// 
			this.menuButtonItemBackupDevice.Enabled = false;
			this.menuButtonItemBackupDevice.Text = "BackupDevice";
			this.menuButtonItemBackupDevice.Activate += new System.EventHandler(this.menuButtonItemBackupDevice_Activate);
			// 
			// menuButtonItemPrintDeviceBackupCode
			// 
			this.menuButtonItemPrintDeviceBackupCode.Enabled = false;
			this.menuButtonItemPrintDeviceBackupCode.Text = "print device backup code";
			this.menuButtonItemPrintDeviceBackupCode.Activate += new System.EventHandler(this.menuButtonItemPrintDeviceBackupCode_Activate);
			// 
			// menuButtonItemExportParameters
			// 
			this.menuButtonItemExportParameters.Enabled = false;
			this.menuButtonItemExportParameters.BeginGroup = true;
			this.menuButtonItemExportParameters.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemExportParametersAll,
            this.menuButtonItemExportParametersNonDefaultOnly});
			this.menuButtonItemExportParameters.Text = "export parameters";
			// 
			// menuButtonItemExportParametersAll
			// 
			this.menuButtonItemExportParametersAll.Text = "all";
			this.menuButtonItemExportParametersAll.Activate += new System.EventHandler(this.menuButtonItemExportParametersAll_Activate);
			// 
			// menuButtonItemExportParametersNonDefaultOnly
			// 
			this.menuButtonItemExportParametersNonDefaultOnly.Text = "non-default only";
			this.menuButtonItemExportParametersNonDefaultOnly.Activate += new System.EventHandler(this.menuButtonItemExportParametersNonDefaultOnly_Activate);
			// 
			// menuButtonItemFileLoadImage
			// 
            this.menuButtonItemFileLoadImage.Enabled = false;
            this.menuButtonItemFileLoadImage.BeginGroup = true;
			this.menuButtonItemFileLoadImage.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.menuButtonItemFileLoadImage.Text = "Load Image";
			this.menuButtonItemFileLoadImage.Activate += new System.EventHandler(this.menuButtonItemFileLoadImage_Activate);
			// 
			// menuButtonItemSaveImage
			// 
			this.menuButtonItemSaveImage.Enabled = false;
			this.menuButtonItemSaveImage.Icon = ((System.Drawing.Icon)(resources.GetObject("menuButtonItemSaveImage.Icon")));
			this.menuButtonItemSaveImage.Text = "Save Image";
			this.menuButtonItemSaveImage.Activate += new System.EventHandler(this.menuButtonItemSaveImage_Activate);
			// 
			// menuButtonItemSaveBurstImages
			// 
			this.menuButtonItemSaveBurstImages.Enabled = false;
			this.menuButtonItemSaveBurstImages.Text = "Save Burst Images";
			this.menuButtonItemSaveBurstImages.Activate += new System.EventHandler(this.menuButtonItemSaveBurstImages_Activate);
			// 
			// menuButtonItemTrainImage
			// 
			this.menuButtonItemTrainImage.Enabled = false;
			this.menuButtonItemTrainImage.Text = "Train Image";
			this.menuButtonItemTrainImage.Activate += new System.EventHandler(this.menuButtonItemTrainImage_Activate);
			// 
			// menuButtonItemOpenScript
			// 
			this.menuButtonItemOpenScript.Enabled = false;
			this.menuButtonItemOpenScript.BeginGroup = true;
			this.menuButtonItemOpenScript.Text = "Open Script";
			this.menuButtonItemOpenScript.Activate += new System.EventHandler(this.menuButtonItemOpenScript_Activate);
			// 
			// menuButtonItemSaveScript
			// 
			this.menuButtonItemSaveScript.Enabled = false;
			this.menuButtonItemSaveScript.Text = "Save Script";
			this.menuButtonItemSaveScript.Activate += new System.EventHandler(this.menuButtonItemSaveScript_Activate);
			// 
			// menuButtonItemExit
			// 
			this.menuButtonItemExit.BeginGroup = true;
			this.menuButtonItemExit.Text = "Exit";
			this.menuButtonItemExit.Activate += new System.EventHandler(this.menuButtonItemExit_Activate);
			// 
			// menuBarItemEdit
			// 
			this.menuBarItemEdit.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemCut,
            this.menuButtonItemCopy,
            this.menuButtonItemPaste});
			this.menuBarItemEdit.Text = "&Edit";
			// 
			// menuButtonItemCut
			// 
			this.menuButtonItemCut.ImageIndex = 3;
			this.menuButtonItemCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuButtonItemCut.Text = "Cut";
			this.menuButtonItemCut.Activate += new System.EventHandler(this.menuButtonItemCut_Activate);
			// 
			// menuButtonItemCopy
			// 
			this.menuButtonItemCopy.ImageIndex = 4;
			this.menuButtonItemCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuButtonItemCopy.Text = "Copy";
			this.menuButtonItemCopy.Activate += new System.EventHandler(this.menuButtonItemCopy_Activate);
			// 
			// menuButtonItemPaste
			// 
			this.menuButtonItemPaste.ImageIndex = 5;
			this.menuButtonItemPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.menuButtonItemPaste.Text = "Paste";
			this.menuButtonItemPaste.Activate += new System.EventHandler(this.menuButtonItemPaste_Activate);
			// 
			// menuBarItemView
			// 
			this.menuBarItemView.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemViewSecret,
            this.menuButtonItemHelp,
            this.menuButtonItemTasks,
            this.menuButtonItemViewTaskToolBar,
            this.menuButtonItemViewGeneralToolBar,
            this.menuButtonItemViewSetupsToolBar,
            this.menuButtonItemImageWindow,
            this.menuButtonItemRAResults,
            this.menuButtonItemSystemInfo});
			this.menuBarItemView.Text = "&View";
			// 
			// menuButtonItemViewSecret
			// 
			this.menuButtonItemViewSecret.Icon = ((System.Drawing.Icon)(resources.GetObject("menuButtonItemViewSecret.Icon")));
			this.menuButtonItemViewSecret.Text = "Secret";
			this.menuButtonItemViewSecret.Activate += new System.EventHandler(this.menuButtonItemViewSecret_Activate);
			// 
			// menuButtonItemHelp
			// 
			this.menuButtonItemHelp.BeginGroup = true;
			this.menuButtonItemHelp.Checked = true;
			this.menuButtonItemHelp.Text = "Q+A Help";
			this.menuButtonItemHelp.Activate += new System.EventHandler(this.menuButtonItemHelp_Activate);
			// 
			// menuButtonItemTasks
			// 
			this.menuButtonItemTasks.Checked = true;
			this.menuButtonItemTasks.Text = "Tasks";
			this.menuButtonItemTasks.Activate += new System.EventHandler(this.menuButtonItemTasks_Activate);
			// 
			// menuButtonItemViewTaskToolBar
			// 
			this.menuButtonItemViewTaskToolBar.Text = "Tasktoolbar";
			this.menuButtonItemViewTaskToolBar.Activate += new System.EventHandler(this.menuButtonItemViewTaskToolBar_Activate);
			// 
			// menuButtonItemViewGeneralToolBar
			// 
			this.menuButtonItemViewGeneralToolBar.Text = "General toolbar";
			this.menuButtonItemViewGeneralToolBar.Activate += new System.EventHandler(this.menuButtonItemViewGeneralToolBar_Activate);
			// 
			// menuButtonItemViewSetupsToolBar
			// 
			this.menuButtonItemViewSetupsToolBar.Text = "Setups toolbar";
			this.menuButtonItemViewSetupsToolBar.Activate += new System.EventHandler(this.menuButtonItemViewSetupsToolBar_Activate);
			// 
			// menuButtonItemImageWindow
			// 
			this.menuButtonItemImageWindow.Enabled = false;
			this.menuButtonItemImageWindow.Text = "image window";
			this.menuButtonItemImageWindow.Activate += new System.EventHandler(this.menuButtonItemImageWindow_Activate);
			// 
			// menuButtonItemRAResults
			// 
			this.menuButtonItemRAResults.Enabled = false;
			this.menuButtonItemRAResults.Text = "RAResults";
			this.menuButtonItemRAResults.Activate += new System.EventHandler(this.menuButtonItemRAResults_Activate);
			// 
			// menuButtonItemSystemInfo
			// 
			this.menuButtonItemSystemInfo.Enabled = false;
			this.menuButtonItemSystemInfo.BeginGroup = true;
			this.menuButtonItemSystemInfo.Text = "System Info";
			this.menuButtonItemSystemInfo.Activate += new System.EventHandler(this.menuButtonItemSystemInfo_Activate);
			// 
			// menuBarItemTasks
			// 
			this.menuBarItemTasks.Text = "Tasks";
			// 
			// menuBarItemSystem
			// 
			this.menuBarItemSystem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemApply,
            this.menuButtonItemDefaultAll,
            this.menuButtonItemFirmwareUpdate,
            this.menuButtonItemUploadLicenseFile,
            this.menuButtonItemVericodeLicense,
            this.menuButtonItemShowDeviceLog,
            this.menuButtonItemDeleteDeviceLog});
			this.menuBarItemSystem.Text = "System";
			// 
			// menuButtonItemApply
			// 
			this.menuButtonItemApply.Enabled = false;
			this.menuButtonItemApply.Text = "Save Settings";
			this.menuButtonItemApply.Activate += new System.EventHandler(this.menuButtonItemApply_Activate);
			// 
			// menuButtonItemDefaultAll
			// 
			this.menuButtonItemDefaultAll.Enabled = false;
			this.menuButtonItemDefaultAll.Text = "Reset Device";
			this.menuButtonItemDefaultAll.Activate += new System.EventHandler(this.menuButtonItemDefaultAll_Activate);
			// 
			// menuButtonItemFirmwareUpdate
			// 
			this.menuButtonItemFirmwareUpdate.Enabled = false;
			this.menuButtonItemFirmwareUpdate.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.menuButtonItemFirmwareUpdate.Text = "Update Firmware...";
			this.menuButtonItemFirmwareUpdate.Activate += new System.EventHandler(this.menuButtonItemFirmwareUpdate_Activate);
			// 
			// menuButtonItemUploadLicenseFile
			// 
			this.menuButtonItemUploadLicenseFile.Enabled = false;
			this.menuButtonItemUploadLicenseFile.Text = "Upload License File...";
			this.menuButtonItemUploadLicenseFile.Activate += new System.EventHandler(this.menuButtonItemUploadLicenseFile_Activate);
			// 
			// menuButtonItemVericodeLicense
			// 
			this.menuButtonItemVericodeLicense.Enabled = false;
			this.menuButtonItemVericodeLicense.Text = "VeriCode ® License";
			this.menuButtonItemVericodeLicense.Visible = false;
			this.menuButtonItemVericodeLicense.Activate += new System.EventHandler(this.menuButtonItemVericodeLicense_Activate);
			// 
			// menuButtonItemShowDeviceLog
			// 
			this.menuButtonItemShowDeviceLog.BeginGroup = true;
			this.menuButtonItemShowDeviceLog.Enabled = false;
			this.menuButtonItemShowDeviceLog.Text = "show device log";
			this.menuButtonItemShowDeviceLog.Activate += new System.EventHandler(this.menuButtonItemShowDeviceLog_Activate);
			// 
			// menuButtonItemDeleteDeviceLog
			// 
			this.menuButtonItemDeleteDeviceLog.Enabled = false;
			this.menuButtonItemDeleteDeviceLog.Text = "delete device log";
			this.menuButtonItemDeleteDeviceLog.Activate += new System.EventHandler(this.menuButtonItemDeleteDeviceLog_Activate);
			// 
			// menuBarItemCognex
			// 
			this.menuBarItemCognex.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemSaveDeviceInfo,
            this.menuButtonItemGetAll,
            this.menuButtonItemLoadImage,
            this.menuButtonItemLoadImages,
            this.menuButtonItemDisableGrabber,
            this.menuButtonItemGetAndSaveImage,
            this.menuButtonItemAutosaveCodes,
            this.menuButtonItemTriggerOn,
            this.menuButtonItemTriggerOff,
            this.menuButtonItemImageArea,
            this.menuButtonItemTransmitCommand,
            this.menuButtonItemFeatureKeyWizard,
            this.menuButtonItemNoAliveTimeout,
            this.menuButtonItemGetDebugLog,
            this.menuButtonItemDeleteDebugLog,
            this.menuButtonItemSaveLivestream,
            this.menuButtonItemShowDebugInformation,
            this.menuButtonItemGenNullRef});
			this.menuBarItemCognex.Text = "Secret";
			// 
			// menuButtonItemSaveDeviceInfo
			// 
			this.menuButtonItemSaveDeviceInfo.Enabled = false;
			this.menuButtonItemSaveDeviceInfo.Text = "Save Device Info";
			this.menuButtonItemSaveDeviceInfo.Activate += new System.EventHandler(this.menuButtonItemSaveDeviceInfo_Activate);
			// 
			// menuButtonItemGetAll
			// 
			this.menuButtonItemGetAll.Enabled = false;
			this.menuButtonItemGetAll.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuButtonItemGetAll.Text = "Get All Parameters";
			this.menuButtonItemGetAll.Activate += new System.EventHandler(this.menuButtonItemGetAll_Activate);
			// 
			// menuButtonItemLoadImage
			// 
			this.menuButtonItemLoadImage.Enabled = false;
			this.menuButtonItemLoadImage.BeginGroup = true;
			this.menuButtonItemLoadImage.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.menuButtonItemLoadImage.Text = "Load Image...";
			this.menuButtonItemLoadImage.Activate += new System.EventHandler(this.menuButtonItemLoadImage_Activate);
			// 
			// menuButtonItemLoadImages
			// 
			this.menuButtonItemLoadImages.Text = "Load Images...";
			this.menuButtonItemLoadImages.Activate += new System.EventHandler(this.menuButtonItemLoadImages_Activate);
			// 
			// menuButtonItemDisableGrabber
			// 
			this.menuButtonItemDisableGrabber.Enabled = false;
			this.menuButtonItemDisableGrabber.Text = "Disable Grabber";
			this.menuButtonItemDisableGrabber.Activate += new System.EventHandler(this.menuButtonItemDisableGrabber_Activate);
			// 
			// menuButtonItemGetAndSaveImage
			// 
			this.menuButtonItemGetAndSaveImage.Enabled = false;
			this.menuButtonItemGetAndSaveImage.Shortcut = System.Windows.Forms.Shortcut.F7;
			this.menuButtonItemGetAndSaveImage.Text = "Get and Save Image...";
			this.menuButtonItemGetAndSaveImage.Activate += new System.EventHandler(this.menuButtonItemGetAndSaveImage_Activate);
			// 
			// menuButtonItemAutosaveCodes
			// 
			this.menuButtonItemAutosaveCodes.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemAutosaveCodesAll,
            this.menuButtonItemAutosaveCodesGoodRead,
            this.menuButtonItemAutosaveCodesBadRead,
            this.menuButtonItemAutosaveCodesNone});
			this.menuButtonItemAutosaveCodes.Text = "Autosave codes";
			// 
			// menuButtonItemAutosaveCodesAll
			// 
			this.menuButtonItemAutosaveCodesAll.Text = "All";
			this.menuButtonItemAutosaveCodesAll.Activate += new System.EventHandler(this.menuButtonItemAutosaveCodesAll_Activate);
			// 
			// menuButtonItemAutosaveCodesGoodRead
			// 
			this.menuButtonItemAutosaveCodesGoodRead.Text = "Good Read";
			this.menuButtonItemAutosaveCodesGoodRead.Activate += new System.EventHandler(this.menuButtonItemAutosaveCodesGoodRead_Activate);
			// 
			// menuButtonItemAutosaveCodesBadRead
			// 
			this.menuButtonItemAutosaveCodesBadRead.Text = "Bad Read";
			this.menuButtonItemAutosaveCodesBadRead.Activate += new System.EventHandler(this.menuButtonItemAutosaveCodesBadRead_Activate);
			// 
			// menuButtonItemAutosaveCodesNone
			// 
			this.menuButtonItemAutosaveCodesNone.Checked = true;
			this.menuButtonItemAutosaveCodesNone.Text = "None";
			this.menuButtonItemAutosaveCodesNone.Activate += new System.EventHandler(this.menuButtonItemAutosaveCodesNone_Activate);
			// 
			// menuButtonItemTriggerOn
			// 
			this.menuButtonItemTriggerOn.Enabled = false;
			this.menuButtonItemTriggerOn.BeginGroup = true;
			this.menuButtonItemTriggerOn.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.menuButtonItemTriggerOn.Text = "Trigger On";
			this.menuButtonItemTriggerOn.Activate += new System.EventHandler(this.menuButtonItemTriggerOn_Activate);
			// 
			// menuButtonItemTriggerOff
			// 
			this.menuButtonItemTriggerOff.Enabled = false;
			this.menuButtonItemTriggerOff.Shortcut = System.Windows.Forms.Shortcut.F12;
			this.menuButtonItemTriggerOff.Text = "Trigger Off";
			this.menuButtonItemTriggerOff.Activate += new System.EventHandler(this.menuButtonItemTriggerOff_Activate);
			// 
			// menuButtonItemImageArea
			// 
			this.menuButtonItemImageArea.Text = "Image Area...";
			this.menuButtonItemImageArea.Activate += new System.EventHandler(this.menuButtonItemImageArea_Activate);
			// 
			// menuButtonItemTransmitCommand
			// 
			this.menuButtonItemTransmitCommand.Text = "Transmit Command...";
			this.menuButtonItemTransmitCommand.Activate += new System.EventHandler(this.menuButtonItemTransmitCommand_Activate);
			// 
			// menuButtonItemFeatureKeyWizard
			// 
			this.menuButtonItemFeatureKeyWizard.Enabled = false;
			this.menuButtonItemFeatureKeyWizard.Text = "Feature Key Wizard...";
			this.menuButtonItemFeatureKeyWizard.Activate += new System.EventHandler(this.menuButtonItemFeatureKeyWizard_Activate);
			// 
			// menuButtonItemNoAliveTimeout
			// 
			this.menuButtonItemNoAliveTimeout.Enabled = false;
			this.menuButtonItemNoAliveTimeout.Text = "No Alive Timeout";
			this.menuButtonItemNoAliveTimeout.Activate += new System.EventHandler(this.menuButtonItemNoAliveTimeout_Activate);
			// 
			// menuButtonItemGetDebugLog
			// 
			this.menuButtonItemGetDebugLog.Enabled = false;
			this.menuButtonItemGetDebugLog.BeginGroup = true;
			this.menuButtonItemGetDebugLog.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.menuButtonItemGetDebugLog.Text = "Get debug.log";
			this.menuButtonItemGetDebugLog.Activate += new System.EventHandler(this.menuButtonItemGetDebugLog_Activate);
			// 
			// menuButtonItemDeleteDebugLog
			// 
			this.menuButtonItemDeleteDebugLog.Text = "Delete debug.log";
			this.menuButtonItemDeleteDebugLog.Activate += new System.EventHandler(this.menuButtonItemDeleteDebugLog_Activate);
			// 
			// menuButtonItemSaveLivestream
			// 
			this.menuButtonItemSaveLivestream.Text = "Save Livestream";
			this.menuButtonItemSaveLivestream.Activate += new System.EventHandler(this.menuButtonItemSaveLivestream_Activate);
			// 
			// menuButtonItemShowDebugInformation
			// 
			this.menuButtonItemShowDebugInformation.Text = "Show Debug Information";
			this.menuButtonItemShowDebugInformation.Activate += new System.EventHandler(this.menuButtonItemShowDebugInformation_Activate);
			// 
			// menuButtonItemGenNullRef
			// 
			this.menuButtonItemGenNullRef.Text = "Generate Null Reference";
			this.menuButtonItemGenNullRef.Activate += new System.EventHandler(this.menuButtonItemGenNullRef_Activate);
			// 
			// menuBarItemLanguage
			// 
			this.menuBarItemLanguage.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemEnglish,
            this.menuButtonItemGerman,
            this.menuButtonItemFrench,
            this.menuButtonItemSpanish,
            this.menuButtonItemPortuguese,
            this.menuButtonItemJapanese,
            this.menuButtonItemChinese,
            this.menuButtonItemKorean});
			this.menuBarItemLanguage.Text = "Lang";
			// 
			// menuButtonItemEnglish
			// 
			this.menuButtonItemEnglish.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemEnglish.Image")));
			this.menuButtonItemEnglish.Tag = "en";
			this.menuButtonItemEnglish.Text = "menuButtonItemEnglish";
			this.menuButtonItemEnglish.Activate += new System.EventHandler(this.menuButtonItemEnglish_Activate);
			// 
			// menuButtonItemGerman
			// 
			this.menuButtonItemGerman.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemGerman.Image")));
			this.menuButtonItemGerman.Tag = "de";
			this.menuButtonItemGerman.Text = "menuButtonItemGerman";
			this.menuButtonItemGerman.Activate += new System.EventHandler(this.menuButtonItemGerman_Activate);
			// 
			// menuButtonItemFrench
			// 
			this.menuButtonItemFrench.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemFrench.Image")));
			this.menuButtonItemFrench.Tag = "fr";
			this.menuButtonItemFrench.Text = "menuButtonItemFrench";
			this.menuButtonItemFrench.Activate += new System.EventHandler(this.menuButtonItemFrench_Activate);
			// 
			// menuButtonItemSpanish
			// 
			this.menuButtonItemSpanish.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemSpanish.Image")));
			this.menuButtonItemSpanish.Tag = "es";
			this.menuButtonItemSpanish.Text = "menuButtonItemSpanish";
			this.menuButtonItemSpanish.Activate += new System.EventHandler(this.menuButtonItemSpanish_Activate);
			// 
			// menuButtonItemPortuguese
			// 
			this.menuButtonItemPortuguese.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemPortuguese.Image")));
			this.menuButtonItemPortuguese.Tag = "pt-BR";
			this.menuButtonItemPortuguese.Text = "menuButtonItemPortuguese";
			this.menuButtonItemPortuguese.Activate += new System.EventHandler(this.menuButtonItemPortuguese_Activate);
			// 
			// menuButtonItemJapanese
			// 
			this.menuButtonItemJapanese.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemJapanese.Image")));
			this.menuButtonItemJapanese.Tag = "ja";
			this.menuButtonItemJapanese.Text = "menuButtonItemJapanese";
			this.menuButtonItemJapanese.Activate += new System.EventHandler(this.menuButtonItemJapanese_Activate);
			// 
			// menuButtonItemChinese
			// 
			this.menuButtonItemChinese.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemChinese.Image")));
			this.menuButtonItemChinese.Tag = "zh-CHS";
			this.menuButtonItemChinese.Text = "menuButtonItemChinese";
			this.menuButtonItemChinese.Activate += new System.EventHandler(this.menuButtonItemChinese_Activate);
			// 
			// menuButtonItemKorean
			// 
			this.menuButtonItemKorean.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItemKorean.Image")));
			this.menuButtonItemKorean.Tag = "ko";
			this.menuButtonItemKorean.Text = "menuButtonItemKorean";
			this.menuButtonItemKorean.Activate += new System.EventHandler(this.menuButtonItemKorean_Activate);
			// 
			// menuBarItemHelp
			// 
			this.menuBarItemHelp.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItemAbout,
            this.menuButtonItemConfigureUltraLight});
			this.menuBarItemHelp.Text = "&Help";
			// 
			// menuButtonItemAbout
			// 
			this.menuButtonItemAbout.Text = "About";
			this.menuButtonItemAbout.Activate += new System.EventHandler(this.menuButtonItemAbout_Activate);
			// 
			// menuButtonItemConfigureUltraLight
			// 
			this.menuButtonItemConfigureUltraLight.Text = "menuButtonItemConfigureUltraLight";
			this.menuButtonItemConfigureUltraLight.Visible = false;
			this.menuButtonItemConfigureUltraLight.Activate += new System.EventHandler(this.menuButtonItemConfigureUltraLight_Activate);
			// 
			// toolBarGeneral
			// 
			this.toolBarGeneral.AddRemoveButtonsVisible = false;
			this.toolBarGeneral.DockLine = 1;
			this.toolBarGeneral.DrawActionsButton = false;
			this.toolBarGeneral.Guid = new System.Guid("fe2434b1-43aa-4e90-85bb-58404c36377b");
			this.toolBarGeneral.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.buttonItemSave,
            this.buttonItemTrigger,
            this.buttonItemIn1,
            this.buttonItemTune,
            this.buttonItemTestMode,
            this.buttonItemViewSecret,
            this.buttonItemZoomIn,
            this.buttonItemZoomOut,
            this.buttonItemFitImage,
            this.buttonItemPixelToPixelMapping,
            this.buttonItemImageWindow,
            this.buttonItemBasic,
            this.buttonItemAdvanced});
			this.toolBarGeneral.Location = new System.Drawing.Point(2, 23);
			this.toolBarGeneral.Name = "toolBarFile";
			this.toolBarGeneral.Size = new System.Drawing.Size(264, 26);
			this.toolBarGeneral.TabIndex = 1;
			this.toolBarGeneral.Text = "Control";
			this.toolBarGeneral.VisibleChanged += new System.EventHandler(this.toolBarFile_VisibleChanged);
			this.toolBarGeneral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolBarFile_MouseDown);
			this.toolBarGeneral.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolBarFile_MouseUp);
			this.toolBarGeneral.MouseLeave += new System.EventHandler(this.toolBarFile_MouseLeave);
			// 
			// buttonItemTrigger
			// 
			this.buttonItemTrigger.Enabled = false;
			this.buttonItemTrigger.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemTrigger.Icon")));
			// 
			// buttonItemIn1
			// 
			this.buttonItemIn1.Enabled = false;
			this.buttonItemIn1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemIn1.Icon")));
			this.buttonItemIn1.Visible = false;
			// 
			// buttonItemTune
			// 
			this.buttonItemTune.Enabled = false;
			this.buttonItemTune.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemTune.Icon")));
			this.buttonItemTune.Visible = false;
			this.buttonItemTune.Activate += new System.EventHandler(this.buttonItemTune_Activate);
			// 
			// buttonItemTestMode
			// 
			this.buttonItemTestMode.AutoToggle = TD.SandBar.AutoToggleType.Check;
			this.buttonItemTestMode.Enabled = false;
			this.buttonItemTestMode.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemTestMode.Icon")));
			this.buttonItemTestMode.Visible = false;
			this.buttonItemTestMode.Activate += new System.EventHandler(this.buttonItemTestMode_Activate);
			// 
			// buttonItemViewSecret
			// 
			this.buttonItemViewSecret.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemViewSecret.Icon")));
			this.buttonItemViewSecret.ImageIndex = 3;
			this.buttonItemViewSecret.ToolTipText = "Developer View Mode";
			this.buttonItemViewSecret.Activate += new System.EventHandler(this.buttonItemViewSecret_Activate);
			// 
			// buttonItemZoomIn
			// 
			this.buttonItemZoomIn.Enabled = false;
			this.buttonItemZoomIn.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemZoomIn.Icon")));
			this.buttonItemZoomIn.ImageIndex = 4;
			this.buttonItemZoomIn.ToolTipText = "Zoom In";
			this.buttonItemZoomIn.Activate += new System.EventHandler(this.buttonItemZoomIn_Activate);
			// 
			// buttonItemZoomOut
			// 
			this.buttonItemZoomOut.Enabled = false;
			this.buttonItemZoomOut.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemZoomOut.Icon")));
			this.buttonItemZoomOut.ImageIndex = 5;
			this.buttonItemZoomOut.ToolTipText = "Zoom Out";
			this.buttonItemZoomOut.Activate += new System.EventHandler(this.buttonItemZoomOut_Activate);
			// 
			// buttonItemFitImage
			// 
			this.buttonItemFitImage.Enabled = false;
			this.buttonItemFitImage.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemFitImage.Icon")));
			this.buttonItemFitImage.ImageIndex = 6;
			this.buttonItemFitImage.ToolTipText = "Fit Image";
			this.buttonItemFitImage.Activate += new System.EventHandler(this.buttonItemFitImage_Activate);
			// 
			// buttonItemPixelToPixelMapping
			// 
			this.buttonItemPixelToPixelMapping.Enabled = false;
			this.buttonItemPixelToPixelMapping.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemPixelToPixelMapping.Icon")));
			this.buttonItemPixelToPixelMapping.ToolTipText = "Pixel to Pixel Mapping";
			this.buttonItemPixelToPixelMapping.Activate += new System.EventHandler(this.buttonItemPixelToPixelMapping_Activate);
			// 
			// buttonItemImageWindow
			// 
			this.buttonItemImageWindow.Enabled = false;
			this.buttonItemImageWindow.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemImageWindow.Icon")));
			this.buttonItemImageWindow.ImageIndex = 7;
			this.buttonItemImageWindow.ToolTipText = "Image Window";
			this.buttonItemImageWindow.Activate += new System.EventHandler(this.buttonItemImageWindow_Activate);
			// 
			// buttonItemBasic
			// 
			this.buttonItemBasic.Enabled = false;
			this.buttonItemBasic.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemBasic.Icon")));
			this.buttonItemBasic.Visible = false;
			// 
			// buttonItemAdvanced
			// 
			this.buttonItemAdvanced.Enabled = false;
			this.buttonItemAdvanced.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemAdvanced.Icon")));
			this.buttonItemAdvanced.Visible = false;
			// 
			// buttonItemSave
			// 
			this.buttonItemSave.Enabled = false;
			this.buttonItemSave.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemSave.Icon")));
			this.buttonItemSave.ImageIndex = 0;
			this.buttonItemSave.Activate += new System.EventHandler(this.buttonItemSave_Activate);
			// 
			// containerBar1
			// 
			this.containerBar1.DockLine = 1;
			this.containerBar1.Flow = TD.SandBar.ToolBarLayout.Vertical;
			this.containerBar1.Guid = new System.Guid("175ea2a6-2bcd-416a-b58c-5b8224f650f3");
			this.containerBar1.Location = new System.Drawing.Point(0, 2);
			this.containerBar1.Name = "containerBar1";
			this.containerBar1.Size = new System.Drawing.Size(MaximumStatusBarTrainWidth, 570);
			this.containerBar1.TabIndex = 0;
			// 
			// rightSandBarDockHelp
			// 
			this.rightSandBarDockHelp.Controls.Add(this.containerBarHelp);
			this.rightSandBarDockHelp.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDockHelp.Guid = new System.Guid("e05f8766-f81a-4688-80c7-7374473894a9");
			this.rightSandBarDockHelp.Location = new System.Drawing.Point(736, 0);
			this.rightSandBarDockHelp.Manager = this.sandBarManager1;
			this.rightSandBarDockHelp.MinimumSize = new System.Drawing.Size(10, 10);
			this.rightSandBarDockHelp.Name = "rightSandBarDockHelp";
			this.rightSandBarDockHelp.Size = new System.Drawing.Size(10, 680);
			this.rightSandBarDockHelp.TabIndex = 15;
			this.rightSandBarDockHelp.Visible = false;
			this.rightSandBarDockHelp.VisibleChanged += new System.EventHandler(this.rightSandBarDockHelp_VisibleChanged);
			// 
			// containerBarHelp
			// 
			this.containerBarHelp.AddRemoveButtonsVisible = false;
			this.containerBarHelp.Controls.Add(this.containerBarClientPanelHelp);
			this.containerBarHelp.DockLine = 1;
			this.containerBarHelp.DrawActionsButton = false;
			this.containerBarHelp.Flow = TD.SandBar.ToolBarLayout.Vertical;
			this.containerBarHelp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.containerBarHelp.Guid = new System.Guid("d46e84a8-4025-4953-a45b-44b26794bf09");
			this.containerBarHelp.Location = new System.Drawing.Point(0, 2);
			this.containerBarHelp.MinimumSize = new System.Drawing.Size(280, 284);
			this.containerBarHelp.Movable = false;
			this.containerBarHelp.Name = "containerBarHelp";
			this.containerBarHelp.Resizable = false;
            this.containerBarHelp.SelectedClientPanel = containerBarClientPanelHelp;
			this.containerBarHelp.Size = new System.Drawing.Size(280, 678);
			this.containerBarHelp.TabIndex = 5;
			this.containerBarHelp.Tearable = false;
			this.containerBarHelp.Text = "Help";
			this.containerBarHelp.VisibleChanged += new System.EventHandler(this.containerBarHelp_VisibleChanged);
			this.containerBarHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            // 
            // containerBarClientPanelHelp
            // 
            this.containerBarClientPanelHelp.Controls.Add(this.webBrowserHelp);
            this.containerBarClientPanelHelp.Location = new System.Drawing.Point(0, 0);
            this.containerBarClientPanelHelp.MinimumSize = new System.Drawing.Size(10, 10);
            this.containerBarClientPanelHelp.Name = "containerBarClientPanelHelp";
            this.containerBarClientPanelHelp.Size = new System.Drawing.Size(10, 10);
            this.containerBarClientPanelHelp.TabIndex = 0;
            // 
            // webBrowserHelp
            // 
            this.webBrowserHelp.AllowWebBrowserDrop = false;
            this.webBrowserHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserHelp.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserHelp.Location = new System.Drawing.Point(0, 0);
            this.webBrowserHelp.MinimumSize = new System.Drawing.Size(10, 10);
            this.webBrowserHelp.Name = "webBrowserHelp";
            this.webBrowserHelp.Size = new System.Drawing.Size(10, 10);
            this.webBrowserHelp.TabIndex = 0;
			// 
			// leftSandBarDock
			// 
			this.leftSandBarDock.Controls.Add(this.containerBarBasicView);
			this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandBarDock.Guid = new System.Guid("4f264788-a1e0-4c24-b9a0-0441d8a87fae");
			this.leftSandBarDock.Location = new System.Drawing.Point(0, 0);
			this.leftSandBarDock.Manager = this.sandBarManager1;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.Size = new System.Drawing.Size(220, 676);
			this.leftSandBarDock.TabIndex = 16;
			// 
			// containerBarBasicView
			// 
			this.containerBarBasicView.AddRemoveButtonsVisible = false;
			this.containerBarBasicView.Controls.Add(this.containerBarClientPanel);
			this.containerBarBasicView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containerBarBasicView.DockLine = 1;
			this.containerBarBasicView.DrawActionsButton = false;
			this.containerBarBasicView.Flow = TD.SandBar.ToolBarLayout.Vertical;
			this.containerBarBasicView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.containerBarBasicView.Guid = new System.Guid("7179dfcf-33a9-4c56-8f48-a000a3437bda");
			this.containerBarBasicView.Location = new System.Drawing.Point(0, 2);
			this.containerBarBasicView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.containerBarBasicView.MinimumSize = new System.Drawing.Size(220, 0);
			this.containerBarBasicView.Movable = false;
			this.containerBarBasicView.Name = "containerBarBasicView";
			this.containerBarBasicView.Resizable = false;
			this.containerBarBasicView.SelectedClientPanel = this.containerBarClientPanel;
			this.containerBarBasicView.Size = new System.Drawing.Size(220, 674);
			this.containerBarBasicView.TabIndex = 2;
			this.containerBarBasicView.Tearable = false;
			this.containerBarBasicView.Text = "Basic";
			this.containerBarBasicView.VisibleChanged += new System.EventHandler(this.containerBarBasicView_VisibleChanged);
			// 
			// containerBarClientPanel
			// 
			this.containerBarClientPanel.BackColor = System.Drawing.SystemColors.Control;
			this.containerBarClientPanel.Controls.Add(this.splitContainerTasks);
			this.containerBarClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containerBarClientPanel.Location = new System.Drawing.Point(2, 27);
			this.containerBarClientPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.containerBarClientPanel.Name = "containerBarClientPanel";
			this.containerBarClientPanel.Size = new System.Drawing.Size(216, 645);
			this.containerBarClientPanel.TabIndex = 0;
			// 
			// splitContainerTasks
			// 
			this.splitContainerTasks.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.splitContainerTasks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainerTasks.BackgroundImage")));
			this.splitContainerTasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerTasks.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerTasks.IsSplitterFixed = true;
			this.splitContainerTasks.Location = new System.Drawing.Point(0, 0);
			this.splitContainerTasks.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.splitContainerTasks.Name = "splitContainerTasks";
			this.splitContainerTasks.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerTasks.Panel1.BackColor = System.Drawing.SystemColors.Window;
			this.splitContainerTasks.Panel1.Controls.Add(this.buttonQuickSetup);
			this.splitContainerTasks.Panel2.BackColor = System.Drawing.SystemColors.Window;
			this.splitContainerTasks.Panel2.Controls.Add(this.panelAdvanced);
			this.splitContainerTasks.Size = new System.Drawing.Size(216, 645);
			this.splitContainerTasks.SplitterDistance = 75;
			this.splitContainerTasks.SplitterWidth = 25;
			this.splitContainerTasks.TabIndex = 0;
			// 
			// buttonQuickSetup
			// 
			this.buttonQuickSetup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonQuickSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuickSetup.Image")));
			this.buttonQuickSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonQuickSetup.Location = new System.Drawing.Point(24, 19);
			this.buttonQuickSetup.Name = "buttonQuickSetup";
			this.buttonQuickSetup.Size = new System.Drawing.Size(169, 36);
			this.buttonQuickSetup.TabIndex = 0;
			this.buttonQuickSetup.Text = "quick setup";
			this.buttonQuickSetup.UseVisualStyleBackColor = true;
			this.buttonQuickSetup.Click += new System.EventHandler(this.buttonQuickSetup_Click);
			this.buttonQuickSetup.GotFocus += new System.EventHandler(this.buttonQuickSetup_GotFocus);
			this.buttonQuickSetup.LostFocus += new System.EventHandler(this.buttonQuickSetup_LostFocus);
			// 
			// panelAdvanced
			// 
			this.panelAdvanced.Controls.Add(this.treeViewAdvanced);
			this.panelAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAdvanced.Location = new System.Drawing.Point(0, 0);
			this.panelAdvanced.Name = "panelAdvanced";
			this.panelAdvanced.Size = new System.Drawing.Size(216, 545);
			this.panelAdvanced.TabIndex = 3;
			this.panelAdvanced.Visible = false;
			// 
			// treeViewAdvanced
			// 
			this.treeViewAdvanced.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeViewAdvanced.HideSelection = false;
			this.treeViewAdvanced.ImageIndex = 0;
			this.treeViewAdvanced.ImageList = this.imageListTreeViewIcons;
			this.treeViewAdvanced.ItemHeight = 28;
			this.treeViewAdvanced.Location = new System.Drawing.Point(0, 0);
			this.treeViewAdvanced.Name = "treeViewAdvanced";
			this.treeViewAdvanced.SelectedImageIndex = 0;
			this.treeViewAdvanced.Size = new System.Drawing.Size(216, 545);
			this.treeViewAdvanced.TabIndex = 1;
			// 
			// imageListTreeViewIconsGr
			// 
			this.imageListTreeViewIconsGr.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListTreeViewIconsGr.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTreeViewIconsGr.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListTreeViewIconsGrForProcessMonitor
			// 
			this.imageListTreeViewIconsGrForProcessMonitor.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListTreeViewIconsGrForProcessMonitor.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTreeViewIconsGrForProcessMonitor.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timerLearnTrigger
			// 
			this.timerLearnTrigger.Interval = 3000;
			this.timerLearnTrigger.Tick += new System.EventHandler(this.timerLearnTrigger_Tick);
			// 
			// timerLicenseBitUpload
			// 
			this.timerLicenseBitUpload.Interval = 5000;
			this.timerLicenseBitUpload.Tick += new System.EventHandler(this.timerLicenseBitUpload_Tick);
			// 
			// timerUpdateSignalStrength
			// 
			this.timerUpdateSignalStrength.Interval = 5000;
			// 
			// imageListTreeViewIconsGrForLiveMode
			// 
			this.imageListTreeViewIconsGrForLiveMode.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListTreeViewIconsGrForLiveMode.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTreeViewIconsGrForLiveMode.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// rightSandBarDockResults
			// 
			this.rightSandBarDockResults.Controls.Add(this.containerBarResults);
			this.rightSandBarDockResults.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandBarDockResults.Guid = new System.Guid("e05f8766-f81a-4688-80c7-7374473894a9");
			this.rightSandBarDockResults.Location = new System.Drawing.Point(456, 49);
			this.rightSandBarDockResults.Manager = this.sandBarManager1;
			this.rightSandBarDockResults.MinimumSize = new System.Drawing.Size(10, 10);
			this.rightSandBarDockResults.Name = "rightSandBarDockResults";
			this.rightSandBarDockResults.Size = new System.Drawing.Size(10, 633);
			this.rightSandBarDockResults.TabIndex = 17;
			this.rightSandBarDockResults.Visible = false;
			this.rightSandBarDockResults.VisibleChanged += new System.EventHandler(this.rightSandBarDockResults_VisibleChanged);
			// 
			// containerBarResults
			// 
			this.containerBarResults.AddRemoveButtonsVisible = false;
			this.containerBarResults.Controls.Add(this.containerBarClientPanelResults);
			this.containerBarResults.DockLine = 1;
			this.containerBarResults.DrawActionsButton = false;
			this.containerBarResults.Flow = TD.SandBar.ToolBarLayout.Vertical;
			this.containerBarResults.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.containerBarResults.Guid = new System.Guid("d46e84a8-4025-4953-a45b-44b26794bf09");
			this.containerBarResults.Location = new System.Drawing.Point(0, 2);
			this.containerBarResults.MinimumSize = new System.Drawing.Size(280, 284);
			this.containerBarResults.Movable = false;
			this.containerBarResults.Name = "containerBarResults";
			this.containerBarResults.Resizable = false;
            this.containerBarResults.SelectedClientPanel = this.containerBarClientPanelResults;
			this.containerBarResults.Size = new System.Drawing.Size(280, 631);
			this.containerBarResults.TabIndex = 6;
			this.containerBarResults.Tearable = false;
			this.containerBarResults.Text = "Results";
			this.containerBarResults.VisibleChanged += new System.EventHandler(this.containerBarResults_VisibleChanged);
			// 
			// containerBarClientPanelResults
			// 
			this.containerBarClientPanelResults.Controls.Add(this.raResultsPane);
			this.containerBarClientPanelResults.Location = new System.Drawing.Point(0, 0);
            this.containerBarClientPanelResults.MinimumSize = new System.Drawing.Size(10, 10);
			this.containerBarClientPanelResults.Name = "containerBarClientPanelResults";
			this.containerBarClientPanelResults.Size = new System.Drawing.Size(10, 10);
            this.containerBarClientPanelResults.TabIndex = 0;
			// 
			// raResultsPane
			// 
			this.raResultsPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.raResultsPane.Location = new System.Drawing.Point(0, 0);
            this.raResultsPane.MinimumSize = new System.Drawing.Size(10, 10);
			this.raResultsPane.Name = "raResultsPane";
			this.raResultsPane.Size = new System.Drawing.Size(10, 10);
			this.raResultsPane.TabIndex = 0;
			// 
			// panelMain
			// 
			this.panelMain.AutoScroll = true;
			this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(220, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(788, 676);
			this.panelMain.TabIndex = 18;
			// 
			// statusStrip
			// 
			this.statusStrip.AutoSize = false;
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelArrival,
            this.toolStripStatusLabelCode,
            this.toolStripStatusLabelTestMode,
            this.toolStripStatusLabelTrain,
            this.toolStripStatusLabelSeparator,
            this.toolStripStatusLabelBattery,
            this.toolStripProgressBarBattery,
            this.toolStripStatusLabelStatus,
            this.toolStripProgressBarProgress});
			this.statusStrip.Location = new System.Drawing.Point(0, 676);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.ShowItemToolTips = true;
			this.statusStrip.Size = new System.Drawing.Size(1008, 24);
			this.statusStrip.TabIndex = 19;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripStatusLabelArrival
			// 
			this.toolStripStatusLabelArrival.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelArrival.Name = "toolStripStatusLabelArrival";
			this.toolStripStatusLabelArrival.Size = new System.Drawing.Size(39, 19);
			this.toolStripStatusLabelArrival.Text = "arrival";
			// 
			// toolStripStatusLabelCode
			// 
			this.toolStripStatusLabelCode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelCode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelCode.Name = "toolStripStatusLabelCode";
			this.toolStripStatusLabelCode.Size = new System.Drawing.Size(650, 19);
			this.toolStripStatusLabelCode.Spring = true;
			this.toolStripStatusLabelCode.Text = "code";
			this.toolStripStatusLabelCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabelTestMode
			// 
			this.toolStripStatusLabelTestMode.BackColor = System.Drawing.SystemColors.Highlight;
			this.toolStripStatusLabelTestMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelTestMode.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.toolStripStatusLabelTestMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripStatusLabelTestMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripStatusLabelTestMode.Name = "toolStripStatusLabelTestMode";
			this.toolStripStatusLabelTestMode.Size = new System.Drawing.Size(60, 19);
			this.toolStripStatusLabelTestMode.Text = "test mode";
			this.toolStripStatusLabelTestMode.Visible = false;
			this.toolStripStatusLabelTestMode.Click += new System.EventHandler(this.toolStripStatusLabelTestMode_Click);
			this.toolStripStatusLabelTestMode.DoubleClick += new System.EventHandler(this.toolStripStatusLabelTestMode_DoubleClick);
			// 
			// toolStripStatusLabelTrain
			// 
			this.toolStripStatusLabelTrain.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelTrain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelTrain.Name = "toolStripStatusLabelTrain";
			this.toolStripStatusLabelTrain.Size = new System.Drawing.Size(35, 19);
			this.toolStripStatusLabelTrain.Text = "train";
			// 
			// toolStripStatusLabelSeparator
			// 
			this.toolStripStatusLabelSeparator.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelSeparator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelSeparator.Name = "toolStripStatusLabelSeparator";
			this.toolStripStatusLabelSeparator.Size = new System.Drawing.Size(4, 19);
			// 
			// toolStripStatusLabelBattery
			// 
			this.toolStripStatusLabelBattery.AutoSize = false;
			this.toolStripStatusLabelBattery.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelBattery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelBattery.Name = "toolStripStatusLabelBattery";
			this.toolStripStatusLabelBattery.Size = new System.Drawing.Size(120, 19);
			this.toolStripStatusLabelBattery.Text = "battery level";
			this.toolStripStatusLabelBattery.Visible = false;
			// 
			// toolStripProgressBarBattery
			// 
            this.toolStripProgressBarBattery.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripProgressBarBattery.CriticalValue = 0;
			this.toolStripProgressBarBattery.ForeColor = System.Drawing.Color.LimeGreen;
			this.toolStripProgressBarBattery.ForeColorCritical = System.Drawing.Color.LimeGreen;
			this.toolStripProgressBarBattery.ForeColorNonCritical = System.Drawing.Color.LimeGreen;
            this.toolStripProgressBarBattery.Margin = new System.Windows.Forms.Padding(0, 3, 5, 3);
			this.toolStripProgressBarBattery.Marquee = false;
			this.toolStripProgressBarBattery.MarqueeAnimationSpeed = 250;
			this.toolStripProgressBarBattery.Maximum = 100;
			this.toolStripProgressBarBattery.Minimum = 0;
			this.toolStripProgressBarBattery.Name = "toolStripProgressBarBattery";
			this.toolStripProgressBarBattery.Size = new System.Drawing.Size(100, 18);
			this.toolStripProgressBarBattery.Value = 0;
			this.toolStripProgressBarBattery.Visible = false;
			// 
			// toolStripStatusLabelStatus
			// 
			this.toolStripStatusLabelStatus.AutoSize = false;
			this.toolStripStatusLabelStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
			this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(160, 19);
			this.toolStripStatusLabelStatus.Text = "status";
			// 
			// toolStripProgressBarProgress
			// 
            this.toolStripProgressBarProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripProgressBarProgress.CriticalValue = 0;
			this.toolStripProgressBarProgress.ForeColor = System.Drawing.Color.LimeGreen;
			this.toolStripProgressBarProgress.ForeColorNonCritical = System.Drawing.Color.LimeGreen;
            this.toolStripProgressBarProgress.Margin = new System.Windows.Forms.Padding(0, 3, 5, 3);
			this.toolStripProgressBarProgress.Marquee = false;
			this.toolStripProgressBarProgress.MarqueeAnimationSpeed = 250;
			this.toolStripProgressBarProgress.Maximum = 100;
			this.toolStripProgressBarProgress.Minimum = 0;
			this.toolStripProgressBarProgress.Name = "toolStripProgressBarProgress";
			this.toolStripProgressBarProgress.Size = new System.Drawing.Size(100, 18);
			this.toolStripProgressBarProgress.Value = 0;
			// 
			// FormMain
			// 
			this.AllowDrop = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1008, 700);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.rightSandBarDockResults);
			this.Controls.Add(this.rightSandBarDockHelp);
			this.Controls.Add(this.leftSandBarDock);
			this.Controls.Add(this.bottomSandBarDock);
			this.Controls.Add(this.topSandBarDock);
			this.Controls.Add(this.statusStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(1024, 738);
			this.Name = "FormMain";
			this.Text = "DataMan Setup Tool";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.Shown += new System.EventHandler(this.FormMain_Shown);
			this.LocationChanged += new System.EventHandler(this.FormMain_LocationChanged);
			this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMain_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FormMain_Layout);
			this.Resize += new System.EventHandler(this.FormMain_Resize);
			this.topSandBarDock.ResumeLayout(false);
			this.toolBarSetups.ResumeLayout(false);
			this.toolBarSetups.PerformLayout();
			this.rightSandBarDockHelp.ResumeLayout(false);
			this.containerBarHelp.ResumeLayout(false);
            this.containerBarClientPanelHelp.ResumeLayout(false);
			this.leftSandBarDock.ResumeLayout(false);
			this.containerBarBasicView.ResumeLayout(false);
			this.containerBarClientPanel.ResumeLayout(false);
			this.splitContainerTasks.Panel1.ResumeLayout(false);
			this.splitContainerTasks.Panel2.ResumeLayout(false);
			this.splitContainerTasks.ResumeLayout(false);
			this.panelAdvanced.ResumeLayout(false);
			this.rightSandBarDockResults.ResumeLayout(false);
			this.containerBarResults.ResumeLayout(false);
            this.containerBarClientPanelResults.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
