/*
 * Edits the DHCP choice, the base-station and wireless-reader IP address and subnet mask, and the
 * default gateway, with each value bound to one control on a tab page. Init looks up each
 * parameter by path in the manager's main setup, hides the controls for any parameter it cannot
 * find, registers table-view nodes and subscribes to ValueChanged; UnInit removes those
 * subscriptions. User input flows from control to parameter when Return is pressed or focus
 * leaves, after the text is validated. Parameter changes flow back through ValueChanged handlers,
 * which rewrite the control text and, when that control is enabled, set the local and manager
 * reboot flags. paramToSubscribe_ValueChanged turns each parameter's Show and State expressions
 * into visibility and enablement, and Init must run before any input handler because they all use
 * mManager and the parameter fields.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using Business;
    using DataObjects;
    using DataObjects.Parameters;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Windows.Forms;
    using UIBase;
    using UIBase.Controls;
    using Utils;
    using UIResources = Cognex.GalnoRia.DataMan.UI.Resources.UIResources;
    using Description = System.ComponentModel.DescriptionAttribute;

    /// <summary>
    /// A tab page with network settings for the base station and wireless network.
    /// </summary>
    public class NetworkSettingsDHCPWireless : PaneTabPageBase
    {

        #region Fields

        #region Controls

        /// <summary>
        /// Lookup keys passed to ContentDataObject in Init; when a lookup returns null the matching
        /// label and control are hidden and no node or subscription is made for that value.
        /// </summary>
        private string isDHCPEnabledPathId = "/Communication/Interfaces/EN0/DHCP";
        private string baseIpAddressPathId = "/Communication/Interfaces/EN0/IP address";
        private string baseNetMaskPathId = "/Communication/Interfaces/EN0/Netmask";
        private string readerIpAddressPathId = "/Communication/Interfaces/EN0/Reader IP address 1";
        private string readerNetMaskPathId = "/Communication/Interfaces/EN0/Reader netmask 1";
        /// <summary>
        /// Unlike the five interface paths above, the gateway comes from the IP protocol branch of
        /// the setup tree, so it is looked up and hidden independently of the EN0 values.
        /// </summary>
        private string gatewayPathId = "/Communication/Protocols/IP/Gateway";
        /// <summary>
        /// Holds designer-created components and is disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Panel panelDHCPServer;
        private Panel panelConfigureOnBaseWarning;
        private PictureBox pictureBoxConfigureOnBase;
        private Label labelConfigureIpOnBase;
        private RadioButton radioButtonStaticIPAddress;
        private RadioButton radioButtonUseDHCP;
        private GroupBox groupBoxStaticIPAddress;
        private GroupBox groupBoxBaseIpSettings;
        private Label labelBaseIPAddress;
        private Label labelBaseSubnetMask;
        private IPAddressControl ipAddressControlBaseIpAddress;
        private IPAddressControl ipAddressControlBaseSubnetMask;
        private GroupBox groupBoxReaderIpSettings;
        private Label labelReaderIPAddress;
        private Label labelReaderSubnetMask;
        private IPAddressControl ipAddressControlReaderIpAddress;
        private IPAddressControl ipAddressControlReaderSubnetMask;
        private Label labelDefaultGateway;
        private IPAddressControl ipAddressControlDefaultGateway;
        private SetupTree mSetup;

        #endregion

        #region Parameters

        /// <summary>
        /// Each parameter stays null until Init finds it; UnInit and paramToSubscribe_ValueChanged
        /// test every one of them for null before use.
        /// </summary>
        private BooleanParameter isDHCPEnabledParameter;
        private TextParameter baseIpAddressParameter;
        private TextParameter baseNetMaskParameter;
        private TextParameter readerIpAddressParameter;
        private TextParameter readerNetMaskParameter;
        private TextParameter gatewayParameter;

        #endregion

        #region State flags

        /// <summary>
        /// Set to true by SetRebootFlags, and cleared at the end of a full Init and by
        /// ClearLocalRebootFlag.
        /// </summary>
        private bool anyParameterChanges = false;

        #endregion

        #endregion

        #region Disposable Objects Handler

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the base class is
            // disposed in both cases.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NetworkSettingsDHCPWireless));
            panelDHCPServer = new Panel();
            panelConfigureOnBaseWarning = new Panel();
            labelConfigureIpOnBase = new Label();
            pictureBoxConfigureOnBase = new PictureBox();
            radioButtonStaticIPAddress = new RadioButton();
            radioButtonUseDHCP = new RadioButton();
            groupBoxStaticIPAddress = new GroupBox();
            ipAddressControlDefaultGateway = new IPAddressControl();
            labelDefaultGateway = new Label();
            groupBoxReaderIpSettings = new GroupBox();
            labelReaderIPAddress = new Label();
            labelReaderSubnetMask = new Label();
            ipAddressControlReaderSubnetMask = new IPAddressControl();
            ipAddressControlReaderIpAddress = new IPAddressControl();
            groupBoxBaseIpSettings = new GroupBox();
            labelBaseIPAddress = new Label();
            labelBaseSubnetMask = new Label();
            ipAddressControlBaseSubnetMask = new IPAddressControl();
            ipAddressControlBaseIpAddress = new IPAddressControl();
            panelDHCPServer.SuspendLayout();
            panelConfigureOnBaseWarning.SuspendLayout();
            ((ISupportInitialize)pictureBoxConfigureOnBase).BeginInit();
            groupBoxStaticIPAddress.SuspendLayout();
            groupBoxReaderIpSettings.SuspendLayout();
            groupBoxBaseIpSettings.SuspendLayout();
            SuspendLayout();
            //
            // panelDHCPServer
            //
            panelDHCPServer.Anchor = AnchorStyles.Top;
            panelDHCPServer.Controls.Add(panelConfigureOnBaseWarning);
            panelDHCPServer.Controls.Add(radioButtonStaticIPAddress);
            panelDHCPServer.Controls.Add(radioButtonUseDHCP);
            panelDHCPServer.Controls.Add(groupBoxStaticIPAddress);
            panelDHCPServer.Location = new Point(17, 3);
            panelDHCPServer.Name = "panelDHCPServer";
            panelDHCPServer.Size = new Size(426, 263);
            panelDHCPServer.TabIndex = 12;
            //
            // panelConfigureOnBaseWarning
            //
            panelConfigureOnBaseWarning.Controls.Add(labelConfigureIpOnBase);
            panelConfigureOnBaseWarning.Controls.Add(pictureBoxConfigureOnBase);
            panelConfigureOnBaseWarning.Location = new Point(138, 3);
            panelConfigureOnBaseWarning.Name = "panelConfigureOnBaseWarning";
            panelConfigureOnBaseWarning.Size = new Size(285, 27);
            panelConfigureOnBaseWarning.TabIndex = 38;
            //
            // labelConfigureIpOnBase
            //
            labelConfigureIpOnBase.AutoSize = true;
            labelConfigureIpOnBase.Location = new Point(25, 6);
            labelConfigureIpOnBase.Name = "labelConfigureIpOnBase";
            labelConfigureIpOnBase.Size = new Size(200, 13);
            labelConfigureIpOnBase.TabIndex = 37;
            labelConfigureIpOnBase.Text = "Configure IP settings on the base station ";
            //
            // pictureBoxConfigureOnBase
            //
            pictureBoxConfigureOnBase.Image = (Image)resources.GetObject("pictureBoxConfigureOnBase.Image");
            pictureBoxConfigureOnBase.Location = new Point(3, 3);
            pictureBoxConfigureOnBase.Name = "pictureBoxConfigureOnBase";
            pictureBoxConfigureOnBase.Size = new Size(16, 16);
            pictureBoxConfigureOnBase.TabIndex = 36;
            pictureBoxConfigureOnBase.TabStop = false;
            //
            // radioButtonStaticIPAddress
            //
            radioButtonStaticIPAddress.AutoSize = true;
            radioButtonStaticIPAddress.Location = new Point(21, 24);
            radioButtonStaticIPAddress.Name = "radioButtonStaticIPAddress";
            radioButtonStaticIPAddress.Size = new Size(128, 17);
            radioButtonStaticIPAddress.TabIndex = 1;
            radioButtonStaticIPAddress.TabStop = true;
            radioButtonStaticIPAddress.Text = "Use Static IP Address";
            radioButtonStaticIPAddress.UseVisualStyleBackColor = true;
            radioButtonStaticIPAddress.CheckedChanged += new EventHandler(radioButtonStaticIPAddress_CheckedChanged);
            //
            // radioButtonUseDHCP
            //
            radioButtonUseDHCP.AutoSize = true;
            radioButtonUseDHCP.Location = new Point(21, 3);
            radioButtonUseDHCP.Name = "radioButtonUseDHCP";
            radioButtonUseDHCP.Size = new Size(111, 17);
            radioButtonUseDHCP.TabIndex = 0;
            radioButtonUseDHCP.TabStop = true;
            radioButtonUseDHCP.Text = "Use DHCP Server";
            radioButtonUseDHCP.UseVisualStyleBackColor = true;
            radioButtonUseDHCP.CheckedChanged += new EventHandler(radioButtonUseDHCP_CheckedChanged);
            //
            // groupBoxStaticIPAddress
            //
            groupBoxStaticIPAddress.Controls.Add(ipAddressControlDefaultGateway);
            groupBoxStaticIPAddress.Controls.Add(labelDefaultGateway);
            groupBoxStaticIPAddress.Controls.Add(groupBoxReaderIpSettings);
            groupBoxStaticIPAddress.Controls.Add(groupBoxBaseIpSettings);
            groupBoxStaticIPAddress.ForeColor = SystemColors.ControlText;
            groupBoxStaticIPAddress.Location = new Point(3, 26);
            groupBoxStaticIPAddress.Name = "groupBoxStaticIPAddress";
            groupBoxStaticIPAddress.Size = new Size(420, 234);
            groupBoxStaticIPAddress.TabIndex = 2;
            groupBoxStaticIPAddress.TabStop = false;
            //
            // ipAddressControlDefaultGateway
            //
            ipAddressControlDefaultGateway.AllowInternalTab = false;
            ipAddressControlDefaultGateway.AutoHeight = true;
            ipAddressControlDefaultGateway.BackColor = SystemColors.Window;
            ipAddressControlDefaultGateway.BorderStyle = BorderStyle.Fixed3D;
            ipAddressControlDefaultGateway.Cursor = Cursors.IBeam;
            ipAddressControlDefaultGateway.Location = new Point(205, 200);
            ipAddressControlDefaultGateway.MinimumSize = new Size(87, 20);
            ipAddressControlDefaultGateway.Name = "ipAddressControlDefaultGateway";
            ipAddressControlDefaultGateway.ReadOnly = false;
            ipAddressControlDefaultGateway.Size = new Size(137, 20);
            ipAddressControlDefaultGateway.TabIndex = 9;
            ipAddressControlDefaultGateway.Text = "...";
            ipAddressControlDefaultGateway.Validating += new CancelEventHandler(ipAddressControlDefaultGateway_Validating);
            ipAddressControlDefaultGateway.KeyDown += new KeyEventHandler(ipAddressControlDefaultGateway_KeyDown);
            //
            // labelDefaultGateway
            //
            labelDefaultGateway.AutoSize = true;
            labelDefaultGateway.Location = new Point(31, 203);
            labelDefaultGateway.Name = "labelDefaultGateway";
            labelDefaultGateway.Size = new Size(89, 13);
            labelDefaultGateway.TabIndex = 8;
            labelDefaultGateway.Text = "Default Gateway:";
            //
            // groupBoxReaderIpSettings
            //
            groupBoxReaderIpSettings.Controls.Add(labelReaderIPAddress);
            groupBoxReaderIpSettings.Controls.Add(labelReaderSubnetMask);
            groupBoxReaderIpSettings.Controls.Add(ipAddressControlReaderSubnetMask);
            groupBoxReaderIpSettings.Controls.Add(ipAddressControlReaderIpAddress);
            groupBoxReaderIpSettings.Location = new Point(18, 107);
            groupBoxReaderIpSettings.Name = "groupBoxReaderIpSettings";
            groupBoxReaderIpSettings.Size = new Size(386, 80);
            groupBoxReaderIpSettings.TabIndex = 7;
            groupBoxReaderIpSettings.TabStop = false;
            groupBoxReaderIpSettings.Text = "Wireless Reader";
            //
            // labelReaderIPAddress
            //
            labelReaderIPAddress.AutoSize = true;
            labelReaderIPAddress.Location = new Point(13, 22);
            labelReaderIPAddress.Name = "labelReaderIPAddress";
            labelReaderIPAddress.Size = new Size(61, 13);
            labelReaderIPAddress.TabIndex = 0;
            labelReaderIPAddress.Text = "IP Address:";
            //
            // labelReaderSubnetMask
            //
            labelReaderSubnetMask.AutoSize = true;
            labelReaderSubnetMask.Location = new Point(13, 48);
            labelReaderSubnetMask.Name = "labelReaderSubnetMask";
            labelReaderSubnetMask.Size = new Size(73, 13);
            labelReaderSubnetMask.TabIndex = 1;
            labelReaderSubnetMask.Text = "Subnet Mask:";
            //
            // ipAddressControlReaderSubnetMask
            //
            ipAddressControlReaderSubnetMask.AllowInternalTab = false;
            ipAddressControlReaderSubnetMask.AutoHeight = true;
            ipAddressControlReaderSubnetMask.BackColor = SystemColors.Window;
            ipAddressControlReaderSubnetMask.BorderStyle = BorderStyle.Fixed3D;
            ipAddressControlReaderSubnetMask.Cursor = Cursors.IBeam;
            ipAddressControlReaderSubnetMask.Location = new Point(187, 45);
            ipAddressControlReaderSubnetMask.MinimumSize = new Size(87, 20);
            ipAddressControlReaderSubnetMask.Name = "ipAddressControlReaderSubnetMask";
            ipAddressControlReaderSubnetMask.ReadOnly = false;
            ipAddressControlReaderSubnetMask.Size = new Size(137, 20);
            ipAddressControlReaderSubnetMask.TabIndex = 4;
            ipAddressControlReaderSubnetMask.Text = "...";
            ipAddressControlReaderSubnetMask.Validating += new CancelEventHandler(ipAddressControlReaderSubnetMask_Validating);
            ipAddressControlReaderSubnetMask.KeyDown += new KeyEventHandler(ipAddressControlReaderSubnetMask_KeyDown);
            //
            // ipAddressControlReaderIpAddress
            //
            ipAddressControlReaderIpAddress.AllowInternalTab = false;
            ipAddressControlReaderIpAddress.AutoHeight = true;
            ipAddressControlReaderIpAddress.BackColor = SystemColors.Window;
            ipAddressControlReaderIpAddress.BorderStyle = BorderStyle.Fixed3D;
            ipAddressControlReaderIpAddress.Cursor = Cursors.IBeam;
            ipAddressControlReaderIpAddress.Location = new Point(187, 19);
            ipAddressControlReaderIpAddress.MinimumSize = new Size(87, 20);
            ipAddressControlReaderIpAddress.Name = "ipAddressControlReaderIpAddress";
            ipAddressControlReaderIpAddress.ReadOnly = false;
            ipAddressControlReaderIpAddress.Size = new Size(137, 20);
            ipAddressControlReaderIpAddress.TabIndex = 3;
            ipAddressControlReaderIpAddress.Text = "...";
            ipAddressControlReaderIpAddress.Validating += new CancelEventHandler(ipAddressControlReaderIpAddress_Validating);
            ipAddressControlReaderIpAddress.KeyDown += new KeyEventHandler(ipAddressControlReaderIpAddress_KeyDown);
            //
            // groupBoxBaseIpSettings
            //
            groupBoxBaseIpSettings.Controls.Add(labelBaseIPAddress);
            groupBoxBaseIpSettings.Controls.Add(labelBaseSubnetMask);
            groupBoxBaseIpSettings.Controls.Add(ipAddressControlBaseSubnetMask);
            groupBoxBaseIpSettings.Controls.Add(ipAddressControlBaseIpAddress);
            groupBoxBaseIpSettings.Location = new Point(18, 21);
            groupBoxBaseIpSettings.Name = "groupBoxBaseIpSettings";
            groupBoxBaseIpSettings.Size = new Size(386, 80);
            groupBoxBaseIpSettings.TabIndex = 6;
            groupBoxBaseIpSettings.TabStop = false;
            groupBoxBaseIpSettings.Text = "Base Station";
            //
            // labelBaseIPAddress
            //
            labelBaseIPAddress.AutoSize = true;
            labelBaseIPAddress.Location = new Point(13, 22);
            labelBaseIPAddress.Name = "labelBaseIPAddress";
            labelBaseIPAddress.Size = new Size(61, 13);
            labelBaseIPAddress.TabIndex = 0;
            labelBaseIPAddress.Text = "IP Address:";
            //
            // labelBaseSubnetMask
            //
            labelBaseSubnetMask.AutoSize = true;
            labelBaseSubnetMask.Location = new Point(13, 48);
            labelBaseSubnetMask.Name = "labelBaseSubnetMask";
            labelBaseSubnetMask.Size = new Size(73, 13);
            labelBaseSubnetMask.TabIndex = 1;
            labelBaseSubnetMask.Text = "Subnet Mask:";
            //
            // ipAddressControlBaseSubnetMask
            //
            ipAddressControlBaseSubnetMask.AllowInternalTab = false;
            ipAddressControlBaseSubnetMask.AutoHeight = true;
            ipAddressControlBaseSubnetMask.BackColor = SystemColors.Window;
            ipAddressControlBaseSubnetMask.BorderStyle = BorderStyle.Fixed3D;
            ipAddressControlBaseSubnetMask.Cursor = Cursors.IBeam;
            ipAddressControlBaseSubnetMask.Location = new Point(187, 45);
            ipAddressControlBaseSubnetMask.MinimumSize = new Size(87, 20);
            ipAddressControlBaseSubnetMask.Name = "ipAddressControlBaseSubnetMask";
            ipAddressControlBaseSubnetMask.ReadOnly = false;
            ipAddressControlBaseSubnetMask.Size = new Size(137, 20);
            ipAddressControlBaseSubnetMask.TabIndex = 4;
            ipAddressControlBaseSubnetMask.Text = "...";
            ipAddressControlBaseSubnetMask.Validating += new CancelEventHandler(ipAddressControlBaseSubnetMask_Validating);
            ipAddressControlBaseSubnetMask.KeyDown += new KeyEventHandler(ipAddressControlSubnetMask_KeyDown);
            //
            // ipAddressControlBaseIpAddress
            //
            ipAddressControlBaseIpAddress.AllowInternalTab = false;
            ipAddressControlBaseIpAddress.AutoHeight = true;
            ipAddressControlBaseIpAddress.BackColor = SystemColors.Window;
            ipAddressControlBaseIpAddress.BorderStyle = BorderStyle.Fixed3D;
            ipAddressControlBaseIpAddress.Cursor = Cursors.IBeam;
            ipAddressControlBaseIpAddress.Location = new Point(187, 19);
            ipAddressControlBaseIpAddress.MinimumSize = new Size(87, 20);
            ipAddressControlBaseIpAddress.Name = "ipAddressControlBaseIpAddress";
            ipAddressControlBaseIpAddress.ReadOnly = false;
            ipAddressControlBaseIpAddress.Size = new Size(137, 20);
            ipAddressControlBaseIpAddress.TabIndex = 3;
            ipAddressControlBaseIpAddress.Text = "...";
            ipAddressControlBaseIpAddress.Validating += new CancelEventHandler(ipAddressControlBaseIpAddress_Validating);
            ipAddressControlBaseIpAddress.KeyDown += new KeyEventHandler(ipAddressControlIpAddress_KeyDown);
            //
            // NetworkSettingsDHCPWireless
            //
            Controls.Add(panelDHCPServer);
            Name = "NetworkSettingsDHCPWireless";
            Size = new Size(461, 269);
            Layout += new LayoutEventHandler(NetworkSettingsDHCPWireless_Layout);
            panelDHCPServer.ResumeLayout(false);
            panelDHCPServer.PerformLayout();
            panelConfigureOnBaseWarning.ResumeLayout(false);
            panelConfigureOnBaseWarning.PerformLayout();
            ((ISupportInitialize)pictureBoxConfigureOnBase).EndInit();
            groupBoxStaticIPAddress.ResumeLayout(false);
            groupBoxStaticIPAddress.PerformLayout();
            groupBoxReaderIpSettings.ResumeLayout(false);
            groupBoxReaderIpSettings.PerformLayout();
            groupBoxBaseIpSettings.ResumeLayout(false);
            groupBoxBaseIpSettings.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region State flags

        /// <summary>
        /// Command flag.
        /// </summary>
        public bool AnyParameterChanges
        {
            // Exposes the local change flag; it is separate from the manager's
            // ParameterChangesRebootRequired, which SetRebootFlags sets but nothing here clears.
            get { return anyParameterChanges; }
            set { anyParameterChanges = value; }
        }

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        public NetworkSettingsDHCPWireless()
        {
            // Only builds the controls; no parameter is bound and mManager stays unset until Init
            // is called.
            InitializeComponent();
        }

        #endregion

        #region Set Gui Language

        /// <summary>
        /// Localize the GUI.
        /// </summary>
        public override void SetLanguage()
        {
            // The base and reader labels share the lblIPAddress and lblSubnetMask keys, so both
            // groups always show the same captions.
            Text = UIResources.GetString("CommunicationSettingsTabNetwork");
            groupBoxBaseIpSettings.Text = UIResources.GetString("gbBaseStation");
            groupBoxReaderIpSettings.Text = UIResources.GetString("gbWirelessReader");
            radioButtonUseDHCP.Text = UIResources.GetString("rbUseDHCPServer");
            radioButtonStaticIPAddress.Text = UIResources.GetString("rbUseStaticIPAddress");
            labelBaseIPAddress.Text = UIResources.GetString("lblIPAddress");
            labelReaderIPAddress.Text = UIResources.GetString("lblIPAddress");
            labelBaseSubnetMask.Text = UIResources.GetString("lblSubnetMask");
            labelReaderSubnetMask.Text = UIResources.GetString("lblSubnetMask");
            labelDefaultGateway.Text = UIResources.GetString("lblDefaultGateway");
            labelConfigureIpOnBase.Text = UIResources.GetString("lblConfigureIpOnBase");
            // Re-running layout raises the Layout handler, which re-measures the warning label so
            // the panel width fits the newly localized text.
            PerformLayout();
        }

        #endregion

        #region Init / Uninit

        /// <summary>
        /// Return containing parameters
        /// </summary>
        /// <returns></returns>
        public ArrayList GetParameters()
        { 
            // Returns the list field itself, so callers see its contents as last filled by Init:
            // DHCP, gateway, base IP, base mask, reader IP, reader mask, with any missing
            // parameter left out.
            return mContentParameters;
        }
        
        /// <summary>
        /// Initialize the numerous GUI controls (primarily the parameters and exceptions)
        /// and cache control state.
        /// </summary>
        /// <param name="setupTree">XML tree containing the parameters and exceptions.</param>
        /// <param name="manager">XML tree manager.</param>
        /// <exception cref="ArgumentNullException">The setup tree is not defined.</exception>
        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // Clearing the list and nodes first keeps a repeated Init from adding duplicates; the
            // network header node is added before the setup tree is checked.
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this,
                DataFolderItemType.Network));
            mManager = manager;
            // The null check comes after mManager is stored and the nodes are reset, so a throw
            // leaves the pane with only the header node.
            if (setupTree == null)
            {
                throw new ArgumentNullException("setupTree");
            }
            mSetup = setupTree;
            // Either configurable interface is enough; the whole editor is shown only when the
            // device also supports CmdSetStaticIP. Example: CmdSetStaticIP supported but neither
            // Ethernet nor WirelessLan configurable gives DHCP_Behavior false.
            bool isWiredAvailable = mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.Ethernet)
                || mManager.DeviceDetails.IsCommInterfaceConfigurable(CommunicationInterface.WirelessLan);
            bool DHCP_Behavior = mManager.DeviceDetails.Supports(ApplicationFeature.CmdSetStaticIP) && isWiredAvailable;
            // Every control starts out matching DHCP_Behavior; the blocks below then narrow
            // visibility per parameter.
            panelDHCPServer.Visible = DHCP_Behavior;
            radioButtonStaticIPAddress.Visible = DHCP_Behavior;
            radioButtonUseDHCP.Visible = DHCP_Behavior;
            groupBoxStaticIPAddress.Visible = DHCP_Behavior;
            labelBaseIPAddress.Visible = DHCP_Behavior;
            labelReaderIPAddress.Visible = DHCP_Behavior;
            labelBaseSubnetMask.Visible = DHCP_Behavior;
            labelReaderSubnetMask.Visible = DHCP_Behavior;
            labelDefaultGateway.Visible = DHCP_Behavior;
            ipAddressControlBaseIpAddress.Visible = DHCP_Behavior;
            ipAddressControlReaderIpAddress.Visible = DHCP_Behavior;
            ipAddressControlBaseSubnetMask.Visible = DHCP_Behavior;
            ipAddressControlReaderSubnetMask.Visible = DHCP_Behavior;
            ipAddressControlDefaultGateway.Visible = DHCP_Behavior;
            // In this case nothing is bound: no parameter is added, no handler is subscribed,
            // SubscribeDependentParams is not called and AnyParameterChanges is not reset.
            if (!DHCP_Behavior)
            {
                return;
            }
            // A direct cast, so a lookup returning a different type throws InvalidCastException
            // instead of producing null.
            isDHCPEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(isDHCPEnabledPathId);
            // Without a DHCP parameter the static group box stays hidden. The gateway, IP and mask
            // blocks below may set their own controls visible again, but those controls sit inside
            // the hidden group box, so they still do not appear.
            if (isDHCPEnabledParameter == null)
            {
                radioButtonUseDHCP.Visible = false;
                radioButtonStaticIPAddress.Visible = false;
                groupBoxStaticIPAddress.Visible = false;
                labelBaseIPAddress.Visible = false;
                labelReaderIPAddress.Visible = false;
                labelBaseSubnetMask.Visible = false;
                labelReaderSubnetMask.Visible = false;
                labelDefaultGateway.Visible = false;
                ipAddressControlBaseIpAddress.Visible = false;
                ipAddressControlReaderIpAddress.Visible = false;
                ipAddressControlBaseSubnetMask.Visible = false;
                ipAddressControlReaderSubnetMask.Visible = false;
                ipAddressControlDefaultGateway.Visible = false;
            }
            else
            {
                // The radio button becomes the table-view node for the DHCP flag.
                mContentParameters.Add(isDHCPEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(radioButtonUseDHCP,
                    isDHCPEnabledParameter));
                radioButtonUseDHCP.Visible = true;
                radioButtonStaticIPAddress.Visible = true;
                groupBoxStaticIPAddress.Visible = true;
                labelBaseIPAddress.Visible = true;
                labelReaderIPAddress.Visible = true;
                labelBaseSubnetMask.Visible = true;
                labelReaderSubnetMask.Visible = true;
                labelDefaultGateway.Visible = true;
                ipAddressControlBaseIpAddress.Visible = true;
                ipAddressControlReaderIpAddress.Visible = true;
                ipAddressControlBaseSubnetMask.Visible = true;
                ipAddressControlReaderSubnetMask.Visible = true;
                ipAddressControlDefaultGateway.Visible = true;
                // Setting Checked raises the radio CheckedChanged handlers, which write the same
                // value back into the parameter. ValueChanged is subscribed only afterwards, so on
                // this pass those writes do not reach isDHCPEnabledParameter_ValueChanged.
                radioButtonUseDHCP.Checked = isDHCPEnabledParameter.Value;
                radioButtonStaticIPAddress.Checked = !isDHCPEnabledParameter.Value;
                isDHCPEnabledParameter.ValueChanged += new ParameterValueChangedHandler(isDHCPEnabledParameter_ValueChanged);
            }

            // Gateway
            gatewayParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(gatewayPathId);
            if (gatewayParameter == null)
            {
                labelDefaultGateway.Visible = false;
                ipAddressControlDefaultGateway.Visible = false;
            }
            else
            {
                mContentParameters.Add(gatewayParameter);
                // The gateway node gets false and an invalid-gateway message, while the mask nodes
                // below pass true and a subnet-mask message; the IP address nodes pass false and
                // no message.
                AddTableViewNode(new TableViewIpAddressNode(labelDefaultGateway, gatewayParameter,
                    false, UIResources.GetString("MessageBoxInvalidGatewayAddress")));
                labelDefaultGateway.Visible = true;
                ipAddressControlDefaultGateway.Visible = true;
                IPAddress gatewayAddress;
                if (gatewayParameter.ValueString.Length == 0 ||
                    !IPAddress.TryParse(gatewayParameter.ValueString, out gatewayAddress) ||
                    gatewayAddress.Equals(IPAddress.Any))
                {
                    ipAddressControlDefaultGateway.Text = "";
                }
                else
                {
                    ipAddressControlDefaultGateway.Text = gatewayParameter.ValueString;
                }
                // Any later change to the gateway goes through gatewayParameter_ValueChanged,
                // which applies the same blanking rule.
                gatewayParameter.ValueChanged += new ParameterValueChangedHandler(gatewayParameter_ValueChanged);
            }


            // Base Station IP Address
            baseIpAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseIpAddressPathId);
            if (baseIpAddressParameter == null)
            {
                labelBaseIPAddress.Visible = false;
                ipAddressControlBaseIpAddress.Visible = false;
            }
            else
            {
                mContentParameters.Add(baseIpAddressParameter);
                // The base-station group header is added only when the base IP parameter exists,
                // and it is placed before that group's address and mask nodes.
                AddTableViewNode(new TableViewHeaderNode(groupBoxBaseIpSettings,
                    DataFolderItemType.Parameter));
                AddTableViewNode(new TableViewIpAddressNode(labelBaseIPAddress, baseIpAddressParameter,
                    false, null));
                labelBaseIPAddress.Visible = true;
                ipAddressControlBaseIpAddress.Visible = true;
                // Unlike the gateway, the stored text is copied into the control without parsing.
                ipAddressControlBaseIpAddress.Text = baseIpAddressParameter.ValueString;
                baseIpAddressParameter.ValueChanged += new ParameterValueChangedHandler(ipAddressParameter_ValueChanged);
            }

            // Base Station Net Mask
            baseNetMaskParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(baseNetMaskPathId);
            if (baseNetMaskParameter == null)
            {
                labelBaseSubnetMask.Visible = false;
                ipAddressControlBaseSubnetMask.Visible = false;
            }
            else
            {
                mContentParameters.Add(baseNetMaskParameter);
                AddTableViewNode(new TableViewIpAddressNode(labelBaseSubnetMask, baseNetMaskParameter,
                    true, UIResources.GetString("MessageBoxInvalidSubnetMask")));
                labelBaseSubnetMask.Visible = true;
                ipAddressControlBaseSubnetMask.Visible = true;
                ipAddressControlBaseSubnetMask.Text = baseNetMaskParameter.ValueString;
                baseNetMaskParameter.ValueChanged += new ParameterValueChangedHandler(netMaskParameter_ValueChanged);
            }

            // Wireless Reader IP Address
            readerIpAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(readerIpAddressPathId);
            if (readerIpAddressParameter == null)
            {
                labelReaderIPAddress.Visible = false;
                ipAddressControlReaderIpAddress.Visible = false;
            }
            else
            {
                mContentParameters.Add(readerIpAddressParameter);
                // The reader group header follows the same rule as the base header: it is added
                // only with the reader IP parameter.
                AddTableViewNode(new TableViewHeaderNode(groupBoxReaderIpSettings, DataFolderItemType.Parameter));
                AddTableViewNode(new TableViewIpAddressNode(labelReaderIPAddress, readerIpAddressParameter,
                    false, null));
                labelReaderIPAddress.Visible = true;
                ipAddressControlReaderIpAddress.Visible = true;
                // Copied as stored, with no parsing or blanking.
                ipAddressControlReaderIpAddress.Text = readerIpAddressParameter.ValueString;
                readerIpAddressParameter.ValueChanged += new ParameterValueChangedHandler(readerIpAddressParameter_ValueChanged);
            }

            // Wireless Reader Net Mask
            readerNetMaskParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(readerNetMaskPathId);
            if (readerNetMaskParameter == null)
            {
                labelReaderSubnetMask.Visible = false;
                ipAddressControlReaderSubnetMask.Visible = false;
            }
            else
            {
                mContentParameters.Add(readerNetMaskParameter);
                // This mask node is built with the reader's mask label.
                AddTableViewNode(new TableViewIpAddressNode(labelReaderSubnetMask, readerNetMaskParameter,
                    true, UIResources.GetString("MessageBoxInvalidSubnetMask")));
                labelReaderSubnetMask.Visible = true;
                ipAddressControlReaderSubnetMask.Visible = true;
                ipAddressControlReaderSubnetMask.Text = readerNetMaskParameter.ValueString;
                readerNetMaskParameter.ValueChanged += new ParameterValueChangedHandler(readerNetMaskParameter_ValueChanged);
            }

            // Subscribes to the dependent parameters through the base class, and then clears the
            // change flag so it reflects only edits made after Init.
            SubscribeDependentParams();
            AnyParameterChanges = false;
        }
        /// <summary>
        /// Uninitialize this panel by releasing parameters and managers.
        /// </summary>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            // Each removal builds a new delegate over the same method; C# delegate equality
            // compares the target and the method, so this detaches the one added in Init.
            if (isDHCPEnabledParameter != null)
            {
                isDHCPEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(isDHCPEnabledParameter_ValueChanged);
            }
            if (baseIpAddressParameter != null)
            {
                baseIpAddressParameter.ValueChanged -= new ParameterValueChangedHandler(ipAddressParameter_ValueChanged);
            }
            if (readerIpAddressParameter != null)
            {
                readerIpAddressParameter.ValueChanged -= new ParameterValueChangedHandler(readerIpAddressParameter_ValueChanged);
            }
            if (baseNetMaskParameter != null)
            {
                baseNetMaskParameter.ValueChanged -= new ParameterValueChangedHandler(netMaskParameter_ValueChanged);
            }
            if (readerNetMaskParameter != null)
            {
                readerNetMaskParameter.ValueChanged -= new ParameterValueChangedHandler(readerNetMaskParameter_ValueChanged);
            }
            if (gatewayParameter != null)
            {
                gatewayParameter.ValueChanged -= new ParameterValueChangedHandler(gatewayParameter_ValueChanged);
            }

            // Handlers are detached before the nodes and base state are released. The method
            // returns true on every path.
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
            return true;
        }

        #endregion

        #region Copy / Paste / Cut

        /// <summary>
        /// Cut from the internal IP controls.
        /// </summary>

        [@Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public override void Cut()
        {
            // Nothing happens while the pane is hidden. A control is cut only when it holds focus
            // and has a non-empty selection, and only one control can hold focus at a time.
            if (!Visible)
                return;

            if ((ipAddressControlBaseIpAddress.SelectionLength > 0) && ipAddressControlBaseIpAddress.Focused)
                ipAddressControlBaseIpAddress.Cut();
            if ((ipAddressControlReaderIpAddress.SelectionLength > 0) && ipAddressControlReaderIpAddress.Focused)
                ipAddressControlReaderIpAddress.Cut();
            if ((ipAddressControlBaseSubnetMask.SelectionLength > 0) && ipAddressControlBaseSubnetMask.Focused)
                ipAddressControlBaseSubnetMask.Cut();
            if ((ipAddressControlReaderSubnetMask.SelectionLength > 0) && ipAddressControlReaderSubnetMask.Focused)
                ipAddressControlReaderSubnetMask.Cut();
            if ((ipAddressControlDefaultGateway.SelectionLength > 0) && ipAddressControlDefaultGateway.Focused)
                ipAddressControlDefaultGateway.Cut();
        }

        /// <summary>
        /// Copy from the internal IP controls.
        /// </summary>
        [ReadOnly(true)]
        [@Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        public override void Copy()
        {
            // Uses the same focus-and-selection rule as Cut, so copying from an empty selection
            // does nothing.
            if (!Visible)
                return;

            if ((ipAddressControlBaseIpAddress.SelectionLength > 0) && ipAddressControlBaseIpAddress.Focused)
                ipAddressControlBaseIpAddress.Copy();
            if ((ipAddressControlReaderIpAddress.SelectionLength > 0) && ipAddressControlReaderIpAddress.Focused)
                ipAddressControlReaderIpAddress.Copy();
            if ((ipAddressControlBaseSubnetMask.SelectionLength > 0) && ipAddressControlBaseSubnetMask.Focused)
                ipAddressControlBaseSubnetMask.Copy();
            if ((ipAddressControlReaderSubnetMask.SelectionLength > 0) && ipAddressControlReaderSubnetMask.Focused)
                ipAddressControlReaderSubnetMask.Copy();
            if ((ipAddressControlDefaultGateway.SelectionLength > 0) && ipAddressControlDefaultGateway.Focused)
                ipAddressControlDefaultGateway.Copy();
        }
        /// <summary>
        /// Paste into the internal IP controls.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [@Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!Visible)
                return;

            // Pasting needs text on the clipboard but no selection; the focused control receives
            // the text at its own insertion point.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (ipAddressControlBaseIpAddress.Focused) ipAddressControlBaseIpAddress.Paste();
                if (ipAddressControlReaderIpAddress.Focused) ipAddressControlReaderIpAddress.Paste();
                if (ipAddressControlBaseSubnetMask.Focused) ipAddressControlBaseSubnetMask.Paste();
                if (ipAddressControlReaderSubnetMask.Focused) ipAddressControlReaderSubnetMask.Paste();
                if (ipAddressControlDefaultGateway.Focused) ipAddressControlDefaultGateway.Paste();
            }
        }
        #endregion

        #region Parameter Triggers

        /// <summary>
        /// Recomputes the UI from each parameter's expressions: Show drives Visible and State
        /// drives Enabled for the label and control pair, which are set together by chained
        /// assignment. It returns before Init has set mManager.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }
            // Both radio buttons share the DHCP parameter's Show result, so they always appear or
            // disappear together.
            if (isDHCPEnabledParameter != null)
                radioButtonUseDHCP.Visible = radioButtonStaticIPAddress.Visible 
                    = mManager.EvaluateExpression(isDHCPEnabledParameter.Show, isDHCPEnabledParameter);

            // Making the radios disabled here also stops isDHCPEnabledParameter_ValueChanged from
            // raising reboot flags, because that handler checks the Static radio's Enabled state.
            if (isDHCPEnabledParameter != null)
                radioButtonUseDHCP.Enabled = radioButtonStaticIPAddress.Enabled 
                    = mManager.EvaluateExpression(isDHCPEnabledParameter.State, isDHCPEnabledParameter);

            // Visibility and enablement of each pair come from separate evaluations, so a pair can
            // be visible but disabled.
            if (baseIpAddressParameter != null)
            {
                labelBaseIPAddress.Visible
                    = ipAddressControlBaseIpAddress.Visible
                    = mManager.EvaluateExpression(baseIpAddressParameter.Show, baseIpAddressParameter);
            }

            if (baseIpAddressParameter != null)
            {
                labelBaseIPAddress.Enabled
                    = ipAddressControlBaseIpAddress.Enabled
                    = mManager.EvaluateExpression(baseIpAddressParameter.State, baseIpAddressParameter);
            }

            if (readerIpAddressParameter != null)
            {
                labelReaderIPAddress.Visible
                    = ipAddressControlReaderIpAddress.Visible
                    = mManager.EvaluateExpression(readerIpAddressParameter.Show, readerIpAddressParameter);
            }
            if (readerIpAddressParameter != null)
            {
                labelReaderIPAddress.Enabled
                    = ipAddressControlReaderIpAddress.Enabled
                    = mManager.EvaluateExpression(readerIpAddressParameter.State, readerIpAddressParameter);
            }

            if (baseNetMaskParameter != null)
            {
                labelBaseSubnetMask.Visible
                    = ipAddressControlBaseSubnetMask.Visible
                    = mManager.EvaluateExpression(baseNetMaskParameter.Show, baseNetMaskParameter);
            }

            if (baseNetMaskParameter != null)
            {
                labelBaseSubnetMask.Enabled
                    = ipAddressControlBaseSubnetMask.Enabled
                    = mManager.EvaluateExpression(baseNetMaskParameter.State, baseNetMaskParameter);
            }

            if (readerNetMaskParameter != null)
            {
                labelReaderSubnetMask.Visible
                    = ipAddressControlReaderSubnetMask.Visible
                    = mManager.EvaluateExpression(readerNetMaskParameter.Show, readerNetMaskParameter);
            }

            if (readerNetMaskParameter != null)
            {
                labelReaderSubnetMask.Enabled
                    = ipAddressControlReaderSubnetMask.Enabled
                    = mManager.EvaluateExpression(readerNetMaskParameter.State, readerNetMaskParameter);
            }

            // The gateway pair follows the same Show and State rule as the others; the result can
            // override the visibility Init set from the parameter lookup.
            if (gatewayParameter != null)
            {
                labelDefaultGateway.Visible
                    = ipAddressControlDefaultGateway.Visible
                    = mManager.EvaluateExpression(gatewayParameter.Show, gatewayParameter);
            }

            if (gatewayParameter != null)
            {
                labelDefaultGateway.Enabled
                    = ipAddressControlDefaultGateway.Enabled
                    = mManager.EvaluateExpression(gatewayParameter.State, gatewayParameter);
            }
        }

        #endregion

        #region Value Changed triggeres

        #region isDHCPEnabled

        /// <summary>
        /// Updates the isDHCPEnabled parameter or reboot based on the radio button state.
        /// </summary>
        private void isDHCPEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Mirrors the parameter into both radios, and each Checked change writes the value
            // back through the CheckedChanged handlers. The reboot flags are set only when the
            // Static radio is enabled. Example: if State evaluates to false, an outside change
            // still moves the radios but marks no reboot.
            radioButtonUseDHCP.Checked = isDHCPEnabledParameter.Value;
            radioButtonStaticIPAddress.Checked = !isDHCPEnabledParameter.Value;
            if (radioButtonStaticIPAddress.Enabled)
                SetRebootFlags();
        }

        #endregion

        #region Base Station IP Address and Reader IP Address

        /// <summary>
        /// Updates the IP address or reboot.
        /// </summary>
        private void ipAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Writes the new value into the control, and the enabled check decides whether the
            // change counts toward a reboot.
            ipAddressControlBaseIpAddress.Text = baseIpAddressParameter.ValueString;
            if (ipAddressControlBaseIpAddress.Enabled)
                SetRebootFlags();
        }

        /// <summary>
        /// Updates the Reader IP address or reboot.
        /// </summary>
        private void readerIpAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Applies the same rewrite-then-flag rule to the reader address.
            ipAddressControlReaderIpAddress.Text = readerIpAddressParameter.ValueString;
            if (ipAddressControlReaderIpAddress.Enabled)
                SetRebootFlags();
        }

        #endregion

        #region Net Masks (Base and Reader)

        /// <summary>
        /// Updates the Net Mask or reboot.
        /// </summary>
        private void netMaskParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Applies the same rule to the base mask control.
            ipAddressControlBaseSubnetMask.Text = baseNetMaskParameter.ValueString;
            if (ipAddressControlBaseSubnetMask.Enabled)
                SetRebootFlags();
        }

        /// <summary>
        /// Updates the Reader Net Mask or reboot.
        /// </summary>
        private void readerNetMaskParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Applies the same rule to the reader mask control.
            ipAddressControlReaderSubnetMask.Text = readerNetMaskParameter.ValueString;
            if (ipAddressControlReaderSubnetMask.Enabled)
                SetRebootFlags();
        }

        /// <summary>
        /// Updates the gateway or reboot.
        /// </summary>
        private void gatewayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // IPAddress.Parse throws FormatException on unparsable text, which the catch turns
            // into a blank control. The finally block runs after every return, so the reboot check
            // happens on all three paths. Example: "abc" goes to the catch, is shown blank, and
            // still sets the reboot flags if the control is enabled.
            try
            {
                if (gatewayParameter.ValueString.Length == 0 ||
                    IPAddress.Parse(gatewayParameter.ValueString).Equals(IPAddress.Any))
                {
                    ipAddressControlDefaultGateway.Text = "";
                    return;
                }
                else
                {
                    ipAddressControlDefaultGateway.Text = gatewayParameter.ValueString;
                    return;
                }
            }
            catch (Exception)
            {
                ipAddressControlDefaultGateway.Text = "";
                return;
            }
            finally
            {
                if (ipAddressControlDefaultGateway.Enabled)
                    SetRebootFlags();
            }
        }

        #endregion

        #region Reboot control

        /// <summary>
        /// Save user reboot choice.
        /// </summary>
        private void SetRebootFlags()
        {
            // Sets both the pane's flag and the manager's reboot requirement; the manager flag is
            // left for other code to clear.
            AnyParameterChanges = true;
            mManager.ParameterChangesRebootRequired = true;
        }
        
        /// <summary>
        /// If there are not reboot-required parameters, then clear the flag right away.
        /// </summary>
        public void ClearLocalRebootFlag()
        {
            // Resets only the local flag; the manager's ParameterChangesRebootRequired is not
            // touched.
            AnyParameterChanges = false;
        }

        #endregion

        #endregion

        #region GUI Event Handlers

        /// <summary>
        /// The warning is hidden before Init (mManager null) and on devices that support
        /// CmdSetStaticIP. Otherwise the warning panel is shrunk to fit the icon and text and
        /// centered, and panelDHCPServer is shown again even though Init hid it. Only the warning
        /// appears then, because Init also hid the radios and the group box inside it.
        /// </summary>
        private void NetworkSettingsDHCPWireless_Layout(object sender, LayoutEventArgs e)
        {
            if (mManager == null || mManager.DeviceDetails.Supports(ApplicationFeature.CmdSetStaticIP))
            {
                panelConfigureOnBaseWarning.Visible = false;
                return;
            }
            int SmallerWidth;
            SizeF textSize;

            // The Graphics object is disposed by the using block once the text has been measured.
            using (Graphics graphics = panelConfigureOnBaseWarning.CreateGraphics())
            {
                Font textFont = panelConfigureOnBaseWarning.Font;
                textSize = graphics.MeasureString(labelConfigureIpOnBase.Text, textFont);
            }
            // The width is the icon width plus the gap from the icon's right edge to the label,
            // plus the measured text width truncated to an int. Example: an icon 16 wide at x 3
            // (right edge 19), a label at x 25 and text 200.4 wide give 16 + 6 + 200 = 222.
            SmallerWidth = pictureBoxConfigureOnBase.Width + labelConfigureIpOnBase.Left - pictureBoxConfigureOnBase.Right + (int) textSize.Width;

            panelConfigureOnBaseWarning.Width = SmallerWidth;
            // Centers the panel horizontally. Example: (426 - 222) / 2 = 102.
            panelConfigureOnBaseWarning.Left = (panelDHCPServer.Width - panelConfigureOnBaseWarning.Width) / 2;

            panelDHCPServer.Visible = true;
            panelConfigureOnBaseWarning.Visible = true;
        }

        #region RadioButtons

        /// <summary>
        /// Switching modes fires both radio handlers, one unchecking and one checking, and both
        /// write the same value. Example: choosing Static writes false from this handler and !true
        /// = false from the other.
        /// </summary>
        private void radioButtonUseDHCP_CheckedChanged(object sender, EventArgs e)
        {
            isDHCPEnabledParameter.Value = radioButtonUseDHCP.Checked;
        }

        private void radioButtonStaticIPAddress_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the inverse of the Static radio, so both handlers agree on the stored value.
            isDHCPEnabledParameter.Value = !radioButtonStaticIPAddress.Checked;
        }

        #endregion

        #region Base Station IP Address and Reader IP Address

        /// <summary>
        /// Validates the Base Station IP Address data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlIpAddress_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return commits. A non-null address is stored as its ToString form, which raises
            // ValueChanged and rewrites the control. A null result, which the code treats as
            // invalid, restores the stored text instead.
            if (e.KeyCode == Keys.Return)
            {
                IPAddress address = IPAddressExtensions.ValidateIPAddress(
                    ipAddressControlBaseIpAddress.Text, false, false,
                    UIResources.GetString("MessageBoxInvalidBaseStationIPAddress"));
                if (address != null)
                {
                    baseIpAddressParameter.ValueString = address.ToString();
                    return;
                }
                else
                {
                    ipAddressControlBaseIpAddress.Text = baseIpAddressParameter.ValueString;
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the Wireless Reader IP Address data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlReaderIpAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Uses the reader-specific invalid-address message; otherwise it follows the same
                // commit-or-restore steps as the base handler.
                IPAddress address = IPAddressExtensions.ValidateIPAddress(ipAddressControlReaderIpAddress.Text, false, false, UIResources.GetString("MessageBoxInvalidWirelessReaderIPAddress"));
                if (address != null)
                {
                    readerIpAddressParameter.ValueString = address.ToString();
                    return;
                }
                else
                {
                    ipAddressControlReaderIpAddress.Text = readerIpAddressParameter.ValueString;
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the Base Station IP Address data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlBaseIpAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validation is skipped while disconnected or in DHCP mode, leaving the typed text in
            // place. The quiet variant takes no message argument, and e.Cancel is never set, so
            // focus can always leave; invalid text is simply reverted.
            if (!mManager.Connected || !radioButtonStaticIPAddress.Checked)
            {
                return; //no longer active for some reason
            }
            // The second argument is false here and in every address and gateway call, and true in
            // every mask call.
            IPAddress address = IPAddressExtensions.ValidateIPAddressQuietSafe(
                ipAddressControlBaseIpAddress.Text, false, false);
            if (address != null)
            {
                baseIpAddressParameter.ValueString = address.ToString();
                return;
            }
            else
            {
                ipAddressControlBaseIpAddress.Text = baseIpAddressParameter.ValueString;
                return;
            }
        }

        /// <summary>
        /// Validates the Wireless Reader IP Address data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlReaderIpAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Follows the same rules as the base IP validation but reverts to the reader
            // parameter's stored text.
            if (!mManager.Connected || !radioButtonStaticIPAddress.Checked)
            {
                return; //no longer active for some reason
            }

            IPAddress address = IPAddressExtensions.ValidateIPAddressQuietSafe(ipAddressControlReaderIpAddress.Text, false, false);
            if (address != null)
            {
                readerIpAddressParameter.ValueString = address.ToString();
                return;
            }
            else
            {
                ipAddressControlReaderIpAddress.Text = readerIpAddressParameter.ValueString;
                return;
            }
        }

        #endregion

        #region Net Masks (Base and Reader)

        /// <summary>
        /// Validates the Base Station Net Mask data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlSubnetMask_KeyDown(object sender, KeyEventArgs e)
        {
            // Masks pass true as the second argument and use the base-station mask message; a
            // rejected entry restores the stored mask.
            if (e.KeyCode == Keys.Return)
            {
                IPAddress address = IPAddressExtensions.ValidateIPAddress(
                    ipAddressControlBaseSubnetMask.Text, true, false,
                    UIResources.GetString("MessageBoxInvalidBaseStationSubnetMask"));
                if (address != null)
                {
                    baseNetMaskParameter.ValueString = address.ToString();
                    return;
                }
                else
                {
                    ipAddressControlBaseSubnetMask.Text = baseNetMaskParameter.ValueString;
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the Wireless Reader Net Mask data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlReaderSubnetMask_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Follows the same commit-or-restore steps as the base mask, with the
                // reader-specific message.
                IPAddress address = IPAddressExtensions.ValidateIPAddress(ipAddressControlReaderSubnetMask.Text, true, false, UIResources.GetString("MessageBoxInvalidWirelessReaderSubnetMask"));
                if (address != null)
                {
                    readerNetMaskParameter.ValueString = address.ToString();
                    return;
                }
                else
                {
                    ipAddressControlReaderSubnetMask.Text = readerNetMaskParameter.ValueString;
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the Base Station Net Mask data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlBaseSubnetMask_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Mask validation on focus loss uses the same skip and revert rules as the address
            // fields.
            if (!mManager.Connected || !radioButtonStaticIPAddress.Checked)
            {
                return; //no longer active for some reason
            }
            
            IPAddress address = IPAddressExtensions.ValidateIPAddressQuietSafe(ipAddressControlBaseSubnetMask.Text, true, false);
            if (address != null)
            {
                baseNetMaskParameter.ValueString = address.ToString();
                return;
            }
            else
            {
                ipAddressControlBaseSubnetMask.Text = baseNetMaskParameter.ValueString;
                return;
            }
        }

        /// <summary>
        /// Validates the Wireless Reader Net Mask data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlReaderSubnetMask_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Follows the same rules as the base mask, applied to the reader mask parameter.
            if (!mManager.Connected || !radioButtonStaticIPAddress.Checked)
            {
                return; //no longer active for some reason
            }
            
            IPAddress address = IPAddressExtensions.ValidateIPAddressQuietSafe(ipAddressControlReaderSubnetMask.Text, true, false);
            if (address != null)
            {
                readerNetMaskParameter.ValueString = address.ToString();
                return;
            }
            else
            {
                ipAddressControlReaderSubnetMask.Text = readerNetMaskParameter.ValueString;
                return;
            }
        }
        #endregion

        #region Default Gateway
        /// <summary>
        /// Validates the Default Gateway data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlDefaultGateway_KeyDown(object sender, KeyEventArgs e)
        {
            // A valid gateway is stored as the address's ToString; gatewayParameter_ValueChanged
            // then shows it, or blanks it if it equals 0.0.0.0.
            if (e.KeyCode == Keys.Return)
            {
                IPAddress address = IPAddressExtensions.ValidateIPAddress(
                    ipAddressControlDefaultGateway.Text, false, false,
                    UIResources.GetString("MessageBoxInvalidGatewayAddress"));
                if (address != null)
                {
                    gatewayParameter.ValueString = address.ToString();
                    return;
                }
                else
                {
                    ipAddressControlDefaultGateway.Text = gatewayParameter.ValueString;
                    return;
                }
            }
        }

        /// <summary>
        /// Validates the Default Gateway data entry control content.
        /// </summary>
        /// <remarks>If invalid, the old value is restored.</remarks>
        private void ipAddressControlDefaultGateway_Validating(object sender, CancelEventArgs e)
        {
            // Uses the same connected and static-mode guard as the other fields; invalid text
            // reverts to the stored gateway string.
            if (!mManager.Connected || !radioButtonStaticIPAddress.Checked)
            {
                return; //no longer active for some reason
            }

            IPAddress address = IPAddressExtensions.ValidateIPAddressQuietSafe(ipAddressControlDefaultGateway.Text, false, false);
            if (address != null)
            {
                gatewayParameter.ValueString = address.ToString();
                return;
            }
            else
            {
                ipAddressControlDefaultGateway.Text = gatewayParameter.ValueString;
                return;
            }
        }
        #endregion
        #endregion

        #region Validations

        /// <summary>
        /// Check to see if the IP address set directly on the units is valid
        /// </summary>
        /// <returns></returns>
        public bool ValidateIPs()
        {
            // Returns true without checking anything while disconnected or hidden. In DHCP mode
            // the static block is skipped, so the result is also true.
            if (!mManager.Connected || !Visible)
            {
                return true;
            }
            // The checks read the control text rather than the parameters, so unsubmitted edits
            // are included. They run in order, base IP, base mask, reader IP, reader mask,
            // gateway, and stop at the first failure.
            if (radioButtonStaticIPAddress.Checked)
            {
                //the wireless management interface, cant be blank
                if (IPAddressExtensions.ValidateIPAddress(ipAddressControlBaseIpAddress.Text,
                    false, false, UIResources.GetString("MessageBoxInvalidBaseStationIPAddress")) == null)
                {
                    return false;
                }
                if (IPAddressExtensions.ValidateIPAddress(ipAddressControlBaseSubnetMask.Text,
                    true, false, UIResources.GetString("MessageBoxInvalidBaseStationSubnetMask")) == null)
                {
                    return false;
                }
                //the wireless reader interface, can be blank
                if (!ipAddressControlReaderIpAddress.Blank
                    && IPAddressExtensions.ValidateIPAddress(ipAddressControlReaderIpAddress.Text,
                    false, false, UIResources.GetString("MessageBoxInvalidWirelessReaderIPAddress")) == null)
                {
                    return false;
                }
                if (!ipAddressControlReaderSubnetMask.Blank
                    && IPAddressExtensions.ValidateIPAddress(ipAddressControlReaderSubnetMask.Text, 
                    true, false, UIResources.GetString("MessageBoxInvalidWirelessReaderSubnetMask")) == null)
                {
                    return false;
                }
                // The gateway has no Blank exemption, so a gateway control shown blank by Init or
                // the ValueChanged handler is passed to ValidateIPAddress as empty text.
                if (IPAddressExtensions.ValidateIPAddress(ipAddressControlDefaultGateway.Text,
                    false, false, UIResources.GetString("MessageBoxInvalidGatewayAddress")) == null)
                {
                    return false;
                }
            }   //end if radioButtonStaticIPAddress.Checked
            // Reached in DHCP mode, or in static mode when every required field and every
            // non-blank reader field validated.
            return true;
        }
        #endregion
    }
}
