/*
 * Edits a device's input-line settings in one pane: four Line2 action check boxes plus two
 * trigger-detection groups, for input 0 and Input1, each with edge polarity and a debounce
 * threshold shown either as a combo or as a slider with a text box. Init picks parameter paths by
 * device ID and flags, hides controls whose parameter is missing, stacks the visible panels, and
 * subscribes to each parameter's ValueChanged. Control events write parameter values and parameter
 * events write control state back, so Init must run before the controls are used and UnInit must
 * detach the handlers. paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State
 * expressions.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes {
    /// <summary>
    /// Derives from PaneTabPageBase, which supplies mManager, mContentParameters, the table-view
    /// node methods and the dependent-parameter subscription calls used below, since none of them
    /// is declared in this class.
    /// </summary>
    public class SystemSettingsTwoInputs : PaneTabPageBase {
		/// <summary>
		/// Designer component container; Dispose releases it only on an explicit dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.ContextMenu contextMenuNone;
        /// <summary>
        /// Parameter paths passed to mManager.CurrentParameter in Init. The Input 1 action paths
        /// feed the Line2 check boxes, the per-input Rising edge and Debounce Delay Input paths
        /// serve non-legacy and CIC2A30 devices, and the unsuffixed trigger paths serve isLegacy
        /// devices or the threshold fallback chain.
        /// </summary>
        string il2TrainCodePathId = "/Communication/Interfaces/Input/Input 1/Train code";
        string il2OptBrightnessPathId = "/Communication/Interfaces/Input/Input 1/Optimize brightness";
        string il2SetMatchStringPathId = "/Communication/Interfaces/Input/Input 1/Set match string";
        string il2OptFocusPathId = "/Communication/Interfaces/Input/Input 1/Optimize focus";
        /// <summary>
        /// Read once in Init to seed isLiquidLens; when no parameter exists at this path the pane
        /// treats the lens as absent, which keeps the focus check box hidden.
        /// </summary>
        string liquidLensEnablePathId = "/Camera/Liquid Lens/Enable";
        string customTriggerDetectionPathId = "/Communication/Interfaces/Input/Use new debouncing";
        string customTriggerDetectionInvertPolarityPathId = "/Communication/Interfaces/Input/Trigger invert polarity";
        string customTriggerDetectionInvertPolarityAfter36PathId = "/Communication/Interfaces/Input/Input 0/Rising edge";
        string customTriggerDetectionInvertPolarityAfter36Input1PathId = "/Communication/Interfaces/Input/Input 1/Rising edge";
        /// <summary>
        /// Outside CIC2A30 this path is tried first for the input 0 threshold, and
        /// customTriggerDetectionDelayPathId is used only when this lookup returns null.
        /// </summary>
        string customTriggerDetectionThresholdPathId = "/Communication/Interfaces/Input/Debounce Time [us]";
        string customTriggerDetectionDelayPathId = "/Communication/Interfaces/Input/Debounce Delay";
        string customTriggerDetectionDelayAfter36PathId = "/Communication/Interfaces/Input/Debounce Delay Input 0";
        string customTriggerDetectionDelayAfter36Input1PathId = "/Communication/Interfaces/Input/Debounce Delay Input 1";
        private System.Windows.Forms.GroupBox groupBoxBack;
        private System.Windows.Forms.Panel panelInputLine2Action;
        private System.Windows.Forms.GroupBox groupBoxInputLine2Action;
        private System.Windows.Forms.CheckBox checkBoxTrainCode;
        private System.Windows.Forms.CheckBox checkBoxOptimizeBrightness;
        private System.Windows.Forms.CheckBox checkBoxOptimizeFocus;
        private System.Windows.Forms.Panel panelTriggerDetection;
        private System.Windows.Forms.GroupBox groupBoxTriggerDetection;
        private System.Windows.Forms.TextBox textBoxTriggerDetectionThreshold;
        private System.Windows.Forms.Label labelTriggerDetectionThresholdMax;
        private System.Windows.Forms.Label labelTriggerDetectionThresholdMin;
        private System.Windows.Forms.TrackBar trackBarTriggerDetectionThreshold;
        private System.Windows.Forms.GroupBox groupBoxPolarity;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionFallingEdge;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionRisingEdge;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionCustom;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionStandard;
        private System.Windows.Forms.ComboBox comboBoxTriggerDetectionThreshold;
        private System.Windows.Forms.Label labelTriggerDetectionThreshold;
        private System.Windows.Forms.Panel panelTriggerDetectionInput1;
        private System.Windows.Forms.GroupBox groupBoxTriggerDetectionInput1;
        private System.Windows.Forms.TextBox textBoxTriggerDetectionThresholdInput1;
        private System.Windows.Forms.Label labelTriggerDetectionThresholdMaxInput1;
        private System.Windows.Forms.Label labelTriggerDetectionThresholdMinInput1;
        private System.Windows.Forms.TrackBar trackBarTriggerDetectionThresholdInput1;
        private System.Windows.Forms.GroupBox groupBoxPolarityInput1;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionFallingEdgeInput1;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionRisingEdgeInput1;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionCustomInput1;
        private System.Windows.Forms.RadioButton radioButtonTriggerDetectionStandardInput1;
        private System.Windows.Forms.ComboBox comboBoxTriggerDetectionThresholdInput1;
        private System.Windows.Forms.Label labelTriggerDetectionThresholdInput1;
        private System.Windows.Forms.CheckBox checkBoxSetMatchString;
        /// <summary>
        /// Parameters bound to the controls. Each stays null when the device is outside the
        /// matching ID list or CurrentParameter finds nothing at the path, which is why Init,
        /// UnInit and paramToSubscribe_ValueChanged test for null before touching them.
        /// </summary>
        BooleanParameter il2TrainCodeParameter;
        BooleanParameter il2OptBrightnessParameter;
        BooleanParameter il2SetMatchStringParameter;
        BooleanParameter il2OptFocusParameter;
        BooleanParameter liquidLensEnableParameter;
        BooleanParameter customTriggerDetectionParameter;
        BooleanParameter customTriggerDetectionInvertPolarityParameter;
        BooleanParameter customTriggerDetectionInvertPolarityInput1Parameter;
        /// <summary>
        /// Typed as ContentParameter because the threshold can be an EnumerationParameter, shown in
        /// the combo box, or an IntegerParameter, shown on the track bar and text box; every
        /// threshold handler branches on the runtime type.
        /// </summary>
        ContentParameter customTriggerDetectionThresholdParameter;
        ContentParameter customTriggerDetectionThresholdInput1Parameter;
        /// <summary>
        /// Set in Init for ID272, ID2005 and CIC2005. It flips the mapping between the polarity
        /// parameter and the edge radio buttons, picks the single invert-polarity path, and keeps
        /// the Input1 detection panel hidden.
        /// </summary>
        bool isLegacy;
        /// <summary>
        /// True only when the liquid-lens enable parameter exists and is true; kept current by
        /// liquidLensEnableParameter_ValueChanged and used to gate the focus check box in Init and
        /// in paramToSubscribe_ValueChanged.
        /// </summary>
        bool isLiquidLens;
		
		/// <summary>
		/// Releases the designer container only when disposing is true, then lets the base class
		/// dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if ( disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: panelBack holds three panels, Line2 actions at the top, input 0
		/// detection below it and Input1 detection at the bottom, whose positions and heights Init
		/// later overwrites. It also wires every control event to the handlers below, and the
		/// Standard and Custom radio buttons start hidden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
            this.panelTriggerDetectionInput1 = new System.Windows.Forms.Panel();
            this.groupBoxTriggerDetectionInput1 = new System.Windows.Forms.GroupBox();
            this.textBoxTriggerDetectionThresholdInput1 = new System.Windows.Forms.TextBox();
            this.labelTriggerDetectionThresholdMaxInput1 = new System.Windows.Forms.Label();
            this.labelTriggerDetectionThresholdMinInput1 = new System.Windows.Forms.Label();
            this.trackBarTriggerDetectionThresholdInput1 = new System.Windows.Forms.TrackBar();
            this.groupBoxPolarityInput1 = new System.Windows.Forms.GroupBox();
            this.radioButtonTriggerDetectionFallingEdgeInput1 = new System.Windows.Forms.RadioButton();
            this.radioButtonTriggerDetectionRisingEdgeInput1 = new System.Windows.Forms.RadioButton();
            this.radioButtonTriggerDetectionCustomInput1 = new System.Windows.Forms.RadioButton();
            this.radioButtonTriggerDetectionStandardInput1 = new System.Windows.Forms.RadioButton();
            this.comboBoxTriggerDetectionThresholdInput1 = new System.Windows.Forms.ComboBox();
            this.labelTriggerDetectionThresholdInput1 = new System.Windows.Forms.Label();
            this.panelTriggerDetection = new System.Windows.Forms.Panel();
            this.groupBoxTriggerDetection = new System.Windows.Forms.GroupBox();
            this.textBoxTriggerDetectionThreshold = new System.Windows.Forms.TextBox();
            this.labelTriggerDetectionThresholdMax = new System.Windows.Forms.Label();
            this.labelTriggerDetectionThresholdMin = new System.Windows.Forms.Label();
            this.trackBarTriggerDetectionThreshold = new System.Windows.Forms.TrackBar();
            this.groupBoxPolarity = new System.Windows.Forms.GroupBox();
            this.radioButtonTriggerDetectionFallingEdge = new System.Windows.Forms.RadioButton();
            this.radioButtonTriggerDetectionRisingEdge = new System.Windows.Forms.RadioButton();
            this.radioButtonTriggerDetectionCustom = new System.Windows.Forms.RadioButton();
            this.radioButtonTriggerDetectionStandard = new System.Windows.Forms.RadioButton();
            this.comboBoxTriggerDetectionThreshold = new System.Windows.Forms.ComboBox();
            this.labelTriggerDetectionThreshold = new System.Windows.Forms.Label();
            this.panelInputLine2Action = new System.Windows.Forms.Panel();
            this.groupBoxInputLine2Action = new System.Windows.Forms.GroupBox();
            this.checkBoxOptimizeFocus = new System.Windows.Forms.CheckBox();
            this.checkBoxSetMatchString = new System.Windows.Forms.CheckBox();
            this.checkBoxOptimizeBrightness = new System.Windows.Forms.CheckBox();
            this.checkBoxTrainCode = new System.Windows.Forms.CheckBox();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.groupBoxBack = new System.Windows.Forms.GroupBox();
            this.panelBack.SuspendLayout();
            this.panelTriggerDetectionInput1.SuspendLayout();
            this.groupBoxTriggerDetectionInput1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThresholdInput1)).BeginInit();
            this.groupBoxPolarityInput1.SuspendLayout();
            this.panelTriggerDetection.SuspendLayout();
            this.groupBoxTriggerDetection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThreshold)).BeginInit();
            this.groupBoxPolarity.SuspendLayout();
            this.panelInputLine2Action.SuspendLayout();
            this.groupBoxInputLine2Action.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelTriggerDetectionInput1);
            this.panelBack.Controls.Add(this.panelTriggerDetection);
            this.panelBack.Controls.Add(this.panelInputLine2Action);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point( 0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(456, 482 );
            this.panelBack.TabIndex = 6;
            // 
            // panelTriggerDetectionInput1
            // 
            this.panelTriggerDetectionInput1.Controls.Add(this.groupBoxTriggerDetectionInput1);
            this.panelTriggerDetectionInput1.Location = new System.Drawing.Point(3, 304 );
            this.panelTriggerDetectionInput1.Name = "panelTriggerDetectionInput1";
            this.panelTriggerDetectionInput1.Size = new System.Drawing.Size(450, 169 );
            this.panelTriggerDetectionInput1.TabIndex = 44;
            // 
            // groupBoxTriggerDetectionInput1
            // 
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.textBoxTriggerDetectionThresholdInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.labelTriggerDetectionThresholdMaxInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.labelTriggerDetectionThresholdMinInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.trackBarTriggerDetectionThresholdInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.groupBoxPolarityInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.radioButtonTriggerDetectionCustomInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.radioButtonTriggerDetectionStandardInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.comboBoxTriggerDetectionThresholdInput1);
            this.groupBoxTriggerDetectionInput1.Controls.Add(this.labelTriggerDetectionThresholdInput1);
            this.groupBoxTriggerDetectionInput1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTriggerDetectionInput1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTriggerDetectionInput1.Location = new System.Drawing.Point(0, 0 );
            this.groupBoxTriggerDetectionInput1.Name = "groupBoxTriggerDetectionInput1";
            this.groupBoxTriggerDetectionInput1.Size = new System.Drawing.Size(450, 169 );
            this.groupBoxTriggerDetectionInput1.TabIndex = 2;
            this.groupBoxTriggerDetectionInput1.TabStop = false;
            this.groupBoxTriggerDetectionInput1.Text = "Input1 Detection";
            // 
            // textBoxTriggerDetectionThresholdInput1
            // 
            this.textBoxTriggerDetectionThresholdInput1.Location = new System.Drawing.Point(396, 119 );
            this.textBoxTriggerDetectionThresholdInput1.Name = "textBoxTriggerDetectionThresholdInput1";
            this.textBoxTriggerDetectionThresholdInput1.Size = new System.Drawing.Size(48, 20 );
            this.textBoxTriggerDetectionThresholdInput1.TabIndex = 9;
            this.textBoxTriggerDetectionThresholdInput1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTriggerDetectionThresholdInput1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerDetectionThresholdInput1_KeyDown);
            this.textBoxTriggerDetectionThresholdInput1.Leave += new System.EventHandler(this.textBoxTriggerDetectionThresholdInput1_Leave);
            // 
            // labelTriggerDetectionThresholdMaxInput1
            // 
            this.labelTriggerDetectionThresholdMaxInput1.Location = new System.Drawing.Point(294, 149 );
            this.labelTriggerDetectionThresholdMaxInput1.Name = "labelTriggerDetectionThresholdMaxInput1";
            this.labelTriggerDetectionThresholdMaxInput1.Size = new System.Drawing.Size(96, 17 );
            this.labelTriggerDetectionThresholdMaxInput1.TabIndex = 5;
            this.labelTriggerDetectionThresholdMaxInput1.Text = "max";
            this.labelTriggerDetectionThresholdMaxInput1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTriggerDetectionThresholdMinInput1
            // 
            this.labelTriggerDetectionThresholdMinInput1.Location = new System.Drawing.Point(16, 149 );
            this.labelTriggerDetectionThresholdMinInput1.Name = "labelTriggerDetectionThresholdMinInput1";
            this.labelTriggerDetectionThresholdMinInput1.Size = new System.Drawing.Size(96, 17 );
            this.labelTriggerDetectionThresholdMinInput1.TabIndex = 4;
            this.labelTriggerDetectionThresholdMinInput1.Text = "min";
            // 
            // trackBarTriggerDetectionThresholdInput1
            // 
            this.trackBarTriggerDetectionThresholdInput1.Location = new System.Drawing.Point(16, 119 );
            this.trackBarTriggerDetectionThresholdInput1.Name = "trackBarTriggerDetectionThresholdInput1";
            this.trackBarTriggerDetectionThresholdInput1.Size = new System.Drawing.Size(374, 45 );
            this.trackBarTriggerDetectionThresholdInput1.TabIndex = 3;
            this.trackBarTriggerDetectionThresholdInput1.ValueChanged += new System.EventHandler(this.trackBarTriggerDetectionThresholdInput1_ValueChanged);
            this.trackBarTriggerDetectionThresholdInput1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTriggerDetectionThresholdInput1_KeyUp);
            this.trackBarTriggerDetectionThresholdInput1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTriggerDetectionThresholdInput1_MouseUp);
            // 
            // groupBoxPolarityInput1
            // 
            this.groupBoxPolarityInput1.Controls.Add(this.radioButtonTriggerDetectionFallingEdgeInput1);
            this.groupBoxPolarityInput1.Controls.Add(this.radioButtonTriggerDetectionRisingEdgeInput1);
            this.groupBoxPolarityInput1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPolarityInput1.Location = new System.Drawing.Point(19, 19 );
            this.groupBoxPolarityInput1.Name = "groupBoxPolarityInput1";
            this.groupBoxPolarityInput1.Size = new System.Drawing.Size(412, 61 );
            this.groupBoxPolarityInput1.TabIndex = 0;
            this.groupBoxPolarityInput1.TabStop = false;
            this.groupBoxPolarityInput1.Text = "polarity";
            // 
            // radioButtonTriggerDetectionFallingEdgeInput1
            // 
            this.radioButtonTriggerDetectionFallingEdgeInput1.AutoSize = true;
            this.radioButtonTriggerDetectionFallingEdgeInput1.Location = new System.Drawing.Point(20, 35 );
            this.radioButtonTriggerDetectionFallingEdgeInput1.Name = "radioButtonTriggerDetectionFallingEdgeInput1";
            this.radioButtonTriggerDetectionFallingEdgeInput1.Size = new System.Drawing.Size(83, 17 );
            this.radioButtonTriggerDetectionFallingEdgeInput1.TabIndex = 1;
            this.radioButtonTriggerDetectionFallingEdgeInput1.TabStop = true;
            this.radioButtonTriggerDetectionFallingEdgeInput1.Text = "Falling Edge";
            this.radioButtonTriggerDetectionFallingEdgeInput1.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionFallingEdgeInput1.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionFallingEdgeInput1_CheckedChanged);
            // 
            // radioButtonTriggerDetectionRisingEdgeInput1
            // 
            this.radioButtonTriggerDetectionRisingEdgeInput1.AutoSize = true;
            this.radioButtonTriggerDetectionRisingEdgeInput1.Location = new System.Drawing.Point(20, 16 );
            this.radioButtonTriggerDetectionRisingEdgeInput1.Name = "radioButtonTriggerDetectionRisingEdgeInput1";
            this.radioButtonTriggerDetectionRisingEdgeInput1.Size = new System.Drawing.Size(82, 17 );
            this.radioButtonTriggerDetectionRisingEdgeInput1.TabIndex = 0;
            this.radioButtonTriggerDetectionRisingEdgeInput1.TabStop = true;
            this.radioButtonTriggerDetectionRisingEdgeInput1.Text = "Rising Edge";
            this.radioButtonTriggerDetectionRisingEdgeInput1.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionRisingEdgeInput1.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionRisingEdgeInput1_CheckedChanged);
            // 
            // radioButtonTriggerDetectionCustomInput1
            // 
            this.radioButtonTriggerDetectionCustomInput1.AutoSize = true;
            this.radioButtonTriggerDetectionCustomInput1.Location = new System.Drawing.Point(358, 99 );
            this.radioButtonTriggerDetectionCustomInput1.Name = "radioButtonTriggerDetectionCustomInput1";
            this.radioButtonTriggerDetectionCustomInput1.Size = new System.Drawing.Size(60, 17 );
            this.radioButtonTriggerDetectionCustomInput1.TabIndex = 7;
            this.radioButtonTriggerDetectionCustomInput1.TabStop = true;
            this.radioButtonTriggerDetectionCustomInput1.Text = "Custom";
            this.radioButtonTriggerDetectionCustomInput1.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionCustomInput1.Visible = false;
            this.radioButtonTriggerDetectionCustomInput1.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionCustom_CheckedChanged);
            // 
            // radioButtonTriggerDetectionStandardInput1
            // 
            this.radioButtonTriggerDetectionStandardInput1.AutoSize = true;
            this.radioButtonTriggerDetectionStandardInput1.Location = new System.Drawing.Point(358, 84 );
            this.radioButtonTriggerDetectionStandardInput1.Name = "radioButtonTriggerDetectionStandardInput1";
            this.radioButtonTriggerDetectionStandardInput1.Size = new System.Drawing.Size(68, 17 );
            this.radioButtonTriggerDetectionStandardInput1.TabIndex = 6;
            this.radioButtonTriggerDetectionStandardInput1.TabStop = true;
            this.radioButtonTriggerDetectionStandardInput1.Text = "Standard";
            this.radioButtonTriggerDetectionStandardInput1.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionStandardInput1.Visible = false;
            this.radioButtonTriggerDetectionStandardInput1.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionStandard_CheckedChanged);
            // 
            // comboBoxTriggerDetectionThresholdInput1
            // 
            this.comboBoxTriggerDetectionThresholdInput1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerDetectionThresholdInput1.FormattingEnabled = true;
            this.comboBoxTriggerDetectionThresholdInput1.Location = new System.Drawing.Point(192, 92 );
            this.comboBoxTriggerDetectionThresholdInput1.Name = "comboBoxTriggerDetectionThresholdInput1";
            this.comboBoxTriggerDetectionThresholdInput1.Size = new System.Drawing.Size(130, 21 );
            this.comboBoxTriggerDetectionThresholdInput1.TabIndex = 2;
            this.comboBoxTriggerDetectionThresholdInput1.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerDetectionThresholdInput1_SelectedIndexChanged);
            // 
            // labelTriggerDetectionThresholdInput1
            // 
            this.labelTriggerDetectionThresholdInput1.AutoSize = true;
            this.labelTriggerDetectionThresholdInput1.Location = new System.Drawing.Point(16, 95 );
            this.labelTriggerDetectionThresholdInput1.Name = "labelTriggerDetectionThresholdInput1";
            this.labelTriggerDetectionThresholdInput1.Size = new System.Drawing.Size(129, 13 );
            this.labelTriggerDetectionThresholdInput1.TabIndex = 1;
            this.labelTriggerDetectionThresholdInput1.Text = "Debounce Threshold (ms)";
            // 
            // panelTriggerDetection
            // 
            this.panelTriggerDetection.Controls.Add(this.groupBoxTriggerDetection);
            this.panelTriggerDetection.Location = new System.Drawing.Point(3, 129 );
            this.panelTriggerDetection.Name = "panelTriggerDetection";
            this.panelTriggerDetection.Size = new System.Drawing.Size(450, 169 );
            this.panelTriggerDetection.TabIndex = 43;
            // 
            // groupBoxTriggerDetection
            // 
            this.groupBoxTriggerDetection.Controls.Add(this.textBoxTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Controls.Add(this.labelTriggerDetectionThresholdMax);
            this.groupBoxTriggerDetection.Controls.Add(this.labelTriggerDetectionThresholdMin);
            this.groupBoxTriggerDetection.Controls.Add(this.trackBarTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Controls.Add(this.groupBoxPolarity);
            this.groupBoxTriggerDetection.Controls.Add(this.radioButtonTriggerDetectionCustom);
            this.groupBoxTriggerDetection.Controls.Add(this.radioButtonTriggerDetectionStandard);
            this.groupBoxTriggerDetection.Controls.Add(this.comboBoxTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Controls.Add(this.labelTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTriggerDetection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTriggerDetection.Location = new System.Drawing.Point(0, 0 );
            this.groupBoxTriggerDetection.Name = "groupBoxTriggerDetection";
            this.groupBoxTriggerDetection.Size = new System.Drawing.Size(450, 169 );
            this.groupBoxTriggerDetection.TabIndex = 1;
            this.groupBoxTriggerDetection.TabStop = false;
            this.groupBoxTriggerDetection.Text = "Trigger Detection";
            // 
            // textBoxTriggerDetectionThreshold
            // 
            this.textBoxTriggerDetectionThreshold.Location = new System.Drawing.Point(396, 119 );
            this.textBoxTriggerDetectionThreshold.Name = "textBoxTriggerDetectionThreshold";
            this.textBoxTriggerDetectionThreshold.Size = new System.Drawing.Size(48, 20 );
            this.textBoxTriggerDetectionThreshold.TabIndex = 9;
            this.textBoxTriggerDetectionThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTriggerDetectionThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerDetectionThreshold_KeyDown);
            this.textBoxTriggerDetectionThreshold.Leave += new System.EventHandler(this.textBoxTriggerDetectionThreshold_Leave);
            // 
            // labelTriggerDetectionThresholdMax
            // 
            this.labelTriggerDetectionThresholdMax.Location = new System.Drawing.Point(294, 149 );
            this.labelTriggerDetectionThresholdMax.Name = "labelTriggerDetectionThresholdMax";
            this.labelTriggerDetectionThresholdMax.Size = new System.Drawing.Size(96, 17 );
            this.labelTriggerDetectionThresholdMax.TabIndex = 5;
            this.labelTriggerDetectionThresholdMax.Text = "max";
            this.labelTriggerDetectionThresholdMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTriggerDetectionThresholdMin
            // 
            this.labelTriggerDetectionThresholdMin.Location = new System.Drawing.Point(16, 149 );
            this.labelTriggerDetectionThresholdMin.Name = "labelTriggerDetectionThresholdMin";
            this.labelTriggerDetectionThresholdMin.Size = new System.Drawing.Size(96, 17 );
            this.labelTriggerDetectionThresholdMin.TabIndex = 4;
            this.labelTriggerDetectionThresholdMin.Text = "min";
            // 
            // trackBarTriggerDetectionThreshold
            // 
            this.trackBarTriggerDetectionThreshold.Location = new System.Drawing.Point(16, 119 );
            this.trackBarTriggerDetectionThreshold.Name = "trackBarTriggerDetectionThreshold";
            this.trackBarTriggerDetectionThreshold.Size = new System.Drawing.Size(374, 45 );
            this.trackBarTriggerDetectionThreshold.TabIndex = 3;
            this.trackBarTriggerDetectionThreshold.ValueChanged += new System.EventHandler(this.trackBarTriggerDetectionThreshold_ValueChanged);
            this.trackBarTriggerDetectionThreshold.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTriggerDetectionThreshold_KeyUp);
            this.trackBarTriggerDetectionThreshold.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTriggerDetectionThreshold_MouseUp);
            // 
            // groupBoxPolarity
            // 
            this.groupBoxPolarity.Controls.Add(this.radioButtonTriggerDetectionFallingEdge);
            this.groupBoxPolarity.Controls.Add(this.radioButtonTriggerDetectionRisingEdge);
            this.groupBoxPolarity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPolarity.Location = new System.Drawing.Point(19, 19 );
            this.groupBoxPolarity.Name = "groupBoxPolarity";
            this.groupBoxPolarity.Size = new System.Drawing.Size(412, 61 );
            this.groupBoxPolarity.TabIndex = 0;
            this.groupBoxPolarity.TabStop = false;
            this.groupBoxPolarity.Text = "polarity";
            // 
            // radioButtonTriggerDetectionFallingEdge
            // 
            this.radioButtonTriggerDetectionFallingEdge.AutoSize = true;
            this.radioButtonTriggerDetectionFallingEdge.Location = new System.Drawing.Point(20, 35 );
            this.radioButtonTriggerDetectionFallingEdge.Name = "radioButtonTriggerDetectionFallingEdge";
            this.radioButtonTriggerDetectionFallingEdge.Size = new System.Drawing.Size(83, 17 );
            this.radioButtonTriggerDetectionFallingEdge.TabIndex = 1;
            this.radioButtonTriggerDetectionFallingEdge.TabStop = true;
            this.radioButtonTriggerDetectionFallingEdge.Text = "Falling Edge";
            this.radioButtonTriggerDetectionFallingEdge.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionFallingEdge.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionFallingEdge_CheckedChanged);
            // 
            // radioButtonTriggerDetectionRisingEdge
            // 
            this.radioButtonTriggerDetectionRisingEdge.AutoSize = true;
            this.radioButtonTriggerDetectionRisingEdge.Location = new System.Drawing.Point(20, 16 );
            this.radioButtonTriggerDetectionRisingEdge.Name = "radioButtonTriggerDetectionRisingEdge";
            this.radioButtonTriggerDetectionRisingEdge.Size = new System.Drawing.Size(82, 17 );
            this.radioButtonTriggerDetectionRisingEdge.TabIndex = 0;
            this.radioButtonTriggerDetectionRisingEdge.TabStop = true;
            this.radioButtonTriggerDetectionRisingEdge.Text = "Rising Edge";
            this.radioButtonTriggerDetectionRisingEdge.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionRisingEdge.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionRisingEdge_CheckedChanged);
            // 
            // radioButtonTriggerDetectionCustom
            // 
            this.radioButtonTriggerDetectionCustom.AutoSize = true;
            this.radioButtonTriggerDetectionCustom.Location = new System.Drawing.Point(358, 99 );
            this.radioButtonTriggerDetectionCustom.Name = "radioButtonTriggerDetectionCustom";
            this.radioButtonTriggerDetectionCustom.Size = new System.Drawing.Size(60, 17 );
            this.radioButtonTriggerDetectionCustom.TabIndex = 7;
            this.radioButtonTriggerDetectionCustom.TabStop = true;
            this.radioButtonTriggerDetectionCustom.Text = "Custom";
            this.radioButtonTriggerDetectionCustom.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionCustom.Visible = false;
            this.radioButtonTriggerDetectionCustom.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionCustom_CheckedChanged);
            // 
            // radioButtonTriggerDetectionStandard
            // 
            this.radioButtonTriggerDetectionStandard.AutoSize = true;
            this.radioButtonTriggerDetectionStandard.Location = new System.Drawing.Point(358, 84 );
            this.radioButtonTriggerDetectionStandard.Name = "radioButtonTriggerDetectionStandard";
            this.radioButtonTriggerDetectionStandard.Size = new System.Drawing.Size(68, 17 );
            this.radioButtonTriggerDetectionStandard.TabIndex = 6;
            this.radioButtonTriggerDetectionStandard.TabStop = true;
            this.radioButtonTriggerDetectionStandard.Text = "Standard";
            this.radioButtonTriggerDetectionStandard.UseVisualStyleBackColor = true;
            this.radioButtonTriggerDetectionStandard.Visible = false;
            this.radioButtonTriggerDetectionStandard.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionStandard_CheckedChanged);
            // 
            // comboBoxTriggerDetectionThreshold
            // 
            this.comboBoxTriggerDetectionThreshold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerDetectionThreshold.FormattingEnabled = true;
            this.comboBoxTriggerDetectionThreshold.Location = new System.Drawing.Point(192, 92 );
            this.comboBoxTriggerDetectionThreshold.Name = "comboBoxTriggerDetectionThreshold";
            this.comboBoxTriggerDetectionThreshold.Size = new System.Drawing.Size(130, 21 );
            this.comboBoxTriggerDetectionThreshold.TabIndex = 2;
            this.comboBoxTriggerDetectionThreshold.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerDetectionThreshold_SelectedIndexChanged);
            // 
            // labelTriggerDetectionThreshold
            // 
            this.labelTriggerDetectionThreshold.AutoSize = true;
            this.labelTriggerDetectionThreshold.Location = new System.Drawing.Point(16, 95 );
            this.labelTriggerDetectionThreshold.Name = "labelTriggerDetectionThreshold";
            this.labelTriggerDetectionThreshold.Size = new System.Drawing.Size(129, 13 );
            this.labelTriggerDetectionThreshold.TabIndex = 1;
            this.labelTriggerDetectionThreshold.Text = "Debounce Threshold (ms)";
            // 
            // panelInputLine2Action
            // 
            this.panelInputLine2Action.Controls.Add(this.groupBoxInputLine2Action);
            this.panelInputLine2Action.Location = new System.Drawing.Point(3, 3 );
            this.panelInputLine2Action.Name = "panelInputLine2Action";
            this.panelInputLine2Action.Size = new System.Drawing.Size(450, 120 );
            this.panelInputLine2Action.TabIndex = 7;
            // 
            // groupBoxInputLine2Action
            // 
            this.groupBoxInputLine2Action.Controls.Add(this.checkBoxOptimizeFocus);
            this.groupBoxInputLine2Action.Controls.Add(this.checkBoxSetMatchString);
            this.groupBoxInputLine2Action.Controls.Add(this.checkBoxOptimizeBrightness);
            this.groupBoxInputLine2Action.Controls.Add(this.checkBoxTrainCode);
            this.groupBoxInputLine2Action.Dock = System.Windows.Forms.DockStyle.Fill ;
            this.groupBoxInputLine2Action.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxInputLine2Action.Location = new System.Drawing.Point(0, 0 );
            this.groupBoxInputLine2Action.Name = "groupBoxInputLine2Action";
            this.groupBoxInputLine2Action.Size = new System.Drawing.Size(450, 120 );
            this.groupBoxInputLine2Action.TabIndex = 0;
            this.groupBoxInputLine2Action.TabStop = false;
            this.groupBoxInputLine2Action.Text = "Line2";
            // 
            // checkBoxOptimizeFocus
            // 
            this.checkBoxOptimizeFocus.AutoSize = true;
            this.checkBoxOptimizeFocus.Location = new System.Drawing.Point(16, 90 );
            this.checkBoxOptimizeFocus.Name = "checkBoxOptimizeFocus";
            this.checkBoxOptimizeFocus.Size = new System.Drawing.Size(95, 17 );
            this.checkBoxOptimizeFocus.TabIndex = 3;
            this.checkBoxOptimizeFocus.Text = "OptimizeFocus";
            this.checkBoxOptimizeFocus.UseVisualStyleBackColor = true;
            this.checkBoxOptimizeFocus.CheckedChanged += new System.EventHandler(this.checkBoxOptimizeFocus_CheckedChanged);
            // 
            // checkBoxSetMatchString
            // 
            this.checkBoxSetMatchString.AutoSize = true;
            this.checkBoxSetMatchString.Location = new System.Drawing.Point(16, 66 );
            this.checkBoxSetMatchString.Name = "checkBoxSetMatchString";
            this.checkBoxSetMatchString.Size = new System.Drawing.Size(99, 17 );
            this.checkBoxSetMatchString.TabIndex = 2;
            this.checkBoxSetMatchString.Text = "SetMatchString";
            this.checkBoxSetMatchString.CheckedChanged += new System.EventHandler(this.checkBoxSetMatchString_CheckedChanged);
            // 
            // checkBoxOptimizeBrightness
            // 
            this.checkBoxOptimizeBrightness.AutoSize = true;
            this.checkBoxOptimizeBrightness.Location = new System.Drawing.Point(16, 42 );
            this.checkBoxOptimizeBrightness.Name = "checkBoxOptimizeBrightness";
            this.checkBoxOptimizeBrightness.Size = new System.Drawing.Size(115, 17 );
            this.checkBoxOptimizeBrightness.TabIndex = 1;
            this.checkBoxOptimizeBrightness.Text = "OptimizeBrightness";
            this.checkBoxOptimizeBrightness.CheckedChanged += new System.EventHandler(this.checkBoxOptimizeBrightness_CheckedChanged);
            // 
            // checkBoxTrainCode
            // 
            this.checkBoxTrainCode.AutoSize = true;
            this.checkBoxTrainCode.Location = new System.Drawing.Point(16, 18 );
            this.checkBoxTrainCode.Name = "checkBoxTrainCode";
            this.checkBoxTrainCode.Size = new System.Drawing.Size(75, 17 );
            this.checkBoxTrainCode.TabIndex = 0;
            this.checkBoxTrainCode.Text = "TrainCode";
            this.checkBoxTrainCode.CheckedChanged += new System.EventHandler(this.checkBoxTrainCode_CheckedChanged);
            // 
            // groupBoxBack
            // 
            this.groupBoxBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBack.Location = new System.Drawing.Point(104, 32 );
            this.groupBoxBack.Name = "groupBoxBack";
            this.groupBoxBack.Size = new System.Drawing.Size(200, 100 );
            this.groupBoxBack.TabIndex = 8;
            this.groupBoxBack.TabStop = false;
            // 
            // SystemSettingsTwoInputs
            // 
            this.Controls.Add( this.panelBack );
            this.Name = "SystemSettingsTwoInputs";
            this.Size = new System.Drawing.Size(456, 482 );
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetupStandard_Layout);
            this.panelBack.ResumeLayout( false );
            this.panelTriggerDetectionInput1.ResumeLayout( false );
            this.groupBoxTriggerDetectionInput1.ResumeLayout( false );
            this.groupBoxTriggerDetectionInput1.PerformLayout( );
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThresholdInput1)).EndInit();
            this.groupBoxPolarityInput1.ResumeLayout( false );
            this.groupBoxPolarityInput1.PerformLayout( );
            this.panelTriggerDetection.ResumeLayout( false );
            this.groupBoxTriggerDetection.ResumeLayout( false );
            this.groupBoxTriggerDetection.PerformLayout( );
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThreshold)).EndInit();
            this.groupBoxPolarity.ResumeLayout( false );
            this.groupBoxPolarity.PerformLayout( );
            this.panelInputLine2Action.ResumeLayout( false );
            this.groupBoxInputLine2Action.ResumeLayout( false );
            this.groupBoxInputLine2Action.PerformLayout( );
            this.ResumeLayout(false);
        }
		#endregion
		
        /// <summary>
        /// Only builds the controls; every parameter field stays null until Init binds it.
        /// </summary>
        public SystemSettingsTwoInputs() {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
        }

		/// <summary>
		/// Re-applies localized text from UIResources to every caption; input 0 and Input1 controls
		/// that share a caption receive one resource string through chained assignment, so both
		/// stay identical.
		/// </summary>
		public override void SetLanguage() {
            Text = UIResources.GetString( "tcInputs" );

            groupBoxInputLine2Action.Text = UIResources.GetString( "gbInputLine2Action" );
            checkBoxTrainCode.Text = UIResources.GetString( "cbIL2TrainCode" );
            checkBoxOptimizeBrightness.Text = UIResources.GetString( "cbIL2OptimizeBrightness" );
            checkBoxSetMatchString.Text = UIResources.GetString( "cbIL2SetMatchString" );
            checkBoxOptimizeFocus.Text = UIResources.GetString( "cbIL2OptimizeFocus" );

            groupBoxTriggerDetection.Text = UIResources.GetString( "gbTriggerDetection" );
            groupBoxTriggerDetectionInput1.Text = UIResources.GetString( "gbTriggerDetectionInput1" );
            // The two polarity group boxes, edge buttons, threshold labels and min/max labels are
            // set in pairs, one string per pair.
            groupBoxPolarity.Text = groupBoxPolarityInput1.Text = UIResources.GetString( "gbTriggerPolarity" );
            radioButtonTriggerDetectionRisingEdge.Text = radioButtonTriggerDetectionRisingEdgeInput1.Text = UIResources.GetString( "rbTriggerDetectionRisingEdge" );
            radioButtonTriggerDetectionFallingEdge.Text = radioButtonTriggerDetectionFallingEdgeInput1.Text = UIResources.GetString( "rbTriggerDetectionFallingEdge" );
            labelTriggerDetectionThreshold.Text = labelTriggerDetectionThresholdInput1.Text = UIResources.GetString( "lblTriggerDetectionDebounceThreshold" );
            labelTriggerDetectionThresholdMin.Text= labelTriggerDetectionThresholdMinInput1.Text = UIResources.GetString( "lblTriggerDetectionDebounceThresholdMin" );
            labelTriggerDetectionThresholdMax.Text = labelTriggerDetectionThresholdMaxInput1.Text = UIResources.GetString( "lblTriggerDetectionDebounceThresholdMax" );
            // The enumeration combos hold localized item text, so they are passed to
            // PaneUtils.InitEnumerationCombo again after a language change, but only when Init has
            // already bound an enumeration threshold; before Init both fields are null and the
            // combos are left alone.
            if (customTriggerDetectionThresholdParameter != null && customTriggerDetectionThresholdParameter is EnumerationParameter) {
                PaneUtils.InitEnumerationCombo(comboBoxTriggerDetectionThreshold, (EnumerationParameter)customTriggerDetectionThresholdParameter);
            }
            if (customTriggerDetectionThresholdInput1Parameter != null && customTriggerDetectionThresholdInput1Parameter is EnumerationParameter) {
                PaneUtils.InitEnumerationCombo(comboBoxTriggerDetectionThresholdInput1, (EnumerationParameter)customTriggerDetectionThresholdInput1Parameter);
            }
     }

		/// <summary>
		/// Returns the inherited mContentParameters list as Init filled it; it is the same list
		/// object, so a caller that changes it changes the pane's list.
		/// </summary>
		public ArrayList  GetParameters(){
			return mContentParameters;
		}

		/// <summary>
		/// Binds the pane to a manager and lays it out from top to bottom. Earlier parameters and
		/// table-view nodes are cleared first and the header node is added before any parameter
		/// node, so nodes appear in the order the sections below add them.
		/// </summary>
		public void Init( ManagerBase manager){
			// Reused as a per-section flag: it turns true once any control in the current section
			// gets a parameter, and that decides whether the section's panel is shown.
			bool isTableViewController = false;
            // Running top edges: nextVerticalPosition stacks the panels inside panelBack and
            // nextTrainCodePosition stacks the check boxes inside the Line2 group, each starting
            // at the designer's first position.
            int nextVerticalPosition = panelInputLine2Action.Top;
            int nextTrainCodePosition = checkBoxTrainCode.Top;
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode( new TableViewHeaderNode( this, 1 ) );

            mManager = manager;
            isLegacy = false;

            // These three IDs make the device legacy; every other ID, CIC2A30 and the two IVMDTA35
            // IDs included, is treated as non-legacy.
            if (mManager.IsDeviceIDOneOf(DeviceID.ID272, DeviceID.ID2005, DeviceID.CIC2005)) {
                isLegacy = true;
            }

            liquidLensEnableParameter = (BooleanParameter)mManager.CurrentParameter(liquidLensEnablePathId);
            // isLiquidLens becomes the parameter's value, or false when the parameter is missing.
            isLiquidLens = liquidLensEnableParameter != null;
            if (isLiquidLens) {
                isLiquidLens = liquidLensEnableParameter.Value;
            }
            // Subscribed so isLiquidLens follows later changes; the Init decision below on binding
            // the focus box is not revisited by it.
            if (liquidLensEnableParameter != null) {
                liquidLensEnableParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensEnableParameter_ValueChanged);
            }

            // The Line2 action check boxes apply only to these four IDs; for any other device the
            // whole section stays hidden because isTableViewController remains false.
            if (mManager.IsDeviceIDOneOf(DeviceID.ID272, DeviceID.ID2005, DeviceID.CIC2005, DeviceID.CIC2A30)) {
                il2TrainCodeParameter = (BooleanParameter)mManager.CurrentParameter(il2TrainCodePathId);
                // A missing parameter hides its box, and the stacking below then skips it so no
                // gap is left.
                if (il2TrainCodeParameter == null) {
                    checkBoxTrainCode.Visible = false;
                }
                else {
                    // Each found parameter is added to mContentParameters, gets a table-view node
                    // tied to its check box, and is shown with its current value before its
                    // ValueChanged handler is attached.
                    mContentParameters.Add(il2TrainCodeParameter);
                    AddTableViewNode( new TableViewBooleanNode( checkBoxTrainCode, il2TrainCodeParameter ) );
                    checkBoxTrainCode.Visible = true;
                    checkBoxTrainCode.Checked = il2TrainCodeParameter.Value;
                    isTableViewController = true;
                    // A box gets 7 extra pixels only if one was already placed, detected by the
                    // running position having moved past the train-code box's top. With 17-pixel
                    // boxes, all four land at 18, 42, 66 and 90, matching the designer; with only
                    // brightness and focus present they land at 18 and 42.
                    if (nextTrainCodePosition > checkBoxTrainCode.Top) {
                        nextTrainCodePosition += 7;
                    }
                    checkBoxTrainCode.Top = nextTrainCodePosition;
                    nextTrainCodePosition += checkBoxTrainCode.Height;
                    il2TrainCodeParameter.ValueChanged += new ParameterValueChangedHandler(il2TrainCodeParameter_ValueChanged);
                }
                // Same pattern as the train-code box; the gap test still compares with
                // checkBoxTrainCode.Top, which stays at its designer value when that box is
                // hidden.
                il2OptBrightnessParameter = (BooleanParameter)mManager.CurrentParameter(il2OptBrightnessPathId);
                if (il2OptBrightnessParameter == null) {
                    checkBoxOptimizeBrightness.Visible = false;
                }
                else {
                    mContentParameters.Add(il2OptBrightnessParameter);
                    AddTableViewNode( new TableViewBooleanNode( checkBoxOptimizeBrightness, il2OptBrightnessParameter ) );
                    checkBoxOptimizeBrightness.Visible = true;
                    checkBoxOptimizeBrightness.Checked = il2OptBrightnessParameter.Value;
                    isTableViewController = true;
                    if (nextTrainCodePosition > checkBoxTrainCode.Top) {
                        nextTrainCodePosition += 7;
                    }
                    checkBoxOptimizeBrightness.Top = nextTrainCodePosition;
                    nextTrainCodePosition += checkBoxOptimizeBrightness.Height;
                    il2OptBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(il2OptBrightnessParameter_ValueChanged);
                }
                il2SetMatchStringParameter = (BooleanParameter)mManager.CurrentParameter(il2SetMatchStringPathId);
                if (il2SetMatchStringParameter == null) {
                    checkBoxSetMatchString.Visible = false;
                }
                else {
                    mContentParameters.Add(il2SetMatchStringParameter);
                    AddTableViewNode( new TableViewBooleanNode( checkBoxSetMatchString, il2SetMatchStringParameter ) );
                    checkBoxSetMatchString.Visible = true;
                    checkBoxSetMatchString.Checked = il2SetMatchStringParameter.Value;
                    isTableViewController = true;
                    if (nextTrainCodePosition > checkBoxTrainCode.Top) {
                        nextTrainCodePosition += 7;
                    }
                    checkBoxSetMatchString.Top = nextTrainCodePosition;
                    nextTrainCodePosition += checkBoxSetMatchString.Height;
                    il2SetMatchStringParameter.ValueChanged += new ParameterValueChangedHandler(il2SetMatchStringParameter_ValueChanged);
                }
                il2OptFocusParameter = (BooleanParameter)mManager.CurrentParameter(il2OptFocusPathId);
                // Focus optimization needs both the parameter and an enabled liquid lens at Init
                // time; the else branch hides the box even when the parameter exists, and in that
                // case no ValueChanged handler is attached to it.
                if (isLiquidLens && il2OptFocusParameter != null ) {
                    mContentParameters.Add(il2OptFocusParameter);
                    AddTableViewNode( new TableViewBooleanNode( checkBoxOptimizeFocus, il2OptFocusParameter ) );
                    checkBoxOptimizeFocus.Visible = true;
                    checkBoxOptimizeFocus.Checked = il2OptFocusParameter.Value;
                    isTableViewController = true;
                    if (nextTrainCodePosition > checkBoxTrainCode.Top) {
                        nextTrainCodePosition += 7;
                    }
                    checkBoxOptimizeFocus.Top = nextTrainCodePosition;
                    nextTrainCodePosition += checkBoxOptimizeFocus.Height;
                    il2OptFocusParameter.ValueChanged += new ParameterValueChangedHandler(il2OptFocusParameter_ValueChanged);
                }
                else {
                    checkBoxOptimizeFocus.Visible = false;
                }
            }
            // Ten pixels of bottom margin: with all four boxes the running position is 90 + 17 =
            // 107, so the panel becomes 117 pixels high.
            if (isTableViewController) {
                nextTrainCodePosition += 10;
                panelInputLine2Action.Height = nextTrainCodePosition;
            }
            // The Line2 panel is shown only when at least one of its check boxes was bound.
            panelInputLine2Action.Visible = isTableViewController;
            if (isTableViewController) {
                // The 6-pixel gap applies only when something was already stacked above; as the
                // first panel, Line2 stays at its designer top of 3 and the position advances to 3
                // + 117 = 120.
                if (nextVerticalPosition > panelInputLine2Action.Top) {
                    nextVerticalPosition += 6;
                }
                panelInputLine2Action.Top = nextVerticalPosition;
                nextVerticalPosition += panelInputLine2Action.Height;
            }

            // Reset so the trigger-detection panels depend only on what this block finds.
            isTableViewController = false;
            // Trigger detection applies to these five IDs; other devices end with both detection
            // panels hidden.
            if (mManager.IsDeviceIDOneOf(DeviceID.ID272, DeviceID.CIC2005, DeviceID.IVMDTA35_1000, DeviceID.IVMDTA35_2000, DeviceID.CIC2A30)) {
                customTriggerDetectionParameter = (BooleanParameter)mManager.CurrentParameter(customTriggerDetectionPathId);
                if (customTriggerDetectionParameter == null) {
                    // Without the debounce-mode parameter the group is hidden on ID272 and CIC2005
                    // and kept visible on the other three IDs.
                    groupBoxTriggerDetection.Visible = !mManager.IsDeviceIDOneOf(DeviceID.ID272, DeviceID.CIC2005);
                }
                else {
                    mContentParameters.Add(customTriggerDetectionParameter);
                    AddTableViewNode( new TableViewBooleanNode( groupBoxTriggerDetection, customTriggerDetectionParameter ) );
                    groupBoxTriggerDetection.Visible = true;
                    // The two radio buttons mirror one boolean: Standard when it is false, Custom
                    // when it is true.
                    radioButtonTriggerDetectionStandard.Checked = !customTriggerDetectionParameter.Value;
                    radioButtonTriggerDetectionCustom.Checked = customTriggerDetectionParameter.Value;
                    isTableViewController = true;
                    customTriggerDetectionParameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionParameter_ValueChanged);
                }

                // Legacy devices read a single invert-polarity flag; others read a per-input
                // Rising edge flag for input 0 and for Input 1.
                if (isLegacy) {
                customTriggerDetectionInvertPolarityParameter = (BooleanParameter)mManager.CurrentParameter(customTriggerDetectionInvertPolarityPathId);
                } else {
                    customTriggerDetectionInvertPolarityParameter = (BooleanParameter)mManager.CurrentParameter(customTriggerDetectionInvertPolarityAfter36PathId);
                    customTriggerDetectionInvertPolarityInput1Parameter = (BooleanParameter)mManager.CurrentParameter(customTriggerDetectionInvertPolarityAfter36Input1PathId);
                }
                // Without the input 0 polarity parameter, the edge buttons for both inputs are
                // hidden together.
                if (customTriggerDetectionInvertPolarityParameter == null) {
                    radioButtonTriggerDetectionRisingEdge.Visible = radioButtonTriggerDetectionRisingEdgeInput1.Visible 
                        = radioButtonTriggerDetectionFallingEdge.Visible = radioButtonTriggerDetectionFallingEdgeInput1.Visible = false;
                }
                else {
                    mContentParameters.Add(customTriggerDetectionInvertPolarityParameter);
                    // This node is tied to groupBoxTriggerDetection, the same control as the
                    // debounce-mode node.
                    AddTableViewNode( new TableViewBooleanNode( groupBoxTriggerDetection, customTriggerDetectionInvertPolarityParameter ) );
                    radioButtonTriggerDetectionRisingEdge.Visible = radioButtonTriggerDetectionRisingEdgeInput1.Visible 
                        = radioButtonTriggerDetectionFallingEdge.Visible = radioButtonTriggerDetectionFallingEdgeInput1.Visible = true;
                    // Legacy true means inverted, so Falling Edge is checked; non-legacy true
                    // means rising edge, so Rising Edge is checked. Example: a legacy value of
                    // false checks Rising Edge, and a non-legacy value of false checks Falling
                    // Edge.
                    if (isLegacy) {
                        radioButtonTriggerDetectionRisingEdge.Checked = !customTriggerDetectionInvertPolarityParameter.Value;
                        radioButtonTriggerDetectionFallingEdge.Checked = customTriggerDetectionInvertPolarityParameter.Value;
                    } else {
                        radioButtonTriggerDetectionRisingEdge.Checked = customTriggerDetectionInvertPolarityParameter.Value;
                        radioButtonTriggerDetectionFallingEdge.Checked = !customTriggerDetectionInvertPolarityParameter.Value;
                        // Input 1 polarity is bound only on non-legacy devices and only inside
                        // this branch, where the input 0 polarity parameter also exists; when it
                        // is missing, only Input1's edge buttons are hidden.
                        if (customTriggerDetectionInvertPolarityInput1Parameter != null) {
                            radioButtonTriggerDetectionRisingEdgeInput1.Checked = customTriggerDetectionInvertPolarityInput1Parameter.Value;
                            radioButtonTriggerDetectionFallingEdgeInput1.Checked = !customTriggerDetectionInvertPolarityInput1Parameter.Value;
                            customTriggerDetectionInvertPolarityInput1Parameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionPolarityInput1Parameter_ValueChanged);
                        } else {
                            radioButtonTriggerDetectionRisingEdgeInput1.Visible = radioButtonTriggerDetectionFallingEdgeInput1.Visible = false;
                        }
                    }
                    isTableViewController = true;
                    // The input 0 polarity handler is attached after the buttons are set, so the
                    // handler does not run for the initial values.
                    customTriggerDetectionInvertPolarityParameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionPolarityParameter_ValueChanged);
                }

                // CIC2A30 has a delay parameter for each input; other devices have only an input 0
                // threshold, tried first at the Debounce Time path and then at Debounce Delay, and
                // this block does not assign the Input1 threshold field for them.
                if (mManager.IsDeviceIDOneOf(DeviceID.CIC2A30)) {
                    customTriggerDetectionThresholdParameter = mManager.CurrentParameter(customTriggerDetectionDelayAfter36PathId);
                    customTriggerDetectionThresholdInput1Parameter = mManager.CurrentParameter(customTriggerDetectionDelayAfter36Input1PathId);
                } else {
                    customTriggerDetectionThresholdParameter = mManager.CurrentParameter(customTriggerDetectionThresholdPathId);
                    if (customTriggerDetectionThresholdParameter == null) {
                        customTriggerDetectionThresholdParameter = mManager.CurrentParameter(customTriggerDetectionDelayPathId);
                    }
                }
                // With no threshold parameter, every threshold control of input 0 is hidden, the
                // combo and the slider set alike.
                if (customTriggerDetectionThresholdParameter == null) {
                    labelTriggerDetectionThreshold.Visible = comboBoxTriggerDetectionThreshold.Visible
                         = trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible
                         = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = false;
                }
                else {
                    mContentParameters.Add(customTriggerDetectionThresholdParameter);
                    // An enumeration threshold shows the label and combo, hides the slider
                    // controls and gets an enumeration node bound to the label.
                    if (customTriggerDetectionThresholdParameter is EnumerationParameter) {
                        //TableView
                        AddTableViewNode( new TableViewEnumerationNode(labelTriggerDetectionThreshold, (EnumerationParameter)customTriggerDetectionThresholdParameter) );

                        //Setup Standard
                        labelTriggerDetectionThreshold.Visible = comboBoxTriggerDetectionThreshold.Visible = true;
                        trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible
                            = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = false;
                        // The panel ends 18 pixels below the combo: 92 + 21 + 18 = 131 with
                        // designer sizes. The pane height is set to the panel's bottom plus 32,
                        // measured from the panel's designer top because stacking happens later.
                        panelTriggerDetection.Height = comboBoxTriggerDetectionThreshold.Bounds.Bottom + 18;
                        Height = panelTriggerDetection.Bottom + 32;
                        // Fills the combo from the enumeration parameter after the sizing is done.
                        PaneUtils.InitEnumerationCombo(comboBoxTriggerDetectionThreshold, (EnumerationParameter)customTriggerDetectionThresholdParameter);
                    }
                    else if (customTriggerDetectionThresholdParameter is IntegerParameter) {
                        //TableView
                        AddTableViewNode( new TableViewIntegerNode( labelTriggerDetectionThreshold, (IntegerParameter)customTriggerDetectionThresholdParameter ) );

                        //Setup Standard
                        labelTriggerDetectionThreshold.Visible = trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible
                            = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = true;
                        comboBoxTriggerDetectionThreshold.Visible = false;
                        // Integer thresholds end the panel 9 pixels below the min label: 149 + 17
                        // + 9 = 175 with designer sizes.
                        panelTriggerDetection.Height = labelTriggerDetectionThresholdMin.Bounds.Bottom + 9;
                        Height = panelTriggerDetection.Bottom + 32;
                        IntegerParameter customTriggerDetectionThresholdInt = (IntegerParameter)customTriggerDetectionThresholdParameter;
                        // Minimum and Maximum are copied before Value because TrackBar.Value must
                        // lie within that range.
                        trackBarTriggerDetectionThreshold.Minimum = customTriggerDetectionThresholdInt.Min;
                        trackBarTriggerDetectionThreshold.Maximum = customTriggerDetectionThresholdInt.Max;
                        trackBarTriggerDetectionThreshold.Value = customTriggerDetectionThresholdInt.Value;
                        trackBarTriggerDetectionThreshold.SmallChange = customTriggerDetectionThresholdInt.Step;
                        // LargeChange is one step on narrow ranges and five steps otherwise.
                        // Example: Min 0, Max 10, Step 1 gives a span of 10, below 20, so
                        // LargeChange is 1; Min 0, Max 100, Step 2 gives LargeChange 10.
                        trackBarTriggerDetectionThreshold.LargeChange = (customTriggerDetectionThresholdInt.Max - customTriggerDetectionThresholdInt.Min) < 20 ? customTriggerDetectionThresholdInt.Step : 5 * customTriggerDetectionThresholdInt.Step;
                    }
                    // Any bound threshold marks the section as present, and its handler keeps the
                    // combo or slider in step with later value changes.
                    isTableViewController = true;
                    customTriggerDetectionThresholdParameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionThresholdParameter_ValueChanged);
                }

                // Input1 threshold mirrors the input 0 logic with its own controls; for devices
                // other than CIC2A30 this field is not assigned above.
                if (customTriggerDetectionThresholdInput1Parameter == null) {
                    labelTriggerDetectionThresholdInput1.Visible = comboBoxTriggerDetectionThresholdInput1.Visible
                         = trackBarTriggerDetectionThresholdInput1.Visible = textBoxTriggerDetectionThresholdInput1.Visible
                         = labelTriggerDetectionThresholdMinInput1.Visible = labelTriggerDetectionThresholdMaxInput1.Visible = false;
                }
                else {
                    mContentParameters.Add(customTriggerDetectionThresholdInput1Parameter);
                    if (customTriggerDetectionThresholdInput1Parameter is EnumerationParameter) {
                        //TableView
                        AddTableViewNode( new TableViewEnumerationNode(labelTriggerDetectionThresholdInput1, (EnumerationParameter)customTriggerDetectionThresholdInput1Parameter) );

                        //Setup Standard
                        labelTriggerDetectionThresholdInput1.Visible = comboBoxTriggerDetectionThresholdInput1.Visible = true;
                        trackBarTriggerDetectionThresholdInput1.Visible = textBoxTriggerDetectionThresholdInput1.Visible
                            = labelTriggerDetectionThresholdMinInput1.Visible = labelTriggerDetectionThresholdMaxInput1.Visible = false;
                        // Same sizing as input 0, applied to the Input1 panel; this later Height
                        // assignment replaces the one made for input 0.
                        panelTriggerDetectionInput1.Height = comboBoxTriggerDetectionThresholdInput1.Bounds.Bottom + 18;
                        Height = panelTriggerDetectionInput1.Bottom + 32;
                        PaneUtils.InitEnumerationCombo(comboBoxTriggerDetectionThresholdInput1, (EnumerationParameter)customTriggerDetectionThresholdInput1Parameter);
                    }
                    else if (customTriggerDetectionThresholdInput1Parameter is IntegerParameter) {
                        //TableView
                        AddTableViewNode( new TableViewIntegerNode( labelTriggerDetectionThresholdInput1, (IntegerParameter)customTriggerDetectionThresholdInput1Parameter ) );

                        //Setup Standard
                        labelTriggerDetectionThresholdInput1.Visible = trackBarTriggerDetectionThresholdInput1.Visible = textBoxTriggerDetectionThresholdInput1.Visible
                            = labelTriggerDetectionThresholdMinInput1.Visible = labelTriggerDetectionThresholdMaxInput1.Visible = true;
                        comboBoxTriggerDetectionThresholdInput1.Visible = false;
                        panelTriggerDetectionInput1.Height = labelTriggerDetectionThresholdMinInput1.Bounds.Bottom + 9;
                        Height = panelTriggerDetectionInput1.Bottom + 32;
                        IntegerParameter customTriggerDetectionThresholdInput1Int = (IntegerParameter)customTriggerDetectionThresholdInput1Parameter;
                        trackBarTriggerDetectionThresholdInput1.Minimum = customTriggerDetectionThresholdInput1Int.Min;
                        trackBarTriggerDetectionThresholdInput1.Maximum = customTriggerDetectionThresholdInput1Int.Max;
                        trackBarTriggerDetectionThresholdInput1.Value = customTriggerDetectionThresholdInput1Int.Value;
                        trackBarTriggerDetectionThresholdInput1.SmallChange = customTriggerDetectionThresholdInput1Int.Step;
                        // Same LargeChange rule as input 0, computed from the Input1 parameter's
                        // range and step.
                        trackBarTriggerDetectionThresholdInput1.LargeChange = (customTriggerDetectionThresholdInput1Int.Max - customTriggerDetectionThresholdInput1Int.Min) < 20 ? customTriggerDetectionThresholdInput1Int.Step : 5 * customTriggerDetectionThresholdInput1Int.Step;
                    }
                    isTableViewController = true;
                    customTriggerDetectionThresholdInput1Parameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionThresholdInput1Parameter_ValueChanged);
                }
            }
            // Both panels depend on one flag, so the Input1 panel shows whenever any
            // trigger-detection parameter was found, but never on legacy devices.
            panelTriggerDetection.Visible = isTableViewController;
            panelTriggerDetectionInput1.Visible = isTableViewController && !isLegacy;
            if (isTableViewController) {
                // The gap test compares with the Line2 panel's top. If Line2 was stacked, the
                // position of 120 passes it and becomes 126 for the detection panel; if Line2 is
                // hidden, the position is still 3 and the detection panel starts at 3.
                if (nextVerticalPosition > panelInputLine2Action.Top) {
                    nextVerticalPosition += 6;
                }
                panelTriggerDetection.Top = nextVerticalPosition;
                nextVerticalPosition += panelTriggerDetection.Height;
                // The Input1 panel always goes 6 pixels below the detection panel, even when it is
                // hidden itself.
                nextVerticalPosition += 6;
                panelTriggerDetectionInput1.Top = nextVerticalPosition;
                nextVerticalPosition += panelTriggerDetectionInput1.Height;
            }

            // Called last, once every parameter field this pane reads has been assigned.
            SubscribeDependentParams();
		}


        /// <summary>
        /// Reverses the ValueChanged subscriptions Init made. Each handler is removed with a
        /// freshly built delegate, which works because delegate removal matches on target and
        /// method; parameters that were never found are skipped by the null checks.
        /// </summary>
        public void UnInit(){
            if (il2TrainCodeParameter != null) {
                il2TrainCodeParameter.ValueChanged -= new ParameterValueChangedHandler(il2TrainCodeParameter_ValueChanged);
            }
            if (il2OptBrightnessParameter != null) {
                il2OptBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(il2OptBrightnessParameter_ValueChanged);
            }
            if (il2SetMatchStringParameter != null) {
                il2SetMatchStringParameter.ValueChanged -= new ParameterValueChangedHandler(il2SetMatchStringParameter_ValueChanged);
            }
            if (il2OptFocusParameter != null) {
                il2OptFocusParameter.ValueChanged -= new ParameterValueChangedHandler(il2OptFocusParameter_ValueChanged);
            }
            if (customTriggerDetectionParameter != null) {
                customTriggerDetectionParameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionParameter_ValueChanged);
            }
            if (customTriggerDetectionInvertPolarityParameter != null) {
                customTriggerDetectionInvertPolarityParameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionPolarityParameter_ValueChanged);
            }
            if (customTriggerDetectionInvertPolarityInput1Parameter != null) {
                customTriggerDetectionInvertPolarityInput1Parameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionPolarityInput1Parameter_ValueChanged);
            }
            if (customTriggerDetectionThresholdParameter != null) {
                customTriggerDetectionThresholdParameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionThresholdParameter_ValueChanged);
            }
            if (customTriggerDetectionThresholdInput1Parameter != null) {
                customTriggerDetectionThresholdInput1Parameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionThresholdInput1Parameter_ValueChanged);
            }

            // Dependent-parameter unsubscription and node clearing run after the handlers are
            // detached, and the base teardown runs last.
            UnSubscribeDependentParams();
			ClearTableViewNodes();
			UnInitPaneTabPageBase();
        }

        /// <summary>
        /// Cuts from whichever threshold text box has focus and a non-empty selection; does nothing
        /// while the pane is hidden.
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Cut() {
            if (!Visible) {
                return;
            }
            if (textBoxTriggerDetectionThreshold.SelectionLength > 0 && textBoxTriggerDetectionThreshold.Focused) {
                textBoxTriggerDetectionThreshold.Cut();
            }
            if (textBoxTriggerDetectionThresholdInput1.SelectionLength > 0 && textBoxTriggerDetectionThresholdInput1.Focused) {
                textBoxTriggerDetectionThresholdInput1.Cut();
            }
        }

        /// <summary>
        /// Copies the selection of a focused threshold text box, or the whole text of a focused
        /// threshold combo, because a drop-down list has no text selection; passing true keeps the
        /// data on the clipboard after the application exits.
        /// </summary>
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Copy() {
            if (!Visible) {
                return;
            }
            if (textBoxTriggerDetectionThreshold.SelectionLength > 0 && textBoxTriggerDetectionThreshold.Focused) {
                textBoxTriggerDetectionThreshold.Copy();
            }
            if (textBoxTriggerDetectionThresholdInput1.SelectionLength > 0 && textBoxTriggerDetectionThresholdInput1.Focused) {
                textBoxTriggerDetectionThresholdInput1.Copy();
            }
            if (comboBoxTriggerDetectionThreshold.Focused) {
                Clipboard.SetDataObject(comboBoxTriggerDetectionThreshold.Text, true);
            }
            if (comboBoxTriggerDetectionThresholdInput1.Focused) {
                Clipboard.SetDataObject(comboBoxTriggerDetectionThresholdInput1.Text, true);
            }
        }

        /// <summary>
        /// Pastes only when the clipboard holds text, and only into a focused threshold text box;
        /// the value reaches the parameter later, on Return or when the box loses focus.
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Paste() {
            if (!Visible) {
                return;
            }
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)) {
                if (textBoxTriggerDetectionThreshold.Focused) {
                    textBoxTriggerDetectionThreshold.Paste();
                }
                if (textBoxTriggerDetectionThresholdInput1.Focused) {
                    textBoxTriggerDetectionThresholdInput1.Paste();
                }
            }
        }
        
        #region Event Handler

        /// <summary>
        /// Keeps isLiquidLens current, so the next paramToSubscribe_ValueChanged can show or hide
        /// the focus box.
        /// </summary>
        private void liquidLensEnableParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            isLiquidLens = liquidLensEnableParameter.Value;
        }
        
        /// <summary>
        /// Parameter-to-control direction: setting Checked raises CheckedChanged when the state
        /// changes, and checkBoxTrainCode_CheckedChanged then writes the same value back to the
        /// parameter.
        /// </summary>
        private void il2TrainCodeParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e ) {
            checkBoxTrainCode.Checked = il2TrainCodeParameter.Value;
        }
        
		private void il2OptBrightnessParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e ) {
            checkBoxOptimizeBrightness.Checked = il2OptBrightnessParameter.Value;
        }
        
		/// <summary>
		/// Same round trip as the train-code box, for the match-string parameter.
		/// </summary>
		private void il2SetMatchStringParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e ) {
            checkBoxSetMatchString.Checked = il2SetMatchStringParameter.Value;
        }
        
		/// <summary>
		/// Only attached when Init bound the focus parameter with the liquid lens enabled.
		/// </summary>
		private void il2OptFocusParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e ) {
            checkBoxOptimizeFocus.Checked = il2OptFocusParameter.Value;
        }
        
		/// <summary>
		/// Sets both buttons from the one boolean, Standard for false and Custom for true.
		/// </summary>
		private void customTriggerDetectionParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e ) {
            radioButtonTriggerDetectionStandard.Checked = !customTriggerDetectionParameter.Value;
            radioButtonTriggerDetectionCustom.Checked = customTriggerDetectionParameter.Value;
        }

        /// <summary>
        /// Same legacy inversion as Init: legacy true means Falling Edge and non-legacy true means
        /// Rising Edge.
        /// </summary>
        private void customTriggerDetectionPolarityParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e ) {
            if (isLegacy) {
                radioButtonTriggerDetectionRisingEdge.Checked = !customTriggerDetectionInvertPolarityParameter.Value;
                radioButtonTriggerDetectionFallingEdge.Checked = customTriggerDetectionInvertPolarityParameter.Value;
            }
            else {
                radioButtonTriggerDetectionRisingEdge.Checked = customTriggerDetectionInvertPolarityParameter.Value;
                radioButtonTriggerDetectionFallingEdge.Checked = !customTriggerDetectionInvertPolarityParameter.Value;
            }
        }

        /// <summary>
        /// Input1 variant of the polarity mapping; Init attaches it only on non-legacy devices.
        /// </summary>
        private void customTriggerDetectionPolarityInput1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            if (isLegacy) {
                radioButtonTriggerDetectionRisingEdgeInput1.Checked = !customTriggerDetectionInvertPolarityInput1Parameter.Value;
                radioButtonTriggerDetectionFallingEdgeInput1.Checked = customTriggerDetectionInvertPolarityInput1Parameter.Value;
            } else {
                radioButtonTriggerDetectionRisingEdgeInput1.Checked = customTriggerDetectionInvertPolarityInput1Parameter.Value;
                radioButtonTriggerDetectionFallingEdgeInput1.Checked = !customTriggerDetectionInvertPolarityInput1Parameter.Value;
            }
        }

        /// <summary>
        /// An enumeration value is mapped to its localized combo item through Val2ItemLocalized; an
        /// integer value moves the slider and refreshes the text box from ValueString, the
        /// parameter's own formatting.
        /// </summary>
        private void customTriggerDetectionThresholdParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e ) {
            if (customTriggerDetectionThresholdParameter is EnumerationParameter) {
                comboBoxTriggerDetectionThreshold.SelectedItem = ((EnumerationParameter)customTriggerDetectionThresholdParameter).Val2ItemLocalized[((EnumerationParameter)customTriggerDetectionThresholdParameter).Value];
            }
            else if (customTriggerDetectionThresholdParameter is IntegerParameter) {
                trackBarTriggerDetectionThreshold.Value = ((IntegerParameter)customTriggerDetectionThresholdParameter).Value;
                textBoxTriggerDetectionThreshold.Text = ((IntegerParameter)customTriggerDetectionThresholdParameter).ValueString;
            }
        }

        /// <summary>
        /// Input1 counterpart, selecting the combo item or moving the slider and text box for the
        /// Input1 threshold.
        /// </summary>
        private void customTriggerDetectionThresholdInput1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            if (customTriggerDetectionThresholdInput1Parameter is EnumerationParameter) {
                comboBoxTriggerDetectionThresholdInput1.SelectedItem = ((EnumerationParameter)customTriggerDetectionThresholdInput1Parameter).Val2ItemLocalized[((EnumerationParameter)customTriggerDetectionThresholdInput1Parameter).Value];
            }
            else if (customTriggerDetectionThresholdInput1Parameter is IntegerParameter) {
                trackBarTriggerDetectionThresholdInput1.Value = ((IntegerParameter)customTriggerDetectionThresholdInput1Parameter).Value;
                textBoxTriggerDetectionThresholdInput1.Text = ((IntegerParameter)customTriggerDetectionThresholdInput1Parameter).ValueString;
            }
        }

        /// <summary>
        /// Control-to-parameter direction for the Line2 boxes. These run on every Checked change,
        /// including the assignments made by Init and by the parameter handlers.
        /// </summary>
        private void checkBoxTrainCode_CheckedChanged(object sender, System.EventArgs e) {
            il2TrainCodeParameter.Value = checkBoxTrainCode.Checked;
        }

        private void checkBoxOptimizeBrightness_CheckedChanged(object sender, System.EventArgs e) {
            il2OptBrightnessParameter.Value = checkBoxOptimizeBrightness.Checked;
        }

        private void checkBoxSetMatchString_CheckedChanged(object sender, System.EventArgs e) {
            il2SetMatchStringParameter.Value = checkBoxSetMatchString.Checked;
        }

        private void checkBoxOptimizeFocus_CheckedChanged(object sender, System.EventArgs e) {
            il2OptFocusParameter.Value = checkBoxOptimizeFocus.Checked;
        }

        /// <summary>
        /// A change to either radio button writes the debounce mode: Standard checked means false
        /// and Custom checked means true. When the user picks one the other unchecks, so both
        /// handlers run and write the same value.
        /// </summary>
        private void radioButtonTriggerDetectionStandard_CheckedChanged(object sender, System.EventArgs e) {
            customTriggerDetectionParameter.Value = !radioButtonTriggerDetectionStandard.Checked;
        }

        private void radioButtonTriggerDetectionCustom_CheckedChanged(object sender, System.EventArgs e) {
            customTriggerDetectionParameter.Value = radioButtonTriggerDetectionCustom.Checked;
        }

        /// <summary>
        /// Edge buttons map back to the polarity flag with the same inversion as Init: legacy
        /// stores invert, so Rising unchecked means true, and non-legacy stores rising, so Rising
        /// checked means true. Example: on a non-legacy device, clicking Falling Edge unchecks
        /// Rising Edge and both handlers write false.
        /// </summary>
        private void radioButtonTriggerDetectionRisingEdge_CheckedChanged(object sender, System.EventArgs e) {
            if (isLegacy) {
                customTriggerDetectionInvertPolarityParameter.Value = !radioButtonTriggerDetectionRisingEdge.Checked;
            }
            else {
                customTriggerDetectionInvertPolarityParameter.Value = radioButtonTriggerDetectionRisingEdge.Checked;
            }
        }

        /// <summary>
        /// Mirror of the rising-edge handler: legacy Falling checked means true, and non-legacy
        /// Falling checked means false.
        /// </summary>
        private void radioButtonTriggerDetectionFallingEdge_CheckedChanged(object sender, System.EventArgs e) {
            if (isLegacy) {
                customTriggerDetectionInvertPolarityParameter.Value = radioButtonTriggerDetectionFallingEdge.Checked;
            }
            else {
                customTriggerDetectionInvertPolarityParameter.Value = !radioButtonTriggerDetectionFallingEdge.Checked;
            }
        }

        /// <summary>
        /// Input1 edge buttons use the same legacy and non-legacy mapping, writing the Input1
        /// polarity parameter.
        /// </summary>
        private void radioButtonTriggerDetectionRisingEdgeInput1_CheckedChanged(object sender, System.EventArgs e) {
            if (isLegacy) {
                customTriggerDetectionInvertPolarityInput1Parameter.Value = !radioButtonTriggerDetectionRisingEdgeInput1.Checked;
            } else {
                customTriggerDetectionInvertPolarityInput1Parameter.Value = radioButtonTriggerDetectionRisingEdgeInput1.Checked;
            }
        }

        private void radioButtonTriggerDetectionFallingEdgeInput1_CheckedChanged(object sender, System.EventArgs e) {
            if (isLegacy) {
                customTriggerDetectionInvertPolarityInput1Parameter.Value = radioButtonTriggerDetectionFallingEdgeInput1.Checked;
            } else {
                customTriggerDetectionInvertPolarityInput1Parameter.Value = !radioButtonTriggerDetectionFallingEdgeInput1.Checked;
            }
        }

        /// <summary>
        /// Looks up the selected localized item in ItemLocalizedToVal and stores its integer value,
        /// the reverse of the mapping in customTriggerDetectionThresholdParameter_ValueChanged.
        /// </summary>
        private void comboBoxTriggerDetectionThreshold_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (customTriggerDetectionThresholdParameter is EnumerationParameter) {
                ((EnumerationParameter)customTriggerDetectionThresholdParameter).Value = (int)((EnumerationParameter)customTriggerDetectionThresholdParameter).ItemLocalizedToVal[comboBoxTriggerDetectionThreshold.SelectedItem];
            }
        }

        /// <summary>
        /// Input1 version; the type test also skips integer thresholds, whose combo is hidden.
        /// </summary>
        private void comboBoxTriggerDetectionThresholdInput1_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (customTriggerDetectionThresholdInput1Parameter is EnumerationParameter) {
                ((EnumerationParameter)customTriggerDetectionThresholdInput1Parameter).Value = (int)((EnumerationParameter)customTriggerDetectionThresholdInput1Parameter).ItemLocalizedToVal[comboBoxTriggerDetectionThresholdInput1.SelectedItem];
            }
        }

        /// <summary>
        /// Only refreshes the text from the stored parameter value. Moving the slider does not
        /// write the parameter, so the box keeps showing the stored value until KeyUp or MouseUp
        /// commits the position.
        /// </summary>
        private void trackBarTriggerDetectionThreshold_ValueChanged(object sender, System.EventArgs e) {
            textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
        }

        /// <summary>
        /// Commits the slider position when a key is released, then shows the parameter's
        /// ValueString.
        /// </summary>
        private void trackBarTriggerDetectionThreshold_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (customTriggerDetectionThresholdParameter is IntegerParameter) {
                ((IntegerParameter)customTriggerDetectionThresholdParameter).Value = trackBarTriggerDetectionThreshold.Value;
                textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
            }
        }

        /// <summary>
        /// Commits the slider position when the mouse button is released, covering drags and clicks
        /// on the track.
        /// </summary>
        private void trackBarTriggerDetectionThreshold_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (customTriggerDetectionThresholdParameter is IntegerParameter) {
                ((IntegerParameter)customTriggerDetectionThresholdParameter).Value = trackBarTriggerDetectionThreshold.Value;
                textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
            }
        }

        /// <summary>
        /// Input1 counterpart; like input 0, it shows the stored value rather than the slider
        /// position.
        /// </summary>
        private void trackBarTriggerDetectionThresholdInput1_ValueChanged(object sender, System.EventArgs e) {
            textBoxTriggerDetectionThresholdInput1.Text = customTriggerDetectionThresholdInput1Parameter.ValueString;
        }

        private void trackBarTriggerDetectionThresholdInput1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (customTriggerDetectionThresholdInput1Parameter is IntegerParameter) {
                ((IntegerParameter)customTriggerDetectionThresholdInput1Parameter).Value = trackBarTriggerDetectionThresholdInput1.Value;
                textBoxTriggerDetectionThresholdInput1.Text = customTriggerDetectionThresholdInput1Parameter.ValueString;
            }
        }

        private void trackBarTriggerDetectionThresholdInput1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (customTriggerDetectionThresholdInput1Parameter is IntegerParameter) {
                ((IntegerParameter)customTriggerDetectionThresholdInput1Parameter).Value = trackBarTriggerDetectionThresholdInput1.Value;
                textBoxTriggerDetectionThresholdInput1.Text = customTriggerDetectionThresholdInput1Parameter.ValueString;
            }
        }

        /// <summary>
        /// Return commits the typed text. Convert.ToInt32 throws on text such as "abc" or a number
        /// beyond the Int32 range, and any exception from the conversion or the assignment restores
        /// the parameter's current ValueString to the box.
        /// </summary>
        private void textBoxTriggerDetectionThreshold_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                try {
                    if (customTriggerDetectionThresholdParameter is IntegerParameter) {
                        ((IntegerParameter)customTriggerDetectionThresholdParameter).Value = Convert.ToInt32(textBoxTriggerDetectionThreshold.Text);
                    }
                }
                catch (System.Exception) {
                    textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Losing focus commits the same way as Return, so pasted or typed text is applied even
        /// without pressing Return.
        /// </summary>
        private void textBoxTriggerDetectionThreshold_Leave(object sender, System.EventArgs e) {
            try {
                if (customTriggerDetectionThresholdParameter is IntegerParameter) {
                    ((IntegerParameter)customTriggerDetectionThresholdParameter).Value = Convert.ToInt32(textBoxTriggerDetectionThreshold.Text);
                }
            }
            catch (System.Exception) {
                textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
            }
        }

        /// <summary>
        /// Input1 version of the Return commit, with the same restore on failure.
        /// </summary>
        private void textBoxTriggerDetectionThresholdInput1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                try {
                    if (customTriggerDetectionThresholdInput1Parameter is IntegerParameter) {
                        ((IntegerParameter)customTriggerDetectionThresholdInput1Parameter).Value = Convert.ToInt32(textBoxTriggerDetectionThresholdInput1.Text);
                    }
                }
                catch (System.Exception) {
                    textBoxTriggerDetectionThresholdInput1.Text = customTriggerDetectionThresholdInput1Parameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Input1 version of the commit on leaving the box.
        /// </summary>
        private void textBoxTriggerDetectionThresholdInput1_Leave(object sender, System.EventArgs e) {
            try {
                if (customTriggerDetectionThresholdInput1Parameter is IntegerParameter) {
                    ((IntegerParameter)customTriggerDetectionThresholdInput1Parameter).Value = Convert.ToInt32(textBoxTriggerDetectionThresholdInput1.Text);
                }
            }
            catch (System.Exception) {
                textBoxTriggerDetectionThresholdInput1.Text = customTriggerDetectionThresholdInput1Parameter.ValueString;
            }
        }
        
        /// <summary>
        /// On each layout pass panelBack is pinned to the origin and the pane takes panelBack's
        /// size, so a Height that Init assigns to the pane lasts only until the next layout pass.
        /// </summary>
        private void SetupStandard_Layout(object sender, System.Windows.Forms.LayoutEventArgs e) {
            panelBack.Location = new Point(0,0);
            this.Size = panelBack.Size;
        }        
        #endregion Event Handlers.

        /// <summary>
        /// Re-evaluates each bound parameter's Show and State expressions through mManager and maps
        /// the results to Visible and Enabled; returns at once when no manager is set, as before
        /// Init.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            if (mManager == null) {
                return;
            }
            if (il2TrainCodeParameter != null) {
                checkBoxTrainCode.Visible = mManager.EvaluateExpression(il2TrainCodeParameter.Show, il2TrainCodeParameter);
                checkBoxTrainCode.Enabled = mManager.EvaluateExpression(il2TrainCodeParameter.State, il2TrainCodeParameter);
            }
            if (il2OptBrightnessParameter != null) {
                checkBoxOptimizeBrightness.Visible = mManager.EvaluateExpression(il2OptBrightnessParameter.Show, il2OptBrightnessParameter);
                checkBoxOptimizeBrightness.Enabled = mManager.EvaluateExpression(il2OptBrightnessParameter.State, il2OptBrightnessParameter);
            }
            if (il2SetMatchStringParameter != null) {
                checkBoxSetMatchString.Visible = mManager.EvaluateExpression(il2SetMatchStringParameter.Show, il2SetMatchStringParameter);
                checkBoxSetMatchString.Enabled = mManager.EvaluateExpression(il2SetMatchStringParameter.State, il2SetMatchStringParameter);
            }
            if (il2OptFocusParameter != null) {
                // The focus box also needs isLiquidLens, so turning the lens off hides and
                // disables it at the next evaluation.
                checkBoxOptimizeFocus.Visible = isLiquidLens && mManager.EvaluateExpression(il2OptFocusParameter.Show, il2OptFocusParameter);
                checkBoxOptimizeFocus.Enabled = isLiquidLens && mManager.EvaluateExpression(il2OptFocusParameter.State, il2OptFocusParameter);
            }
            if (customTriggerDetectionParameter != null) {
                // Group visibility follows the expressions only for the five trigger-detection IDs
                // Init uses.
                if (mManager.IsDeviceIDOneOf(DeviceID.ID272, DeviceID.CIC2005, DeviceID.IVMDTA35_1000, DeviceID.IVMDTA35_2000, DeviceID.CIC2A30)) {
                    groupBoxTriggerDetection.Visible = mManager.EvaluateExpression(customTriggerDetectionParameter.Show, customTriggerDetectionParameter);
                    groupBoxTriggerDetection.Enabled = mManager.EvaluateExpression(customTriggerDetectionParameter.State, customTriggerDetectionParameter);
                }
            }
            if (customTriggerDetectionInvertPolarityParameter != null) {
                // Only the input 0 edge buttons follow this parameter; the Input1 pair follows its
                // own parameter below.
                radioButtonTriggerDetectionRisingEdge.Visible = radioButtonTriggerDetectionFallingEdge.Visible = mManager.EvaluateExpression(customTriggerDetectionInvertPolarityParameter.Show, customTriggerDetectionInvertPolarityParameter);
                radioButtonTriggerDetectionRisingEdge.Enabled = radioButtonTriggerDetectionFallingEdge.Enabled = mManager.EvaluateExpression(customTriggerDetectionInvertPolarityParameter.State, customTriggerDetectionInvertPolarityParameter);
            }
            if (customTriggerDetectionInvertPolarityInput1Parameter != null) {
                radioButtonTriggerDetectionRisingEdgeInput1.Visible = radioButtonTriggerDetectionFallingEdgeInput1.Visible = mManager.EvaluateExpression(customTriggerDetectionInvertPolarityInput1Parameter.Show, customTriggerDetectionInvertPolarityInput1Parameter);
                radioButtonTriggerDetectionRisingEdgeInput1.Enabled = radioButtonTriggerDetectionFallingEdgeInput1.Enabled = mManager.EvaluateExpression(customTriggerDetectionInvertPolarityInput1Parameter.State, customTriggerDetectionInvertPolarityInput1Parameter);
            }
            // For enumeration thresholds the sizing Init did is applied again and the slider
            // controls are forced hidden; for integer thresholds the combo is forced hidden. Only
            // the controls that match the type follow the expressions.
            if (customTriggerDetectionThresholdParameter != null) {
                if (customTriggerDetectionThresholdParameter is EnumerationParameter) {
                    trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = false;
                    panelTriggerDetection.Height = comboBoxTriggerDetectionThreshold.Bounds.Bottom + 18;
                    Height = panelTriggerDetection.Bottom + 32;
                    labelTriggerDetectionThreshold.Visible = comboBoxTriggerDetectionThreshold.Visible = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.Show, customTriggerDetectionThresholdParameter);
                    labelTriggerDetectionThreshold.Enabled = comboBoxTriggerDetectionThreshold.Enabled = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.State, customTriggerDetectionThresholdParameter);
                }
                else if (customTriggerDetectionThresholdParameter is IntegerParameter) {
                    comboBoxTriggerDetectionThreshold.Visible = false;
                    labelTriggerDetectionThreshold.Visible = trackBarTriggerDetectionThreshold.Visible 
                        = textBoxTriggerDetectionThreshold.Visible = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible 
                        = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.Show, customTriggerDetectionThresholdParameter);
                    labelTriggerDetectionThreshold.Enabled = trackBarTriggerDetectionThreshold.Enabled 
                        = textBoxTriggerDetectionThreshold.Enabled = labelTriggerDetectionThresholdMin.Enabled = labelTriggerDetectionThresholdMax.Enabled 
                        = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.State, customTriggerDetectionThresholdParameter);
                }
            }
            // Input1 threshold handled the same way as input 0, including the resizing of the
            // panel and pane in the enumeration case.
            if (customTriggerDetectionThresholdInput1Parameter != null) {
                if (customTriggerDetectionThresholdInput1Parameter is EnumerationParameter) {
                    trackBarTriggerDetectionThresholdInput1.Visible = textBoxTriggerDetectionThresholdInput1.Visible = labelTriggerDetectionThresholdMinInput1.Visible = labelTriggerDetectionThresholdMaxInput1.Visible = false;
                    panelTriggerDetectionInput1.Height = comboBoxTriggerDetectionThresholdInput1.Bounds.Bottom + 18;
                    Height = panelTriggerDetectionInput1.Bottom + 32;
                    labelTriggerDetectionThresholdInput1.Visible = comboBoxTriggerDetectionThresholdInput1.Visible = mManager.EvaluateExpression(customTriggerDetectionThresholdInput1Parameter.Show, customTriggerDetectionThresholdInput1Parameter);
                    labelTriggerDetectionThresholdInput1.Enabled = comboBoxTriggerDetectionThresholdInput1.Enabled = mManager.EvaluateExpression(customTriggerDetectionThresholdInput1Parameter.State, customTriggerDetectionThresholdInput1Parameter);
                }
                else if (customTriggerDetectionThresholdInput1Parameter is IntegerParameter) {
                    comboBoxTriggerDetectionThresholdInput1.Visible = false;
                    labelTriggerDetectionThresholdInput1.Visible = trackBarTriggerDetectionThresholdInput1.Visible
                        = textBoxTriggerDetectionThresholdInput1.Visible = labelTriggerDetectionThresholdMinInput1.Visible = labelTriggerDetectionThresholdMaxInput1.Visible
                        = mManager.EvaluateExpression(customTriggerDetectionThresholdInput1Parameter.Show, customTriggerDetectionThresholdInput1Parameter);
                    labelTriggerDetectionThresholdInput1.Enabled = trackBarTriggerDetectionThresholdInput1.Enabled
                        = textBoxTriggerDetectionThresholdInput1.Enabled = labelTriggerDetectionThresholdMinInput1.Enabled = labelTriggerDetectionThresholdMaxInput1.Enabled = mManager.EvaluateExpression(customTriggerDetectionThresholdInput1Parameter.State, customTriggerDetectionThresholdInput1Parameter);
                }
            }
        }
        
   }
    
}
