/*
 * Shows the 1D barcode decoder settings as a pane of check boxes, radio buttons, a track bar and a
 * text box, each bound to one device parameter that Init fetches from the manager by path.
 * Assigning Manager runs UnInit for the old manager and Init for the new one. For each parameter,
 * Init hides its control when the lookup returns null. Otherwise it registers the parameter in
 * mContentParameters and the table view, copies its value into the control and subscribes to its
 * ValueChanged. Control events write user edits back into the parameters, and parameter handlers
 * copy outside changes into the controls, so values flow both ways. paramToSubscribe_ValueChanged
 * sets visibility and enabled state from each parameter's Show and State expressions, and it runs
 * again whenever the pane becomes visible.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.Utils;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;
using Cognex.GalnoRia.DataMan.Common;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// A settings pane that keeps no setting values of its own; everything it shows is read from
    /// and written to parameters obtained through mManager.
    /// </summary>
    public class SymbologySettingsDialog1D : PaneDialogBase
    {
        #region private members

        /// <summary>
        /// Designer component container; Dispose releases it together with anything the designer
        /// registered in it.
        /// </summary>
        private System.ComponentModel.Container components;
        private FlowLayoutPanel panelBack;
        private CheckBox checkBoxTargetDecoding;

        /// <summary>
        /// Source of every parameter on this pane; it is changed only through the Manager property,
        /// which pairs each assignment with UnInit and Init.
        /// </summary>
        private ManagerBase mManager;

        private Panel panelNote;
        private GroupBox groupBoxNote;
        private Label labelNote;

        /// <summary>
        /// Parameter references filled by Init; each one is null when its lookup returned nothing,
        /// and UnInit checks for null before detaching a handler.
        /// </summary>
        private BooleanParameter enableFastDecoderParameter;
        private BooleanParameter targetDecodingParameter;
        private BooleanParameter orthogonalBiaxialSearchParameter;
        /// <summary>
        /// Enumeration shown as four radio buttons; the code maps its Value to a button by fixed
        /// index 0 to 3, not by item name.
        /// </summary>
        private EnumerationParameter symbolOrientationParameter;
        private BooleanParameter shortQuietZoneParameter;
        /// <summary>
        /// Enumeration shown as a single check box: checked stands for the item named Low,
        /// unchecked for the item named High.
        /// </summary>
        private EnumerationParameter lowSymbolAspectRatioParamter;
        private BooleanParameter shortHeightCodesParameter;
        /// <summary>
        /// Integer shown by both a track bar and a text box, with the track bar bounded by the
        /// parameter's Min and Max.
        /// </summary>
        private IntegerParameter minDecodesBeforeOutputParameter;
        private EnumerationParameter usageTypeParameter;
        private BooleanParameter customUsageTypeParameter;
        private EnumerationParameter processControlMetricsParameter;

        private CheckBox checkBoxCustom;
        private RadioButton radioButtonExtended;
        private RadioButton radioButtonStandard;
        private Panel panelUsageType;
        private GroupBox groupBoxUsageType;
        private CheckBox checkBoxShortQuietZone;
        private CheckBox checkBoxOrthogonalBiaxialSearch;
        private TextBox textBoxMinDecodesBeforeOutput;
        private TrackBar trackBarMinDecodesBeforeOutput;
        private Label labelMinDecodesBeforeOutputMax;
        private Label labelMinDecodesBeforeOutputMin;
        private Label labelMinDecodesBeforeOutput;
        private Panel panelOrientation;
        private GroupBox groupBoxOrientation;
        private RadioButton radioButtonPicketFence;
        private RadioButton radioButtonLadder;
        private RadioButton radioButtonLadderPicketFence;
        private RadioButton radioButtonOmnidirectional;
        private CheckBox checkBoxLowSymbolAspectRatio;
        private CheckBox checkBoxShortHeightCodes;
        private CheckBox checkBoxFastDecoder;
        private Panel panelMinimumDecodesBeforeOutput;
        private Panel panelProcessControlMetrics;
        private GroupBox groupBoxProcessControlMetrics;
        private RadioButton radioButton1DQualityMetrics;
        private RadioButton radioButtonNone;
        /// <summary>
        /// Paths handed to the manager in Init; each selects one parameter, and a path that finds
        /// nothing makes Init hide the matching control.
        /// </summary>
        private string enableFastDecoderPathId = @"/1D Barcode/Decoder/Enable Fast Decoder";
        private string targetDecodingPathId = @"/1D Barcode/Decoder/Target decoding";
        private string orthogonalBiaxialSearchPathId = @"/1D Barcode/Decoder/Orthogonal biaxial search";
        private string symbolOrientationPathId = @"/1D Barcode/Decoder/1D Symbol Orientation";
        private string shortQuietZonePathId = @"/1D Barcode/Decoder/Short quiet zone";
        private string lowSymbolAspectRatioPathId = @"/1D Barcode/Decoder/Aspect Ratio";
        private string shortHeightCodesPathId = @"/1D Barcode/Decoder/Short Height Codes";
        private string minDecodesBeforeOutputPathId = @"/1D Barcode/Decoder/Min Number Scans";
        private string usageTypePathId = @"/1D Barcode/Decoder/Usage type";
        private string customUsageTypePathId = @"/1D Barcode/Decoder/Custom usage type";
        private string processControlMetricsPathId = @"/1D Barcode/Decoder/Code quality";

        #endregion

        #region constructor

        /// <summary>
        /// InitializeComponent must run first: it creates the controls and assigns the designer
        /// Name, which the localized English name below then replaces.
        /// </summary>
        public SymbologySettingsDialog1D()
        {
            InitializeComponent();

            // TitleText and the control Text share the localized title; SetLanguage repeats this
            // assignment when the language changes.
            TitleText = this.Text = UIResources.GetString("SymbologySettingsDialog1DName");
            this.Name = UIResources.GetString("SymbologySettingsDialog1DNameEnglish");
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbologySettingsDialog1D));
            this.panelBack = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxFastDecoder = new System.Windows.Forms.CheckBox();
            this.checkBoxTargetDecoding = new System.Windows.Forms.CheckBox();
            this.checkBoxOrthogonalBiaxialSearch = new System.Windows.Forms.CheckBox();
            this.checkBoxShortQuietZone = new System.Windows.Forms.CheckBox();
            this.checkBoxLowSymbolAspectRatio = new System.Windows.Forms.CheckBox();
            this.checkBoxShortHeightCodes = new System.Windows.Forms.CheckBox();
            this.panelMinimumDecodesBeforeOutput = new System.Windows.Forms.Panel();
            this.textBoxMinDecodesBeforeOutput = new System.Windows.Forms.TextBox();
            this.labelMinDecodesBeforeOutput = new System.Windows.Forms.Label();
            this.labelMinDecodesBeforeOutputMin = new System.Windows.Forms.Label();
            this.labelMinDecodesBeforeOutputMax = new System.Windows.Forms.Label();
            this.trackBarMinDecodesBeforeOutput = new System.Windows.Forms.TrackBar();
            this.panelOrientation = new System.Windows.Forms.Panel();
            this.groupBoxOrientation = new System.Windows.Forms.GroupBox();
            this.radioButtonOmnidirectional = new System.Windows.Forms.RadioButton();
            this.radioButtonLadderPicketFence = new System.Windows.Forms.RadioButton();
            this.radioButtonLadder = new System.Windows.Forms.RadioButton();
            this.radioButtonPicketFence = new System.Windows.Forms.RadioButton();
            this.panelUsageType = new System.Windows.Forms.Panel();
            this.groupBoxUsageType = new System.Windows.Forms.GroupBox();
            this.checkBoxCustom = new System.Windows.Forms.CheckBox();
            this.radioButtonExtended = new System.Windows.Forms.RadioButton();
            this.radioButtonStandard = new System.Windows.Forms.RadioButton();
            this.panelProcessControlMetrics = new System.Windows.Forms.Panel();
            this.groupBoxProcessControlMetrics = new System.Windows.Forms.GroupBox();
            this.radioButton1DQualityMetrics = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.panelNote = new System.Windows.Forms.Panel();
            this.groupBoxNote = new System.Windows.Forms.GroupBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.panelBack.SuspendLayout();
            this.panelMinimumDecodesBeforeOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMinDecodesBeforeOutput)).BeginInit();
            this.panelOrientation.SuspendLayout();
            this.groupBoxOrientation.SuspendLayout();
            this.panelUsageType.SuspendLayout();
            this.groupBoxUsageType.SuspendLayout();
            this.panelProcessControlMetrics.SuspendLayout();
            this.groupBoxProcessControlMetrics.SuspendLayout();
            this.panelNote.SuspendLayout();
            this.groupBoxNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.AutoSize = true;
            this.panelBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBack.Controls.Add(this.checkBoxFastDecoder);
            this.panelBack.Controls.Add(this.checkBoxTargetDecoding);
            this.panelBack.Controls.Add(this.checkBoxOrthogonalBiaxialSearch);
            this.panelBack.Controls.Add(this.checkBoxShortQuietZone);
            this.panelBack.Controls.Add(this.checkBoxLowSymbolAspectRatio);
            this.panelBack.Controls.Add(this.checkBoxShortHeightCodes);
            this.panelBack.Controls.Add(this.panelMinimumDecodesBeforeOutput);
            this.panelBack.Controls.Add(this.panelOrientation);
            this.panelBack.Controls.Add(this.panelUsageType);
            this.panelBack.Controls.Add(this.panelProcessControlMetrics);
            this.panelBack.Controls.Add(this.panelNote);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.MaximumSize = new System.Drawing.Size(464, 1000);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(461, 618);
            this.panelBack.TabIndex = 0;
            // 
            // checkBoxFastDecoder
            // 
            this.checkBoxFastDecoder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFastDecoder.Location = new System.Drawing.Point(20, 3);
            this.checkBoxFastDecoder.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBoxFastDecoder.Name = "checkBoxFastDecoder";
            this.checkBoxFastDecoder.Size = new System.Drawing.Size(420, 24);
            this.checkBoxFastDecoder.TabIndex = 0;
            this.checkBoxFastDecoder.Text = "enable hotbars";
            this.checkBoxFastDecoder.CheckedChanged += new System.EventHandler(this.checkBoxFastDecoder_CheckedChanged);
            // 
            // checkBoxTargetDecoding
            // 
            this.checkBoxTargetDecoding.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTargetDecoding.Location = new System.Drawing.Point(20, 33);
            this.checkBoxTargetDecoding.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBoxTargetDecoding.Name = "checkBoxTargetDecoding";
            this.checkBoxTargetDecoding.Size = new System.Drawing.Size(420, 24);
            this.checkBoxTargetDecoding.TabIndex = 1;
            this.checkBoxTargetDecoding.Text = "target decoding";
            this.checkBoxTargetDecoding.CheckedChanged += new System.EventHandler(this.checkBoxTargetDecoding_CheckedChanged);
            // 
            // checkBoxOrthogonalBiaxialSearch
            // 
            this.checkBoxOrthogonalBiaxialSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxOrthogonalBiaxialSearch.Location = new System.Drawing.Point(20, 63);
            this.checkBoxOrthogonalBiaxialSearch.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBoxOrthogonalBiaxialSearch.Name = "checkBoxOrthogonalBiaxialSearch";
            this.checkBoxOrthogonalBiaxialSearch.Size = new System.Drawing.Size(420, 24);
            this.checkBoxOrthogonalBiaxialSearch.TabIndex = 2;
            this.checkBoxOrthogonalBiaxialSearch.Text = "orthogonal biaxial search";
            this.checkBoxOrthogonalBiaxialSearch.CheckedChanged += new System.EventHandler(this.checkBoxOrthogonalBiaxialSearch_CheckedChanged);
            // 
            // checkBoxShortQuietZone
            // 
            this.checkBoxShortQuietZone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxShortQuietZone.Location = new System.Drawing.Point(20, 93);
            this.checkBoxShortQuietZone.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBoxShortQuietZone.Name = "checkBoxShortQuietZone";
            this.checkBoxShortQuietZone.Size = new System.Drawing.Size(420, 24);
            this.checkBoxShortQuietZone.TabIndex = 3;
            this.checkBoxShortQuietZone.Text = "short quiet zone";
            this.checkBoxShortQuietZone.CheckStateChanged += new System.EventHandler(this.checkBoxShortQuietZone_CheckStateChanged);
            // 
            // checkBoxLowSymbolAspectRatio
            // 
            this.checkBoxLowSymbolAspectRatio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxLowSymbolAspectRatio.Location = new System.Drawing.Point(20, 123);
            this.checkBoxLowSymbolAspectRatio.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBoxLowSymbolAspectRatio.Name = "checkBoxLowSymbolAspectRatio";
            this.checkBoxLowSymbolAspectRatio.Size = new System.Drawing.Size(420, 24);
            this.checkBoxLowSymbolAspectRatio.TabIndex = 4;
            this.checkBoxLowSymbolAspectRatio.Text = "low symbol aspect ratio";
            this.checkBoxLowSymbolAspectRatio.CheckedChanged += new System.EventHandler(this.checkBoxLowSymbolAspectRatio_CheckedChanged);
            // 
            // checkBoxShortHeightCodes
            // 
            this.checkBoxShortHeightCodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxShortHeightCodes.Location = new System.Drawing.Point(20, 123);
            this.checkBoxShortHeightCodes.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.checkBoxShortHeightCodes.Name = "checkBoxShortHeightCodes";
            this.checkBoxShortHeightCodes.Size = new System.Drawing.Size(420, 24);
            this.checkBoxShortHeightCodes.TabIndex = 4;
            this.checkBoxShortHeightCodes.Text = "short height codes";
            this.checkBoxShortHeightCodes.CheckedChanged += new System.EventHandler(this.checkBoxShortHeightCodes_CheckedChanged);
            // 
            // panelMinimumDecodesBeforeOutput
            // 
            this.panelMinimumDecodesBeforeOutput.Controls.Add(this.labelMinDecodesBeforeOutputMin);
            this.panelMinimumDecodesBeforeOutput.Controls.Add(this.textBoxMinDecodesBeforeOutput);
            this.panelMinimumDecodesBeforeOutput.Controls.Add(this.labelMinDecodesBeforeOutput);
            this.panelMinimumDecodesBeforeOutput.Controls.Add(this.labelMinDecodesBeforeOutputMax);
            this.panelMinimumDecodesBeforeOutput.Controls.Add(this.trackBarMinDecodesBeforeOutput);
            this.panelMinimumDecodesBeforeOutput.Location = new System.Drawing.Point(20, 153);
            this.panelMinimumDecodesBeforeOutput.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.panelMinimumDecodesBeforeOutput.Name = "panelMinimumDecodesBeforeOutput";
            this.panelMinimumDecodesBeforeOutput.Size = new System.Drawing.Size(426, 57);
            this.panelMinimumDecodesBeforeOutput.TabIndex = 18;
            // 
            // textBoxMinDecodesBeforeOutput
            // 
            this.textBoxMinDecodesBeforeOutput.Location = new System.Drawing.Point(396, 6);
            this.textBoxMinDecodesBeforeOutput.Name = "textBoxMinDecodesBeforeOutput";
            this.textBoxMinDecodesBeforeOutput.Size = new System.Drawing.Size(24, 20);
            this.textBoxMinDecodesBeforeOutput.TabIndex = 7;
            this.textBoxMinDecodesBeforeOutput.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMinDecodesBeforeOutput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMinDecodesBeforeOutput_KeyDown);
            this.textBoxMinDecodesBeforeOutput.Leave += new System.EventHandler(this.textBoxMinDecodesBeforeOutput_Leave);
            // 
            // labelMinDecodesBeforeOutput
            // 
            this.labelMinDecodesBeforeOutput.Location = new System.Drawing.Point(3, 6);
            this.labelMinDecodesBeforeOutput.Name = "labelMinDecodesBeforeOutput";
            this.labelMinDecodesBeforeOutput.Size = new System.Drawing.Size(186, 32);
            this.labelMinDecodesBeforeOutput.TabIndex = 5;
            this.labelMinDecodesBeforeOutput.Text = "min decodes before output";
            // 
            // labelMinDecodesBeforeOutputMin
            // 
            this.labelMinDecodesBeforeOutputMin.Location = new System.Drawing.Point(195, 28);
            this.labelMinDecodesBeforeOutputMin.Name = "labelMinDecodesBeforeOutputMin";
            this.labelMinDecodesBeforeOutputMin.Size = new System.Drawing.Size(88, 23);
            this.labelMinDecodesBeforeOutputMin.TabIndex = 8;
            // 
            // labelMinDecodesBeforeOutputMax
            // 
            this.labelMinDecodesBeforeOutputMax.Location = new System.Drawing.Point(310, 28);
            this.labelMinDecodesBeforeOutputMax.Name = "labelMinDecodesBeforeOutputMax";
            this.labelMinDecodesBeforeOutputMax.Size = new System.Drawing.Size(80, 24);
            this.labelMinDecodesBeforeOutputMax.TabIndex = 9;
            this.labelMinDecodesBeforeOutputMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trackBarMinDecodesBeforeOutput
            // 
            this.trackBarMinDecodesBeforeOutput.Location = new System.Drawing.Point(185, 6);
            this.trackBarMinDecodesBeforeOutput.Name = "trackBarMinDecodesBeforeOutput";
            this.trackBarMinDecodesBeforeOutput.Size = new System.Drawing.Size(205, 45);
            this.trackBarMinDecodesBeforeOutput.TabIndex = 6;
            this.trackBarMinDecodesBeforeOutput.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMinDecodesBeforeOutput.ValueChanged += new System.EventHandler(this.trackBarMinDecodesBeforeOutput_ValueChanged);
            this.trackBarMinDecodesBeforeOutput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMinDecodesBeforeOutput_KeyUp);
            this.trackBarMinDecodesBeforeOutput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMinDecodesBeforeOutput_MouseUp);
            // 
            // panelOrientation
            // 
            this.panelOrientation.Controls.Add(this.groupBoxOrientation);
            this.panelOrientation.Location = new System.Drawing.Point(3, 216);
            this.panelOrientation.Name = "panelOrientation";
            this.panelOrientation.Size = new System.Drawing.Size(455, 120);
            this.panelOrientation.TabIndex = 16;
            // 
            // groupBoxOrientation
            // 
            this.groupBoxOrientation.Controls.Add(this.radioButtonOmnidirectional);
            this.groupBoxOrientation.Controls.Add(this.radioButtonLadderPicketFence);
            this.groupBoxOrientation.Controls.Add(this.radioButtonLadder);
            this.groupBoxOrientation.Controls.Add(this.radioButtonPicketFence);
            this.groupBoxOrientation.Dock = DockStyle.Fill;
            this.groupBoxOrientation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxOrientation.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOrientation.Name = "groupBoxOrientation";
            this.groupBoxOrientation.Size = new System.Drawing.Size(455, 120);
            this.groupBoxOrientation.TabIndex = 0;
            this.groupBoxOrientation.TabStop = false;
            this.groupBoxOrientation.Text = "orientation";
            // 
            // radioButtonOmnidirectional
            // 
            this.radioButtonOmnidirectional.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonOmnidirectional.Location = new System.Drawing.Point(24, 16);
            this.radioButtonOmnidirectional.Name = "radioButtonOmnidirectional";
            this.radioButtonOmnidirectional.Size = new System.Drawing.Size(155, 24);
            this.radioButtonOmnidirectional.TabIndex = 0;
            this.radioButtonOmnidirectional.Text = "omnidirectional";
            this.radioButtonOmnidirectional.CheckedChanged += new System.EventHandler(this.radioButtonOmnidirectional_CheckedChanged);
            // 
            // radioButtonLadderPicketFence
            // 
            this.radioButtonLadderPicketFence.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonLadderPicketFence.Location = new System.Drawing.Point(24, 40);
            this.radioButtonLadderPicketFence.Name = "radioButtonLadderPicketFence";
            this.radioButtonLadderPicketFence.Size = new System.Drawing.Size(155, 24);
            this.radioButtonLadderPicketFence.TabIndex = 1;
            this.radioButtonLadderPicketFence.Text = "ladder and picket fence";
            this.radioButtonLadderPicketFence.CheckedChanged += new System.EventHandler(this.radioButtonLadderPicketFence_CheckedChanged);
            // 
            // radioButtonLadder
            // 
            this.radioButtonLadder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonLadder.Location = new System.Drawing.Point(24, 64);
            this.radioButtonLadder.Name = "radioButtonLadder";
            this.radioButtonLadder.Size = new System.Drawing.Size(155, 24);
            this.radioButtonLadder.TabIndex = 2;
            this.radioButtonLadder.Text = "ladder";
            this.radioButtonLadder.CheckedChanged += new System.EventHandler(this.radioButtonLadder_CheckedChanged);
            // 
            // radioButtonPicketFence
            // 
            this.radioButtonPicketFence.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPicketFence.Location = new System.Drawing.Point(24, 88);
            this.radioButtonPicketFence.Name = "radioButtonPicketFence";
            this.radioButtonPicketFence.Size = new System.Drawing.Size(155, 24);
            this.radioButtonPicketFence.TabIndex = 3;
            this.radioButtonPicketFence.Text = "picket fence";
            this.radioButtonPicketFence.CheckedChanged += new System.EventHandler(this.radioButtonPicketFence_CheckedChanged);
            // 
            // panelUsageType
            // 
            this.panelUsageType.AutoSize = true;
            this.panelUsageType.Controls.Add(this.groupBoxUsageType);
            this.panelUsageType.Location = new System.Drawing.Point(3, 342);
            this.panelUsageType.MinimumSize = new System.Drawing.Size(455, 0);
            this.panelUsageType.Name = "panelUsageType";
            this.panelUsageType.Size = new System.Drawing.Size(455, 107);
            this.panelUsageType.TabIndex = 2;
            // 
            // groupBoxUsageType
            // 
            this.groupBoxUsageType.AutoSize = true;
            this.groupBoxUsageType.Controls.Add(this.checkBoxCustom);
            this.groupBoxUsageType.Controls.Add(this.radioButtonExtended);
            this.groupBoxUsageType.Controls.Add(this.radioButtonStandard);
            this.groupBoxUsageType.Dock = DockStyle.Fill;
            this.groupBoxUsageType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxUsageType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxUsageType.Name = "groupBoxUsageType";
            this.groupBoxUsageType.Size = new System.Drawing.Size(455, 107);
            this.groupBoxUsageType.TabIndex = 0;
            this.groupBoxUsageType.TabStop = false;
            this.groupBoxUsageType.Text = "Usage Type";
            // 
            // checkBoxCustom
            // 
            this.checkBoxCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCustom.Location = new System.Drawing.Point(24, 64);
            this.checkBoxCustom.Name = "checkBoxCustom";
            this.checkBoxCustom.Size = new System.Drawing.Size(420, 24);
            this.checkBoxCustom.TabIndex = 2;
            this.checkBoxCustom.Text = "Custom";
            this.checkBoxCustom.CheckedChanged += new System.EventHandler(this.checkBoxCustom_CheckedChanged);
            // 
            // radioButtonExtended
            // 
            this.radioButtonExtended.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonExtended.Location = new System.Drawing.Point(24, 40);
            this.radioButtonExtended.Name = "radioButtonExtended";
            this.radioButtonExtended.Size = new System.Drawing.Size(104, 24);
            this.radioButtonExtended.TabIndex = 1;
            this.radioButtonExtended.Text = "Extended";
            this.radioButtonExtended.CheckedChanged += new System.EventHandler(this.radioButtonExtended_CheckedChanged);
            // 
            // radioButtonStandard
            // 
            this.radioButtonStandard.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonStandard.Location = new System.Drawing.Point(24, 16);
            this.radioButtonStandard.Name = "radioButtonStandard";
            this.radioButtonStandard.Size = new System.Drawing.Size(104, 24);
            this.radioButtonStandard.TabIndex = 0;
            this.radioButtonStandard.Text = "Standard";
            this.radioButtonStandard.CheckedChanged += new System.EventHandler(this.radioButtonStandard_CheckedChanged);
            // 
            // panelProcessControlMetrics
            // 
            this.panelProcessControlMetrics.AutoSize = true;
            this.panelProcessControlMetrics.Controls.Add(this.groupBoxProcessControlMetrics);
            this.panelProcessControlMetrics.Location = new System.Drawing.Point(3, 455);
            this.panelProcessControlMetrics.MinimumSize = new System.Drawing.Size(455, 0);
            this.panelProcessControlMetrics.Name = "panelProcessControlMetrics";
            this.panelProcessControlMetrics.Size = new System.Drawing.Size(455, 77);
            this.panelProcessControlMetrics.TabIndex = 3;
            // 
            // groupBoxProcessControlMetrics
            // 
            this.groupBoxProcessControlMetrics.AutoSize = true;
            this.groupBoxProcessControlMetrics.Controls.Add(this.radioButton1DQualityMetrics);
            this.groupBoxProcessControlMetrics.Controls.Add(this.radioButtonNone);
            this.groupBoxProcessControlMetrics.Dock = DockStyle.Fill;
            this.groupBoxProcessControlMetrics.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxProcessControlMetrics.Location = new System.Drawing.Point(0, 0);
            this.groupBoxProcessControlMetrics.Name = "groupBoxProcessControlMetrics";
            this.groupBoxProcessControlMetrics.Size = new System.Drawing.Size(455, 77);
            this.groupBoxProcessControlMetrics.TabIndex = 0;
            this.groupBoxProcessControlMetrics.TabStop = false;
            this.groupBoxProcessControlMetrics.Text = "process control metrics";
            // 
            // radioButton1DQualityMetrics
            // 
            this.radioButton1DQualityMetrics.AutoSize = true;
            this.radioButton1DQualityMetrics.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton1DQualityMetrics.Location = new System.Drawing.Point(24, 40);
            this.radioButton1DQualityMetrics.Name = "radioButton1DQualityMetrics";
            this.radioButton1DQualityMetrics.Size = new System.Drawing.Size(115, 18);
            this.radioButton1DQualityMetrics.TabIndex = 1;
            this.radioButton1DQualityMetrics.Text = "1-d quality metrics";
            this.radioButton1DQualityMetrics.CheckedChanged += new System.EventHandler(this.radioButton1DQualityMetrics_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonNone.Location = new System.Drawing.Point(24, 16);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(55, 18);
            this.radioButtonNone.TabIndex = 0;
            this.radioButtonNone.Text = "none";
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // panelNote
            // 
            this.panelNote.Controls.Add(this.groupBoxNote);
            this.panelNote.Location = new System.Drawing.Point(3, 538);
            this.panelNote.Name = "panelNote";
            this.panelNote.Size = new System.Drawing.Size(455, 77);
            this.panelNote.TabIndex = 17;
            // 
            // groupBoxNote
            // 
            this.groupBoxNote.Controls.Add(this.labelNote);
            this.groupBoxNote.Dock = DockStyle.Fill;
            this.groupBoxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxNote.Location = new System.Drawing.Point(0, 0);
            this.groupBoxNote.Name = "groupBoxNote";
            this.groupBoxNote.Size = new System.Drawing.Size(455, 77);
            this.groupBoxNote.TabIndex = 0;
            this.groupBoxNote.TabStop = false;
            // 
            // labelNote
            // 
            this.labelNote.Location = new System.Drawing.Point(16, 17);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(428, 50);
            this.labelNote.TabIndex = 0;
            this.labelNote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SymbologySettingsDialog1D
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "SymbologySettingsDialog1D";
            this.Size = new System.Drawing.Size(461, 650);
            this.VisibleChanged += new System.EventHandler(this.UPCDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.panelMinimumDecodesBeforeOutput.ResumeLayout(false);
            this.panelMinimumDecodesBeforeOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMinDecodesBeforeOutput)).EndInit();
            this.panelOrientation.ResumeLayout(false);
            this.groupBoxOrientation.ResumeLayout(false);
            this.panelUsageType.ResumeLayout(false);
            this.panelUsageType.PerformLayout();
            this.groupBoxUsageType.ResumeLayout(false);
            this.panelProcessControlMetrics.ResumeLayout(false);
            this.panelProcessControlMetrics.PerformLayout();
            this.groupBoxProcessControlMetrics.ResumeLayout(false);
            this.groupBoxProcessControlMetrics.PerformLayout();
            this.panelNote.ResumeLayout(false);
            this.groupBoxNote.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Releases the designer container only on explicit disposal; when disposing is false, only
        /// the base class cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && null != components)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Reloads the captions from the resource tables; the track bar's min and max labels are
        /// left alone because Init fills them with numbers, not words.
        /// </summary>
        public override void SetLanguage()
        {
            TitleText = this.Text = UIResources.GetString("SymbologySettingsDialog1DName");

            checkBoxFastDecoder.Text = UIResources.GetString("cbEnableHOTBARS");
            checkBoxTargetDecoding.Text = UIResources.GetString("cbTargetDecoding");
            checkBoxOrthogonalBiaxialSearch.Text = UIResources.GetString("cbOrthogonalBiaxialSearch");
            checkBoxShortQuietZone.Text = UIResources.GetString("cbShortQuietZone");
            checkBoxLowSymbolAspectRatio.Text = UIResources.GetString("cbLowSymbolAspectRatio");
            checkBoxShortHeightCodes.Text = UIResources.GetString("cbShortHeightCodes");
            labelMinDecodesBeforeOutput.Text = UIResources.GetString("lblMinimumDecodesBeforeOutput");
            groupBoxOrientation.Text = UIResources.GetString("gbPharmacodeOrientation");
            radioButtonOmnidirectional.Text = UIResources.GetString("rbOmnidirectional");
            radioButtonLadderPicketFence.Text = UIResources.GetString("rbLadderPicketFence");
            radioButtonLadder.Text = UIResources.GetString("rbLadder");
            radioButtonPicketFence.Text = UIResources.GetString("rbPicketFence");
            groupBoxUsageType.Text = UIResources.GetString("gbUsageType");
            radioButtonStandard.Text = UIResources.GetString("rbUsageTypeStandard");
            radioButtonExtended.Text = UIResources.GetString("Extended");
            checkBoxCustom.Text = UIResources.GetString("cbCustom1DMode");
            groupBoxNote.Text = UIResources.GetString("gbNote");
            labelNote.Text = UIResources.GetString("lblSymbologySettingsDialog1DNote");
            groupBoxProcessControlMetrics.Text = UIResources.GetString("gbProcessControlMetrics");
            radioButtonNone.Text = UIResources.GetString("None");
            radioButton1DQualityMetrics.Text = UIResources.GetString("_1Dreadability");
        }
        /// <summary>
        /// Returns DockStyle.None rather than a fill style; the layout depends on the AutoSize and
        /// GrowAndShrink settings made in InitializeComponent.
        /// </summary>
        [
        Category("Layout"),
        Browsable(true),
        Description("This is the dockstyle that the dialog was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get { return DockStyle.None; }
        }
        /// <summary>
        /// Rebuilds the pane for the current manager. The content list and table view are emptied
        /// first, so an Init after a manager swap keeps no entries from the previous device. The
        /// header node is added before any parameter node so that it comes first.
        /// </summary>
        public void Init()
        {
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // The fast decoder is looked up only on imager devices; on any other device the field
            // is forced to null and the check box is hidden without asking the manager.
            enableFastDecoderParameter = mManager.IsDeviceIDOneOf(DeviceID.ImagerDevice)
                                       ? (BooleanParameter)mManager.CurrentParameter(enableFastDecoderPathId)
                                       : null;

            // Every parameter below follows the same order: register, add its table view node,
            // show the control, copy the value, and subscribe last. Because of that order, the
            // parameter's own handler is not yet attached when the control is first set.
            if (null == enableFastDecoderParameter)
            {
                checkBoxFastDecoder.Visible = false;
            }
            else
            {
                mContentParameters.Add(enableFastDecoderParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxFastDecoder, enableFastDecoderParameter));
                checkBoxFastDecoder.Visible = true;
                checkBoxFastDecoder.Checked = enableFastDecoderParameter.Value;
                enableFastDecoderParameter.ValueChanged += enableFastDecoderParameter_ValueChanged;
            }

            // A direct cast throws if the path holds a parameter of another type; only a null
            // result takes the branch that hides the check box.
            targetDecodingParameter = (BooleanParameter)mManager.CurrentParameter(targetDecodingPathId);
            if (null == targetDecodingParameter)
            {
                checkBoxTargetDecoding.Visible = false;
            }
            else
            {
                mContentParameters.Add(targetDecodingParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxTargetDecoding, targetDecodingParameter));
                checkBoxTargetDecoding.Visible = true;
                checkBoxTargetDecoding.Checked = targetDecodingParameter.Value;
                targetDecodingParameter.ValueChanged += targetDecodingParameter_ValueChanged;
            }

            orthogonalBiaxialSearchParameter = (BooleanParameter)mManager.CurrentParameter(orthogonalBiaxialSearchPathId);
            if (null == orthogonalBiaxialSearchParameter)
            {
                checkBoxOrthogonalBiaxialSearch.Visible = false;
            }
            else
            {
                mContentParameters.Add(orthogonalBiaxialSearchParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxOrthogonalBiaxialSearch, orthogonalBiaxialSearchParameter));
                checkBoxOrthogonalBiaxialSearch.Visible = true;
                checkBoxOrthogonalBiaxialSearch.Checked = orthogonalBiaxialSearchParameter.Value;
                orthogonalBiaxialSearchParameter.ValueChanged += orthogonalBiaxialSearchParameter_ValueChanged;
            }


            shortQuietZoneParameter = (BooleanParameter)mManager.CurrentParameter(shortQuietZonePathId);
            if (null == shortQuietZoneParameter)
            {
                checkBoxShortQuietZone.Visible = false;
            }
            else
            {
                mContentParameters.Add(shortQuietZoneParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxShortQuietZone, shortQuietZoneParameter));
                checkBoxShortQuietZone.Visible = true;
                checkBoxShortQuietZone.Checked = shortQuietZoneParameter.Value;
                shortQuietZoneParameter.ValueChanged += shortQuietZoneParameter_ValueChanged;
            }


            // This enumeration gets a check-box table node that maps checked to Low and unchecked
            // to High. The box starts checked only when the current item description is exactly
            // Low, so every other item shows unchecked.
            lowSymbolAspectRatioParamter = (EnumerationParameter)mManager.CurrentParameter(lowSymbolAspectRatioPathId);
            if (null == lowSymbolAspectRatioParamter)
            {
                checkBoxLowSymbolAspectRatio.Visible = false;
            }
            else
            {
                mContentParameters.Add(lowSymbolAspectRatioParamter);
                AddTableViewNode(new TableViewEnumerationCheckboxNode(checkBoxLowSymbolAspectRatio, lowSymbolAspectRatioParamter, "Low", "High"));
                checkBoxLowSymbolAspectRatio.Visible = true;
                checkBoxLowSymbolAspectRatio.Checked = (lowSymbolAspectRatioParamter.ValueDescription == "Low");
                lowSymbolAspectRatioParamter.ValueChanged += lowSymbolAspectRatioParamter_ValueChanged;
            }


            // Unlike the casts around it, this uses as, so a parameter of another type also yields
            // null and hides the check box instead of throwing.
            shortHeightCodesParameter = mManager.CurrentParameter(shortHeightCodesPathId) as BooleanParameter;
            if (null == shortHeightCodesParameter)
            {
                checkBoxShortHeightCodes.Visible = false;
            }
            else
            {
                mContentParameters.Add(shortHeightCodesParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxShortHeightCodes, shortHeightCodesParameter));
                checkBoxShortHeightCodes.Visible = true;
                checkBoxShortHeightCodes.Checked = shortHeightCodesParameter.Value;
                shortHeightCodesParameter.ValueChanged += shortHeightCodesParameter_ValueChanged;
            }


            // A missing parameter hides the label, track bar, range labels and text box together
            // through ShowMinDecodesBeforeOutput; the panel that holds them is not hidden.
            minDecodesBeforeOutputParameter = (IntegerParameter)mManager.CurrentParameter(minDecodesBeforeOutputPathId);
            if (null == minDecodesBeforeOutputParameter)
            {
                ShowMinDecodesBeforeOutput(false);
            }
            else
            {
                mContentParameters.Add(minDecodesBeforeOutputParameter);
                AddTableViewNode(new TableViewIntegerNode(labelMinDecodesBeforeOutput, minDecodesBeforeOutputParameter));
                ShowMinDecodesBeforeOutput(true);
                // Minimum and Maximum are set before Value because a TrackBar rejects a Value
                // outside its current range. With Step 1, SmallChange is 1 and LargeChange is 5,
                // so Page Up and Page Down move five steps.
                trackBarMinDecodesBeforeOutput.Minimum = minDecodesBeforeOutputParameter.Min;
                trackBarMinDecodesBeforeOutput.Maximum = minDecodesBeforeOutputParameter.Max;
                trackBarMinDecodesBeforeOutput.SmallChange = minDecodesBeforeOutputParameter.Step;
                trackBarMinDecodesBeforeOutput.LargeChange = 5 * minDecodesBeforeOutputParameter.Step;
                trackBarMinDecodesBeforeOutput.Value = minDecodesBeforeOutputParameter.Value;
                labelMinDecodesBeforeOutputMin.Text = minDecodesBeforeOutputParameter.Min.ToString();
                labelMinDecodesBeforeOutputMax.Text = minDecodesBeforeOutputParameter.Max.ToString();
                // Setting the track bar Value above already wrote Value.ToString() into the text
                // box through trackBarMinDecodesBeforeOutput_ValueChanged; this line replaces that
                // text with the parameter's ValueString.
                textBoxMinDecodesBeforeOutput.Text = minDecodesBeforeOutputParameter.ValueString;
                minDecodesBeforeOutputParameter.ValueChanged += minDecodesBeforeOutputParameter_ValueChanged;
            }


            symbolOrientationParameter = (EnumerationParameter)mManager.CurrentParameter(symbolOrientationPathId);
            int top, ySpacing;
            if (null == symbolOrientationParameter)
            {
                panelOrientation.Visible = false;
            }
            else
            {
                mContentParameters.Add(symbolOrientationParameter);
                AddTableViewNode(new TableViewEnumerationNode(groupBoxOrientation, symbolOrientationParameter));

                // The radio buttons are restacked so that hidden items leave no gap. The row pitch
                // is the designer distance from the first button to a later one, and it falls back
                // to 24. With designer tops of 16 and 40 the pitch is 24. If only Ladder and
                // Picket Fence are shown, they move to tops 16 and 40, top ends at 64 and the
                // panel height becomes 72. With all four shown, top ends at 112 and the height is
                // 120.
                top = radioButtonOmnidirectional.Top;
                ySpacing = radioButtonLadderPicketFence.Top - top;
                if (ySpacing == 0) ySpacing = radioButtonLadderPicketFence.Top - top;
                if (ySpacing == 0) ySpacing = radioButtonLadder.Top - top;
                if (ySpacing == 0) ySpacing = radioButtonPicketFence.Top - top;
                if (ySpacing == 0) ySpacing = 24;

                // An item is shown only when Item2Show contains its exact key and maps that key to
                // true; a missing key hides the item just as false does.
                if (symbolOrientationParameter.Item2Show.ContainsKey("Omnidirectional") && symbolOrientationParameter.Item2Show["Omnidirectional"])
                {
                    radioButtonOmnidirectional.Visible = true;
                    radioButtonOmnidirectional.Top = top;
                    top += ySpacing;
                }
                else
                {
                    radioButtonOmnidirectional.Visible = false;
                }

                if (symbolOrientationParameter.Item2Show.ContainsKey("Ladder And Picket Fence") && symbolOrientationParameter.Item2Show["Ladder And Picket Fence"])
                {
                    radioButtonLadderPicketFence.Visible = true;
                    radioButtonLadderPicketFence.Top = top;
                    top += ySpacing;
                }
                else
                {
                    radioButtonLadderPicketFence.Visible = false;
                }

                if (symbolOrientationParameter.Item2Show.ContainsKey("Ladder") && symbolOrientationParameter.Item2Show["Ladder"])
                {
                    radioButtonLadder.Visible = true;
                    radioButtonLadder.Top = top;
                    top += ySpacing;
                }
                else
                {
                    radioButtonLadder.Visible = false;
                }

                if (symbolOrientationParameter.Item2Show.ContainsKey("Picket Fence") && symbolOrientationParameter.Item2Show["Picket Fence"])
                {
                    radioButtonPicketFence.Visible = true;
                    radioButtonPicketFence.Top = top;
                    top += ySpacing;
                }
                else
                {
                    radioButtonPicketFence.Visible = false;
                }

                panelOrientation.Height = top + 8;
                panelOrientation.Visible = true;

                // Values 0 to 3 pick a button by position, whether or not that button is shown;
                // any other value leaves the buttons as they were. Checking a button here raises
                // its CheckedChanged handler, which writes the same index back into the parameter.
                switch (symbolOrientationParameter.Value)
                {
                    case 0: radioButtonOmnidirectional.Checked = true; break;
                    case 1: radioButtonLadderPicketFence.Checked = true; break;
                    case 2: radioButtonLadder.Checked = true; break;
                    case 3: radioButtonPicketFence.Checked = true; break;
                }

                symbolOrientationParameter.ValueChanged += symbolOrientationParameter_ValueChanged;
            }


            // Each usage radio button is shown only when the enumeration has an item of exactly
            // that name; the group panel itself is not hidden in this branch.
            usageTypeParameter = (EnumerationParameter)mManager.CurrentParameter(usageTypePathId);
            if (null == usageTypeParameter)
            {
                radioButtonStandard.Visible = radioButtonExtended.Visible = false;
            }
            else
            {
                mContentParameters.Add(usageTypeParameter);
                AddTableViewNode(new TableViewEnumerationNode(groupBoxUsageType, usageTypeParameter));

                radioButtonStandard.Visible = usageTypeParameter.Items2Val.Contains("Standard");
                radioButtonExtended.Visible = usageTypeParameter.Items2Val.Contains("Extended");

                // A description other than Standard or Extended checks neither button and logs an
                // error, so the previous selection stays.
                switch (usageTypeParameter.ValueDescription)
                {
                    case "Standard": radioButtonStandard.Checked = true; break;
                    case "Extended": radioButtonExtended.Checked = true; break;
                    default:
                        Debug.print(this, DebugLevel.Error, "Unexpected value in usageTypeParameter"); break;
                }

                usageTypeParameter.ValueChanged += usageTypeParameter_ValueChanged;
            }


            // Custom usage is a separate boolean placed in the same group box; it is registered in
            // mContentParameters, but no table view node is added for it here.
            customUsageTypeParameter = (BooleanParameter)mManager.CurrentParameter(customUsageTypePathId);
            if (null == customUsageTypeParameter)
            {
                checkBoxCustom.Visible = false;
            }
            else
            {
                mContentParameters.Add(customUsageTypeParameter);
                checkBoxCustom.Visible = true;
                checkBoxCustom.Checked = customUsageTypeParameter.Value;
                customUsageTypeParameter.ValueChanged += customUsageTypeParameter_ValueChanged;
            }


            // This parameter comes from the main setup's content objects rather than from
            // CurrentParameter; the direct cast throws if the object found there is not an
            // enumeration.
            processControlMetricsParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(processControlMetricsPathId);
            if (null == processControlMetricsParameter)
            {
                panelProcessControlMetrics.Visible = false;
            }
            else
            {
                mContentParameters.Add(processControlMetricsParameter);
                AddTableViewNode(new TableViewEnumerationNode(groupBoxProcessControlMetrics, processControlMetricsParameter));

                // PaneUtils.InitEnumeration runs after the table view node is added and before
                // Items2Val is read to decide which radio buttons are visible.
                PaneUtils.InitEnumeration(processControlMetricsParameter);


                panelProcessControlMetrics.Visible = true;
                radioButtonNone.Visible = processControlMetricsParameter.Items2Val.Contains("None");
                radioButton1DQualityMetrics.Visible = processControlMetricsParameter.Items2Val.Contains("1D readability");

                // An unknown description checks neither button and, unlike the usage type, logs
                // nothing.
                switch (processControlMetricsParameter.ValueDescription)
                {
                    case "None": radioButtonNone.Checked = true; break;
                    case "1D readability": radioButton1DQualityMetrics.Checked = true; break;
                    default: break;
                }

                processControlMetricsParameter.ValueChanged += processControlMetricsParameter_ValueChanged;
            }
            // Dependent-parameter subscriptions are made only after every field is assigned;
            // UnInit reverses them with UnSubscribeDependentParams.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Detaches exactly the parameter handlers that Init attached, skipping any parameter that
        /// was never found, so the parameters of a replaced manager stop driving this pane's
        /// controls. The fields keep their references after this call.
        /// </summary>
        public void UnInit()
        {
            if (null != enableFastDecoderParameter) enableFastDecoderParameter.ValueChanged -= enableFastDecoderParameter_ValueChanged;
            if (null != targetDecodingParameter) targetDecodingParameter.ValueChanged -= targetDecodingParameter_ValueChanged;
            if (null != orthogonalBiaxialSearchParameter) orthogonalBiaxialSearchParameter.ValueChanged -= orthogonalBiaxialSearchParameter_ValueChanged;
            if (null != symbolOrientationParameter) symbolOrientationParameter.ValueChanged -= symbolOrientationParameter_ValueChanged;
            if (null != shortQuietZoneParameter) shortQuietZoneParameter.ValueChanged -= shortQuietZoneParameter_ValueChanged;
            if (null != lowSymbolAspectRatioParamter) lowSymbolAspectRatioParamter.ValueChanged -= lowSymbolAspectRatioParamter_ValueChanged;
            if (null != shortHeightCodesParameter) shortHeightCodesParameter.ValueChanged -= shortHeightCodesParameter_ValueChanged;
            if (null != minDecodesBeforeOutputParameter) minDecodesBeforeOutputParameter.ValueChanged -= minDecodesBeforeOutputParameter_ValueChanged;
            if (null != usageTypeParameter) usageTypeParameter.ValueChanged -= usageTypeParameter_ValueChanged;
            if (null != customUsageTypeParameter) customUsageTypeParameter.ValueChanged -= customUsageTypeParameter_ValueChanged;
            if (null != processControlMetricsParameter) processControlMetricsParameter.ValueChanged -= processControlMetricsParameter_ValueChanged;

            UnSubscribeDependentParams();
            // Table view nodes are cleared here, while mContentParameters is left for the next
            // Init to clear.
            ClearTableViewNodes();
        }

        /// <summary>
        /// A new non-null manager always unbinds the old one first. Init then runs only if the new
        /// manager has a SetupContainer; without one the pane stays unbound. Assigning null unbinds
        /// and forgets the current manager, and assigning null when none is set does nothing.
        /// </summary>
        public override ManagerBase Manager
        {
            get { return mManager; }

            set
            {
                if (null != value)
                {
                    if (null != mManager)
                    {
                        UnInit();
                    }
                    mManager = value;
                    if (null != mManager.SetupContainer)
                    {
                        Init();
                    }
                }
                else if (null != mManager)
                {
                    UnInit();
                    mManager = null;
                }
            }
        }

        /// <summary>
        /// The clipboard commands act only on the min-decodes text box, and only while the pane is
        /// visible and the box has focus; Cut and Copy also need a non-empty selection.
        /// </summary>
        public override void Cut()
        {
            if (!Visible) return;

            if ((textBoxMinDecodesBeforeOutput.SelectionLength > 0) && (textBoxMinDecodesBeforeOutput.Focused))
            {
                textBoxMinDecodesBeforeOutput.Cut();
            }
        }

        /// <summary>
        /// Copy has the same guards as Cut but leaves the text box contents unchanged.
        /// </summary>
        public override void Copy()
        {
            if (!Visible) return;

            if ((textBoxMinDecodesBeforeOutput.SelectionLength > 0) && (textBoxMinDecodesBeforeOutput.Focused))
            {
                textBoxMinDecodesBeforeOutput.Copy();
            }
        }

        /// <summary>
        /// Paste needs text on the clipboard; the pasted text is not parsed or applied until Return
        /// is pressed or the box loses focus.
        /// </summary>
        public override void Paste()
        {
            if (!Visible) return;

            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && ((textBoxMinDecodesBeforeOutput.Focused)))
            {
                textBoxMinDecodesBeforeOutput.Paste();
            }
        }

        /// <summary>
        /// Enables or disables all five min-decodes controls together;
        /// paramToSubscribe_ValueChanged drives it from the parameter's State expression.
        /// </summary>
        private void EnableMinDecodesBeforeOutput(bool enable)
        {
            labelMinDecodesBeforeOutput.Enabled = enable;
            trackBarMinDecodesBeforeOutput.Enabled = enable;
            labelMinDecodesBeforeOutputMin.Enabled = enable;
            labelMinDecodesBeforeOutputMax.Enabled = enable;
            textBoxMinDecodesBeforeOutput.Enabled = enable;
        }
        /// <summary>
        /// Shows or hides the same five controls; it is driven by the Show expression, and by Init
        /// when the parameter is missing.
        /// </summary>
        private void ShowMinDecodesBeforeOutput(bool show)
        {
            labelMinDecodesBeforeOutput.Visible = show;
            trackBarMinDecodesBeforeOutput.Visible = show;
            labelMinDecodesBeforeOutputMin.Visible = show;
            labelMinDecodesBeforeOutputMax.Visible = show;
            textBoxMinDecodesBeforeOutput.Visible = show;
        }

        /// <summary>
        /// Re-applies each parameter's Show and State expressions, as evaluated by the manager, to
        /// the visibility and enabled state of its controls. Nothing happens while no manager is
        /// set or the pane is hidden; UPCDialog_VisibleChanged calls this again when the pane
        /// appears.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (null == mManager) return;
            if (!Visible) return;

            if (null != enableFastDecoderParameter)
            {
                checkBoxFastDecoder.Visible = mManager.EvaluateExpression(enableFastDecoderParameter.Show, enableFastDecoderParameter);
                checkBoxFastDecoder.Enabled = mManager.EvaluateExpression(enableFastDecoderParameter.State, enableFastDecoderParameter);
            }

            if (null != targetDecodingParameter)
            {
                checkBoxTargetDecoding.Visible = mManager.EvaluateExpression(targetDecodingParameter.Show, targetDecodingParameter);
                checkBoxTargetDecoding.Enabled = mManager.EvaluateExpression(targetDecodingParameter.State, targetDecodingParameter);
            }

            if (null != orthogonalBiaxialSearchParameter)
            {
                checkBoxOrthogonalBiaxialSearch.Visible = mManager.EvaluateExpression(orthogonalBiaxialSearchParameter.Show, orthogonalBiaxialSearchParameter);
                checkBoxOrthogonalBiaxialSearch.Enabled = mManager.EvaluateExpression(orthogonalBiaxialSearchParameter.State, orthogonalBiaxialSearchParameter);
            }

            // For orientation, only the whole panel is switched, so the per-item visibility that
            // Init took from Item2Show is kept.
            if (null != symbolOrientationParameter)
            {
                panelOrientation.Visible = mManager.EvaluateExpression(symbolOrientationParameter.Show, symbolOrientationParameter);
                panelOrientation.Enabled = mManager.EvaluateExpression(symbolOrientationParameter.State, symbolOrientationParameter);
            }

            if (null != shortQuietZoneParameter)
            {
                checkBoxShortQuietZone.Visible = mManager.EvaluateExpression(shortQuietZoneParameter.Show, shortQuietZoneParameter);
                checkBoxShortQuietZone.Enabled = mManager.EvaluateExpression(shortQuietZoneParameter.State, shortQuietZoneParameter);
            }

            if (null != lowSymbolAspectRatioParamter)
            {
                checkBoxLowSymbolAspectRatio.Visible = mManager.EvaluateExpression(lowSymbolAspectRatioParamter.Show, lowSymbolAspectRatioParamter);
                checkBoxLowSymbolAspectRatio.Enabled = mManager.EvaluateExpression(lowSymbolAspectRatioParamter.State, lowSymbolAspectRatioParamter);
            }

            if (null != shortHeightCodesParameter)
            {
                checkBoxShortHeightCodes.Visible = mManager.EvaluateExpression(shortHeightCodesParameter.Show, shortHeightCodesParameter);
                checkBoxShortHeightCodes.Enabled = mManager.EvaluateExpression(shortHeightCodesParameter.State, shortHeightCodesParameter);
            }

            if (null != minDecodesBeforeOutputParameter)
            {
                ShowMinDecodesBeforeOutput(mManager.EvaluateExpression(minDecodesBeforeOutputParameter.Show, minDecodesBeforeOutputParameter));
                EnableMinDecodesBeforeOutput(mManager.EvaluateExpression(minDecodesBeforeOutputParameter.State, minDecodesBeforeOutputParameter));
            }

            // Both usage radio buttons receive the same Show result, which replaces the per-item
            // visibility that Init derived from Items2Val.
            if (null != usageTypeParameter)
            {
                radioButtonStandard.Visible = radioButtonExtended.Visible = mManager.EvaluateExpression(usageTypeParameter.Show, usageTypeParameter);
                radioButtonStandard.Enabled = radioButtonExtended.Enabled = mManager.EvaluateExpression(usageTypeParameter.State, usageTypeParameter);
            }

            if (null != customUsageTypeParameter)
            {
                checkBoxCustom.Visible = mManager.EvaluateExpression(customUsageTypeParameter.Show, customUsageTypeParameter);
                checkBoxCustom.Enabled = mManager.EvaluateExpression(customUsageTypeParameter.State, customUsageTypeParameter);
            }

            if (null != processControlMetricsParameter)
            {
                panelProcessControlMetrics.Visible = mManager.EvaluateExpression(processControlMetricsParameter.Show, processControlMetricsParameter);
                panelProcessControlMetrics.Enabled = mManager.EvaluateExpression(processControlMetricsParameter.State, processControlMetricsParameter);
            }

            // The usage group panel is hidden only when neither usage parameter exists, and this
            // method never makes it visible again.
            if ((null == usageTypeParameter) && (null == customUsageTypeParameter))
            {
                panelUsageType.Visible = false;
            }
        }

        /// <summary>
        /// Each parameter-to-control handler copies an outside change into its control. Setting
        /// Checked raises the control's own handler, which writes the same value back into the
        /// parameter.
        /// </summary>
        private void enableFastDecoderParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxFastDecoder.Checked = enableFastDecoderParameter.Value;
        }

        private void targetDecodingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxTargetDecoding.Checked = targetDecodingParameter.Value;
        }

        private void orthogonalBiaxialSearchParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxOrthogonalBiaxialSearch.Checked = orthogonalBiaxialSearchParameter.Value;
        }

        /// <summary>
        /// Uses the same index mapping as Init; a value outside 0 to 3 leaves the currently checked
        /// button as it is.
        /// </summary>
        private void symbolOrientationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            switch (symbolOrientationParameter.Value)
            {
                case 0: radioButtonOmnidirectional.Checked = true; break;
                case 1: radioButtonLadderPicketFence.Checked = true; break;
                case 2: radioButtonLadder.Checked = true; break;
                case 3: radioButtonPicketFence.Checked = true; break;
            }
        }

        private void shortQuietZoneParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxShortQuietZone.Checked = shortQuietZoneParameter.Value;
        }

        /// <summary>
        /// If the box was checked, an update to any item other than Low unchecks it. The check box
        /// handler then writes the High item when the enumeration has one.
        /// </summary>
        private void lowSymbolAspectRatioParamter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxLowSymbolAspectRatio.Checked = (lowSymbolAspectRatioParamter.ValueDescription == "Low");
        }

        private void shortHeightCodesParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxShortHeightCodes.Checked = shortHeightCodesParameter.Value;
        }

        /// <summary>
        /// The track bar is set before the text box; its ValueChanged handler writes the plain
        /// number into the text box, which the next line replaces with ValueString.
        /// </summary>
        private void minDecodesBeforeOutputParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarMinDecodesBeforeOutput.Value = minDecodesBeforeOutputParameter.Value;
            textBoxMinDecodesBeforeOutput.Text = minDecodesBeforeOutputParameter.ValueString;
        }

        /// <summary>
        /// Mirrors the switch in Init: an unexpected description logs an error and leaves both
        /// buttons as they are.
        /// </summary>
        private void usageTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            switch (usageTypeParameter.ValueDescription)
            {
                case "Standard": radioButtonStandard.Checked = true; break;
                case "Extended": radioButtonExtended.Checked = true; break;
                default: Debug.print(this, DebugLevel.Error, "Unexpected value in usageTypeParameter"); break;
            }
        }

        private void customUsageTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxCustom.Checked = customUsageTypeParameter.Value;
        }

        /// <summary>
        /// When the pane becomes visible, the target-decoding box is refreshed from its parameter
        /// and every Show and State expression is evaluated again. The other controls stay current
        /// through their parameter handlers, which remain attached while the pane is hidden.
        /// </summary>
        private void UPCDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (null != targetDecodingParameter)
                {
                    checkBoxTargetDecoding.Checked = targetDecodingParameter.Value;
                }
                // The handler reads neither of its arguments; it is called directly here to force
                // the full Show and State evaluation.
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }

        /// <summary>
        /// These control-to-parameter handlers write the new check state straight into the
        /// parameter without a null check; Init hides each control whose parameter field is null.
        /// </summary>
        private void checkBoxFastDecoder_CheckedChanged(object sender, EventArgs e)
        {
            enableFastDecoderParameter.Value = checkBoxFastDecoder.Checked;
        }

        private void checkBoxTargetDecoding_CheckedChanged(object sender, EventArgs e)
        {
            targetDecodingParameter.Value = checkBoxTargetDecoding.Checked;
        }

        private void checkBoxOrthogonalBiaxialSearch_CheckedChanged(object sender, EventArgs e)
        {
            orthogonalBiaxialSearchParameter.Value = checkBoxOrthogonalBiaxialSearch.Checked;
        }

        /// <summary>
        /// Each orientation radio button writes its fixed index only when it becomes checked. The
        /// button that is unchecked in the same switch also raises CheckedChanged, and the Checked
        /// test ignores it.
        /// </summary>
        private void radioButtonOmnidirectional_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonOmnidirectional.Checked)
            {
                // Index 0 matches case 0, the branch that checks this button in Init and in
                // symbolOrientationParameter_ValueChanged.
                symbolOrientationParameter.Value = 0;
            }
        }

        private void radioButtonLadderPicketFence_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLadderPicketFence.Checked)
            {
                symbolOrientationParameter.Value = 1;
            }
        }

        private void radioButtonLadder_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLadder.Checked)
            {
                symbolOrientationParameter.Value = 2;
            }
        }

        private void radioButtonPicketFence_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPicketFence.Checked)
            {
                symbolOrientationParameter.Value = 3;
            }
        }

        /// <summary>
        /// Wired to CheckStateChanged rather than CheckedChanged; for this two-state box both
        /// events fire on the same clicks, so the written value is the same.
        /// </summary>
        private void checkBoxShortQuietZone_CheckStateChanged(object sender, EventArgs e)
        {
            shortQuietZoneParameter.Value = checkBoxShortQuietZone.Checked;
        }

        /// <summary>
        /// Checked writes the value of the item named Low and unchecked writes the item named High,
        /// each looked up in Items2Val and cast to int. If the needed item is absent, nothing is
        /// written.
        /// </summary>
        private void checkBoxLowSymbolAspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxLowSymbolAspectRatio.Checked && lowSymbolAspectRatioParamter.Items2Val.Contains("Low"))
            {
                lowSymbolAspectRatioParamter.Value = (int)lowSymbolAspectRatioParamter.Items2Val["Low"];
            }
            else
            if (!checkBoxLowSymbolAspectRatio.Checked && lowSymbolAspectRatioParamter.Items2Val.Contains("High"))
            {
                lowSymbolAspectRatioParamter.Value = (int)lowSymbolAspectRatioParamter.Items2Val["High"];
            }
        }

        private void checkBoxShortHeightCodes_CheckedChanged(object sender, EventArgs e)
        {
            shortHeightCodesParameter.Value = checkBoxShortHeightCodes.Checked;
        }

        /// <summary>
        /// Return commits the typed text. Convert.ToInt32 throws on empty or non-numeric text such
        /// as abc and on numbers beyond Int32. Any exception, including one raised by the parameter
        /// setter, restores the text from the parameter's ValueString.
        /// </summary>
        private void textBoxMinDecodesBeforeOutput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    minDecodesBeforeOutputParameter.Value = Convert.ToInt32(textBoxMinDecodesBeforeOutput.Text);
                }
                catch (Exception)
                {
                    textBoxMinDecodesBeforeOutput.Text = minDecodesBeforeOutputParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Leaving the box commits the text in the same way, so a value typed without pressing
        /// Return is still applied or reverted. Pressing Return and then leaving writes the same
        /// value twice.
        /// </summary>
        private void textBoxMinDecodesBeforeOutput_Leave(object sender, EventArgs e)
        {
            try
            {
                minDecodesBeforeOutputParameter.Value = Convert.ToInt32(textBoxMinDecodesBeforeOutput.Text);
            }
            catch (Exception)
            {
                textBoxMinDecodesBeforeOutput.Text = minDecodesBeforeOutputParameter.ValueString;
            }
        }

        /// <summary>
        /// The parameter is written only when a key or mouse button is released. While dragging or
        /// holding an arrow key, only the text box follows the track bar, through its ValueChanged
        /// handler.
        /// </summary>
        private void trackBarMinDecodesBeforeOutput_KeyUp(object sender, KeyEventArgs e)
        {
            minDecodesBeforeOutputParameter.Value = trackBarMinDecodesBeforeOutput.Value;
        }

        private void trackBarMinDecodesBeforeOutput_MouseUp(object sender, MouseEventArgs e)
        {
            minDecodesBeforeOutputParameter.Value = trackBarMinDecodesBeforeOutput.Value;
        }

        /// <summary>
        /// Mirrors the track bar position into the text box only and never touches the parameter;
        /// release events commit the value.
        /// </summary>
        private void trackBarMinDecodesBeforeOutput_ValueChanged(object sender, EventArgs e)
        {
            textBoxMinDecodesBeforeOutput.Text = trackBarMinDecodesBeforeOutput.Value.ToString();
        }

        /// <summary>
        /// Writes the Standard item's value only when this button becomes checked and the
        /// enumeration has that item. Any exception is logged as a warning instead of escaping the
        /// event.
        /// </summary>
        private void radioButtonStandard_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonStandard.Checked && usageTypeParameter.Items2Val.Contains("Standard"))
                {
                    usageTypeParameter.Value = (int)usageTypeParameter.Items2Val["Standard"];
                }
            }
            catch (Exception ee)
            {
                Debug.print(this, DebugLevel.Warning, ee);
            }
        }

        /// <summary>
        /// Same pattern as the Standard button, for the item named Extended.
        /// </summary>
        private void radioButtonExtended_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonExtended.Checked && usageTypeParameter.Items2Val.Contains("Extended"))
                {
                    usageTypeParameter.Value = (int)usageTypeParameter.Items2Val["Extended"];
                }
            }
            catch (Exception ee)
            {
                Debug.print(this, DebugLevel.Warning, ee);
            }
        }

        /// <summary>
        /// Writes the custom flag directly; nothing in this handler changes the usage radio
        /// buttons.
        /// </summary>
        private void checkBoxCustom_CheckedChanged(object sender, EventArgs e)
        {
            customUsageTypeParameter.Value = checkBoxCustom.Checked;
        }

        /// <summary>
        /// Writes the 1D readability item only when this button is checked and Items2Val contains
        /// it; the other button of the pair handles the None item.
        /// </summary>
        private void radioButton1DQualityMetrics_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1DQualityMetrics.Checked && processControlMetricsParameter.Items2Val.Contains("1D readability"))
            {
                processControlMetricsParameter.Value = (int)processControlMetricsParameter.Items2Val["1D readability"];
            }
        }

        /// <summary>
        /// Writes the None item under the same conditions; the lookup goes by name, so the stored
        /// integer comes from Items2Val rather than a fixed index.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNone.Checked && processControlMetricsParameter.Items2Val.Contains("None"))
            {
                processControlMetricsParameter.Value = (int)processControlMetricsParameter.Items2Val["None"];
            }
        }

        /// <summary>
        /// Uses the same description mapping as Init; an unknown description leaves both radio
        /// buttons unchanged.
        /// </summary>
        private void processControlMetricsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            switch (processControlMetricsParameter.ValueDescription)
            {
                case "None":
                    radioButtonNone.Checked = true;
                    break;
                case "1D readability":
                    radioButton1DQualityMetrics.Checked = true;
                    break;
            }
        }
    }
}
