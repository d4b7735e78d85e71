using System.Drawing;
using System.Windows.Forms;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class TuningPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Initialize Components & related functions
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TuningPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.splitContainerBestThreeBottom = new System.Windows.Forms.SplitContainer();
            this.splitContainerParamLeftImageRight = new System.Windows.Forms.SplitContainer();
            this.groupBoxTuneParams = new System.Windows.Forms.GroupBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.buttonShowColors = new System.Windows.Forms.Button();
            this.labelStatusInfo = new System.Windows.Forms.Label();
            this.buttonTune = new System.Windows.Forms.Button();
            this.comboBoxMaxExposure = new System.Windows.Forms.ComboBox();
            this.checkBoxOptimizeFocus = new System.Windows.Forms.CheckBox();
            this.checkBoxTuneLightBanks = new System.Windows.Forms.CheckBox();
            this.checkBoxTrainCode = new System.Windows.Forms.CheckBox();
            this.lightControl = new global::Cognex.GalnoRia.DataMan.UIBase.Controls.LightControl();
            this.textBoxMaxExposure = new System.Windows.Forms.TextBox();
            this.labelMaxExposure = new System.Windows.Forms.Label();
            this.splitContainerImageTopChartBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.buttonTrigger = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxLiveDisplay = new System.Windows.Forms.CheckBox();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.viewer = new global::Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
            this.panelChart = new System.Windows.Forms.Panel();
            this.pictureBoxChart = new System.Windows.Forms.PictureBox();
            this.panelBestThree = new System.Windows.Forms.Panel();
            this.groupBoxBestThree = new System.Windows.Forms.GroupBox();
            this.dataGridViewBestThree = new System.Windows.Forms.DataGridView();
            this.colResultNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewImageColumn();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colLight = new System.Windows.Forms.DataGridViewImageColumn();
            this.colExposure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFocus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDecodeTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timerLearnTrigger = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.allOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.northsouthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eastwestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBack.SuspendLayout();
            this.splitContainerBestThreeBottom.Panel1.SuspendLayout();
            this.splitContainerBestThreeBottom.Panel2.SuspendLayout();
            this.splitContainerBestThreeBottom.SuspendLayout();
            this.splitContainerParamLeftImageRight.Panel1.SuspendLayout();
            this.splitContainerParamLeftImageRight.Panel2.SuspendLayout();
            this.splitContainerParamLeftImageRight.SuspendLayout();
            this.groupBoxTuneParams.SuspendLayout();
            this.splitContainerImageTopChartBottom.Panel1.SuspendLayout();
            this.splitContainerImageTopChartBottom.Panel2.SuspendLayout();
            this.splitContainerImageTopChartBottom.SuspendLayout();
            this.groupBoxImage.SuspendLayout();
            this.panelViewer.SuspendLayout();
            this.panelChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChart)).BeginInit();
            this.panelBestThree.SuspendLayout();
            this.groupBoxBestThree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBestThree)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.splitContainerBestThreeBottom);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(15, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(715, 614);
            this.panelBack.TabIndex = 2;
            // 
            // splitContainerBestThreeBottom
            // 
            this.splitContainerBestThreeBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBestThreeBottom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerBestThreeBottom.IsSplitterFixed = true;
            this.splitContainerBestThreeBottom.Location = new System.Drawing.Point(0, 0);
            this.splitContainerBestThreeBottom.Name = "splitContainerBestThreeBottom";
            this.splitContainerBestThreeBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerBestThreeBottom.Panel1.Controls.Add(this.splitContainerParamLeftImageRight);
            this.splitContainerBestThreeBottom.Panel2.Controls.Add(this.panelBestThree);
            this.splitContainerBestThreeBottom.Size = new System.Drawing.Size(715, 614);
            this.splitContainerBestThreeBottom.SplitterDistance = 450;
            this.splitContainerBestThreeBottom.TabIndex = 0;
            this.splitContainerBestThreeBottom.Layout += new System.Windows.Forms.LayoutEventHandler(this.splitContainerBestThreeBottom_Layout);
            // 
            // splitContainerParamLeftImageRight
            // 
            this.splitContainerParamLeftImageRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerParamLeftImageRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerParamLeftImageRight.IsSplitterFixed = true;
            this.splitContainerParamLeftImageRight.Location = new System.Drawing.Point(0, 0);
            this.splitContainerParamLeftImageRight.Name = "splitContainerParamLeftImageRight";
            // 
            // splitContainerParamLeftImageRight.Panel1
            // 
            this.splitContainerParamLeftImageRight.Panel1.Controls.Add(this.groupBoxTuneParams);
            // 
            // splitContainerParamLeftImageRight.Panel2
            // 
            this.splitContainerParamLeftImageRight.Panel2.Controls.Add(this.splitContainerImageTopChartBottom);
            this.splitContainerParamLeftImageRight.Size = new System.Drawing.Size(715, 450);
            this.splitContainerParamLeftImageRight.SplitterDistance = 228;
            this.splitContainerParamLeftImageRight.TabIndex = 0;
            // 
            // groupBoxTuneParams
            // 
            this.groupBoxTuneParams.Controls.Add(this.labelColor);
            this.groupBoxTuneParams.Controls.Add(this.buttonShowColors);
            this.groupBoxTuneParams.Controls.Add(this.labelStatusInfo);
            this.groupBoxTuneParams.Controls.Add(this.buttonTune);
            this.groupBoxTuneParams.Controls.Add(this.comboBoxMaxExposure);
            this.groupBoxTuneParams.Controls.Add(this.checkBoxOptimizeFocus);
            this.groupBoxTuneParams.Controls.Add(this.checkBoxTuneLightBanks);
            this.groupBoxTuneParams.Controls.Add(this.checkBoxTrainCode);
            this.groupBoxTuneParams.Controls.Add(this.lightControl);
            this.groupBoxTuneParams.Controls.Add(this.textBoxMaxExposure);
            this.groupBoxTuneParams.Controls.Add(this.labelMaxExposure);
            this.groupBoxTuneParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTuneParams.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTuneParams.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTuneParams.Name = "groupBoxTuneParams";
            this.groupBoxTuneParams.Size = new System.Drawing.Size(228, 450);
            this.groupBoxTuneParams.TabIndex = 1;
            this.groupBoxTuneParams.TabStop = false;
            this.groupBoxTuneParams.Text = "tune";
            // 
            // labelColor
            // 
            this.labelColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelColor.Location = new System.Drawing.Point(65, 404);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(96, 13);
            this.labelColor.TabIndex = 1;
            this.labelColor.Text = "color";
            this.labelColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelColor.Visible = false;
            // 
            // buttonShowColors
            // 
            this.buttonShowColors.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonShowColors.Location = new System.Drawing.Point(68, 211);
            this.buttonShowColors.Name = "buttonShowColors";
            this.buttonShowColors.Size = new System.Drawing.Size(93, 23);
            this.buttonShowColors.TabIndex = 3;
            this.buttonShowColors.Text = "Show Colors";
            this.buttonShowColors.UseVisualStyleBackColor = true;
            this.buttonShowColors.Visible = false;
            this.buttonShowColors.Click += new System.EventHandler(this.buttonShowColors_Click);
            // 
            // labelStatusInfo
            // 
            this.labelStatusInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelStatusInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatusInfo.Location = new System.Drawing.Point(6, 182);
            this.labelStatusInfo.Name = "labelStatusInfo";
            this.labelStatusInfo.Size = new System.Drawing.Size(216, 17);
            this.labelStatusInfo.TabIndex = 5;
            this.labelStatusInfo.Text = "status";
            this.labelStatusInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonTune
            // 
            this.buttonTune.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonTune.Location = new System.Drawing.Point(38, 143);
            this.buttonTune.Name = "buttonTune";
            this.buttonTune.Size = new System.Drawing.Size(152, 24);
            this.buttonTune.TabIndex = 20;
            this.buttonTune.Text = "tune";
            this.buttonTune.UseVisualStyleBackColor = true;
            this.buttonTune.Click += new System.EventHandler(this.buttonTune_Click);
            // 
            // comboBoxMaxExposure
            // 
            this.comboBoxMaxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxExposure.Location = new System.Drawing.Point(107, 89);
            this.comboBoxMaxExposure.Name = "comboBoxMaxExposure";
            this.comboBoxMaxExposure.Size = new System.Drawing.Size(101, 21);
            this.comboBoxMaxExposure.TabIndex = 7;
            this.comboBoxMaxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxExposure_SelectedIndexChanged);
            // 
            // checkBoxOptimizeFocus
            // 
            this.checkBoxOptimizeFocus.AutoSize = true;
            this.checkBoxOptimizeFocus.Location = new System.Drawing.Point(18, 65);
            this.checkBoxOptimizeFocus.Name = "checkBoxOptimizeFocus";
            this.checkBoxOptimizeFocus.Size = new System.Drawing.Size(93, 17);
            this.checkBoxOptimizeFocus.TabIndex = 5;
            this.checkBoxOptimizeFocus.Text = "optimize focus";
            this.checkBoxOptimizeFocus.UseVisualStyleBackColor = true;
            this.checkBoxOptimizeFocus.CheckedChanged += new System.EventHandler(this.checkBoxOptimizeFocus_CheckedChanged);
            // 
            // checkBoxTuneLightBanks
            // 
            this.checkBoxTuneLightBanks.AutoSize = true;
            this.checkBoxTuneLightBanks.Location = new System.Drawing.Point(18, 42);
            this.checkBoxTuneLightBanks.Name = "checkBoxTuneLightBanks";
            this.checkBoxTuneLightBanks.Size = new System.Drawing.Size(101, 17);
            this.checkBoxTuneLightBanks.TabIndex = 4;
            this.checkBoxTuneLightBanks.Text = "tune light banks";
            this.checkBoxTuneLightBanks.UseVisualStyleBackColor = true;
            this.checkBoxTuneLightBanks.CheckedChanged += new System.EventHandler(this.checkBoxTuneLightBanks_CheckedChanged);
            // 
            // checkBoxTrainCode
            // 
            this.checkBoxTrainCode.AutoSize = true;
            this.checkBoxTrainCode.Location = new System.Drawing.Point(18, 19);
            this.checkBoxTrainCode.Name = "checkBoxTrainCode";
            this.checkBoxTrainCode.Size = new System.Drawing.Size(73, 17);
            this.checkBoxTrainCode.TabIndex = 3;
            this.checkBoxTrainCode.Text = "train code";
            this.checkBoxTrainCode.UseVisualStyleBackColor = true;
            this.checkBoxTrainCode.CheckedChanged += new System.EventHandler(this.checkBoxTrainCode_CheckedChanged);
            // 
            // lightControl
            // 
            this.lightControl.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lightControl.Location = new System.Drawing.Point(50, 303);
            this.lightControl.MaximumSize = new System.Drawing.Size(128, 98);
            this.lightControl.MinimumSize = new System.Drawing.Size(128, 98);
            this.lightControl.Name = "concentric8IlluminationButtons";
            this.lightControl.Size = new System.Drawing.Size(128, 98);
            this.lightControl.TabIndex = 2;
            this.lightControl.LightStatesChanged += new global::System.EventHandler<Cognex.GalnoRia.DataMan.UIBase.Controls.LightControl.LightStatesChangedEventArgs>(this.lightControl_LightStatesChanged);
            // 
            // textBoxMaxExposure
            // 
            this.textBoxMaxExposure.Location = new System.Drawing.Point(107, 90);
            this.textBoxMaxExposure.Name = "textBoxMaxExposure";
            this.textBoxMaxExposure.Size = new System.Drawing.Size(101, 20);
            this.textBoxMaxExposure.TabIndex = 19;
            this.textBoxMaxExposure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMaxExposure_KeyDown);
            this.textBoxMaxExposure.Leave += new System.EventHandler(this.textBoxMaxExposure_Leave);
            // 
            // labelMaxExposure
            // 
            this.labelMaxExposure.Location = new System.Drawing.Point(16, 85);
            this.labelMaxExposure.Name = "labelMaxExposure";
            this.labelMaxExposure.Size = new System.Drawing.Size(95, 29);
            this.labelMaxExposure.TabIndex = 6;
            this.labelMaxExposure.Text = "Maximum exposure (us)";
            this.labelMaxExposure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainerImageTopChartBottom
            // 
            this.splitContainerImageTopChartBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerImageTopChartBottom.IsSplitterFixed = true;
            this.splitContainerImageTopChartBottom.Location = new System.Drawing.Point(0, 0);
            this.splitContainerImageTopChartBottom.Name = "splitContainerImageTopChartBottom";
            this.splitContainerImageTopChartBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerImageTopChartBottom.Panel1
            // 
            this.splitContainerImageTopChartBottom.Panel1.Controls.Add(this.groupBoxImage);
            // 
            // splitContainerImageTopChartBottom.Panel2
            // 
            this.splitContainerImageTopChartBottom.Panel2.Controls.Add(this.panelChart);
            this.splitContainerImageTopChartBottom.Size = new System.Drawing.Size(483, 450);
            this.splitContainerImageTopChartBottom.SplitterDistance = 237;
            this.splitContainerImageTopChartBottom.TabIndex = 0;
            this.splitContainerImageTopChartBottom.Layout += new System.Windows.Forms.LayoutEventHandler(this.splitContainerImageTopChartBottom_Layout);
            // 
            // groupBoxImage
            // 
            this.groupBoxImage.Controls.Add(this.buttonTrigger);
            this.groupBoxImage.Controls.Add(this.checkBoxLiveDisplay);
            this.groupBoxImage.Controls.Add(this.panelViewer);
            this.groupBoxImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxImage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxImage.Location = new System.Drawing.Point(0, 0);
            this.groupBoxImage.Name = "groupBoxImage";
            this.groupBoxImage.Padding = new System.Windows.Forms.Padding(3, 3, 3, 30);
            this.groupBoxImage.Size = new System.Drawing.Size(483, 237);
            this.groupBoxImage.TabIndex = 1;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "image display";
            // 
            // buttonTrigger
            // 
            this.buttonTrigger.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonTrigger.AutoSize = true;
            this.buttonTrigger.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTrigger.ImageList = this.imageListButtons;
            this.buttonTrigger.Location = new System.Drawing.Point(95, 209);
            this.buttonTrigger.Name = "buttonTrigger";
            this.buttonTrigger.Size = new System.Drawing.Size(119, 26);
            this.buttonTrigger.TabIndex = 2;
            this.buttonTrigger.Text = "trigger";
            this.buttonTrigger.UseVisualStyleBackColor = true;
            this.buttonTrigger.MouseLeave += new System.EventHandler(this.buttonTrigger_MouseLeave);
            this.buttonTrigger.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonTrigger_MouseDown);
            this.buttonTrigger.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonTrigger_MouseUp);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListButtons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // checkBoxLiveDisplay
            // 
            this.checkBoxLiveDisplay.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxLiveDisplay.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxLiveDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxLiveDisplay.ImageList = this.imageListButtons;
            this.checkBoxLiveDisplay.Location = new System.Drawing.Point(289, 209);
            this.checkBoxLiveDisplay.Name = "checkBoxLiveDisplay";
            this.checkBoxLiveDisplay.Size = new System.Drawing.Size(119, 26);
            this.checkBoxLiveDisplay.TabIndex = 1;
            this.checkBoxLiveDisplay.Text = "Live Display En";
            this.checkBoxLiveDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLiveDisplay.UseVisualStyleBackColor = true;
            this.checkBoxLiveDisplay.CheckedChanged += new System.EventHandler(this.checkBoxLiveDisplay_CheckedChanged);
            // 
            // panelViewer
            // 
            this.panelViewer.Controls.Add(this.viewer);
            this.panelViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelViewer.Location = new System.Drawing.Point(3, 16);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(477, 191);
            this.panelViewer.TabIndex = 0;
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.ImageSizeMode = global::Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.Zoom;
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(477, 191);
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;
            this.viewer.TabIndex = 0;
            this.viewer.TabStop = false;
            // 
            // panelChart
            // 
            this.panelChart.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelChart.Controls.Add(this.pictureBoxChart);
            this.panelChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChart.Location = new System.Drawing.Point(0, 0);
            this.panelChart.Name = "panelChart";
            this.panelChart.Size = new System.Drawing.Size(483, 209);
            this.panelChart.TabIndex = 0;
            this.panelChart.Resize += new System.EventHandler(this.panelChart_Resize);
            // 
            // pictureBoxChart
            // 
            this.pictureBoxChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxChart.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxChart.Name = "pictureBoxChart";
            this.pictureBoxChart.Size = new System.Drawing.Size(483, 209);
            this.pictureBoxChart.TabIndex = 0;
            this.pictureBoxChart.TabStop = false;
            // 
            // panelBestThree
            // 
            this.panelBestThree.Controls.Add(this.groupBoxBestThree);
            this.panelBestThree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBestThree.Location = new System.Drawing.Point(0, 0);
            this.panelBestThree.Name = "panelBestThree";
            this.panelBestThree.Size = new System.Drawing.Size(715, 160);
            this.panelBestThree.TabIndex = 0;
            // 
            // groupBoxBestThree
            // 
            this.groupBoxBestThree.Controls.Add(this.dataGridViewBestThree);
            this.groupBoxBestThree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBestThree.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBestThree.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBestThree.Name = "groupBoxBestThree";
            this.groupBoxBestThree.Size = new System.Drawing.Size(715, 160);
            this.groupBoxBestThree.TabIndex = 2;
            this.groupBoxBestThree.TabStop = false;
            this.groupBoxBestThree.Text = "best results";
            // 
            // dataGridViewBestThree
            // 
            this.dataGridViewBestThree.AllowUserToAddRows = false;
            this.dataGridViewBestThree.AllowUserToDeleteRows = false;
            this.dataGridViewBestThree.AllowUserToResizeRows = false;
            this.dataGridViewBestThree.ColumnHeadersHeight = 46;
            this.dataGridViewBestThree.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewBestThree.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colResultNumber,
            this.colResult,
            this.colImage,
            this.colLight,
            this.colExposure,
            this.colGain,
            this.colFocus,
            this.colDecodeTime,
            this.colStatus});
            this.dataGridViewBestThree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBestThree.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewBestThree.MultiSelect = false;
            this.dataGridViewBestThree.Name = "dataGridViewBestThree";
            this.dataGridViewBestThree.ReadOnly = true;
            this.dataGridViewBestThree.RowHeadersVisible = false;
            this.dataGridViewBestThree.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBestThree.Size = new System.Drawing.Size(709, 141);
            this.dataGridViewBestThree.TabIndex = 0;
            this.dataGridViewBestThree.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBestThree_CellClick);
            this.dataGridViewBestThree.Resize += new System.EventHandler(this.dataGridViewBestThree_Resize);
            // 
            // colResultNumber
            // 
            this.colResultNumber.HeaderText = "";
            this.colResultNumber.MinimumWidth = 15;
            this.colResultNumber.Name = "colResultNumber";
            this.colResultNumber.ReadOnly = true;
            this.colResultNumber.Width = 19;
            // 
            // colResult
            // 
            this.colResult.HeaderText = "result";
            this.colResult.Name = "colResult";
            this.colResult.ReadOnly = true;
            this.colResult.Width = 38;
            // 
            // colImage
            // 
            this.colImage.HeaderText = "image";
            this.colImage.MinimumWidth = 42;
            this.colImage.Name = "colImage";
            this.colImage.ReadOnly = true;
            this.colImage.Width = 45;
            // 
            // colLight
            // 
            this.colLight.HeaderText = "light";
            this.colLight.Name = "colLight";
            this.colLight.ReadOnly = true;
            this.colLight.Width = 32;
            // 
            // colExposure
            // 
            this.colExposure.HeaderText = "exposure (us)";
            this.colExposure.Name = "colExposure";
            this.colExposure.ReadOnly = true;
            this.colExposure.Width = 60;
            // 
            // colGain
            // 
            this.colGain.HeaderText = "gain";
            this.colGain.Name = "colGain";
            this.colGain.ReadOnly = true;
            this.colGain.Width = 38;
            // 
            // colFocus
            // 
            this.colFocus.HeaderText = "focus";
            this.colFocus.Name = "colFocus";
            this.colFocus.ReadOnly = true;
            this.colFocus.Width = 38;
            // 
            // colDecodeTime
            // 
            this.colDecodeTime.HeaderText = "decode time";
            this.colDecodeTime.Name = "colDecodeTime";
            this.colDecodeTime.ReadOnly = true;
            this.colDecodeTime.Width = 76;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colStatus.HeaderText = "status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // timerLearnTrigger
            // 
            this.timerLearnTrigger.Interval = 3000;
            this.timerLearnTrigger.Tick += new System.EventHandler(this.timerLearnTrigger_Tick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allOnToolStripMenuItem,
            this.allOffToolStripMenuItem,
            this.northsouthToolStripMenuItem,
            this.eastwestToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.ShowImageMargin = false;
            this.contextMenuStrip.Size = new System.Drawing.Size(114, 92);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // allOnToolStripMenuItem
            // 
            this.allOnToolStripMenuItem.Name = "allOnToolStripMenuItem";
            this.allOnToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.allOnToolStripMenuItem.Text = "all on";
            this.allOnToolStripMenuItem.Click += new System.EventHandler(this.allOnToolStripMenuItem_Click);
            // 
            // allOffToolStripMenuItem
            // 
            this.allOffToolStripMenuItem.Name = "allOffToolStripMenuItem";
            this.allOffToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.allOffToolStripMenuItem.Text = "all off";
            this.allOffToolStripMenuItem.Click += new System.EventHandler(this.allOffToolStripMenuItem_Click);
            // 
            // northsouthToolStripMenuItem
            // 
            this.northsouthToolStripMenuItem.Name = "northsouthToolStripMenuItem";
            this.northsouthToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.northsouthToolStripMenuItem.Text = "north-south";
            this.northsouthToolStripMenuItem.Click += new System.EventHandler(this.northsouthToolStripMenuItem_Click);
            // 
            // eastwestToolStripMenuItem
            // 
            this.eastwestToolStripMenuItem.Name = "eastwestToolStripMenuItem";
            this.eastwestToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.eastwestToolStripMenuItem.Text = "east-west";
            this.eastwestToolStripMenuItem.Click += new System.EventHandler(this.eastwestToolStripMenuItem_Click);
            // 
            // TuningPane
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "TuningPane";
            this.Padding = new System.Windows.Forms.Padding(15, 0, 15, 20);
            this.Size = new System.Drawing.Size(745, 666);
            this.VisibleChanged += new System.EventHandler(this.TuningPane_VisibleChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TuningPane_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TuningPane_KeyDown);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.splitContainerBestThreeBottom.Panel1.ResumeLayout(false);
            this.splitContainerBestThreeBottom.Panel2.ResumeLayout(false);
            this.splitContainerBestThreeBottom.ResumeLayout(false);
            this.splitContainerParamLeftImageRight.Panel1.ResumeLayout(false);
            this.splitContainerParamLeftImageRight.Panel2.ResumeLayout(false);
            this.splitContainerParamLeftImageRight.ResumeLayout(false);
            this.groupBoxTuneParams.ResumeLayout(false);
            this.groupBoxTuneParams.PerformLayout();
            this.splitContainerImageTopChartBottom.Panel1.ResumeLayout(false);
            this.splitContainerImageTopChartBottom.Panel2.ResumeLayout(false);
            this.splitContainerImageTopChartBottom.ResumeLayout(false);
            this.groupBoxImage.ResumeLayout(false);
            this.groupBoxImage.PerformLayout();
            this.panelViewer.ResumeLayout(false);
            this.panelChart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChart)).EndInit();
            this.panelBestThree.ResumeLayout(false);
            this.groupBoxBestThree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBestThree)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        // infrastructure

        #region Member Variables

        private Cognex.GalnoRia.DataMan.UIBase.Controls.LightControl lightControl;
        private SplitContainer splitContainerBestThreeBottom;
        private SplitContainer splitContainerParamLeftImageRight;
        private SplitContainer splitContainerImageTopChartBottom;
        private GroupBox groupBoxTuneParams;
        private GroupBox groupBoxImage;
        private CheckBox checkBoxLiveDisplay;
        private Panel panelViewer;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer viewer;
        private Panel panelChart;
        private Button buttonTrigger;
        private ImageList imageListButtons;
        private CheckBox checkBoxOptimizeFocus;
        private CheckBox checkBoxTuneLightBanks;
        private CheckBox checkBoxTrainCode;
        private ComboBox comboBoxMaxExposure;
        private Label labelMaxExposure;
        private Button buttonTune;
        private TextBox textBoxMaxExposure;
        private Panel panelBestThree;
        private DataGridView dataGridViewBestThree;
        private GroupBox groupBoxBestThree;
        private Timer timerLearnTrigger;
        private PictureBox pictureBoxChart;
        private DataGridViewTextBoxColumn colResultNumber;
        private DataGridViewImageColumn colResult;
        private DataGridViewImageColumn colImage;
        private DataGridViewImageColumn colLight;
        private DataGridViewTextBoxColumn colExposure;
        private DataGridViewTextBoxColumn colGain;
        private DataGridViewTextBoxColumn colFocus;
        private DataGridViewTextBoxColumn colDecodeTime;
        private DataGridViewTextBoxColumn colStatus;
        private Label labelStatusInfo;
        private Button buttonShowColors;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem allOnToolStripMenuItem;
        private ToolStripMenuItem allOffToolStripMenuItem;
        private ToolStripMenuItem northsouthToolStripMenuItem;
        private ToolStripMenuItem eastwestToolStripMenuItem;
        private Label labelColor;
        private Panel panelBack;
        #endregion
    }
}
