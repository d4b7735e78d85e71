namespace Cognex.GalnoRia.DataMan.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Drawing;
	using System.IO;
	using System.Net;
	using System.Reflection;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.Business;
	using Cognex.GalnoRia.DataMan.Data;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UIBase.Controls;
	using Cognex.GalnoRia.DataMan.Utils;

	/// <summary>
	/// The start of the main window: its constructor and Load handler, the members the other parts
	/// use, and the wiring of a new connection's manager to the window.
	/// </summary>
	public partial class FormMain : Form, IFileDragDestination
	{
		#region Parameter paths
		private const string freezeImageId = "/Camera/Freeze image";
		private const string singleStepId = "/Camera/Single step";
		private const string liveDisplayEnabledPathId = "/Communication/Interfaces/Input/Live image display";
		private const string triggerModePathId = "/Communication/Interfaces/Input/Trigger mode";
		private const string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";
		private const string dodUidDMPathId = "/Data Matrix/Data Validation/DoD UID";
		private const string isoDMPathId = "/Data Matrix/Data Validation/ISO validation";
		private const string gs1DMPathId = "/Data Matrix/Data Validation/GS1 validation";
		private const string patternMatchDMPathId = "/Data Matrix/Data Validation/Pattern match";
		private const string matchStringValidationDMPathId = "/Data Matrix/Data Validation/Match String Validation/Enabled";
		private const string dodUidDotCodePathId = "/DotCode/Data Validation/DoD UID";
		private const string isoDotCodePathId = "/DotCode/Data Validation/ISO validation";
		private const string gs1DotCodePathId = "/DotCode/Data Validation/GS1 validation";
		private const string patternMatchDotCodePathId = "/DotCode/Data Validation/Pattern match";
		private const string matchStringValidationDotCodePathId = "/DotCode/Data Validation/Match String Validation/Enabled";
		private const string dodUidQRPathId = "/QR/Data Validation/DoD UID";
		private const string isoQRPathId = "/QR/Data Validation/ISO validation";
		private const string gs1QRPathId = "/QR/Data Validation/GS1 validation";
		private const string patternMatchQRPathId = "/QR/Data Validation/Pattern match";
		private const string matchStringValidationQRPathId = "/QR/Data Validation/Match String Validation/Enabled";
		private const string dodUid1DPathId = "/1D Barcode/Data Validation/DoD UID";
		private const string iso1DPathId = "/1D Barcode/Data Validation/ISO validation";
		private const string gs11DPathId = "/1D Barcode/Data Validation/GS1 validation";
		private const string patternMatch1DPathId = "/1D Barcode/Data Validation/Pattern match";
		private const string matchStringValidation1DPathId = "/1D Barcode/Data Validation/Match String Validation/Enabled";
		private const string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";
		private const string learnedInfoPathId = "/Decoder/Learning/Model Information";
		private const string learnedSymbologyPathId = "/Decoder/Learning/Learned symbology";
		private const string batteryLevelPathId = "/Power Management/Battery level";
		private const string wifiReaderChargingPathId = "/Power Management/Charging";
		private const string signalStrengthPathId = "/Communication/Interfaces/Wifi/Signal strength";
		private const string enabledLicensesPathId = "/Info/Software/Enabled licenses";
		private const string testModeActivePathId = "/Communication/Test mode/Active";
		#endregion

		#region Fields
		/// <summary>The panes in the window, keyed by their title in the current language.</summary>
		private Dictionary<string, PaneBase> panes = new Dictionary<string, PaneBase>();
		/// <summary>The connected device's panes in the order of the tree.</summary>
		private List<PaneBase> panesOrdered = new List<PaneBase>();
		/// <summary>The developer view (the advanced pane) and the normal view (the tree's panel), keyed by their menu texts.</summary>
		private Dictionary<string, Control> viewModes = new Dictionary<string, Control>();
		/// <summary>Language codes of the language menu, each true when the system has the language.</summary>
		private Hashtable AvailableLanguages = new Hashtable();
		private string curLanguage;
		private string lastLanguage;
		private ProgressDialog progressDialog = new ProgressDialog();
		private ProgressDialogImgUpload progressDialogImgUpload = new ProgressDialogImgUpload();
		private ProgressDialogImgUpload progressDialogImagesUpload = new ProgressDialogImgUpload();
		private ProgressDialogImgUpload getAndSaveSnapshotDialog = new ProgressDialogImgUpload();
		private SnapshotDialog getSnapshotDialog = new SnapshotDialog();
		private PreferencesSettings preferencesSettings = new PreferencesSettings();
		private AdvancedTreeState CurrentAdvancedTreeState = new AdvancedTreeState();
		private Hashtable customDevMenuItems = new Hashtable();
		/// <summary>Titles of the panes left for the light settings when code quality is switched on.</summary>
		private List<string> dialogs_to_disable_on_verifier = new List<string>();
		private List<ContentParameter> mContentParameters = new List<ContentParameter>();
		private string mCurConfigFolder, mCurImageFolder, mCurScriptFolder, mCurLicenseFolder, mCurFirmwareFolder;
		private string mKnowledgeBaseFile, mApplicationDataFolder, versionString, loadedHelpLanguage;
		private string mCodeStringOrig = string.Empty;
		private string comPortPriorToFirmwareUpdate = string.Empty;
		private string lBitUploadInfoExtBinaryFileName, lBitUploadInfoLicenseFileName, lBitUploadInfoLicenseFileExt;
		private bool doDisplayRebootMessageBox = true;
		private bool openupdatefirmwaredialogonlyoncestartingwithcorrectfirmwarefolder = true;
		private int formSizeX, formSizeY;
		#endregion

		#region Construction
		/// <summary>Creates the main window for the given command line.</summary>
		public FormMain(FormMainParameters parameters)
		{
			mFormMainParameters = parameters;
			mDevModeKey = parameters.mDevModeKey;
			mDevModeDialog = parameters.mDevModeDialog;
			InitializeComponent();
			formSizeX = Width;
			formSizeY = Height;
			// Discovery probes the address and port of the settings (none: the broadcast address, the default port).
			string settingsFolder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				CompanySpecificResources.ApplicationDataFolder.Replace('\\', Path.DirectorySeparatorChar)), Application.ProductVersion);
			string discoveryAddress = ConfigurationManager.AppSettings["DiscoveryAddress"];
			string discoveryPort = ConfigurationManager.AppSettings["DiscoveryPort"];
			mMainGuiManager = new MainGuiManager(new DiscoveryManager(discoveryAddress == null ? IPAddress.Broadcast : IPAddress.Parse(discoveryAddress),
				discoveryPort == null ? DiscoveryManager.DefaultDiscoveryPort : Int32.Parse(discoveryPort), Path.Combine(settingsFolder, "userDevices")));
			mMainGuiManager.AllPanes = parameters.mAllPanes;
			mMainGuiManager.ManagerCreated += new EventHandler(mMainGuiManager_ManagerCreated);
			mMainGuiManager.TimerReconnect.Tick += new EventHandler(timerReconnect_Tick);
			mMainGuiManager.TimerReconnectProgressDialog.Tick += new EventHandler(timerReconnectProgressDialog_Tick);
			Program.MainGuiManager = mMainGuiManager;
			mReadSetupManager = new ReadSetupManager(setupSelector, mMainGuiManager);
			mReadSetupManager.OnSetupChanged += new EventHandler(ReadSetupManager_OnSetupChanged);
			HelpManager = new WebBrowserHelpManager(webBrowserHelp);
			formStateFilePath = Path.Combine(mMainGuiManager.VersionSpecificAppSettingsFolder, formStateFileName);
			mCurConfigFolder = mCurImageFolder = mCurScriptFolder = mCurLicenseFolder = mCurFirmwareFolder =
				Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			advancedPane = new AdvancedPane(mMainGuiManager);
			PaneManager.ConnectionPane = new ConnectionPane(parameters, mMainGuiManager);
			PaneManager.ConnectionPane.ConnectClicked += new EventHandler(connectionPane_ConnectClicked);
			PaneManager.ConnectionPane.ConnectFailed += new EventHandler(connectionPane_ConnectFailed);
			PaneManager.ConnectionPane.ConnectedDeviceUpdated += new EventHandler(connectionPane_ConnectedDeviceUpdated);
			PaneManager.ConnectionPane.InitWithoutConnection();
			ConnectionWanted += delegate { PaneManager.ConnectionPane.DoConnectDisconnect(DeviceConnectionType.nothingSpecial); };
			panelMain.Resize += new EventHandler(panelMain_Resize);
			treeViewAdvanced.AfterSelect += new TreeViewEventHandler(treeViewAdvanced_AfterSelect);
			toolBarCodeQuality.VisibleChanged += new EventHandler(toolBarCodeQuality_VisibleChanged);
			DragEnter += new DragEventHandler(FormMain_DragEnter);
			DragDrop += new DragEventHandler(FormMain_DragDrop);

			msgFilter = new MyMessageFilter(this);
			Application.AddMessageFilter(msgFilter);
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			BrandForm();
			SetVersionString();
			LogDebugHeader(true);
			CheckAvailableLanguages();
			LoadStoredFormState();
			LoadStoredLanguageSetting();
			ResetStatusBarFields();
			// The start screen: the connection pane alone in the tree view, no developer menus.
			RemoveAllDynamicPanes();
			SetCurrentPane(PaneManager.ConnectionPane, true);
			SetAdvancedView();
			InitPaneAccessMethod();
		}
		#endregion

		#region Connection
		/// <summary>True while the window has a connected device.</summary>
		private bool Connected
		{
			get { return mManager != null && mManager.Connected; }
		}

		/// <summary>
		/// A connect is starting with a new manager: the connection pane connects through it and the
		/// window follows its events (mManager_SetupsArrived builds the window for the device).
		/// </summary>
		private void mMainGuiManager_ManagerCreated(object sender, EventArgs e)
		{
			SubscribeManager(false);
			mManager = mMainGuiManager.Manager;
			PaneManager.ConnectionPane.Manager = mManager;
			SubscribeManager(true);
		}

		/// <summary>The connection closed: the window goes back to the start screen (the times are kept for the debug information).</summary>
		private void mManager_ConnectedChanged(object sender, EventArgs e)
		{
			if (mManager != null && sender == mManager && mManager.Connected)
				LastConnectEvent = DateTime.Now;
			if (mManager == null || mManager.Connected || sender != mManager)
				return;
			LastDisconnectEvent = DateTime.Now;
			if (mInitialized)
				UnInit();
			UnInitDynamicPanels();
			RemoveAllDynamicPanes();
			SetCurrentPane(PaneManager.ConnectionPane, true);
			ResetStatusBarFields();
			SubscribeManager(false);
			mManager = null;
			mInitialized = false;
			updateTitleBar();
		}

		private void SubscribeManager(bool subscribe)
		{
			ManagerBase m = mManager;
			if (m == null)
				return;
			if (subscribe)
			{
				m.ConnectedChanged += mManager_ConnectedChanged;
				m.SetupsArrived += mManager_SetupsArrived;
				m.CodeReadArrived += mManager_CodeReadArrived;
				m.HttpPutStatusXmlArrived += mManager_HttpPutStatusXmlArrived;
				m.MessageArrived += mManager_MessageArrived;
				m.ErrorArrived += mManager_ErrorArrived;
				m.BusyChanged += mManager_BusyChanged;
				m.ConnectionLost += mManager_ConnectionLost;
				m.RebootRequested += mManager_RebootRequested;
				m.ReceivedSomethingUnexpectedTalkStream += mManager_ReceivedSomethingUnexpectedTalkStream;
				m.CanTrainChanged += mManager_CanTrainChanged;
				m.SaveBurstMenuMsg += mManager_SaveBurstMenuMsg;
				m.vsBmpArrived += mManager_vsBmpArrived;
				m.vsBmpCanceled += mManager_vsBmpCanceled;
				m.ImageWindowShowStateChanged += mManager_ImageWindowShowStateChanged;
				m.GetSnapshotArrived += mManager_GetSnapshotArrived;
				m.ProcessMonitorStateChanged += mManager_ProcessMonitorStateChanged;
				m.GeneralProgressChanged += mManager_GeneralProgressChanged;
				m.LiveStreamFrameArrived += mManager_LiveStreamFrameArrived;
				m.TabIndexChanged += Manager_TabIndexChanged;
			}
			else
			{
				m.ConnectedChanged -= mManager_ConnectedChanged;
				m.SetupsArrived -= mManager_SetupsArrived;
				m.CodeReadArrived -= mManager_CodeReadArrived;
				m.HttpPutStatusXmlArrived -= mManager_HttpPutStatusXmlArrived;
				m.MessageArrived -= mManager_MessageArrived;
				m.ErrorArrived -= mManager_ErrorArrived;
				m.BusyChanged -= mManager_BusyChanged;
				m.ConnectionLost -= mManager_ConnectionLost;
				m.RebootRequested -= mManager_RebootRequested;
				m.ReceivedSomethingUnexpectedTalkStream -= mManager_ReceivedSomethingUnexpectedTalkStream;
				m.CanTrainChanged -= mManager_CanTrainChanged;
				m.SaveBurstMenuMsg -= mManager_SaveBurstMenuMsg;
				m.vsBmpArrived -= mManager_vsBmpArrived;
				m.vsBmpCanceled -= mManager_vsBmpCanceled;
				m.ImageWindowShowStateChanged -= mManager_ImageWindowShowStateChanged;
				m.GetSnapshotArrived -= mManager_GetSnapshotArrived;
				m.ProcessMonitorStateChanged -= mManager_ProcessMonitorStateChanged;
				m.GeneralProgressChanged -= mManager_GeneralProgressChanged;
				m.LiveStreamFrameArrived -= mManager_LiveStreamFrameArrived;
				m.TabIndexChanged -= Manager_TabIndexChanged;
			}
		}

		/// <summary>A change needs a reboot of the device: the user is asked to apply it and reboot.</summary>
		private void mManager_RebootRequested(object sender, EventArgs e)
		{
			ShowApplyAndRebootMessageBox();
		}

		private void ReadSetupManager_OnSetupChanged(object sender, EventArgs e)
		{
			// The panes and their dialogs are bound again, to the parameters of the active read
			// setup; the table view shows its values.
			if (Connected && panesInitialised)
			{
				foreach (PaneBase pane in panes.Values)
				{
					if (pane is TableViewPane || pane is ReadSetupsPane)
						continue;
					SetPaneManagerSafe(pane, null);
					SetPaneManagerSafe(pane, mManager);
					if (pane.Dialogs == null)
						continue;
					foreach (PaneDialogBase dialog in pane.Dialogs.Values)
					{
						SetPaneDialogManagerSafe(dialog, null);
						SetPaneDialogManagerSafe(dialog, mManager);
					}
				}
				UpdateTableViewPaneData();
			}
		}
		#endregion

		#region Language
		/// <summary>
		/// Gives the window's texts in the current language: each menu item whose field name, with a
		/// capital first letter, is a string key; the language entries; the panes (re-keyed under their new titles), the
		/// tree nodes of the panes and their dialogs, and the view modes.
		/// </summary>
		private void SetLanguage()
		{
			foreach (FieldInfo field in typeof(FormMain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				PropertyInfo text = field.FieldType.GetProperty("Text", typeof(string));
				object item = field.GetValue(this);
				if (field.Name.StartsWith("menu") && text != null && text.CanWrite && item != null)
				{
					string value = UIResources.GetString(Char.ToUpperInvariant(field.Name[0]) + field.Name.Substring(1));
					if (value != null)
						text.SetValue(item, value, null);
				}
			}
			// The language entries carry their language's code; each shows the language's own name.
			foreach (TD.SandBar.ToolbarItemBase item in menuBarItemLanguage.Items)
				item.Text = new System.Globalization.CultureInfo((string)item.Tag).NativeName;
			// A pane's SetLanguage retitles its dialogs and may key them anew (InitDialogs keys them by the
			// title they had): each dialog node keeps its dialog, and takes its new title and key below.
			Dictionary<TreeNode, PaneDialogBase> dialogNodes = new Dictionary<TreeNode, PaneDialogBase>();
			foreach (TreeNode node in treeViewAdvanced.Nodes)
				foreach (TreeNode dialogNode in node.Nodes)
					if (panes.ContainsKey(node.Text) && panes[node.Text].Dialogs.ContainsKey(dialogNode.Name))
						dialogNodes[dialogNode] = panes[node.Text].Dialogs[dialogNode.Name];
			Dictionary<string, PaneBase> oldPanes = new Dictionary<string, PaneBase>(panes);
			panes.Clear();
			foreach (PaneBase pane in oldPanes.Values)
			{
				pane.SetLanguage();
				panes[pane.TitleText] = pane;
			}
			PaneManager.ConnectionPane.SetLanguage();
			foreach (TreeNode node in treeViewAdvanced.Nodes)
			{
				if (oldPanes.ContainsKey(node.Text))
					node.Text = oldPanes[node.Text].TitleText;
			}
			foreach (KeyValuePair<TreeNode, PaneDialogBase> pair in dialogNodes)
			{
				pair.Key.Text = pair.Value.Text;
				foreach (KeyValuePair<string, PaneDialogBase> dialog in panes[pair.Key.Parent.Text].Dialogs)
					if (dialog.Value == pair.Value)
						pair.Key.Name = dialog.Key;
			}
			// The Tasks toolbar and menu find their pane by its title (bi_Activate, mbi_Activate).
			foreach (TD.SandBar.ButtonItemBase item in toolBarTasks.Items)
				if (oldPanes.ContainsKey(item.ToolTipText))
					item.ToolTipText = oldPanes[item.ToolTipText].TitleText;
			foreach (TD.SandBar.ToolbarItemBase item in menuBarItemTasks.Items)
				if (oldPanes.ContainsKey(item.Text))
					item.Text = oldPanes[item.Text].TitleText;
			viewModes.Clear();
			viewModes.Add(UIResources.GetString("MenuButtonItemViewSecret"), advancedPane);
			viewModes.Add(UIResources.GetString("MenuButtonItemViewAdvanced"), panelAdvanced);
			dialogs_to_disable_on_verifier = new List<string>(new string[] { UIResources.GetString("QuickSetupPaneName"),
				UIResources.GetString("TuningPaneName"), UIResources.GetString("SetupPaneName") });
			toolStripStatusLabelStatus.Text = UIResources.GetString(Connected ? "FormMainConnected" : "FormMainDisconnected");
		}
		#endregion

		#region Drag and drop
		/// <summary>Files dragged over the window get a copy effect when the window would take them.</summary>
		private void FormMain_DragEnter(object sender, DragEventArgs e)
		{
			string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
			e.Effect = files != null && CheckOrProcessFilesDraggedToApp(files, false) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		/// <summary>Files dropped on the window are processed: images, configuration, format, firmware or licence.</summary>
		private void FormMain_DragDrop(object sender, DragEventArgs e)
		{
			string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
			if (files != null)
				CheckOrProcessFilesDraggedToApp(files, true);
		}
		#endregion

		#region Tree and status bar
		private void ChangeTreeNodeColor(Color color)
		{
			ChangeTreeNodeColor(color, null, imageListTreeViewIconsGr);
		}

		private void ChangeTreeNodeColorForProcessMonitor(Color color)
		{
			ChangeTreeNodeColor(color, delegate(TreeNode node) { return node.Text == UIResources.GetString("ProcessMonitorPaneName"); },
				imageListTreeViewIconsGrForProcessMonitor);
		}

		private void ChangeTreeNodeColorForLiveMode(Color color)
		{
			ChangeTreeNodeColor(color, delegate(TreeNode node) { return panes.ContainsKey(node.Text) && panes[node.Text].SupportsLiveDisplay; },
				imageListTreeViewIconsGrForLiveMode);
		}

		private void ChangeTreeNodeColorForCodeQualityMode(Color color)
		{
			ChangeTreeNodeColor(color, delegate(TreeNode node) { return !dialogs_to_disable_on_verifier.Contains(node.Text); },
				imageListTreeViewIcons);
		}

		/// <summary>
		/// Colours the tree's pane nodes and their dialog nodes: with Black all of them and the normal
		/// icons; otherwise those that keep does not spare (all when keep is null) and the given icons.
		/// </summary>
		private void ChangeTreeNodeColor(Color color, Predicate<TreeNode> keep, ImageList icons)
		{
			bool black = color.ToArgb() == Color.Black.ToArgb();
			treeViewAdvanced.ImageList = black ? imageListTreeViewIcons : icons;
			foreach (TreeNode node in treeViewAdvanced.Nodes)
			{
				node.ForeColor = (black || keep == null || !keep(node)) ? color : Color.Black;
				foreach (TreeNode dialogNode in node.Nodes)
					dialogNode.ForeColor = node.ForeColor;
			}
		}

		/// <summary>
		/// Shows the pane, or the pane's dialog, of the node the user selected; nothing while the
		/// tree is switched off (SetAdvancedView selects nodes that way).
		/// </summary>
		private void treeViewAdvanced_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode paneNode = e.Node.Parent ?? e.Node;
			if (!treeViewAdvanced.Enabled || !panes.ContainsKey(paneNode.Text))
				return;
			PaneBase pane = panes[paneNode.Text];
			if (e.Node.Parent == null)
				SetCurrentPane(pane);
			else if (pane.Dialogs != null && pane.Dialogs.ContainsKey(e.Node.Name))
				SetCurrentPane(pane.Dialogs[e.Node.Name]);
		}

		/// <summary>Expands the pane nodes that were expanded when the tree state was saved.</summary>
		private void RestoreExpandedState()
		{
			foreach (TreeNode node in treeViewAdvanced.Nodes)
			{
				bool expanded;
				if (panes.ContainsKey(node.Text) && CurrentAdvancedTreeState.ExpandedNode.TryGetValue(panes[node.Text].Name, out expanded) && expanded)
					node.Expand();
			}
		}

		/// <summary>Shows the last read code and its arrival time in the status bar.</summary>
		private void UpdateLastReadCodeOnStatusbar()
		{
			if (lastCodeReadResult == null)
				return;
			toolStripStatusLabelArrival.Text = lastCodeReadResult.TimeStamp.ToString("HH:mm:ss");
			mCodeStringOrig = lastCodeReadResult.CodeString ?? string.Empty;
			toolStripStatusLabelCode.Text = mCodeStringOrig;
			SetStatusBarCodeString();
		}
		#endregion

		#region Focus and mouse
		/// <summary>The control that holds the keyboard focus in the active window, or null.</summary>
		private static Control GetFocusControl()
		{
			Control control = Form.ActiveForm;
			while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
				control = ((ContainerControl)control).ActiveControl;
			return control != null && control.Focused ? control : null;
		}

		/// <summary>The innermost visible control of this window under the mouse pointer, or null.</summary>
		private Control GetYoungestChildUnderMouse()
		{
			Control child = null;
			for (Control next = this; next != null; next = next.GetChildAtPoint(next.PointToClient(Cursor.Position), GetChildAtPointSkip.Invisible))
				child = next;
			return child == this ? null : child;
		}
		#endregion

		#region Quick setup button
		private void buttonQuickSetup_Click(object sender, EventArgs e)
		{
			if (PaneManager.QuickSetupPane != null && PaneManager.QuickSetupPane.Active)
				SetCurrentPane(PaneManager.QuickSetupPane, true);
		}

		private void buttonQuickSetup_GotFocus(object sender, EventArgs e)
		{
			buttonQuickSetup.Font = new Font(buttonQuickSetup.Font, FontStyle.Bold | FontStyle.Underline);
		}

		private void buttonQuickSetup_LostFocus(object sender, EventArgs e)
		{
			buttonQuickSetup.Font = new Font(buttonQuickSetup.Font, FontStyle.Bold);
		}
		#endregion
	}
}
