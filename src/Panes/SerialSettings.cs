/*
 * Binds a settings pane to the device's communication parameters: serial port (baud, parity, data
 * bits, stop bits, handshake), PS/2 keyboard wedge, USB connection, RS-232 routing and multi-port
 * sharing. Init looks each parameter up by its setup path, hides the controls whose parameter is
 * absent, fills the combos and subscribes to ValueChanged; UnInit detaches those handlers and
 * tears down the table-view rows and the USB mode helper. Values flow both ways: control events
 * write the parameter, and parameter ValueChanged handlers move the control to match. When no
 * section finds a parameter, a panel of fixed base-station text is shown instead. SetLanguage and
 * the handlers read mManager and the parameter fields, so they depend on Init having run.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.Utils;

    /// <summary>
    /// Derives from PaneTabPageBase, which supplies mManager, mContentParameters, the table-view
    /// node list and the dependent-parameter subscription used throughout this class.
    /// </summary>
    public class SerialSettings : PaneTabPageBase
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds every editable section. Init shows it only when at least one section found its
        /// parameter, and then hides panelNonActive.
        /// </summary>
        private System.Windows.Forms.Panel panelActive;
        private System.Windows.Forms.Panel panelSerialPortSettings;
        private System.Windows.Forms.GroupBox groupBoxSerialSettings;
        private System.Windows.Forms.ComboBox comboBoxStopBits;
        private System.Windows.Forms.Label labelStopBits;
        private System.Windows.Forms.ComboBox comboBoxDataBits;
        private System.Windows.Forms.Label labelDataBits;
        private System.Windows.Forms.ComboBox comboBoxProtocol;
        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.ComboBox comboBoxParity;
        private System.Windows.Forms.Label labelParity;
        private System.Windows.Forms.ComboBox comboBoxBaud;
        private System.Windows.Forms.Label labelBaud;
        /// <summary>
        /// Shown when the country code or zero padding parameter exists.
        /// </summary>
        private System.Windows.Forms.Panel panelPS2Settings;
        private System.Windows.Forms.GroupBox groupBoxPS2Settings;
        private System.Windows.Forms.CheckBox checkBoxZeroPaddingEnabled;
        private System.Windows.Forms.ComboBox comboBoxKeyboardLanguage;
        private System.Windows.Forms.Label labelKeyboardLanguage;
        /// <summary>
        /// Its visibility follows whether the multi-port parameter exists.
        /// </summary>
        private System.Windows.Forms.Panel panelEnableMultiPort;
        private System.Windows.Forms.CheckBox checkBoxEnableMultiPort;
        /// <summary>
        /// Shown instead of panelActive when the setup has none of the parameters this pane edits.
        /// It carries only fixed explanatory text.
        /// </summary>
        private System.Windows.Forms.Panel panelNonActive;
        private System.Windows.Forms.Panel panelBaseStationConnection;
        private System.Windows.Forms.GroupBox groupBoxBaseStationConnection;
        private System.Windows.Forms.Label labelBaseStationConnection;
        /// <summary>
        /// Starts hidden in the designer layout, and no code in this class shows it.
        /// </summary>
        private System.Windows.Forms.Panel panelDirectBluetoothConnection;
        private System.Windows.Forms.GroupBox groupBoxDirectBluetoothConnection;
        private System.Windows.Forms.Label labelDirectBluetoothConnection;
        private System.Windows.Forms.Panel panelUSBConnection;
        private System.Windows.Forms.GroupBox groupBoxUSBConnection;
        private System.Windows.Forms.CheckBox checkBoxUSBDriverCompatibilityMode;
        /// <summary>
        /// Warning strip. Init and the height-sensor handlers set its visibility from
        /// IsInfoPanelVisible, and SetLanguage chooses its text.
        /// </summary>
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        /// <summary>
        /// Together with radioButtonUsb20 this shows the single boolean usbForce11Parameter: USB
        /// 1.1 checked means true, and USB 2.0 checked means false.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonUsb11;
        private System.Windows.Forms.RadioButton radioButtonUsb20;
        private System.Windows.Forms.Panel panelRouting;
        private System.Windows.Forms.GroupBox groupBoxRouting;
        /// <summary>
        /// The selected index equals the routing parameter value. Index 0 is the base station
        /// entry, and index 1 is reader 1's device name when that parameter exists.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxRouting;
        private System.Windows.Forms.Label labelRouting;
        private System.Windows.Forms.Panel panelSerialSettings;
        /// <summary>
        /// Filled by _UsbModeSettings. Its selected index indexes
        /// _UsbModeSettings.SupportedUsbModes.
        /// </summary>
        private ComboBox comboBoxUsbMode;
        private Panel panelUsbMode;
        private Panel panelUsbSpeed;
        private Panel panelUsbCompatibilityMode;
        private Label labelUsbSpeed;
        private Label labelUsbOperationalMode;
        private TableLayoutPanel tableLayoutPanelUsbRadioButtons;

        /// <summary>
        /// The setup tree passed to Init, stored after its null check.
        /// </summary>
        private SetupTree mSetup;
        /// <summary>
        /// A caption-only control for the routing row in the table view. Its text is the routing
        /// label followed by either the reader's device name or the base station name.
        /// </summary>
        private Control mRoutingToReader;

        /// <summary>
        /// Setup paths passed to ContentDataObject. A lookup that yields null means the setup has
        /// no such setting, and the matching controls stay hidden.
        /// </summary>
        private string omronLightCurtainPathId = "/Communication/Interfaces/COM1/Omron Light Curtain";
        private string baumerLaserRangeFinderPathId = "/Communication/Interfaces/COM1/Baumer Laser Range Finder";
        private string zeroPaddingPathId = "/Communication/Interfaces/PS2/Zero padding";
        private string baudRatePathId = "/Communication/Interfaces/COM1/Baud rate";
        private string enableMultiPortPathId = "/Communication/Enable Multi-Port (RS-232 Sharing)";
        private string parityPathId = "/Communication/Interfaces/COM1/Parity";
        private string protocolPathId = "/Communication/Interfaces/COM1/Protocol";
        private string databitsPathId = "/Communication/Interfaces/COM1/Databits";
        private string stopBitsPathId = "/Communication/Interfaces/COM1/Stopbits";
        private string countryCodePathId = "/Communication/Interfaces/PS2/Country code";
        private string usbCompatibilityModePathId = "/Communication/Interfaces/COM USB/Compatibility Mode";
        private string usbForce11PathId = "/Communication/Interfaces/COM USB/Force USB full-speed";
        private string rs232RoutingPathId = "/Communication/Interfaces/COM1/Route to reader";
        /// <summary>
        /// A format string with one slot. Init fills the slot with reader number 1, which gives
        /// "/Communication/Readers/Reader 1/Device name".
        /// </summary>
        private string readerNDeviceNamePathId = "/Communication/Readers/Reader {0}/Device name";

        /// <summary>
        /// Parameter objects from the main setup, each null when its path was not found. The
        /// control and ValueChanged handlers below dereference them without a null check.
        /// </summary>
        private BooleanParameter omronLightCurtainParameter;
        private BooleanParameter baumerLaserRangeFinderParameter;
        private BooleanParameter zeroPaddingParameter;
        private EnumerationParameter baudRateParameter;
        private BooleanParameter enableMultiPortParameter;
        private EnumerationParameter parityParameter;
        private EnumerationParameter protocolParameter;
        private IntegerParameter dataBitsParameter;
        private IntegerParameter stopBitsParameter;
        private EnumerationParameter countryCodeParameter;
        private BooleanParameter usbCompatibilityModeParameter;
        private BooleanParameter usbForce11Parameter;
        private IntegerParameter rs232RoutingParameter;
        private TextParameter readerNDeviceNameParameter;

        /// <summary>
        /// Owns the USB channel parameters and the list of supported modes. Init, SetLanguage,
        /// UnInit and the USB handlers all work through this one instance.
        /// </summary>
        private UsbModeSettings _UsbModeSettings = new UsbModeSettings();

        /// <summary>
        /// Shared by SetLanguage and the three USB-mode handlers. Each calls TryLock and does its
        /// work only when Acquired is true. As a result, code that refills or updates
        /// comboBoxUsbMode while holding the lock keeps the selection handler from treating that
        /// change as a user choice, provided TryLock fails while the lock is already held.
        /// </summary>
        private NonreentrantLock usbModeParameterLock = new NonreentrantLock();


        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing true), then lets
        /// the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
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
            this.panelSerialSettings = new System.Windows.Forms.Panel();
            this.panelActive = new System.Windows.Forms.Panel();
            this.panelEnableMultiPort = new System.Windows.Forms.Panel();
            this.checkBoxEnableMultiPort = new System.Windows.Forms.CheckBox();
            this.panelRouting = new System.Windows.Forms.Panel();
            this.groupBoxRouting = new System.Windows.Forms.GroupBox();
            this.comboBoxRouting = new System.Windows.Forms.ComboBox();
            this.labelRouting = new System.Windows.Forms.Label();
            this.panelUSBConnection = new System.Windows.Forms.Panel();
            this.groupBoxUSBConnection = new System.Windows.Forms.GroupBox();
            this.panelUsbSpeed = new System.Windows.Forms.Panel();
            this.tableLayoutPanelUsbRadioButtons = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonUsb11 = new System.Windows.Forms.RadioButton();
            this.radioButtonUsb20 = new System.Windows.Forms.RadioButton();
            this.labelUsbSpeed = new System.Windows.Forms.Label();
            this.panelUsbMode = new System.Windows.Forms.Panel();
            this.labelUsbOperationalMode = new System.Windows.Forms.Label();
            this.comboBoxUsbMode = new System.Windows.Forms.ComboBox();
            this.panelUsbCompatibilityMode = new System.Windows.Forms.Panel();
            this.checkBoxUSBDriverCompatibilityMode = new System.Windows.Forms.CheckBox();
            this.panelPS2Settings = new System.Windows.Forms.Panel();
            this.groupBoxPS2Settings = new System.Windows.Forms.GroupBox();
            this.checkBoxZeroPaddingEnabled = new System.Windows.Forms.CheckBox();
            this.comboBoxKeyboardLanguage = new System.Windows.Forms.ComboBox();
            this.labelKeyboardLanguage = new System.Windows.Forms.Label();
            this.panelSerialPortSettings = new System.Windows.Forms.Panel();
            this.groupBoxSerialSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxStopBits = new System.Windows.Forms.ComboBox();
            this.labelStopBits = new System.Windows.Forms.Label();
            this.comboBoxDataBits = new System.Windows.Forms.ComboBox();
            this.labelDataBits = new System.Windows.Forms.Label();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this.labelParity = new System.Windows.Forms.Label();
            this.comboBoxBaud = new System.Windows.Forms.ComboBox();
            this.labelBaud = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.panelNonActive = new System.Windows.Forms.Panel();
            this.panelBaseStationConnection = new System.Windows.Forms.Panel();
            this.groupBoxBaseStationConnection = new System.Windows.Forms.GroupBox();
            this.labelBaseStationConnection = new System.Windows.Forms.Label();
            this.panelDirectBluetoothConnection = new System.Windows.Forms.Panel();
            this.groupBoxDirectBluetoothConnection = new System.Windows.Forms.GroupBox();
            this.labelDirectBluetoothConnection = new System.Windows.Forms.Label();
            this.panelSerialSettings.SuspendLayout();
            this.panelActive.SuspendLayout();
            this.panelEnableMultiPort.SuspendLayout();
            this.panelRouting.SuspendLayout();
            this.groupBoxRouting.SuspendLayout();
            this.panelUSBConnection.SuspendLayout();
            this.groupBoxUSBConnection.SuspendLayout();
            this.panelUsbSpeed.SuspendLayout();
            this.tableLayoutPanelUsbRadioButtons.SuspendLayout();
            this.panelUsbMode.SuspendLayout();
            this.panelUsbCompatibilityMode.SuspendLayout();
            this.panelPS2Settings.SuspendLayout();
            this.groupBoxPS2Settings.SuspendLayout();
            this.panelSerialPortSettings.SuspendLayout();
            this.groupBoxSerialSettings.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.panelNonActive.SuspendLayout();
            this.panelBaseStationConnection.SuspendLayout();
            this.groupBoxBaseStationConnection.SuspendLayout();
            this.panelDirectBluetoothConnection.SuspendLayout();
            this.groupBoxDirectBluetoothConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSerialSettings
            // 
            this.panelSerialSettings.Controls.Add(this.panelActive);
            this.panelSerialSettings.Controls.Add(this.panelNonActive);
            this.panelSerialSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSerialSettings.Location = new System.Drawing.Point(0, 0);
            this.panelSerialSettings.Name = "panelSerialSettings";
            this.panelSerialSettings.Size = new System.Drawing.Size(479, 839);
            this.panelSerialSettings.TabIndex = 12;
            // 
            // panelActive
            // 
            this.panelActive.AutoSize = true;
            this.panelActive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelActive.Controls.Add(this.panelEnableMultiPort);
            this.panelActive.Controls.Add(this.panelRouting);
            this.panelActive.Controls.Add(this.panelUSBConnection);
            this.panelActive.Controls.Add(this.panelPS2Settings);
            this.panelActive.Controls.Add(this.panelSerialPortSettings);
            this.panelActive.Controls.Add(this.panelInfo);
            this.panelActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelActive.Location = new System.Drawing.Point(0, 194);
            this.panelActive.Name = "panelActive";
            this.panelActive.Padding = new System.Windows.Forms.Padding(4);
            this.panelActive.Size = new System.Drawing.Size(479, 536);
            this.panelActive.TabIndex = 15;
            // 
            // panelEnableMultiPort
            // 
            this.panelEnableMultiPort.Controls.Add(this.checkBoxEnableMultiPort);
            this.panelEnableMultiPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEnableMultiPort.Location = new System.Drawing.Point(4, 504);
            this.panelEnableMultiPort.Name = "panelEnableMultiPort";
            this.panelEnableMultiPort.Size = new System.Drawing.Size(471, 28);
            this.panelEnableMultiPort.TabIndex = 15;
            // 
            // checkBoxEnableMultiPort
            // 
            this.checkBoxEnableMultiPort.AutoSize = true;
            this.checkBoxEnableMultiPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEnableMultiPort.Location = new System.Drawing.Point(5, 3);
            this.checkBoxEnableMultiPort.Name = "checkBoxEnableMultiPort";
            this.checkBoxEnableMultiPort.Size = new System.Drawing.Size(106, 18);
            this.checkBoxEnableMultiPort.TabIndex = 0;
            this.checkBoxEnableMultiPort.Text = "enable multiport";
            this.checkBoxEnableMultiPort.UseVisualStyleBackColor = true;
            this.checkBoxEnableMultiPort.CheckedChanged += new System.EventHandler(this.checkBoxEnableMultiPort_CheckedChanged);
            // 
            // panelRouting
            // 
            this.panelRouting.Controls.Add(this.groupBoxRouting);
            this.panelRouting.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRouting.Location = new System.Drawing.Point(4, 447);
            this.panelRouting.Name = "panelRouting";
            this.panelRouting.Size = new System.Drawing.Size(471, 57);
            this.panelRouting.TabIndex = 50;
            // 
            // groupBoxRouting
            // 
            this.groupBoxRouting.Controls.Add(this.comboBoxRouting);
            this.groupBoxRouting.Controls.Add(this.labelRouting);
            this.groupBoxRouting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRouting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxRouting.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRouting.Name = "groupBoxRouting";
            this.groupBoxRouting.Size = new System.Drawing.Size(471, 57);
            this.groupBoxRouting.TabIndex = 2;
            this.groupBoxRouting.TabStop = false;
            this.groupBoxRouting.Text = "rs-232 routing";
            // 
            // comboBoxRouting
            // 
            this.comboBoxRouting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRouting.Location = new System.Drawing.Point(240, 20);
            this.comboBoxRouting.Name = "comboBoxRouting";
            this.comboBoxRouting.Size = new System.Drawing.Size(185, 21);
            this.comboBoxRouting.TabIndex = 6;
            this.comboBoxRouting.SelectionChangeCommitted += new System.EventHandler(this.comboBoxRouting_SelectionChangeCommitted);
            // 
            // labelRouting
            // 
            this.labelRouting.Location = new System.Drawing.Point(95, 23);
            this.labelRouting.Name = "labelRouting";
            this.labelRouting.Size = new System.Drawing.Size(136, 16);
            this.labelRouting.TabIndex = 0;
            this.labelRouting.Text = "route to";
            // 
            // panelUSBConnection
            // 
            this.panelUSBConnection.AutoSize = true;
            this.panelUSBConnection.Controls.Add(this.groupBoxUSBConnection);
            this.panelUSBConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUSBConnection.Location = new System.Drawing.Point(4, 351);
            this.panelUSBConnection.Name = "panelUSBConnection";
            this.panelUSBConnection.Size = new System.Drawing.Size(471, 96);
            this.panelUSBConnection.TabIndex = 17;
            // 
            // groupBoxUSBConnection
            // 
            this.groupBoxUSBConnection.AutoSize = true;
            this.groupBoxUSBConnection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxUSBConnection.Controls.Add(this.panelUsbSpeed);
            this.groupBoxUSBConnection.Controls.Add(this.panelUsbMode);
            this.groupBoxUSBConnection.Controls.Add(this.panelUsbCompatibilityMode);
            this.groupBoxUSBConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxUSBConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxUSBConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxUSBConnection.Name = "groupBoxUSBConnection";
            this.groupBoxUSBConnection.Size = new System.Drawing.Size(471, 96);
            this.groupBoxUSBConnection.TabIndex = 1;
            this.groupBoxUSBConnection.TabStop = false;
            this.groupBoxUSBConnection.Text = "usb connection";
            // 
            // panelUsbSpeed
            // 
            this.panelUsbSpeed.Controls.Add(this.tableLayoutPanelUsbRadioButtons);
            this.panelUsbSpeed.Controls.Add(this.labelUsbSpeed);
            this.panelUsbSpeed.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUsbSpeed.Location = new System.Drawing.Point(3, 67);
            this.panelUsbSpeed.Name = "panelUsbSpeed";
            this.panelUsbSpeed.Size = new System.Drawing.Size(465, 26);
            this.panelUsbSpeed.TabIndex = 22;
            // 
            // tableLayoutPanelUsbRadioButtons
            // 
            this.tableLayoutPanelUsbRadioButtons.ColumnCount = 2;
            this.tableLayoutPanelUsbRadioButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelUsbRadioButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelUsbRadioButtons.Controls.Add(this.radioButtonUsb11, 0, 0);
            this.tableLayoutPanelUsbRadioButtons.Controls.Add(this.radioButtonUsb20, 1, 0);
            this.tableLayoutPanelUsbRadioButtons.Location = new System.Drawing.Point(177, 0);
            this.tableLayoutPanelUsbRadioButtons.Name = "tableLayoutPanelUsbRadioButtons";
            this.tableLayoutPanelUsbRadioButtons.RowCount = 1;
            this.tableLayoutPanelUsbRadioButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsbRadioButtons.Size = new System.Drawing.Size(291, 26);
            this.tableLayoutPanelUsbRadioButtons.TabIndex = 20;
            // 
            // radioButtonUsb11
            // 
            this.radioButtonUsb11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonUsb11.AutoSize = true;
            this.radioButtonUsb11.Location = new System.Drawing.Point(48, 3);
            this.radioButtonUsb11.Name = "radioButtonUsb11";
            this.radioButtonUsb11.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonUsb11.Size = new System.Drawing.Size(94, 17);
            this.radioButtonUsb11.TabIndex = 17;
            this.radioButtonUsb11.TabStop = true;
            this.radioButtonUsb11.Text = "USB 1.1 mode";
            this.radioButtonUsb11.UseVisualStyleBackColor = true;
            this.radioButtonUsb11.CheckedChanged += new System.EventHandler(this.radioButtonUsb11_CheckedChanged);
            // 
            // radioButtonUsb20
            // 
            this.radioButtonUsb20.AutoSize = true;
            this.radioButtonUsb20.Location = new System.Drawing.Point(148, 3);
            this.radioButtonUsb20.Name = "radioButtonUsb20";
            this.radioButtonUsb20.Size = new System.Drawing.Size(94, 17);
            this.radioButtonUsb20.TabIndex = 18;
            this.radioButtonUsb20.TabStop = true;
            this.radioButtonUsb20.Text = "USB 2.0 mode";
            this.radioButtonUsb20.UseVisualStyleBackColor = true;
            this.radioButtonUsb20.CheckedChanged += new System.EventHandler(this.radioButtonUsb20_CheckedChanged);
            // 
            // labelUsbSpeed
            // 
            this.labelUsbSpeed.AutoSize = true;
            this.labelUsbSpeed.Location = new System.Drawing.Point(23, 5);
            this.labelUsbSpeed.Name = "labelUsbSpeed";
            this.labelUsbSpeed.Size = new System.Drawing.Size(56, 13);
            this.labelUsbSpeed.TabIndex = 19;
            this.labelUsbSpeed.Text = "usb speed";
            // 
            // panelUsbMode
            // 
            this.panelUsbMode.Controls.Add(this.labelUsbOperationalMode);
            this.panelUsbMode.Controls.Add(this.comboBoxUsbMode);
            this.panelUsbMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUsbMode.Location = new System.Drawing.Point(3, 40);
            this.panelUsbMode.Name = "panelUsbMode";
            this.panelUsbMode.Size = new System.Drawing.Size(465, 27);
            this.panelUsbMode.TabIndex = 20;
            // 
            // labelUsbOperationalMode
            // 
            this.labelUsbOperationalMode.AutoSize = true;
            this.labelUsbOperationalMode.Location = new System.Drawing.Point(23, 6);
            this.labelUsbOperationalMode.Name = "labelUsbOperationalMode";
            this.labelUsbOperationalMode.Size = new System.Drawing.Size(145, 13);
            this.labelUsbOperationalMode.TabIndex = 11;
            this.labelUsbOperationalMode.Text = "used communication channel";
            // 
            // comboBoxUsbMode
            // 
            this.comboBoxUsbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUsbMode.FormattingEnabled = true;
            this.comboBoxUsbMode.Location = new System.Drawing.Point(233, 3);
            this.comboBoxUsbMode.Name = "comboBoxUsbMode";
            this.comboBoxUsbMode.Size = new System.Drawing.Size(185, 21);
            this.comboBoxUsbMode.TabIndex = 19;
            this.comboBoxUsbMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxUsbMode_SelectedIndexChanged);
            // 
            // panelUsbCompatibilityMode
            // 
            this.panelUsbCompatibilityMode.Controls.Add(this.checkBoxUSBDriverCompatibilityMode);
            this.panelUsbCompatibilityMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUsbCompatibilityMode.Location = new System.Drawing.Point(3, 16);
            this.panelUsbCompatibilityMode.Name = "panelUsbCompatibilityMode";
            this.panelUsbCompatibilityMode.Size = new System.Drawing.Size(465, 24);
            this.panelUsbCompatibilityMode.TabIndex = 21;
            // 
            // checkBoxUSBDriverCompatibilityMode
            // 
            this.checkBoxUSBDriverCompatibilityMode.AutoSize = true;
            this.checkBoxUSBDriverCompatibilityMode.Location = new System.Drawing.Point(26, 4);
            this.checkBoxUSBDriverCompatibilityMode.Name = "checkBoxUSBDriverCompatibilityMode";
            this.checkBoxUSBDriverCompatibilityMode.Size = new System.Drawing.Size(161, 17);
            this.checkBoxUSBDriverCompatibilityMode.TabIndex = 0;
            this.checkBoxUSBDriverCompatibilityMode.Text = "usb driver compatibility mode";
            this.checkBoxUSBDriverCompatibilityMode.UseVisualStyleBackColor = true;
            this.checkBoxUSBDriverCompatibilityMode.CheckedChanged += new System.EventHandler(this.checkBoxUSBDriverCompatibilityMode_CheckedChanged);
            // 
            // panelPS2Settings
            // 
            this.panelPS2Settings.Controls.Add(this.groupBoxPS2Settings);
            this.panelPS2Settings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPS2Settings.Location = new System.Drawing.Point(4, 260);
            this.panelPS2Settings.Name = "panelPS2Settings";
            this.panelPS2Settings.Size = new System.Drawing.Size(471, 91);
            this.panelPS2Settings.TabIndex = 1;
            // 
            // groupBoxPS2Settings
            // 
            this.groupBoxPS2Settings.Controls.Add(this.checkBoxZeroPaddingEnabled);
            this.groupBoxPS2Settings.Controls.Add(this.comboBoxKeyboardLanguage);
            this.groupBoxPS2Settings.Controls.Add(this.labelKeyboardLanguage);
            this.groupBoxPS2Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPS2Settings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPS2Settings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPS2Settings.Name = "groupBoxPS2Settings";
            this.groupBoxPS2Settings.Size = new System.Drawing.Size(471, 91);
            this.groupBoxPS2Settings.TabIndex = 13;
            this.groupBoxPS2Settings.TabStop = false;
            this.groupBoxPS2Settings.Text = "PS/2 Keyboard Wedge Settings";
            // 
            // checkBoxZeroPaddingEnabled
            // 
            this.checkBoxZeroPaddingEnabled.AutoSize = true;
            this.checkBoxZeroPaddingEnabled.Location = new System.Drawing.Point(98, 64);
            this.checkBoxZeroPaddingEnabled.Name = "checkBoxZeroPaddingEnabled";
            this.checkBoxZeroPaddingEnabled.Size = new System.Drawing.Size(128, 17);
            this.checkBoxZeroPaddingEnabled.TabIndex = 12;
            this.checkBoxZeroPaddingEnabled.Text = "zero padding enabled";
            this.checkBoxZeroPaddingEnabled.UseVisualStyleBackColor = true;
            this.checkBoxZeroPaddingEnabled.CheckedChanged += new System.EventHandler(this.checkBoxZeroPaddingEnabled_CheckedChanged);
            // 
            // comboBoxKeyboardLanguage
            // 
            this.comboBoxKeyboardLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyboardLanguage.Location = new System.Drawing.Point(240, 32);
            this.comboBoxKeyboardLanguage.Name = "comboBoxKeyboardLanguage";
            this.comboBoxKeyboardLanguage.Size = new System.Drawing.Size(120, 21);
            this.comboBoxKeyboardLanguage.TabIndex = 5;
            this.comboBoxKeyboardLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyboardLanguage_SelectedIndexChanged);
            // 
            // labelKeyboardLanguage
            // 
            this.labelKeyboardLanguage.Location = new System.Drawing.Point(95, 32);
            this.labelKeyboardLanguage.Name = "labelKeyboardLanguage";
            this.labelKeyboardLanguage.Size = new System.Drawing.Size(136, 16);
            this.labelKeyboardLanguage.TabIndex = 11;
            this.labelKeyboardLanguage.Text = "Language";
            // 
            // panelSerialPortSettings
            // 
            this.panelSerialPortSettings.Controls.Add(this.groupBoxSerialSettings);
            this.panelSerialPortSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSerialPortSettings.Location = new System.Drawing.Point(4, 36);
            this.panelSerialPortSettings.Name = "panelSerialPortSettings";
            this.panelSerialPortSettings.Size = new System.Drawing.Size(471, 224);
            this.panelSerialPortSettings.TabIndex = 0;
            // 
            // groupBoxSerialSettings
            // 
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxStopBits);
            this.groupBoxSerialSettings.Controls.Add(this.labelStopBits);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxDataBits);
            this.groupBoxSerialSettings.Controls.Add(this.labelDataBits);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxProtocol);
            this.groupBoxSerialSettings.Controls.Add(this.labelProtocol);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxParity);
            this.groupBoxSerialSettings.Controls.Add(this.labelParity);
            this.groupBoxSerialSettings.Controls.Add(this.comboBoxBaud);
            this.groupBoxSerialSettings.Controls.Add(this.labelBaud);
            this.groupBoxSerialSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSerialSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxSerialSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSerialSettings.Name = "groupBoxSerialSettings";
            this.groupBoxSerialSettings.Size = new System.Drawing.Size(471, 224);
            this.groupBoxSerialSettings.TabIndex = 12;
            this.groupBoxSerialSettings.TabStop = false;
            this.groupBoxSerialSettings.Text = "Serial Port Settings";
            // 
            // comboBoxStopBits
            // 
            this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopBits.Location = new System.Drawing.Point(239, 144);
            this.comboBoxStopBits.Name = "comboBoxStopBits";
            this.comboBoxStopBits.Size = new System.Drawing.Size(121, 21);
            this.comboBoxStopBits.TabIndex = 4;
            this.comboBoxStopBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxStopBits_SelectedIndexChanged);
            // 
            // labelStopBits
            // 
            this.labelStopBits.Location = new System.Drawing.Point(95, 144);
            this.labelStopBits.Name = "labelStopBits";
            this.labelStopBits.Size = new System.Drawing.Size(136, 16);
            this.labelStopBits.TabIndex = 3;
            this.labelStopBits.Text = "Stop Bits";
            // 
            // comboBoxDataBits
            // 
            this.comboBoxDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataBits.Location = new System.Drawing.Point(239, 104);
            this.comboBoxDataBits.Name = "comboBoxDataBits";
            this.comboBoxDataBits.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDataBits.TabIndex = 2;
            this.comboBoxDataBits.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataBits_SelectedIndexChanged);
            // 
            // labelDataBits
            // 
            this.labelDataBits.Location = new System.Drawing.Point(95, 104);
            this.labelDataBits.Name = "labelDataBits";
            this.labelDataBits.Size = new System.Drawing.Size(136, 16);
            this.labelDataBits.TabIndex = 9;
            this.labelDataBits.Text = "Data Bits";
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.Location = new System.Drawing.Point(239, 184);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new System.Drawing.Size(121, 21);
            this.comboBoxProtocol.TabIndex = 4;
            this.comboBoxProtocol.SelectedIndexChanged += new System.EventHandler(this.comboBoxProtocol_SelectedIndexChanged);
            // 
            // labelProtocol
            // 
            this.labelProtocol.Location = new System.Drawing.Point(95, 184);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(136, 16);
            this.labelProtocol.TabIndex = 8;
            this.labelProtocol.Text = "Handshake";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.Location = new System.Drawing.Point(239, 64);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(121, 21);
            this.comboBoxParity.TabIndex = 1;
            this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxParity_SelectedIndexChanged);
            // 
            // labelParity
            // 
            this.labelParity.Location = new System.Drawing.Point(95, 64);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(136, 16);
            this.labelParity.TabIndex = 7;
            this.labelParity.Text = "Parity";
            // 
            // comboBoxBaud
            // 
            this.comboBoxBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaud.Location = new System.Drawing.Point(239, 24);
            this.comboBoxBaud.Name = "comboBoxBaud";
            this.comboBoxBaud.Size = new System.Drawing.Size(121, 21);
            this.comboBoxBaud.TabIndex = 0;
            this.comboBoxBaud.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaud_SelectedIndexChanged);
            // 
            // labelBaud
            // 
            this.labelBaud.Location = new System.Drawing.Point(95, 24);
            this.labelBaud.Name = "labelBaud";
            this.labelBaud.Size = new System.Drawing.Size(136, 16);
            this.labelBaud.TabIndex = 6;
            this.labelBaud.Text = "Speed";
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Controls.Add(this.pictureBoxInfo);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(4, 4);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Padding = new System.Windows.Forms.Padding(4);
            this.panelInfo.Size = new System.Drawing.Size(471, 32);
            this.panelInfo.TabIndex = 49;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(29, 10);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(47, 13);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "labelInfo";
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.ErrorImage = null;
            this.pictureBoxInfo.InitialImage = null;
            this.pictureBoxInfo.Location = new System.Drawing.Point(10, 9);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfo.TabIndex = 4;
            this.pictureBoxInfo.TabStop = false;
            // 
            // panelNonActive
            // 
            this.panelNonActive.Controls.Add(this.panelBaseStationConnection);
            this.panelNonActive.Controls.Add(this.panelDirectBluetoothConnection);
            this.panelNonActive.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNonActive.Location = new System.Drawing.Point(0, 0);
            this.panelNonActive.Name = "panelNonActive";
            this.panelNonActive.Padding = new System.Windows.Forms.Padding(4);
            this.panelNonActive.Size = new System.Drawing.Size(479, 194);
            this.panelNonActive.TabIndex = 16;
            // 
            // panelBaseStationConnection
            // 
            this.panelBaseStationConnection.AutoSize = true;
            this.panelBaseStationConnection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBaseStationConnection.Controls.Add(this.groupBoxBaseStationConnection);
            this.panelBaseStationConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBaseStationConnection.Location = new System.Drawing.Point(4, 84);
            this.panelBaseStationConnection.Name = "panelBaseStationConnection";
            this.panelBaseStationConnection.Size = new System.Drawing.Size(471, 101);
            this.panelBaseStationConnection.TabIndex = 16;
            // 
            // groupBoxBaseStationConnection
            // 
            this.groupBoxBaseStationConnection.Controls.Add(this.labelBaseStationConnection);
            this.groupBoxBaseStationConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxBaseStationConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBaseStationConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBaseStationConnection.Name = "groupBoxBaseStationConnection";
            this.groupBoxBaseStationConnection.Size = new System.Drawing.Size(471, 101);
            this.groupBoxBaseStationConnection.TabIndex = 0;
            this.groupBoxBaseStationConnection.TabStop = false;
            this.groupBoxBaseStationConnection.Text = "Base Station Connection";
            // 
            // labelBaseStationConnection
            // 
            this.labelBaseStationConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBaseStationConnection.Location = new System.Drawing.Point(3, 16);
            this.labelBaseStationConnection.Name = "labelBaseStationConnection";
            this.labelBaseStationConnection.Padding = new System.Windows.Forms.Padding(6);
            this.labelBaseStationConnection.Size = new System.Drawing.Size(465, 82);
            this.labelBaseStationConnection.TabIndex = 0;
            this.labelBaseStationConnection.Text = "Base station communication settings are automatically configured. Scan the codes " +
    "printed in the Quick Reference Guide to configure the base station connection.";
            // 
            // panelDirectBluetoothConnection
            // 
            this.panelDirectBluetoothConnection.AutoSize = true;
            this.panelDirectBluetoothConnection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDirectBluetoothConnection.Controls.Add(this.groupBoxDirectBluetoothConnection);
            this.panelDirectBluetoothConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDirectBluetoothConnection.Location = new System.Drawing.Point(4, 4);
            this.panelDirectBluetoothConnection.Name = "panelDirectBluetoothConnection";
            this.panelDirectBluetoothConnection.Size = new System.Drawing.Size(471, 80);
            this.panelDirectBluetoothConnection.TabIndex = 1;
            this.panelDirectBluetoothConnection.Visible = false;
            // 
            // groupBoxDirectBluetoothConnection
            // 
            this.groupBoxDirectBluetoothConnection.Controls.Add(this.labelDirectBluetoothConnection);
            this.groupBoxDirectBluetoothConnection.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDirectBluetoothConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDirectBluetoothConnection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDirectBluetoothConnection.Name = "groupBoxDirectBluetoothConnection";
            this.groupBoxDirectBluetoothConnection.Size = new System.Drawing.Size(471, 80);
            this.groupBoxDirectBluetoothConnection.TabIndex = 0;
            this.groupBoxDirectBluetoothConnection.TabStop = false;
            this.groupBoxDirectBluetoothConnection.Text = "Direct Bluetooth Connection";
            // 
            // labelDirectBluetoothConnection
            // 
            this.labelDirectBluetoothConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDirectBluetoothConnection.Location = new System.Drawing.Point(3, 16);
            this.labelDirectBluetoothConnection.Name = "labelDirectBluetoothConnection";
            this.labelDirectBluetoothConnection.Padding = new System.Windows.Forms.Padding(6);
            this.labelDirectBluetoothConnection.Size = new System.Drawing.Size(465, 61);
            this.labelDirectBluetoothConnection.TabIndex = 0;
            this.labelDirectBluetoothConnection.Text = "See the online documentation for information on connecting using a Bluetooth adap" +
    "ter.";
            // 
            // SerialSettings
            // 
            this.Controls.Add(this.panelSerialSettings);
            this.Name = "SerialSettings";
            this.Size = new System.Drawing.Size(479, 839);
            this.panelSerialSettings.ResumeLayout(false);
            this.panelSerialSettings.PerformLayout();
            this.panelActive.ResumeLayout(false);
            this.panelActive.PerformLayout();
            this.panelEnableMultiPort.ResumeLayout(false);
            this.panelEnableMultiPort.PerformLayout();
            this.panelRouting.ResumeLayout(false);
            this.groupBoxRouting.ResumeLayout(false);
            this.panelUSBConnection.ResumeLayout(false);
            this.panelUSBConnection.PerformLayout();
            this.groupBoxUSBConnection.ResumeLayout(false);
            this.panelUsbSpeed.ResumeLayout(false);
            this.panelUsbSpeed.PerformLayout();
            this.tableLayoutPanelUsbRadioButtons.ResumeLayout(false);
            this.tableLayoutPanelUsbRadioButtons.PerformLayout();
            this.panelUsbMode.ResumeLayout(false);
            this.panelUsbMode.PerformLayout();
            this.panelUsbCompatibilityMode.ResumeLayout(false);
            this.panelUsbCompatibilityMode.PerformLayout();
            this.panelPS2Settings.ResumeLayout(false);
            this.groupBoxPS2Settings.ResumeLayout(false);
            this.groupBoxPS2Settings.PerformLayout();
            this.panelSerialPortSettings.ResumeLayout(false);
            this.groupBoxSerialSettings.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.panelNonActive.ResumeLayout(false);
            this.panelNonActive.PerformLayout();
            this.panelBaseStationConnection.ResumeLayout(false);
            this.groupBoxBaseStationConnection.ResumeLayout(false);
            this.panelDirectBluetoothConnection.ResumeLayout(false);
            this.groupBoxDirectBluetoothConnection.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns false unconditionally.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        #region constructor and init/uninit
        /// <summary>
        /// Builds the designer layout, then loads the system information icon into pictureBoxInfo.
        /// An icon wider than 16 pixels, for example 32 by 32, is redrawn with bicubic
        /// interpolation onto a new 16 by 16 bitmap to fit the 16 by 16 picture box. The
        /// BeginInit/EndInit pair brackets the image change.
        /// </summary>
        public SerialSettings()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();

            ((ISupportInitialize)pictureBoxInfo).BeginInit();
            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            // Only the width is tested. The target is always 16 by 16, whatever the source height.
            if (pictureBoxInfo.Image.Size.Width > 16)
            {
                Bitmap resizedIcon = new Bitmap(16, 16);
                Rectangle rectResizedIcon = new Rectangle(0, 0,
                    resizedIcon.Width, resizedIcon.Height);
                // The finally block disposes the Graphics even if DrawImage throws. The resized
                // bitmap replaces Image only after drawing succeeds.
                Graphics gr = Graphics.FromImage(resizedIcon);
                try
                {
                    gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gr.DrawImage(this.pictureBoxInfo.Image, rectResizedIcon);
                    pictureBoxInfo.Image = resizedIcon;
                }
                finally
                {
                    if (gr != null) ((IDisposable)gr).Dispose();
                }
            }
            ((ISupportInitialize)pictureBoxInfo).EndInit();
        }

        /// <summary>
        /// Reapplies every localized text and rebuilds the combos whose items are localized
        /// strings. Enumeration combos are refilled only for parameters Init found. The call to
        /// IsNonSerialHandheldReader reads mManager.DeviceDetails, so Init must have set mManager
        /// first.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("CommunicationSettingsTabSerial");
            // Only one warning is shown, and the slide-in warning takes priority over the
            // height-sensor one. With neither, the text is cleared, which matches
            // IsInfoPanelVisible hiding the panel in that case.
            if (IsNonSerialHandheldReader())
            {
                labelInfo.Text = UIResources.GetString("lblSerialSettingsForSlideinWarning");
            }
            else if (IsHeightSensorPresent())
            {
                labelInfo.Text = UIResources.GetString("lblHeightSensorWarning");
            }
            else
            {
                labelInfo.Text = "";
            }

            groupBoxBaseStationConnection.Text = UIResources.GetString("gbBaseStationConnection");
            labelBaseStationConnection.Text = UIResources.GetString("lblBaseStationConnection");

            groupBoxDirectBluetoothConnection.Text = UIResources.GetString("gbDirectBluetoothConnection");
            labelDirectBluetoothConnection.Text = UIResources.GetString("lblDirectBluetoothConnection");

            groupBoxSerialSettings.Text = UIResources.GetString("gbSerialPortSettings");
            labelBaud.Text = UIResources.GetString("lblBaud");
            labelParity.Text = UIResources.GetString("lblParity");
            labelProtocol.Text = UIResources.GetString("lblProtocol");
            labelDataBits.Text = UIResources.GetString("lblDataBits");
            labelStopBits.Text = UIResources.GetString("lblStopBits");

            groupBoxPS2Settings.Text = UIResources.GetString("gbPS2Settings");
            labelKeyboardLanguage.Text = UIResources.GetString("lblKeyboardLanguage");
            checkBoxEnableMultiPort.Text = UIResources.GetString("cbEnableMultiPort");
            checkBoxZeroPaddingEnabled.Text = UIResources.GetString("cbZeroPaddingEnabled");

            groupBoxUSBConnection.Text = UIResources.GetString("gbUSBConnection");
            checkBoxUSBDriverCompatibilityMode.Text = UIResources.GetString("cbUSBDriverCompatibilityMode");

            this.labelUsbOperationalMode.Text = UIResources.GetString("labelUsbOperationalMode");
            this.labelUsbSpeed.Text = UIResources.GetString("labelUsbSpeed");

            // Refilling comboBoxUsbMode raises its SelectedIndexChanged. Holding the lock here
            // makes that handler skip its work, so the refill is not handled as a mode change. If
            // the lock is already held, the USB combo keeps its previous texts.
            using (NonreentrantLock.NonreentrantLocker locker = usbModeParameterLock.TryLock())
            {
                if (locker.Acquired)
                {
                    _UsbModeSettings.SetLanguage();
                    _UsbModeSettings.InitUsbModeSelectorCombo(this.comboBoxUsbMode);
                }
            }

            this.radioButtonUsb11.Text = UIResources.GetString("lblUsb11Mode");
            this.radioButtonUsb20.Text = UIResources.GetString("lblUsb20Mode");

            // These combos show localized item texts, so they are rebuilt for the new language.
            // Each is rebuilt only when Init found its parameter.
            if (parityParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxParity, parityParameter);
            }
            if (protocolParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxProtocol, protocolParameter);
            }
            if (countryCodeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxKeyboardLanguage, countryCodeParameter);
            }

            groupBoxRouting.Text = UIResources.GetString("gbRS232Routing");
            labelRouting.Text = UIResources.GetString("lblRS232Routing");
            // Rebuilds the routing items in the same order as Init, so value 0 still maps to the
            // base station and value 1 to the reader.
            comboBoxRouting.Items.Clear();
            comboBoxRouting.Items.Add(UIResources.GetString("comboBaseStation"));
            if (readerNDeviceNameParameter != null)
            {
                comboBoxRouting.Items.Add(readerNDeviceNameParameter.ValueString);
                // Recreates the caption control with the routing label and the reader name in the
                // current language.
                this.mRoutingToReader = new System.Windows.Forms.Control(UIResources.GetString("lblRS232Routing") + " " + readerNDeviceNameParameter.ValueString);
            }
            else
            {
                this.mRoutingToReader = new System.Windows.Forms.Control(UIResources.GetString("lblRS232Routing") + " " + UIResources.GetString("comboBaseStation"));
            }
            if (rs232RoutingParameter != null)
            {
                // A stored value past the last item selects nothing (-1). For example, value 1
                // selects nothing when the reader name parameter was not found and the combo holds
                // only the base station.
                comboBoxRouting.SelectedIndex = rs232RoutingParameter.Value < comboBoxRouting.Items.Count ? rs232RoutingParameter.Value : -1;
            }
        }

        /// <summary>
        /// Returns the inherited mContentParameters list itself, not a copy. Init clears and
        /// refills it on each call, adding each parameter it finds in lookup order, starting with
        /// the USB mode ones.
        /// </summary>
        public ArrayList GetParameters()
        {
            return this.mContentParameters;
        }

        /// <summary>
        /// Looks up each parameter, wires its control and table-view row, subscribes to its changes
        /// and records which sections have content. The section flags then decide which panels
        /// appear. UnInit undoes the subscriptions made here.
        /// </summary>
        public void Init(SetupTree setupTree, Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
        {
            // Section flags. Each becomes true when at least one of its parameters exists.
            // Together they pick panelActive or panelNonActive at the end.
            bool serialPort = false;
            bool ps2 = false;
            bool usbCompatMode = false;
            bool usbForce11 = false;
            bool routing = false;
            bool multiPortEnable = false;

            // clear any current parameters
            this.mContentParameters.Clear();
            // Clearing the rows and the parameter list first lets Init run again for another
            // device without keeping the previous device's entries. The header node is always the
            // first row.
            this.ClearTableViewNodes();
            this.AddTableViewNode(new TableViewHeaderNode(this, 1));

            // mManager is assigned before the null check, so it is already replaced when a null
            // setupTree throws.
            this.mManager = manager;
            if (setupTree == null)
            {
                throw new ArgumentNullException("setupTree");
            }
            this.mSetup = setupTree;
            // init usb mode settings
            _UsbModeSettings.Init(this.mManager);
            if (_UsbModeSettings.CommunicationModeParam != null)
            {
                this.mContentParameters.Add(_UsbModeSettings.CommunicationModeParam);
            }
            if (_UsbModeSettings.EnumerateInHidModeOnlyParam != null)
            {
                this.mContentParameters.Add(_UsbModeSettings.EnumerateInHidModeOnlyParam);
            }

            // Both height-sensor parameters are fetched before anything else because
            // IsInfoPanelVisible reads them just below.
            omronLightCurtainParameter = (BooleanParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(omronLightCurtainPathId);
                if (omronLightCurtainParameter != null)
                {
                omronLightCurtainParameter.ValueChanged += new ParameterValueChangedHandler(omronLightCurtainParameter_ValueChanged);
                }

            baumerLaserRangeFinderParameter = (BooleanParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(baumerLaserRangeFinderPathId);
            if (baumerLaserRangeFinderParameter != null)
            {
                baumerLaserRangeFinderParameter.ValueChanged += new ParameterValueChangedHandler(baumerLaserRangeFinderParameter_ValueChanged);
            }
            // The info panel is decided here, once the height-sensor parameters are known. The
            // handlers attached above re-evaluate it when either value changes.
            this.panelInfo.Visible = IsInfoPanelVisible();

            baudRateParameter = (EnumerationParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(baudRatePathId);
            // serialPort starts from the baud parameter and is then ORed with parity, data bits,
            // stop bits and protocol, so the serial group shows if any one of the five exists.
            serialPort = (baudRateParameter != null);
            if (baudRateParameter == null)
            {
                this.labelBaud.Visible = false;
                this.comboBoxBaud.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(baudRateParameter);
                // Each found parameter also gets a table-view row, labelled by the same caption
                // control the pane uses.
                this.AddTableViewNode(new TableViewEnumerationNode(this.labelBaud, baudRateParameter));
                this.labelBaud.Visible = true;
                this.comboBoxBaud.Visible = true;
                PaneUtils.InitEnumerationCombo(this.comboBoxBaud, baudRateParameter);
                baudRateParameter.ValueChanged += new ParameterValueChangedHandler(baudRateParameter_ValueChanged);
            }

            parityParameter = (EnumerationParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(parityPathId);
            serialPort |= (parityParameter != null);
            if (parityParameter == null)
            {
                this.labelParity.Visible = false;
                this.comboBoxParity.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(parityParameter);
                this.AddTableViewNode(new TableViewEnumerationNode(this.labelParity, parityParameter));
                this.labelParity.Visible = true;
                this.comboBoxParity.Visible = true;
                PaneUtils.InitEnumerationCombo(this.comboBoxParity, parityParameter);
                parityParameter.ValueChanged += new ParameterValueChangedHandler(parityParameter_ValueChanged);
            }

            dataBitsParameter = (IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(databitsPathId);
            serialPort |= (dataBitsParameter != null);
            if (dataBitsParameter == null)
            {
                this.labelDataBits.Visible = false;
                this.comboBoxDataBits.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(dataBitsParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelDataBits, dataBitsParameter));
                this.labelDataBits.Visible = true;
                this.comboBoxDataBits.Visible = true;
                this.comboBoxDataBits.Items.Clear();
                // Adds every integer from Min to Max inclusive; for Min 7 and Max 8 the items are
                // 7 and 8. The items are boxed ints, so IndexOf finds the parameter's Value by
                // equality. A value outside that range falls back to the first item. Changing
                // SelectedIndex raises SelectedIndexChanged, which writes the selected item back
                // into the parameter.
                for (int value = dataBitsParameter.Min; value <= dataBitsParameter.Max; value++)
                {
                    comboBoxDataBits.Items.Add(value);
                }
                int index = comboBoxDataBits.Items.IndexOf(dataBitsParameter.Value);
                if (index >= 0)
                {
                    comboBoxDataBits.SelectedIndex = index;
                }
                else
                {
                    comboBoxDataBits.SelectedIndex = 0;
                }
                dataBitsParameter.ValueChanged += new ParameterValueChangedHandler(dataBitsParameter_ValueChanged);
            }

            stopBitsParameter = (IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(stopBitsPathId);
            serialPort |= (stopBitsParameter != null);
            if (stopBitsParameter == null)
            {
                this.labelStopBits.Visible = false;
                this.comboBoxStopBits.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(stopBitsParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelStopBits, stopBitsParameter));
                this.labelStopBits.Visible = true;
                this.comboBoxStopBits.Visible = true;
                this.comboBoxStopBits.Items.Clear();
                // Uses the same Min-to-Max fill and the same first-item fallback as data bits. For
                // Min 1 and Max 2 the items are 1 and 2, and a stored 2 selects index 1.
                for (int value = stopBitsParameter.Min; value <= stopBitsParameter.Max; value++)
                {
                    comboBoxStopBits.Items.Add(value);
                }
                int index = comboBoxStopBits.Items.IndexOf(stopBitsParameter.Value);
                if (index >= 0)
                {
                    comboBoxStopBits.SelectedIndex = index;
                }
                else
                {
                    comboBoxStopBits.SelectedIndex = 0;
                }
                stopBitsParameter.ValueChanged += new ParameterValueChangedHandler(stopBitsParameter_ValueChanged);
            }

            protocolParameter = (EnumerationParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(protocolPathId);
            serialPort |= (protocolParameter != null);
            if (protocolParameter == null)
            {
                this.labelProtocol.Visible = false;
                this.comboBoxProtocol.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(protocolParameter);
                this.AddTableViewNode(new TableViewEnumerationNode(this.labelProtocol, protocolParameter));
                this.labelProtocol.Visible = true;
                this.comboBoxProtocol.Visible = true;
                PaneUtils.InitEnumerationCombo(this.comboBoxProtocol, protocolParameter);
                protocolParameter.ValueChanged += new ParameterValueChangedHandler(protocolParameter_ValueChanged);
            }
            // Group visibility is set only after all five lookups. The individual rows were
            // already shown or hidden above.
            this.panelSerialPortSettings.Visible = serialPort;

            countryCodeParameter = (EnumerationParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(countryCodePathId);
            // The PS/2 panel shows if either the country code or zero padding parameter exists.
            // Without a country code, the group box is hidden, and so is the zero padding checkbox
            // inside it.
            ps2 = (this.countryCodeParameter != null);
            if (this.countryCodeParameter == null)
            {
                this.groupBoxPS2Settings.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.countryCodeParameter);
                this.AddTableViewNode(new TableViewEnumerationNode(this.labelKeyboardLanguage, this.countryCodeParameter));
                this.groupBoxPS2Settings.Visible = true;
                PaneUtils.InitEnumerationCombo(this.comboBoxKeyboardLanguage, countryCodeParameter);
                this.countryCodeParameter.ValueChanged += new ParameterValueChangedHandler(countryCodeParameter_ValueChanged);
            }

            zeroPaddingParameter = (BooleanParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(zeroPaddingPathId);
            ps2 |= (zeroPaddingParameter != null);
            if (zeroPaddingParameter == null)
            {
                this.checkBoxZeroPaddingEnabled.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.zeroPaddingParameter);
                this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxZeroPaddingEnabled, this.zeroPaddingParameter));
                this.checkBoxZeroPaddingEnabled.Visible = true;
                // Setting Checked from the parameter raises CheckedChanged when the state differs,
                // which writes the same value back.
                this.checkBoxZeroPaddingEnabled.Checked = this.zeroPaddingParameter.Value;
                this.zeroPaddingParameter.ValueChanged += new ParameterValueChangedHandler(zeroPaddingParameter_ValueChanged);
            }
            this.panelPS2Settings.Visible = ps2;

            usbCompatibilityModeParameter = (BooleanParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(usbCompatibilityModePathId);
            usbCompatMode = (usbCompatibilityModeParameter != null);
            if (usbCompatibilityModeParameter == null)
            {
                this.checkBoxUSBDriverCompatibilityMode.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.usbCompatibilityModeParameter);
                this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxUSBDriverCompatibilityMode, this.usbCompatibilityModeParameter));
                this.checkBoxUSBDriverCompatibilityMode.Visible = true;
                this.checkBoxUSBDriverCompatibilityMode.Checked = this.usbCompatibilityModeParameter.Value;
                this.usbCompatibilityModeParameter.ValueChanged += new ParameterValueChangedHandler(usbCompatibilityModeParameter_ValueChanged);
            }

            usbForce11Parameter = (BooleanParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(usbForce11PathId);
            // Whether the speed parameter exists only counts toward USB visibility here. Its radio
            // buttons are configured further down.
            usbForce11 = (usbForce11Parameter != null);

            // The USB group shows when either the compatibility mode or the speed parameter
            // exists. The mode combo's own panel is set by paramToSubscribe_ValueChanged.
            bool showUsb = usbCompatMode || usbForce11;
            this.panelUSBConnection.Visible = showUsb;

            // The USB mode parameters get change handlers only when _UsbModeSettings reports
            // itself visible. Their table row is added only when the USB group is shown as well.
            if (_UsbModeSettings.Visible)
            {
                if (_UsbModeSettings.CommunicationModeParam != null)
                {
                    _UsbModeSettings.CommunicationModeParam.ValueChanged += new ParameterValueChangedHandler(this.communicationModeParameter_ValueChanged);
                }

                if (_UsbModeSettings.EnumerateInHidModeOnlyParam != null)
                {
                    _UsbModeSettings.EnumerateInHidModeOnlyParam.ValueChanged += new ParameterValueChangedHandler(this.EnumerateInHidModeOnlyParam_ValueChanged);
                }

                if (showUsb)
                {
                    this.AddTableViewNode(new TableViewUsbModeSettingsNode(this.labelUsbOperationalMode, this.mManager));
                }
            }

            if (usbForce11Parameter == null)
            {
                // Both radio buttons are hidden together, since they present the one boolean.
                this.radioButtonUsb11.Visible = this.radioButtonUsb20.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.usbForce11Parameter);
                // The table row presents the speed as a two-choice combo, using the radio buttons'
                // current texts as its labels.
                this.AddTableViewNode(new TableViewBooleanComboNode(this.labelUsbSpeed, this.usbForce11Parameter, this.radioButtonUsb11.Text, this.radioButtonUsb20.Text));
                this.radioButtonUsb11.Visible = this.radioButtonUsb20.Visible = true;
                // true checks USB 1.1 and false checks USB 2.0, so exactly one button ends
                // checked.
                this.radioButtonUsb11.Checked = usbForce11Parameter.Value;
                this.radioButtonUsb20.Checked = !usbForce11Parameter.Value;
                this.usbForce11Parameter.ValueChanged += new ParameterValueChangedHandler(usbForce11Parameter_ValueChanged);
            }


            rs232RoutingParameter = (IntegerParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(rs232RoutingPathId);
            routing = (rs232RoutingParameter != null);
            if (rs232RoutingParameter != null)
            {
                this.mContentParameters.Add(rs232RoutingParameter);
                // The items are rebuilt here so their indexes match the parameter values: base
                // station first, then the reader.
                this.comboBoxRouting.Items.Clear();
                this.comboBoxRouting.Items.Add(UIResources.GetString("comboBaseStation"));
                // Only reader 1 is looked up, so the routing combo holds at most two entries.
                const int readerNumber = 1;
                readerNDeviceNameParameter = (TextParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(string.Format(readerNDeviceNamePathId, readerNumber));
                if (readerNDeviceNameParameter != null)
                {
                    this.comboBoxRouting.Items.Add(readerNDeviceNameParameter.ValueString);
                    this.mRoutingToReader = new System.Windows.Forms.Control(UIResources.GetString("lblRS232Routing") + " " + readerNDeviceNameParameter.ValueString);
                }
                else
                {
                    this.mRoutingToReader = new System.Windows.Forms.Control(UIResources.GetString("lblRS232Routing") + " " + UIResources.GetString("comboBaseStation"));
                }
                // The table view shows routing as a combo captioned by mRoutingToReader.
                this.AddTableViewNode(new TableViewIntegerNode(this.mRoutingToReader, rs232RoutingParameter, TableViewIntegerNode.DisplayStyle.Combo));
                // This relies on the items added just above. Value 1 needs the reader entry to be
                // present; without it, no entry is selected.
                this.comboBoxRouting.SelectedIndex = rs232RoutingParameter.Value < this.comboBoxRouting.Items.Count ? rs232RoutingParameter.Value : -1;
                this.rs232RoutingParameter.ValueChanged += new ParameterValueChangedHandler(rs232RoutingParameter_ValueChanged);
            }
            // Routing panel visibility here follows only whether the parameter exists.
            // paramToSubscribe_ValueChanged may later override it.
            this.panelRouting.Visible = routing;

            enableMultiPortParameter = (BooleanParameter)this.mManager.SetupContainer.MainSetup.ContentDataObject(enableMultiPortPathId);
            multiPortEnable = (enableMultiPortParameter != null);
            if (enableMultiPortParameter == null)
            {
                this.checkBoxEnableMultiPort.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(enableMultiPortParameter);
                this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxEnableMultiPort, this.enableMultiPortParameter));
                this.checkBoxEnableMultiPort.Visible = true;
                this.checkBoxEnableMultiPort.Checked = this.enableMultiPortParameter.Value;
                this.enableMultiPortParameter.ValueChanged += new ParameterValueChangedHandler(enableMultiPortParameter_ValueChanged);
            }
            this.panelEnableMultiPort.Visible = multiPortEnable;

            // Exactly one of panelActive and panelNonActive ends up visible.
            bool showActivePanel = serialPort || ps2 || usbCompatMode || usbForce11 || routing || multiPortEnable;
            this.panelActive.Visible = showActivePanel;
            this.panelNonActive.Visible = !showActivePanel;
            // Runs last, after every parameter field that paramToSubscribe_ValueChanged reads has
            // been assigned.
            this.SubscribeDependentParams();
        }

        /// <summary>
        /// Detaches the ValueChanged handlers Init attached, skipping parameters that were not
        /// found. It then unsubscribes the dependent parameters, clears the table rows, and
        /// uninitializes the USB mode helper and the base pane state. The arguments are not used,
        /// and the method always returns true.
        /// </summary>
        public bool UnInit(SetupTree setupTree, Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
        {
            if (this.omronLightCurtainParameter != null)
            {
                this.omronLightCurtainParameter.ValueChanged -= new ParameterValueChangedHandler(omronLightCurtainParameter_ValueChanged);
            }
            if (this.baudRateParameter != null)
            {
                this.baudRateParameter.ValueChanged -= new ParameterValueChangedHandler(baudRateParameter_ValueChanged);
            }
            if (this.parityParameter != null)
            {
                this.parityParameter.ValueChanged -= new ParameterValueChangedHandler(parityParameter_ValueChanged);
            }
            if (this.stopBitsParameter != null)
            {
                this.stopBitsParameter.ValueChanged -= new ParameterValueChangedHandler(stopBitsParameter_ValueChanged);
            }
            if (this.dataBitsParameter != null)
            {
                this.dataBitsParameter.ValueChanged -= new ParameterValueChangedHandler(dataBitsParameter_ValueChanged);
            }
            if (this.protocolParameter != null)
            {
                this.protocolParameter.ValueChanged -= new ParameterValueChangedHandler(protocolParameter_ValueChanged);
            }
            if (this.countryCodeParameter != null)
            {
                this.countryCodeParameter.ValueChanged -= new ParameterValueChangedHandler(countryCodeParameter_ValueChanged);
            }
            if (this.zeroPaddingParameter != null)
            {
                this.zeroPaddingParameter.ValueChanged -= new ParameterValueChangedHandler(zeroPaddingParameter_ValueChanged);
            }
            if (this.usbCompatibilityModeParameter != null)
            {
                this.usbCompatibilityModeParameter.ValueChanged -= new ParameterValueChangedHandler(usbCompatibilityModeParameter_ValueChanged);
            }
            if (this.usbForce11Parameter != null)
            {
                this.usbForce11Parameter.ValueChanged -= new ParameterValueChangedHandler(usbForce11Parameter_ValueChanged);
            }
            if (this.rs232RoutingParameter != null)
            {
                this.rs232RoutingParameter.ValueChanged -= new ParameterValueChangedHandler(rs232RoutingParameter_ValueChanged);
            }
            if (this.enableMultiPortParameter != null)
            {
                this.enableMultiPortParameter.ValueChanged -= new ParameterValueChangedHandler(this.enableMultiPortParameter_ValueChanged);
            }
            // Init attached the USB mode handlers only when _UsbModeSettings was visible. Here
            // they are removed whenever their parameters exist.
            if (this._UsbModeSettings.CommunicationModeParam != null)
            {
                this._UsbModeSettings.CommunicationModeParam.ValueChanged -= new ParameterValueChangedHandler(this.communicationModeParameter_ValueChanged);
            }
            if (this._UsbModeSettings.EnumerateInHidModeOnlyParam != null)
            {
                this._UsbModeSettings.EnumerateInHidModeOnlyParam.ValueChanged -= new ParameterValueChangedHandler(this.EnumerateInHidModeOnlyParam_ValueChanged);
            }


            // The handlers are detached before _UsbModeSettings.Uninit runs, while its parameter
            // properties are still available to unsubscribe from.
            this.UnSubscribeDependentParams();
            this.ClearTableViewNodes();

            this._UsbModeSettings.Uninit();

            this.UnInitPaneTabPageBase();
            return true;
        }
        #endregion
        /// <summary>
        /// True when a slide-in module is reported and it is not the serial one. A CurrentSlideIn
        /// of None or Serial gives false.
        /// </summary>
        private bool IsNonSerialHandheldReader()
        {
            return (this.mManager.DeviceDetails.CurrentSlideIn != CommunicationInterface.None && this.mManager.DeviceDetails.CurrentSlideIn != CommunicationInterface.Serial);
        }

        /// <summary>
        /// True when either height-sensor parameter exists and is set. A parameter that was not
        /// found counts as false.
        /// </summary>
        private bool IsHeightSensorPresent()
        {
            return (this.omronLightCurtainParameter != null && this.omronLightCurtainParameter.Value ||
                this.baumerLaserRangeFinderParameter != null && this.baumerLaserRangeFinderParameter.Value);
        }

        /// <summary>
        /// Drives panelInfo's visibility. SetLanguage applies the same two checks, in the same
        /// priority, to choose the text.
        /// </summary>
        private bool IsInfoPanelVisible()
        {
            return (this.IsNonSerialHandheldReader() 
                || this.IsHeightSensorPresent());
        }

        #region Cut/Copy/Paste
        [System.ComponentModel.Browsable(false),
        System.ComponentModel.ReadOnly(true),
        System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (this.Visible)
            {
            }
        }

        [System.ComponentModel.Browsable(false),
        System.ComponentModel.ReadOnly(true),
        System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            // Copy acts only while the pane is visible.
            if (!this.Visible)
            {
                return;
            }

            // Copies the text of whichever serial, keyboard or routing combo has focus. The true
            // argument asks the clipboard to keep the text after the application exits. Checkboxes
            // and the USB mode combo are not covered.
            if (this.comboBoxBaud.Focused)
            {
                Clipboard.SetDataObject(comboBoxBaud.Text, true);
            }
            if (this.comboBoxParity.Focused)
            {
                Clipboard.SetDataObject(comboBoxParity.Text, true);
            }
            if (this.comboBoxStopBits.Focused)
            {
                Clipboard.SetDataObject(comboBoxStopBits.Text, true);
            }
            if (this.comboBoxDataBits.Focused)
            {
                Clipboard.SetDataObject(comboBoxDataBits.Text, true);
            }
            if (this.comboBoxProtocol.Focused)
            {
                Clipboard.SetDataObject(comboBoxProtocol.Text, true);
            }
            if (this.comboBoxKeyboardLanguage.Focused)
            {
                Clipboard.SetDataObject(comboBoxKeyboardLanguage.Text, true);
            }
            if (this.comboBoxRouting.Focused)
            {
                Clipboard.SetDataObject(comboBoxRouting.Text, true);
            }
        }

        [System.ComponentModel.Browsable(false),
        System.ComponentModel.ReadOnly(true),
        System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            // Paste returns at once while the pane is hidden.
            if (!this.Visible)
            {
                return;
            }
            IDataObject dob = Clipboard.GetDataObject();
            if (dob.GetDataPresent(DataFormats.Text))
            {
            }
        }
        #endregion

        #region parameter value change handlers
        /// <summary>
        /// A height-sensor toggle changed elsewhere re-evaluates whether the info panel shows.
        /// </summary>
        private void omronLightCurtainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.panelInfo.Visible = this.IsInfoPanelVisible();
        }

        private void baumerLaserRangeFinderParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.panelInfo.Visible = this.IsInfoPanelVisible();
        }

        /// <summary>
        /// Maps the stored value to its localized combo item. Assigning SelectedItem raises
        /// SelectedIndexChanged when the selection moves, and that handler maps the item back to
        /// the same value.
        /// </summary>
        private void baudRateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxBaud.SelectedItem = baudRateParameter.Val2ItemLocalized[this.baudRateParameter.Value];
        }

        private void parityParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxParity.SelectedItem = parityParameter.Val2ItemLocalized[this.parityParameter.Value];
        }

        private void stopBitsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Mirrors Init: finds the value among the Min-to-Max items and falls back to the first
            // item if the value is absent.
            int index = this.comboBoxStopBits.Items.IndexOf(this.stopBitsParameter.Value);
            if (index >= 0)
            {
                comboBoxStopBits.SelectedIndex = index;
            }
            else
            {
                comboBoxStopBits.SelectedIndex = 0;
            }
        }

        private void dataBitsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Uses the same lookup and first-item fallback as the stop bits handler.
            int index = this.comboBoxDataBits.Items.IndexOf(this.dataBitsParameter.Value);
            if (index >= 0)
            {
                comboBoxDataBits.SelectedIndex = index;
            }
            else
            {
                comboBoxDataBits.SelectedIndex = 0;
            }
        }

        private void protocolParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Uses the same value-to-localized-item mapping as baud rate.
            this.comboBoxProtocol.SelectedItem = protocolParameter.Val2ItemLocalized[this.protocolParameter.Value];
        }

        private void countryCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxKeyboardLanguage.SelectedItem = countryCodeParameter.Val2ItemLocalized[this.countryCodeParameter.Value];
        }

        private void zeroPaddingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxZeroPaddingEnabled.Checked = this.zeroPaddingParameter.Value;
        }

        /// <summary>
        /// Besides syncing the checkbox, a compatibility mode change marks the device as needing a
        /// reboot and raises the reboot request with this pane as the source.
        /// </summary>
        private void usbCompatibilityModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxUSBDriverCompatibilityMode.Checked = this.usbCompatibilityModeParameter.Value;
            this.mManager.ParameterChangesRebootRequired = true;
            this.mManager.FireRebootRequested(this);
        }

        /// <summary>
        /// Sets both radio buttons from the one boolean. Any change also requires a reboot, so the
        /// reboot flag and the request follow.
        /// </summary>
        private void usbForce11Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.radioButtonUsb11.Checked = this.usbForce11Parameter.Value;
            this.radioButtonUsb20.Checked = !this.usbForce11Parameter.Value;
            this.mManager.ParameterChangesRebootRequired = true;
            this.mManager.FireRebootRequested(this);
        }

        /// <summary>
        /// A value past the combo's items selects nothing (-1). A routing change always flags a
        /// reboot.
        /// </summary>
        private void rs232RoutingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxRouting.SelectedIndex = this.rs232RoutingParameter.Value < this.comboBoxRouting.Items.Count ? this.rs232RoutingParameter.Value : -1;
            this.mManager.ParameterChangesRebootRequired = true;
            this.mManager.FireRebootRequested(this);
        }

        /// <summary>
        /// Multi-port changes only sync the checkbox; no reboot is requested.
        /// </summary>
        private void enableMultiPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxEnableMultiPort.Checked = this.enableMultiPortParameter.Value;
        }
        #endregion

        /// <summary>
        /// Re-evaluates each found parameter's Show and State expressions through the manager and
        /// applies the results to its controls. In the serial group, the panel is visible if any
        /// row is shown and enabled if any row is enabled. For example, baud shown and the other
        /// four hidden leaves the panel visible with a single row. Returns without effect until
        /// Init has set mManager.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.mManager == null)
                return;

            bool serialPort = false;
            bool serialPortEnabled = false;

            if (baudRateParameter != null)
            {
                bool elementShow = this.mManager.EvaluateExpression(baudRateParameter.Show, this.baudRateParameter);
                bool elementState = this.mManager.EvaluateExpression(baudRateParameter.State, this.baudRateParameter);
                serialPort |= elementShow;
                serialPortEnabled |= elementState;
                this.comboBoxBaud.Visible = this.labelBaud.Visible = elementShow;
                this.comboBoxBaud.Enabled = this.labelBaud.Enabled = elementState;
            }
            if (parityParameter != null)
            {
                bool elementShow = this.mManager.EvaluateExpression(parityParameter.Show, this.parityParameter);
                bool elementState = this.mManager.EvaluateExpression(parityParameter.State, this.parityParameter);
                serialPort |= elementShow;
                serialPortEnabled |= elementState;
                this.comboBoxParity.Visible = this.labelParity.Visible = elementShow;
                this.comboBoxParity.Enabled = this.labelParity.Enabled = elementState;
            }
            if (stopBitsParameter != null)
            {
                bool elementShow = this.mManager.EvaluateExpression(stopBitsParameter.Show, this.stopBitsParameter);
                bool elementState = this.mManager.EvaluateExpression(stopBitsParameter.State, this.stopBitsParameter);
                serialPort |= elementShow;
                serialPortEnabled |= elementState;
                this.comboBoxStopBits.Visible = this.labelStopBits.Visible = elementShow;
                this.comboBoxStopBits.Enabled = this.labelStopBits.Enabled = elementState;
            }
            if (dataBitsParameter != null)
            {
                bool elementShow = this.mManager.EvaluateExpression(dataBitsParameter.Show, this.dataBitsParameter);
                bool elementState = this.mManager.EvaluateExpression(dataBitsParameter.State, this.dataBitsParameter);
                serialPort |= elementShow;
                serialPortEnabled |= elementState;
                this.comboBoxDataBits.Visible = this.labelDataBits.Visible = elementShow;
                this.comboBoxDataBits.Enabled = this.labelDataBits.Enabled = elementState;
            }
            if (protocolParameter != null)
            {
                bool elementShow = this.mManager.EvaluateExpression(protocolParameter.Show, this.protocolParameter);
                bool elementState = this.mManager.EvaluateExpression(protocolParameter.State, this.protocolParameter);
                serialPort |= elementShow;
                serialPortEnabled |= elementState;
                this.comboBoxProtocol.Visible = this.labelProtocol.Visible = elementShow;
                this.comboBoxProtocol.Enabled = this.labelProtocol.Enabled = elementState;
            }
            // These aggregates replace the existence-based visibility Init set for the serial
            // group.
            this.panelSerialPortSettings.Visible = serialPort;
            this.panelSerialPortSettings.Enabled = serialPortEnabled;

            // For PS/2, only the individual controls follow their expressions. panelPS2Settings
            // keeps the visibility Init gave it.
            if (countryCodeParameter != null)
            {
                this.comboBoxKeyboardLanguage.Visible = this.labelKeyboardLanguage.Visible = this.mManager.EvaluateExpression(countryCodeParameter.Show, this.countryCodeParameter);
                this.comboBoxKeyboardLanguage.Enabled = this.labelKeyboardLanguage.Enabled = this.mManager.EvaluateExpression(countryCodeParameter.State, this.countryCodeParameter);
            }
            if (zeroPaddingParameter != null)
            {
                this.checkBoxZeroPaddingEnabled.Visible = this.mManager.EvaluateExpression(zeroPaddingParameter.Show, this.zeroPaddingParameter);
                this.checkBoxZeroPaddingEnabled.Enabled = this.mManager.EvaluateExpression(zeroPaddingParameter.State, this.zeroPaddingParameter);
            }
            if (usbCompatibilityModeParameter != null)
            {
                this.checkBoxUSBDriverCompatibilityMode.Visible = this.mManager.EvaluateExpression(usbCompatibilityModeParameter.Show, this.usbCompatibilityModeParameter);
                this.checkBoxUSBDriverCompatibilityMode.Enabled = this.mManager.EvaluateExpression(usbCompatibilityModeParameter.State, this.usbCompatibilityModeParameter);
            }
            // The whole speed panel, label included, follows the force-1.1 parameter's
            // expressions.
            if (usbForce11Parameter != null)
            {
                this.panelUsbSpeed.Visible = this.mManager.EvaluateExpression(usbForce11Parameter.Show, this.usbForce11Parameter);
                this.panelUsbSpeed.Enabled = this.mManager.EvaluateExpression(usbForce11Parameter.State, this.usbForce11Parameter);
            }
            // The routing panel follows its parameter's expressions, replacing Init's
            // existence-based value.
            if (rs232RoutingParameter != null)
            {
                this.panelRouting.Visible = this.mManager.EvaluateExpression(rs232RoutingParameter.Show, this.rs232RoutingParameter);
                this.panelRouting.Enabled = this.mManager.EvaluateExpression(rs232RoutingParameter.State, this.rs232RoutingParameter);
            }
            if (this.enableMultiPortParameter != null)
            {
                this.checkBoxEnableMultiPort.Visible = this.mManager.EvaluateExpression(enableMultiPortParameter.Show, this.enableMultiPortParameter);
                this.checkBoxEnableMultiPort.Enabled = this.mManager.EvaluateExpression(enableMultiPortParameter.State, this.enableMultiPortParameter);
            }
            // The USB mode panel takes its Visible and Enabled values from _UsbModeSettings, and
            // is hidden when there is no communication mode parameter.
            if (this._UsbModeSettings.CommunicationModeParam != null)
            {
                this.panelUsbMode.Visible = this._UsbModeSettings.Visible;
                this.panelUsbMode.Enabled = this._UsbModeSettings.Enabled;
            }
            else
            {
                this.panelUsbMode.Visible = false;
            }
        }

        #region combobox and checkbox handlers
        /// <summary>
        /// Converts the selected localized item back to its numeric value through
        /// ItemLocalizedToVal. This also fires for selections made in code, including those made by
        /// the ValueChanged handlers.
        /// </summary>
        private void comboBoxBaud_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            baudRateParameter.Value = (int)this.baudRateParameter.ItemLocalizedToVal[this.comboBoxBaud.SelectedItem];
        }

        private void comboBoxParity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Uses the same localized-item-to-value mapping as baud rate.
            parityParameter.Value = (int)this.parityParameter.ItemLocalizedToVal[this.comboBoxParity.SelectedItem];
        }

        private void comboBoxStopBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The items are the boxed ints added in Init, so the selected item unboxes directly to
            // the new value.
            int index = this.comboBoxStopBits.SelectedIndex;
            stopBitsParameter.Value = (int)this.comboBoxStopBits.Items[index];
        }

        private void comboBoxDataBits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Unboxes the selected item in the same way as stop bits.
            int index = this.comboBoxDataBits.SelectedIndex;
            dataBitsParameter.Value = (int)this.comboBoxDataBits.Items[index];
        }

        private void comboBoxProtocol_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Uses the same item-to-value mapping as the other enumeration combos.
            protocolParameter.Value = (int)this.protocolParameter.ItemLocalizedToVal[this.comboBoxProtocol.SelectedItem];
        }

        private void comboBoxKeyboardLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Uses the same item-to-value mapping as the other enumeration combos.
            countryCodeParameter.Value = (int)this.countryCodeParameter.ItemLocalizedToVal[this.comboBoxKeyboardLanguage.SelectedItem];
        }

        private void checkBoxZeroPaddingEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // This runs both for user clicks and for Checked set by the parameter handler. In the
            // latter case it writes back the value just read.
            this.zeroPaddingParameter.Value = this.checkBoxZeroPaddingEnabled.Checked;
        }

        private void checkBoxUSBDriverCompatibilityMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writing the parameter raises its ValueChanged, whose handler requests a reboot.
            this.usbCompatibilityModeParameter.Value = this.checkBoxUSBDriverCompatibilityMode.Checked;
        }

        private void radioButtonUsb11_CheckedChanged(object sender, System.EventArgs e)
        {
            // When the selection moves between the two buttons, both CheckedChanged events fire,
            // and both handlers write the same value. For example, switching to USB 2.0 makes this
            // handler write false (1.1 unchecked) and the 2.0 handler also write false (2.0
            // checked).
            this.usbForce11Parameter.Value = this.radioButtonUsb11.Checked;
        }

        private void radioButtonUsb20_CheckedChanged(object sender, System.EventArgs e)
        {
            // Inverted because USB 2.0 checked means not forcing full-speed 1.1.
            this.usbForce11Parameter.Value = !this.radioButtonUsb20.Checked;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only for user selections, not for SelectedIndex
        /// assignments in code, so the reset below does not re-enter this handler. On a network
        /// connection, choosing any entry past the base station first asks for confirmation.
        /// Answering No selects the base station entry and leaves the parameter unwritten.
        /// </summary>
        private void comboBoxRouting_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Starts as Yes, so other connection methods, and index 0, store the choice without
            // asking.
            DialogResult dr = DialogResult.Yes;
            if (this.mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.Network
                && comboBoxRouting.SelectedIndex > 0)
            {
                dr = MessageBox.Show(this, UIResources.GetString("RoutingToReaderWarning"), UIResources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            if (dr == DialogResult.Yes)
            {
                this.rs232RoutingParameter.Value = this.comboBoxRouting.SelectedIndex;
            }
            else
            {
                comboBoxRouting.SelectedIndex = 0;
            }
        }

        private void checkBoxEnableMultiPort_CheckedChanged(object sender, System.EventArgs e)
        {
            this.enableMultiPortParameter.Value = this.checkBoxEnableMultiPort.Checked;
        }

        /// <summary>
        /// Acts only when it gets the lock; selection changes caused by code that holds the lock
        /// are ignored. It maps the selected index to a supported mode, decides whether the change
        /// needs a reboot, and only then stores the mode.
        /// </summary>
        private void comboBoxUsbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker locker = usbModeParameterLock.TryLock())
            {
                if (locker.Acquired)
                {
                    int selectItem = this.comboBoxUsbMode.SelectedIndex;

                    // is the selected index valid
                    if (_UsbModeSettings.SupportedUsbModes.Count > selectItem)
                    {
                        UsbMode oldMode = this._UsbModeSettings.CurrentMode;
                        UsbMode newMode = this._UsbModeSettings.SupportedUsbModes[selectItem].Mode;
                        bool reboot = false;

                        // Any change between Auto, HidVendorSpecific and VendorSpecific sets
                        // reboot; for example, Auto to VendorSpecific gives true. A mode outside
                        // these three, on either side, leaves reboot false.
                        if (newMode != oldMode)
                        {
                            switch (newMode)
                            {
                                case UsbMode.Auto:
                                    switch (oldMode)
                                    {
                                        case UsbMode.HidVendorSpecific:
                                        case UsbMode.VendorSpecific:
                                            reboot = true;
                                            break;
                                    }
                                    break;
                                case UsbMode.HidVendorSpecific:
                                    switch (oldMode)
                                    {
                                        case UsbMode.Auto:
                                        case UsbMode.VendorSpecific:
                                            reboot = true;
                                            break;
                                    }
                                    break;
                                case UsbMode.VendorSpecific:
                                    switch (oldMode)
                                    {
                                        case UsbMode.Auto:
                                        case UsbMode.HidVendorSpecific:
                                            reboot = true;
                                            break;
                                    }
                                    break;
                            }
                        }

                        // Only a reboot-worthy change updates CurrentMode and calls
                        // UsbModeChanged. Otherwise CurrentMode keeps its old value.
                        if (reboot)
                        {
                            this._UsbModeSettings.CurrentMode = newMode;
                            this.UsbModeChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On devices that report vendor-specific USB support, shows an informational message
        /// instead of requesting a reboot; on other devices, flags the reboot and raises the
        /// request. Control.Invoke runs the message box on the thread that owns the pane's window
        /// handle and waits until it is closed.
        /// </summary>
        private void UsbModeChanged()
        {
            if (this.mManager.DeviceDetails.Supports(ApplicationFeature.UsbVendorSpecificCommunicationIsSupported))
            {
                this.Invoke(
                    new Action(() => {
                        MessageBox.Show(this,
                                        UIResources.GetString("MessageBoxHidChangedAfterSTDisconnect"),
                                        UIResources.GetString("MessageBoxMessageCaption"));
                    }));
            }
            else
            {
                this.mManager.ParameterChangesRebootRequired = true;
                this.mManager.FireRebootRequested(this);
            }
        }

        /// <summary>
        /// Handles a communication mode change made outside the combo. Under the lock it notifies
        /// the user or requests a reboot, then refreshes the combo, and the held lock keeps that
        /// refresh from being handled as a new user choice. When the lock is not acquired, the
        /// whole update is skipped.
        /// </summary>
        private void communicationModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker locker = this.usbModeParameterLock.TryLock())
            {
                if (locker.Acquired)
                {
                    this.UsbModeChanged();
                    this._UsbModeSettings.UpdateUsbModeSelectorCombo(this.comboBoxUsbMode);
                }
            }
        }

        /// <summary>
        /// Handles the HID-only enumeration flag the same way as the communication mode: under the
        /// lock it notifies the user or requests a reboot, then refreshes the combo.
        /// </summary>
        private void EnumerateInHidModeOnlyParam_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker locker = this.usbModeParameterLock.TryLock())
            {
                if (locker.Acquired)
                {
                    this.UsbModeChanged();
                    this._UsbModeSettings.UpdateUsbModeSelectorCombo(this.comboBoxUsbMode);
                }
            }
        }
        #endregion
    }
}
