/*
 * Shows and edits the SLMP and MC Protocol communication settings of a device as one pane tab: an
 * enable check box, connection fields, a six-row device addressing grid and a status line. Init
 * looks up each setting in the manager's main setup by path, hides the controls of any setting it
 * cannot find, and for each one it finds, registers it with mContentParameters and the table view
 * and subscribes to its ValueChanged event. Edits flow both ways: control events write the
 * parameter's Value, and parameter events write back into the control. The loop ends at the
 * control, which raises no event when it is given the value it already holds.
 * paramToSubscribe_ValueChanged re-evaluates Show and State expressions to toggle visibility and
 * enablement, reaching the grid cells through setTableState. UnInit detaches every handler Init
 * attached and must run before the pane is bound again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Net;
using System.Diagnostics;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DmccFirmwareUpdate;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;

using System.Threading;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Init must supply a setup and a manager before the fields and the grid hold anything.
	/// SetLanguage may be called earlier, because it checks each parameter and the grid's row count
	/// before using them.
	/// </summary>
	public class IndustrialProtocolsSLMPProtocol : PaneTabPageBase
	{
        /// <summary>
        /// Number of address-block rows. It sizes deviceAddressParameterSets and labelRowHeaders,
        /// and it must match the six entries of deviceAddressParameterSetPathIds and the six name
        /// and description strings that InitTable and SetLanguage build.
        /// </summary>
        private const int numTableRows = 6;
        /// <summary>
        /// Matches the five grid columns in order: name, selected device, offset, number of devices
        /// and description.
        /// </summary>
        private const int numTableCols = 5;

		/// <summary>
		/// Most settings have both an MC Protocol path and an SLMP Protocol path. Init tries the MC
		/// path first and falls back to the SLMP one, so a device that exposes either tree fills
		/// the same controls.
		/// </summary>
		string mcProtocolEnabledPathId = "/Communication/Protocols/MC Protocol/Enabled";
		/// <summary>
		/// Second choice for the enable parameter, used only when the MC Protocol enable path
		/// resolves to nothing.
		/// </summary>
		string slmpProtocolEnabledPathId = "/Communication/Protocols/SLMP Protocol/Enabled";
        string ipAddressPathId = "/Communication/Protocols/MC Protocol/IP Address";
        string slmpIpAddressPathId = "/Communication/Protocols/SLMP Protocol/IP Address";
        string hostPortPathId = "/Communication/Protocols/MC Protocol/Host Port";
        string slmpHostPortPathId = "/Communication/Protocols/SLMP Protocol/Host Port";
		string plcSeriesPathId = "/Communication/Protocols/MC Protocol/PLC Series";
        string slmpPlcSeriesPathId = "/Communication/Protocols/SLMP Protocol/PLC Series";
        string timeoutPathId = "/Communication/Protocols/MC Protocol/Timeout";
        string slmpTimeoutPathId = "/Communication/Protocols/SLMP Protocol/Timeout";
        string pollIntervalPathId = "/Communication/Protocols/MC Protocol/Poll Interval";
        string slmpPollIntervalPathId = "/Communication/Protocols/SLMP Protocol/Poll Interval";
        string networkNumberPathId = "/Communication/Protocols/MC Protocol/Network Number";
        string slmpNetworkNumberPathId = "/Communication/Protocols/SLMP Protocol/Network Number";
        string pcNumberPathId = "/Communication/Protocols/MC Protocol/PC Number";
        string slmpPcNumberPathId = "/Communication/Protocols/SLMP Protocol/PC Number";
        string destinationModulePathId = "/Communication/Protocols/MC Protocol/Destination Module";
        string slmpDestinationModulePathId = "/Communication/Protocols/SLMP Protocol/Destination Module";
		/// <summary>
		/// The status path sits directly under Protocols with no protocol folder, so it is the one
		/// setting with a single lookup and no fallback.
		/// </summary>
		string connectionStatusPathId = "/Communication/Protocols/Status";
        /// <summary>
        /// Relative path names of one grid row's three parameters; GetSlmpParam prefixes them with
        /// a protocol folder. The indexer maps 0 to the device parameter, 1 to its offset and 2 to
        /// its size, the same paramIndex values InitTable passes.
        /// </summary>
        private struct DeviceAddressParameterSetPathId
        {
            public string parameter;
            public string offset;
            public string size;
            public DeviceAddressParameterSetPathId(string param, string offset, string size) { this.parameter = param; this.offset = offset; this.size = size; }
            public string this[int index]
            {
                get
                {
                    switch (index)
                    {
                        case 0: return this.parameter;
                        case 1: return this.offset;
                        case 2: return this.size;
                        // Only indexes 0 to 2 are valid. Any other index throws a general
                        // Exception instead of producing a path.
                        default: throw new Exception("Invalid index in DeviceAddressParameterSetPathId");
                    }
                }
            }
        }
        /// <summary>
        /// The entry order fixes which grid row each block lands in. It must line up with the
        /// localized name and description arrays, which list the same six blocks in the same order.
        /// </summary>
        private DeviceAddressParameterSetPathId[] deviceAddressParameterSetPathIds = 
        {
            new DeviceAddressParameterSetPathId("Control", "Control Offset", "Control Size"),
            new DeviceAddressParameterSetPathId("Status", "Status Offset", "Status Size"),
            new DeviceAddressParameterSetPathId("PLC Input", "PLC Input Offset", "PLC Input Size"),
            new DeviceAddressParameterSetPathId("PLC Output", "PLC Output Offset", "PLC Output Size"),
            new DeviceAddressParameterSetPathId("Command", "Command Offset", "Command Size"),
            new DeviceAddressParameterSetPathId("Command Result", "Command Result Offset", "Command Result Size")
        };
        /// <summary>
        /// Parameters resolved for one grid row. A field stays null when neither protocol tree has
        /// that path. Code that reads a field either checks it for null or runs only for cells that
        /// InitTable created because the field was found.
        /// </summary>
        private struct DeviceAddressParameterSet
        {
            public EnumerationParameter parameter;
            public IntegerParameter offset;
            public IntegerParameter size;
            public DeviceAddressParameterSet(EnumerationParameter param, IntegerParameter offset, IntegerParameter size) { this.parameter = param; this.offset = offset; this.size = size; }
        };
        /// <summary>
        /// Because the array holds structs, InitTable assigns each field straight into the array
        /// element, so the stored entries change in place. No copy is involved.
        /// </summary>
        private DeviceAddressParameterSet[] deviceAddressParameterSets = new DeviceAddressParameterSet[numTableRows];

		private System.ComponentModel.Container components = null;
        private Panel panelSLMPProtocol;
        private Label labelPLCSeries;
        private CustomNumericUpDown numericUpDownNetworkNumber;
        private ComboBox comboBoxDestinationModule;
        private Label labelPCNumberHexPrefix;
        private CustomNumericUpDown numericUpDownPCNumber;
        private Label labelDestinationModule;
        private Label labelPCNumber;
        private Label labelNetworkNumber;
        private CustomNumericUpDown numericUpDownPollInterval;
        private CustomNumericUpDown numericUpDownTimeout;
        private Label labelHostPortHexPrefix;
		private CustomNumericUpDown numericUpDownHostPort;
        private Label labelPollInterval;
        private Label labelTimeout;
		private Label labelHostPort;
		private Label labelIPAddress;
        private DataGridViewDoubleBuffered dataGridViewDeviceAddressing;
        private Label labelStatus;
        private SplitContainer splitContainerParameters;
        private ComboBox comboBoxPLCSeries;
        private IPAddressControl ipAddressControlIpAddress;
        private SplitContainer splitContainerUpperQuarter;
        private SplitContainer splitContainerLowerQuarter;
        private Panel panelInfo;
        private Label labelInfo;
        private PictureBox pictureBoxInfo;
        private CheckBox checkBoxSLMPProtocol;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewComboBoxColumn columnSelectedDevice;
        private DataGridViewNumericUpDownColumn columnOffset;
        private DataGridViewNumericUpDownColumn columnNumberOfDevices;
        private DataGridViewTextBoxColumn columnDescription;

        SetupTree mSetup;
		/// <summary>
		/// Parameters bound to the fixed controls. Init resolves each one from its MC path or the
		/// SLMP fallback. A null value means neither path resolved, and the matching label and
		/// control are hidden.
		/// </summary>
		BooleanParameter slmpProtocolEnabledParameter;
		TextParameter ipAddressParameter;
        IntegerParameter hostPortParameter;
		EnumerationParameter plcSeriesParameter;
        IntegerParameter timeoutParameter;
        IntegerParameter pollIntervalParameter;
        IntegerParameter networkNumberParameter;
        IntegerParameter pcNumberParameter;
        EnumerationParameter destinationModuleParameter;
		TextParameter connectionStatusParameter;

        /// <summary>
        /// Table-view nodes for each row's offset, kept so that SetHexStateForOffsetNodes can
        /// switch their caption and number base when the device type changes. An entry is null for
        /// a row without an offset parameter, and UnInitTable drops the whole array.
        /// </summary>
        TableViewIntegerNode[] OffsetNodes;

        /// <summary>
        /// These labels are not added to any control collection. They supply the captions that the
        /// table-view nodes built in InitTable show, and SetLanguage sets their text.
        /// </summary>
        private Label[] labelRowHeaders = new Label[numTableRows];
        private Label labelAddressSpace;
        private Label labelOffset;
        private Label labelOffsetHex;
        private Label labelQuantity;
        // database of monitor device types where offset and size should be displayed as hexadecimal
        HashSet<string> hexDeviceTypes;
		
        /// <summary>
        /// Local record that a change needing a reboot was made. SetRebootFlags raises it together
        /// with the manager's flag, and ClearLocalRebootFlag lowers only this one.
        /// </summary>
        bool anyParameterChanges = false;
        public bool AnyParameterChanges      
        {
            get { return anyParameterChanges; }
            set { anyParameterChanges = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container is disposed only on an explicit Dispose call. It is skipped when
            // disposing is false, which is the finalizer path in the standard dispose pattern.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            // The base class is always called, so it releases its own resources whichever branch
            // ran.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.panelSLMPProtocol = new System.Windows.Forms.Panel();
            this.splitContainerUpperQuarter = new System.Windows.Forms.SplitContainer();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.checkBoxSLMPProtocol = new System.Windows.Forms.CheckBox();
            this.splitContainerLowerQuarter = new System.Windows.Forms.SplitContainer();
            this.splitContainerParameters = new System.Windows.Forms.SplitContainer();
            this.ipAddressControlIpAddress = new Cognex.GalnoRia.DataMan.UIBase.Controls.IPAddressControl();
            this.comboBoxPLCSeries = new System.Windows.Forms.ComboBox();
            this.labelPLCSeries = new System.Windows.Forms.Label();
            this.numericUpDownNetworkNumber = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.comboBoxDestinationModule = new System.Windows.Forms.ComboBox();
            this.labelPCNumberHexPrefix = new System.Windows.Forms.Label();
            this.numericUpDownPCNumber = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelDestinationModule = new System.Windows.Forms.Label();
            this.labelPCNumber = new System.Windows.Forms.Label();
            this.labelNetworkNumber = new System.Windows.Forms.Label();
            this.numericUpDownPollInterval = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.numericUpDownTimeout = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelHostPortHexPrefix = new System.Windows.Forms.Label();
            this.numericUpDownHostPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelPollInterval = new System.Windows.Forms.Label();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.labelHostPort = new System.Windows.Forms.Label();
            this.labelIPAddress = new System.Windows.Forms.Label();
            this.dataGridViewDeviceAddressing = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewDoubleBuffered();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSelectedDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnOffset = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewNumericUpDownColumn();
            this.columnNumberOfDevices = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewNumericUpDownColumn();
            this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelStatus = new System.Windows.Forms.Label();
            this.panelSLMPProtocol.SuspendLayout();
            this.splitContainerUpperQuarter.Panel1.SuspendLayout();
            this.splitContainerUpperQuarter.Panel2.SuspendLayout();
            this.splitContainerUpperQuarter.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.splitContainerLowerQuarter.Panel1.SuspendLayout();
            this.splitContainerLowerQuarter.Panel2.SuspendLayout();
            this.splitContainerLowerQuarter.SuspendLayout();
            this.splitContainerParameters.Panel1.SuspendLayout();
            this.splitContainerParameters.Panel2.SuspendLayout();
            this.splitContainerParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNetworkNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPCNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPollInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHostPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceAddressing)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSLMPProtocol
            // 
            this.panelSLMPProtocol.Controls.Add(this.splitContainerUpperQuarter);
            this.panelSLMPProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSLMPProtocol.Location = new System.Drawing.Point(0, 0);
            this.panelSLMPProtocol.Margin = new System.Windows.Forms.Padding(0);
            this.panelSLMPProtocol.Name = "panelSLMPProtocol";
            this.panelSLMPProtocol.Size = new System.Drawing.Size(490, 394);
            this.panelSLMPProtocol.TabIndex = 13;
            // 
            // splitContainerUpperQuarter
            // 
            this.splitContainerUpperQuarter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerUpperQuarter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerUpperQuarter.IsSplitterFixed = true;
            this.splitContainerUpperQuarter.Location = new System.Drawing.Point(0, 0);
            this.splitContainerUpperQuarter.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerUpperQuarter.Name = "splitContainerUpperQuarter";
            this.splitContainerUpperQuarter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerUpperQuarter.Panel1
            // 
            this.splitContainerUpperQuarter.Panel1.Controls.Add(this.panelInfo);
            this.splitContainerUpperQuarter.Panel1.Controls.Add(this.checkBoxSLMPProtocol);
            // 
            // splitContainerUpperQuarter.Panel2
            // 
            this.splitContainerUpperQuarter.Panel2.Controls.Add(this.splitContainerLowerQuarter);
            this.splitContainerUpperQuarter.Size = new System.Drawing.Size(490, 394);
            this.splitContainerUpperQuarter.SplitterDistance = 47;
            this.splitContainerUpperQuarter.SplitterWidth = 1;
            this.splitContainerUpperQuarter.TabIndex = 0;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Controls.Add(this.pictureBoxInfo);
            this.panelInfo.Location = new System.Drawing.Point(100, 13);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(387, 25);
            this.panelInfo.TabIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(25, 6);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(35, 13);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "label1";
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.ErrorImage = null;
            this.pictureBoxInfo.InitialImage = null;
            this.pictureBoxInfo.Location = new System.Drawing.Point(3, 5);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfo.TabIndex = 4;
            this.pictureBoxInfo.TabStop = false;
            // 
            // checkBoxSLMPProtocol
            // 
            this.checkBoxSLMPProtocol.AutoSize = true;
            this.checkBoxSLMPProtocol.Location = new System.Drawing.Point(12, 17);
            this.checkBoxSLMPProtocol.Name = "checkBoxSLMPProtocol";
            this.checkBoxSLMPProtocol.Size = new System.Drawing.Size(65, 17);
            this.checkBoxSLMPProtocol.TabIndex = 0;
            this.checkBoxSLMPProtocol.Text = "Enabled";
            this.checkBoxSLMPProtocol.UseVisualStyleBackColor = true;
            this.checkBoxSLMPProtocol.CheckedChanged += new System.EventHandler(this.checkBoxSLMPProtocol_CheckedChanged);
            // 
            // splitContainerLowerQuarter
            // 
            this.splitContainerLowerQuarter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLowerQuarter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLowerQuarter.IsSplitterFixed = true;
            this.splitContainerLowerQuarter.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLowerQuarter.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerLowerQuarter.Name = "splitContainerLowerQuarter";
            this.splitContainerLowerQuarter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLowerQuarter.Panel1
            // 
            this.splitContainerLowerQuarter.Panel1.Controls.Add(this.splitContainerParameters);
            // 
            // splitContainerLowerQuarter.Panel2
            // 
            this.splitContainerLowerQuarter.Panel2.Controls.Add(this.labelStatus);
            this.splitContainerLowerQuarter.Size = new System.Drawing.Size(490, 346);
            this.splitContainerLowerQuarter.SplitterDistance = 320;
            this.splitContainerLowerQuarter.SplitterWidth = 1;
            this.splitContainerLowerQuarter.TabIndex = 0;
            // 
            // splitContainerParameters
            // 
            this.splitContainerParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerParameters.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerParameters.IsSplitterFixed = true;
            this.splitContainerParameters.Location = new System.Drawing.Point(0, 0);
            this.splitContainerParameters.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerParameters.Name = "splitContainerParameters";
            this.splitContainerParameters.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerParameters.Panel1
            // 
            this.splitContainerParameters.Panel1.Controls.Add(this.ipAddressControlIpAddress);
            this.splitContainerParameters.Panel1.Controls.Add(this.comboBoxPLCSeries);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelPLCSeries);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownNetworkNumber);
            this.splitContainerParameters.Panel1.Controls.Add(this.comboBoxDestinationModule);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelPCNumberHexPrefix);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownPCNumber);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelDestinationModule);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelPCNumber);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelNetworkNumber);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownPollInterval);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownTimeout);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelHostPortHexPrefix);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownHostPort);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelPollInterval);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelTimeout);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelHostPort);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelIPAddress);
            // 
            // splitContainerParameters.Panel2
            // 
            this.splitContainerParameters.Panel2.Controls.Add(this.dataGridViewDeviceAddressing);
            this.splitContainerParameters.Size = new System.Drawing.Size(490, 320);
            this.splitContainerParameters.SplitterDistance = 139;
            this.splitContainerParameters.TabIndex = 0;
            this.splitContainerParameters.TabStop = false;
            // 
            // ipAddressControlIpAddress
            // 
            this.ipAddressControlIpAddress.AllowInternalTab = false;
            this.ipAddressControlIpAddress.AutoHeight = true;
            this.ipAddressControlIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControlIpAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControlIpAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControlIpAddress.Location = new System.Drawing.Point(149, 10);
            this.ipAddressControlIpAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControlIpAddress.Name = "ipAddressControlIpAddress";
            this.ipAddressControlIpAddress.ReadOnly = false;
            this.ipAddressControlIpAddress.Size = new System.Drawing.Size(91, 20);
            this.ipAddressControlIpAddress.TabIndex = 1;
            this.ipAddressControlIpAddress.Text = "...";
            this.ipAddressControlIpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ipAddressControlIpAddress_KeyDown);
            this.ipAddressControlIpAddress.Leave += new System.EventHandler(this.ipAddressControlIpAddress_Leave);
            // 
            // comboBoxPLCSeries
            // 
            this.comboBoxPLCSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPLCSeries.FormattingEnabled = true;
            this.comboBoxPLCSeries.Items.AddRange(new object[] {
            "QCPU",
            "LCPU"});
            this.comboBoxPLCSeries.Location = new System.Drawing.Point(149, 113);
            this.comboBoxPLCSeries.Name = "comboBoxPLCSeries";
            this.comboBoxPLCSeries.Size = new System.Drawing.Size(91, 21);
            this.comboBoxPLCSeries.TabIndex = 10;
            this.comboBoxPLCSeries.SelectedIndexChanged += new System.EventHandler(this.comboBoxPLCSeries_SelectedIndexChanged);
            // 
            // labelPLCSeries
            // 
            this.labelPLCSeries.AutoSize = true;
            this.labelPLCSeries.Location = new System.Drawing.Point(4, 116);
            this.labelPLCSeries.Name = "labelPLCSeries";
            this.labelPLCSeries.Size = new System.Drawing.Size(51, 13);
            this.labelPLCSeries.TabIndex = 9;
            this.labelPLCSeries.Text = "plc series";
            // 
            // numericUpDownNetworkNumber
            // 
            this.numericUpDownNetworkNumber.Location = new System.Drawing.Point(371, 10);
            this.numericUpDownNetworkNumber.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.numericUpDownNetworkNumber.Name = "numericUpDownNetworkNumber";
            this.numericUpDownNetworkNumber.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownNetworkNumber.TabIndex = 12;
            this.numericUpDownNetworkNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownNetworkNumber.ValueChanged += new System.EventHandler(this.numericUpDownNetworkNumber_ValueChanged);
            // 
            // comboBoxDestinationModule
            // 
            this.comboBoxDestinationModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDestinationModule.FormattingEnabled = true;
            this.comboBoxDestinationModule.Items.AddRange(new object[] {
            "Local station"});
            this.comboBoxDestinationModule.Location = new System.Drawing.Point(253, 88);
            this.comboBoxDestinationModule.Name = "comboBoxDestinationModule";
            this.comboBoxDestinationModule.Size = new System.Drawing.Size(209, 21);
            this.comboBoxDestinationModule.TabIndex = 17;
            this.comboBoxDestinationModule.SelectedIndexChanged += new System.EventHandler(this.comboBoxDestinationModule_SelectedIndexChanged);
            // 
            // labelPCNumberHexPrefix
            // 
            this.labelPCNumberHexPrefix.AutoSize = true;
            this.labelPCNumberHexPrefix.Location = new System.Drawing.Point(368, 38);
            this.labelPCNumberHexPrefix.Name = "labelPCNumberHexPrefix";
            this.labelPCNumberHexPrefix.Size = new System.Drawing.Size(18, 13);
            this.labelPCNumberHexPrefix.TabIndex = 14;
            this.labelPCNumberHexPrefix.Text = "0x";
            // 
            // numericUpDownPCNumber
            // 
            this.numericUpDownPCNumber.Hexadecimal = true;
            this.numericUpDownPCNumber.Location = new System.Drawing.Point(394, 36);
            this.numericUpDownPCNumber.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownPCNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPCNumber.Name = "numericUpDownPCNumber";
            this.numericUpDownPCNumber.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownPCNumber.TabIndex = 15;
            this.numericUpDownPCNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownPCNumber.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownPCNumber.ValueChanged += new System.EventHandler(this.numericUpDownPCNumber_ValueChanged);
            // 
            // labelDestinationModule
            // 
            this.labelDestinationModule.AutoSize = true;
            this.labelDestinationModule.Location = new System.Drawing.Point(250, 70);
            this.labelDestinationModule.Name = "labelDestinationModule";
            this.labelDestinationModule.Size = new System.Drawing.Size(95, 13);
            this.labelDestinationModule.TabIndex = 16;
            this.labelDestinationModule.Text = "destination module";
            // 
            // labelPCNumber
            // 
            this.labelPCNumber.AutoSize = true;
            this.labelPCNumber.Location = new System.Drawing.Point(250, 38);
            this.labelPCNumber.Name = "labelPCNumber";
            this.labelPCNumber.Size = new System.Drawing.Size(83, 13);
            this.labelPCNumber.TabIndex = 13;
            this.labelPCNumber.Text = "pc number (hex)";
            // 
            // labelNetworkNumber
            // 
            this.labelNetworkNumber.AutoSize = true;
            this.labelNetworkNumber.Location = new System.Drawing.Point(250, 13);
            this.labelNetworkNumber.Name = "labelNetworkNumber";
            this.labelNetworkNumber.Size = new System.Drawing.Size(83, 13);
            this.labelNetworkNumber.TabIndex = 11;
            this.labelNetworkNumber.Text = "network number";
            // 
            // numericUpDownPollInterval
            // 
            this.numericUpDownPollInterval.Location = new System.Drawing.Point(150, 88);
            this.numericUpDownPollInterval.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numericUpDownPollInterval.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownPollInterval.Name = "numericUpDownPollInterval";
            this.numericUpDownPollInterval.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownPollInterval.TabIndex = 8;
            this.numericUpDownPollInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownPollInterval.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownPollInterval.ValueChanged += new System.EventHandler(this.numericUpDownPollInterval_ValueChanged);
            // 
            // numericUpDownTimeout
            // 
            this.numericUpDownTimeout.Location = new System.Drawing.Point(149, 62);
            this.numericUpDownTimeout.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numericUpDownTimeout.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            this.numericUpDownTimeout.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownTimeout.TabIndex = 6;
            this.numericUpDownTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTimeout.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownTimeout.ValueChanged += new System.EventHandler(this.numericUpDownTimeout_ValueChanged);
            // 
            // labelHostPortHexPrefix
            // 
            this.labelHostPortHexPrefix.AutoSize = true;
            this.labelHostPortHexPrefix.Location = new System.Drawing.Point(146, 38);
            this.labelHostPortHexPrefix.Name = "labelHostPortHexPrefix";
            this.labelHostPortHexPrefix.Size = new System.Drawing.Size(18, 13);
            this.labelHostPortHexPrefix.TabIndex = 3;
            this.labelHostPortHexPrefix.Text = "0x";
            // 
            // numericUpDownHostPort
            // 
            this.numericUpDownHostPort.Hexadecimal = true;
            this.numericUpDownHostPort.Location = new System.Drawing.Point(172, 36);
            this.numericUpDownHostPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownHostPort.Name = "numericUpDownHostPort";
            this.numericUpDownHostPort.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownHostPort.TabIndex = 4;
            this.numericUpDownHostPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownHostPort.Value = new decimal(new int[] {
            12288,
            0,
            0,
            0});
            this.numericUpDownHostPort.ValueChanged += new System.EventHandler(this.numericUpDownHostPort_ValueChanged);
            // 
            // labelPollInterval
            // 
            this.labelPollInterval.AutoSize = true;
            this.labelPollInterval.Location = new System.Drawing.Point(4, 90);
            this.labelPollInterval.Name = "labelPollInterval";
            this.labelPollInterval.Size = new System.Drawing.Size(82, 13);
            this.labelPollInterval.TabIndex = 7;
            this.labelPollInterval.Text = "poll interval (ms)";
            // 
            // labelTimeout
            // 
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Location = new System.Drawing.Point(4, 64);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(63, 13);
            this.labelTimeout.TabIndex = 5;
            this.labelTimeout.Text = "timeout (ms)";
            // 
            // labelHostPort
            // 
            this.labelHostPort.AutoSize = true;
            this.labelHostPort.Location = new System.Drawing.Point(4, 38);
            this.labelHostPort.Name = "labelHostPort";
            this.labelHostPort.Size = new System.Drawing.Size(74, 13);
            this.labelHostPort.TabIndex = 2;
            this.labelHostPort.Text = "host port (hex)";
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.Location = new System.Drawing.Point(4, 13);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(55, 13);
            this.labelIPAddress.TabIndex = 0;
            this.labelIPAddress.Text = "ip address";
            // 
            // dataGridViewDeviceAddressing
            // 
            this.dataGridViewDeviceAddressing.AllowUserToAddRows = false;
            this.dataGridViewDeviceAddressing.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceAddressing.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDeviceAddressing.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnSelectedDevice,
            this.columnOffset,
            this.columnNumberOfDevices,
            this.columnDescription});
            this.dataGridViewDeviceAddressing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDeviceAddressing.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewDeviceAddressing.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewDeviceAddressing.Name = "dataGridViewDeviceAddressing";
            this.dataGridViewDeviceAddressing.RowHeadersVisible = false;
            this.dataGridViewDeviceAddressing.Size = new System.Drawing.Size(490, 177);
            this.dataGridViewDeviceAddressing.TabIndex = 0;
            this.dataGridViewDeviceAddressing.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewDeviceAddressing_DataError);
            // 
            // columnName
            // 
            this.columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnName.HeaderText = "name";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            this.columnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnName.Width = 90;
            // 
            // columnSelectedDevice
            // 
            this.columnSelectedDevice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnSelectedDevice.HeaderText = "selected device";
            this.columnSelectedDevice.Name = "columnSelectedDevice";
            this.columnSelectedDevice.Width = 130;
            // 
            // columnOffset
            // 
            this.columnOffset.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnOffset.HeaderText = "offset";
            this.columnOffset.Hexadecimal = true;
            this.columnOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.columnOffset.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.columnOffset.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.columnOffset.Name = "columnOffset";
            this.columnOffset.Width = 60;
            // 
            // columnNumberOfDevices
            // 
            this.columnNumberOfDevices.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnNumberOfDevices.HeaderText = "number of devices";
            this.columnNumberOfDevices.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.columnNumberOfDevices.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.columnNumberOfDevices.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.columnNumberOfDevices.Name = "columnNumberOfDevices";
            this.columnNumberOfDevices.Width = 70;
            // 
            // columnDescription
            // 
            this.columnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnDescription.HeaderText = "description";
            this.columnDescription.Name = "columnDescription";
            this.columnDescription.ReadOnly = true;
            this.columnDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(0, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(490, 25);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "unknown status";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // IndustrialProtocolsSLMPProtocol
            // 
            this.Controls.Add(this.panelSLMPProtocol);
            this.Name = "IndustrialProtocolsSLMPProtocol";
            this.Size = new System.Drawing.Size(490, 394);
            this.panelSLMPProtocol.ResumeLayout(false);
            this.splitContainerUpperQuarter.Panel1.ResumeLayout(false);
            this.splitContainerUpperQuarter.Panel1.PerformLayout();
            this.splitContainerUpperQuarter.Panel2.ResumeLayout(false);
            this.splitContainerUpperQuarter.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.splitContainerLowerQuarter.Panel1.ResumeLayout(false);
            this.splitContainerLowerQuarter.Panel2.ResumeLayout(false);
            this.splitContainerLowerQuarter.ResumeLayout(false);
            this.splitContainerParameters.Panel1.ResumeLayout(false);
            this.splitContainerParameters.Panel1.PerformLayout();
            this.splitContainerParameters.Panel2.ResumeLayout(false);
            this.splitContainerParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNetworkNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPCNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPollInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHostPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceAddressing)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private bool ThumbnailCallback()
        {
            return false;
        }

		/// <summary>
		/// Builds the layout, fills the set of hex device types, creates the caption-holder labels
		/// and shrinks the info icon. No parameter binding happens until Init.
		/// </summary>
		public IndustrialProtocolsSLMPProtocol()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Offsets of these device types are shown and edited in hexadecimal. HashSet<string>
            // compares strings ordinally and case-sensitively, so each entry must equal the device
            // type text character for character.
            hexDeviceTypes = new HashSet<string>();
            hexDeviceTypes.Add("X - Input Relay");
            hexDeviceTypes.Add("Y - Output Relay");
            hexDeviceTypes.Add("B - Link Relay");
            hexDeviceTypes.Add("W - Link Register");
            hexDeviceTypes.Add("ZR - File Register");

            // One label per grid row, used as the header caption of that row's group of table-view
            // nodes.
            for (int i = 0; i < numTableRows; i++)
            {
                this.labelRowHeaders[i] = new Label();
            }
            this.labelAddressSpace = new System.Windows.Forms.Label();
            this.labelOffset = new System.Windows.Forms.Label();
            this.labelOffsetHex = new System.Windows.Forms.Label();
            this.labelQuantity = new System.Windows.Forms.Label();

            // The system information icon can be larger than 16 pixels. When it is, it is redrawn
            // into a 16 by 16 bitmap so that it fits the 16 by 16 picture box; a 32 by 32 icon,
            // for example, is scaled to half size.
            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            if (pictureBoxInfo.Image.Size.Width > 16)
            {
                Bitmap bmp = new Bitmap(16, 16);
                Rectangle destRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Bicubic interpolation keeps the shrunk icon smooth instead of dropping whole
                    // pixel rows.
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(pictureBoxInfo.Image, destRect);
                }

                pictureBoxInfo.Image = bmp;
            }
        }
			
        /// <summary>
        /// Reapplies localized text to the labels, both enumeration combos, the grid headers, and
        /// the first and last cell of each grid row. It can run before or after Init, so each step
        /// that depends on a parameter or on the rows is guarded.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("gbSLMPProtocol");
            checkBoxSLMPProtocol.Text = UIResources.GetString("cbEnabled");
            labelInfo.Text = UIResources.GetString("lblIndustrialProtocolsWarning");
            labelIPAddress.Text = UIResources.GetString("lblIPAddress");
            labelHostPort.Text = UIResources.GetString("lblHostPort");
            labelTimeout.Text = UIResources.GetString("tbTimeout");
            labelPollInterval.Text = UIResources.GetString("lblPollInterval");
            labelPLCSeries.Text = UIResources.GetString("lblPLCSeries");
            labelNetworkNumber.Text = UIResources.GetString("lblNetworkNumber");
            labelPCNumber.Text = UIResources.GetString("lblPCNumber");
            labelDestinationModule.Text = UIResources.GetString("lblDestinationModule");

            // The status line is rebuilt as the localized status caption, a colon and a space,
            // then the parameter's current value string, in the same format Init and
            // connectionStatusParameter_ValueChanged use.
            if (connectionStatusParameter != null)
            {
                labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
            }
            // Refilling the combo from the parameter brings its item texts into the new language.
            // It is skipped until Init has resolved the parameter.
            if (plcSeriesParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxPLCSeries, plcSeriesParameter);
            }
            if (destinationModuleParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxDestinationModule, destinationModuleParameter);
            }

            // The header order must match the grid's column order: name, device, offset, size and
            // description.
            string[] colNames = {
                UIResources.GetString("SLMPProtocolColumnHeaderName"),
                UIResources.GetString("SLMPProtocolColumnHeaderDevice"),
                UIResources.GetString("SLMPProtocolColumnHeaderOffset"),
                UIResources.GetString("SLMPProtocolColumnHeaderSize"),
                UIResources.GetString("SLMPProtocolColumnHeaderDescription")
            };

            string[] defaultAddressBlocks = new string[]
            {
                UIResources.GetString("SLMPProtocolAddressBlockControl"),
                UIResources.GetString("SLMPProtocolAddressBlockStatus"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInput"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutput"),
                UIResources.GetString("SLMPProtocolAddressBlockCommand"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResult")
            };

            string[] addressBlockDescriptions = new string[]
            {
                UIResources.GetString("SLMPProtocolAddressBlockControlDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockStatusDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResultDescription")
            };

            // The table-view caption labels reuse the grid headers, so the table view shows the
            // same localized captions. The hex offset caption has its own string.
            labelAddressSpace.Text = colNames[1];
            labelOffset.Text = colNames[2];
            labelOffsetHex.Text = UIResources.GetString("SLMPProtocolColumnHeaderOffsetHex");
            labelQuantity.Text = colNames[3];

            // Guards the index loop against a grid with fewer than five columns, where Columns[i]
            // would throw.
            if (this.dataGridViewDeviceAddressing.Columns.Count >= 5)
            {
                for (int i = 0; i < 5; i++)
                {
                    this.dataGridViewDeviceAddressing.Columns[i].HeaderText = colNames[i];
                }
            }
            // Rows exist only after InitTable has run, so before Init this block does nothing.
            // Once the six rows exist, each gets its name, its device list and its description
            // refreshed.
            if (this.dataGridViewDeviceAddressing.Rows.Count >= numTableRows)
            {
                for (int i = 0; i < numTableRows; i++)
                {
                    int cellNum = 0;

                    this.labelRowHeaders[i].Text = defaultAddressBlocks[i];

                    this.dataGridViewDeviceAddressing.Rows[i].Cells[cellNum].Value = defaultAddressBlocks[i];
                    ++cellNum;
                    // The device cell is a combo only when InitTable found that row's device
                    // parameter. Otherwise it is a read-only placeholder text cell and is left
                    // alone.
                    if (this.dataGridViewDeviceAddressing.Rows[i].Cells[cellNum] is DataGridViewComboBoxCell)
                    {
                        PaneUtils.InitEnumerationDataGridViewComboBoxCell((DataGridViewComboBoxCell)this.dataGridViewDeviceAddressing.Rows[i].Cells[cellNum], deviceAddressParameterSets[i].parameter);
                    }
                    // Skips the device, offset and size cells: starting at index 1, adding 3 lands
                    // on index 4, the description column.
                    cellNum += 3;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[cellNum].Value = addressBlockDescriptions[i];
                }
            }
        }
		
        /// <summary>
        /// Returns the list object Init filled with every bound parameter, including the grid's
        /// device, offset and size parameters. It is the same list, not a copy, so later changes
        /// show through.
        /// </summary>
        public ArrayList GetParameters()
		{
			return mContentParameters;
		}

		/// <summary>
		/// Reports false when the pane has no enable parameter. That happens when the TCP/IP layer
		/// is not configurable or when neither enable path exists.
		/// </summary>
		public bool ProtocolEnabled()
		{
			if( slmpProtocolEnabledParameter == null )
				return false;

			return slmpProtocolEnabledParameter.Value;
		}

        /// <summary>
        /// Resolves one grid parameter by trying the SLMP Protocol folder first and the MC Protocol
        /// folder second. It returns null if neither path exists.
        /// </summary>
        ContentParameter GetSlmpParam(int row, int paramIndex)
        {
            ContentParameter param;

            // For row 2 and paramIndex 1, the first lookup asks for /Communication/Protocols/SLMP
            // Protocol/PLC Input Offset.
            string slmpPath = "/Communication/Protocols/SLMP Protocol/" + deviceAddressParameterSetPathIds[row][paramIndex];
            string mcPath = "/Communication/Protocols/MC Protocol/" + deviceAddressParameterSetPathIds[row][paramIndex];
            param = mManager.SetupContainer.MainSetup.ContentDataObject(slmpPath);
            if (param != null)
            {
                return param;
            }

            // This fallback order, SLMP before MC, is the reverse of the order Init uses for the
            // fixed settings.
            param = mManager.SetupContainer.MainSetup.ContentDataObject(mcPath);
            return param;
        }
        
        /// <summary>
        /// Rebuilds the device addressing grid from scratch as six rows of exactly five cells in
        /// column order. For each row it resolves and subscribes to the device, offset and size
        /// parameters and registers them with mContentParameters and the table view.
        /// </summary>
        private void InitTable(SetupTree setupTree)
        {
            string[] defaultAddressBlocks = new string[]
            {
                UIResources.GetString("SLMPProtocolAddressBlockControl"),
                UIResources.GetString("SLMPProtocolAddressBlockStatus"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInput"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutput"),
                UIResources.GetString("SLMPProtocolAddressBlockCommand"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResult")
            };

            string[] addressBlockDescriptions = new string[]
            {
                UIResources.GetString("SLMPProtocolAddressBlockControlDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockStatusDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResultDescription")
            };

            // Column 0 gets a bold style so the block names read as row headers. The bold font is
            // a new Font derived from the grid's own font.
            System.Windows.Forms.DataGridViewCellStyle tableHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            tableHeaderCellStyle.Font = new Font(dataGridViewDeviceAddressing.Font, FontStyle.Bold);
            this.dataGridViewDeviceAddressing.Columns[0].DefaultCellStyle = tableHeaderCellStyle;

            // Clearing first stops rows from piling up when Init runs again for another setup.
            this.dataGridViewDeviceAddressing.Rows.Clear();

            // A fresh array is made on each Init; rows whose offset parameter is missing keep a
            // null entry.
            this.OffsetNodes = new TableViewIntegerNode[numTableRows];
            for (int i = 0; i < numTableRows; i++)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                var tableViewNodes = new List<TableViewNode>();
                int cellNum = 0;

                // The name cell is read-only; only the device, offset and size cells can be
                // edited.
                DataGridViewTextBoxCell nodenameCell = new DataGridViewTextBoxCell();
                nodenameCell.Value = defaultAddressBlocks[i];
                newRow.Cells.Add(nodenameCell);
                nodenameCell.ReadOnly = true;
                ++cellNum;

                // The as cast yields null both when the path is missing and when the object is not
                // an enumeration. Either way the row gets the placeholder cell below.
                deviceAddressParameterSets[i].parameter = GetSlmpParam(i, 0) as EnumerationParameter;
                if (deviceAddressParameterSets[i].parameter != null)
                {
                    this.mContentParameters.Add(deviceAddressParameterSets[i].parameter);
                    tableViewNodes.Add(new TableViewEnumerationNode(labelAddressSpace, deviceAddressParameterSets[i].parameter));

                    DataGridViewComboBoxCell addrSpaceCell = new DataGridViewComboBoxCell();
                    PaneUtils.InitEnumerationDataGridViewComboBoxCell(addrSpaceCell, deviceAddressParameterSets[i].parameter);
                    // Letting the drop-down show as many rows as there are items lets the whole
                    // device list open without a scroll bar.
                    addrSpaceCell.MaxDropDownItems = addrSpaceCell.Items.Count;
                    // Keeps the grid cell in step when the device parameter changes from anywhere.
                    // UnInitTable detaches this handler.
                    deviceAddressParameterSets[i].parameter.ValueChanged += this.deviceAddressParameter_ValueChanged;
                    newRow.Cells.Add(addrSpaceCell);
                }
                else
                {
                    // A read-only empty cell still fills the column, so the fixed indexes 1, 2 and
                    // 3 used by the handlers keep pointing at the device, offset and size cells.
                    DataGridViewTextBoxCell emptyCell = new DataGridViewTextBoxCell();
                    newRow.Cells.Add(emptyCell);
                    emptyCell.ReadOnly = true;
                }
                
                ++cellNum;

                deviceAddressParameterSets[i].offset = this.GetSlmpParam(i, 1) as IntegerParameter;
                if (deviceAddressParameterSets[i].offset != null)
                {
                    this.mContentParameters.Add(deviceAddressParameterSets[i].offset);

                    // The table-view offset node starts in hexadecimal when the current device
                    // type is in hexDeviceTypes and in decimal otherwise. setHexState switches the
                    // grid cell itself after the row has been added.
                    if (deviceAddressParameterSets[i].parameter != null && hexDeviceTypes.Contains(deviceAddressParameterSets[i].parameter.ValueDescription))
                    {
                        OffsetNodes[i] = new TableViewIntegerNode(labelOffsetHex, deviceAddressParameterSets[i].offset, TableViewIntegerNode.DisplayStyle.Hexadecimal);
                    }
                    else
                    {
                        OffsetNodes[i] = new TableViewIntegerNode(labelOffset, deviceAddressParameterSets[i].offset, TableViewIntegerNode.DisplayStyle.Decimal);
                    }
                    tableViewNodes.Add(OffsetNodes[i]);

                    DataGridViewNumericUpDownCell rowOffsetCell = new DataGridViewNumericUpDownCell();

                    // The range and step are copied from the parameter before the value is set, so
                    // the cell accepts exactly what the parameter allows.
                    rowOffsetCell.Maximum = deviceAddressParameterSets[i].offset.Max;
                    rowOffsetCell.Minimum = deviceAddressParameterSets[i].offset.Min;
                    rowOffsetCell.Increment = deviceAddressParameterSets[i].offset.Step;
                    // The cell holds a string formatted by the cell's current Hexadecimal flag:
                    // "X" gives uppercase hex with no prefix and "D" gives plain decimal. The
                    // value 4096, for example, becomes "1000" in hex or "4096" in decimal.
                    rowOffsetCell.Value = deviceAddressParameterSets[i].offset.Value.ToString(rowOffsetCell.Hexadecimal ? "X" : "D");
                    deviceAddressParameterSets[i].offset.ValueChanged += this.deviceAddressOffset_ValueChanged;
                    newRow.Cells.Add(rowOffsetCell);
                }
                else
                {
                    DataGridViewTextBoxCell emptyCell = new DataGridViewTextBoxCell();
                    newRow.Cells.Add(emptyCell);
                    emptyCell.ReadOnly = true;
                }
                ++cellNum;

                deviceAddressParameterSets[i].size = this.GetSlmpParam(i, 2) as IntegerParameter;
                if (deviceAddressParameterSets[i].size != null)
                {
                    this.mContentParameters.Add(deviceAddressParameterSets[i].size);

                    tableViewNodes.Add(new TableViewIntegerNode(labelQuantity, deviceAddressParameterSets[i].size));

                    DataGridViewNumericUpDownCell rowQuantityCell = new DataGridViewNumericUpDownCell();
                
                    rowQuantityCell.Maximum = deviceAddressParameterSets[i].size.Max;
                    rowQuantityCell.Minimum = deviceAddressParameterSets[i].size.Min;
                    rowQuantityCell.Increment = deviceAddressParameterSets[i].size.Step;
                    // The size cell is formatted the same way, by its own Hexadecimal flag.
                    rowQuantityCell.Value = deviceAddressParameterSets[i].size.Value.ToString(rowQuantityCell.Hexadecimal ? "X" : "D");
                    deviceAddressParameterSets[i].size.ValueChanged += this.deviceAddressSize_ValueChanged;
                    newRow.Cells.Add(rowQuantityCell);
                }
                else
                {
                    DataGridViewTextBoxCell emptyCell = new DataGridViewTextBoxCell();
                    newRow.Cells.Add(emptyCell);
                    emptyCell.ReadOnly = true;
                }
                ++cellNum;

                // The description fills column 4 and is read-only.
                DataGridViewTextBoxCell descriptionCell = new DataGridViewTextBoxCell();
                descriptionCell.Value = addressBlockDescriptions[i];
                newRow.Cells.Add(descriptionCell);
                descriptionCell.ReadOnly = true;

                // The row must already be in the grid, because setHexState reaches the offset cell
                // through dataGridViewDeviceAddressing.Rows[row].
                this.dataGridViewDeviceAddressing.Rows.Add(newRow);

                // Passing false makes setHexState treat the cell's current text as decimal. If the
                // device type is a hex type, the text is reparsed and rewritten in hex, so "4096"
                // becomes "1000".
                setHexState(i, false);

                // The row's nodes go under a header captioned with the block name. A row with none
                // of its three parameters adds nothing to the table view.
                if (tableViewNodes.Count > 0)
                {
                    this.AddTableViewNode(new TableViewHeaderNode(labelRowHeaders[i], 3));
                    this.AddRangeTableViewNode(tableViewNodes);
                    tableViewNodes.Clear();
                }
            }

            // Subscribed once per InitTable and removed in UnInitTable, so an Init that follows an
            // UnInit does not attach it twice.
            this.dataGridViewDeviceAddressing.EditingControlShowing += this.dataGridViewDeviceAddressing_EditingControlShowing;
        }

        /// <summary>
        /// Binds the pane to the manager's main setup. The steps run in order: clear the lists and
        /// the table view, decide visibility from TCP/IP configurability, resolve and wire each
        /// fixed setting, build the grid, then subscribe to dependent parameters.
        /// </summary>
        public void Init(SetupTree setupTree, ManagerBase manager)
		{
			// Clearing first lets Init run again without duplicating parameters or table-view
			// nodes.
			this.mContentParameters.Clear();
			this.ClearTableViewNodes();
            this.AddTableViewNode(new TableViewHeaderNode( this, 2 ) );
			// The manager is stored before the null check, so it is already set even when the
			// method then throws.
			this.mManager = manager;

			if( setupTree == null )
			{
				throw new ArgumentNullException( "setupTree" );
			}
			this.mSetup = setupTree;

			// Determine whether this tab should be visible
			bool configurable = this.mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.TCP_IP);
			// When the device cannot configure TCP/IP, the whole panel is hidden and Init returns
			// here. The grid and the other parameters are left unbound, and ProtocolEnabled
			// reports false.
			panelSLMPProtocol.Visible = configurable;
			checkBoxSLMPProtocol.Visible = configurable;

			if(configurable == false)
			{
				slmpProtocolEnabledParameter = null;
				return;
			}

            // use the MC Protocol Enabled parameter if it exists, otherwise the SLMP Protocol Enabled parameter
            slmpProtocolEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(mcProtocolEnabledPathId);
            // These lookups use direct casts, so a path holding another parameter type throws
            // InvalidCastException instead of yielding null, unlike the as casts in InitTable.
            if (slmpProtocolEnabledParameter == null)
            {
                slmpProtocolEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpProtocolEnabledPathId);
            }
            if( slmpProtocolEnabledParameter == null )
            {
                // Without an enable parameter, the check box and the warning panel are both
                // hidden.
                checkBoxSLMPProtocol.Visible = panelInfo.Visible = false;
            }
			else
			{
                mContentParameters.Add(slmpProtocolEnabledParameter);
			    AddTableViewNode(new TableViewBooleanNode(this.checkBoxSLMPProtocol, slmpProtocolEnabledParameter));
				this.checkBoxSLMPProtocol.Visible = true;
				// Setting Checked raises CheckedChanged when the state differs, and that handler
				// writes the same value back to the parameter.
				this.checkBoxSLMPProtocol.Checked = slmpProtocolEnabledParameter.Value;
				slmpProtocolEnabledParameter.ValueChanged += SlmpProtocolEnabledParameter_ValueChanged;
			}

            ipAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(ipAddressPathId);
            if (ipAddressParameter == null)
            {
                ipAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpIpAddressPathId);
            }
			if( ipAddressParameter == null )
			{
				// Both the caption and the field are hidden, so no empty address box is shown.
				labelIPAddress.Visible = ipAddressControlIpAddress.Visible = false;
			}
			else
			{
                mContentParameters.Add(ipAddressParameter);
                AddTableViewNode(new TableViewIpAddressNode(this.labelIPAddress, ipAddressParameter));
				labelIPAddress.Visible = ipAddressControlIpAddress.Visible = true;
				// The field shows the parameter's text unchanged. It is validated only when the
				// user presses Return or leaves the field.
				this.ipAddressControlIpAddress.Text = ipAddressParameter.Value;

				ipAddressParameter.ValueChanged += ipAddressParameter_ValueChanged;
			}

            hostPortParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(hostPortPathId);
            if (hostPortParameter == null)
            {
                hostPortParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpHostPortPathId);
            }
			if( hostPortParameter == null )
			{
				labelHostPort.Visible = labelHostPortHexPrefix.Visible = numericUpDownHostPort.Visible = false;
			}
			else
			{
                mContentParameters.Add(hostPortParameter);
                // The host port is registered in hexadecimal in the table view, matching the hex
                // spin box with its 0x label on the form.
                AddTableViewNode(new TableViewIntegerNode(this.labelHostPort, hostPortParameter, TableViewIntegerNode.DisplayStyle.Hexadecimal));
                labelHostPort.Visible = labelHostPortHexPrefix.Visible = numericUpDownHostPort.Visible = true;
				// Maximum, Minimum and Increment are set before Value because a NumericUpDown
				// throws ArgumentOutOfRangeException for a Value outside its current range. The
				// ranges set in the layout may not cover the parameter's range.
				this.numericUpDownHostPort.Maximum = hostPortParameter.Max;
				this.numericUpDownHostPort.Minimum = hostPortParameter.Min;
				this.numericUpDownHostPort.Increment = hostPortParameter.Step;
				// If this value differs from the control's current one, ValueChanged fires and
				// writes it straight back to hostPortParameter.
				this.numericUpDownHostPort.Value = hostPortParameter.Value;

				hostPortParameter.ValueChanged += hostPortParameter_ValueChanged;
			}

            // The timeout, and the poll interval after it, follow the host port's pattern but are
            // shown in decimal.
            timeoutParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(timeoutPathId);
            if (timeoutParameter == null)
            {
                timeoutParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpTimeoutPathId);
            }
			if( timeoutParameter == null )
			{
				labelTimeout.Visible = numericUpDownTimeout.Visible = false;
			}
			else
			{
                mContentParameters.Add(timeoutParameter);
                AddTableViewNode(new TableViewIntegerNode(this.labelTimeout, timeoutParameter));
                labelTimeout.Visible = numericUpDownTimeout.Visible = true;
                this.numericUpDownTimeout.Maximum = timeoutParameter.Max;
				this.numericUpDownTimeout.Minimum = timeoutParameter.Min;
				this.numericUpDownTimeout.Increment = timeoutParameter.Step;
				this.numericUpDownTimeout.Value = timeoutParameter.Value;

				timeoutParameter.ValueChanged += timeoutParameter_ValueChanged;
			}

            pollIntervalParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(pollIntervalPathId);
            if (pollIntervalParameter == null)
            {
                pollIntervalParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpPollIntervalPathId);
            }
            if (pollIntervalParameter == null)
            {
                labelPollInterval.Visible = numericUpDownPollInterval.Visible = false;
            }
            else
            {
                mContentParameters.Add(pollIntervalParameter);
                AddTableViewNode(new TableViewIntegerNode(this.labelPollInterval, pollIntervalParameter));
                labelPollInterval.Visible = numericUpDownPollInterval.Visible = true;
                this.numericUpDownPollInterval.Maximum = pollIntervalParameter.Max;
                this.numericUpDownPollInterval.Minimum = pollIntervalParameter.Min;
                this.numericUpDownPollInterval.Increment = pollIntervalParameter.Step;
                this.numericUpDownPollInterval.Value = pollIntervalParameter.Value;

                pollIntervalParameter.ValueChanged += pollIntervalParameter_ValueChanged;
            }

            plcSeriesParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(plcSeriesPathId);
            if (plcSeriesParameter == null)
            {
                plcSeriesParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpPlcSeriesPathId);
            }
			if( plcSeriesParameter == null )
			{
				labelPLCSeries.Visible = comboBoxPLCSeries.Visible = false;
			}
			else
			{
                mContentParameters.Add(plcSeriesParameter);
                AddTableViewNode(new TableViewEnumerationNode(this.labelPLCSeries, plcSeriesParameter));
                labelPLCSeries.Visible = comboBoxPLCSeries.Visible = true;
                // PaneUtils fills the combo from the parameter, replacing the item list set in the
                // layout. SetLanguage repeats this call to relocalize it.
                PaneUtils.InitEnumerationCombo(comboBoxPLCSeries, plcSeriesParameter);

				plcSeriesParameter.ValueChanged += plcSeriesParameter_ValueChanged;
			}

            networkNumberParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(networkNumberPathId);
            if (networkNumberParameter == null)
            {
                networkNumberParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpNetworkNumberPathId);
            }
            if (networkNumberParameter == null)
            {
                labelNetworkNumber.Visible = numericUpDownNetworkNumber.Visible = false;
            }
            else
            {
                mContentParameters.Add(networkNumberParameter);
                AddTableViewNode(new TableViewIntegerNode(this.labelNetworkNumber, networkNumberParameter));
                labelNetworkNumber.Visible = numericUpDownNetworkNumber.Visible = true;
                this.numericUpDownNetworkNumber.Maximum = networkNumberParameter.Max;
                this.numericUpDownNetworkNumber.Minimum = networkNumberParameter.Min;
                this.numericUpDownNetworkNumber.Increment = networkNumberParameter.Step;
                this.numericUpDownNetworkNumber.Value = networkNumberParameter.Value;

                networkNumberParameter.ValueChanged += networkNumberParameter_ValueChanged;
            }

            // The PC number is shown and registered in hexadecimal, like the host port, and has
            // its own 0x label.
            pcNumberParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(pcNumberPathId);
            if (pcNumberParameter == null)
            {
                pcNumberParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpPcNumberPathId);
            }
            if (pcNumberParameter == null)
            {
                labelPCNumber.Visible = labelPCNumberHexPrefix.Visible = numericUpDownPCNumber.Visible = false;
            }
            else
            {
                mContentParameters.Add(pcNumberParameter);
                AddTableViewNode(new TableViewIntegerNode(this.labelPCNumber, pcNumberParameter, TableViewIntegerNode.DisplayStyle.Hexadecimal));
                labelPCNumber.Visible = labelPCNumberHexPrefix.Visible = numericUpDownPCNumber.Visible = true;
                this.numericUpDownPCNumber.Maximum = pcNumberParameter.Max;
                this.numericUpDownPCNumber.Minimum = pcNumberParameter.Min;
                this.numericUpDownPCNumber.Increment = pcNumberParameter.Step;
                this.numericUpDownPCNumber.Value = pcNumberParameter.Value;

                pcNumberParameter.ValueChanged += pcNumberParameter_ValueChanged;
            }

            destinationModuleParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(destinationModulePathId);
            if (destinationModuleParameter == null)
            {
                destinationModuleParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(slmpDestinationModulePathId);
            }
            if (destinationModuleParameter == null)
            {
                labelDestinationModule.Visible = comboBoxDestinationModule.Visible = false;
            }
            else
            {
                mContentParameters.Add(destinationModuleParameter);
                AddTableViewNode(new TableViewEnumerationNode(this.labelDestinationModule, destinationModuleParameter));
                labelDestinationModule.Visible = comboBoxDestinationModule.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxDestinationModule, destinationModuleParameter);
                // Sizes the drop-down to the item count. With 3 items of height 13 it is 3 × 13 +
                // 2 = 41 pixels.
                comboBoxDestinationModule.DropDownHeight = comboBoxDestinationModule.Items.Count * comboBoxDestinationModule.ItemHeight + 2;

                destinationModuleParameter.ValueChanged += destinationModuleParameter_ValueChanged;
            }
            // The status parameter is only displayed. It gets no table-view node and no control
            // writes back to it.
            connectionStatusParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(connectionStatusPathId);
            if (connectionStatusParameter == null)
            {
                labelStatus.Visible = false;
            }
            else
            {
                mContentParameters.Add(connectionStatusParameter);
                this.labelStatus.Visible = true;
                this.labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;

                connectionStatusParameter.ValueChanged += connectionStatusParameter_ValueChanged;
            }

            // The grid is built after the fixed settings, so mContentParameters lists them before
            // the grid parameters.
            InitTable(setupTree);
 
			// Runs after every field and every grid row exists. setTableState, which
			// paramToSubscribe_ValueChanged calls, indexes grid rows directly.
			SubscribeDependentParams();
		}// end of -- Init

        /// <summary>
        /// Detaches the three per-row handlers and the editing-control hook that InitTable
        /// attached, so parameters from a replaced setup stop calling into this pane.
        /// </summary>
        private void UnInitTable()
        {
            for (int i = 0; i < numTableRows; i++)
            {
                if (deviceAddressParameterSets[i].parameter != null)
                {
                    deviceAddressParameterSets[i].parameter.ValueChanged -= this.deviceAddressParameter_ValueChanged;
                }
                if (deviceAddressParameterSets[i].offset != null)
                {
                    deviceAddressParameterSets[i].offset.ValueChanged -= this.deviceAddressOffset_ValueChanged;
                }
                if (deviceAddressParameterSets[i].size != null)
                {
                    deviceAddressParameterSets[i].size.ValueChanged -= this.deviceAddressSize_ValueChanged;
                }
            }
            this.dataGridViewDeviceAddressing.EditingControlShowing -= this.dataGridViewDeviceAddressing_EditingControlShowing;
            // The array is dropped only after the device handlers are detached, because
            // deviceAddressParameter_ValueChanged indexes it.
            this.OffsetNodes = null;
        }

        /// <summary>
        /// Reverses Init. It detaches each fixed-field handler Init may have attached, tears down
        /// the grid wiring, then clears the dependent subscriptions, the table-view nodes and the
        /// base-class state, and returns true.
        /// </summary>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
		{
			// Each field is checked because Init leaves it null when its path is missing or when
			// it returns early.
			if( slmpProtocolEnabledParameter != null )
				slmpProtocolEnabledParameter.ValueChanged -= SlmpProtocolEnabledParameter_ValueChanged;
			
            if( ipAddressParameter != null )
                ipAddressParameter.ValueChanged -= ipAddressParameter_ValueChanged ;

            if( hostPortParameter != null )
                hostPortParameter.ValueChanged -= hostPortParameter_ValueChanged;

            if (plcSeriesParameter != null)
                plcSeriesParameter.ValueChanged -= plcSeriesParameter_ValueChanged;

            if (timeoutParameter != null)
                timeoutParameter.ValueChanged -= timeoutParameter_ValueChanged;

            if (pollIntervalParameter != null)
                pollIntervalParameter.ValueChanged -= pollIntervalParameter_ValueChanged;

            if (networkNumberParameter != null)
                networkNumberParameter.ValueChanged -= networkNumberParameter_ValueChanged;

            if (pcNumberParameter != null)
                pcNumberParameter.ValueChanged -= pcNumberParameter_ValueChanged;

            if (destinationModuleParameter != null)
                destinationModuleParameter.ValueChanged -= destinationModuleParameter_ValueChanged;

            if (connectionStatusParameter != null)
                connectionStatusParameter.ValueChanged -= connectionStatusParameter_ValueChanged;

            // Grid handlers go before the dependent subscriptions and table-view nodes are
            // cleared, the reverse of the order Init set them up.
            UnInitTable();

            this.UnSubscribeDependentParams();
			this.ClearTableViewNodes();
            this.UnInitPaneTabPageBase();

			return true;
		}// end of -- UnInit
		
		///
		// Method    - Cut
		//
		// Type      - procedure
		//
		// Purpose   - cuts visual control content
		//
		// Arguments - none
		//
		// Return    - none
		///
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(false)]
		public override void Cut()
		{
			// A hidden pane ignores the command. Only the IP address field supports cut, and only
			// while it has focus and a selection.
			if( this.Visible == false )
				return;
			if( ipAddressControlIpAddress.SelectionLength > 0 && ipAddressControlIpAddress.Focused )
			{
				ipAddressControlIpAddress.Cut();
			}
		}// end of -- Cut

		///
		// Method    - Copy
		//
		// Type      - procedure
		//
		// Purpose   - copies visual control content
		//
		// Arguments - none
		//
		// Return    - none
		///
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(false)]
		public override void Copy()
		{
			// Copy acts on whichever supported control has focus, and a hidden pane ignores it.
			if( this.Visible == false )
				return;
			if( ipAddressControlIpAddress.SelectionLength > 0 && ipAddressControlIpAddress.Focused )
			{
				ipAddressControlIpAddress.Copy();
			}
            if (comboBoxPLCSeries.Focused)
            {
                // The combos are drop-down lists, so their text is the selected item's text.
                // Passing true keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(comboBoxPLCSeries.Text, true);
            }
            if (comboBoxDestinationModule.Focused)
            {
                Clipboard.SetDataObject(comboBoxDestinationModule.Text, true);
            }
            if (dataGridViewDeviceAddressing.Focused)
            {
                // When the grid itself has focus, the selected cells are copied in the grid's own
                // clipboard format, as long as at least one cell is selected.
                if (this.dataGridViewDeviceAddressing.GetCellCount(DataGridViewElementStates.Selected) > 0)
                {
                    DataObject dataObj = dataGridViewDeviceAddressing.GetClipboardContent();
                    if (dataObj != null)
                    {
                        Clipboard.SetDataObject(dataObj);
                    }
                }
            }
            else if (dataGridViewDeviceAddressing.ContainsFocus)
            {
                // When an editing control inside the grid has focus instead, the text shown in
                // each selected cell, including an uncommitted edit, is joined with single spaces.
                // Cells showing "1000" and "16" give "1000 16".
                string cellText = "";
                DataGridViewSelectedCellCollection cells = this.dataGridViewDeviceAddressing.SelectedCells;
                foreach (DataGridViewCell cell in cells)
                {
                    if (cellText.Length > 0)
                        cellText += " ";
                    cellText += cell.EditedFormattedValue as string;
                }
                // An empty result leaves the clipboard untouched.
                if (!string.IsNullOrEmpty(cellText))
                {
                    Clipboard.SetDataObject(cellText);
                }
            }
		}// end of -- Copy

		///
		// Method    - Paste
		//
		// Type      - procedure
		//
		// Purpose   - pastes visual control content
		//
		// Arguments - none
		//
		// Return    - none
		///
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(false)]
		public override void Paste()
		{
			if( this.Visible == false )
				return;
			// Only text is pasted, and only into the focused IP address field. It is validated
			// later, on Return or on leaving the field.
			if( Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && ipAddressControlIpAddress.Focused)
			{
				ipAddressControlIpAddress.Paste();
			}
		}// end of -- Paste

        /// <summary>
        /// Enables or locks each grid cell by evaluating the owning parameter's State expression
        /// and greys the locked cells. The whole grid is disabled when no cell at all is enabled.
        /// </summary>
        private void setTableState()
        {
            bool anyEnabled = false;
            for (int i = 0; i < numTableRows; i++)
            {
                // The column index starts at the device column and steps across device, offset and
                // size, skipping the name column.
                int col = 1;
                if (deviceAddressParameterSets[i].parameter != null)
                {
                    EnumerationParameter param = deviceAddressParameterSets[i].parameter;
                    // Each cell follows only its own parameter, so within one row the device cell
                    // can be locked while the offset stays editable.
                    bool enabled = this.mManager.EvaluateExpression(param.State, param);
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].ReadOnly = !enabled;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].Style.BackColor = enabled ? SystemColors.Window : SystemColors.Control;
                    anyEnabled = (anyEnabled || enabled);
                }
                ++col; // selected device

                if (deviceAddressParameterSets[i].offset != null)
                {
                    IntegerParameter param = deviceAddressParameterSets[i].offset;
                    bool enabled = this.mManager.EvaluateExpression(param.State, param);
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].ReadOnly = !enabled;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].Style.BackColor = enabled ? SystemColors.Window : SystemColors.Control;
                    anyEnabled = (anyEnabled || enabled);
                }
                ++col; // offset

                if (deviceAddressParameterSets[i].size != null)
                {
                    IntegerParameter param = deviceAddressParameterSets[i].size;
                    bool enabled = this.mManager.EvaluateExpression(param.State, param);
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].ReadOnly = !enabled;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].Style.BackColor = enabled ? SystemColors.Window : SystemColors.Control;
                    anyEnabled = (anyEnabled || enabled);
                }
            }
            // A grid whose cells are all locked is disabled as a whole and given the control
            // background, so it does not look editable.
            this.dataGridViewDeviceAddressing.Enabled = anyEnabled;
            this.dataGridViewDeviceAddressing.DefaultCellStyle.BackColor = anyEnabled ? SystemColors.Window : SystemColors.Control;
 
        }

        /// <summary>
        /// Re-evaluates each bound parameter's Show and State expressions, applies them to its
        /// caption and control, then refreshes the grid cells. It does nothing until Init has set
        /// the manager.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
            if (this.mManager == null)
				return;

			if(slmpProtocolEnabledParameter != null)
			{
				// The check box follows the enable parameter's Show expression for visibility and
				// its State expression for whether it can be changed.
				this.checkBoxSLMPProtocol.Visible = this.mManager.EvaluateExpression(slmpProtocolEnabledParameter.Show, slmpProtocolEnabledParameter);
				this.checkBoxSLMPProtocol.Enabled = this.mManager.EvaluateExpression(slmpProtocolEnabledParameter.State, slmpProtocolEnabledParameter);
				// The warning panel is shown exactly when the enable check box is disabled.
				this.panelInfo.Visible = !this.checkBoxSLMPProtocol.Enabled;
			}

			if(ipAddressParameter != null)
			{
				this.labelIPAddress.Visible = ipAddressControlIpAddress.Visible = this.mManager.EvaluateExpression( ipAddressParameter.Show, ipAddressParameter );
				this.labelIPAddress.Enabled = ipAddressControlIpAddress.Enabled = this.mManager.EvaluateExpression( ipAddressParameter.State, ipAddressParameter );
			}
            if (hostPortParameter != null)
            {
                // The 0x label is given the same visibility and enablement as its spin box, so the
                // two appear and grey out together.
                this.labelHostPort.Visible = labelHostPortHexPrefix.Visible = numericUpDownHostPort.Visible = this.mManager.EvaluateExpression( hostPortParameter.Show, hostPortParameter );
                this.labelHostPort.Enabled = labelHostPortHexPrefix.Enabled = numericUpDownHostPort.Enabled = this.mManager.EvaluateExpression( hostPortParameter.State, hostPortParameter );
            }
            if (plcSeriesParameter != null)
            {
                this.labelPLCSeries.Visible = comboBoxPLCSeries.Visible = this.mManager.EvaluateExpression(plcSeriesParameter.Show, plcSeriesParameter);
                this.labelPLCSeries.Enabled = comboBoxPLCSeries.Enabled = this.mManager.EvaluateExpression(plcSeriesParameter.State, plcSeriesParameter);
            }
            if (timeoutParameter != null)
            {
                this.labelTimeout.Visible = numericUpDownTimeout.Visible = this.mManager.EvaluateExpression( timeoutParameter.Show, timeoutParameter );
                this.labelTimeout.Enabled = numericUpDownTimeout.Enabled = this.mManager.EvaluateExpression( timeoutParameter.State, timeoutParameter );
            }
            if (pollIntervalParameter != null)
            {
                this.labelPollInterval.Visible = numericUpDownPollInterval.Visible = this.mManager.EvaluateExpression(pollIntervalParameter.Show, pollIntervalParameter);
                this.labelPollInterval.Enabled = numericUpDownPollInterval.Enabled = this.mManager.EvaluateExpression(pollIntervalParameter.State, pollIntervalParameter);
            }
            if (networkNumberParameter != null)
            {
                this.labelNetworkNumber.Visible = numericUpDownNetworkNumber.Visible = this.mManager.EvaluateExpression(networkNumberParameter.Show, networkNumberParameter);
                this.labelNetworkNumber.Enabled = numericUpDownNetworkNumber.Enabled = this.mManager.EvaluateExpression(networkNumberParameter.State, networkNumberParameter);
            }
            if (pcNumberParameter != null)
            {
                this.labelPCNumber.Visible = labelPCNumberHexPrefix.Visible = numericUpDownPCNumber.Visible = this.mManager.EvaluateExpression(pcNumberParameter.Show, pcNumberParameter);
                this.labelPCNumber.Enabled = labelPCNumberHexPrefix.Enabled = numericUpDownPCNumber.Enabled = this.mManager.EvaluateExpression(pcNumberParameter.State, pcNumberParameter);
            }
            if (destinationModuleParameter != null)
            {
                this.labelDestinationModule.Visible = comboBoxDestinationModule.Visible = this.mManager.EvaluateExpression(destinationModuleParameter.Show, destinationModuleParameter);
                this.labelDestinationModule.Enabled = comboBoxDestinationModule.Enabled = this.mManager.EvaluateExpression(destinationModuleParameter.State, destinationModuleParameter);
            }
            if (connectionStatusParameter != null)
            {
                labelStatus.Visible = this.mManager.EvaluateExpression(connectionStatusParameter.Show, connectionStatusParameter);
                labelStatus.Enabled = this.mManager.EvaluateExpression(connectionStatusParameter.State, connectionStatusParameter);
            }
            // Runs after the fixed fields so that grid cells track their parameters' State on the
            // same change.
            setTableState();
		}// end of -- paramToSubscribe_ValueChanged

		/// <summary>
		/// Mirrors the parameter into the check box. It raises the reboot flags only while the
		/// check box is enabled, so changes that arrive while it is locked do not raise them.
		/// </summary>
		private void SlmpProtocolEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			this.checkBoxSLMPProtocol.Checked = slmpProtocolEnabledParameter.Value;
			if(checkBoxSLMPProtocol.Enabled)
			{
				SetRebootFlags();
			}
		}// end of -- SlmpProtocolEnabledParameter_ValueChanged
		private void ipAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Writes the parameter's text into the field; validation happens only on user commit.
			this.ipAddressControlIpAddress.Text = ipAddressParameter.Value;
		}// end of -- ipAddressParameter_ValueChanged
        private void hostPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Giving the spin box the value it already holds raises no ValueChanged, so this does
            // not loop back into the parameter.
            this.numericUpDownHostPort.Value = (Decimal)hostPortParameter.Value;
        }// end of -- hostPortParameter_ValueChanged
        private void plcSeriesParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Maps the stored integer to its localized item text and selects that item. When the
            // item is already selected, the index does not change and no further event follows.
            this.comboBoxPLCSeries.SelectedItem = plcSeriesParameter.Val2ItemLocalized[plcSeriesParameter.Value];
        }// end of -- plcSeriesParameter_ValueChanged
        private void timeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownTimeout.Value = (Decimal)timeoutParameter.Value;
        }// end of -- timeoutParameter_ValueChanged
        private void pollIntervalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownPollInterval.Value = (Decimal)pollIntervalParameter.Value;
        }// end of -- pollIntervalParameter_ValueChanged
        private void networkNumberParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownNetworkNumber.Value = (Decimal)networkNumberParameter.Value;
        }// end of -- networkNumberParameter_ValueChanged
        private void pcNumberParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownPCNumber.Value = (Decimal)pcNumberParameter.Value;
        }// end of -- pcNumberParameter_ValueChanged
        private void destinationModuleParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxDestinationModule.SelectedItem = destinationModuleParameter.Val2ItemLocalized[destinationModuleParameter.Value];
        }// end of -- destinationModuleParameter_ValueChanged
        private void connectionStatusParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
            // Uses the same caption, colon and value format as Init and SetLanguage.
            this.labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
		}// end of -- connectionStatusParameter_ValueChanged

        /// <summary>
        /// Switches the row's offset cell between hex and decimal according to the device type.
        /// When the base changes, it parses the cell text in the old base and rewrites it in the
        /// new one. oldHex must describe how the current text is written.
        /// </summary>
        private void setHexState(int row, bool oldHex)
        {
            int col = 1;
            string deviceType = "";
            if (deviceAddressParameterSets[row].parameter != null)
            {
                var param = deviceAddressParameterSets[row].parameter;
                // The item text for the current value comes from Val2Items, and that text is what
                // hexDeviceTypes is matched against.
                deviceType = (string)param.Val2Items[param.Value];
            }
            ++col; // selected device

            if (deviceAddressParameterSets[row].offset != null)
            {
                DataGridViewCell cell = this.dataGridViewDeviceAddressing.Rows[row].Cells[col];
                var numericCell = cell as DataGridViewNumericUpDownCell;
                // A placeholder text cell is not a numeric cell, so a row without an offset
                // parameter is left alone here too.
                if (numericCell != null)
                {
                    bool isHex = hexDeviceTypes.Contains(deviceType);
                    numericCell.Hexadecimal = isHex;
                    if (isHex != oldHex)
                    {
                        // The value is read as a string, which is how InitTable and the value
                        // handlers store it.
                        string oldVal = (string)cell.Value;
                        if (oldHex)
                        {
                            // Hex text may carry a prefix ending in x, such as "0x1F", which
                            // leaves "1F" once everything after the x is kept. An x as the last
                            // character is left in place.
                            int idx = oldVal.IndexOf('x');
                            if (idx >= 0 && idx < oldVal.Length - 1)
                            {
                                oldVal = oldVal.Substring(idx + 1);
                            }
                        }
                        // Old text "1F" in hex parses to 31 and becomes "31" in decimal. Old text
                        // "256" in decimal becomes "100" in hex.
                        var newValInt = Int32.Parse(oldVal, oldHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer);
                        numericCell.Value = newValInt.ToString(isHex ? "X" : "D");
                    }
                }
            }
        } // end of -- setHexState

        /// <summary>
        /// Keeps the table-view offset node in line with the grid. A hex device type gets the hex
        /// caption and hex display; every other type gets the plain caption and decimal.
        /// </summary>
        private void SetHexStateForOffsetNodes(int row, EnumerationParameter parameter)
        {
            if (hexDeviceTypes.Contains(parameter.ValueDescription))
            {
                this.OffsetNodes[row].Name = UIResources.GetString("SLMPProtocolColumnHeaderOffsetHex");
                this.OffsetNodes[row].SetDisplayStyle(TableViewIntegerNode.DisplayStyle.Hexadecimal);
            }
            else
            {
                this.OffsetNodes[row].Name = UIResources.GetString("SLMPProtocolColumnHeaderOffset");
                this.OffsetNodes[row].SetDisplayStyle(TableViewIntegerNode.DisplayStyle.Decimal);
            }
        }

        /// <summary>
        /// Finds, by reference, the grid row whose device parameter raised the event. It shows the
        /// new localized item in the device cell and moves the offset cell and the table-view
        /// offset node to the new base.
        /// </summary>
        private void deviceAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int col = 1;
            for (int i = 0; i < numTableRows; i++)
            {
                var param = deviceAddressParameterSets[i].parameter;
                if (sender == param)
                {
                    var cell = this.dataGridViewDeviceAddressing.Rows[i].Cells[col + 1];
                    var numericCell = cell as DataGridViewNumericUpDownCell;
                    // The offset cell's hex flag is read before setHexState changes it, because
                    // setHexState needs the base of the text currently in the cell. A placeholder
                    // cell counts as decimal.
                    bool isHex = numericCell?.Hexadecimal ?? false;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].Value = param.Val2ItemLocalized[param.Value];
                    setHexState(i, isHex);
                    // Rows without an offset parameter have no node, so the node update is skipped
                    // for them.
                    if (this.OffsetNodes[i] != null) SetHexStateForOffsetNodes(i, (EnumerationParameter)param);
                    // Each row holds its own parameter objects, so the search stops at the first
                    // match.
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the parameter's new offset into its row, formatted in the base the cell currently
        /// uses. The loop stops without writing when that row's cell is a placeholder.
        /// </summary>
        private void deviceAddressOffset_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int col = 2;
            for (int i = 0; i < numTableRows; i++)
            {
                var param = deviceAddressParameterSets[i].offset;
                if (sender == param)
                {
                    var cell = this.dataGridViewDeviceAddressing.Rows[i].Cells[col];
                    var numericCell = cell as DataGridViewNumericUpDownCell;
                    if (numericCell == null)
                        break;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].Value = param.Value.ToString(numericCell.Hexadecimal ? "X" : "D");
                    break;
                }
            }
        }

        /// <summary>
        /// The same as the offset handler, but for the size column. The size cell keeps whatever
        /// Hexadecimal flag it was created with, since setHexState switches only the offset cell.
        /// </summary>
        private void deviceAddressSize_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int col = 3;
            for (int i = 0; i < numTableRows; i++)
            {
                var param = deviceAddressParameterSets[i].size;
                if (sender == param)
                {
                    var cell = this.dataGridViewDeviceAddressing.Rows[i].Cells[col];
                    var numericCell = cell as DataGridViewNumericUpDownCell;
                    if (numericCell == null)
                        break;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[col].Value = param.Value.ToString(numericCell.Hexadecimal ? "X" : "D");
                    break;
                }
            }
        }

		/// <summary>
		/// Marks both this pane and the manager as needing a reboot.
		/// </summary>
		void SetRebootFlags()
		{
			AnyParameterChanges = mManager.ParameterChangesRebootRequired = true;
		}

		/// <summary>
		/// Lowers only the pane's own flag and leaves the manager's flag as it is.
		/// </summary>
		public void ClearLocalRebootFlag()
		{
			AnyParameterChanges = false;
		}

		/// <summary>
		/// Writes the box state into the enable parameter. That parameter's ValueChanged handler
		/// then syncs the box back and raises the reboot flags.
		/// </summary>
		private void checkBoxSLMPProtocol_CheckedChanged(object sender, EventArgs e)
		{
			this.slmpProtocolEnabledParameter.Value = checkBoxSLMPProtocol.Checked;
		}

		/// <summary>
		/// Return commits the typed address. A valid address is stored as the string
		/// IPAddress.ToString produces, and an invalid one is replaced in the field by the stored
		/// value.
		/// </summary>
		private void ipAddressControlIpAddress_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				IPAddress ipAddress = IPAddressExtensions.ValidateIPAddress(ipAddressControlIpAddress.Text);
				if(ipAddress != null)
				{
					this.ipAddressParameter.ValueString = ipAddress.ToString();
				}
				else
				{
					this.ipAddressControlIpAddress.Text = ipAddressParameter.ValueString;
				}
			}
		}// end of -- ipAddressControlIpAddress_KeyDown

		/// <summary>
		/// Leaving the field commits the same way Return does, so the text is either stored or
		/// reverted whenever focus moves away.
		/// </summary>
		private void ipAddressControlIpAddress_Leave(object sender, EventArgs e)
		{
			IPAddress ipAddress = IPAddressExtensions.ValidateIPAddress(ipAddressControlIpAddress.Text);
			if(ipAddress != null)
			{
				this.ipAddressParameter.ValueString = ipAddress.ToString();
			}
			else
			{
				this.ipAddressControlIpAddress.Text = ipAddressParameter.ValueString;
			}
		}// end of -- ipAddressControlIpAddress_Leave

		/// <summary>
		/// Convert.ToInt32 rounds a fractional decimal to the nearest integer, with ties going to
		/// the even value.
		/// </summary>
		private void numericUpDownHostPort_ValueChanged(object sender, EventArgs e)
		{
			this.hostPortParameter.Value = System.Convert.ToInt32( numericUpDownHostPort.Value );
		}// end of -- numericUpDownHostPort_ValueChanged

        private void numericUpDownTimeout_ValueChanged(object sender, EventArgs e)
        {
            this.timeoutParameter.Value = Convert.ToInt32(numericUpDownTimeout.Value);
        }// end of -- numericUpDownTimeout_ValueChanged

        private void numericUpDownPollInterval_ValueChanged(object sender, EventArgs e)
        {
            this.pollIntervalParameter.Value = Convert.ToInt32(numericUpDownPollInterval.Value);
        }// end of -- numericUpDownPollInterval_ValueChanged

        private void comboBoxPLCSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected localized item is mapped back to the parameter's integer value through
            // ItemLocalizedToVal.
            this.plcSeriesParameter.Value = (int)this.plcSeriesParameter.ItemLocalizedToVal[comboBoxPLCSeries.SelectedItem];
        }// end of -- comboBoxPLCSeries_SelectedIndexChanged

        private void numericUpDownNetworkNumber_ValueChanged(object sender, EventArgs e)
        {
            this.networkNumberParameter.Value = Convert.ToInt32(numericUpDownNetworkNumber.Value);
        }// end of -- numericUpDownNetworkNumber_ValueChanged

        private void numericUpDownPCNumber_ValueChanged(object sender, EventArgs e)
        {
            this.pcNumberParameter.Value = Convert.ToInt32(numericUpDownPCNumber.Value);
        }// end of -- numericUpDownPCNumber_ValueChanged

        private void comboBoxDestinationModule_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.destinationModuleParameter.Value = (int)this.destinationModuleParameter.ItemLocalizedToVal[this.comboBoxDestinationModule.SelectedItem];
        }// end of -- comboBoxDestinationModule_SelectedIndexChanged

        /// <summary>
        /// Handling this event logs the exception instead of letting the grid show its default
        /// error dialog when a cell value cannot be formatted or parsed.
        /// </summary>
        private void dataGridViewDeviceAddressing_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Debug.print(this, Debug.ErrorLevel.Error, e.Exception);
        }

        /// <summary>
        /// The grid reuses its editing controls across cells, so each handler is removed before it
        /// is added. Without the removal, one edit would be written to the parameter once for every
        /// time a cell had been entered.
        /// </summary>
        private void dataGridViewDeviceAddressing_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var cellCol = dataGridViewDeviceAddressing.CurrentCell.ColumnIndex;
            switch (cellCol)
            {
                // Column 1 edits the device. Columns 2 and 3 share one handler, which picks offset
                // or size from the current column.
                case 1:
                    if (e.Control is ComboBox)
                    {
                        var comboBox = e.Control as ComboBox;
                        comboBox.SelectedIndexChanged -= this.comboBoxDeviceAddressParameter_SelectedIndexChanged;
                        comboBox.SelectedIndexChanged += this.comboBoxDeviceAddressParameter_SelectedIndexChanged;
                    }
                    break;
                case 2:
                    if (e.Control is NumericUpDown)
                    {
                        var numericCtrl = e.Control as NumericUpDown;
                        numericCtrl.ValueChanged -= this.numericUpDownDeviceAddressOffsetSize_ValueChanged;
                        numericCtrl.ValueChanged += this.numericUpDownDeviceAddressOffsetSize_ValueChanged;
                    }
                    break;
                case 3:
                    if (e.Control is NumericUpDown)
                    {
                        var numericCtrl = e.Control as NumericUpDown;
                        numericCtrl.ValueChanged -= this.numericUpDownDeviceAddressOffsetSize_ValueChanged;
                        numericCtrl.ValueChanged += this.numericUpDownDeviceAddressOffsetSize_ValueChanged;
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps the chosen item back to its integer and stores it in the device parameter of the
        /// row being edited. That parameter's ValueChanged then updates the cell text and switches
        /// the offset base.
        /// </summary>
        private void comboBoxDeviceAddressParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row comes from CurrentCell because the reused combo box does not carry a row of
            // its own.
            var cellRow = this.dataGridViewDeviceAddressing.CurrentCell.RowIndex;
            var param = deviceAddressParameterSets[cellRow].parameter;
            var comboBox = (ComboBox)sender;
            param.Value = (int)param.ItemLocalizedToVal[comboBox.SelectedItem];
        }

        /// <summary>
        /// Stores the edited number in the current row's offset when the column is 2, and in its
        /// size otherwise. Only columns 2 and 3 hook this handler.
        /// </summary>
        private void numericUpDownDeviceAddressOffsetSize_ValueChanged(object sender, EventArgs e)
        {
            var cellRow = this.dataGridViewDeviceAddressing.CurrentCell.RowIndex;
            var cellCol = this.dataGridViewDeviceAddressing.CurrentCell.ColumnIndex;
            var param = (cellCol == 2) ? deviceAddressParameterSets[cellRow].offset : deviceAddressParameterSets[cellRow].size;
            var numericCtrl = (NumericUpDown)sender;
            param.Value = Convert.ToInt32(numericCtrl.Value);
        }
    }
}
