/*
 * Sets up and drives the pane that lists serial ports, network devices and HID devices and lets
 * the user connect to one. The constructor builds the tree view, the connection parameter sets and
 * the disconnected state. InitWithoutConnection then subscribes to the discovery manager, starts
 * the COM port search, fills the packet size and speed lists, restores stored settings and applies
 * command-line overrides. InitWithConnection and UninitConnection attach and detach the handlers
 * for the connected manager. Button enabling, warning text and developer-mode panels are
 * recomputed from the connection state, the selected tree node and the combo box values.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.Data.Serial;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Business;
using System.Net.NetworkInformation;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class ConnectionPane : PaneBase, IDeveloperMode
    {
        /// <summary>
        /// The lastSelectedDeviceKey is the selected device to be highlighted after the TreeView refresh.
        /// </summary>
        private String lastSelectedDeviceKey = "";

        /// <summary>
        /// The ensureVisible bool should be set to false as soon as the treeview has been rebuilt
        /// </summary>
        private Boolean ensureVisible = true;
        /// <summary>
        /// Replaced in the constructor by the caller's parameters. InitWithoutConnection reads its
        /// packet size, speed and TCP port, treating -1 (and a port of 0 or less) as "not given".
        /// </summary>
        private FormMain.FormMainParameters mFormMainParameters = new FormMain.FormMainParameters();

        /// <summary>
        /// Returns if the process monitor pane was active when we connected
        /// </summary>
        public bool DirectProcessMonitor
        {
            get { return directProcessMonitor; }
        }

        /// <summary>
        /// Public status colours for the pane's connection states.
        /// </summary>
        public readonly Color DisconnectedColor = Color.Red;
        public readonly Color ConnectingColor = Color.Yellow;
        public readonly Color ConnectedColor = Color.Green;
        public readonly Color ConnectingGrayColor = Color.Gray;

        /// <summary>
        /// Loaded from the registry in the constructor. Its EmulatorLicensed flag sets the connect
        /// button colour, the global developer mode in ManagerBase and the connected manager's
        /// DeveloperMode.
        /// </summary>
        private SecurityKey DevMode = new SecurityKey();

        public ConnectionPane(FormMain.FormMainParameters formMainParameters, IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            // InitializeComponent must run first, because every following line touches
            // designer-created controls.
            InitializeComponent();
            mFormMainParameters = formMainParameters;

            // TreeView double buffered, see comment of custom class:
            treeViewPortsAndDevices.ShowNodeToolTips = false;
            // Node tooltips are switched off on the tree view so that only this custom tooltip
            // (500 and 30000 passed as its timings) shows for device nodes.
            toolTipDevice = new TreeViewToolTip(this.components, treeViewPortsAndDevices, 500, 30000);

            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;

            // remember for dynamic resize purposes
            panelBackHeightOriginal = panelBack.Height;
            // These sizes are captured before any resize or language change alters them.
            // SetLanguage uses the original button panel width as the minimum when it moves the
            // splitter.
            buttonPanelWidthOriginal = splitContainerDevices.Panel2.Width;

            Text = TitleText = UIResources.GetString("ConnectionPaneName");
            Name = UIResources.GetString("ConnectionPaneNameEnglish");

            DevMode.LoadFromRegistry();
            InitPossibleConnParamsAndRB();
            // The pane starts in the disconnected state before any device has been discovered.
            SetDisconnected();
            // The handler runs whenever a local network address changes, so the network device
            // list can follow adapter changes.
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);

            treeViewPortsAndDevices.ImageList = ImageListUtils.InitializeDeviceImageList();
        }

        /// <summary>
        /// Set the color of the connect button
        /// conditions:
        /// keyfile present or emulator licensed -> 
        ///     red background
        /// </summary>
        public void SetConnectButtonColor()
        {
            // Falls back to a fixed relative folder when no application data folder is configured.
            string applicationDataFolder = CompanySpecificResources.ApplicationDataFolder ?? "Cognex\\DataMan\\Setup Tool v5.4.3";
            // The key file is looked for two directory levels above the application data folder
            // ("\..\.." is appended before Path.Combine adds the file name).
            bool isKeyFilePresent = Authorization.CheckVsitKeyfilePresent(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + applicationDataFolder + "\\..\\..", ".vsit"));

            bool isEmulatorLic = DevMode.EmulatorLicensed;
            if (isKeyFilePresent || isEmulatorLic)
            {
                // FlatStyle.Standard is needed because with FlatStyle.System Windows draws the
                // button itself and ignores BackColor, so the red would not show.
                buttonConnectDisconnect.FlatStyle = FlatStyle.Standard;
                buttonConnectDisconnect.BackColor = Color.Red;
            }
            else
            {
                buttonConnectDisconnect.FlatStyle = FlatStyle.System;
                buttonConnectDisconnect.BackColor = SystemColors.ButtonFace;
            }
        }

        public DeviceVersion FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        public DeviceVersion StartupVersion
        {
            get { return startupVersion; }
            set { startupVersion = value; }
        }

        private Boolean IsFirmwareVersion3_5()
        {
            // A null version counts as below the threshold, so a missing firmware version and an
            // old one give the same answer.
            return (FirmwareVersion != null && FirmwareVersion >= new DeviceVersion("3.5.0"));
        }

        private Boolean IsStartupVersion3_5()
        {
            // This uses its own threshold of "2.05.0", not the firmware's "3.5.0". A null startup
            // version counts as below it.
            return (StartupVersion != null && StartupVersion >= new DeviceVersion("2.05.0"));
        }

        private Boolean DisplayNonStandardWarning()
        {
            // The warning is raised if any one setting is off the default: a type other than the
            // cabled reader, a packet size other than the discovery manager's default, or a speed
            // other than 115200. Both combo boxes must already hold a selected int for the casts
            // to succeed.
            bool displayWarning =
                !radioButtonCabledReader.Checked ||
                (int)comboBoxPacketSize.SelectedItem != _MainGuiManager.DiscoveryManager.DefaultPacketSize ||
                ((int)comboBoxConnectionSpeed.SelectedItem != 115200);
            return displayWarning;
        }

        private Boolean DisplayUpdateMismatchWarning()
        {
            // A mismatch means exactly one of the two versions meets its threshold. For example,
            // firmware 3.6.0 (true) with startup 2.04.0 (false) gives true.
            bool displayWarning = IsFirmwareVersion3_5() != IsStartupVersion3_5();

            if (mManager != null)
            {
                // The mismatch warning is limited to the three listed device IDs. When no manager
                // exists this filter is skipped, but the connected-state check below still
                // suppresses the warning.
                if (!mManager.IsDeviceIDOneOf(DeviceID.DMX, DeviceID.Igor, DeviceID.DM8200))
                {
                    displayWarning = false;
                }
            }

            if (connectionState != ConnectionState.Connected)
            {
                displayWarning = false;
            }

            return displayWarning;
        }

        private Boolean DisplayWarning()
        {
            // The combined result decides whether the warning panel is shown at all. The two parts
            // are checked separately where the label text has to be chosen.
            return DisplayNonStandardWarning() || DisplayUpdateMismatchWarning();
        }

        public override void SetLanguage()
        {
            Text = TitleText = UIResources.GetString("ConnectionPaneName");
            Name = UIResources.GetString("ConnectionPaneNameEnglish");

            groupBoxConnectionStatus.Text = UIResources.GetString("GBStatus");
            groupBoxDevices.Text = UIResources.GetString("gbPort");  // not labeled gbDevices to allow additional translation without a version update
            buttonAddDevice.Text = UIResources.GetString("btnAddDevice");
            buttonForceNetworkSettings.Text = UIResources.GetString("btnForceNetworkSettings");
            radioButtonCabledReader.Text = UIResources.GetString("ConnectionTypeCabled");
            radioButtonBaseStation.Text = UIResources.GetString("ConnectionTypeBluetooth");
            radioButtonSerCon.Text = UIResources.GetString("ConnectionTypeSerial");
            labelPacketSize.Text = UIResources.GetString("ConnectionTypePacketSize");

            dropDownButtonRefreshDevices.SetButtonActions(UIResources.GetString("btnScanPorts"),
                                                          new string[] { UIResources.GetString("refreshNetworkDevicesOnly") });

            deleteToolStripMenuItem.Text = UIResources.GetString("ToolStripMenuItemDelete");
            flashToolStripMenuItem.Text = UIResources.GetString("ToolStripMenuItemFlash");
            editToolStripMenuItem.Text = UIResources.GetString("ToolStripMenuItemEdit");

            // The mismatch warning takes priority over the non-standard-settings warning. Because
            // a mismatch means the two version checks differ, exactly one of the two inner
            // branches sets the text.
            if (DisplayUpdateMismatchWarning())
            {
                if (IsFirmwareVersion3_5() && !IsStartupVersion3_5())
                {
                    labelWarning.Text = UIResources.GetString("lblWarningObsoleteStartupFile");
                }
                else if (!IsFirmwareVersion3_5() && IsStartupVersion3_5())
                {
                    labelWarning.Text = UIResources.GetString("lblWarningObsoleteFirmwareFile");
                }
                panelWarning.Visible = true;
            }
            else if (DisplayNonStandardWarning())
            {
                labelWarning.Text = UIResources.GetString("lblWarning");
                panelWarning.Visible = true;
            }
            else
            {
                panelWarning.Visible = false;
            }

            // resize the button panel to fit the button text if necessary
            Graphics g = CreateGraphics();
            try
            {
                SizeF textSize = g.MeasureString(buttonForceNetworkSettings.Text, this.Font);
                // The splitter is moved so the right panel is at least the original width, or the
                // localized text width plus 20 px if that is wider. For example, width 600,
                // splitter 4, original 120 and text 150 give 600 - 4 - max(120, 170) = 426.
                splitContainerDevices.SplitterDistance = splitContainerDevices.Width - splitContainerDevices.SplitterWidth -
                    Math.Max(buttonPanelWidthOriginal, (int)textSize.Width + 20);
            }
            finally
            {
                // The Graphics object from CreateGraphics is disposed in finally so the handle is
                // released even if measuring throws.
                g.Dispose();
            }

            // Root nodes are addressed by position: 0 is COM ports, 1 is network devices and 2 is
            // HID devices. Each is relabelled only if the tree already contains it.
            if (treeViewPortsAndDevices.Nodes.Count > 0)
            {
                treeViewPortsAndDevices.Nodes[0].Text = GetCOMRootText();
                treeViewPortsAndDevices.Nodes[0].Name = UIResources.GetString("nodeCOMPorts");
            }

            if (treeViewPortsAndDevices.Nodes.Count > 1)
            {
                treeViewPortsAndDevices.Nodes[1].Text = UIResources.GetString("nodeNetworkDevices");
                treeViewPortsAndDevices.Nodes[1].Name = UIResources.GetString("nodeNetworkDevices");
            }

            if (treeViewPortsAndDevices.Nodes.Count > 2)
            {
                treeViewPortsAndDevices.Nodes[2].Text = UIResources.GetString("nodeHIDDevices");
                treeViewPortsAndDevices.Nodes[2].Name = UIResources.GetString("nodeHIDDevices");
            }

            switch (connectionState)
            {
                case ConnectionState.Disconnected:
                    buttonConnectDisconnect.Text = UIResources.GetString("connectString");
                    buttonProcessMonitor.Text = UIResources.GetString("ProcessMonitorPaneName");
                    break;
                case ConnectionState.Connecting:                    
                case ConnectionState.Cancelling:
                    // When the connection was started from the process monitor button
                    // (directProcessMonitor), that button carries the cancel or disconnect text
                    // and the connect button keeps its connect text. Otherwise the roles are
                    // reversed.
                    buttonConnectDisconnect.Text = directProcessMonitor ? UIResources.GetString("connectString") : UIResources.GetString("cancelString");
                    buttonProcessMonitor.Text = directProcessMonitor ? UIResources.GetString("cancelString") : UIResources.GetString("ProcessMonitorPaneName");
                    break;
                case ConnectionState.Connected:
                    buttonConnectDisconnect.Text = directProcessMonitor ? UIResources.GetString("connectString")   : UIResources.GetString("disconnectString");
                    buttonProcessMonitor.Text = directProcessMonitor ? UIResources.GetString("disconnectString") : UIResources.GetString("ProcessMonitorPaneName");
                    break;
            }
        }

        public bool IsConnected()
        {
            return connectionState == ConnectionState.Connected;
        }

        public bool IsConnecting()
        {
            return connectionState == ConnectionState.Connecting;
        }

        public bool IsDisconnected()
        {
            return connectionState == ConnectionState.Disconnected;
        }

        #region IDeveloperMode Members

        public virtual void AppplyDeveloperMode()
        {
            // Both the global manager flag and the button colour come from the registry-loaded
            // emulator licence, not from the DeveloperMode property.
            ManagerBase.SetGlobalDeveloperMode(DevMode.EmulatorLicensed);
            SetConnectButtonColor();
        }

        public virtual void AddSecret()
        {
            // Entering developer mode shows the type and packet size panels and enables the device
            // controls regardless of connection state. The warning panel is hidden while these
            // panels are shown.
            DeveloperMode = true;
            AppplyDeveloperMode();
            panelWarning.Visible = false;
            PerformLayout();

            panelType.Visible = true;
            panelPacketSize.Visible = true;

            buttonAddDevice.Enabled = true;
            buttonForceNetworkSettings.Enabled = true;
            treeViewPortsAndDevices.Enabled = true;
        }

        public virtual void RemoveSecret()
        {
            DeveloperMode = false;

            AppplyDeveloperMode();

            panelType.Visible = false;
            panelPacketSize.Visible = false;

            // Only the non-standard text is set here. If the mismatch warning applies, the label
            // keeps the text last set by SetLanguage.
            if (DisplayNonStandardWarning())
            {
                labelWarning.Text = UIResources.GetString("lblWarning");
            }

            panelWarning.Visible = DisplayWarning();
            PerformLayout();

            // After leaving developer mode, device selection and network commands are available
            // only while disconnected.
            buttonAddDevice.Enabled = connectionState == ConnectionState.Disconnected;
            buttonForceNetworkSettings.Enabled = connectionState == ConnectionState.Disconnected;
            treeViewPortsAndDevices.Enabled = connectionState == ConnectionState.Disconnected;

            this.PerformLayout();
        }

        public virtual Boolean DeveloperMode
        {
            get
            {
                return developerMode;
            }

            set
            {
                developerMode = value;
            }
        }

        #endregion

        public Boolean SetupsArrived
        {
            get { return setupsArrived; }
            set { setupsArrived = value; }
        }

        /// <summary>
        /// Builds the connection parameter sets and the radio buttons in matching order
        /// </summary>
        private void InitPossibleConnParamsAndRB()
        {
            // The three parameter sets and the three radio buttons are built as parallel lists.
            // The saved SelectedRB index picks the same entry in both: 0 is cabled, 1 is base
            // station (FixedSpeed true) and 2 is serial (SerialConnectionToDm7xxx true). All three
            // use packet size 2048 and speed 115200.
            possibleConnParams = new ArrayList();

            possibleConnParams.Add(new ConnectionParameters
            {
                ConnectionMethod = ConnectionMethod.Serial,
                FixedSpeed = false,
                ForceConnect = false,
                PacketSize = 2048,
                PortSpeed = 115200,
                SerialConnectionToDm7xxx = false,
                PortName = "",
                ForcePacketSizeUsage = false
            });

            possibleConnParams.Add(new ConnectionParameters
            {
                ConnectionMethod = ConnectionMethod.Serial,
                FixedSpeed = true,
                ForceConnect = false,
                PacketSize = 2048,
                PortSpeed = 115200,
                SerialConnectionToDm7xxx = false,
                PortName = "",
                ForcePacketSizeUsage = false
            });

            possibleConnParams.Add(new ConnectionParameters
            {
                ConnectionMethod = ConnectionMethod.Serial,
                FixedSpeed = false,
                ForceConnect = false,
                PacketSize = 2048,
                PortSpeed = 115200,
                SerialConnectionToDm7xxx = true,
                PortName = "",
                ForcePacketSizeUsage = false
            });

            possibleConnParamsRB = new ArrayList();
            possibleConnParamsRB.Add(radioButtonCabledReader);
            possibleConnParamsRB.Add(radioButtonBaseStation);
            possibleConnParamsRB.Add(radioButtonSerCon);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                // Removing the discovery handlers stops the discovery manager from calling back
                // into a disposed pane. The try/finally makes sure base.Dispose runs even if this
                // throws.
                _MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_PacketReceived -= new EventHandler(NetworkDeviceSeeker_PacketReceived);
                _MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_DeviceRemoved -= new NetworkDeviceInfoHandler(NetworkDeviceSeeker_DeviceRemoved);
                _MainGuiManager.DiscoveryManager.HIDDeviceSeeker_AvailableDeviceListPopulated -= new HIDDeviceListPopulatedHandler(mManager_HIDDeviceSeeker_AvailableDeviceListPopulated);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Connection

        private void UpdateConnectionButtonStates()
        {
            // can't change in device chanegs messages from background thread - class data has to be
            // protected by sync
            bool enableForceNetwork = false;
            bool enableConnectButton = false;
            bool enableFanuc         = false;
            bool enableChangeToCDC   = false;

            // Need to ensure thread processes connect/disconnect on changed devices.
            lock (treeViewPortsAndDevices)
            {
                // Reading and acting on the selection happens under the lock on the tree view, so
                // a selection cannot change halfway through.
                TreeNode node = treeViewPortsAndDevices.SelectedNode;

                // With no selection or a root node (level 0) selected, only the
                // force-network-settings button is enabled and the connect button stays off.
                if (node != null && node.Level != 0)
                {
                    NetworkDeviceInfo deviceInfo = node.Tag as NetworkDeviceInfo;

                    if (deviceInfo != null)
                    {
                        switch (deviceInfo.InterfaceType)
                        {
                            case DeviceInterfaceType.Serial:
                                // A serial port with no known model can still be connected. The
                                // process monitor button is enabled only when the model's device
                                // ID supports that feature.
                                if (String.IsNullOrEmpty(deviceInfo.ModelNameProp))
                                {
                                    enableFanuc = false;
                                    enableConnectButton = true;
                                    enableForceNetwork = false;
                                }
                                else
                                {
                                    DeviceID COMDeviceID = DataManDeviceDetails.GetDeviceIDFromModelName(deviceInfo.ModelNameProp);
                                    enableFanuc = DataManDeviceDetails.DeviceSupports(ApplicationFeature.FanucCamInspect, COMDeviceID);
                                    enableConnectButton = true;
                                    enableForceNetwork = false;
                                }
                                break;
                            case DeviceInterfaceType.Network:
                                // The device ID from the firmware type ID is tried first. If it is
                                // Unknown, the ID is taken from the model name instead.
                                DeviceID networkDeviceID = DataManDevice.DetermineSetupToolDeviceId(deviceInfo.FirmwareDeviceTypeIdProp);
                                if (networkDeviceID == DeviceID.Unknown)
                                { 
                                    // this fix is a hack, since the device ID is usually missing on the TCP/IP seeker packets.
                                    networkDeviceID = DataManDeviceDetails.GetDeviceIDFromModelName(deviceInfo.ModelNameProp);
                                }
                                enableFanuc = DataManDeviceDetails.DeviceSupports(ApplicationFeature.FanucCamInspect, networkDeviceID);
                                enableConnectButton = DataManDevice.IsConnectableEthernetDevice(networkDeviceID);
                                enableForceNetwork = DataManDeviceDetails.DeviceSupports(ApplicationFeature.AddDevice, networkDeviceID);
                                break;
                            case DeviceInterfaceType.HID:
                                DeviceID legacyBarcodeDeviceID = DataManDeviceDetails.GetDeviceIDFromModelName(deviceInfo.ModelNameProp);
                                // An HID device whose model name maps to no known ID leaves all
                                // four flags false.
                                if (legacyBarcodeDeviceID == DeviceID.Unknown)
                                {
                                    break;
                                }
                                enableFanuc = false;
                                bool hidIsSupported = DataManDeviceDetails.DeviceSupports(ApplicationFeature.HIDConnection, legacyBarcodeDeviceID);
                                enableConnectButton = hidIsSupported;
                                enableForceNetwork = false;
                                enableChangeToCDC = DataManDeviceDetails.DeviceSupports(ApplicationFeature.ChangeToCDC, legacyBarcodeDeviceID);
                                break;
                            default:
                                enableFanuc = false;
                                enableConnectButton = false;
                                enableForceNetwork = false;
                                enableChangeToCDC = false;
                    	        break;
                        }
                    }
                }
                else
                {
                    enableForceNetwork = true;
                }

                buttonProcessMonitor.Enabled = enableFanuc;
                buttonConnectDisconnect.Enabled = enableConnectButton;
                buttonForceNetworkSettings.Enabled = enableForceNetwork;
                buttonChangeToCDC.Enabled = enableChangeToCDC;
            }
        }

        public void InitWithoutConnection()
        {
            // Step order matters here. Deleted COM ports are loaded before GetPortsToSkip is
            // called, and the discovery handlers are attached before the searches and list loads
            // whose results they receive.
            IsFirstTimeInitialization = true;

            LoadDeletedComPorts();

            _MainGuiManager.DiscoveryManager.ComPortAvailabilityChanged += new DeviceNameEventHandler(mManager_ComPortAvailabilityChanged);
            _MainGuiManager.DiscoveryManager.ComPortSearchingFinished +=new EventHandler(mManager_ComPortSearchingFinished);
            _MainGuiManager.DiscoveryManager.SearchAvailableComPorts(false, GetPortsToSkip());

            _MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_PacketReceived += new EventHandler(NetworkDeviceSeeker_PacketReceived);
            _MainGuiManager.DiscoveryManager.NetworkDeviceSeeker_DeviceRemoved += new NetworkDeviceInfoHandler(NetworkDeviceSeeker_DeviceRemoved);
            _MainGuiManager.DiscoveryManager.HIDDeviceSeeker_AvailableDeviceListPopulated += new HIDDeviceListPopulatedHandler(mManager_HIDDeviceSeeker_AvailableDeviceListPopulated);

            dropDownButtonRefreshDevices.SetButtonActions(UIResources.GetString("btnScanPorts"), new string[] {UIResources.GetString("refreshNetworkDevicesOnly")});
            dropDownButtonRefreshDevices.DropDownItemClicked += new DropDownItemClickedHandler(dropDownButtonRefreshDevices_DropDownItemClicked);

            // init packet sizes here to show little dialer graphic
            ArrayList packetSizesArr = new ArrayList();
            // Packet sizes double from the minimum while below the maximum, then the maximum is
            // appended and the list is reversed. For example, min 256 and max 2048 give 2048,
            // 1024, 512, 256. Min 100 and max 1000 give 1000, 800, 400, 200, 100.
            for (int i = _MainGuiManager.DiscoveryManager.MinPacketSize; i < _MainGuiManager.DiscoveryManager.MaxPacketSize; i *= 2)
            {
                packetSizesArr.Add(i);
            }
            packetSizesArr.Add(_MainGuiManager.DiscoveryManager.MaxPacketSize);
            packetSizesArr.Reverse();
            comboBoxPacketSize.Items.Clear();
            foreach (Int32 mps in packetSizesArr)
            {
                comboBoxPacketSize.Items.Add(mps);
            }

            // The default packet size and 115200 are preselected only if they appear in the lists.
            // Otherwise the combo box keeps no selection.
            if (comboBoxPacketSize.Items.Contains(_MainGuiManager.DiscoveryManager.DefaultPacketSize))
            {
                comboBoxPacketSize.SelectedItem = _MainGuiManager.DiscoveryManager.DefaultPacketSize;
            }

            // populate connection speeds here to show the little dialer graphic
            comboBoxConnectionSpeed.Items.Clear();
            foreach (Int32 bps in _MainGuiManager.DiscoveryManager.AvailableBaudRates)
            {
                comboBoxConnectionSpeed.Items.Add(bps);
            }

            if (comboBoxConnectionSpeed.Items.Contains(115200))
            {
                comboBoxConnectionSpeed.SelectedItem = 115200;
            }

            connectionType = DeviceConnectionType.Cabled;
            // Stored parameters are loaded after the lists are filled, so their values can be
            // matched against the items. Command-line values below are applied afterwards, so they
            // override the stored ones.
            LoadStoredConnectionParameters();
            _MainGuiManager.DiscoveryManager.LoadUserAddedDevices();

            // copy/overwrite parameters from command line
            if (mFormMainParameters.mPacketSize != -1)
            {
                comboBoxPacketSize.SelectedItem = mFormMainParameters.mPacketSize;
                // A packet size given on the command line also turns on forced packet size usage.
                checkBoxForcePacketSizeUsage.Checked = true;
            }

            if (mFormMainParameters.mConnectionSpeed != -1)
            {
                comboBoxConnectionSpeed.SelectedItem = mFormMainParameters.mConnectionSpeed;
            }

            numericUpDownPort.Value = mFormMainParameters.mTcpIpPort <= 0 ? NetworkDeviceInfo.DefaultHttpPort : mFormMainParameters.mTcpIpPort;

            UpdateConnectionButtonStates();

            // The change handlers are attached only after all programmatic selections above, so
            // setting up the pane does not fire them.
            comboBoxConnectionSpeed.SelectedIndexChanged += new EventHandler(comboBoxConnectionSpeed_SelectedIndexChanged);
            comboBoxPacketSize.SelectedIndexChanged += new EventHandler(comboBoxPacketSize_SelectedIndexChanged);
            checkBoxForcePacketSizeUsage.CheckedChanged += new EventHandler(checkBoxForcePacketSizeUsage_CheckedChanged);

            radioButtonCabledReader.CheckedChanged   += new EventHandler(radioButtonCabledReader_CheckedChanged);
            radioButtonBaseStation.CheckedChanged    += new EventHandler(radioButtonBaseStation_CheckedChanged);
            radioButtonSerCon.CheckedChanged         += new EventHandler(radioButtonSerCon_CheckedChanged);

            timerSignalNewDevices.Start();

            AppplyDeveloperMode();

            // Warnings are computed last, once the combo boxes hold their final selections that
            // DisplayNonStandardWarning casts.
            panelWarning.Visible = DisplayWarning();
        }

        private void InitWithConnection()
        {
            if (mManager == null)
            {
                // The method requires mManager to be set already. Without it, the pane throws
                // instead of subscribing.
                throw new Exception("ConnectionPane.InitWithConnection() called without an active connection");
            }

            mManager.DeveloperMode = DevMode.EmulatorLicensed;
            mManager.AuthorizationRequired_EventHandler += new AuthorizationRequiredHandler(mManager_AuthorizationRequired);
            mManager.ConnectedChanged += new EventHandler(mManager_ConnectedChanged);
            mManager.ConnectionLost += new HttpPutCodeHandler(mManager_ConnectionLost);

            // The state is taken from the manager's current flag, so a manager that is already
            // connected shows as connected at once.
            if (mManager.Connected)
            {
                connectionState = ConnectionState.Connected;
            }
            else
            {
                connectionState = ConnectionState.Disconnected;
            }
        }

        /// <summary>
        /// This undoes InitWithConnection's three subscriptions on the same manager, then drops the
        /// reference so later checks on mManager see no connection.
        /// </summary>
        private void UninitConnection()
        {
            if (mManager != null)
            {
                mManager.ConnectedChanged -= new EventHandler(mManager_ConnectedChanged);
                mManager.ConnectionLost -= new HttpPutCodeHandler(mManager_ConnectionLost);
                mManager.AuthorizationRequired_EventHandler -= new AuthorizationRequiredHandler(mManager_AuthorizationRequired);
                mManager = null;
            }
        }

        void dropDownButtonRefreshDevices_DropDownItemClicked(object sender, DropDownButtonClickedItemEventArgs e)
        {
            // The clicked item is matched by its localized text, which must equal the strings
            // passed to SetButtonActions.
            if (e.ClickedItem == UIResources.GetString("btnScanPorts"))
            {
                dropDownButtonRefreshDevices.Enabled = false;
                signalNewDevices = false;
                // A full rescan disables the button and clears the new-device signal, refreshes
                // the tree, waits 500 ms and then searches COM ports again. Deleted ports are left
                // out of the search.
                refreshPortsAndDevices();
                Thread.Sleep(500);  // give all threads the chance to actually terminate
                _MainGuiManager.DiscoveryManager.SearchAvailableComPorts(true, GetPortsToSkip());
                this.Cursor = Cursors.WaitCursor;
            }
            else if (e.ClickedItem == UIResources.GetString("refreshNetworkDevicesOnly"))
            {
                RefreshNetworkDevices();
            }
        }

        private List<string> GetPortsToSkip()
        {
            List<string> listToReturn = new List<string>();
            // The names are copied into a new list under the lock on deletedCOMPorts. The caller
            // gets a snapshot it can use without holding the lock.
            lock (deletedCOMPorts)
            {
                foreach (NetworkDeviceInfo deletedCOMPort in deletedCOMPorts)
                {
                    listToReturn.Add(deletedCOMPort.NameProp);
                }
            }
            return listToReturn;
        }

        private void SetGuiConnectionParameters(SaveData data)
        {
            // The stored port name becomes the key of the device to highlight after the next tree
            // refresh.
            lastSelectedDeviceKey = data.PortName;

            // A stored radio index outside the list falls back to the first button, the cabled
            // reader.
            if (data.SelectedRB >= 0 && data.SelectedRB < possibleConnParamsRB.Count)
            {
                ((RadioButton)possibleConnParamsRB[data.SelectedRB]).Checked = true;
            }
            else
            {
                ((RadioButton)possibleConnParamsRB[0]).Checked = true;
            }

            // If no item equals the stored speed or packet size, the current selection is left
            // unchanged.
            foreach (Object obj in comboBoxConnectionSpeed.Items)
            {
                Int32 speed = (Int32)obj;
                if (speed == data.ConnectionSpeed)
                {
                    comboBoxConnectionSpeed.SelectedItem = obj;
                }
            }

            foreach (Object obj in comboBoxPacketSize.Items)
            {
                Int32 packetSize = (Int32)obj;
                if (packetSize == data.PacketSize)
                {
                    comboBoxPacketSize.SelectedItem = obj;
                }
            }
            checkBoxForcePacketSizeUsage.Checked = data.ForcePacketSizeUsage;
        }


        #region Serialization
        private void SaveConnectionParameters()
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream fs = null;

            try
            {
                // If no version-specific settings folder is configured, filePath keeps its
                // default, the connection parameter file in the user's AppData folder. Otherwise
                // that folder is created if needed and used.
                if (!string.IsNullOrEmpty(_MainGuiManager.VersionSpecificAppSettingsFolder))
                {
                    if (!Directory.Exists(_MainGuiManager.VersionSpecificAppSettingsFolder))
                    {
                        Directory.CreateDirectory(_MainGuiManager.VersionSpecificAppSettingsFolder);
                    }
                    filePath = Path.Combine(_MainGuiManager.VersionSpecificAppSettingsFolder, connectionParameterFileName);
                }

                // FileMode.Create replaces any existing file, so each save fully overwrites the
                // previous parameters.
                fs = new FileStream(filePath, FileMode.Create);
                if (fs != null)
                {
                    bf.Serialize(fs, mCurrentConnectionParameters);
                }
            }
            catch(System.Runtime.Serialization.SerializationException se)
            {
                // Serialization and I/O errors are only logged. Saving fails silently for the
                // caller, and the finally block still closes the stream.
                Debug.print(this, LogLevel.ERROR, se);
            }
            catch (Exception ex)
            {
                Debug.print(this, LogLevel.ERROR, ex);
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }
        #endregion	

        #endregion

        private List<DrawTreeNodeEventArgs> newDeviceList = new List<DrawTreeNodeEventArgs>();
        private Boolean hidDeviceListIsComplete = true;

        /// <summary>
        /// This default path is used by SaveConnectionParameters when no version-specific settings
        /// folder is set.
        /// </summary>
        private string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), connectionParameterFileName);
        /// <summary>
        /// Ports the user has deleted. The list is also the lock object that GetPortsToSkip
        /// synchronizes on, and its NameProp values are passed to the COM port search as ports to
        /// skip.
        /// </summary>
        private List<NetworkDeviceInfo> deletedCOMPorts = new List<NetworkDeviceInfo>();

        private Color actBlinkColor = Color.Yellow;
    }


}
