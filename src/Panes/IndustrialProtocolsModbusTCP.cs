/*
 * Binds device setup parameters, looked up by path in the manager's main setup, to check boxes,
 * numeric fields and a six-row address table, and keeps both sides in step. Init resolves each
 * parameter, hides the controls whose parameter is missing, copies values into the controls and
 * subscribes to parameter changes; UnInit removes those subscriptions. Control events write user
 * edits into the parameters, and parameter events write the values back into the controls.
 * paramToSubscribe_ValueChanged re-evaluates Show and State expressions to set visibility, enabled
 * state and read-only table cells, and SetLanguage reloads every displayed string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// This class contains the UI for Modbus TCP
    /// </summary>
    public class IndustrialProtocolsModbusTCP : PaneTabPageBase
    {
        #region Constants

        /// <summary>
        /// Row count of the address table. It must equal the length of
        /// deviceAddressParameterSetPathIds and of the header and description arrays built in
        /// InitTable and SetLanguage, because all of them are indexed by the same row number.
        /// </summary>
        private const int numTableRows = 6;
        /// <summary>
        /// Column count of the address table, in this order: 0 name, 1 address space, 2 offset, 3
        /// quantity, 4 description. The cell handlers further down use these indices as literal
        /// numbers, so the designer column order must stay the same.
        /// </summary>
        private const int numTableCols = 5;

        #endregion

        #region ModbusTCP Data Fields

        /// <summary>
        /// Designer component container, created in InitializeComponent and disposed in Dispose
        /// when it is not null.
        /// </summary>
        private Container components = null;
        
        /// <summary>
        /// Setup-tree paths that Init passes to ContentDataObject. When a path yields null, the
        /// matching controls are hidden instead of the pane failing.
        /// </summary>
        private string modbusTCPEnabledPathId =
            "/Communication/Protocols/ModbusTCP/Enabled";

        private string modbusTCPPortPathId =
            "/Communication/Protocols/ModbusTCP/Port";

        private string modbusTCPMaxConnectionsPathId =
            "/Communication/Protocols/ModbusTCP/Max Connections";

        private string modbusTCPIdleTimeoutPathId =
            "/Communication/Protocols/ModbusTCP/Idle Timeout";

        private string modbusTCPStringByteSwapPathId =
            "/Communication/Protocols/ModbusTCP/String Byte Swap";

        /// <summary>
        /// Resolved to a TextParameter whose ValueString is shown after the status prefix in
        /// labelStatus.
        /// </summary>
        private string connectionStatusPathId =
            "/Communication/Protocols/Status";

        private string holdingOnlyPathId =
            "/Communication/Protocols/ModbusTCP/HoldingOnly";


        /// <summary>
        /// One entry per table row, in the same order as the row headers: the address-space
        /// enumeration path, then the offset path, then the size path. InitTable reads entry i to
        /// fill row i of the grid.
        /// </summary>
        private DeviceAddressParameterSetPathId[] deviceAddressParameterSetPathIds =
            new DeviceAddressParameterSetPathId[]
            {
                new DeviceAddressParameterSetPathId(
                    "/Communication/Protocols/ModbusTCP/Control",
                    "/Communication/Protocols/ModbusTCP/Control Offset",
                    "/Communication/Protocols/ModbusTCP/Control Size"),
                new DeviceAddressParameterSetPathId(
                    "/Communication/Protocols/ModbusTCP/Status",
                    "/Communication/Protocols/ModbusTCP/Status Offset",
                    "/Communication/Protocols/ModbusTCP/Status Size"),
                new DeviceAddressParameterSetPathId(
                    "/Communication/Protocols/ModbusTCP/PLC Input",
                    "/Communication/Protocols/ModbusTCP/PLC Input Offset",
                    "/Communication/Protocols/ModbusTCP/PLC Input Size"),
                new DeviceAddressParameterSetPathId(
                    "/Communication/Protocols/ModbusTCP/PLC Output",
                    "/Communication/Protocols/ModbusTCP/PLC Output Offset",
                    "/Communication/Protocols/ModbusTCP/PLC Output Size"),
                new DeviceAddressParameterSetPathId(
                    "/Communication/Protocols/ModbusTCP/Command",
                    "/Communication/Protocols/ModbusTCP/Command Offset",
                    "/Communication/Protocols/ModbusTCP/Command Size"),
                new DeviceAddressParameterSetPathId(
                    "/Communication/Protocols/ModbusTCP/Command Result",
                    "/Communication/Protocols/ModbusTCP/Command Result Offset",
                    "/Communication/Protocols/ModbusTCP/Command Result Size"),
            };

        /// <summary>
        /// Filled by InitTable from deviceAddressParameterSetPathIds. A field stays null when its
        /// path is not found, and every handler that reads these entries checks for that. The
        /// elements are structs, so they are assigned in place through the array index; copying an
        /// element into a local would not update the array.
        /// </summary>
        private DeviceAddressParameterSet[] deviceAddressParameterSets = new DeviceAddressParameterSet[numTableRows];

        /// <summary>
        /// These three labels and labelRowHeaders are created in the constructor, not by the
        /// designer, and are not added to any Controls collection here. They only carry localized
        /// text for the table-view nodes that InitTable builds.
        /// </summary>
        private Label labelAddressSpace;
        private Label labelOffset;
        private Label labelQuantity;
        private Panel panelModbusTCP;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewComboBoxColumn columnAddressSpace;
        private DataGridViewNumericUpDownColumn columnOffset;
        private DataGridViewNumericUpDownColumn columnQuantity;
        private DataGridViewTextBoxColumn columnDescription;
        private CheckBox checkBoxModbusTCP;
        private SplitContainer splitContainerParameters;
        private CheckBox checkBoxHoldingRegisterOnlyMode;
        private CheckBox checkBoxStringByteSwap;
        private CustomNumericUpDown numericUpDownIdleTimeout;
        private CustomNumericUpDown numericUpDownMaxConnections;
        private CustomNumericUpDown numericUpDownPort;
        private Label labelIdleTimeout;
        private Label labelMaxConnections;
        private Label labelPort;
        /// <summary>
        /// Address table. Its DataError and EditingControlShowing handlers route cell edits into
        /// the parameters held in deviceAddressParameterSets.
        /// </summary>
        private DataGridViewDoubleBuffered dataGridViewDeviceAddressing;
        private SplitContainer splitContainerUpperQuarter;
        private SplitContainer splitContainerLowerQuarter;
        private Panel panelInfo;
        private Label labelInfo;
        private PictureBox pictureBoxInfo;

    
        /// <summary>
        /// Shows the localized status prefix followed by the status parameter's text. It is hidden
        /// when Init does not find that parameter.
        /// </summary>
        private Label labelStatus;

        #endregion

        #region ModbusTCP Constructors, Destructors, IComponent/IDisposable methods

        /// <summary>
        /// Creates the six row-header labels and the three column labels that serve as anchors for
        /// table-view nodes. It then replaces the system information icon with a 16×16 copy, to
        /// match the 16×16 size the designer gives pictureBoxInfo.
        /// </summary>
        public IndustrialProtocolsModbusTCP()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Create the row headers from designer created cells for coding purposes
            labelRowHeaders = new Label[numTableRows];
            for (int i = 0; i < numTableRows; i++)
                labelRowHeaders[i] = new Label();

            labelAddressSpace = new Label();
            labelOffset = new Label();
            labelQuantity = new Label();



            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();

            // Only an icon wider than 16 pixels is scaled; an icon 16 pixels wide or smaller is
            // kept as it is.
            if (pictureBoxInfo.Image.Size.Width > 16)
            {
                // bitmap
                Bitmap bitmapIcon = new Bitmap(16, 16);

                // draw image
                Rectangle rectFlag = new Rectangle(0, 0, bitmapIcon.Width, bitmapIcon.Height);
                // Drawing the whole source image into rectFlag scales it down to 16×16, and
                // bicubic interpolation keeps the reduced icon smooth.
                using (Graphics graphics = Graphics.FromImage(bitmapIcon))
                {
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(pictureBoxInfo.Image, rectFlag);

                    // reference image
                    pictureBoxInfo.Image = bitmapIcon;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: managed components are released only when disposing is
            // true, and the base class always runs afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ModbusTCP Form Designer generated code

        /// <summary>
        /// This method is required for Windows.Forms Designer support - do not modify
        /// the contents of this method with the Code Editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelModbusTCP = new System.Windows.Forms.Panel();
            this.splitContainerUpperQuarter = new System.Windows.Forms.SplitContainer();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.checkBoxModbusTCP = new System.Windows.Forms.CheckBox();
            this.splitContainerLowerQuarter = new System.Windows.Forms.SplitContainer();
            this.splitContainerParameters = new System.Windows.Forms.SplitContainer();
            this.checkBoxHoldingRegisterOnlyMode = new System.Windows.Forms.CheckBox();
            this.checkBoxStringByteSwap = new System.Windows.Forms.CheckBox();
            this.numericUpDownIdleTimeout = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.numericUpDownMaxConnections = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.numericUpDownPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelIdleTimeout = new System.Windows.Forms.Label();
            this.labelMaxConnections = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.dataGridViewDeviceAddressing = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewDoubleBuffered();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnAddressSpace = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnOffset = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewNumericUpDownColumn();
            this.columnQuantity = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewNumericUpDownColumn();
            this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelStatus = new System.Windows.Forms.Label();
            this.panelModbusTCP.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdleTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceAddressing)).BeginInit();
            this.SuspendLayout();
            // 
            // panelModbusTCP
            // 
            this.panelModbusTCP.Controls.Add(this.splitContainerUpperQuarter);
            this.panelModbusTCP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelModbusTCP.Location = new System.Drawing.Point(0, 0);
            this.panelModbusTCP.Margin = new System.Windows.Forms.Padding(0);
            this.panelModbusTCP.Name = "panelModbusTCP";
            this.panelModbusTCP.Size = new System.Drawing.Size(490, 394);
            this.panelModbusTCP.TabIndex = 13;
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
            this.splitContainerUpperQuarter.Panel1.Controls.Add(this.checkBoxModbusTCP);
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
            // checkBoxModbusTCP
            // 
            this.checkBoxModbusTCP.AutoSize = true;
            this.checkBoxModbusTCP.Location = new System.Drawing.Point(12, 17);
            this.checkBoxModbusTCP.Name = "checkBoxModbusTCP";
            this.checkBoxModbusTCP.Size = new System.Drawing.Size(65, 17);
            this.checkBoxModbusTCP.TabIndex = 0;
            this.checkBoxModbusTCP.Text = "Enabled";
            this.checkBoxModbusTCP.UseVisualStyleBackColor = true;
            this.checkBoxModbusTCP.CheckedChanged += new System.EventHandler(this.checkBoxModbusTCP_CheckedChanged);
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
            this.splitContainerParameters.Panel1.Controls.Add(this.checkBoxHoldingRegisterOnlyMode);
            this.splitContainerParameters.Panel1.Controls.Add(this.checkBoxStringByteSwap);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownIdleTimeout);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownMaxConnections);
            this.splitContainerParameters.Panel1.Controls.Add(this.numericUpDownPort);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelIdleTimeout);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelMaxConnections);
            this.splitContainerParameters.Panel1.Controls.Add(this.labelPort);
            // 
            // splitContainerParameters.Panel2
            // 
            this.splitContainerParameters.Panel2.Controls.Add(this.dataGridViewDeviceAddressing);
            this.splitContainerParameters.Size = new System.Drawing.Size(490, 320);
            this.splitContainerParameters.SplitterDistance = 139;
            this.splitContainerParameters.TabIndex = 0;
            this.splitContainerParameters.TabStop = false;
            // 
            // checkBoxHoldingRegisterOnlyMode
            // 
            this.checkBoxHoldingRegisterOnlyMode.AutoSize = true;
            this.checkBoxHoldingRegisterOnlyMode.Location = new System.Drawing.Point(7, 113);
            this.checkBoxHoldingRegisterOnlyMode.Name = "checkBoxHoldingRegisterOnlyMode";
            this.checkBoxHoldingRegisterOnlyMode.Size = new System.Drawing.Size(148, 17);
            this.checkBoxHoldingRegisterOnlyMode.TabIndex = 7;
            this.checkBoxHoldingRegisterOnlyMode.Text = "holding register only mode";
            this.checkBoxHoldingRegisterOnlyMode.UseVisualStyleBackColor = true;
            this.checkBoxHoldingRegisterOnlyMode.CheckedChanged += new System.EventHandler(this.checkBoxHoldingRegisterOnlyMode_CheckedChanged);
            // 
            // checkBoxStringByteSwap
            // 
            this.checkBoxStringByteSwap.AutoSize = true;
            this.checkBoxStringByteSwap.Location = new System.Drawing.Point(7, 90);
            this.checkBoxStringByteSwap.Name = "checkBoxStringByteSwap";
            this.checkBoxStringByteSwap.Size = new System.Drawing.Size(102, 17);
            this.checkBoxStringByteSwap.TabIndex = 6;
            this.checkBoxStringByteSwap.Text = "string byte swap";
            this.checkBoxStringByteSwap.UseVisualStyleBackColor = true;
            this.checkBoxStringByteSwap.CheckedChanged += new System.EventHandler(this.checkBoxStringByteSwap_CheckedChanged);
            // 
            // numericUpDownIdleTimeout
            // 
            this.numericUpDownIdleTimeout.Location = new System.Drawing.Point(149, 62);
            this.numericUpDownIdleTimeout.Name = "numericUpDownIdleTimeout";
            this.numericUpDownIdleTimeout.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownIdleTimeout.TabIndex = 5;
            this.numericUpDownIdleTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownIdleTimeout.ValueChanged += new System.EventHandler(this.numericUpDownIdleTimeout_ValueChanged);
            // 
            // numericUpDownMaxConnections
            // 
            this.numericUpDownMaxConnections.Location = new System.Drawing.Point(149, 36);
            this.numericUpDownMaxConnections.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxConnections.Name = "numericUpDownMaxConnections";
            this.numericUpDownMaxConnections.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownMaxConnections.TabIndex = 3;
            this.numericUpDownMaxConnections.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownMaxConnections.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMaxConnections.ValueChanged += new System.EventHandler(this.numericUpDownMaxConnections_ValueChanged);
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(149, 10);
            this.numericUpDownPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownPort.TabIndex = 1;
            this.numericUpDownPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
            // 
            // labelIdleTimeout
            // 
            this.labelIdleTimeout.AutoSize = true;
            this.labelIdleTimeout.Location = new System.Drawing.Point(4, 64);
            this.labelIdleTimeout.Name = "labelIdleTimeout";
            this.labelIdleTimeout.Size = new System.Drawing.Size(60, 13);
            this.labelIdleTimeout.TabIndex = 4;
            this.labelIdleTimeout.Text = "idle timeout";
            // 
            // labelMaxConnections
            // 
            this.labelMaxConnections.Location = new System.Drawing.Point(4, 33);
            this.labelMaxConnections.Name = "labelMaxConnections";
            this.labelMaxConnections.Size = new System.Drawing.Size(142, 26);
            this.labelMaxConnections.TabIndex = 2;
            this.labelMaxConnections.Text = "max connections";
            this.labelMaxConnections.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(4, 12);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(25, 13);
            this.labelPort.TabIndex = 0;
            this.labelPort.Text = "port";
            // 
            // dataGridViewDeviceAddressing
            // 
            this.dataGridViewDeviceAddressing.AllowUserToAddRows = false;
            this.dataGridViewDeviceAddressing.AllowUserToDeleteRows = false;
            this.dataGridViewDeviceAddressing.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDeviceAddressing.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnAddressSpace,
            this.columnOffset,
            this.columnQuantity,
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
            // columnAddressSpace
            // 
            this.columnAddressSpace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnAddressSpace.HeaderText = "address space";
            this.columnAddressSpace.Name = "columnAddressSpace";
            this.columnAddressSpace.Width = 130;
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
            // columnQuantity
            // 
            this.columnQuantity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnQuantity.HeaderText = "quantity";
            this.columnQuantity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.columnQuantity.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.columnQuantity.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.columnQuantity.Name = "columnQuantity";
            this.columnQuantity.Width = 70;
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
            // IndustrialProtocolsModbusTCP
            // 
            this.Controls.Add(this.panelModbusTCP);
            this.Name = "IndustrialProtocolsModbusTCP";
            this.Size = new System.Drawing.Size(490, 394);
            this.panelModbusTCP.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIdleTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDeviceAddressing)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region ModbusTCP Persistance Fields

        /// <summary>
        /// Local record that a change needing a reboot was made. SetRebootFlags sets it and
        /// ClearLocalRebootFlag resets it.
        /// </summary>
        bool anyParameterChanges = false;

        public bool AnyParameterChanges
        {
            get { return this.anyParameterChanges; }
            set { this.anyParameterChanges = value; }
        }


        bool ThumbnailCallback()
        {
            return false;
        }





        #endregion

        #region text

        /// <summary>
        /// Reloads every displayed string from UIResources. The table loops run only when the grid
        /// already has its full set of columns and rows. Calling this before InitTable has filled
        /// the grid therefore updates the single controls and the labels but leaves the table rows
        /// alone.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("gbModbusTCP");
            checkBoxModbusTCP.Text = UIResources.GetString("cbEnabled");
            labelInfo.Text = UIResources.GetString("lblIndustrialProtocolsWarning");
            labelPort.Text = UIResources.GetString("lblPort");
            labelMaxConnections.Text = UIResources.GetString("lblMaxConnections");
            labelIdleTimeout.Text = UIResources.GetString("lblIdleTimeout");
            checkBoxStringByteSwap.Text = UIResources.GetString("cbStringByteSwap");
            checkBoxHoldingRegisterOnlyMode.Text = UIResources.GetString("cbHoldingRegisterOnlyMode");
            // The status line is rebuilt only when Init has found the status parameter; otherwise
            // the label keeps its previous text.
            if (this.connectionStatusParameter != null)
                this.labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;

            String[] columnHeaders =
            {
                UIResources.GetString("SLMPProtocolColumnHeaderName"),
                UIResources.GetString("ModbusTCPColumnHeaderAddressSpace"),
                UIResources.GetString("SLMPProtocolColumnHeaderOffset"),
                UIResources.GetString("ModbusTCPColumnHeaderQuantity"),
                UIResources.GetString("SLMPProtocolColumnHeaderDescription"),
            };

            String[] rowHeaders =
            {
                UIResources.GetString("SLMPProtocolAddressBlockControl"),
                UIResources.GetString("SLMPProtocolAddressBlockStatus"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInput"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutput"),
                UIResources.GetString("SLMPProtocolAddressBlockCommand"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResult"),
            };

            String[] rowDescriptions =
            {
                UIResources.GetString("SLMPProtocolAddressBlockControlDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockStatusDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResultDescription"),
            };

            // Column texts also go to the anchor labels, so the table-view nodes show the same
            // localized names as the grid headers.
            labelAddressSpace.Text = columnHeaders[1];
            labelOffset.Text = columnHeaders[2];
            labelQuantity.Text = columnHeaders[3];

            if (this.dataGridViewDeviceAddressing.Columns.Count >= numTableCols)
            {
                for (int i = 0; i < numTableCols; i++)
                {
                    this.dataGridViewDeviceAddressing.Columns[i].HeaderText = columnHeaders[i];
                }
            }

            if (this.dataGridViewDeviceAddressing.Rows.Count >= numTableRows)
            {
                for (int i = 0; i < numTableRows; i++)
                {
                    int j = 0;

                    labelRowHeaders[i].Text = rowHeaders[i];
                    // j walks the cells of the row: 0 is the name, 1 is the address-space combo
                    // box, and j + 3 then reaches 4, the description.
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[j++].Value = rowHeaders[i];

                    // The combo items are rebuilt from the parameter so they appear in the new
                    // language. A row whose enumeration was missing holds a read-only text cell
                    // here, so the type test skips it and the null parameter is never read.
                    if (this.dataGridViewDeviceAddressing.Rows[i].Cells[j] is DataGridViewComboBoxCell)
                        PaneUtils.InitEnumerationDataGridViewComboBoxCell(
                              (DataGridViewComboBoxCell)this.dataGridViewDeviceAddressing.Rows[i].Cells[j],
                              deviceAddressParameterSets[i].parameter);
                    j = j + 3;
                    this.dataGridViewDeviceAddressing.Rows[i].Cells[j].Value = rowDescriptions[i];
                }
            }
        }

        #endregion


        #region public methods

        /// <summary>
        /// Returns the list of parameters that Init collected. It is the same list object the pane
        /// keeps, so the next Init clears and refills it.
        /// </summary>
        public ArrayList GetParameters()
        {
            return mContentParameters;
        }

        /// <summary>
        /// Returns false when the enable parameter was not found, or when Init hid the pane and
        /// cleared the field. Otherwise it returns the parameter's current value.
        /// </summary>
        public bool ProtocolEnabled()
        {
            if (this.modbusTCPEnabledParameter == null)
                return false;
            return this.modbusTCPEnabledParameter.Value;
        }

        #endregion

        #region Dataflow features

        /// <summary>
        /// Setup-tree paths of one table row's three parameters: address space, offset and size.
        /// </summary>
        private struct DeviceAddressParameterSetPathId
        {
            public string parameter;
            public string offset;
            public string size;

            public DeviceAddressParameterSetPathId(string param, string offset, string size)
            {
                this.parameter = param;
                this.offset = offset;
                this.size = size;
            }
        };

        /// <summary>
        /// The parameters resolved from one DeviceAddressParameterSetPathId. Any of the three
        /// fields can be null.
        /// </summary>
        private struct DeviceAddressParameterSet
        {
            public EnumerationParameter parameter;
            public IntegerParameter offset;
            public IntegerParameter size;

            public DeviceAddressParameterSet(EnumerationParameter param, IntegerParameter offset, IntegerParameter size)
            {
                this.parameter = param;
                this.offset = offset;
                this.size = size;
            }
        };

        #region Data Objects

        /// <summary>
        /// Setup tree passed to Init, which throws ArgumentNullException for null before storing
        /// it.
        /// </summary>
        private SetupTree mSetup;

        /// <summary>
        /// Parameters bound to the single controls. Each one is null when its path is missing or
        /// the pane is hidden. Init, UnInit and paramToSubscribe_ValueChanged test for null before
        /// using them.
        /// </summary>
        private BooleanParameter  modbusTCPEnabledParameter = null;
        private IntegerParameter  modbusTCPPortParameter = null;
        private IntegerParameter  modbusTCPMaxConnectionsParameter = null;
        private IntegerParameter  modbusTCPIdleTimeoutParameter = null;
        private BooleanParameter  modbusTCPStringByteSwapParameter = null;
        private TextParameter     connectionStatusParameter = null;
        private BooleanParameter holdingOnlyParamter = null;

        #endregion

        /// <summary>
        /// Sub-heading anchors for the table view, one per row. SetLanguage updates their text.
        /// </summary>
        private Label[]  labelRowHeaders;

        /// <summary>
        /// Rebuilds the grid from scratch. For each row it resolves the three parameters and adds a
        /// bound cell for each one found, or a read-only blank text cell for each one missing, so
        /// every row keeps five cells in column order. It also subscribes to parameter changes and
        /// registers table-view nodes. Handlers added here are removed by UnInitTable.
        /// </summary>
        private void InitTable(SetupTree setupTree)
        {
            String[] rowHeaders =
            {
                UIResources.GetString("SLMPProtocolAddressBlockControl"),
                UIResources.GetString("SLMPProtocolAddressBlockStatus"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInput"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutput"),
                UIResources.GetString("SLMPProtocolAddressBlockCommand"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResult"),
            };

            String[] rowDescriptions =
            {
                UIResources.GetString("SLMPProtocolAddressBlockControlDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockStatusDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCInputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockPLCOutputDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandDescription"),
                UIResources.GetString("SLMPProtocolAddressBlockCommandResultDescription"),
            };

            // add a style to the first column (name column) which is bold
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            // Only column 0 gets the bold style. The bold font is derived from the grid's own
            // font, so it keeps the grid's family and size.
            dataGridViewCellStyle.Font = new System.Drawing.Font(this.dataGridViewDeviceAddressing.Font, FontStyle.Bold);
            this.dataGridViewDeviceAddressing.Columns[0].DefaultCellStyle = dataGridViewCellStyle;

            // Add all the specified rows
            this.dataGridViewDeviceAddressing.Rows.Clear();
            for (int i = 0; i < numTableRows; i++)
            {
                DataGridViewRow row = new DataGridViewRow();
                // The nodes for this row are collected first so that the row's sub-heading can be
                // added before them. The sub-heading is added only when the row has at least one
                // parameter.
                List<TableViewNode> localNodes = new List<TableViewNode>();
                int j = 0;

                // row header
                DataGridViewTextBoxCell delayTc = new DataGridViewTextBoxCell();
                delayTc.Value = rowHeaders[i];
                row.Cells.Add(delayTc);
                delayTc.ReadOnly = true;
                j++;

                // parameter
                this.deviceAddressParameterSets[i].parameter =
                    (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                    deviceAddressParameterSetPathIds[i].parameter);
                // A missing enumeration leaves a read-only text cell in column 1, so offset and
                // quantity stay at columns 2 and 3.
                if (this.deviceAddressParameterSets[i].parameter != null)
                {
                    mContentParameters.Add(this.deviceAddressParameterSets[i].parameter);

                    localNodes.Add(new TableViewEnumerationNode(this.labelAddressSpace,
                        this.deviceAddressParameterSets[i].parameter));

                    DataGridViewComboBoxCell c = new DataGridViewComboBoxCell();
                    PaneUtils.InitEnumerationDataGridViewComboBoxCell(c, this.deviceAddressParameterSets[i].parameter);
                    // Makes the drop-down tall enough to list every item without scrolling.
                    c.MaxDropDownItems = c.Items.Count;
                    this.deviceAddressParameterSets[i].parameter.ValueChanged +=
                        new ParameterValueChangedHandler(deviceAddressParameter_ValueChanged);
                    row.Cells.Add(c);
                }
                else
                {
                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    row.Cells.Add(c);
                    c.ReadOnly = true;
                }
                j++;

                // offset/address
                this.deviceAddressParameterSets[i].offset =
                    (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                    deviceAddressParameterSetPathIds[i].offset);
                if (this.deviceAddressParameterSets[i].offset != null)
                {
                    mContentParameters.Add(this.deviceAddressParameterSets[i].offset);

                    localNodes.Add(new TableViewIntegerNode(this.labelOffset,
                        this.deviceAddressParameterSets[i].offset));

                    // Hex should be set in setHexState(int)
                    DataGridViewNumericUpDownCell c = new DataGridViewNumericUpDownCell();
                    // The range is set from the parameter before the value. The cell holds its
                    // value as text: it is written in decimal here unless the cell is already
                    // hexadecimal, and setHexState converts it once the row has been added.
                    c.Maximum = (decimal)this.deviceAddressParameterSets[i].offset.Max;
                    c.Minimum = (decimal)this.deviceAddressParameterSets[i].offset.Min;
                    c.Increment = (decimal)this.deviceAddressParameterSets[i].offset.Step;
                    c.Value = this.deviceAddressParameterSets[i].offset.Value.ToString(
                        c.Hexadecimal ? "X" : "D");
                    this.deviceAddressParameterSets[i].offset.ValueChanged +=
                        new ParameterValueChangedHandler(deviceAddressOffset_ValueChanged);
                    row.Cells.Add(c);
                }
                else
                {
                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    row.Cells.Add(c);
                    c.ReadOnly = true;
                }
                j++;

                // quantity/size
                this.deviceAddressParameterSets[i].size =
                    (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                    deviceAddressParameterSetPathIds[i].size);
                if (this.deviceAddressParameterSets[i].size != null)
                {
                    mContentParameters.Add(this.deviceAddressParameterSets[i].size);

                    localNodes.Add(new TableViewIntegerNode(this.labelQuantity,
                        this.deviceAddressParameterSets[i].size));

                    DataGridViewNumericUpDownCell c = new DataGridViewNumericUpDownCell();
                    // Built the same way as the offset cell. setHexState changes only the offset
                    // column, so the quantity keeps the format it is written in here.
                    c.Maximum = (decimal)this.deviceAddressParameterSets[i].size.Max;
                    c.Minimum = (decimal)this.deviceAddressParameterSets[i].size.Min;
                    c.Increment = (decimal)this.deviceAddressParameterSets[i].size.Step;
                    c.Value = this.deviceAddressParameterSets[i].size.Value.ToString(
                        c.Hexadecimal ? "X" : "D");
                    this.deviceAddressParameterSets[i].size.ValueChanged +=
                        new ParameterValueChangedHandler(deviceAddressSize_ValueChanged);
                    row.Cells.Add(c);
                }
                else
                {
                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    row.Cells.Add(c);
                    c.ReadOnly = true;
                }
                j++;

                // description
                DataGridViewTextBoxCell d = new DataGridViewTextBoxCell();
                d.Value = rowDescriptions[i];
                row.Cells.Add(d);
                d.ReadOnly = true;
                // The row must be in the grid before setHexState runs, because setHexState reads
                // its cells through dataGridViewDeviceAddressing.Rows.
                this.dataGridViewDeviceAddressing.Rows.Add(row);

                // Passes false because the offset text was just written in decimal. For example,
                // an offset of 255 in a listed address space is stored as "255" and becomes "FF".
                setHexState(i, false);

                if (localNodes.Count > 0)
                {
                    this.AddTableViewNode(
                        new TableViewHeaderNode(this.labelRowHeaders[i], (int)TableHeading.SUB_HEADING));
                    AddRangeTableViewNode(localNodes);
                    localNodes.Clear();
                }
            }
            // Subscribed after all rows exist, because the handler looks up the row and column of
            // the current cell.
            this.dataGridViewDeviceAddressing.EditingControlShowing +=
                new DataGridViewEditingControlShowingEventHandler(
                dataGridViewDeviceAddressing_EditingControlShowing);
        }

        /// <summary>
        /// Binds the pane to the device's parameters. It clears the parameter list and table-view
        /// nodes first so a repeated Init starts empty. For each path it either hides the controls,
        /// if the parameter is missing, or records the parameter, adds its table-view node, copies
        /// its range and value into the control and subscribes to its changes. It ends by building
        /// the table and calling SubscribeDependentParams; UnInit undoes these subscriptions.
        /// </summary>
        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            mContentParameters.Clear();
            ClearTableViewNodes();
            this.AddTableViewNode(new TableViewHeaderNode(this, (int)TableHeading.HEADING));

            // mManager is stored before setupTree is checked, so it is already set even when the
            // ArgumentNullException below is thrown.
            mManager = manager;

            if (setupTree == null)
                throw new ArgumentNullException("setupTree");
            this.mSetup = setupTree;

            // The pane is shown only when the device reports this communication layer as
            // configurable; otherwise no parameter is looked up and only the enable parameter is
            // cleared, so ProtocolEnabled reports false.
            bool show = mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.ClassENQIP);
            panelModbusTCP.Visible = show;
            this.checkBoxModbusTCP.Visible = show;
            if (!show)
            {
                modbusTCPEnabledParameter = null;
                return;
            }

             // Enabled
            
            modbusTCPEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                this.modbusTCPEnabledPathId);
            
            // A missing enable parameter also hides the information panel next to the check box.
            if (modbusTCPEnabledParameter == null)
            {
                this.checkBoxModbusTCP.Visible = this.panelInfo.Visible = false;
            }
            else
            {
                mContentParameters.Add(modbusTCPEnabledParameter);
                this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxModbusTCP, modbusTCPEnabledParameter));

                this.checkBoxModbusTCP.Visible = true;

                // The check box's CheckedChanged handler writes into modbusTCPEnabledParameter, so
                // the field is assigned before Checked is set.
                this.checkBoxModbusTCP.Checked = modbusTCPEnabledParameter.Value;

                modbusTCPEnabledParameter.ValueChanged +=
                    new ParameterValueChangedHandler(modbusTCPEnabledParameter_ValueChanged);
            }

            // Port
            modbusTCPPortParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                this.modbusTCPPortPathId);
            
            // Label and field are hidden together; the Show expression in
            // paramToSubscribe_ValueChanged is evaluated only for parameters that were found.
            if (modbusTCPPortParameter == null)
            {
                this.labelPort.Visible = this.numericUpDownPort.Visible = false;
            }
            else
            {
                mContentParameters.Add(modbusTCPPortParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelPort, modbusTCPPortParameter));

                this.labelPort.Visible = this.numericUpDownPort.Visible = true;

                // Maximum and Minimum are set before Value, because NumericUpDown rejects an
                // out-of-range Value with ArgumentOutOfRangeException. The control's ValueChanged
                // handler writes back into modbusTCPPortParameter, so that field must already be
                // assigned when these lines run.
                this.numericUpDownPort.Maximum = (decimal)modbusTCPPortParameter.Max;
                this.numericUpDownPort.Minimum = (decimal)modbusTCPPortParameter.Min;
                this.numericUpDownPort.Increment = (decimal)modbusTCPPortParameter.Step;
                this.numericUpDownPort.Value = (decimal)modbusTCPPortParameter.Value;

                modbusTCPPortParameter.ValueChanged +=
                    new ParameterValueChangedHandler(modbusTCPPortParameter_ValueChanged);
            }

            // MaxConnections
            modbusTCPMaxConnectionsParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                this.modbusTCPMaxConnectionsPathId);
            
            if (modbusTCPMaxConnectionsParameter == null)
            {
                this.labelMaxConnections.Visible = this.numericUpDownMaxConnections.Visible = false;
            }
            else
            {
                mContentParameters.Add(modbusTCPMaxConnectionsParameter);
                this.AddTableViewNode(
                    new TableViewIntegerNode(this.labelMaxConnections, modbusTCPMaxConnectionsParameter));

                this.labelMaxConnections.Visible = this.numericUpDownMaxConnections.Visible = true;

                // Same order as for the port: range first, then value, with the parameter field
                // already assigned for the write-back.
                this.numericUpDownMaxConnections.Maximum = (decimal)modbusTCPMaxConnectionsParameter.Max;
                this.numericUpDownMaxConnections.Minimum = (decimal)modbusTCPMaxConnectionsParameter.Min;
                this.numericUpDownMaxConnections.Increment = (decimal)modbusTCPMaxConnectionsParameter.Step;
                this.numericUpDownMaxConnections.Value = (decimal)modbusTCPMaxConnectionsParameter.Value;

                modbusTCPMaxConnectionsParameter.ValueChanged +=
                    new ParameterValueChangedHandler(modbusTCPMaxConnectionsParameter_ValueChanged);
            }

            // IdleTimeout
            modbusTCPIdleTimeoutParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                this.modbusTCPIdleTimeoutPathId);
            
            if (modbusTCPIdleTimeoutParameter == null)
            {
                this.labelIdleTimeout.Visible = this.numericUpDownIdleTimeout.Visible = false;
            }
            else
            {
                mContentParameters.Add(modbusTCPIdleTimeoutParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelIdleTimeout, modbusTCPIdleTimeoutParameter));

                this.labelIdleTimeout.Visible = this.numericUpDownIdleTimeout.Visible = true;

                // Same order again; the idle timeout's minimum comes from the parameter and
                // replaces the designer default.
                this.numericUpDownIdleTimeout.Maximum = (decimal)modbusTCPIdleTimeoutParameter.Max;
                this.numericUpDownIdleTimeout.Minimum = (decimal)modbusTCPIdleTimeoutParameter.Min;
                this.numericUpDownIdleTimeout.Increment = (decimal)modbusTCPIdleTimeoutParameter.Step;
                this.numericUpDownIdleTimeout.Value = (decimal)modbusTCPIdleTimeoutParameter.Value;

                modbusTCPIdleTimeoutParameter.ValueChanged +=
                    new ParameterValueChangedHandler(modbusTCPIdleTimeoutParameter_ValueChanged);
            }

            // String byte swapping
            modbusTCPStringByteSwapParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                this.modbusTCPStringByteSwapPathId);
            
            if (modbusTCPStringByteSwapParameter == null)
            {
                this.checkBoxStringByteSwap.Visible = false;
            }
            else
            {
                mContentParameters.Add(modbusTCPStringByteSwapParameter);
                this.AddTableViewNode(
                    new TableViewBooleanNode(this.checkBoxStringByteSwap, modbusTCPStringByteSwapParameter));

                this.checkBoxStringByteSwap.Visible = true;

                this.checkBoxStringByteSwap.Checked = modbusTCPStringByteSwapParameter.Value;

                modbusTCPStringByteSwapParameter.ValueChanged +=
                      new ParameterValueChangedHandler(modbusTCPStringByteSwapParameter_ValueChanged);
            }


            // Holding Only Mode Funtionality
            holdingOnlyParamter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                this.holdingOnlyPathId);
            
            if (holdingOnlyParamter == null)
            {
                this.checkBoxHoldingRegisterOnlyMode.Visible = false;
            }
            else
            {
                mContentParameters.Add(this.holdingOnlyParamter);
                this.AddTableViewNode(
                    new TableViewBooleanNode(this.checkBoxHoldingRegisterOnlyMode, holdingOnlyParamter));

                this.checkBoxHoldingRegisterOnlyMode.Visible = true;

                // Checked is set after the field is assigned, because
                // checkBoxHoldingRegisterOnlyMode_CheckedChanged writes into holdingOnlyParamter.
                this.checkBoxHoldingRegisterOnlyMode.Checked = this.holdingOnlyParamter.Value;

                this.holdingOnlyParamter.ValueChanged +=
                    new ParameterValueChangedHandler(this.holdingOnlyParamter_ValueChanged);
            }


            // Status
            connectionStatusParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
                this.connectionStatusPathId);

            
            if (connectionStatusParameter == null)
            {
                this.labelStatus.Visible = false;
            }
            else
            {
                mContentParameters.Add(this.connectionStatusParameter);

                this.labelStatus.Visible = true;
                // The label text is the localized status prefix, a colon and a space, then the
                // parameter's ValueString. connectionStatusParameter_ValueChanged rebuilds it the
                // same way.
                this.labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") +
                                        ": " + connectionStatusParameter.ValueString;
                this.connectionStatusParameter.ValueChanged +=
                    new ParameterValueChangedHandler(this.connectionStatusParameter_ValueChanged);
            }

            // The table is built after the single controls, so its table-view nodes come after
            // theirs.
            InitTable(setupTree);

            SubscribeDependentParams();
        }

        /// <summary>
        /// Removes the handlers InitTable added. Removing with a new delegate works because
        /// delegates for the same method and target compare equal. Entries whose parameter is null
        /// are skipped, as they were never subscribed.
        /// </summary>
        private void UnInitTable()
        {
            for (int i = 0; i < numTableRows; i++)
            {
                if (this.deviceAddressParameterSets[i].parameter != null)
                {
                    this.deviceAddressParameterSets[i].parameter.ValueChanged -=
                        new ParameterValueChangedHandler(deviceAddressParameter_ValueChanged);
                }
                if (this.deviceAddressParameterSets[i].offset != null)
                {
                    this.deviceAddressParameterSets[i].offset.ValueChanged -=
                        new ParameterValueChangedHandler(deviceAddressOffset_ValueChanged);
                }
                if (this.deviceAddressParameterSets[i].size != null)
                {
                    this.deviceAddressParameterSets[i].size.ValueChanged -=
                        new ParameterValueChangedHandler(deviceAddressSize_ValueChanged);
                }
            }
            this.dataGridViewDeviceAddressing.EditingControlShowing -=
                new DataGridViewEditingControlShowingEventHandler(
                dataGridViewDeviceAddressing_EditingControlShowing);
        }

        /// <summary>
        /// Reverses Init. It unsubscribes each parameter that was found, the table handlers and the
        /// dependent parameters, then clears the table-view nodes and the base pane state. The
        /// parameter fields are not reset, so ProtocolEnabled still reads the last bound enable
        /// parameter. Always returns true.
        /// </summary>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            if (modbusTCPEnabledParameter != null)
            {
                modbusTCPEnabledParameter.ValueChanged -=
                    new ParameterValueChangedHandler(modbusTCPEnabledParameter_ValueChanged);
            }
            if (modbusTCPPortParameter != null)
            {
                modbusTCPPortParameter.ValueChanged -=
                    new ParameterValueChangedHandler(modbusTCPPortParameter_ValueChanged);
            }
            if (modbusTCPMaxConnectionsParameter != null)
            {
                modbusTCPMaxConnectionsParameter.ValueChanged -=
                    new ParameterValueChangedHandler(modbusTCPMaxConnectionsParameter_ValueChanged);
            }
            if (modbusTCPIdleTimeoutParameter != null)
            {
                modbusTCPIdleTimeoutParameter.ValueChanged -=
                    new ParameterValueChangedHandler(modbusTCPIdleTimeoutParameter_ValueChanged);
            }
            if (modbusTCPStringByteSwapParameter != null)
            {
                modbusTCPStringByteSwapParameter.ValueChanged -=
                    new ParameterValueChangedHandler(modbusTCPStringByteSwapParameter_ValueChanged);
            }
            if (holdingOnlyParamter != null)
            {
                holdingOnlyParamter.ValueChanged -= new ParameterValueChangedHandler(holdingOnlyParamter_ValueChanged);
            }
            if (connectionStatusParameter != null)
            {
                connectionStatusParameter.ValueChanged -= new ParameterValueChangedHandler(connectionStatusParameter_ValueChanged);
            }

            UnInitTable();

            UnSubscribeDependentParams();

            ClearTableViewNodes();

            UnInitPaneTabPageBase();

            return true;
        }

        #region empty IMainFrameActions methods

	    [Description("This object provides all the actual background funtionality of the Setup Tool." +
             "\nIt is analgous to the Model from the MVC pattern.")]
	    [Browsable(false)]
	    [ReadOnly(true)]
        public override void Cut()
        {
            if (!Visible)
                return;
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool." +
            "\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Copy()
        {
            if (!Visible)
                return;

            // When the grid itself has focus, the grid's own clipboard content for the selected
            // cells is used. When an editing control inside the grid has focus, the edited texts
            // of the selected cells are joined by single spaces; for example, "10" and "20" become
            // "10 20".
            if (this.dataGridViewDeviceAddressing.Focused)
            {
                if (this.dataGridViewDeviceAddressing.GetCellCount(DataGridViewElementStates.Selected) > 0)
                {
                    DataObject dataObj = this.dataGridViewDeviceAddressing.GetClipboardContent();
                    if (dataObj != null)
                        Clipboard.SetDataObject(dataObj);
                }
            }
            else if (this.dataGridViewDeviceAddressing.ContainsFocus)
            {
                String data = "";
                DataGridViewSelectedCellCollection cells = this.dataGridViewDeviceAddressing.SelectedCells;
                foreach (DataGridViewCell cell in cells)
                {
                    if (data.Length > 0)
                        data += " ";
                    // A cell whose edited value is not a string adds nothing: the as cast yields
                    // null, and appending null leaves the string unchanged.
                    data += cell.EditedFormattedValue as string;
                }
                // Nothing is placed on the clipboard when no text was gathered.
                if (!string.IsNullOrEmpty(data))
                {
                    Clipboard.SetDataObject(data);
                }
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool." +
                              "\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Paste()
        {
            if (!Visible)
                return;
            Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
        }

        #endregion


        /// <summary>
        /// Sets each bound cell's read-only flag and back colour from its parameter's State
        /// expression. The whole grid is enabled only if at least one cell is editable. For
        /// example, if every State evaluates to false, or every row's parameters are missing, the
        /// grid is disabled and painted in the control colour.
        /// </summary>
        private void setTableState()
        {
            bool enableTable = false;

            for (int row = 0; row < numTableRows; row++)
            {
                // column steps through 1, 2 and 3 in line with the parameter, offset and size. It
                // advances even when a parameter is missing, so the later cells keep their index.
                int column = 1;
                if (this.deviceAddressParameterSets[row].parameter != null)
                {
                     EnumerationParameter enumParam = (EnumerationParameter)this.deviceAddressParameterSets[row].parameter;
                     // A false State makes the cell read-only and grey (SystemColors.Control); a
                     // true State makes it editable with the window colour.
                     bool state = mManager.EvaluateExpression(enumParam.State, enumParam);
                     this.dataGridViewDeviceAddressing.Rows[row].Cells[column].ReadOnly = !state;
                     this.dataGridViewDeviceAddressing.Rows[row].Cells[column].Style.BackColor =
                        state ? SystemColors.Window : SystemColors.Control;
                    enableTable = enableTable || state;
                }
                column++;
                if (this.deviceAddressParameterSets[row].offset != null)
                {
                    IntegerParameter intParam = (IntegerParameter)this.deviceAddressParameterSets[row].offset;
                    bool state = mManager.EvaluateExpression(intParam.State, intParam);
                    this.dataGridViewDeviceAddressing.Rows[row].Cells[column].ReadOnly = !state;
                    this.dataGridViewDeviceAddressing.Rows[row].Cells[column].Style.BackColor =
                       state ? SystemColors.Window : SystemColors.Control;
                    enableTable = enableTable || state;
                }
                column++;
                if (this.deviceAddressParameterSets[row].size != null)
                {
                    IntegerParameter intParam = (IntegerParameter)this.deviceAddressParameterSets[row].size;
                    bool state = mManager.EvaluateExpression(intParam.State, intParam);
                    this.dataGridViewDeviceAddressing.Rows[row].Cells[column].ReadOnly = !state;
                    this.dataGridViewDeviceAddressing.Rows[row].Cells[column].Style.BackColor =
                       state ? SystemColors.Window : SystemColors.Control;
                    enableTable = enableTable || state;
                }
            }

            this.dataGridViewDeviceAddressing.Enabled = enableTable;
            this.dataGridViewDeviceAddressing.DefaultCellStyle.BackColor =
                enableTable ? SystemColors.Window : SystemColors.Control;
        }

        /// <summary>
        /// Re-evaluates the Show and State expressions of each bound parameter to set the
        /// visibility and enabled state of its controls, then refreshes the table cells. It returns
        /// early until Init has stored mManager.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender,
                                                              ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            // Enabled

            if (modbusTCPEnabledParameter != null)
            {
                this.checkBoxModbusTCP.Visible =
                    mManager.EvaluateExpression(modbusTCPEnabledParameter.Show, modbusTCPEnabledParameter);
                this.checkBoxModbusTCP.Enabled =
                    mManager.EvaluateExpression(modbusTCPEnabledParameter.State, modbusTCPEnabledParameter);
                // The information panel is shown exactly when the enable check box is disabled.
                this.panelInfo.Visible = !this.checkBoxModbusTCP.Enabled;
            }
            
            // Port
            if (modbusTCPPortParameter != null)
            {
                this.labelPort.Visible = this.numericUpDownPort.Visible =
                    mManager.EvaluateExpression(modbusTCPPortParameter.Show, modbusTCPPortParameter);
                this.labelPort.Enabled = this.numericUpDownPort.Enabled =
                    mManager.EvaluateExpression(modbusTCPPortParameter.State, modbusTCPPortParameter);
            }
            
            // MaxConnections
            if (modbusTCPMaxConnectionsParameter != null)
            {
                this.labelMaxConnections.Visible = numericUpDownMaxConnections.Visible =
                    mManager.EvaluateExpression(modbusTCPMaxConnectionsParameter.Show,
                                                modbusTCPMaxConnectionsParameter);
                this.labelMaxConnections.Enabled = this.numericUpDownMaxConnections.Enabled =
                    mManager.EvaluateExpression(modbusTCPMaxConnectionsParameter.State,
                                                modbusTCPMaxConnectionsParameter);
            }
            
            // IdleTimeout
            if (modbusTCPIdleTimeoutParameter != null)
            {
                this.labelIdleTimeout.Visible = this.numericUpDownIdleTimeout.Visible =
                    mManager.EvaluateExpression(modbusTCPIdleTimeoutParameter.Show, modbusTCPIdleTimeoutParameter);
                this.labelIdleTimeout.Enabled = this.numericUpDownIdleTimeout.Enabled =
                    mManager.EvaluateExpression(modbusTCPIdleTimeoutParameter.State, modbusTCPIdleTimeoutParameter);
            }
            
            // String byte swapping
            if (modbusTCPStringByteSwapParameter != null)
            {
                // Show and State are evaluated separately, so a visible check box can still be
                // disabled.
                bool show = mManager.EvaluateExpression(modbusTCPStringByteSwapParameter.Show,
                                                        modbusTCPStringByteSwapParameter);
                this.checkBoxStringByteSwap.Visible = show;

                this.checkBoxStringByteSwap.Enabled =
                    mManager.EvaluateExpression(modbusTCPStringByteSwapParameter.State,
                                                modbusTCPStringByteSwapParameter);
            }


            // Modbus/TCP Holding Only Mode
            if (holdingOnlyParamter != null)
            {
                bool show = mManager.EvaluateExpression(holdingOnlyParamter.Show, holdingOnlyParamter);
                this.checkBoxHoldingRegisterOnlyMode.Visible = show;

                bool enabled = mManager.EvaluateExpression(holdingOnlyParamter.State, holdingOnlyParamter);
                this.checkBoxHoldingRegisterOnlyMode.Enabled = enabled;
            }



            // Status
            if (connectionStatusParameter != null)
            {
                // Only the status label's visibility and enabled state change here; its text is
                // updated by connectionStatusParameter_ValueChanged.
                this.labelStatus.Visible = mManager.EvaluateExpression(connectionStatusParameter.Show,
                                                                          connectionStatusParameter);
                this.labelStatus.Enabled = mManager.EvaluateExpression(connectionStatusParameter.State,
                                                                          connectionStatusParameter);
            }

            // Runs last, so the table cell states come from the same evaluation pass as the single
            // controls.
            setTableState();
        }

        #region value changed methods

        /// <summary>
        /// Mirrors the parameter into the check box. The change is treated as needing a reboot only
        /// while the check box is enabled, so a change arriving while it is disabled raises no
        /// flag.
        /// </summary>
        private void modbusTCPEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxModbusTCP.Checked = modbusTCPEnabledParameter.Value;

            if (this.checkBoxModbusTCP.Enabled)
                SetRebootFlags();
        }

        /// <summary>
        /// Mirrors the parameter into the field. NumericUpDown raises ValueChanged only when the
        /// value differs, so when the field already shows this value nothing is written back.
        /// </summary>
        private void modbusTCPPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownPort.Value = (decimal)modbusTCPPortParameter.Value;
        }

        private void modbusTCPMaxConnectionsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownMaxConnections.Value = (decimal)modbusTCPMaxConnectionsParameter.Value;
        }

        private void modbusTCPIdleTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownIdleTimeout.Value = (decimal)modbusTCPIdleTimeoutParameter.Value;
        }

        private void modbusTCPStringByteSwapParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxStringByteSwap.Checked = modbusTCPStringByteSwapParameter.Value;
        }

        /// <summary>
        /// Like the enable parameter, a change here raises the reboot flags only while the check
        /// box is enabled.
        /// </summary>
        private void holdingOnlyParamter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxHoldingRegisterOnlyMode.Checked = this.holdingOnlyParamter.Value;

            if (this.checkBoxHoldingRegisterOnlyMode.Enabled)
                SetRebootFlags();
        }

        private void connectionStatusParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") +
                                    ": " + connectionStatusParameter.ValueString;
        }

        /// <summary>
        /// Switches a row's offset cell between hexadecimal and decimal display according to the
        /// row's address space. The space's item name from Val2Items, not the localized list, is
        /// compared with the listed names, and a match means hexadecimal. When the mode changes,
        /// the current text is parsed in the old base and rewritten in the new one. oldHex is the
        /// base the text is currently written in.
        /// </summary>
        private void setHexState(int row, bool oldHex)
        {
            List<String> hexAddrSpaces = new List<String>(4);
            hexAddrSpaces.Add("X - Input Relay");
            hexAddrSpaces.Add("Y - Output Relay");
            hexAddrSpaces.Add("B - Link Relay");
            hexAddrSpaces.Add("W - Link Register");

            int column = 1;
            String addrSpace = "";
            // With no enumeration, addrSpace stays empty, matches no listed name, and the offset
            // is shown in decimal.
            if (this.deviceAddressParameterSets[row].parameter != null)
            {
                EnumerationParameter enumParam = (EnumerationParameter)this.deviceAddressParameterSets[row].parameter;
                addrSpace = (String)enumParam.Val2Items[enumParam.Value];
            }
            column++;

            if (this.deviceAddressParameterSets[row].offset != null)
            {
                DataGridViewCell cell = this.dataGridViewDeviceAddressing.Rows[row].Cells[column];
                DataGridViewNumericUpDownCell numCell = cell as DataGridViewNumericUpDownCell;
                if (numCell != null)
                {
                    bool hex = hexAddrSpaces.Contains(addrSpace);
                    numCell.Hexadecimal = hex;
                    if (hex != oldHex)
                    {
                        // Hexadecimal text may carry a prefix ending in 'x', which is cut off
                        // because Int32.Parse with HexNumber accepts only hex digits. For example,
                        // "0x1F" becomes "1F", is parsed as 31, and is written as "31" when
                        // switching to decimal. An 'x' in the last position is left in place.
                        String value = (String)cell.Value;
                        int i;
                        if (oldHex)
                        {
                            i = value.IndexOf('x');
                            if (i >= 0 && i < value.Length - 1)
                                value = value.Substring(i + 1);
                        }

                        int intVal = Int32.Parse(value,
                            oldHex ? System.Globalization.NumberStyles.HexNumber : System.Globalization.NumberStyles.Integer);
                        // For example, 255 read as decimal is written as "FF" when switching to
                        // hexadecimal.
                        numCell.Value = intVal.ToString(hex ? "X" : "D");
                    }
                }
            }
        }
        /// <summary>
        /// Finds the row whose address-space parameter raised the event, shows the new localized
        /// item in its combo cell, and re-evaluates the offset cell's base. oldHex is read from the
        /// offset cell before setHexState changes it, because that is the base the offset text is
        /// currently in.
        /// </summary>
        private void deviceAddressParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int column = 1;
             for (int row = 0; row < numTableRows; row++)
            {
               EnumerationParameter enumParam = this.deviceAddressParameterSets[row].parameter;
               if (sender == enumParam)
               {
                    DataGridViewCell cell = this.dataGridViewDeviceAddressing.Rows[row].Cells[column + 1];
                    DataGridViewNumericUpDownCell numCell = cell as DataGridViewNumericUpDownCell;
                    bool oldHex = numCell != null ? numCell.Hexadecimal : false;

                    this.dataGridViewDeviceAddressing.Rows[row].Cells[column].Value =
                        enumParam.Val2ItemLocalized[enumParam.Value];
                    // If an editor is open on this row and it is a combo box, its selection is set
                    // to the new item as well. An editor in the offset or quantity column is not a
                    // ComboBox, so the as test skips it.
                    if (this.dataGridViewDeviceAddressing.IsCurrentCellInEditMode &&
                         this.dataGridViewDeviceAddressing.CurrentCell.RowIndex == row)
                    {
                        ComboBox combo = this.dataGridViewDeviceAddressing.EditingControl as ComboBox;
                        if (combo != null)
                            combo.SelectedItem = this.dataGridViewDeviceAddressing.Rows[row].Cells[column].Value;
                    }

                    setHexState(row, oldHex);

                    break;
                }
            }
        }
        /// <summary>
        /// Finds the row whose offset parameter changed and writes the value into the offset cell
        /// in that cell's current base. A row holding a read-only text cell in this column is left
        /// unchanged.
        /// </summary>
        private void deviceAddressOffset_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int column = 2;
            for (int row = 0; row < numTableRows; row++)
            {
                IntegerParameter offsetParam = this.deviceAddressParameterSets[row].offset;
                if (sender == offsetParam)
                {
                    DataGridViewCell cell = this.dataGridViewDeviceAddressing.Rows[row].Cells[column];
                    DataGridViewNumericUpDownCell numCell = cell as DataGridViewNumericUpDownCell;
                    if (numCell == null)
                        break;
                    this.dataGridViewDeviceAddressing.Rows[row].Cells[column].Value =
                        offsetParam.Value.ToString(
                        numCell.Hexadecimal ? "X" : "D");

                    break;
                }
            }
        }
        /// <summary>
        /// Same as the offset handler, but for column 3. Its base is whatever InitTable gave the
        /// cell, since setHexState never changes it.
        /// </summary>
        private void deviceAddressSize_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int column = 3;
            for (int row = 0; row < numTableRows; row++)
            {
                IntegerParameter sizeParam = this.deviceAddressParameterSets[row].size;
                if (sender == sizeParam)
                {
                    DataGridViewCell cell = this.dataGridViewDeviceAddressing.Rows[row].Cells[column];
                    DataGridViewNumericUpDownCell numCell = cell as DataGridViewNumericUpDownCell;
                    if (numCell == null)
                        break;
                    this.dataGridViewDeviceAddressing.Rows[row].Cells[column].Value =
                        sizeParam.Value.ToString(
                        numCell.Hexadecimal ? "X" : "D");
                    break;
                }
            }
        }

        #endregion

        #endregion

        #region empty IMainFrameActions methods

        /// <summary>
        /// Resets only this pane's flag; the manager's ParameterChangesRebootRequired is left as it
        /// is.
        /// </summary>
        public void ClearLocalRebootFlag()
        {
            this.AnyParameterChanges = false;
        }

        /// <summary>
        /// The chained assignment sets the manager's reboot-required flag and then this pane's
        /// flag, both to true.
        /// </summary>
        private void SetRebootFlags()
        {
            this.AnyParameterChanges = mManager.ParameterChangesRebootRequired = true;
        }

        #endregion


        /// <summary>
        /// User edits flow from the controls into the parameters here. The parameter's ValueChanged
        /// handler then copies the value back, which changes nothing because it already matches.
        /// </summary>
        private void checkBoxModbusTCP_CheckedChanged(object sender, EventArgs e)
        {
            this.modbusTCPEnabledParameter.Value = checkBoxModbusTCP.Checked;
        }

        private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 rounds the decimal to the nearest integer, with ties going to the
            // even value. The field's Increment comes from the parameter's Step.
            this.modbusTCPPortParameter.Value = Convert.ToInt32( this.numericUpDownPort.Value );
        }

        private void numericUpDownMaxConnections_ValueChanged(object sender, EventArgs e)
        {
            this.modbusTCPMaxConnectionsParameter.Value = Convert.ToInt32( this.numericUpDownMaxConnections.Value );
        }

        private void numericUpDownIdleTimeout_ValueChanged(object sender, EventArgs e)
        {
            this.modbusTCPIdleTimeoutParameter.Value = Convert.ToInt32( this.numericUpDownIdleTimeout.Value );
        }

        private void checkBoxStringByteSwap_CheckedChanged(object sender, EventArgs e)
        {
            this.modbusTCPStringByteSwapParameter.Value = this.checkBoxStringByteSwap.Checked;
        }
        private void checkBoxHoldingRegisterOnlyMode_CheckedChanged(object sender, EventArgs e)
        {
            this.holdingOnlyParamter.Value = this.checkBoxHoldingRegisterOnlyMode.Checked;
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog; the exception
        /// is passed to Debug.print instead.
        /// </summary>
        private void dataGridViewDeviceAddressing_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Debug.print(this, 3, e.Exception);
        }

        /// <summary>
        /// The grid reuses its editing controls across cells, so each handler is removed before it
        /// is added; this keeps the same control from being subscribed twice. The case numbers are
        /// grid columns: 1 attaches the address-space handler, and 2 and 3 attach the shared
        /// offset/quantity handler.
        /// </summary>
        private void dataGridViewDeviceAddressing_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            int column = this.dataGridViewDeviceAddressing.CurrentCell.ColumnIndex;
            switch (column)
            {
                default:
                    break;
                case 1:
                    if (e.Control is ComboBox)
                    {
                        ComboBox combo = (ComboBox)e.Control as ComboBox;
                        combo.SelectedIndexChanged -=
                            new EventHandler(this.comboBoxDeviceAddressParameter_SelectedIndexChanged);
                        combo.SelectedIndexChanged +=
                            new EventHandler(this.comboBoxDeviceAddressParameter_SelectedIndexChanged);
                    }
                    break;
                case 2:
                    if (e.Control is NumericUpDown)
                    {
                        NumericUpDown num = (NumericUpDown)e.Control as NumericUpDown;
                        num.ValueChanged -= new EventHandler(this.numericUpDownDeviceAddressOffsetSize_ValueChanged);
                        num.ValueChanged += new EventHandler(this.numericUpDownDeviceAddressOffsetSize_ValueChanged);
                    }
                    break;
                case 3:
                    if (e.Control is NumericUpDown)
                    {
                        NumericUpDown num = (NumericUpDown)e.Control as NumericUpDown;
                        num.ValueChanged -= new EventHandler(this.numericUpDownDeviceAddressOffsetSize_ValueChanged);
                        num.ValueChanged += new EventHandler(this.numericUpDownDeviceAddressOffsetSize_ValueChanged);
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps the selected localized item back to its enumeration value and stores it in the
        /// current row's parameter. That parameter's ValueChanged event then updates the cell and
        /// the offset's base through deviceAddressParameter_ValueChanged.
        /// </summary>
        private void comboBoxDeviceAddressParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row comes from the grid's current cell, which is the cell whose editor raised
            // this event.
            int row = this.dataGridViewDeviceAddressing.CurrentCell.RowIndex;
            EnumerationParameter enumParam = this.deviceAddressParameterSets[row].parameter;

            ComboBox combo = (ComboBox)sender;
            enumParam.Value = (int)enumParam.ItemLocalizedToVal[combo.SelectedItem];
        }

        /// <summary>
        /// Picks the offset parameter for column 2 and the size parameter otherwise. The handler is
        /// attached only to editors in columns 2 and 3, so "otherwise" means the quantity column.
        /// The value is rounded to an int by Convert.ToInt32.
        /// </summary>
        private void numericUpDownDeviceAddressOffsetSize_ValueChanged(object sender, EventArgs e)
        {
            int row = this.dataGridViewDeviceAddressing.CurrentCell.RowIndex;
            int column = this.dataGridViewDeviceAddressing.CurrentCell.ColumnIndex;
            IntegerParameter intParam =
                column == 2 ? this.deviceAddressParameterSets[row].offset : this.deviceAddressParameterSets[row].size;

            NumericUpDown num = (NumericUpDown)sender;
            intParam.Value = Convert.ToInt32(num.Value);
        }
    }
}
