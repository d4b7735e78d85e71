/*
 * Implements a quick-setup pane that ties device parameters, fetched by path from a ManagerBase,
 * to sliders, text boxes, a combo box and buttons, and shows snapshots, live frames and read
 * results in an image viewer. Assigning a Manager that has a SetupContainer runs Init, which looks
 * up each parameter, shows or hides its controls, loads ranges and values and subscribes
 * ValueChanged handlers; assigning null runs UnInit, which removes the same handlers. Device-side
 * changes reach the controls through those handlers. User edits either write parameter values
 * directly or, for the exposure and focus sliders, go through a timer-paced loop of update workers
 * and forced live-stream frames that detaches the handlers while a drag lasts. Every image source
 * funnels into DisplaySnapshot, which caches the latest snapshot so it can be shown once the pane
 * becomes visible.
 */
using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  public class QuickSetupPane : Cognex.GalnoRia.DataMan.UI.Panes.PaneBase, Cognex.GalnoRia.DataMan.UIBase.ISnapshotViewer
  {
    /// <summary>
    /// Owns the designer-created image list, context menu, tooltips and timers, so Dispose releases
    /// them together; timerLiveDisplayOffEvent is created later and is not part of it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelTuneParams;
    private System.Windows.Forms.GroupBox groupBoxImage;
    private System.Windows.Forms.Button buttonTrigger;
    private System.Windows.Forms.CheckBox checkBoxLiveDisplay;
    private System.Windows.Forms.Panel panelViewer;
    private Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer viewer;
    private System.Windows.Forms.Panel panelExpFocus;
    private System.Windows.Forms.Panel panelResultHistory;
    private System.Windows.Forms.Label labelExposure;
    private System.Windows.Forms.TrackBar trackBarExposure;
    private Cognex.GalnoRia.DataMan.UIBase.Controls.CogRangeBar cogRangeBarFocusRange;
    private System.Windows.Forms.Label labelFocusValue;
    private System.Windows.Forms.Panel panelImagerSettings;
    private System.Windows.Forms.GroupBox groupBoxImagerSettings;
    private System.Windows.Forms.Button buttonXPOptBrightness;
    private System.Windows.Forms.Button buttonXPLearnCode;
    private Button buttonTune;
    private Button buttonXPOptimizeFocus;
    private Button buttonTunePane;
    private Button buttonImagerPane;
    private Button buttonFocusPane;
    private Button buttonSymbologyPane;
    /// <summary>
    /// Empty at design time; the constructor appends three icons, and every ImageIndex the buttons
    /// use (0, 1 or 2) depends on that add order.
    /// </summary>
    private ImageList imageListButtons;
    private Button buttonTriggerSettings;
    private ReadResultHistory readResultHistory;
    private ToolTip toolTipButtons;
    /// <summary>
    /// Started while the trigger is held; it is stopped on release, so its 3000 ms tick only fires
    /// if the trigger stays pressed that long.
    /// </summary>
    private Timer timerLearnTrigger;
    private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownBurstLength;
    private System.Windows.Forms.TextBox textBoxInterval;
    private System.Windows.Forms.Label labelInterval;
    private System.Windows.Forms.TextBox textBoxTimeout;
    private System.Windows.Forms.Label labelTimeout;
    private System.Windows.Forms.ComboBox comboBoxTriggerType;
    private System.Windows.Forms.Label labelTriggerType;
    private System.Windows.Forms.Label labelBurstLength;
    private LightControlPanel lightSettings;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripPB;
    private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorViewer;
    private System.Windows.Forms.ToolStripMenuItem fitImageToolStripMenuItem;
    /// <summary>
    /// Paces the exposure drag loop: each 10 ms tick sends the current slider position once, and
    /// the timer is restarted only after the resulting live frame completes, so the rate follows
    /// device round trips rather than mouse events.
    /// </summary>
    private System.Windows.Forms.Timer timerExposure;
    /// <summary>
    /// Same pacing role as timerExposure, for the focus range bar.
    /// </summary>
    private System.Windows.Forms.Timer timerFocus;
    /// <summary>
    /// Armed on every code read; if DisplaySnapshot does not stop it within 500 ms, its tick blanks
    /// the viewer.
    /// </summary>
    private System.Windows.Forms.Timer timerViewer;
    /// <summary>
    /// Not created by the designer; RestartLiveDisplayOffEventTimer builds a new one on each call,
    /// so it stays null until the first such call.
    /// </summary>
    private System.Windows.Forms.Timer timerLiveDisplayOffEvent;
    private System.Windows.Forms.TableLayoutPanel panelBack;
    private System.Windows.Forms.Label labelFocusMax;
    private System.Windows.Forms.Label labelFocusMin;
    private System.Windows.Forms.Label labelExposureMax;
    private System.Windows.Forms.Label labelExposureMin;
    private System.Windows.Forms.Button buttonFocus;
    private System.Windows.Forms.TextBox textBoxFocusHigh;
    private System.Windows.Forms.Button buttonExposure;
    private System.Windows.Forms.TextBox textBoxExposure;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFocus;
    private System.Windows.Forms.TextBox textBoxFocusLow;
    private System.Windows.Forms.Panel panelImageDisplay;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel2;
    /// <summary>
    /// All delays are zero and animation is off so slider values appear immediately while the user
    /// drags.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTipSliders;
    /// <summary>
    /// Horizontal split: the top panel holds the settings and image area, the bottom holds the
    /// result history, which is kept at least 120 pixels tall.
    /// </summary>
    private System.Windows.Forms.SplitContainer splitContainer;
    /// <summary>
    /// Interval in milliseconds given to timerLiveDisplayOffEvent, so live display is switched off
    /// 500 ms after the last restart.
    /// </summary>
    private const int millisecondsDelayLiveStream = 500;
    /// <summary>
    /// Raised through OnPaneChanged by the navigation buttons to ask the host to show another pane,
    /// optionally at a named tab.
    /// </summary>
    public event Cognex.GalnoRia.DataMan.UI.Panes.PaneChangedHandler PaneChanged;
    /// <summary>
    /// Raised by the two focus buttons with the localized focus-settings dialog name.
    /// </summary>
    public event Cognex.GalnoRia.DataMan.UI.Panes.DialogChangedHandler DialogChanged;

    #region constructor/destructor stuff

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed disposal releases the component container; the base class is disposed on both
      // paths.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Designer code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickSetupPane));
      this.panelTuneParams = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonTune = new System.Windows.Forms.Button();
            this.buttonTunePane = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonSymbologyPane = new System.Windows.Forms.Button();
            this.buttonFocusPane = new System.Windows.Forms.Button();
            this.buttonXPLearnCode = new System.Windows.Forms.Button();
            this.buttonImagerPane = new System.Windows.Forms.Button();
            this.buttonXPOptBrightness = new System.Windows.Forms.Button();
            this.buttonXPOptimizeFocus = new System.Windows.Forms.Button();
            this.lightSettings = new Cognex.GalnoRia.DataMan.UI.Panes.LightControlPanel();
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.buttonTrigger = new System.Windows.Forms.Button();
            this.checkBoxLiveDisplay = new System.Windows.Forms.CheckBox();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
            this.contextMenuStripPB = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorViewer = new System.Windows.Forms.ToolStripSeparator();
            this.fitImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelExpFocus = new System.Windows.Forms.Panel();
            this.tableLayoutPanelFocus = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxFocusLow = new System.Windows.Forms.TextBox();
            this.textBoxFocusHigh = new System.Windows.Forms.TextBox();
            this.cogRangeBarFocusRange = new Cognex.GalnoRia.DataMan.UIBase.Controls.CogRangeBar();
            this.buttonFocus = new System.Windows.Forms.Button();
            this.buttonExposure = new System.Windows.Forms.Button();
            this.textBoxExposure = new System.Windows.Forms.TextBox();
            this.labelFocusMax = new System.Windows.Forms.Label();
            this.labelFocusMin = new System.Windows.Forms.Label();
            this.labelExposureMax = new System.Windows.Forms.Label();
            this.labelExposureMin = new System.Windows.Forms.Label();
            this.labelFocusValue = new System.Windows.Forms.Label();
            this.labelExposure = new System.Windows.Forms.Label();
            this.trackBarExposure = new System.Windows.Forms.TrackBar();
            this.panelResultHistory = new System.Windows.Forms.Panel();
            this.readResultHistory = new Cognex.GalnoRia.DataMan.UI.Panes.ReadResultHistory();
            this.panelImagerSettings = new System.Windows.Forms.Panel();
            this.groupBoxImagerSettings = new System.Windows.Forms.GroupBox();
            this.numericUpDownBurstLength = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.textBoxInterval = new System.Windows.Forms.TextBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.comboBoxTriggerType = new System.Windows.Forms.ComboBox();
            this.labelTriggerType = new System.Windows.Forms.Label();
            this.labelBurstLength = new System.Windows.Forms.Label();
            this.buttonTriggerSettings = new System.Windows.Forms.Button();
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.timerLearnTrigger = new System.Windows.Forms.Timer(this.components);
            this.timerExposure = new System.Windows.Forms.Timer(this.components);
            this.timerFocus = new System.Windows.Forms.Timer(this.components);
            this.timerViewer = new System.Windows.Forms.Timer(this.components);
            this.toolTipSliders = new System.Windows.Forms.ToolTip(this.components);
            this.panelBack = new System.Windows.Forms.TableLayoutPanel();
            this.panelImageDisplay = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.panelTuneParams.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxImage.SuspendLayout();
            this.panelViewer.SuspendLayout();
      this.contextMenuStripPB.SuspendLayout();
      this.panelExpFocus.SuspendLayout();
            this.tableLayoutPanelFocus.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).BeginInit();
      this.panelResultHistory.SuspendLayout();
      this.panelImagerSettings.SuspendLayout();
      this.groupBoxImagerSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBurstLength)).BeginInit();
            this.panelBack.SuspendLayout();
      this.panelImageDisplay.SuspendLayout();
      this.panel2.SuspendLayout();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTuneParams
            // 
            this.panelTuneParams.Controls.Add(this.tableLayoutPanel1);
            this.panelTuneParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTuneParams.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelTuneParams.Location = new System.Drawing.Point(3, 3);
            this.panelTuneParams.Name = "panelTuneParams";
            this.panelTuneParams.Size = new System.Drawing.Size(207, 341);
            this.panelTuneParams.TabIndex = 1;
            this.panelTuneParams.Text = "tune";
            this.panelTuneParams.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTuneParams_Paint);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.buttonTune, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonTunePane, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonSymbologyPane, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.buttonFocusPane, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.buttonXPLearnCode, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.buttonImagerPane, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonXPOptBrightness, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonXPOptimizeFocus, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lightSettings, 0, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(207, 341);
            this.tableLayoutPanel1.TabIndex = 50;
            // 
            // buttonTune
            // 
            this.buttonTune.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonTune.Location = new System.Drawing.Point(3, 3);
            this.buttonTune.Name = "buttonTune";
            this.buttonTune.Size = new System.Drawing.Size(152, 24);
            this.buttonTune.TabIndex = 44;
            this.buttonTune.Text = "tune";
            this.buttonTune.UseVisualStyleBackColor = true;
            this.buttonTune.Click += new System.EventHandler(this.buttonTune_Click);
            // 
            // buttonTunePane
            // 
            this.buttonTunePane.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonTunePane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonTunePane.ImageList = this.imageListButtons;
            this.buttonTunePane.Location = new System.Drawing.Point(180, 3);
            this.buttonTunePane.Name = "buttonTunePane";
            this.buttonTunePane.Size = new System.Drawing.Size(24, 24);
            this.buttonTunePane.TabIndex = 45;
            this.buttonTunePane.UseVisualStyleBackColor = true;
            this.buttonTunePane.Click += new System.EventHandler(this.buttonTunePane_Click);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListButtons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonSymbologyPane
            // 
            this.buttonSymbologyPane.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSymbologyPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonSymbologyPane.ImageList = this.imageListButtons;
            this.buttonSymbologyPane.Location = new System.Drawing.Point(180, 97);
            this.buttonSymbologyPane.Name = "buttonSymbologyPane";
            this.buttonSymbologyPane.Size = new System.Drawing.Size(24, 24);
            this.buttonSymbologyPane.TabIndex = 46;
            this.buttonSymbologyPane.UseVisualStyleBackColor = true;
            this.buttonSymbologyPane.Click += new System.EventHandler(this.buttonSymbologyPane_Click);
            // 
            // buttonFocusPane
            // 
            this.buttonFocusPane.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonFocusPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonFocusPane.ImageList = this.imageListButtons;
            this.buttonFocusPane.Location = new System.Drawing.Point(180, 67);
            this.buttonFocusPane.Name = "buttonFocusPane";
            this.buttonFocusPane.Size = new System.Drawing.Size(24, 24);
            this.buttonFocusPane.TabIndex = 47;
            this.buttonFocusPane.UseVisualStyleBackColor = true;
            this.buttonFocusPane.Click += new System.EventHandler(this.buttonFocusPane_Click);
            // 
            // buttonXPLearnCode
            // 
            this.buttonXPLearnCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonXPLearnCode.Location = new System.Drawing.Point(3, 97);
            this.buttonXPLearnCode.Name = "buttonXPLearnCode";
            this.buttonXPLearnCode.Size = new System.Drawing.Size(152, 24);
            this.buttonXPLearnCode.TabIndex = 6;
            this.buttonXPLearnCode.Text = "train code";
            this.buttonXPLearnCode.UseVisualStyleBackColor = true;
            this.buttonXPLearnCode.Click += new System.EventHandler(this.buttonXPLearnCode_Click);
            // 
            // buttonImagerPane
            // 
            this.buttonImagerPane.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonImagerPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonImagerPane.ImageList = this.imageListButtons;
            this.buttonImagerPane.Location = new System.Drawing.Point(180, 37);
            this.buttonImagerPane.Name = "buttonImagerPane";
            this.buttonImagerPane.Size = new System.Drawing.Size(24, 24);
            this.buttonImagerPane.TabIndex = 48;
            this.buttonImagerPane.UseVisualStyleBackColor = true;
            this.buttonImagerPane.Click += new System.EventHandler(this.buttonImagerPane_Click);
            // 
            // buttonXPOptBrightness
            // 
            this.buttonXPOptBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonXPOptBrightness.Location = new System.Drawing.Point(3, 37);
            this.buttonXPOptBrightness.Name = "buttonXPOptBrightness";
            this.buttonXPOptBrightness.Size = new System.Drawing.Size(152, 24);
            this.buttonXPOptBrightness.TabIndex = 7;
            this.buttonXPOptBrightness.Text = "optimize brightness";
            this.buttonXPOptBrightness.UseVisualStyleBackColor = true;
            this.buttonXPOptBrightness.Click += new System.EventHandler(this.buttonXPOptBrightness_Click);
            // 
            // buttonXPOptimizeFocus
            // 
            this.buttonXPOptimizeFocus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonXPOptimizeFocus.Location = new System.Drawing.Point(3, 67);
            this.buttonXPOptimizeFocus.Name = "buttonXPOptimizeFocus";
            this.buttonXPOptimizeFocus.Size = new System.Drawing.Size(152, 24);
            this.buttonXPOptimizeFocus.TabIndex = 42;
            this.buttonXPOptimizeFocus.Text = "optimize focus";
            this.buttonXPOptimizeFocus.UseVisualStyleBackColor = true;
            this.buttonXPOptimizeFocus.Click += new System.EventHandler(this.buttonXPOptimizeFocus_Click);
            // 
            // lightSettings
            // 
            this.lightSettings.Active = true;
            this.lightSettings.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lightSettings.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lightSettings, 2);
            this.lightSettings.Location = new System.Drawing.Point(49, 131);
            this.lightSettings.MinimumSize = new System.Drawing.Size(70, 120);
            this.lightSettings.Name = "lightSettings";
            this.lightSettings.Size = new System.Drawing.Size(109, 203);
            this.lightSettings.TabIndex = 49;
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
            this.groupBoxImage.Size = new System.Drawing.Size(286, 227);
            this.groupBoxImage.TabIndex = 1;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "image display";
            // 
            // buttonTrigger
            // 
            this.buttonTrigger.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonTrigger.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTrigger.ImageList = this.imageListButtons;
            this.buttonTrigger.Location = new System.Drawing.Point(3, 198);
            this.buttonTrigger.Name = "buttonTrigger";
            this.buttonTrigger.Size = new System.Drawing.Size(130, 26);
            this.buttonTrigger.TabIndex = 2;
            this.buttonTrigger.Text = "trigger";
            this.buttonTrigger.UseVisualStyleBackColor = true;
            this.buttonTrigger.Leave += new System.EventHandler(this.buttonTrigger_Leave);
            this.buttonTrigger.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonTrigger_MouseDown);
            this.buttonTrigger.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonTrigger_MouseUp);
            // 
            // checkBoxLiveDisplay
            // 
            this.checkBoxLiveDisplay.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxLiveDisplay.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxLiveDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxLiveDisplay.ImageList = this.imageListButtons;
            this.checkBoxLiveDisplay.Location = new System.Drawing.Point(150, 198);
            this.checkBoxLiveDisplay.Name = "checkBoxLiveDisplay";
            this.checkBoxLiveDisplay.Size = new System.Drawing.Size(130, 26);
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
            this.panelViewer.Size = new System.Drawing.Size(280, 181);
            this.panelViewer.TabIndex = 0;
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.ContextMenuStrip = this.contextMenuStripPB;
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.EnableOverlayButton = true;
            this.viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.ForceContained;
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Manager = null;
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(280, 181);
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;
            this.viewer.TabIndex = 0;
            this.viewer.TabStop = false;
            // 
            // contextMenuStripPB
            // 
            this.contextMenuStripPB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.toolStripSeparatorViewer,
            this.fitImageToolStripMenuItem});
            this.contextMenuStripPB.Name = "contextMenuStripPB";
            this.contextMenuStripPB.ShowImageMargin = false;
            this.contextMenuStripPB.Size = new System.Drawing.Size(103, 76);
            this.contextMenuStripPB.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPB_Opening);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom in";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.menuItemZI_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.menuItemZO_Click);
            // 
            // toolStripSeparatorViewer
            // 
            this.toolStripSeparatorViewer.Name = "toolStripSeparatorViewer";
            this.toolStripSeparatorViewer.Size = new System.Drawing.Size(99, 6);
            // 
            // fitImageToolStripMenuItem
            // 
            this.fitImageToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fitImageToolStripMenuItem.Name = "fitImageToolStripMenuItem";
            this.fitImageToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.fitImageToolStripMenuItem.Text = "Fit image";
            this.fitImageToolStripMenuItem.Click += new System.EventHandler(this.menuItemFI_Click);
            // 
            // panelExpFocus
            // 
            this.panelExpFocus.BackColor = System.Drawing.SystemColors.Control;
            this.panelExpFocus.Controls.Add(this.tableLayoutPanelFocus);
            this.panelExpFocus.Controls.Add(this.buttonFocus);
            this.panelExpFocus.Controls.Add(this.buttonExposure);
            this.panelExpFocus.Controls.Add(this.textBoxExposure);
            this.panelExpFocus.Controls.Add(this.labelFocusMax);
            this.panelExpFocus.Controls.Add(this.labelFocusMin);
            this.panelExpFocus.Controls.Add(this.labelExposureMax);
            this.panelExpFocus.Controls.Add(this.labelExposureMin);
            this.panelExpFocus.Controls.Add(this.labelFocusValue);
            this.panelExpFocus.Controls.Add(this.labelExposure);
            this.panelExpFocus.Controls.Add(this.trackBarExposure);
            this.panelExpFocus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExpFocus.Location = new System.Drawing.Point(0, 227);
            this.panelExpFocus.Name = "panelExpFocus";
            this.panelExpFocus.Size = new System.Drawing.Size(286, 114);
            this.panelExpFocus.TabIndex = 0;
            // 
            // tableLayoutPanelFocus
            // 
            this.tableLayoutPanelFocus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanelFocus.ColumnCount = 3;
            this.tableLayoutPanelFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFocus.Controls.Add(this.textBoxFocusLow, 0, 0);
            this.tableLayoutPanelFocus.Controls.Add(this.textBoxFocusHigh, 2, 0);
            this.tableLayoutPanelFocus.Controls.Add(this.cogRangeBarFocusRange, 1, 0);
            this.tableLayoutPanelFocus.Location = new System.Drawing.Point(94, 64);
            this.tableLayoutPanelFocus.Name = "tableLayoutPanelFocus";
            this.tableLayoutPanelFocus.RowCount = 1;
            this.tableLayoutPanelFocus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFocus.Size = new System.Drawing.Size(144, 23);
            this.tableLayoutPanelFocus.TabIndex = 50;
            // 
            // textBoxFocusLow
            // 
            this.textBoxFocusLow.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxFocusLow.Location = new System.Drawing.Point(0, 1);
            this.textBoxFocusLow.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxFocusLow.Name = "textBoxFocusLow";
            this.textBoxFocusLow.Size = new System.Drawing.Size(30, 20);
            this.textBoxFocusLow.TabIndex = 49;
            this.textBoxFocusLow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFocusLow_KeyDown);
            this.textBoxFocusLow.Leave += new System.EventHandler(this.textBoxFocusLow_Leave);
            // 
            // textBoxFocusHigh
            // 
            this.textBoxFocusHigh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxFocusHigh.Location = new System.Drawing.Point(114, 1);
            this.textBoxFocusHigh.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxFocusHigh.Name = "textBoxFocusHigh";
            this.textBoxFocusHigh.Size = new System.Drawing.Size(30, 20);
            this.textBoxFocusHigh.TabIndex = 47;
            this.textBoxFocusHigh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFocusHigh_KeyDown);
            this.textBoxFocusHigh.Leave += new System.EventHandler(this.textBoxFocusHigh_Leave);
            // 
            // cogRangeBarFocusRange
            // 
            this.cogRangeBarFocusRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogRangeBarFocusRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(156)))), ((int)(((byte)(153)))));
            this.cogRangeBarFocusRange.LargeChange = 5;
            this.cogRangeBarFocusRange.Location = new System.Drawing.Point(30, 0);
            this.cogRangeBarFocusRange.Margin = new System.Windows.Forms.Padding(0);
            this.cogRangeBarFocusRange.Maximum = 64;
            this.cogRangeBarFocusRange.MaximumSize = new System.Drawing.Size(99999, 45);
            this.cogRangeBarFocusRange.Minimum = 0;
            this.cogRangeBarFocusRange.MinimumSize = new System.Drawing.Size(10, 45);
            this.cogRangeBarFocusRange.Name = "cogRangeBarFocusRange";
            this.cogRangeBarFocusRange.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.cogRangeBarFocusRange.Size = new System.Drawing.Size(84, 45);
            this.cogRangeBarFocusRange.SmallChange = 1;
            this.cogRangeBarFocusRange.TabIndex = 3;
            this.cogRangeBarFocusRange.TickFrequency = 50;
            this.cogRangeBarFocusRange.TickStyle = System.Windows.Forms.TickStyle.None;
            this.cogRangeBarFocusRange.Value1 = 0;
            this.cogRangeBarFocusRange.Value1Visible = true;
            this.cogRangeBarFocusRange.Value2 = 10;
            this.cogRangeBarFocusRange.Value2Visible = true;
            this.cogRangeBarFocusRange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cogRangeBarFocusRange_KeyDown);
            this.cogRangeBarFocusRange.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cogRangeBarFocusRange_KeyUp);
            this.cogRangeBarFocusRange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cogRangeBarFocusRange_MouseDown);
            this.cogRangeBarFocusRange.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cogRangeBarFocusRange_MouseUp);
            // 
            // buttonFocus
            // 
            this.buttonFocus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonFocus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonFocus.ImageList = this.imageListButtons;
            this.buttonFocus.Location = new System.Drawing.Point(258, 64);
            this.buttonFocus.Name = "buttonFocus";
            this.buttonFocus.Size = new System.Drawing.Size(24, 24);
            this.buttonFocus.TabIndex = 48;
            this.buttonFocus.UseVisualStyleBackColor = true;
            this.buttonFocus.Click += new System.EventHandler(this.buttonFocus_Click);
            // 
            // buttonExposure
            // 
            this.buttonExposure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonExposure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonExposure.ImageList = this.imageListButtons;
            this.buttonExposure.Location = new System.Drawing.Point(258, 6);
            this.buttonExposure.Name = "buttonExposure";
            this.buttonExposure.Size = new System.Drawing.Size(24, 24);
            this.buttonExposure.TabIndex = 46;
            this.buttonExposure.UseVisualStyleBackColor = true;
            this.buttonExposure.Click += new System.EventHandler(this.buttonExposure_Click);
            // 
            // textBoxExposure
            // 
            this.textBoxExposure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.textBoxExposure.Location = new System.Drawing.Point(208, 6);
            this.textBoxExposure.Name = "textBoxExposure";
            this.textBoxExposure.Size = new System.Drawing.Size(50, 20);
            this.textBoxExposure.TabIndex = 11;
            this.textBoxExposure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExposure_KeyDown);
            this.textBoxExposure.Leave += new System.EventHandler(this.textBoxExposure_Leave);
            // 
            // labelFocusMax
            // 
            this.labelFocusMax.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelFocusMax.Location = new System.Drawing.Point(147, 86);
            this.labelFocusMax.Name = "labelFocusMax";
            this.labelFocusMax.Size = new System.Drawing.Size(53, 23);
            this.labelFocusMax.TabIndex = 10;
            this.labelFocusMax.Text = "focusMax";
            this.labelFocusMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFocusMin
            // 
            this.labelFocusMin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelFocusMin.Location = new System.Drawing.Point(88, 86);
            this.labelFocusMin.Name = "labelFocusMin";
            this.labelFocusMin.Size = new System.Drawing.Size(53, 23);
            this.labelFocusMin.TabIndex = 9;
            this.labelFocusMin.Text = "focusMin";
            this.labelFocusMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExposureMax
            // 
            this.labelExposureMax.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExposureMax.Location = new System.Drawing.Point(147, 30);
            this.labelExposureMax.Name = "labelExposureMax";
            this.labelExposureMax.Size = new System.Drawing.Size(50, 23);
            this.labelExposureMax.TabIndex = 8;
            this.labelExposureMax.Text = "expMax";
            this.labelExposureMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelExposureMin
            // 
            this.labelExposureMin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExposureMin.Location = new System.Drawing.Point(94, 30);
            this.labelExposureMin.Name = "labelExposureMin";
            this.labelExposureMin.Size = new System.Drawing.Size(47, 23);
            this.labelExposureMin.TabIndex = 7;
            this.labelExposureMin.Text = "expMin";
            this.labelExposureMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFocusValue
            // 
            this.labelFocusValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelFocusValue.Location = new System.Drawing.Point(3, 55);
            this.labelFocusValue.Name = "labelFocusValue";
            this.labelFocusValue.Size = new System.Drawing.Size(85, 45);
            this.labelFocusValue.TabIndex = 6;
            this.labelFocusValue.Text = "focus";
            this.labelFocusValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExposure
            // 
            this.labelExposure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelExposure.Location = new System.Drawing.Point(3, -3);
            this.labelExposure.Name = "labelExposure";
            this.labelExposure.Size = new System.Drawing.Size(85, 50);
            this.labelExposure.TabIndex = 5;
            this.labelExposure.Text = "exposure";
            this.labelExposure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trackBarExposure
            // 
            this.trackBarExposure.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.trackBarExposure.LargeChange = 20;
            this.trackBarExposure.Location = new System.Drawing.Point(94, 3);
            this.trackBarExposure.Maximum = 64;
            this.trackBarExposure.MinimumSize = new System.Drawing.Size(100, 45);
            this.trackBarExposure.Name = "trackBarExposure";
            this.trackBarExposure.Size = new System.Drawing.Size(114, 45);
            this.trackBarExposure.TabIndex = 4;
            this.trackBarExposure.TickFrequency = 50;
            this.trackBarExposure.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarExposure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBarExposure_KeyDown);
            this.trackBarExposure.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarExposure_KeyUp);
            this.trackBarExposure.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarExposure_MouseDown);
            this.trackBarExposure.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarExposure_MouseUp);
            // 
            // panelResultHistory
            // 
            this.panelResultHistory.AutoSize = true;
            this.panelResultHistory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelResultHistory.Controls.Add(this.readResultHistory);
            this.panelResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResultHistory.Location = new System.Drawing.Point(0, 0);
            this.panelResultHistory.Name = "panelResultHistory";
            this.panelResultHistory.Size = new System.Drawing.Size(505, 133);
            this.panelResultHistory.TabIndex = 0;
            // 
            // readResultHistory
            // 
            this.readResultHistory.AutoSize = true;
            this.readResultHistory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.readResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readResultHistory.Location = new System.Drawing.Point(0, 0);
            this.readResultHistory.MinimumSize = new System.Drawing.Size(0, 80);
            this.readResultHistory.Name = "readResultHistory";
            this.readResultHistory.Size = new System.Drawing.Size(505, 133);
            this.readResultHistory.TabIndex = 1;
            // 
            // panelImagerSettings
            // 
            this.panelBack.SetColumnSpan(this.panelImagerSettings, 2);
            this.panelImagerSettings.Controls.Add(this.groupBoxImagerSettings);
            this.panelImagerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImagerSettings.Location = new System.Drawing.Point(3, 350);
            this.panelImagerSettings.Name = "panelImagerSettings";
            this.panelImagerSettings.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.panelImagerSettings.Size = new System.Drawing.Size(499, 102);
            this.panelImagerSettings.TabIndex = 1;
            // 
            // groupBoxImagerSettings
            // 
            this.groupBoxImagerSettings.Controls.Add(this.numericUpDownBurstLength);
            this.groupBoxImagerSettings.Controls.Add(this.textBoxInterval);
            this.groupBoxImagerSettings.Controls.Add(this.labelInterval);
            this.groupBoxImagerSettings.Controls.Add(this.textBoxTimeout);
            this.groupBoxImagerSettings.Controls.Add(this.labelTimeout);
            this.groupBoxImagerSettings.Controls.Add(this.comboBoxTriggerType);
            this.groupBoxImagerSettings.Controls.Add(this.labelTriggerType);
            this.groupBoxImagerSettings.Controls.Add(this.labelBurstLength);
            this.groupBoxImagerSettings.Controls.Add(this.buttonTriggerSettings);
            this.groupBoxImagerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxImagerSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxImagerSettings.Location = new System.Drawing.Point(0, 4);
            this.groupBoxImagerSettings.Name = "groupBoxImagerSettings";
            this.groupBoxImagerSettings.Padding = new System.Windows.Forms.Padding(3, 3, 3, 38);
            this.groupBoxImagerSettings.Size = new System.Drawing.Size(499, 98);
            this.groupBoxImagerSettings.TabIndex = 2;
            this.groupBoxImagerSettings.TabStop = false;
            this.groupBoxImagerSettings.Text = "trigger settings";
            // 
            // numericUpDownBurstLength
            // 
            this.numericUpDownBurstLength.Location = new System.Drawing.Point(149, 70);
            this.numericUpDownBurstLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownBurstLength.Name = "numericUpDownBurstLength";
            this.numericUpDownBurstLength.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownBurstLength.TabIndex = 53;
            this.numericUpDownBurstLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownBurstLength_KeyDown);
            this.numericUpDownBurstLength.Leave += new System.EventHandler(this.numericUpDownBurstLength_Leave);
            this.numericUpDownBurstLength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownBurstLength_MouseUp);
            // 
            // textBoxInterval
            // 
            this.textBoxInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInterval.Location = new System.Drawing.Point(421, 40);
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Size = new System.Drawing.Size(42, 20);
            this.textBoxInterval.TabIndex = 55;
            this.textBoxInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxInterval_KeyDown);
            this.textBoxInterval.Leave += new System.EventHandler(this.textBoxInterval_Leave);
            // 
            // labelInterval
            // 
            this.labelInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new System.Drawing.Point(304, 43);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(41, 13);
            this.labelInterval.TabIndex = 54;
            this.labelInterval.Text = "interval";
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTimeout.Location = new System.Drawing.Point(399, 70);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(64, 20);
            this.textBoxTimeout.TabIndex = 57;
            this.textBoxTimeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTimeout_KeyDown);
            this.textBoxTimeout.Leave += new System.EventHandler(this.textBoxTimeout_Leave);
            // 
            // labelTimeout
            // 
            this.labelTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Location = new System.Drawing.Point(304, 73);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(41, 13);
            this.labelTimeout.TabIndex = 56;
            this.labelTimeout.Text = "timeout";
            // 
            // comboBoxTriggerType
            // 
            this.comboBoxTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerType.Location = new System.Drawing.Point(34, 40);
            this.comboBoxTriggerType.Name = "comboBoxTriggerType";
            this.comboBoxTriggerType.Size = new System.Drawing.Size(195, 21);
            this.comboBoxTriggerType.TabIndex = 51;
            this.comboBoxTriggerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerType_SelectedIndexChanged);
            // 
            // labelTriggerType
            // 
            this.labelTriggerType.Location = new System.Drawing.Point(34, 24);
            this.labelTriggerType.Name = "labelTriggerType";
            this.labelTriggerType.Size = new System.Drawing.Size(175, 16);
            this.labelTriggerType.TabIndex = 50;
            this.labelTriggerType.Text = "trigger type";
            this.labelTriggerType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelBurstLength
            // 
            this.labelBurstLength.AutoSize = true;
            this.labelBurstLength.Location = new System.Drawing.Point(34, 73);
            this.labelBurstLength.Name = "labelBurstLength";
            this.labelBurstLength.Size = new System.Drawing.Size(62, 13);
            this.labelBurstLength.TabIndex = 52;
            this.labelBurstLength.Text = "burst length";
            // 
            // buttonTriggerSettings
            // 
            this.buttonTriggerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTriggerSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.buttonTriggerSettings.ImageList = this.imageListButtons;
            this.buttonTriggerSettings.Location = new System.Drawing.Point(469, 16);
            this.buttonTriggerSettings.Name = "buttonTriggerSettings";
            this.buttonTriggerSettings.Size = new System.Drawing.Size(24, 24);
            this.buttonTriggerSettings.TabIndex = 49;
            this.buttonTriggerSettings.UseVisualStyleBackColor = true;
            this.buttonTriggerSettings.Click += new System.EventHandler(this.buttonTriggerSettings_Click);
            // 
            // toolTipButtons
            // 
            this.toolTipButtons.ShowAlways = true;
            // 
            // timerLearnTrigger
            // 
            this.timerLearnTrigger.Interval = 3000;
            this.timerLearnTrigger.Tick += new System.EventHandler(this.timerLearnTrigger_Tick);
            // 
            // timerExposure
            // 
            this.timerExposure.Interval = 10;
            this.timerExposure.Tick += new System.EventHandler(this.timerExposure_Tick);
            // 
            // timerFocus
            // 
            this.timerFocus.Interval = 10;
            this.timerFocus.Tick += new System.EventHandler(this.timerFocus_Tick);
            // 
            // timerViewer
            // 
            this.timerViewer.Interval = 500;
            this.timerViewer.Tick += new System.EventHandler(this.timerViewer_Tick);
            // 
            // toolTipSliders
            // 
            this.toolTipSliders.AutoPopDelay = 0;
            this.toolTipSliders.InitialDelay = 0;
            this.toolTipSliders.ReshowDelay = 0;
            this.toolTipSliders.UseAnimation = false;
            this.toolTipSliders.UseFading = false;
      // 
      // panelBack
      // 
      this.panelBack.ColumnCount = 2;
      this.panelBack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 213F));
      this.panelBack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.panelBack.Controls.Add(this.panelTuneParams, 0, 0);
      this.panelBack.Controls.Add(this.panelImagerSettings, 0, 1);
      this.panelBack.Controls.Add(this.panelImageDisplay, 1, 0);
      this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelBack.Location = new System.Drawing.Point(0, 0);
      this.panelBack.Margin = new System.Windows.Forms.Padding(0);
      this.panelBack.Name = "panelBack";
      this.panelBack.RowCount = 2;
      this.panelBack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 67.57442F));
      this.panelBack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 108F));
      this.panelBack.Size = new System.Drawing.Size(505, 455);
      this.panelBack.TabIndex = 2;
      // 
      // panelImageDisplay
      // 
      this.panelImageDisplay.Controls.Add(this.panel2);
      this.panelImageDisplay.Controls.Add(this.panelExpFocus);
      this.panelImageDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelImageDisplay.Location = new System.Drawing.Point(216, 3);
      this.panelImageDisplay.Name = "panelImageDisplay";
      this.panelImageDisplay.Size = new System.Drawing.Size(286, 341);
      this.panelImageDisplay.TabIndex = 2;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.groupBoxImage);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(286, 227);
      this.panel2.TabIndex = 2;
      // 
      // splitContainer
      // 
      this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer.Location = new System.Drawing.Point(0, 32);
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.panelBack);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.panelResultHistory);
      this.splitContainer.Panel2MinSize = 120;
      this.splitContainer.Size = new System.Drawing.Size(505, 592);
      this.splitContainer.SplitterDistance = 455;
      this.splitContainer.TabIndex = 3;
      // 
      // QuickSetupPane
      // 
      this.Controls.Add(this.splitContainer);
      this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
      this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
      this.Name = "QuickSetupPane";
      this.Size = new System.Drawing.Size(505, 624);
      this.VisibleChanged += new System.EventHandler(this.QuickSetupPane_VisibleChanged);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuickSetupPane_KeyDown);
      this.Controls.SetChildIndex(this.splitContainer, 0);
            this.panelTuneParams.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxImage.ResumeLayout(false);
            this.panelViewer.ResumeLayout(false);
            this.contextMenuStripPB.ResumeLayout(false);
            this.panelExpFocus.ResumeLayout(false);
            this.panelExpFocus.PerformLayout();
            this.tableLayoutPanelFocus.ResumeLayout(false);
            this.tableLayoutPanelFocus.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).EndInit();
      this.panelResultHistory.ResumeLayout(false);
      this.panelResultHistory.PerformLayout();
      this.panelImagerSettings.ResumeLayout(false);
      this.groupBoxImagerSettings.ResumeLayout(false);
      this.groupBoxImagerSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBurstLength)).EndInit();
            this.panelBack.ResumeLayout(false);
            this.panelImageDisplay.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      this.splitContainer.Panel2.PerformLayout();
      this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion
    #endregion

        #region member variables

    /// <summary>
    /// Parameter paths looked up through mManager.CurrentParameter in Init; a null result for any
    /// of them is treated as "not available" and the matching controls are hidden or left unbound.
    /// </summary>
    private const string transferImagePathId          = "/Communication/Transfer and display images";
    private const string liveDisplayEnabledPathId     = "/Communication/Interfaces/Input/Live image display";
    private const string activeImageTransferPathId    = "/Communication/Active image transfer";
    private const string incrementalTrainingPathId    = "/Decoder/Incremental training";
    private const string optimizeDecoderPathId        = "/Decoder/Optimize decoder";
    private const string optimizeBrightnessPathId     = "/Decoder/Optimize brightness";
    /// <summary>
    /// Exposure exists in two forms: an enumeration (dm75x0ExposurePathId is tried first,
    /// exposurePathId only if that returns null) that drives the slider by item index, and an
    /// integer in microseconds that drives it by value.
    /// </summary>
    private const string exposurePathId               = "/Camera/Exposure [s]";
    private const string dm75x0ExposurePathId               = "/Camera/IT5k Exposure [s]";
    /// <summary>
    /// Upper bound for the microsecond slider when present; otherwise the exposure parameter's own
    /// Max is used.
    /// </summary>
    private const string maxPossibleExposurePathId_us = "/Camera/Maximum Exposure [us]";
    private const string exposurePathId_us            = "/Camera/Exposure [us]";
    private const string liquidLensEnablePathId       = "/Camera/Liquid Lens/Enable";
    private const string lensControlPathId            = "/Camera/Liquid Lens/Lens Control";
    private const string optimizeFocusEnabledPathId   = "/Decoder/Adjust focus present";
    private const string liquidLensValuePathId        = "/Camera/Liquid Lens/Value";
    /// <summary>
    /// Low end, high end and step count of the focus sweep; a step count of 0 means no sweep, in
    /// which case only the high end is shown and the low end is kept equal to it.
    /// </summary>
    private const string sweepRangeLowPathId          = "/Camera/Liquid Lens/Sweep/Range Low";
    private const string sweepRangeHighPathId         = "/Camera/Liquid Lens/Sweep/Range High";
    private const string sweepStepsPathId             = "/Camera/Liquid Lens/Sweep/Steps";
    private const string triggerTypePathId            = "/Communication/Interfaces/Input/Operation mode";
    private const string burstLengthPathId            = "/Communication/Interfaces/Input/Visible burst length";
    /// <summary>
    /// Two alternative interval parameters; the millisecond one has priority wherever the code
    /// chooses between them.
    /// </summary>
    private const string intervalPathId               = "/Camera/Trigger frequency [ms]";
    private const string intervalPathId_us            = "/Camera/Trigger frequency [us]";
    private const string timeoutPathId                = "/Decoder/External Timeout [ms]";

    private ManagerBase mManager                      = null;                          // the object exposing the device implementation

    /// <summary>
    /// True between a mouse press and release on the trigger button, so buttonTrigger_Leave knows
    /// whether it must release the trigger.
    /// </summary>
    private bool triggerOn = false;
    /// <summary>
    /// Designer bounds of the interval box, captured in the constructor before Init may widen it
    /// for the microsecond interval, so a later Init can restore them.
    /// </summary>
    private Rectangle originalTextBoxIntervalBounds;

        /// <summary>
        /// Current viewer zoom; ZoomIn and ZoomOut double and halve it between 0.125 and 8, and
        /// FitImage or a presentation SVG resets it to 1.
        /// </summary>
        private float zoomFac                             = 1.0f;
    /// <summary>
    /// Set when a presentation SVG is displayed so the next timerViewer tick keeps that overlay
    /// once; the tick clears the flag again.
    /// </summary>
    private bool mPresentationSvgPresent              = false;
    /// <summary>
    /// Read by RestartLiveDisplayOffEventTimer, which acts only while mouseDown is true and this
    /// flag is false.
    /// </summary>
    private bool mouseDownLiveDisplayOn               = false;
    /// <summary>
    /// Cursor position in screen coordinates, captured when the viewer's context menu opens and
    /// used as the zoom centre by its menu items.
    /// </summary>
    private System.Drawing.Point lastMousePos         = new System.Drawing.Point(0, 0);

    private bool mouseDown = false;

    /// <summary>
    /// Parameter objects cached by Init; each remains null when CurrentParameter returned null for
    /// its path.
    /// </summary>
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter     transferImageParameter         = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter     liveDisplayEnabledParameter    = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter     activeImageTransferParameter   = null;

    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter     incrementalTrainingParameter   = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter optimizeDecoderParameter       = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter optimizeBrightnessParameter    = null;

    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter exposureParameter              = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     maxPossibleExposureParameter_us   = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     exposureParameter_us            = null;

    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter     liquidLensEnableParameter      = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter lensControlParameter           = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter     optimizeFocusEnabledParameter  = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     liquidLensValueParameter       = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     sweepRangeLowParameter         = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     sweepRangeHighParameter        = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter sweepStepsParameter            = null;

    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter triggerTypeParameter           = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     burstLengthParameter           = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     intervalParameter              = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     intervalParameter_us           = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter     timeoutParameter               = null;

    /// <summary>
    /// Last snapshot given to DisplaySnapshot, kept even while the pane is hidden; GetSnapshot and
    /// the drag source read it.
    /// </summary>
    private Cognex.GalnoRia.DataMan.DataObjects.Snapshot                        latestSnapshot                 = null;
    /// <summary>
    /// Tells QuickSetupPane_VisibleChanged that a snapshot arrived and should be replayed when the
    /// pane is shown; Reset clears it.
    /// </summary>
    private bool                                                                  latestSnapshotChanged          = false;
    /// <summary>
    /// Created in Init with the viewer's manager and the history control; UnInit resets and drops
    /// it.
    /// </summary>
    private DragSourceReadResultHistory                                           DragSource                     = null;
    /// <summary>
    /// Serialize building and starting the exposure, focus and live-display update workers.
    /// </summary>
    private object exposureUpdateLock = new object();
    private object focusValuesUpdateLock = new object();
    private object liveDisplayUpdateLock = new object();

    /// <summary>
    /// State of a slider drag loop: ON while the user holds the slider and the parameter's
    /// ValueChanged handlers are detached, ShuttingDown after release until the next frame
    /// completion, and OFF when idle with handlers attached again.
    /// </summary>
    private enum LiveStatus
    {
        ON,
        ShuttingDown,
        OFF
    };
    /// <summary>
    /// Drag-loop state for the exposure slider; set by its mouse and key handlers and by the
    /// exposure worker callbacks.
    /// </summary>
    private LiveStatus tbExposureButtonIsDown = LiveStatus.OFF;
    /// <summary>
    /// Drag-loop state for the focus range bar; set by its mouse and key handlers and by the focus
    /// worker callbacks.
    /// </summary>
    private LiveStatus tbFocusButtonIsDown = LiveStatus.OFF;
    /// <summary>
    /// Last trigger state actually sent; Trigger compares against it to skip repeated on or off
    /// requests.
    /// </summary>
    private bool currentTriggerState = false;

    /// <summary>
    /// Most recent worker of each kind; its Completed and Failed handlers detach themselves through
    /// this field, and the field is overwritten whenever a new worker of that kind starts.
    /// </summary>
    private ManagerBase.ParameterValueUpdateWorkerM              exposureUpdateWorker = null;
    private ManagerBase.ParameterValueUpdateWorkerM              focusValuesUpdateWorker = null;
    private ManagerBase.LiveStreamFrameWorker liveStreamFrameWorkerExposure = null;
    private ManagerBase.LiveStreamFrameWorker liveStreamFrameWorkerFocus = null;
    private ManagerBase.LiveStreamFrameWorker liveStreamFrameWorker = null;
    private ManagerBase.ParameterValueUpdateWorkerM              liveDisplayUpdateWorker = null;


    #endregion


    #region initialization/uninitialization

  /// <summary>
  /// Builds the designer layout, localizes the title, and loads the button icons; the ImageIndex
  /// values assigned after each add assume the icons land at slots 0, 1 and 2 in the order added.
  /// </summary>
  public QuickSetupPane(IMainGuiManager mainGuiManager )
      : base(mainGuiManager)
    {
            InitializeComponent();

      this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

      // Text and TitleText get the localized pane name, while Name gets the English one.
      this.Text = TitleText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("QuickSetupPaneName");
      this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("QuickSetupPaneNameEnglish");

      System.Drawing.Icon iconTrigger = ImageListUtils.IconFromResource(@"Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.trigger.ico");
      ImageListUtils.AddIconImageToImageList(imageListButtons, iconTrigger);
      buttonTrigger.ImageIndex = 0;

      // Index 1 is shared by all navigation buttons that open another pane or dialog.
      System.Drawing.Icon iconSpanner = ImageListUtils.IconFromResource(@"Cognex.GalnoRia.DataMan.UI.Images.Icons.tasks.qkstngs.ico");
      ImageListUtils.AddIconImageToImageList(imageListButtons, iconSpanner);
      this.buttonTunePane.ImageIndex = 1;
      this.buttonImagerPane.ImageIndex = 1;
      this.buttonFocusPane.ImageIndex = 1;
      this.buttonSymbologyPane.ImageIndex = 1;
      this.buttonTriggerSettings.ImageIndex = 1;
      this.buttonExposure.ImageIndex = 1;
      this.buttonFocus.ImageIndex = 1;

      System.Drawing.Icon iconMonitor = ImageListUtils.IconFromResource(@"Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.Monitor.ico");
      ImageListUtils.AddIconImageToImageList(imageListButtons, iconMonitor);
      this.checkBoxLiveDisplay.ImageIndex = 2;

      // Must run before any Init call, because Init may overwrite these bounds.
      originalTextBoxIntervalBounds = textBoxInterval.Bounds;
      // Light changes made in the embedded light control request a fresh frame so the new lighting
      // shows.
      lightSettings.SegmentedLightValueChanged += lightSettings_SegmentedLightValueChanged;
    }

    /// <summary>
    /// Requests one forced live-stream frame; GetLiveStreamFrameForced does nothing while the pane
    /// is hidden or tuning is active.
    /// </summary>
    void lightSettings_SegmentedLightValueChanged(object sender, EventArgs e)
    {
      GetLiveStreamFrameForced();
    }

  /// <summary>
  /// Reapplies all localized strings. Texts that depend on the device are chosen from the
  /// parameters Init cached, so before Init the unit-less labels are used and the
  /// parameter-specific tooltips are skipped.
  /// </summary>
  public override void SetLanguage()
  {
    this.Text = TitleText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("QuickSetupPaneName");

    groupBoxImage.Text                    = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbImageDisplay");

    this.buttonTrigger.Text               = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("tbTrigger");
    this.checkBoxLiveDisplay.Text         = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbLiveDisplayEnabled");

    this.buttonTune.Text                  = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("btnTune");

    // The learn-code button text and tooltip come from the decoder state, not from a fixed
    // resource.
    this.buttonXPLearnCode_UpdateState();
    this.SetLearnCodeToolTip();

    this.buttonXPOptBrightness.Text       = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("bxpOptimizeBrightness");
    // The brightness tooltip shows the enumerated exposure's description if that form exists, else
    // the microsecond value.
    if (exposureParameter != null)
    {
      this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposure") + ": " + exposureParameter.ValueDescription);
    }
    else if (exposureParameter_us != null)
    {
      this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposure_us") + ": " + exposureParameter_us.ValueString);
    }
    this.buttonXPOptimizeFocus.Text       = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("btnOptimizeFocus");

    // Tooltip uses the tuning pane's own title so it matches the pane the button opens.
    if (PaneManager.TuningPane != null)
    {
      this.toolTipButtons.SetToolTip(this.buttonTunePane, PaneManager.TuningPane.TitleText);
    }

    // The imager, trigger and exposure buttons get the title of whichever settings pane is
    // currently shown, checking the light settings pane first; if neither is shown their tooltips
    // are left as they were.
    if (PaneManager.CurrentPanes.Contains(PaneManager.LightSettingsPane))
    {
      this.toolTipButtons.SetToolTip(this.buttonImagerPane, PaneManager.LightSettingsPane.TitleText);
      this.toolTipButtons.SetToolTip(this.buttonTriggerSettings, PaneManager.LightSettingsPane.TitleText);
      this.toolTipButtons.SetToolTip(this.buttonExposure, PaneManager.LightSettingsPane.TitleText);
    }
    else if (PaneManager.CurrentPanes.Contains(PaneManager.SetupSettingsPane))
    {
      this.toolTipButtons.SetToolTip(this.buttonImagerPane, PaneManager.SetupSettingsPane.TitleText);
      this.toolTipButtons.SetToolTip(this.buttonTriggerSettings, PaneManager.SetupSettingsPane.TitleText);
      this.toolTipButtons.SetToolTip(this.buttonExposure, PaneManager.SetupSettingsPane.TitleText);
    }
    
    this.toolTipButtons.SetToolTip(this.buttonFocusPane, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("dnFocusSettingsDialogName"));
    this.toolTipButtons.SetToolTip(this.buttonFocus, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("dnFocusSettingsDialogName"));
    
    if (PaneManager.SymbologyPane != null)
    {
      this.toolTipButtons.SetToolTip(this.buttonSymbologyPane, PaneManager.SymbologyPane.TitleText);
    }

    // The microsecond label is used only when the integer exposure exists; the enumerated form has
    // no unit.
    if (this.exposureParameter_us != null)
    {
      this.labelExposure.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposure_us");
    }
    else
    {
      this.labelExposure.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposureNoUnits");
    }
    // Focus is labelled in millimetres only while the liquid lens is enabled.
    if (liquidLensEnableParameter != null && liquidLensEnableParameter.Value)
    {
      this.labelFocusValue.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbFocusValueMm");
    }
    else
    {
      this.labelFocusValue.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblFocusNoUnits");
    }

    this.readResultHistory.SetLanguage();

    this.groupBoxImagerSettings.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("tabPageTriggerSettings");
    this.labelTriggerType.Text       = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblTriggerType");
    // Rebuilding the combo reloads the item names in the new language.
    if (triggerTypeParameter != null)
    {
      PaneUtils.InitEnumerationCombo(this.comboBoxTriggerType, triggerTypeParameter);
    }

    this.labelBurstLength.Text       = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblBurstLength");
    // The interval label follows the same millisecond-first choice as the interval text box.
    if (intervalParameter != null )
    {
      this.labelInterval.Text          = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblInterval");
    }
    else if (intervalParameter_us != null)
    {
      this.labelInterval.Text          = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblInterval_us");
    }
    this.labelTimeout.Text           = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("tbTimeout");

    this.zoomInToolStripMenuItem.Text    = UIResources.GetString("tttButtonItemZoomIn");
    this.zoomOutToolStripMenuItem.Text   = UIResources.GetString("tttButtonItemZoomOut");
    this.fitImageToolStripMenuItem.Text  = UIResources.GetString("tttButtonItemFitImage");

    // Each child control refreshes its own strings.
    if (lightSettings != null)
    {
      lightSettings.SetLanguage();
    }
    viewer.SetLanguage();
  }

  /// <summary>
  /// Assigning a manager stores it and runs Init only when its SetupContainer exists; assigning
  /// null runs UnInit and forgets the manager only if one was set, so a second null assignment does
  /// nothing.
  /// </summary>
  public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
    {
        get
        {
            return mManager;
        }
        set
        {
            if (value != null)
            {
                this.mManager = value;
        if (this.mManager.SetupContainer != null)
        {
          Init();
        }
            }
            else
            {
                if (this.mManager != null)
                {
                    UnInit();
                    this.mManager = null;
                }
            }
        }
    }

        /// <summary>
        /// Tells the host to dock this pane filling its container.
        /// </summary>
        [Browsable(true), System.ComponentModel.Category("Layout"),
        System.ComponentModel.Description("This is the dockstyle that the dialog was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get { return DockStyle.Fill; }
        }

    /// <summary>
    /// Suppresses this pane's progress reports while a tuning pane exists and tuning is active;
    /// otherwise passes them to the base class.
    /// </summary>
    protected override void OnProgressChanged(TaskProgressArgs e)
    {
      if (PaneManager.TuningPane == null || !mManager.TuningActive)
      {
        base.OnProgressChanged(e);
      }
    }


    /// <summary>
    /// Declares that this pane supports live display.
    /// </summary>
    [System.ComponentModel.Description("This indicates if the pane supports live display")]
    public override bool SupportsLiveDisplay
    {
      get { return true; }
    }

    /// <summary>
    /// On activation the host opens the quick-setup sub-panel and deselects the advanced tree node.
    /// </summary>
    public override void GetMainGuiSettingsOnPaneActivation(MainGuiSettings guiSettings)
    {
      guiSettings.ActivateQuickSetupSubPanel = true;
      guiSettings.DeselectAdvancedTreeNode   = true;
    }

    /// <summary>
    /// Example: a sweep from 12 to 40 gives the tooltip "12 - 40", 12 in the low box and 40 in the
    /// high box; without a sweep the tooltip is just the high value and the low box is empty.
    /// </summary>
    private void SetFocusSliderDisplayValues()
    {
      String toolTipStr = "";
      String[] toolTips = GetFocusValue();
      if (!String.IsNullOrEmpty(toolTips[0]))
      {
        toolTipStr = String.Format("{0} - {1}", toolTips[0], toolTips[1]);
      }
      else
      {
        toolTipStr = toolTips[1];
      }
      toolTipSliders.SetToolTip(cogRangeBarFocusRange, toolTipStr);
      textBoxFocusLow.Text = toolTips[0];
      textBoxFocusHigh.Text = toolTips[1];
    }
    /// <summary>
    /// Returns the string that should be used to populate the focus slider tooltip.
    /// </summary>
    /// <returns>String[0] will be non-empty if a 'focus sweep' is enabled - it will be the low value for the sweep.  String[1] will be non-empty - it will be the high focus value.</returns>
    private String[] GetFocusValue()
    {
      // Example with sweep-high present: steps 3, low 10, high 25 gives {"10", "25"}; steps 0
      // gives {"", "25"}; steps 3 with low and high both 25 gives {"", "25"}; steps 3 without a
      // low parameter leaves both empty. Without sweep-high the lens value fills index 1.
      String[] toolTips = new String[2];
      toolTips[1] = "";
      toolTips[0] = "";
      if (sweepRangeHighParameter != null)
      {
        if (sweepStepsParameter != null)
        {
          int step = sweepStepsParameter.Value;
          if (step == 0)
          {
            toolTips[1] = sweepRangeHighParameter.Value.ToString();
          }
          else if (sweepRangeLowParameter != null)
          {
            if (sweepRangeLowParameter.Value != sweepRangeHighParameter.Value)
            {
              toolTips[0] = sweepRangeLowParameter.Value.ToString();
              toolTips[1] = sweepRangeHighParameter.Value.ToString();
            }
            else
            {
              toolTips[1] = sweepRangeHighParameter.Value.ToString();
            }
          }
        }
        else
        {
          toolTips[1] = sweepRangeHighParameter.Value.ToString();
        }
      }
      else if (liquidLensValueParameter != null)
      {
        toolTips[1] = liquidLensValueParameter.Value.ToString();
      }
      else
      {
        toolTips[1] = "";
      }
      return toolTips;
    }

    /// <summary>
    /// The enumerated form shows the item text for the current value, the microsecond form shows
    /// the number.
    /// </summary>
    private void SetExposureSliderToolTip()
    {
      if (exposureParameter != null)
      {
        toolTipSliders.SetToolTip(trackBarExposure, exposureParameter.Val2Items[exposureParameter.Value].ToString());
      }
      else if (exposureParameter_us != null)
      {
        toolTipSliders.SetToolTip(trackBarExposure, exposureParameter_us.Value.ToString());
      }
    }

    private void SetExposureButtonToolTip()
    {
      if (exposureParameter != null)
      {
        toolTipButtons.SetToolTip(buttonXPOptBrightness, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposure") + ": " + exposureParameter.ValueDescription);
      }
      else if (exposureParameter_us != null)
      {
        toolTipButtons.SetToolTip(buttonXPOptBrightness, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposure_us") + ": " + exposureParameter_us.ValueString);
      }
    }

    /// <summary>
    /// The text box mirrors the parameter, not the slider, so after a failed update it shows what
    /// the device still holds.
    /// </summary>
    private void SetExposureTextboxText()
    {
      if (exposureParameter != null)
      {
        textBoxExposure.Text = exposureParameter.Val2Items[exposureParameter.Value].ToString();
      }
      else if (exposureParameter_us != null)
      {
        textBoxExposure.Text = exposureParameter_us.Value.ToString();
      }
    }

    /// <summary>
    /// Refreshes the slider tooltip, brightness button tooltip and exposure text box together from
    /// the cached exposure parameter.
    /// </summary>
    private void UpdateExposureValueDisplays()
    {
      SetExposureSliderToolTip();
      SetExposureButtonToolTip();
      SetExposureTextboxText();
    }

    /// <summary>
    /// Starts an image-file drag of latestSnapshot with copy effect through DragSource; the finally
    /// block logs the exit even if the drag throws.
    /// </summary>
    void Viewer_DoImageDragDrop(object sender, EventArgs e)
    {
      try
      {
        Debug.print(this, 3, string.Format("ResultsPane.Viewer_DoImageDragDrop(): entering"));
        this.DragSource.StartImageFileDragToExplorer(DragDropEffects.Copy, this.latestSnapshot);
      }
      finally
      {
        Debug.print(this, 3, string.Format("ResultsPane.Viewer_DoImageDragDrop(): exiting"));
      }
    }

    /// <summary>
    /// Binds the pane to mManager: for each parameter it looks it up by path, shows or hides its
    /// controls, loads range and value, registers it in mContentParameters and subscribes its
    /// ValueChanged handler; then it subscribes to manager, history and tuning events. UnInit must
    /// remove the same handlers.
    /// </summary>
    public void Init()
    {
      viewer.Manager = mManager;

      DragSource = new DragSourceReadResultHistory(viewer.Manager, this, readResultHistory);
      viewer.DoImageDragDrop += new EventHandler(Viewer_DoImageDragDrop);

      // Rebuilt from scratch so a repeated Init does not keep parameters from a previous device.
      mContentParameters.Clear();

      transferImageParameter = (BooleanParameter)(mManager.CurrentParameter(transferImagePathId));
      if (transferImageParameter != null)
      {
        transferImageParameter.ValueChanged += new ParameterValueChangedHandler(transferImageParameter_ValueChanged);
      }

      // Without a live display parameter the checkbox is hidden and the history stays enabled;
      // with one, the history is enabled only while live display is off, and
      // liveDisplayEnabledParameter_ValueChanged keeps both in step.
      liveDisplayEnabledParameter = (BooleanParameter)(mManager.CurrentParameter(liveDisplayEnabledPathId));
      if (liveDisplayEnabledParameter == null)
      {
        this.checkBoxLiveDisplay.Visible = false;
        readResultHistory.Enabled = true;
      }
      else
      {
        mContentParameters.Add(liveDisplayEnabledParameter);
        this.checkBoxLiveDisplay.Visible = true;
        this.checkBoxLiveDisplay.Checked = IsLiveDisplayEnabled();
        readResultHistory.Enabled = !IsLiveDisplayEnabled();
        liveDisplayEnabledParameter.ValueChanged += new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
      }
      // Looked up but not bound to any control here.
      activeImageTransferParameter = (BooleanParameter)mManager.CurrentParameter(activeImageTransferPathId);

      incrementalTrainingParameter = (BooleanParameter)(mManager.CurrentParameter(incrementalTrainingPathId));
      if (incrementalTrainingParameter != null)
      {
        incrementalTrainingParameter.ValueChanged += new ParameterValueChangedHandler(incrementalTrainingParameter_ValueChanged);
      }
      // Keeps the learn-code tooltip current with the manager's trained state text.
      mManager.TrainedStateChanged += new TrainedStateChangedEventHandler(this.mManager_TrainedStateChanged);

      // tuneVisible starts as whether an active tuning pane exists and becomes true if either
      // optimize parameter is present; it decides buttonTune.Visible further down.
      bool tuneVisible = false;

      // Enable/disable the Tune button if the Tuning Pane is visible or not.
      this.buttonTunePane.Visible = tuneVisible = PaneManager.TuningPane != null && PaneManager.TuningPane.Active;

      // Without decoder optimization both the learn-code and symbology buttons are hidden.
      optimizeDecoderParameter = (EnumerationParameter)(mManager.CurrentParameter(optimizeDecoderPathId));
      if (optimizeDecoderParameter == null)
      {
        this.buttonXPLearnCode.Visible = this.buttonSymbologyPane.Visible = false;
      }
      else
      {
        tuneVisible = true;
        mContentParameters.Add(optimizeDecoderParameter);
        this.buttonXPLearnCode.Visible = this.buttonSymbologyPane.Visible = true;
        buttonXPLearnCode_UpdateState();
        optimizeDecoderParameter.ValueChanged += new ParameterValueChangedHandler(optimizeDecoderParameter_ValueChanged);
      }
      

      // Without brightness optimization the brightness and imager-settings buttons are hidden.
      optimizeBrightnessParameter = (EnumerationParameter)(mManager.CurrentParameter(optimizeBrightnessPathId));
      if (optimizeBrightnessParameter == null)
      {
        this.buttonXPOptBrightness.Visible = buttonImagerPane.Visible = false;
      }
      else
      {
        tuneVisible = true;
        mContentParameters.Add(optimizeBrightnessParameter);
        this.buttonXPOptBrightness.Visible = this.buttonImagerPane.Visible = true;
      }

      exposureParameter = (EnumerationParameter)(mManager.CurrentParameter(dm75x0ExposurePathId));
      if (exposureParameter == null)
      {
        exposureParameter = (EnumerationParameter)(mManager.CurrentParameter(exposurePathId));
      }
      // For the enumerated exposure the slider moves by item index from 0 to Items.Count - 1, one
      // item per key or page step; e.g. five items give the range 0..4. The text box and min/max
      // labels are hidden, though the labels still receive the first and last item text.
      if (exposureParameter != null)
      {
        this.textBoxExposure.Visible = false;
        this.buttonExposure.Visible = false;
        this.labelExposureMin.Visible = false;
        this.labelExposureMax.Visible = false;
        
        mContentParameters.Add(exposureParameter);
        this.labelExposureMin.Text = exposureParameter.Items[0].ToString();
        this.labelExposureMax.Text = exposureParameter.Items[exposureParameter.Items.Count - 1].ToString();
        this.trackBarExposure.SmallChange = 1;
        this.trackBarExposure.LargeChange = 1;
        this.trackBarExposure.Minimum = 0;
        this.trackBarExposure.Maximum = exposureParameter.Items.Count - 1;
        // Val2Items maps the current value to its item and IndexOf turns that into the slider
        // position.
        this.trackBarExposure.Value = exposureParameter.Items.IndexOf(exposureParameter.Val2Items[exposureParameter.Value]);
        this.textBoxExposure.ReadOnly = true;
        UpdateExposureValueDisplays();

        mContentParameters.Add(exposureParameter);
        exposureParameter.ValueChanged += new ParameterValueChangedHandler(exposureParameter_ValueChanged);
      }

      // set up the maximum exposure parameter
      maxPossibleExposureParameter_us = (IntegerParameter)(mManager.CurrentParameter(maxPossibleExposurePathId_us));
      // Later changes of the maximum move the slider's upper bound.
      if (maxPossibleExposureParameter_us != null)
      {
        maxPossibleExposureParameter_us.ValueChanged += new ParameterValueChangedHandler(maxPossibleExposureParameter_us_ValueChanged);
      }

      // set up the exposure parameter
      exposureParameter_us = (IntegerParameter)(mManager.CurrentParameter(exposurePathId_us));
      // If the microsecond exposure also exists, this block runs after the enumerated one, so its
      // range, step sizes and visible controls replace those set above.
      if (exposureParameter_us != null)
      {
        this.textBoxExposure.Visible = true;
        this.buttonExposure.Visible = true;
        this.labelExposureMin.Visible = true;
        this.labelExposureMax.Visible = true;

        // Small and large steps come from the parameter: Step 10 gives 10 per arrow key and 50 per
        // page key.
        this.trackBarExposure.SmallChange = exposureParameter_us.Step;
        this.trackBarExposure.LargeChange = 5 * exposureParameter_us.Step;
        this.trackBarExposure.Minimum = exposureParameter_us.Min;
        // The upper bound is raised to the current value when that is higher, because
        // TrackBar.Value throws when set outside Minimum..Maximum; e.g. max possible 2000 with
        // current 2500 gives a range ending at 2500.
        this.trackBarExposure.Maximum = (maxPossibleExposureParameter_us != null) ? maxPossibleExposureParameter_us.Value : exposureParameter_us.Max;
        if (exposureParameter_us.Value > trackBarExposure.Maximum)
        {
          this.trackBarExposure.Maximum = exposureParameter_us.Value;
        }
        this.trackBarExposure.Value = exposureParameter_us.Value;
        this.labelExposureMin.Text = this.trackBarExposure.Minimum.ToString();
        if (maxPossibleExposureParameter_us != null)
        {
          // The max label shows the parameter's own text even when the slider was extended past
          // it.
          this.labelExposureMax.Text = maxPossibleExposureParameter_us.ValueString;
        }
        else
        {
          this.labelExposureMax.Text = this.trackBarExposure.Maximum.ToString();
        }
        this.textBoxExposure.Text = this.trackBarExposure.Value.ToString();
        this.textBoxExposure.ReadOnly = false;
        UpdateExposureValueDisplays();

        mContentParameters.Add(exposureParameter_us);
        exposureParameter_us.ValueChanged += new ParameterValueChangedHandler(exposureParameter_us_ValueChanged);
      }

      liquidLensEnableParameter = (BooleanParameter)(mManager.CurrentParameter(liquidLensEnablePathId));
      // The focus-settings button works only while the liquid lens is enabled.
      this.buttonFocus.Enabled = (liquidLensEnableParameter != null && liquidLensEnableParameter.Value == true);

      lensControlParameter = (EnumerationParameter)(mManager.CurrentParameter(lensControlPathId));
      if (lensControlParameter != null)
      {
        mContentParameters.Add(lensControlParameter);
        lensControlParameter.ValueChanged += new ParameterValueChangedHandler(lensControlParameter_ValueChanged);
      }

      // Must be looked up before the enable check, which prefers this parameter's State expression
      // when it exists.
      optimizeFocusEnabledParameter = (BooleanParameter)(mManager.CurrentParameter(optimizeFocusEnabledPathId));
      SetEnableOptimizeFocusButton();

      sweepRangeLowParameter = (IntegerParameter)(mManager.CurrentParameter(sweepRangeLowPathId));
      if (sweepRangeLowParameter != null)
      {
        mContentParameters.Add(sweepRangeLowParameter);
        sweepRangeLowParameter.ValueChanged += new ParameterValueChangedHandler(sweepRangeLowParameter_ValueChanged);
      }

      sweepRangeHighParameter = (IntegerParameter)(mManager.CurrentParameter(sweepRangeHighPathId));
      if (sweepRangeHighParameter != null)
      {
        mContentParameters.Add(sweepRangeHighParameter);
        // The focus button tooltip reads the sweep-high value, so it is set once the parameter is
        // known.
        SetOptimizeFocusTooltip();
        sweepRangeHighParameter.ValueChanged += new ParameterValueChangedHandler(sweepRangeHighParameter_ValueChanged);
      }

      sweepStepsParameter = (EnumerationParameter)(mManager.CurrentParameter(sweepStepsPathId));
      if (sweepStepsParameter != null)
      {
        mContentParameters.Add(sweepStepsParameter);
        sweepStepsParameter.ValueChanged += new ParameterValueChangedHandler(sweepStepsParameter_ValueChanged);
      }

      // The plain lens value is used only when there is no sweep-high parameter and the device ID
      // matches the one checked here; otherwise it stays null.
      if (sweepRangeHighParameter == null)
      {
        if (mManager.IsDeviceIDOneOf(DeviceID.DMV74))
        {
          liquidLensValueParameter = (IntegerParameter)(mManager.CurrentParameter(liquidLensValuePathId));
        }
        else
        {
          liquidLensValueParameter = null;
        }
        if (liquidLensValueParameter != null)
        {
          mContentParameters.Add(liquidLensValueParameter);
          SetOptimizeFocusTooltip();
          liquidLensValueParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensValue_ValueChanged);
        }
      }
      // Add focus range controls to display
      if (sweepRangeLowParameter != null && sweepRangeHighParameter != null)
      {
        cogRangeBarFocusRange.Minimum = sweepRangeLowParameter.Min;
        cogRangeBarFocusRange.Maximum = sweepRangeHighParameter.Max;
        cogRangeBarFocusRange.Value1 = sweepRangeLowParameter.Value;
        cogRangeBarFocusRange.Value2 = sweepRangeHighParameter.Value;
        cogRangeBarFocusRange.SmallChange = sweepRangeHighParameter.Step;
        cogRangeBarFocusRange.LargeChange = 5 * sweepRangeHighParameter.Step;
        cogRangeBarFocusRange.Value1Visible = IsSweepEnabled();
        cogRangeBarFocusRange.Value2Visible = true;
      }
      else if (sweepRangeHighParameter != null)
      {
        cogRangeBarFocusRange.Minimum = sweepRangeHighParameter.Min;
        cogRangeBarFocusRange.Maximum = sweepRangeHighParameter.Max;
        cogRangeBarFocusRange.Value1 = sweepRangeHighParameter.Value;
        cogRangeBarFocusRange.Value2 = sweepRangeHighParameter.Value;
        cogRangeBarFocusRange.SmallChange = sweepRangeHighParameter.Step;
        cogRangeBarFocusRange.LargeChange = 5 * sweepRangeHighParameter.Step;
        cogRangeBarFocusRange.Value1Visible = false;
        cogRangeBarFocusRange.Value2Visible = true;
      }
      // Add variable focus lens controls to display
      else if (liquidLensValueParameter != null)
      {
        cogRangeBarFocusRange.Minimum = liquidLensValueParameter.Min;
        cogRangeBarFocusRange.Maximum = liquidLensValueParameter.Max;
        cogRangeBarFocusRange.Value1 = liquidLensValueParameter.Value;
        cogRangeBarFocusRange.Value2 = liquidLensValueParameter.Value;
        cogRangeBarFocusRange.SmallChange = liquidLensValueParameter.Step;
        cogRangeBarFocusRange.LargeChange = 5 * liquidLensValueParameter.Step;
        cogRangeBarFocusRange.Value1Visible = false;
        cogRangeBarFocusRange.Value2Visible = true;
      }
      else
      {
        cogRangeBarFocusRange.Minimum = 0;
        cogRangeBarFocusRange.Maximum = 100;
        cogRangeBarFocusRange.Value1 = 0;
        cogRangeBarFocusRange.Value2 = 0;
        cogRangeBarFocusRange.SmallChange = 1;
        cogRangeBarFocusRange.LargeChange = 5;
        cogRangeBarFocusRange.Value1Visible = false;
        cogRangeBarFocusRange.Value2Visible = true;
      }
      // Min/max labels mirror the configured range, and each value box is visible only when its
      // handle is.
      labelFocusMin.Text = cogRangeBarFocusRange.Minimum.ToString();
      labelFocusMax.Text = cogRangeBarFocusRange.Maximum.ToString();
      textBoxFocusLow.Visible = cogRangeBarFocusRange.Value1Visible;
      textBoxFocusHigh.Visible = cogRangeBarFocusRange.Value2Visible;
      GetFocusValue();
      SetFocusSliderDisplayValues();

      // Without a trigger type parameter its label and combo are hidden.
      triggerTypeParameter = (EnumerationParameter)(mManager.CurrentParameter(triggerTypePathId));
      if (triggerTypeParameter == null)
      {
        this.labelTriggerType.Visible   = false;
        this.comboBoxTriggerType.Visible = false;
      }
      else
      {
        mContentParameters.Add(triggerTypeParameter);
        this.labelTriggerType.Visible   = true;
        this.comboBoxTriggerType.Visible = true;
        PaneUtils.InitEnumerationCombo(this.comboBoxTriggerType, triggerTypeParameter);
        triggerTypeParameter.ValueChanged += new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
      }

      burstLengthParameter = (IntegerParameter)(mManager.CurrentParameter(burstLengthPathId));
      if (burstLengthParameter == null)
      {
        this.labelBurstLength.Visible    = false;
        this.numericUpDownBurstLength.Visible = false;
      }
      else
      {
        // Maximum, Minimum and Increment are loaded before Value so the value is checked against
        // the device's range.
        mContentParameters.Add(burstLengthParameter);
        this.numericUpDownBurstLength.Visible = true;
        this.labelBurstLength.Visible    = true;
        this.numericUpDownBurstLength.Maximum    = burstLengthParameter.Max;
        this.numericUpDownBurstLength.Minimum    = burstLengthParameter.Min;
        this.numericUpDownBurstLength.Increment = burstLengthParameter.Step;
        this.numericUpDownBurstLength.Value      = burstLengthParameter.Value;

        burstLengthParameter.ValueChanged += new ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
      }

      // Both interval forms may exist and either one shows the interval box. The millisecond form
      // restores the designer bounds, the microsecond form aligns the box with the timeout box's
      // left edge and width; when both exist the microsecond bounds and text remain because they
      // are applied last.
      bool triggerSettingsVisible = false;
      intervalParameter = (IntegerParameter)(mManager.CurrentParameter(intervalPathId));
      if (intervalParameter != null)
      {
        mContentParameters.Add(intervalParameter);
        triggerSettingsVisible = true;
        textBoxInterval.Bounds = originalTextBoxIntervalBounds;
        textBoxInterval.Text = intervalParameter.ValueString;

        intervalParameter.ValueChanged += new ParameterValueChangedHandler(intervalParameter_ValueChanged);
        }
      intervalParameter_us = (IntegerParameter)(mManager.CurrentParameter(intervalPathId_us));
      if (intervalParameter_us != null)
      {
        mContentParameters.Add(intervalParameter_us);
        triggerSettingsVisible = true;
        textBoxInterval.Bounds = new Rectangle(textBoxTimeout.Left, originalTextBoxIntervalBounds.Top, textBoxTimeout.Width, originalTextBoxIntervalBounds.Height);
        textBoxInterval.Text = intervalParameter_us.ValueString;

        intervalParameter_us.ValueChanged += new ParameterValueChangedHandler(intervalParameter_us_ValueChanged);
        }

      this.labelInterval.Visible = triggerSettingsVisible;
      this.textBoxInterval.Visible = triggerSettingsVisible;

      // Without a timeout parameter its label and box are hidden.
      timeoutParameter = (IntegerParameter)(mManager.CurrentParameter(timeoutPathId));
      if (timeoutParameter == null)
      {
        this.labelTimeout.Visible = false;
        this.textBoxTimeout.Visible = false;
        }
      else
      {
        mContentParameters.Add(timeoutParameter);
        this.labelTimeout.Visible = true;
        this.textBoxTimeout.Visible = true;
        textBoxTimeout.Text = timeoutParameter.ValueString;

        timeoutParameter.ValueChanged += new ParameterValueChangedHandler(timeoutParameter_ValueChanged);
      }


      // main button startup state
      this.buttonTune.Visible = tuneVisible;

      // Optimize-focus and focus-settings buttons are shown only when the device supports focus
      // optimization; the settings button is enabled only if the light settings pane holds an
      // active dialog under the localized focus dialog name.
      bool showFocus = DeviceUtils.IsOptimizeFocusSupported(mManager);
      buttonXPOptimizeFocus.Visible = showFocus;
      buttonFocusPane.Visible = showFocus;
      buttonFocusPane.Enabled = (PaneManager.LightSettingsPane != null &&
        PaneManager.LightSettingsPane.Dialogs.ContainsKey(Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("dnFocusSettingsDialogName")) &&
        PaneManager.LightSettingsPane.Dialogs[Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("dnFocusSettingsDialogName")].Active);

      tuneVisible = true;

      SetLearnCodeToolTip();

      // Every image source below ends in DisplaySnapshot, which decides what the viewer shows.
      mManager.SnapshotArrivedTuning += this.mManager_SnapshotArrivedTuning;
      mManager.SnapshotArrived += this.mManager_SnapshotArrived;
      mManager.SnapshotCanceled += new EventHandler(mManager_SnapshotCanceled);
      mManager.PresentationSvgArrived += new SetupToolBusinessLayer.SnapShotHandler(this.mManager_PresentationSvgArrived);

      mManager.LiveStreamFrameArrived += new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
      mManager.ProcessMonitorStateChanged += new BooleanHandler(mManager_ProcessMonitorStateChanged);
      mManager.ImageAreaArrived += this.mManager_ImageAreaArrived;

    mManager.CanTrainChanged += new CanTrainChangedEventHandler(mManager_CanTrainChanged);

      // The history must be initialised with the manager before its events are useful;
      // ImageHistoryCleared is subscribed through the type name, so it is a static event and a
      // clear from any history instance resets this viewer.
      readResultHistory.Init(mManager);
      readResultHistory.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(this.readResultHistory_CodeReadArrived);
      readResultHistory.SnapshotArrived += new SetupToolBusinessLayer.SnapShotHandler(this.readResultHistory_SnapshotArrived);
      ReadResultHistory.ImageHistoryCleared += new EventHandler(this.readResultHistory_ImageHistoryCleared);
      readResultHistory.DisplaySnapshot += new SetupToolBusinessLayer.SnapShotHandler(this.readResultHistory_ImageReadyToBeDisplayed);

      // Only subscribed when a tuning pane exists; UnInit applies the same condition.
      if (PaneManager.TuningPane != null)
      {
        PaneManager.TuningPane.TuningActive_ValueChanged += TuningPane_TuningActive_ValueChanged;
      }
      if (lightSettings != null)
      {
        lightSettings.Init(mManager);
      }

      SubscribeDependentParams();
    }

    /// <summary>
    /// Reverses Init by removing each handler with a new delegate instance, which works because
    /// delegate removal matches on target and method; then it resets the child controls, this
    /// pane's state and the base class.
    /// </summary>
    public void UnInit()
    {
      // The drag source exists only when a preceding Init created it.
      if (DragSource != null)
      {
        // Clears the drag source before it is dropped.
        DragSource.Reset();
      }
      DragSource = null;

      viewer.DoImageDragDrop -= new EventHandler(Viewer_DoImageDragDrop);
      // Detaches the viewer from the manager so it no longer uses it.
      viewer.Manager = null;

      if (transferImageParameter != null)
      {
        transferImageParameter.ValueChanged -= new ParameterValueChangedHandler(transferImageParameter_ValueChanged);
      }

      if (liveDisplayEnabledParameter != null)
      {
        liveDisplayEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
      }

      mManager.TrainedStateChanged -= new TrainedStateChangedEventHandler(this.mManager_TrainedStateChanged);

      if (incrementalTrainingParameter != null)
      {
        incrementalTrainingParameter.ValueChanged -= new ParameterValueChangedHandler(incrementalTrainingParameter_ValueChanged);
      }
      if (optimizeDecoderParameter != null)
      {
        optimizeDecoderParameter.ValueChanged -= new ParameterValueChangedHandler(optimizeDecoderParameter_ValueChanged);
      }

      if (exposureParameter != null)
      {
        exposureParameter.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_ValueChanged);
      }

      if (maxPossibleExposureParameter_us != null)
      {
        maxPossibleExposureParameter_us.ValueChanged -= new ParameterValueChangedHandler(maxPossibleExposureParameter_us_ValueChanged);
      }

      if (exposureParameter_us != null)
      {
        exposureParameter_us.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_us_ValueChanged);
      }

      if (lensControlParameter != null)
      {
        lensControlParameter.ValueChanged -= new ParameterValueChangedHandler(lensControlParameter_ValueChanged);
      }

      if (liquidLensValueParameter != null)
      {
        liquidLensValueParameter.ValueChanged -= new ParameterValueChangedHandler(liquidLensValue_ValueChanged);
      }

      if (sweepRangeLowParameter != null)
      {
        sweepRangeLowParameter.ValueChanged -= new ParameterValueChangedHandler(sweepRangeLowParameter_ValueChanged);
      }

      if (sweepRangeHighParameter != null)
      {
        sweepRangeHighParameter.ValueChanged -= new ParameterValueChangedHandler(sweepRangeHighParameter_ValueChanged);
      }

      if (sweepStepsParameter != null)
      {
        sweepStepsParameter.ValueChanged -= new ParameterValueChangedHandler(sweepStepsParameter_ValueChanged);
      }

      if (triggerTypeParameter != null)
      {
        triggerTypeParameter.ValueChanged -= new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
      }

      if (burstLengthParameter != null)
      {
        burstLengthParameter.ValueChanged -= new ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
      }

      if (intervalParameter != null)
      {
        intervalParameter.ValueChanged -= new ParameterValueChangedHandler(intervalParameter_ValueChanged);
        }
      if (intervalParameter_us != null)
      {
        intervalParameter_us.ValueChanged -= new ParameterValueChangedHandler(intervalParameter_us_ValueChanged);
        }

      if (timeoutParameter != null)
      {
        timeoutParameter.ValueChanged -= new ParameterValueChangedHandler(timeoutParameter_ValueChanged);
      }

      // The light control undoes its own Init.
      if( lightSettings != null )
      {
        lightSettings.UnInit();
      }

    // Manager-level events are removed only when a manager is still set.
    if (this.mManager != null)
        {
      this.mManager.SnapshotArrivedTuning -= this.mManager_SnapshotArrivedTuning;
      this.mManager.SnapshotArrived -= this.mManager_SnapshotArrived;
      this.mManager.SnapshotCanceled -= new EventHandler(mManager_SnapshotCanceled);
      this.mManager.PresentationSvgArrived -= new SetupToolBusinessLayer.SnapShotHandler(this.mManager_PresentationSvgArrived);

      this.mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
      this.mManager.ProcessMonitorStateChanged -= new BooleanHandler(mManager_ProcessMonitorStateChanged);
      this.mManager.ImageAreaArrived -= this.mManager_ImageAreaArrived;
      this.mManager.CanTrainChanged -= new CanTrainChangedEventHandler(mManager_CanTrainChanged);
    }

      // The history's events are removed before it is uninitialised.
      if (readResultHistory != null)
      {
        readResultHistory.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(this.readResultHistory_CodeReadArrived);
        readResultHistory.SnapshotArrived -= new SetupToolBusinessLayer.SnapShotHandler(this.readResultHistory_SnapshotArrived);
        ReadResultHistory.ImageHistoryCleared -= new EventHandler(this.readResultHistory_ImageHistoryCleared);
        readResultHistory.DisplaySnapshot -= new SetupToolBusinessLayer.SnapShotHandler(this.readResultHistory_ImageReadyToBeDisplayed);
        readResultHistory.UnInit();
      }

      if (PaneManager.TuningPane != null)
      {
        PaneManager.TuningPane.TuningActive_ValueChanged -= TuningPane_TuningActive_ValueChanged;
      }

      UnSubscribeDependentParams();

      // Final cleanup: table view nodes first, then this pane's Reset, then the base class.
      ClearTableViewNodes();
      Reset();
      UnInitPaneBase();

    }
        #endregion

        #region standard event handling functions

        /// <summary>
        /// DisplaySnapshot returns early while the pane is hidden, so a snapshot that arrived then
        /// is shown here when the pane becomes visible.
        /// </summary>
        private void QuickSetupPane_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible && this.latestSnapshotChanged)
            {
                this.DisplaySnapshot(this.latestSnapshot);
            }
        }

    /// <summary>
    /// For one device ID it draws a black separator line between the tune row and the brightness
    /// row, extended 8 pixels past both buttons. With the designer layout the tune button spans y
    /// 3..27 and the brightness button starts at 37, so the line runs at y 32 from x -5 to x 212.
    /// </summary>
    private void panelTuneParams_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      if( mManager != null )
      {
        if (mManager.IsDeviceIDOneOf(DeviceID.SR40))
        {
          using (Graphics graphics = panelTuneParams.CreateGraphics())
          {
            Pen pen = new Pen(System.Drawing.Color.FromArgb(0, 0, 0));
            int xStart = buttonTune.Left - 8;
            int xEnd = buttonTunePane.Right + 8;
            int y = (buttonTune.Bottom + buttonXPOptBrightness.Top) / 2;
            graphics.DrawLine(pen, xStart, y, xEnd, y);
          }
        }
      }
    }

    #endregion
        #region Copy/Cut/Paste

    #region Cut
    /// <summary>
    /// Works only while visible: a focused burst, interval or timeout box with a selection is cut,
    /// and the request is forwarded to readResultHistory as well.
    /// </summary>
    [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    public override void Cut()
    {
      if (!this.Visible)
      {
        return;
      }

      if (numericUpDownBurstLength.SelectionLength > 0 && numericUpDownBurstLength.Focused)
      {
        numericUpDownBurstLength.Cut();
      }

      if (textBoxInterval.SelectionLength > 0 && textBoxInterval.Focused)
      {
        textBoxInterval.Cut();
      }

      if (textBoxTimeout.SelectionLength > 0 && textBoxTimeout.Focused)
      {
        textBoxTimeout.Cut();
      }

      readResultHistory.Cut();
    }
    #endregion
        #region Copy
    /// <summary>
    /// Works only while visible: the focused combo copies its displayed text, the focused burst,
    /// interval or timeout box copies its selection, and the request is forwarded to
    /// readResultHistory as well.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    [System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Copy()
    {
      if (!this.Visible)
      {
        return;
      }

      if (comboBoxTriggerType.Focused)
      {
        // Passing true keeps the text on the clipboard after the application exits.
        System.Windows.Forms.Clipboard.SetDataObject(comboBoxTriggerType.Text, true);
      }

      if (numericUpDownBurstLength.SelectionLength > 0 && numericUpDownBurstLength.Focused)
      {
        numericUpDownBurstLength.Copy();
      }

      if (textBoxInterval.SelectionLength > 0 && textBoxInterval.Focused)
      {
        textBoxInterval.Copy();
      }

      if (textBoxTimeout.SelectionLength > 0 && textBoxTimeout.Focused)
      {
        textBoxTimeout.Copy();
      }

      readResultHistory.Copy();
    }
        #endregion
        #region Paste
		/// <summary>
		/// Works only while visible and only for text on the clipboard; the focused burst, interval
		/// or timeout box receives it, and readResultHistory is asked to paste too.
		/// </summary>
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[System.ComponentModel.Browsable(false)]
    [System.ComponentModel.ReadOnly(true)]
    public override void Paste()
    {
      if (!this.Visible)
      {
        return;
      }

      IDataObject pasteObject = System.Windows.Forms.Clipboard.GetDataObject();

      if (!pasteObject.GetDataPresent(System.Windows.Forms.DataFormats.Text))
      {
        // not text data - cannot paste
        return;
      }


      if (numericUpDownBurstLength.Focused)
      {
        numericUpDownBurstLength.Paste();
      }

      if (textBoxInterval.Focused)
      {
        textBoxInterval.Paste();
      }

      if (textBoxTimeout.Focused)
      {
        textBoxTimeout.Paste();
      }

      readResultHistory.Paste();
    }
#endregion
		#endregion

    #region Mouse shit

    /// <summary>
    /// Raised after each change of zoomFac so the host can refresh its zoom controls.
    /// </summary>
    public event EventHandler ZoomFacChanged;


    private void OnZoomFacChanged(EventArgs e)
    {
      if (ZoomFacChanged != null)
        ZoomFacChanged(this, e);
    }

    /// <summary>
    /// Converts the cursor position captured at menu opening into viewer coordinates by subtracting
    /// the screen origin of the viewer's rectangle; e.g. cursor (500, 300) with that origin at
    /// (400, 250) zooms in around (100, 50).
    /// </summary>
    private void menuItemZI_Click(object sender, EventArgs e)
    {
      Point relMouseEventArgs = new Point(this.lastMousePos.X - this.viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X,
                                        this.lastMousePos.Y - this.viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);

      this.ZoomIn(relMouseEventArgs);
    }

    /// <summary>
    /// Same coordinate conversion as zoom in, then zooms out around that point.
    /// </summary>
    private void menuItemZO_Click(object sender, EventArgs e)
    {
      Point relMouseEventArgs = new Point(this.lastMousePos.X - this.viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X,
                                         this.lastMousePos.Y - this.viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);
      this.ZoomOut(relMouseEventArgs);
    }

    /// <summary>
    /// Same coordinate conversion, then resets the zoom to 1.
    /// </summary>
    private void menuItemFI_Click(object sender, EventArgs e)
    {
      Point relMouseEventArgs = new Point(this.lastMousePos.X - this.viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X,
                                         this.lastMousePos.Y - this.viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);
      this.FitImage(relMouseEventArgs);
    }

    /// <summary>
    /// Only acts while mouseDown is true and mouseDownLiveDisplayOn is false. Each call stops any
    /// pending timer and starts a new one, so live display is switched off 500 ms after the last
    /// call.
    /// </summary>
    private void RestartLiveDisplayOffEventTimer()
    {
      if (mouseDown && !mouseDownLiveDisplayOn)
      {
            if (timerLiveDisplayOffEvent != null)
            {
              timerLiveDisplayOffEvent.Stop();
            }
            timerLiveDisplayOffEvent = new System.Windows.Forms.Timer();
                timerLiveDisplayOffEvent.Interval = millisecondsDelayLiveStream;
                timerLiveDisplayOffEvent.Tick += new EventHandler(this.timerLiveDisplayOffEvent_Tick);
                timerLiveDisplayOffEvent.Start();
        }
    }

    /// <summary>
    /// The timer fires once, then live display is switched off through the update worker.
    /// </summary>
    private void timerLiveDisplayOffEvent_Tick(object sender, EventArgs e)
    {
      timerLiveDisplayOffEvent.Stop();

      this.SetLiveDisplayNoWaitCursor(false);
    }

    /// <summary>
    /// Single display path for all images. It stops the viewer blanking timer, caches the snapshot
    /// and marks it changed, and returns early while hidden so QuickSetupPane_VisibleChanged can
    /// show it later.
    /// </summary>
    private void DisplaySnapshot(Snapshot snapshot)
    {
      this.timerViewer.Stop();

      this.latestSnapshot        = snapshot;
      this.latestSnapshotChanged = true;

      if (!this.Visible)
      {
        return;
      }

      this.viewer.Snapshot = snapshot;

      // Blue is used only when a history row is selected and there is no image, black otherwise.
      Color defaultBackColor = readResultHistory.SelectedRow == null ? Color.Black : Color.Blue;
      // A null snapshot also clears the overlay.
      if (this.viewer.Snapshot == null)
            {
        this.viewer.BackColor = defaultBackColor;
        this.viewer.SvgOverlay = null;
            }
            else if (this.viewer.Image == null && (null != snapshot.SvgData))
            {
                this.viewer.BackColor = Color.Black;
            }

      // Final background: black whenever the viewer has an image, otherwise the default chosen
      // above.
      if (this.viewer.Image == null)
      {
        this.viewer.BackColor = defaultBackColor;
      }
      else
      {
        this.viewer.BackColor = Color.Black;
      }

      // The overlay follows the snapshot's SVG data, or is cleared for a null snapshot.
      this.viewer.SvgOverlay = (null != snapshot) ? snapshot.SvgData : null;

      // The manager gets the same snapshot, and ImageDisplayed listeners are notified.
      this.mManager.SetImageWindowSnapshot(snapshot);
      OnImageDisplayed(EventArgs.Empty);
        }


        #endregion
        #region others

    /// <summary>
    /// Resets zoom to 1 and shows nothing; called when the image history is cleared.
    /// </summary>
    public void ClearHistory()
    {
      this.zoomFac = 1.0f;
      viewer.Zoom(new System.Drawing.Point(-1, -1), 1.0f);
      DisplaySnapshot(null);
    }

    /// <summary>
    /// Called to reset the state of the pane
    /// </summary>
    public override void Reset()
    {
      // Stopping both timers and forcing both loops OFF ends any slider drag; a frame completion
      // arriving afterwards sees OFF and does not restart its timer.
      timerExposure.Stop();
      tbExposureButtonIsDown = LiveStatus.OFF;

      timerFocus.Stop();
      tbFocusButtonIsDown = LiveStatus.OFF;

      // The cached snapshot is dropped so a later visibility change does not replay it.
      latestSnapshot = null;
      latestSnapshotChanged = false;
    }

    /// <summary>
    /// Forwards the reset to the history control.
    /// </summary>
    public override void ResetReadResultHistory()
    {
      this.readResultHistory.Reset();
    }

    /// <summary>
    /// Builds the tooltip text from the manager's trained state; does nothing before a manager is
    /// set.
    /// </summary>
    private void SetLearnCodeToolTip()
    {
      if (mManager != null)
      {
        SetLearnCodeToolTip(mManager.GenerateTrainedStateText());
      }
    }

    /// <summary>
    /// An empty string clears the tooltip, null shows the localized "untrained" text, and any other
    /// text is shown as given; the empty check comes first, and null never matches it.
    /// </summary>
    private void SetLearnCodeToolTip(string text)
    {
      if (text == "")
      {
        toolTipButtons.SetToolTip(this.buttonXPLearnCode, string.Empty);
      }
      else if (text == null)
      {
        toolTipButtons.SetToolTip(this.buttonXPLearnCode, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("sbUntrained"));
      }
      else
      {
        toolTipButtons.SetToolTip(this.buttonXPLearnCode, text);
      }
    }


    /// <summary>
    /// Applies the computed state to the optimize-focus button and returns it.
    /// </summary>
    private bool SetEnableOptimizeFocusButton()
    {
      bool enableOptimizeFocus = QueryEnableOptimizeFocusButton();
      buttonXPOptimizeFocus.Enabled = enableOptimizeFocus;
      return enableOptimizeFocus;
    }

    /// <summary>
    /// The first matching rule decides. When the optimize-focus parameter exists, its State
    /// expression alone decides and the later live display, process monitor, tuning, trigger mode,
    /// sweep and lens control rules are not reached.
    /// </summary>
    private bool QueryEnableOptimizeFocusButton()
    {
      bool enable = false;

      if (liquidLensEnableParameter == null || liquidLensEnableParameter.Value == false) // the legacy system doesn't support focus
      {
        enable = false;
      }
      else if (optimizeFocusEnabledParameter != null)
      {
        enable = mManager.EvaluateExpression(optimizeFocusEnabledParameter.State, optimizeFocusEnabledParameter);
      }
      else if (IsLiveDisplayEnabled())
      {
        enable = false;
      }
      else if (mManager.ProcessMonitorEnabled)
      {
        enable = false;
      }
      else if ((mManager != null && mManager.TuningActive))
      {
        enable = false;
      }
      else if (mManager.DeviceID != DeviceID.SR40 && triggerTypeParameter != null &&
              triggerTypeParameter.ValueDescription != "Single (external)" &&
              triggerTypeParameter.ValueDescription != "Burst (external)" &&
              triggerTypeParameter.ValueDescription != "Self (internal)" &&
              triggerTypeParameter.ValueDescription != "Continuous (external)")
      {
        enable = false;
      }
      else if (mManager.DeviceID == DeviceID.SR40 && sweepStepsParameter != null && sweepStepsParameter.Value != 0)
      {
        enable = false;
      }
      else if (lensControlParameter != null && lensControlParameter.ValueDescription == "Height Sensor")
      {
        enable = false;
      }
      else
      {
        enable = true;
      }

      return enable;
    }

    /// <summary>
    /// Applies the computed state to the brightness button.
    /// </summary>
    private void SetEnabledOptimizeBrightness()
    {
      this.buttonXPOptBrightness.Enabled = QueryEnableOptimizeBrightness();
    }

    /// <summary>
    /// When the brightness parameter exists its State expression decides; otherwise the button is
    /// available only while process monitoring, tuning and live display are all off.
    /// </summary>
    private bool QueryEnableOptimizeBrightness()
    {
      if (optimizeBrightnessParameter != null)
      {
        return mManager.EvaluateExpression(optimizeBrightnessParameter.State, optimizeBrightnessParameter);
      }
      else
      {
        bool processMonitorEnabled = mManager.ProcessMonitorEnabled;
        bool tuningActive = mManager.TuningActive;
        bool liveDisplayEnabled = IsLiveDisplayEnabled();
        return (!processMonitorEnabled && !tuningActive && !liveDisplayEnabled);
      }
    }

    /// <summary>
    /// Re-reads the lens enable parameter and overwrites the cached field as a side effect; returns
    /// false when the parameter is missing.
    /// </summary>
    public bool IsLiquidLensPresent()
    {
      // determine if this setup supports liquid lens.
      liquidLensEnableParameter = (BooleanParameter)(mManager.CurrentParameter(liquidLensEnablePathId));

      bool result = (liquidLensEnableParameter != null);
      if (result)
      {
        result = liquidLensEnableParameter.Value;
      }
      return result;
    }

    /// <summary>
    /// A missing live display parameter counts as live display off.
    /// </summary>
    private bool IsLiveDisplayEnabled()
    {
      bool result = (liveDisplayEnabledParameter != null) && (liveDisplayEnabledParameter.Value);
      return result;
    }

    /// <summary>
    /// Process monitoring or live display always disables tuning. With an active tuning pane the
    /// button is enabled; without one, at least two of focus, brightness and code training must be
    /// available; e.g. focus and code gives enabled, brightness alone gives disabled.
    /// </summary>
    private void SetEnableTuneButton()
    {
      bool enableFocus = QueryEnableOptimizeFocusButton();
      bool enableBrightness = QueryEnableOptimizeBrightness();
      bool enableCode;
      bool enableImage;
      mManager.CanTrainCodeOrImage(out enableCode, out enableImage);
      bool blockTuning = mManager.ProcessMonitorEnabled || IsLiveDisplayEnabled();

      bool tuningPaneExists = (PaneManager.TuningPane != null && PaneManager.TuningPane.Active);

      bool setButtonTuneButtonEnabled;
      if (blockTuning)
      {
        setButtonTuneButtonEnabled = false;
      }
      else if (!tuningPaneExists)
      {
        if ((enableFocus && enableBrightness) || (enableFocus && enableCode))
        {
          setButtonTuneButtonEnabled = true;
        }
        else if ((enableBrightness && enableCode))
        {
          setButtonTuneButtonEnabled = true;
        }
        else
        {
          setButtonTuneButtonEnabled = false;
        }
      }
      else
      {
        setButtonTuneButtonEnabled = true;
      }

      this.buttonTune.Enabled = setButtonTuneButtonEnabled;
    }

    #endregion
        #region Trigger

    /// <summary>
    /// Sends a trigger on or off only when it differs from currentTriggerState and the manager is
    /// connected; the state is recorded only after sending, so a request while disconnected is
    /// retried by the next call.
    /// </summary>
    private void Trigger(bool on)
    {
      if (on == this.currentTriggerState)
      {
        return;
      }

      Cognex.GalnoRia.DataMan.Business.TriggerState state;

      if (on)
      {
        state = TriggerState.On;
      }
      else
      {
        state = TriggerState.Off;
      }

      if (mManager != null && mManager.Connected)
      {
        mManager.StartSerialTriggerWorker(state);
        currentTriggerState = on;
      }
    }
        #endregion

    /// <summary>
    /// Step two of the exposure loop: the parameter write finished, so detach and request a forced
    /// frame, whose completion decides whether the loop continues.
    /// </summary>
    private void exposureUpdateWorker_Completed(object sender, EventArgs e)
    {
        exposureUpdateWorker.Completed -= this.exposureUpdateWorker_Completed;
        exposureUpdateWorker.Failed -= new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.exposureUpdateWorker_Failed);
        GetLiveStreamFrameForcedExposure();
    }

    /// <summary>
    /// Ends the exposure loop after a failed write: re-attach the handlers detached at the start of
    /// the drag, log the message, mark OFF and refresh the readouts from the parameter.
    /// </summary>
    private void exposureUpdateWorker_Failed(object sender, TaskMessageArgs e)
    {
        exposureUpdateWorker.Completed -= this.exposureUpdateWorker_Completed;
        exposureUpdateWorker.Failed -= new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.exposureUpdateWorker_Failed);
      if (exposureParameter_us != null)
      {
        exposureParameter_us.ValueChanged += new ParameterValueChangedHandler(exposureParameter_us_ValueChanged);
      }

      if (exposureParameter != null)
      {
        exposureParameter.ValueChanged += new ParameterValueChangedHandler(exposureParameter_ValueChanged);
        }
        Debug.print(this, (int)Debug.DebugLevel.Warning, e.Message);
      tbExposureButtonIsDown = LiveStatus.OFF;
      UpdateExposureValueDisplays();
    }

    /// <summary>
    /// Step one of the exposure loop. Inside an AutoTransmitParameterDisabler scope the slider
    /// position is written into the parameter, then the changed parameter is sent through an update
    /// worker. For the enumerated form the position is an item index: position 2 selects Items[2],
    /// and Items2Val turns that item into the stored integer.
    /// </summary>
    private void UpdateExposureFromSlider()
    {
      lock (exposureUpdateLock)
      {
        ContentParameterCollection changedParameters = new ContentParameterCollection();

        using (new AutoTransmitParameterDisabler(mManager))
        {
          if (exposureParameter != null)
          {
            exposureParameter.Value = (int)exposureParameter.Items2Val[exposureParameter.Items[this.trackBarExposure.Value]];
        changedParameters.Add(exposureParameter);
          }
          else if (exposureParameter_us != null)
          {
            exposureParameter_us.Value = this.trackBarExposure.Value;
            changedParameters.Add(exposureParameter_us);
        }
        }
        Debug.print(this, (int)Debug.DebugLevel.Info, "creating exposure update worker");
        exposureUpdateWorker = mManager.GetParameterValueUpdateWorkerM(changedParameters, false);
        exposureUpdateWorker.Completed += this.exposureUpdateWorker_Completed;
        exposureUpdateWorker.Failed += new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.exposureUpdateWorker_Failed);
        exposureUpdateWorker.StartWorker();
    }
    }

    /// <summary>
    /// Write finished: request a forced frame and refresh the focus readouts from the parameters.
    /// </summary>
    private void focusValuesUpdateWorker_Completed(object sender, EventArgs e)
    {
      focusValuesUpdateWorker.Completed -= this.focusValuesUpdateWorker_Completed;
      focusValuesUpdateWorker.Failed -= new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.focusValuesUpdateWorker_Failed);
      GetLiveStreamFrameForcedFocus();
      SetFocusSliderDisplayValues();
    }

    /// <summary>
    /// A failed focus write re-attaches the focus handlers, logs the message and refreshes the
    /// readouts from the parameters.
    /// </summary>
    private void focusValuesUpdateWorker_Failed(object sender, TaskMessageArgs e)
    {
      focusValuesUpdateWorker.Completed -= this.focusValuesUpdateWorker_Completed;
      focusValuesUpdateWorker.Failed -= new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.focusValuesUpdateWorker_Failed);
      if (liquidLensValueParameter != null)
      {
        liquidLensValueParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensValue_ValueChanged);
      }
      if (sweepRangeLowParameter != null)
      {
        sweepRangeLowParameter.ValueChanged += new ParameterValueChangedHandler(sweepRangeLowParameter_ValueChanged);
      }
      if (sweepRangeHighParameter != null)
      {
        sweepRangeHighParameter.ValueChanged += new ParameterValueChangedHandler(sweepRangeHighParameter_ValueChanged);
      }
      Debug.print(this, (int)Debug.DebugLevel.Warning, e.Message);
      SetFocusSliderDisplayValues();
    }

    /// <summary>
    /// Writes the range bar into the focus parameters and sends them with one update worker. The
    /// lens value takes the high handle; with sweep steps 0 the low end is collapsed onto the high
    /// end, so handles at 20 and 35 send low 35 and high 35, while with steps 3 they send 20 and
    /// 35.
    /// </summary>
    private void UpdateFocusValuesFromSlider()
    {
      lock (focusValuesUpdateLock)
      {
        ContentParameterCollection changedParameters = new ContentParameterCollection();

        using (new AutoTransmitParameterDisabler(mManager))
        {
          if (liquidLensValueParameter != null)
          {
            liquidLensValueParameter.Value = this.cogRangeBarFocusRange.Value2;
            changedParameters.Add(liquidLensValueParameter);
          }
          int stepLow = this.cogRangeBarFocusRange.Value1;
          int stepHigh = this.cogRangeBarFocusRange.Value2;
          if (sweepStepsParameter != null)
          {
            if (sweepStepsParameter.Value == 0)
            {
              stepLow = stepHigh;
            }
          }
          if (sweepRangeLowParameter != null)
          {
            sweepRangeLowParameter.Value = stepLow;
            changedParameters.Add(sweepRangeLowParameter);
          }
          if (sweepRangeHighParameter != null)
          {
            sweepRangeHighParameter.Value = stepHigh;
            changedParameters.Add(sweepRangeHighParameter);
          }
        }
        {
          focusValuesUpdateWorker = mManager.GetParameterValueUpdateWorkerM(changedParameters, false);
          focusValuesUpdateWorker.Completed += this.focusValuesUpdateWorker_Completed;
          focusValuesUpdateWorker.Failed += new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.focusValuesUpdateWorker_Failed);
          focusValuesUpdateWorker.StartWorker();
        }
      }
    }

    /// <summary>
    /// The live display worker detaches its handlers when it finishes.
    /// </summary>
    private void liveDisplayUpdateWorker_Completed(object sender, EventArgs e)
     {
      liveDisplayUpdateWorker.Completed -= this.liveDisplayUpdateWorker_Completed;
      liveDisplayUpdateWorker.Failed -= new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.liveDisplayUpdateWorker_Failed);
    }

    /// <summary>
    /// A failed live display change is only logged; the handlers are detached as on completion.
    /// </summary>
    private void liveDisplayUpdateWorker_Failed(object sender, Cognex.GalnoRia.DataMan.DataObjects.TaskMessageArgs e)
    {
      Debug.print(this, (int)Debug.DebugLevel.Warning, e.Message);
      liveDisplayUpdateWorker.Completed -= this.liveDisplayUpdateWorker_Completed;
      liveDisplayUpdateWorker.Failed -= new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(this.liveDisplayUpdateWorker_Failed);
        }
    /// <summary>
    /// Requests one frame through GetLiveStreamFrameWorker(false, true) only while the pane is
    /// visible and tuning is not active; otherwise nothing is started and no completion handler
    /// runs.
    /// </summary>
    private void GetLiveStreamFrameForcedExposure()
      {
        if (this.Visible)
        {
          if (PaneManager.TuningPane == null || !mManager.TuningActive)
          {
          liveStreamFrameWorkerExposure = mManager.GetLiveStreamFrameWorker(false, true);
          liveStreamFrameWorkerExposure.Completed += new EventHandler(liveStreamFrameWorkerExposure_Completed);
          liveStreamFrameWorkerExposure.Failed += new TaskMessageHandler(liveStreamFrameWorkerExposure_Failed);
          liveStreamFrameWorkerExposure.StartWorker();
          }
        }
    }

    /// <summary>
    /// A failed frame ends the exposure loop the same way as a failed write: handlers back on, OFF,
    /// readouts refreshed.
    /// </summary>
    private void liveStreamFrameWorkerExposure_Failed(object sender, Cognex.GalnoRia.DataMan.DataObjects.TaskMessageArgs e)
      {
      liveStreamFrameWorkerExposure.Completed -= new EventHandler(liveStreamFrameWorkerExposure_Completed);
      liveStreamFrameWorkerExposure.Failed -= new TaskMessageHandler(liveStreamFrameWorkerExposure_Failed);
        if (exposureParameter_us != null)
        {
          exposureParameter_us.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_us_ValueChanged);
        }
        if (exposureParameter != null)
        {
          exposureParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_ValueChanged);
        }
      tbExposureButtonIsDown = LiveStatus.OFF;
      UpdateExposureValueDisplays();
    }

    /// <summary>
    /// Step three of the exposure loop. When the state is ON the timer restarts for the next write.
    /// When it is ShuttingDown the handlers are re-attached and the state set to OFF, and the timer
    /// still restarts once, so the final slider position is sent; that last cycle's completion sees
    /// OFF and stops.
    /// </summary>
    private void liveStreamFrameWorkerExposure_Completed(object sender, EventArgs e)
      {
      liveStreamFrameWorkerExposure.Completed -= new EventHandler(liveStreamFrameWorkerExposure_Completed);
      liveStreamFrameWorkerExposure.Failed -= new TaskMessageHandler(liveStreamFrameWorkerExposure_Failed);

        if (tbExposureButtonIsDown != LiveStatus.OFF)
        {
          if (tbExposureButtonIsDown == LiveStatus.ShuttingDown)
          {
            if (exposureParameter_us != null)
            {
              exposureParameter_us.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_us_ValueChanged);
            }
            if (exposureParameter != null)
            {
              exposureParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_ValueChanged);
            }
            tbExposureButtonIsDown = LiveStatus.OFF;
            UpdateExposureValueDisplays();
          }
          timerExposure.Start();
        }
        
      }

    /// <summary>
    /// Focus counterpart of GetLiveStreamFrameForcedExposure, with the same visibility and tuning
    /// conditions.
    /// </summary>
    private void GetLiveStreamFrameForcedFocus()
    {
      if (this.Visible)
      {
        if (PaneManager.TuningPane == null || !mManager.TuningActive)
        {
          liveStreamFrameWorkerFocus = mManager.GetLiveStreamFrameWorker(false, true);
          liveStreamFrameWorkerFocus.Completed += new EventHandler(liveStreamFrameWorkerFocus_Completed);
          liveStreamFrameWorkerFocus.Failed += new TaskMessageHandler(liveStreamFrameWorkerFocus_Failed);
          liveStreamFrameWorkerFocus.StartWorker();
        }
      }
    }

    /// <summary>
    /// A failed focus frame re-attaches the lens value and sweep handlers.
    /// </summary>
    private void liveStreamFrameWorkerFocus_Failed(object sender, Cognex.GalnoRia.DataMan.DataObjects.TaskMessageArgs e)
    {
    liveStreamFrameWorkerFocus.Completed -= new EventHandler(liveStreamFrameWorkerFocus_Completed);
    liveStreamFrameWorkerFocus.Failed -= new TaskMessageHandler(liveStreamFrameWorkerFocus_Failed);
      if (liquidLensValueParameter != null)
        {
          liquidLensValueParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.liquidLensValue_ValueChanged);
        }
        if (sweepRangeLowParameter != null)
        {
          sweepRangeLowParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeLowParameter_ValueChanged);
        }
        if (sweepRangeHighParameter != null)
        {
          sweepRangeHighParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeHighParameter_ValueChanged);
        }
      }

    /// <summary>
    /// Same continuation rule as the exposure loop: restart the timer while the state is not OFF,
    /// and on ShuttingDown re-attach the handlers and switch to OFF first, leaving one final write.
    /// </summary>
    private void liveStreamFrameWorkerFocus_Completed(object sender, EventArgs e)
    {
      liveStreamFrameWorkerFocus.Completed -= new EventHandler(liveStreamFrameWorkerFocus_Completed);
      liveStreamFrameWorkerFocus.Failed -= new TaskMessageHandler(liveStreamFrameWorkerFocus_Failed);

      if (tbFocusButtonIsDown != LiveStatus.OFF)
      {
        if (tbFocusButtonIsDown == LiveStatus.ShuttingDown)
        {
          if (liquidLensValueParameter != null)
          {
            liquidLensValueParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.liquidLensValue_ValueChanged);
          }
          if (sweepRangeLowParameter != null)
          {
            sweepRangeLowParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeLowParameter_ValueChanged);
          }
          if (sweepRangeHighParameter != null)
          {
            sweepRangeHighParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeHighParameter_ValueChanged);
          }
          tbFocusButtonIsDown = LiveStatus.OFF;
        }
        timerFocus.Start();
      }
    }

    /// <summary>
    /// Fire-and-forget frame request without completion handlers, used after light changes.
    /// </summary>
    private void GetLiveStreamFrameForced()
        {
        if (this.Visible)
        {
            if (PaneManager.TuningPane == null || !mManager.TuningActive)
            {
          liveStreamFrameWorker = mManager.GetLiveStreamFrameWorker(false, true);
          liveStreamFrameWorker.StartWorker();
            }
        }
    }


    /// <summary>
    /// Writes the live display flag and sends it. The worker is created only on the first call and
    /// started again on later calls.
    /// </summary>
    private void SetLiveDisplayNoWaitCursor(bool liveDisplay)
        {
      lock (liveDisplayUpdateLock)
      {
        ContentParameterCollection changedParameters = new ContentParameterCollection();

        using (new AutoTransmitParameterDisabler(mManager))
        {
          if (liveDisplayEnabledParameter != null)
          {
            liveDisplayEnabledParameter.Value = liveDisplay;
            changedParameters.Add(liveDisplayEnabledParameter);
          }

          if (liveDisplayUpdateWorker == null)
          {
            liveDisplayUpdateWorker = mManager.GetParameterValueUpdateWorkerM(changedParameters, false);
            liveDisplayUpdateWorker.Completed += new EventHandler(liveDisplayUpdateWorker_Completed);
            liveDisplayUpdateWorker.Failed += new TaskMessageHandler(liveDisplayUpdateWorker_Failed);
          }
          liveDisplayUpdateWorker.StartWorker();
        }
      }
    }


    /// <summary>
    /// Shows the sweep-high value with the millimetre caption, or the lens value with the plain
    /// caption; with neither parameter the tooltip is left unchanged.
    /// </summary>
    private void SetOptimizeFocusTooltip()
    {
      String parameterName = null;
      String parameterString = null;
      if (sweepRangeHighParameter != null)
      {
        parameterName = UIResources.GetString("gbFocusValueMm");
        parameterString = sweepRangeHighParameter.ValueString;
      }
      else if (liquidLensValueParameter != null)
      {
        parameterName = UIResources.GetString("gbFocusValue");
        parameterString = liquidLensValueParameter.ValueString;
      }
      if (parameterName != null && parameterString != null)
      {
        toolTipButtons.SetToolTip(this.buttonXPOptimizeFocus, parameterName + ": " + parameterString);
      }
    }


    /// <summary>
    /// Records where the menu was opened, in screen coordinates, for the zoom items.
    /// </summary>
    private void contextMenuStripPB_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      lastMousePos.X = System.Windows.Forms.Cursor.Position.X;
      lastMousePos.Y = System.Windows.Forms.Cursor.Position.Y;
    }


    #region mManager_ callbacks
    /// <summary>
    /// Regular snapshots go straight to the display path.
    /// </summary>
    private void mManager_SnapshotArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
    {
      DisplaySnapshot(e.Snapshot);
    }

    /// <summary>
    /// A tuning image clears the history selection first, then is displayed; skipped once the pane
    /// is disposed.
    /// </summary>
    private void mManager_SnapshotArrivedTuning(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
    {
      if (!this.IsDisposed)
      {
        readResultHistory.ClearSelection(true);
        DisplaySnapshot(e.Snapshot);
      }
    }

    /// <summary>
    /// A cancelled snapshot resets the status text to the connected message with zero progress.
    /// </summary>
    private void mManager_SnapshotCanceled(object sender, EventArgs e)
    {
      if (!this.IsDisposed)
      {
        TaskProgressArgs progress = new TaskProgressArgs(0, 0, 0, UIResources.GetString("connectedString"));
        OnProgressChanged(progress);
      }
    }

    /// <summary>
    /// Displays the presentation, resets zoom to 1 with both zoom items enabled, and sets
    /// mPresentationSvgPresent so the next viewer timer tick keeps its overlay.
    /// </summary>
    private void mManager_PresentationSvgArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
      {
      if (!this.IsDisposed)
      {
        DisplaySnapshot(e.Snapshot);
        this.zoomFac = 1.0f;
        this.zoomInToolStripMenuItem.Enabled = true;
        this.zoomOutToolStripMenuItem.Enabled = true;
        viewer.Zoom(new System.Drawing.Point(-1, -1), zoomFac);
        OnZoomFacChanged(EventArgs.Empty);
        this.mPresentationSvgPresent = true;
      }
    }

    /// <summary>
    /// Null frames are ignored.
    /// </summary>
    private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
    {
      // the live display status depends on the specific time we sent it, i.e. the query for this data is always fresh
      if (e.LiveStreamFrame != null)
      {
        readResultHistory.ClearSelection(true);
        // receive the live stream images - we know they are images and not id-results since we requested ForceDisplay
        DisplaySnapshot(e.LiveStreamFrame);
      }
    }

    /// <summary>
    /// Recomputes everything process monitoring blocks: the three optimize buttons, light control,
    /// trigger, live display and the exposure and focus inputs.
    /// </summary>
    private void mManager_ProcessMonitorStateChanged(Object sender, BooleanEventArgs e)
    {
      SetEnabledOptimizeBrightness();
      SetEnableOptimizeFocusButton();
      SetEnableTuneButton();

      // Adapt LightSettingsPane
      lightSettings.Active = !mManager.ProcessMonitorEnabled;
      // Adapt trigger button
      this.buttonTrigger.Enabled = !mManager.ProcessMonitorEnabled;
      // Adapt LiveDisplay check box
      this.checkBoxLiveDisplay.Enabled = !mManager.ProcessMonitorEnabled;

      // Adapt exposure input (lable & slider)
      ContentParameter exposure = null;
      // The enumerated exposure takes precedence over the microsecond one, as in Init.
      if (exposureParameter != null)
      {
        exposure = exposureParameter;
      }
      else if (exposureParameter_us != null)
      {
        exposure = exposureParameter_us;
      }

      if (exposure == null)
      {
        // With a parameter, the exposure inputs are enabled only when monitoring is off and its
        // State expression holds; without one, only the monitoring state counts.
        this.trackBarExposure.Enabled = this.labelExposure.Enabled = this.labelExposureMin.Enabled = this.labelExposureMax.Enabled = this.textBoxExposure.Enabled =
          !mManager.ProcessMonitorEnabled;
      }
      else
      {
        this.trackBarExposure.Enabled = this.labelExposure.Enabled = this.labelExposureMin.Enabled = this.labelExposureMax.Enabled = this.textBoxExposure.Enabled =
          !mManager.ProcessMonitorEnabled ? mManager.EvaluateExpression(exposure.State, exposure) : false;
      }

      // Adapt focus and range input (label & 2 slider)
      this.cogRangeBarFocusRange.Enabled = this.textBoxFocusHigh.Enabled = this.textBoxFocusLow.Enabled =
        this.labelFocusMin.Enabled = this.labelFocusMax.Enabled = this.labelFocusValue.Enabled = IsFocusTrackBarEnabled();
    }

    /// <summary>
    /// Image areas use the same display path as snapshots.
    /// </summary>
    private void mManager_ImageAreaArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
    {
      DisplaySnapshot(e.Snapshot);
    }

    /// <summary>
    /// Learn-code follows the manager's code training ability, and the tune button is recomputed
    /// because code training counts toward it.
    /// </summary>
    private void mManager_CanTrainChanged(object sender, CanTrainChangedEventArgs e)
    {
      this.buttonXPLearnCode.Enabled = e.CanTrainCode;
      this.SetEnableTuneButton();
    }

    #endregion

    #region readResultHistory callbacks

    /// <summary>
    /// Each code read restarts the 500 ms viewer timer; unless an image reaches DisplaySnapshot
    /// first, timerViewer_Tick blanks the viewer. When image transfer is off or its parameter is
    /// missing, the viewer is blanked to blue at once.
    /// </summary>
    private void readResultHistory_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
    {
      this.timerViewer.Stop();
      this.timerViewer.Start();

      bool transferSnapshot = (transferImageParameter != null) && transferImageParameter.Value;
      if (!transferSnapshot)
      {
        this.viewer.BackColor = Color.Blue;
        this.viewer.SvgOverlay = null;
        this.viewer.Snapshot = null;
      }
    }

    /// <summary>
    /// Turns snapshot transfer progress into status text: e.g. Value 30 of Maximum 100 reports
    /// "transferring image", and Value 100 reports the connected message.
    /// </summary>
    private void snapshotWorker_ProgressChanged(Object sender, TaskProgressArgs e)
    {
      if (!this.IsDisposed)
      {
        string text = null;

        if (e.Value < e.Maximum)
        {
          text = UIResources.GetString("StatusBarStatusTransferringImage");
        }
        else
        {
          text = UIResources.GetString("connectedString");
        }

        TaskProgressArgs progressEvent = new TaskProgressArgs(e.Minimum, e.Maximum, e.Value, text);
        OnProgressChanged(progressEvent);
      }
    }

    /// <summary>
    /// A snapshot taken from the history is shown and the status returns to the connected message.
    /// </summary>
    private void readResultHistory_SnapshotArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
    {
      DisplaySnapshot(e.Snapshot);
      OnProgressChanged(new TaskProgressArgs(0, 0, 0, UIResources.GetString("FormMainConnected")));
    }

    /// <summary>
    /// The static history-cleared event resets zoom and empties the viewer.
    /// </summary>
    private void readResultHistory_ImageHistoryCleared(object sender, EventArgs e)
    {
      ClearHistory();
    }

    /// <summary>
    /// History rows selected for display use the same display path.
    /// </summary>
    void readResultHistory_ImageReadyToBeDisplayed(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
    {
      DisplaySnapshot(e.Snapshot);
    }
    #endregion

    #region TuningPane_ callback

    /// <summary>
    /// While tuning runs the tune button reads "Cancel", and the same controls as for process
    /// monitoring are recomputed with the running flag as the blocker.
    /// </summary>
    private void TuningPane_TuningActive_ValueChanged(Object sender, BooleanEventArgs e)
    {
      bool running = e.Value;

      this.buttonTune.Text = running ? Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("Cancel") : Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("btnTune");

      SetEnabledOptimizeBrightness();
      SetEnableOptimizeFocusButton();
      SetEnableTuneButton();

      // Adapt LightSettingsPane
      lightSettings.Active = !running;
      // Adapt trigger button
      this.buttonTrigger.Enabled = !running;
      // Adapt LiveDisplay check box
      this.checkBoxLiveDisplay.Enabled = !running;

      // Adapt exposure input (lable & slider)
      ContentParameter exposure = null;
      // Same enumerated-first choice and State check as in mManager_ProcessMonitorStateChanged.
      if (exposureParameter != null)
      {
        exposure = exposureParameter;
      }
      else if (exposureParameter_us != null)
      {
        exposure = exposureParameter_us;
      }

      if (exposure == null)
      {
        this.trackBarExposure.Enabled = this.labelExposure.Enabled = this.labelExposureMin.Enabled = this.labelExposureMax.Enabled = this.textBoxExposure.Enabled =
          !running;
      }
      else
      {
        this.trackBarExposure.Enabled = this.labelExposure.Enabled = this.labelExposureMin.Enabled = this.labelExposureMax.Enabled = this.textBoxExposure.Enabled =
          !running ? mManager.EvaluateExpression(exposure.State, exposure) : false;
      }

      // Adapt focus and range input (label & 2 slider)
      this.cogRangeBarFocusRange.Enabled = this.textBoxFocusHigh.Enabled = this.textBoxFocusLow.Enabled =
        this.labelFocusMin.Enabled = this.labelFocusMax.Enabled = this.labelFocusValue.Enabled = IsFocusTrackBarEnabled();
    }

    /// <summary>
    /// Starts from the State expression of sweep-high, or of the lens value when there is no
    /// sweep-high; if sweep-low exists its State result replaces that. A lens control described as
    /// "Height Sensor", process monitoring or active tuning then forces false.
    /// </summary>
    private bool IsFocusTrackBarEnabled()
    {
      bool result = false;
      if (sweepRangeHighParameter != null)
      {
        result = mManager.EvaluateExpression(sweepRangeHighParameter.State, sweepRangeHighParameter);
      }
      else if (liquidLensValueParameter != null)
      {
        result = mManager.EvaluateExpression(liquidLensValueParameter.State, liquidLensValueParameter);
      }
      if (sweepRangeLowParameter != null)
      {
        result = mManager.EvaluateExpression(sweepRangeLowParameter.State, sweepRangeLowParameter);
      }

      if (lensControlParameter != null && lensControlParameter.ValueDescription == "Height Sensor")
      {
        result = false;
      }
      // Adapt to process monitor state
      else if (mManager.ProcessMonitorEnabled)
      {
        result = false;
      }
      // Adapt to tuning state
      else if ((PaneManager.TuningPane != null) && (mManager != null) && mManager.TuningActive)
      {
        result = false;
      }
      return result;
    }
    #endregion

    #region parameter change callbacks
    /// <summary>
    /// Re-evaluates the Show and State expressions of every cached parameter whenever a dependent
    /// parameter changes, then the tune button; when both forms of exposure or interval exist, the
    /// microsecond block runs second and its result decides.
    /// </summary>
    protected override void paramToSubscribe_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      if (null == this.mManager)
      {
        return;
      }

      if (null != liveDisplayEnabledParameter)
      {
        this.checkBoxLiveDisplay.Visible = mManager.EvaluateExpression(liveDisplayEnabledParameter.Show, liveDisplayEnabledParameter);
        this.checkBoxLiveDisplay.Enabled = mManager.EvaluateExpression(liveDisplayEnabledParameter.State, liveDisplayEnabledParameter);
      }

      if (null != optimizeBrightnessParameter)
      {
        this.buttonXPOptBrightness.Visible = this.buttonImagerPane.Visible = mManager.EvaluateExpression(optimizeBrightnessParameter.Show, optimizeBrightnessParameter);
        this.buttonXPOptBrightness.Enabled = mManager.EvaluateExpression(optimizeBrightnessParameter.State, optimizeBrightnessParameter);
      }

      if (null != exposureParameter)
      {
        this.trackBarExposure.Visible = this.labelExposure.Visible = this.labelExposureMin.Visible = this.labelExposureMax.Visible = this.textBoxExposure.Visible =
          mManager.EvaluateExpression(exposureParameter.Show, exposureParameter);

        this.trackBarExposure.Enabled = this.labelExposure.Enabled = this.labelExposureMin.Enabled = this.labelExposureMax.Enabled = this.textBoxExposure.Enabled =
          mManager.EvaluateExpression(exposureParameter.State, exposureParameter);
      }
        if (null != exposureParameter_us)
        {
        this.trackBarExposure.Visible = this.labelExposure.Visible = this.labelExposureMin.Visible = this.labelExposureMax.Visible = this.textBoxExposure.Visible =
          mManager.EvaluateExpression(exposureParameter_us.Show, exposureParameter_us);

        this.trackBarExposure.Enabled = this.labelExposure.Enabled = this.labelExposureMin.Enabled = this.labelExposureMax.Enabled = this.textBoxExposure.Enabled =
          mManager.EvaluateExpression(exposureParameter_us.State, exposureParameter_us);
        }

      this.cogRangeBarFocusRange.Enabled = this.textBoxFocusHigh.Enabled = this.textBoxFocusLow.Enabled =
        this.labelFocusMin.Enabled = this.labelFocusMax.Enabled = this.labelFocusValue.Enabled = this.IsFocusTrackBarEnabled();

      if( null != triggerTypeParameter )
      {
        this.labelTriggerType.Visible = this.comboBoxTriggerType.Visible = mManager.EvaluateExpression(triggerTypeParameter.Show, triggerTypeParameter);
        this.labelTriggerType.Enabled = this.comboBoxTriggerType.Enabled = mManager.EvaluateExpression(triggerTypeParameter.State, triggerTypeParameter);
      }

      if (null != this.burstLengthParameter)
      {
        this.labelBurstLength.Visible = this.numericUpDownBurstLength.Visible = mManager.EvaluateExpression(burstLengthParameter.Show, burstLengthParameter);
        this.labelBurstLength.Enabled = this.numericUpDownBurstLength.Enabled = mManager.EvaluateExpression(burstLengthParameter.State, burstLengthParameter);
      }

      if (null != intervalParameter)
      {
        this.labelInterval.Visible = this.textBoxInterval.Visible = mManager.EvaluateExpression(intervalParameter.Show, intervalParameter);
        this.labelInterval.Enabled = this.textBoxInterval.Enabled = mManager.EvaluateExpression(intervalParameter.State, intervalParameter);
      }
      if (null != intervalParameter_us)
      {
        this.labelInterval.Visible = this.textBoxInterval.Visible = mManager.EvaluateExpression(intervalParameter_us.Show, intervalParameter_us);
        this.labelInterval.Enabled = this.textBoxInterval.Enabled = mManager.EvaluateExpression(intervalParameter_us.State, intervalParameter_us);
        }

      if (null != timeoutParameter)
      {
        this.labelTimeout.Visible = this.textBoxTimeout.Visible = mManager.EvaluateExpression(timeoutParameter.Show, timeoutParameter);
        this.labelTimeout.Enabled = this.textBoxTimeout.Enabled = mManager.EvaluateExpression(timeoutParameter.State, timeoutParameter);
      }

      SetEnableTuneButton();
    }


    private void transferImageParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
    }

    /// <summary>
    /// Device-side live display changes update the checkbox, the history's enabled state and the
    /// three buttons that live display blocks.
    /// </summary>
    private void liveDisplayEnabledParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.checkBoxLiveDisplay.Checked = this.IsLiveDisplayEnabled();
      this.readResultHistory.Enabled = !this.IsLiveDisplayEnabled();
      SetEnabledOptimizeBrightness();
      SetEnableOptimizeFocusButton();
      SetEnableTuneButton();
    }

    /// <summary>
    /// The bxpLearnCodeType text is used when decoder optimization is described as "off" or
    /// incremental training is on; otherwise bxpCodeTypeLearned, which is also used when neither
    /// parameter exists.
    /// </summary>
    private void buttonXPLearnCode_UpdateState()
    {
      if (optimizeDecoderParameter != null && optimizeDecoderParameter.ValueDescription == "off")
      {
        buttonXPLearnCode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("bxpLearnCodeType");
      }
      else if (incrementalTrainingParameter != null)
      {
        if (incrementalTrainingParameter.Value == true)
        {
          buttonXPLearnCode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("bxpLearnCodeType");
        }
        else
        {
          buttonXPLearnCode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("bxpCodeTypeLearned");
        }
      }
      else
      {
        buttonXPLearnCode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("bxpCodeTypeLearned");
      }
    }

    /// <summary>
    /// Incremental training changes the learn-code text.
    /// </summary>
    private void incrementalTrainingParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.buttonXPLearnCode_UpdateState();
    }

    /// <summary>
    /// Shows the trained state text the manager sends, with the empty and null rules of
    /// SetLearnCodeToolTip.
    /// </summary>
    private void mManager_TrainedStateChanged(object sender, TrainedStateChangedEventArgs eventArgs)
    {
      SetLearnCodeToolTip(eventArgs.TrainStateText);
    }

    /// <summary>
    /// Decoder optimization changes the learn-code text.
    /// </summary>
    private void optimizeDecoderParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.buttonXPLearnCode_UpdateState();
    }

    /// <summary>
    /// Device-side enumerated exposure changes move the slider to the matching item index and
    /// refresh the readouts. During a drag this handler is detached, so it only runs while the
    /// slider is idle. It also marks the manager as having parameter changes.
    /// </summary>
    private void exposureParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposure") + ": " + exposureParameter.ValueDescription);
      this.trackBarExposure.Value = exposureParameter.Items.IndexOf(exposureParameter.Val2Items[exposureParameter.Value]);
      UpdateExposureValueDisplays();
      RestartLiveDisplayOffEventTimer();
      mManager.AnyParameterChanges = true;

    }
    /// <summary>
    /// A new maximum moves the slider's upper bound and the max label.
    /// </summary>
    private void maxPossibleExposureParameter_us_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      trackBarExposure.Maximum = maxPossibleExposureParameter_us.Value;
      labelExposureMax.Text = maxPossibleExposureParameter_us.ValueString;
    }

    /// <summary>
    /// The upper bound is raised first when the new value exceeds it, because TrackBar.Value throws
    /// outside Minimum..Maximum; e.g. maximum 2000 and value 2200 moves the bound to 2200.
    /// </summary>
    private void exposureParameter_us_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
      toolTipButtons.SetToolTip(buttonXPOptBrightness, Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblExposure_us") + ": " + exposureParameter_us.ValueString);
      if (exposureParameter_us.Value > trackBarExposure.Maximum)
      {
        trackBarExposure.Maximum = exposureParameter_us.Value;
      }
      trackBarExposure.Value = exposureParameter_us.Value;
      UpdateExposureValueDisplays();
      RestartLiveDisplayOffEventTimer();
      mManager.AnyParameterChanges = true;
    }

    /// <summary>
    /// Lens control mode affects focus optimization, for example the "Height Sensor" mode.
    /// </summary>
    private void lensControlParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      SetEnableOptimizeFocusButton();
    }

    /// <summary>
    /// The lens value drives the single high handle, both boxes and the optimize-focus tooltip.
    /// </summary>
    private void liquidLensValue_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      cogRangeBarFocusRange.Value2 = liquidLensValueParameter.Value;
      SetFocusSliderDisplayValues();
      RestartLiveDisplayOffEventTimer();
      SetOptimizeFocusTooltip();
    }

    /// <summary>
    /// The sweep low end drives the low handle and the readouts.
    /// </summary>
    private void sweepRangeLowParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      cogRangeBarFocusRange.Value1 = sweepRangeLowParameter.Value;
      SetFocusSliderDisplayValues();
      RestartLiveDisplayOffEventTimer();
    }

    /// <summary>
    /// The sweep high end drives the high handle; while no sweep is active the low end is set to
    /// the same value so both stay equal, e.g. high 30 makes low 30.
    /// </summary>
    private void sweepRangeHighParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      cogRangeBarFocusRange.Value2 = sweepRangeHighParameter.Value;
      if (sweepRangeLowParameter != null && !IsSweepEnabled())
      {
        sweepRangeLowParameter.Value = sweepRangeHighParameter.Value;
      }
      SetFocusSliderDisplayValues();
      RestartLiveDisplayOffEventTimer();
      SetOptimizeFocusTooltip();
    }

    /// <summary>
    /// The low handle and low box are shown only while sweep steps are above 0; the optimize-focus
    /// state is rechecked because it depends on the sweep.
    /// </summary>
    private void sweepStepsParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      SetEnableOptimizeFocusButton();
      cogRangeBarFocusRange.Value1Visible = IsSweepEnabled();
      textBoxFocusLow.Visible = IsSweepEnabled();
      SetFocusSliderDisplayValues();
    }

    /// <summary>
    /// Setting SelectedItem raises SelectedIndexChanged when the index changes, which writes the
    /// same value back through ItemLocalizedToVal.
    /// </summary>
    private void triggerTypeParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      SetEnableOptimizeFocusButton();
      this.comboBoxTriggerType.SelectedItem = triggerTypeParameter.Val2ItemLocalized[triggerTypeParameter.Value];
    }

    /// <summary>
    /// Range and increment are reloaded before Value in case the device changed them.
    /// </summary>
    private void burstLengthParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.numericUpDownBurstLength.Maximum    = burstLengthParameter.Max;
      this.numericUpDownBurstLength.Minimum    = burstLengthParameter.Min;
      this.numericUpDownBurstLength.Increment = burstLengthParameter.Step;
      this.numericUpDownBurstLength.Value      = burstLengthParameter.Value;
    }

    /// <summary>
    /// Millisecond and microsecond interval changes both write into the one interval box.
    /// </summary>
    private void intervalParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.textBoxInterval.Text = intervalParameter.ValueString;
    }
    private void intervalParameter_us_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.textBoxInterval.Text = intervalParameter_us.ValueString;
    }

    /// <summary>
    /// Shows the device's timeout text.
    /// </summary>
    private void timeoutParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
    {
      this.textBoxTimeout.Text = timeoutParameter.ValueString;
    }

    #endregion

    #region timer callbacks
    /// <summary>
    /// No image followed a code read within 500 ms: clear the image and show blue. A presentation
    /// SVG overlay survives one such tick, after which the flag is cleared.
    /// </summary>
    private void timerViewer_Tick(object sender, EventArgs e)
    {
      if (!this.IsDisposed)
      {
        this.timerViewer.Stop();
        this.viewer.Snapshot = null;
        this.viewer.BackColor = Color.Blue;
        if (!this.mPresentationSvgPresent)
        {
          this.viewer.SvgOverlay = null;
        }
        this.mPresentationSvgPresent = false;
      }
    }

    /// <summary>
    /// The trigger has been held 3 seconds: ask for the hardware trigger status if the device
    /// supports it.
    /// </summary>
    private void timerLearnTrigger_Tick(object sender, EventArgs e)
    {
      this.timerLearnTrigger.Stop();

      if (mManager.DeviceDetails.Supports(ApplicationFeature.TriggerHardwareStatus))
      {
        mManager.StartSerialTriggerWorker(TriggerState.Status);
      }
    }
        #endregion

    #region button callbacks
    /// <summary>
    /// With an active tuning pane the button starts or cancels tuning. Otherwise it runs each
    /// available step in turn: toggle brightness optimization, train focus, and retrain the code by
    /// untraining and training without confirmation.
    /// </summary>
    private void buttonTune_Click(object sender, EventArgs e)
    {
      if (PaneManager.TuningPane != null && PaneManager.TuningPane.Active)
      {
        if (mManager.TuningActive)
        {
          PaneManager.TuningPane.TuningCancel();
        }
        else
        {
          PaneManager.TuningPane.TuningStart();
        }
      }
      else
      {
        if (optimizeBrightnessParameter != null && QueryEnableOptimizeBrightness())
        {
          OptimizeBrightness();
        }
        if (QueryEnableOptimizeFocusButton())
        {
          mManager.TransmitTrainFocus();
        }
        bool canTrainCode, canTrainImage;
        mManager.CanTrainCodeOrImage(out canTrainCode, out canTrainImage);
        if (canTrainCode)
        {
          PaneManager.ResultsPane.UntrainCode(true);  //Call without confirmation
          PaneManager.ResultsPane.TrainCode(true);
        }
      }
    }

    /// <summary>
    /// Training from this button asks for confirmation.
    /// </summary>
    private void buttonXPLearnCode_Click(object sender, EventArgs e)
    {
      PaneManager.ResultsPane.TrainCode(false); // call with confirmation
    }

    private void buttonXPOptBrightness_Click(object sender, EventArgs e)
    {
      OptimizeBrightness();
    }

    /// <summary>
    /// Toggles between the "on" and "off" items: "off" switches to "on" when that item exists;
    /// otherwise the value is set to "off" when that item exists, e.g. from "on" back to "off".
    /// </summary>
    private void OptimizeBrightness()
    {

      if ((optimizeBrightnessParameter.ValueDescription == "off") && (optimizeBrightnessParameter.Items2Val.Contains("on")))
      {
        optimizeBrightnessParameter.Value = (int)optimizeBrightnessParameter.Items2Val["on"];
      }
      else
      {
        if (optimizeBrightnessParameter.Items2Val.Contains("off"))
        {
        optimizeBrightnessParameter.Value = (int)optimizeBrightnessParameter.Items2Val["off"];
      }
    }
    }

    /// <summary>
    /// Sends the focus training request directly, without a confirmation.
    /// </summary>
    private void buttonXPOptimizeFocus_Click(object sender, EventArgs e)
    {
      mManager.TransmitTrainFocus();
    }

    /// <summary>
    /// Ctrl+T presses the trigger and arms the status timer unless process monitoring is on; the
    /// key is marked handled.
    /// </summary>
    private void QuickSetupPane_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode.Equals(System.Windows.Forms.Keys.T) && e.Control && !mManager.ProcessMonitorEnabled)
      {
        Trigger(true);
        timerLearnTrigger.Start();
        e.Handled = true;
      }
    }
    /// <summary>
    /// Pressing the trigger button triggers and arms the 3-second status timer.
    /// </summary>
    private void buttonTrigger_MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      Trigger(true);
      timerLearnTrigger.Start();
      triggerOn = true;
    }

    /// <summary>
    /// Releasing it stops triggering and cancels the status timer.
    /// </summary>
    private void buttonTrigger_MouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      Trigger(false);
      timerLearnTrigger.Stop();
      triggerOn = false;
    }

    /// <summary>
    /// If focus leaves the button while it is held, the trigger is released as on mouse up.
    /// </summary>
    private void buttonTrigger_Leave(object sender, EventArgs e)
    {
      if (triggerOn)
      {
        Trigger(false);
        timerLearnTrigger.Stop();
        triggerOn = false;
      }
    }

    /// <summary>
    /// Only when HandleCheckboxBoundToParam returns true are the history and focus button updated;
    /// the history is usable only while live display is off.
    /// </summary>
    private void checkBoxLiveDisplay_CheckedChanged(object sender, System.EventArgs e)
    {
      if (HandleCheckboxBoundToParam(this.checkBoxLiveDisplay, this.liveDisplayEnabledParameter))
      {
            readResultHistory.Enabled = !checkBoxLiveDisplay.Checked;
        SetEnableOptimizeFocusButton();
      }
    }

    /// <summary>
    /// Releasing one of the eight navigation keys moves an ON exposure loop to ShuttingDown, which
    /// sends one final value.
    /// </summary>
    private void trackBarExposure_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Up ||
          e.KeyCode == System.Windows.Forms.Keys.Down ||
          e.KeyCode == System.Windows.Forms.Keys.Left ||
          e.KeyCode == System.Windows.Forms.Keys.Right ||
          e.KeyCode == System.Windows.Forms.Keys.PageUp ||
          e.KeyCode == System.Windows.Forms.Keys.PageDown ||
          e.KeyCode == System.Windows.Forms.Keys.Home ||
          e.KeyCode == System.Windows.Forms.Keys.End)
      {
        if (tbExposureButtonIsDown == LiveStatus.ON)
        {
          tbExposureButtonIsDown = LiveStatus.ShuttingDown;
        }
      }
    }

    /// <summary>
    /// The first navigation key press starts the exposure loop: detach the exposure handlers so
    /// device echoes do not move the slider during the drag, mark ON and start the pacing timer.
    /// Repeated presses while ON do nothing more.
    /// </summary>
    private void trackBarExposure_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Up ||
          e.KeyCode == System.Windows.Forms.Keys.Down ||
          e.KeyCode == System.Windows.Forms.Keys.Left ||
          e.KeyCode == System.Windows.Forms.Keys.Right ||
          e.KeyCode == System.Windows.Forms.Keys.PageUp ||
          e.KeyCode == System.Windows.Forms.Keys.PageDown ||
          e.KeyCode == System.Windows.Forms.Keys.Home ||
          e.KeyCode == System.Windows.Forms.Keys.End)
      {
        if (tbExposureButtonIsDown == LiveStatus.OFF)
        {
          if (exposureParameter_us != null)
          {
            exposureParameter_us.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_us_ValueChanged);
          }
          if (exposureParameter != null)
          {
            exposureParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_ValueChanged);
          }
          tbExposureButtonIsDown = LiveStatus.ON;
          timerExposure.Start();
        }
      }
    }

    /// <summary>
    /// A left-button press starts the exposure loop the same way as a navigation key.
    /// </summary>
    private void trackBarExposure_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        if (tbExposureButtonIsDown == LiveStatus.OFF)
        {
          if (exposureParameter_us != null)
          {
            exposureParameter_us.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_us_ValueChanged);
          }
          if (exposureParameter != null)
          {
            exposureParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.exposureParameter_ValueChanged);
          }
          tbExposureButtonIsDown = LiveStatus.ON;
          timerExposure.Start();
        }
      }
    }

    /// <summary>
    /// Releasing the left button moves an ON loop to ShuttingDown.
    /// </summary>
    private void trackBarExposure_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left && tbExposureButtonIsDown == LiveStatus.ON)
      {
        tbExposureButtonIsDown = LiveStatus.ShuttingDown;
      }
    }

    /// <summary>
    /// Enter writes the typed microsecond exposure and requests a frame; a parse error or a
    /// rejected value restores the parameter's text.
    /// </summary>
    private void textBoxExposure_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        try
        {
          exposureParameter_us.Value = System.Int32.Parse(textBoxExposure.Text);
          GetLiveStreamFrameForcedExposure();
        }
        catch (Exception)
        {
          textBoxExposure.Text = exposureParameter_us.ValueString;
        }
      }
    }

    /// <summary>
    /// On leaving, the value is written and a frame requested only when the typed number differs
    /// from the parameter; invalid text is replaced with the parameter's text.
    /// </summary>
    private void textBoxExposure_Leave(object sender, EventArgs e)
    {
      if (exposureParameter_us != null)
      {
        try
        {
          if (exposureParameter_us.Value != System.Int32.Parse(textBoxExposure.Text))
          {
            exposureParameter_us.Value = System.Int32.Parse(textBoxExposure.Text);
            GetLiveStreamFrameForcedExposure();
          }
        }
        catch (Exception)
        {
          textBoxExposure.Text = exposureParameter_us.ValueString;
        }
      }
    }

    /// <summary>
    /// Stopping first makes each start produce a single tick; the frame completion restarts the
    /// timer while the loop runs.
    /// </summary>
    private void timerExposure_Tick(object sender, EventArgs e)
    {
      timerExposure.Stop();
      UpdateExposureFromSlider();
    }

    /// <summary>
    /// One focus write per tick, restarted by the frame completion while the loop runs.
    /// </summary>
    private void timerFocus_Tick(object sender, EventArgs e)
    {
      timerFocus.Stop();
      UpdateFocusValuesFromSlider();
    }

    /// <summary>
    /// The first navigation key press starts the focus loop: detach the lens value and sweep
    /// handlers, mark ON and start the pacing timer.
    /// </summary>
    private void cogRangeBarFocusRange_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Up ||
          e.KeyCode == System.Windows.Forms.Keys.Down ||
          e.KeyCode == System.Windows.Forms.Keys.Left ||
          e.KeyCode == System.Windows.Forms.Keys.Right ||
          e.KeyCode == System.Windows.Forms.Keys.PageUp ||
          e.KeyCode == System.Windows.Forms.Keys.PageDown ||
          e.KeyCode == System.Windows.Forms.Keys.Home ||
          e.KeyCode == System.Windows.Forms.Keys.End)
      {
        if (tbFocusButtonIsDown == LiveStatus.OFF)
        {
          if (liquidLensValueParameter != null)
          {
            liquidLensValueParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.liquidLensValue_ValueChanged);
          }
          if (sweepRangeLowParameter != null)
          {
            sweepRangeLowParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeLowParameter_ValueChanged);
          }
          if (sweepRangeHighParameter != null)
          {
            sweepRangeHighParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeHighParameter_ValueChanged);
          }
          tbFocusButtonIsDown = LiveStatus.ON;
          timerFocus.Start();
        }
      }
    }

    /// <summary>
    /// Releasing a navigation key moves the focus loop to ShuttingDown.
    /// </summary>
    private void cogRangeBarFocusRange_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Up ||
          e.KeyCode == System.Windows.Forms.Keys.Down ||
          e.KeyCode == System.Windows.Forms.Keys.Left ||
          e.KeyCode == System.Windows.Forms.Keys.Right ||
          e.KeyCode == System.Windows.Forms.Keys.PageUp ||
          e.KeyCode == System.Windows.Forms.Keys.PageDown ||
          e.KeyCode == System.Windows.Forms.Keys.Home ||
          e.KeyCode == System.Windows.Forms.Keys.End)
      {
        tbFocusButtonIsDown = LiveStatus.ShuttingDown;
      }
    }

    /// <summary>
    /// A left-button press starts the focus loop the same way as a navigation key.
    /// </summary>
    private void cogRangeBarFocusRange_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        if (tbFocusButtonIsDown == LiveStatus.OFF)
        {
          if (liquidLensValueParameter != null)
          {
            liquidLensValueParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.liquidLensValue_ValueChanged);
          }
          if (sweepRangeLowParameter != null)
          {
            sweepRangeLowParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeLowParameter_ValueChanged);
          }
          if (sweepRangeHighParameter != null)
          {
            sweepRangeHighParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.sweepRangeHighParameter_ValueChanged);
          }
          tbFocusButtonIsDown = LiveStatus.ON;
          timerFocus.Start();
        }
      }
    }

    /// <summary>
    /// Releasing the left button moves the focus loop to ShuttingDown.
    /// </summary>
    private void cogRangeBarFocusRange_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        tbFocusButtonIsDown = LiveStatus.ShuttingDown;
      }
    }

    /// <summary>
    /// Enter writes the typed low sweep end and requests a frame through
    /// GetLiveStreamFrameForcedExposure; an invalid number restores the parameter's text.
    /// </summary>
    private void textBoxFocusLow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        try
        {
          if (sweepRangeLowParameter != null)
          {
            sweepRangeLowParameter.Value = System.Int32.Parse(textBoxFocusLow.Text);
          }
          GetLiveStreamFrameForcedExposure();
        }
        catch (Exception)
        {
          // invalid number entered
          if (sweepRangeLowParameter != null)
          {
            textBoxFocusLow.Text = sweepRangeLowParameter.ValueString;
          }
        }
      }
    }

    /// <summary>
    /// Leaving writes the typed low end and requests a frame; an invalid number restores the
    /// parameter's text.
    /// </summary>
    private void textBoxFocusLow_Leave(object sender, EventArgs e)
    {
      try
      {
        if (sweepRangeLowParameter != null)
        {
          sweepRangeLowParameter.Value = System.Int32.Parse(textBoxFocusLow.Text);
        }
        GetLiveStreamFrameForcedExposure();
      }
      catch (Exception)
      {
        // invalid number entered
        textBoxFocusLow.Text = sweepRangeLowParameter.ValueString;
      }
    }

    /// <summary>
    /// Enter writes the same typed number to the lens value and to the sweep high end, whichever
    /// exist; on error the box shows the sweep-high text if present, else the lens value text.
    /// </summary>
    private void textBoxFocusHigh_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        try
        {
          if (liquidLensValueParameter != null)
          {
            liquidLensValueParameter.Value = System.Int32.Parse(textBoxFocusHigh.Text);
          }
          if (sweepRangeHighParameter != null)
          {
            sweepRangeHighParameter.Value = System.Int32.Parse(textBoxFocusHigh.Text);
          }
          GetLiveStreamFrameForcedExposure();
        }
        catch (Exception)
        {
          if (liquidLensValueParameter != null)
          {
            textBoxFocusHigh.Text = liquidLensValueParameter.ValueString;
          }
          if (sweepRangeHighParameter != null)
          {
            textBoxFocusHigh.Text = sweepRangeHighParameter.ValueString;
          }
        }
      }
    }

    /// <summary>
    /// Writes both high-side parameters but requests a frame only if one of them changed; e.g.
    /// typing 25 while the sweep high end is already 25 writes it again and requests nothing.
    /// </summary>
    private void textBoxFocusHigh_Leave(object sender, EventArgs e)
    {
      try
      {
        bool changed = false;
        
        if (liquidLensValueParameter != null)
        {
          changed |= (liquidLensValueParameter.Value != System.Int32.Parse(textBoxFocusHigh.Text));
          liquidLensValueParameter.Value = System.Int32.Parse(textBoxFocusHigh.Text);
        }
        if (sweepRangeHighParameter != null)
        {
          changed |= (sweepRangeHighParameter.Value != System.Int32.Parse(textBoxFocusHigh.Text));
          sweepRangeHighParameter.Value = System.Int32.Parse(textBoxFocusHigh.Text);
        }
        if (changed)
        {
          GetLiveStreamFrameForcedExposure();
        }
      }
      catch (Exception)
      {
        if (liquidLensValueParameter != null)
        {
          textBoxFocusHigh.Text = liquidLensValueParameter.ValueString;
        }
        if (sweepRangeHighParameter != null)
        {
          textBoxFocusHigh.Text = sweepRangeHighParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// Maps the selected localized item back to its integer value.
    /// </summary>
    private void comboBoxTriggerType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      triggerTypeParameter.Value = (int)triggerTypeParameter.ItemLocalizedToVal[comboBoxTriggerType.SelectedItem];
    }

    /// <summary>
    /// Enter commits the spinner value; a rejected value resets the spinner to the parameter.
    /// </summary>
    private void numericUpDownBurstLength_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        try
        {
          burstLengthParameter.Value = (int)numericUpDownBurstLength.Value;
        }
        catch (Exception)
        {
          numericUpDownBurstLength.Value = burstLengthParameter.Value;
        }
      }
    }

    /// <summary>
    /// Leaving commits the value the same way, and an emptied text box is refilled with the
    /// spinner's current value.
    /// </summary>
    private void numericUpDownBurstLength_Leave(object sender, EventArgs e)
    {
      try
      {
        burstLengthParameter.Value = (int)numericUpDownBurstLength.Value;
      }
      catch (Exception)
      {
        numericUpDownBurstLength.Value = burstLengthParameter.Value;
      }
      if (numericUpDownBurstLength.Text == "")
      {
        numericUpDownBurstLength.Text = numericUpDownBurstLength.Value.ToString();
      }
    }

    /// <summary>
    /// Clicks on the spinner arrows commit right away.
    /// </summary>
    private void numericUpDownBurstLength_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        burstLengthParameter.Value = (int)numericUpDownBurstLength.Value;
      }
      catch (Exception)
      {
        numericUpDownBurstLength.Value = burstLengthParameter.Value;
      }
    }

    /// <summary>
    /// Enter writes the typed interval to the millisecond parameter, or to the microsecond one when
    /// only that exists; an invalid number restores that parameter's text.
    /// </summary>
    private void textBoxInterval_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        try
        {
          int intevalValue = System.Int32.Parse(textBoxInterval.Text);
          if (intervalParameter != null)
          {
            intervalParameter.Value = intevalValue;
          } 
          else if(intervalParameter_us != null)
          {
            intervalParameter_us.Value = intevalValue;
        }
        }
        catch (Exception)
        {
          if (intervalParameter != null)
          {
            textBoxInterval.Text = intervalParameter.ValueString;
          }
          else if (intervalParameter_us != null)
          {
            textBoxInterval.Text = intervalParameter_us.ValueString;
          }
        }
      }
    }

    /// <summary>
    /// Leaving writes the interval with the same millisecond-first rule.
    /// </summary>
    private void textBoxInterval_Leave(object sender, EventArgs e)
    {
      try
      {
        int intevalValue = System.Int32.Parse(textBoxInterval.Text);
        if (intervalParameter != null)
        {
          intervalParameter.Value = intevalValue;
        }
        else if (intervalParameter_us != null)
        {
          intervalParameter_us.Value = intevalValue;
        }
      }
      catch (Exception)
      {
        if (intervalParameter != null)
        {
          textBoxInterval.Text = intervalParameter.ValueString;
        }
        else if (intervalParameter_us != null)
        {
          textBoxInterval.Text = intervalParameter_us.ValueString;
        }
      }
    }

    /// <summary>
    /// Enter writes the typed timeout; an invalid number restores the parameter's text.
    /// </summary>
    private void textBoxTimeout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        try
        {
          int value = System.Int32.Parse(textBoxTimeout.Text);
          timeoutParameter.Value = value;
        }
        catch (Exception)
        {
          textBoxTimeout.Text = timeoutParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// Leaving writes the timeout the same way.
    /// </summary>
    private void textBoxTimeout_Leave(object sender, EventArgs e)
    {
      try
      {
        int value = System.Int32.Parse(textBoxTimeout.Text);
        timeoutParameter.Value = value;
      }
      catch (Exception)
      {
        textBoxTimeout.Text = timeoutParameter.ValueString;
      }
    }

    #endregion

    /// <summary>
    /// Listeners receive the requested pane and optional tab; nothing happens if no one subscribed.
    /// </summary>
    protected void OnPaneChanged(PaneBaseEventArgs e)
    {
      if (PaneChanged != null)
        PaneChanged(this, e);
    }

    /// <summary>
    /// Asks the host to show the tuning pane.
    /// </summary>
    private void buttonTunePane_Click(object sender, EventArgs e)
    {
      //Select Tuning sub-pane
      OnPaneChanged(new PaneBaseEventArgs(PaneManager.TuningPane));
    }

    /// <summary>
    /// Opens the setup settings pane when it exists, otherwise the light settings pane at its
    /// imager tab.
    /// </summary>
    private void buttonImagerPane_Click(object sender, EventArgs e)
    {
      if (PaneManager.SetupSettingsPane != null)
      {
        //Select Setup Tool Setup sub-system
        OnPaneChanged(new PaneBaseEventArgs(PaneManager.SetupSettingsPane));
      }
      else
      {
        OnPaneChanged(new PaneBaseEventArgs(PaneManager.LightSettingsPane, "tabPageImagerSettings"));
      }
    }

    /// <summary>
    /// Asks the host to open the focus settings dialog by its localized name.
    /// </summary>
    private void buttonFocusPane_Click(object sender, EventArgs e)
    {
      DialogChanged(this, new PaneDialogBaseEventArgs(UIResources.GetString("dnFocusSettingsDialogName"), null));
    }

    /// <summary>
    /// Opens the symbology pane at its training tab.
    /// </summary>
    private void buttonSymbologyPane_Click(object sender, EventArgs e)
    {
      //Select Symbology Settings sub-system
      OnPaneChanged(new PaneBaseEventArgs(PaneManager.SymbologyPane, "tabPageTraining"));
    }

    /// <summary>
    /// A sweep counts as active only for a step count above 0; a missing steps parameter means no
    /// sweep.
    /// </summary>
    private bool IsSweepEnabled()
    {
      return (sweepStepsParameter != null && sweepStepsParameter.Value > 0);
    }

    /// <summary>
    /// Same target as the imager button: setup settings if present, else the light settings imager
    /// tab.
    /// </summary>
    private void buttonExposure_Click(object sender, EventArgs e)
    {
      if (PaneManager.SetupSettingsPane != null)
      {
        //Select Setup Tool Setup sub-system
        OnPaneChanged(new PaneBaseEventArgs(PaneManager.SetupSettingsPane));
      }
      else
      {
        OnPaneChanged(new PaneBaseEventArgs(PaneManager.LightSettingsPane, "tabPageImagerSettings"));
      }
    }

    /// <summary>
    /// Same as the focus-pane button.
    /// </summary>
    private void buttonFocus_Click(object sender, EventArgs e)
    {
      DialogChanged(this, new PaneDialogBaseEventArgs(UIResources.GetString("dnFocusSettingsDialogName"), null));
    }

    /// <summary>
    /// Opens the setup settings pane when it exists, otherwise the light settings pane at its
    /// trigger tab.
    /// </summary>
    private void buttonTriggerSettings_Click(object sender, EventArgs e)
    {
      if (PaneManager.SetupSettingsPane != null)
      {
        //Select Setup Tool Setup sub-system
        OnPaneChanged(new PaneBaseEventArgs(PaneManager.SetupSettingsPane));
      }
      else
      {
        OnPaneChanged(new PaneBaseEventArgs(PaneManager.LightSettingsPane, "tabPageTriggerSettings"));
    }
    }

  #region ISnapshotViewer Members

        /// <summary>
        /// Saving is possible only while the viewer holds an image.
        /// </summary>
        public bool ImageSaveEnabled
        {
            get
            {
        return !(this.viewer.Image == null);
            }
        }

        /// <summary>
        /// Delegates to SnapshotViewerUtils, giving it the history's burst selection and
        /// full-resolution save possibility, the cached latest snapshot and a progress handler that
        /// turns transfer progress into status text.
        /// </summary>
        public DataObjects.Snapshot GetSnapshot(bool fullResolution, bool isDragDrop, out bool fullResolutionFound)
        {
      bool burstSelected = readResultHistory.IsCurrentSelectionBurst(false);
      bool snapshotPossible = readResultHistory.IsPossibleToSaveFullResSelectedImage();
      Snapshot result = SnapshotViewerUtils.GetSnapshot(this, mManager, fullResolution, isDragDrop, burstSelected, snapshotPossible, this.latestSnapshot, new ProgressReportHandler(snapshotWorker_ProgressChanged), out fullResolutionFound);
            return result;
        }

        /// <summary>
        /// This viewer always lets the host change the image size mode.
        /// </summary>
        public bool ImageSizeModeSettingSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Mirrors the context menu item, which ZoomIn, ZoomOut and FitImage keep up to date.
        /// </summary>
        public bool ZoomOutEnabled
        {
            get
            {
        return this.zoomOutToolStripMenuItem.Enabled;
            }
        }

        public bool ZoomInEnabled
        {
            get
            {
                return this.zoomInToolStripMenuItem.Enabled;
            }
        }

        /// <summary>
        /// No-op without an image. The factor doubles while it is below 5, so 1 goes to 2, 4 and 8;
        /// once it exceeds 7 zoom in is disabled, and any zoom in re-enables zoom out.
        /// </summary>
        public void ZoomIn(System.Drawing.Point centerPos)
        {
      if (this.viewer.Image == null)
      {
        return;
      }

            if (this.zoomFac < 5)
            {
                this.zoomFac *= 2.0f;
            }

            if (this.zoomFac > 7)
            {
                this.zoomInToolStripMenuItem.Enabled = false;
            }
      if( zoomOutToolStripMenuItem.Enabled == false )
            {
                this.zoomOutToolStripMenuItem.Enabled = true;
            }

      viewer.Zoom(centerPos, this.zoomFac);
      OnZoomFacChanged(EventArgs.Empty);
        }

        /// <summary>
        /// No-op without an image. The factor halves while it is above 0.2, so 1 goes to 0.5, 0.25
        /// and 0.125; below 0.15 zoom out is disabled, and any zoom out re-enables zoom in.
        /// </summary>
        public void ZoomOut(System.Drawing.Point centerPos)
        {
      if (this.viewer.Image == null)
      {
        return;
      }

      if (this.zoomFac > 0.2f)
            {
                this.zoomFac /= 2.0f;
            }

      if (this.zoomFac < 0.15f)    // introduced epsilon - numerical precision
            {
                this.zoomOutToolStripMenuItem.Enabled = false;
            }
      if( this.zoomInToolStripMenuItem.Enabled == false )
            {
                this.zoomInToolStripMenuItem.Enabled = true;
            }
      
      viewer.Zoom(centerPos, this.zoomFac);
      OnZoomFacChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Resets the factor to 1 and re-enables both zoom directions, even without an image.
        /// </summary>
        public void FitImage(System.Drawing.Point centerPos)
        {
            this.zoomFac = 1.0f;

            if (this.zoomInToolStripMenuItem.Enabled == false)
            {
                this.zoomInToolStripMenuItem.Enabled = true;
            }
            if (this.zoomOutToolStripMenuItem.Enabled == false)
            {
                this.zoomOutToolStripMenuItem.Enabled = true;
            }
      viewer.Zoom(centerPos, zoomFac);
      OnZoomFacChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Passes straight through to the viewer.
        /// </summary>
        public Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode ImageSizeMode
        {
      get
            {
        return viewer.ImageSizeMode;
            }
            set
            {
        viewer.ImageSizeMode = value;
            }
        }

    /// <summary>
    /// Raised by DisplaySnapshot after each image is handed to the viewer and the manager.
    /// </summary>
    public event EventHandler ImageDisplayed;

    private void OnImageDisplayed(EventArgs e)
    {
      if (ImageDisplayed != null)
        ImageDisplayed(this, e);
    }



    #endregion
    }
}
