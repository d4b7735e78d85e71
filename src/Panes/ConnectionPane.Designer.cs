namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class ConnectionPane
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelDevices = new System.Windows.Forms.Panel();
            this.groupBoxDevices = new System.Windows.Forms.GroupBox();
            this.splitContainerDevices = new System.Windows.Forms.SplitContainer();
            this.treeViewPortsAndDevices = new Cognex.GalnoRia.DataMan.UI.Panes.ConnectionPane.TreeViewDoubleBuffered();
            this.tableLayoutPanelNormalButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAddDevice = new System.Windows.Forms.Button();
            this.dropDownButtonRefreshDevices = new Cognex.GalnoRia.DataMan.UIBase.Controls.DropDownButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonConnectDisconnect = new System.Windows.Forms.Button();
            this.buttonProcessMonitor = new System.Windows.Forms.Button();
            this.buttonChangeToCDC = new System.Windows.Forms.Button();
            this.buttonForceNetworkSettings = new System.Windows.Forms.Button();
            this.panelDevModeBottom = new System.Windows.Forms.Panel();
            this.panelBottomSpacer = new System.Windows.Forms.Panel();
            this.panelType = new System.Windows.Forms.Panel();
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.radioButtonSerCon = new System.Windows.Forms.RadioButton();
            this.radioButtonCabledReader = new System.Windows.Forms.RadioButton();
            this.radioButtonBaseStation = new System.Windows.Forms.RadioButton();
            this.panelPacketSize = new System.Windows.Forms.Panel();
            this.numericUpDownPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelConnectionSpeed = new System.Windows.Forms.Label();
            this.comboBoxConnectionSpeed = new System.Windows.Forms.ComboBox();
            this.checkBoxForcePacketSizeUsage = new System.Windows.Forms.CheckBox();
            this.labelPacketSize = new System.Windows.Forms.Label();
            this.comboBoxPacketSize = new System.Windows.Forms.ComboBox();
            this.panelWarning = new System.Windows.Forms.Panel();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.panelConnectionStatus = new System.Windows.Forms.Panel();
            this.groupBoxConnectionStatus = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.timerSignalNewDevices = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStripDeleteItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerNewDevices = new System.Windows.Forms.Timer(this.components);
            this.panelBack.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.panelDevices.SuspendLayout();
            this.groupBoxDevices.SuspendLayout();
            this.splitContainerDevices.Panel1.SuspendLayout();
            this.splitContainerDevices.Panel2.SuspendLayout();
            this.splitContainerDevices.SuspendLayout();
            this.tableLayoutPanelNormalButtons.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelDevModeBottom.SuspendLayout();
            this.panelType.SuspendLayout();
            this.groupBoxType.SuspendLayout();
            this.panelPacketSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.panelWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelConnectionStatus.SuspendLayout();
            this.groupBoxConnectionStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStripDeleteItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.AutoSize = true;
            this.panelBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBack.Controls.Add(this.panelContent);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 680);
            this.panelBack.TabIndex = 0;
            // 
            // panelContent
            // 
            this.panelContent.AutoSize = true;
            this.panelContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelContent.Controls.Add(this.panelDevices);
            this.panelContent.Controls.Add(this.panelDevModeBottom);
            this.panelContent.Controls.Add(this.panelConnectionStatus);
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(464, 680);
            this.panelContent.TabIndex = 17;
            // 
            // panelDevices
            // 
            this.panelDevices.AutoSize = true;
            this.panelDevices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDevices.Controls.Add(this.groupBoxDevices);
            this.panelDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDevices.Location = new System.Drawing.Point(0, 77);
            this.panelDevices.MinimumSize = new System.Drawing.Size(100, 225);
            this.panelDevices.Name = "panelDevices";
            this.panelDevices.Size = new System.Drawing.Size(464, 312);
            this.panelDevices.TabIndex = 3;
            // 
            // groupBoxDevices
            // 
            this.groupBoxDevices.Controls.Add(this.splitContainerDevices);
            this.groupBoxDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDevices.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDevices.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDevices.MinimumSize = new System.Drawing.Size(0, 200);
            this.groupBoxDevices.Name = "groupBoxDevices";
            this.groupBoxDevices.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.groupBoxDevices.Size = new System.Drawing.Size(464, 312);
            this.groupBoxDevices.TabIndex = 0;
            this.groupBoxDevices.TabStop = false;
            this.groupBoxDevices.Text = "devices";
            // 
            // splitContainerDevices
            // 
            this.splitContainerDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDevices.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerDevices.IsSplitterFixed = true;
            this.splitContainerDevices.Location = new System.Drawing.Point(6, 16);
            this.splitContainerDevices.Name = "splitContainerDevices";
            // 
            // splitContainerDevices.Panel1
            // 
            this.splitContainerDevices.Panel1.Controls.Add(this.treeViewPortsAndDevices);
            // 
            // splitContainerDevices.Panel2
            // 
            this.splitContainerDevices.Panel2.Controls.Add(this.tableLayoutPanelNormalButtons);
            this.splitContainerDevices.Size = new System.Drawing.Size(452, 290);
            this.splitContainerDevices.SplitterDistance = 280;
            this.splitContainerDevices.TabIndex = 9;
            // 
            // treeViewPortsAndDevices
            // 
            this.treeViewPortsAndDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPortsAndDevices.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPortsAndDevices.HideSelection = false;
            this.treeViewPortsAndDevices.Location = new System.Drawing.Point(0, 0);
            this.treeViewPortsAndDevices.Name = "treeViewPortsAndDevices";
            this.treeViewPortsAndDevices.ShowNodeToolTips = true;
            this.treeViewPortsAndDevices.Size = new System.Drawing.Size(280, 290);
            this.treeViewPortsAndDevices.TabIndex = 2;
            this.treeViewPortsAndDevices.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPortsAndDevices_DrawNode);
            this.treeViewPortsAndDevices.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewPortsAndDevices_BeforeSelect);
            this.treeViewPortsAndDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPortsAndDevices_AfterSelect);
            this.treeViewPortsAndDevices.EnabledChanged += new System.EventHandler(this.treeViewPortsAndDevices_EnabledChanged);
            this.treeViewPortsAndDevices.VisibleChanged += new System.EventHandler(this.treeViewPortsAndDevices_VisibleChanged);
            this.treeViewPortsAndDevices.Click += new System.EventHandler(this.treeViewPortsAndDevices_Click);
            this.treeViewPortsAndDevices.DoubleClick += new System.EventHandler(this.treeViewPortsAndDevices_DoubleClick);
            this.treeViewPortsAndDevices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewPortsAndDevices_KeyDown);
            this.treeViewPortsAndDevices.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewPortsAndDevices_MouseClick);
            this.treeViewPortsAndDevices.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewPortsAndDevices_MouseDown);
            this.treeViewPortsAndDevices.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.treeViewPortsAndDevices_MouseWheel);
            // 
            // tableLayoutPanelNormalButtons
            // 
            this.tableLayoutPanelNormalButtons.AutoSize = true;
            this.tableLayoutPanelNormalButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelNormalButtons.ColumnCount = 1;
            this.tableLayoutPanelNormalButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelNormalButtons.Controls.Add(this.buttonAddDevice, 0, 1);
            this.tableLayoutPanelNormalButtons.Controls.Add(this.dropDownButtonRefreshDevices, 0, 0);
            this.tableLayoutPanelNormalButtons.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanelNormalButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelNormalButtons.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelNormalButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelNormalButtons.Name = "tableLayoutPanelNormalButtons";
            this.tableLayoutPanelNormalButtons.RowCount = 3;
            this.tableLayoutPanelNormalButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNormalButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNormalButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelNormalButtons.Size = new System.Drawing.Size(168, 290);
            this.tableLayoutPanelNormalButtons.TabIndex = 10;
            // 
            // buttonAddDevice
            // 
            this.buttonAddDevice.AutoSize = true;
            this.buttonAddDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonAddDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddDevice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAddDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAddDevice.Location = new System.Drawing.Point(3, 32);
            this.buttonAddDevice.MinimumSize = new System.Drawing.Size(100, 26);
            this.buttonAddDevice.Name = "buttonAddDevice";
            this.buttonAddDevice.Size = new System.Drawing.Size(162, 26);
            this.buttonAddDevice.TabIndex = 1;
            this.buttonAddDevice.Text = "add device";
            this.buttonAddDevice.Click += new System.EventHandler(this.buttonAddDevice_Click);
            // 
            // dropDownButtonRefreshDevices
            // 
            this.dropDownButtonRefreshDevices.AutoSize = true;
            this.dropDownButtonRefreshDevices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dropDownButtonRefreshDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dropDownButtonRefreshDevices.Location = new System.Drawing.Point(3, 0);
            this.dropDownButtonRefreshDevices.MainButtonText = "refresh";
            this.dropDownButtonRefreshDevices.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.dropDownButtonRefreshDevices.MinimumSize = new System.Drawing.Size(100, 26);
            this.dropDownButtonRefreshDevices.Name = "dropDownButtonRefreshDevices";
            this.dropDownButtonRefreshDevices.Size = new System.Drawing.Size(162, 26);
            this.dropDownButtonRefreshDevices.TabIndex = 9;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.buttonConnectDisconnect, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.buttonProcessMonitor, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.buttonChangeToCDC, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.buttonForceNetworkSettings, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 165);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(168, 125);
            this.tableLayoutPanel2.TabIndex = 11;
            // 
            // buttonConnectDisconnect
            // 
            this.buttonConnectDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConnectDisconnect.AutoSize = true;
            this.buttonConnectDisconnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonConnectDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConnectDisconnect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonConnectDisconnect.Location = new System.Drawing.Point(3, 99);
            this.buttonConnectDisconnect.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.buttonConnectDisconnect.MinimumSize = new System.Drawing.Size(100, 26);
            this.buttonConnectDisconnect.Name = "buttonConnectDisconnect";
            this.buttonConnectDisconnect.Size = new System.Drawing.Size(162, 26);
            this.buttonConnectDisconnect.TabIndex = 1;
            this.buttonConnectDisconnect.Text = "connect";
            this.buttonConnectDisconnect.Click += new System.EventHandler(this.buttonConnectDisconnect_Click);
            // 
            // buttonProcessMonitor
            // 
            this.buttonProcessMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonProcessMonitor.AutoSize = true;
            this.buttonProcessMonitor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonProcessMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonProcessMonitor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonProcessMonitor.Location = new System.Drawing.Point(3, 67);
            this.buttonProcessMonitor.MinimumSize = new System.Drawing.Size(100, 26);
            this.buttonProcessMonitor.Name = "buttonProcessMonitor";
            this.buttonProcessMonitor.Size = new System.Drawing.Size(162, 26);
            this.buttonProcessMonitor.TabIndex = 7;
            this.buttonProcessMonitor.Text = "process monitor";
            this.buttonProcessMonitor.Click += new System.EventHandler(this.buttonProcessMonitor_Click);
            // 
            // buttonChangeToCDC
            // 
            this.buttonChangeToCDC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeToCDC.AutoSize = true;
            this.buttonChangeToCDC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChangeToCDC.Enabled = false;
            this.buttonChangeToCDC.Location = new System.Drawing.Point(3, 3);
            this.buttonChangeToCDC.MinimumSize = new System.Drawing.Size(100, 26);
            this.buttonChangeToCDC.Name = "buttonChangeToCDC";
            this.buttonChangeToCDC.Size = new System.Drawing.Size(162, 26);
            this.buttonChangeToCDC.TabIndex = 8;
            this.buttonChangeToCDC.Text = "Convert to USB-COM";
            this.buttonChangeToCDC.UseVisualStyleBackColor = true;
            this.buttonChangeToCDC.Click += new System.EventHandler(this.buttonChangeToCDC_Click);
            // 
            // buttonForceNetworkSettings
            // 
            this.buttonForceNetworkSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForceNetworkSettings.AutoSize = true;
            this.buttonForceNetworkSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonForceNetworkSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonForceNetworkSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonForceNetworkSettings.Location = new System.Drawing.Point(3, 35);
            this.buttonForceNetworkSettings.MinimumSize = new System.Drawing.Size(100, 26);
            this.buttonForceNetworkSettings.Name = "buttonForceNetworkSettings";
            this.buttonForceNetworkSettings.Size = new System.Drawing.Size(162, 26);
            this.buttonForceNetworkSettings.TabIndex = 2;
            this.buttonForceNetworkSettings.Text = "force network settings";
            this.buttonForceNetworkSettings.Click += new System.EventHandler(this.buttonForceNetworkSettings_Click);
            // 
            // panelDevModeBottom
            // 
            this.panelDevModeBottom.AutoSize = true;
            this.panelDevModeBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDevModeBottom.Controls.Add(this.panelBottomSpacer);
            this.panelDevModeBottom.Controls.Add(this.panelType);
            this.panelDevModeBottom.Controls.Add(this.panelPacketSize);
            this.panelDevModeBottom.Controls.Add(this.panelWarning);
            this.panelDevModeBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDevModeBottom.Location = new System.Drawing.Point(0, 389);
            this.panelDevModeBottom.Name = "panelDevModeBottom";
            this.panelDevModeBottom.Size = new System.Drawing.Size(464, 291);
            this.panelDevModeBottom.TabIndex = 16;
            // 
            // panelBottomSpacer
            // 
            this.panelBottomSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottomSpacer.Location = new System.Drawing.Point(0, 227);
            this.panelBottomSpacer.MinimumSize = new System.Drawing.Size(0, 50);
            this.panelBottomSpacer.Name = "panelBottomSpacer";
            this.panelBottomSpacer.Size = new System.Drawing.Size(464, 64);
            this.panelBottomSpacer.TabIndex = 17;
            // 
            // panelType
            // 
            this.panelType.Controls.Add(this.groupBoxType);
            this.panelType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelType.Location = new System.Drawing.Point(0, 136);
            this.panelType.Name = "panelType";
            this.panelType.Size = new System.Drawing.Size(464, 91);
            this.panelType.TabIndex = 6;
            this.panelType.Visible = false;
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.radioButtonSerCon);
            this.groupBoxType.Controls.Add(this.radioButtonCabledReader);
            this.groupBoxType.Controls.Add(this.radioButtonBaseStation);
            this.groupBoxType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxType.Location = new System.Drawing.Point(0, 3);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(458, 83);
            this.groupBoxType.TabIndex = 4;
            this.groupBoxType.TabStop = false;
            this.groupBoxType.Text = "Type";
            // 
            // radioButtonSerCon
            // 
            this.radioButtonSerCon.AutoSize = true;
            this.radioButtonSerCon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonSerCon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonSerCon.Location = new System.Drawing.Point(125, 57);
            this.radioButtonSerCon.Name = "radioButtonSerCon";
            this.radioButtonSerCon.Size = new System.Drawing.Size(114, 18);
            this.radioButtonSerCon.TabIndex = 2;
            this.radioButtonSerCon.Text = "Serial Connection";
            // 
            // radioButtonCabledReader
            // 
            this.radioButtonCabledReader.AutoSize = true;
            this.radioButtonCabledReader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCabledReader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonCabledReader.Location = new System.Drawing.Point(125, 15);
            this.radioButtonCabledReader.Name = "radioButtonCabledReader";
            this.radioButtonCabledReader.Size = new System.Drawing.Size(169, 18);
            this.radioButtonCabledReader.TabIndex = 0;
            this.radioButtonCabledReader.Text = "Cabled reader or base station";
            // 
            // radioButtonBaseStation
            // 
            this.radioButtonBaseStation.AutoSize = true;
            this.radioButtonBaseStation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonBaseStation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonBaseStation.Location = new System.Drawing.Point(125, 36);
            this.radioButtonBaseStation.Name = "radioButtonBaseStation";
            this.radioButtonBaseStation.Size = new System.Drawing.Size(134, 18);
            this.radioButtonBaseStation.TabIndex = 1;
            this.radioButtonBaseStation.Text = "Bluetooth-enabled PC";
            // 
            // panelPacketSize
            // 
            this.panelPacketSize.Controls.Add(this.numericUpDownPort);
            this.panelPacketSize.Controls.Add(this.labelPort);
            this.panelPacketSize.Controls.Add(this.labelConnectionSpeed);
            this.panelPacketSize.Controls.Add(this.comboBoxConnectionSpeed);
            this.panelPacketSize.Controls.Add(this.checkBoxForcePacketSizeUsage);
            this.panelPacketSize.Controls.Add(this.labelPacketSize);
            this.panelPacketSize.Controls.Add(this.comboBoxPacketSize);
            this.panelPacketSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPacketSize.Location = new System.Drawing.Point(0, 32);
            this.panelPacketSize.Name = "panelPacketSize";
            this.panelPacketSize.Size = new System.Drawing.Size(464, 104);
            this.panelPacketSize.TabIndex = 3;
            this.panelPacketSize.Visible = false;
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(379, 12);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownPort.TabIndex = 8;
            this.numericUpDownPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownPort_KeyDown);
            this.numericUpDownPort.Leave += new System.EventHandler(this.numericUpDownPort_Leave);
            this.numericUpDownPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownPort_MouseUp);
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(301, 9);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(72, 23);
            this.labelPort.TabIndex = 5;
            this.labelPort.Text = "TCP/IP Port:";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelConnectionSpeed
            // 
            this.labelConnectionSpeed.Location = new System.Drawing.Point(16, 9);
            this.labelConnectionSpeed.Name = "labelConnectionSpeed";
            this.labelConnectionSpeed.Size = new System.Drawing.Size(112, 23);
            this.labelConnectionSpeed.TabIndex = 0;
            this.labelConnectionSpeed.Text = "Connection Speed:";
            this.labelConnectionSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxConnectionSpeed
            // 
            this.comboBoxConnectionSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConnectionSpeed.Location = new System.Drawing.Point(128, 11);
            this.comboBoxConnectionSpeed.Name = "comboBoxConnectionSpeed";
            this.comboBoxConnectionSpeed.Size = new System.Drawing.Size(121, 21);
            this.comboBoxConnectionSpeed.TabIndex = 1;
            // 
            // checkBoxForcePacketSizeUsage
            // 
            this.checkBoxForcePacketSizeUsage.Location = new System.Drawing.Point(128, 64);
            this.checkBoxForcePacketSizeUsage.Name = "checkBoxForcePacketSizeUsage";
            this.checkBoxForcePacketSizeUsage.Size = new System.Drawing.Size(120, 24);
            this.checkBoxForcePacketSizeUsage.TabIndex = 4;
            this.checkBoxForcePacketSizeUsage.Text = "Force Packet size";
            // 
            // labelPacketSize
            // 
            this.labelPacketSize.Location = new System.Drawing.Point(16, 36);
            this.labelPacketSize.Name = "labelPacketSize";
            this.labelPacketSize.Size = new System.Drawing.Size(112, 23);
            this.labelPacketSize.TabIndex = 2;
            this.labelPacketSize.Text = "Packet size:";
            this.labelPacketSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxPacketSize
            // 
            this.comboBoxPacketSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPacketSize.Location = new System.Drawing.Point(128, 38);
            this.comboBoxPacketSize.Name = "comboBoxPacketSize";
            this.comboBoxPacketSize.Size = new System.Drawing.Size(121, 21);
            this.comboBoxPacketSize.TabIndex = 3;
            // 
            // panelWarning
            // 
            this.panelWarning.Controls.Add(this.pictureBoxWarning);
            this.panelWarning.Controls.Add(this.labelWarning);
            this.panelWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWarning.Location = new System.Drawing.Point(0, 0);
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Size = new System.Drawing.Size(464, 32);
            this.panelWarning.TabIndex = 4;
            this.panelWarning.Visible = false;
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWarning.Image")));
            this.pictureBoxWarning.Location = new System.Drawing.Point(4, 8);
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWarning.TabIndex = 6;
            this.pictureBoxWarning.TabStop = false;
            // 
            // labelWarning
            // 
            this.labelWarning.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(32, 0);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(432, 32);
            this.labelWarning.TabIndex = 0;
            this.labelWarning.Text = "labelWarning";
            this.labelWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelConnectionStatus
            // 
            this.panelConnectionStatus.AutoSize = true;
            this.panelConnectionStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelConnectionStatus.Controls.Add(this.groupBoxConnectionStatus);
            this.panelConnectionStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConnectionStatus.Location = new System.Drawing.Point(0, 0);
            this.panelConnectionStatus.MinimumSize = new System.Drawing.Size(0, 50);
            this.panelConnectionStatus.Name = "panelConnectionStatus";
            this.panelConnectionStatus.Size = new System.Drawing.Size(464, 77);
            this.panelConnectionStatus.TabIndex = 15;
            // 
            // groupBoxConnectionStatus
            // 
            this.groupBoxConnectionStatus.AutoSize = true;
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox4);
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox3);
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox2);
            this.groupBoxConnectionStatus.Controls.Add(this.pictureBox1);
            this.groupBoxConnectionStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConnectionStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxConnectionStatus.Location = new System.Drawing.Point(0, 0);
            this.groupBoxConnectionStatus.Name = "groupBoxConnectionStatus";
            this.groupBoxConnectionStatus.Size = new System.Drawing.Size(464, 77);
            this.groupBoxConnectionStatus.TabIndex = 3;
            this.groupBoxConnectionStatus.TabStop = false;
            this.groupBoxConnectionStatus.Text = "status";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(94, 18);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(270, 40);
            this.pictureBox4.TabIndex = 14;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox4_Paint);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(94, 18);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(270, 40);
            this.pictureBox3.TabIndex = 13;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox3_Paint);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(94, 18);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(270, 40);
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(94, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(270, 40);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // timerBlink
            // 
            this.timerBlink.Interval = 500;
            this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
            // 
            // timerSignalNewDevices
            // 
            this.timerSignalNewDevices.Interval = 3000;
            this.timerSignalNewDevices.Tick += new System.EventHandler(this.timerSignalNewDevices_Tick);
            // 
            // contextMenuStripDeleteItem
            // 
            this.contextMenuStripDeleteItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.undeleteToolStripMenuItem,
            this.flashToolStripMenuItem});
            this.contextMenuStripDeleteItem.Name = "contextMenuStripDeleteItem";
            this.contextMenuStripDeleteItem.ShowImageMargin = false;
            this.contextMenuStripDeleteItem.Size = new System.Drawing.Size(114, 92);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // undeleteToolStripMenuItem
            // 
            this.undeleteToolStripMenuItem.Name = "undeleteToolStripMenuItem";
            this.undeleteToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.undeleteToolStripMenuItem.Text = "Undelete All";
            this.undeleteToolStripMenuItem.Click += new System.EventHandler(this.undeleteToolStripMenuItem_Click);
            // 
            // flashToolStripMenuItem
            // 
            this.flashToolStripMenuItem.Name = "flashToolStripMenuItem";
            this.flashToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.flashToolStripMenuItem.Text = "Flash";
            this.flashToolStripMenuItem.Click += new System.EventHandler(this.flashToolStripMenuItem_Click);
            // 
            // timerNewDevices
            // 
            this.timerNewDevices.Interval = 125;
            this.timerNewDevices.Tick += new System.EventHandler(this.timerNewDevices_Tick);
            // 
            // ConnectionPane
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ConnectionPane";
            this.Size = new System.Drawing.Size(464, 712);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelDevices.ResumeLayout(false);
            this.groupBoxDevices.ResumeLayout(false);
            this.splitContainerDevices.Panel1.ResumeLayout(false);
            this.splitContainerDevices.Panel2.ResumeLayout(false);
            this.splitContainerDevices.Panel2.PerformLayout();
            this.splitContainerDevices.ResumeLayout(false);
            this.tableLayoutPanelNormalButtons.ResumeLayout(false);
            this.tableLayoutPanelNormalButtons.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelDevModeBottom.ResumeLayout(false);
            this.panelType.ResumeLayout(false);
            this.groupBoxType.ResumeLayout(false);
            this.groupBoxType.PerformLayout();
            this.panelPacketSize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.panelWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.panelConnectionStatus.ResumeLayout(false);
            this.panelConnectionStatus.PerformLayout();
            this.groupBoxConnectionStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStripDeleteItem.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	} // class ConnectionPane
} // namespace Cognex.GalnoRia.DataMan.UI.Panes
