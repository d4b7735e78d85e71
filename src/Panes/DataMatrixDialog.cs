/*
 * Builds a settings pane for Data Matrix decoding and keeps its radio buttons, check boxes, combo
 * box and track bar in two-way sync with decoder parameters. The parameters are looked up by path
 * strings through the manager. Setting Manager runs Init, which fetches each parameter, shows only
 * the panels whose parameter exists, registers table-view nodes and subscribes to ValueChanged.
 * Parameter events push values into controls and control events write them back, and
 * dependent-parameter changes re-evaluate each parameter's Show and State expressions. InitPanels
 * then shrinks the dialog height to its visible panels, and UnInit detaches everything before the
 * manager is replaced or cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using DIR = Cognex.GalnoRia.DataMan.UIBase.TextContentFormat.DIRECTION;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for DataMatrixDialog.
	/// </summary>
	public class DataMatrixDialog : PaneDialogBase
	{
		#region Paths
		/// <summary>
		/// Each path is the key passed to mManager.CurrentParameter in Init; if a path finds
		/// nothing, the matching field stays null and its panel or control is hidden.
		/// </summary>
		string decodeStrategyPathId = "/Data Matrix/Decoder/Decoding strategy";
		string idMaxUsageTypePathId = "/Data Matrix/Decoder/IDMax usage type";
		string idQuickUsageTypePathId = "/Data Matrix/Decoder/IDQuick usage type";
		string securityTypeNonePathId = "/Data Matrix/Decoder/Security none";
		string securityTypeCustom1PathId = "/Data Matrix/Decoder/Security custom1";
		string securityKeyExistsPathId = "/Data Matrix/Decoder/Security key exists";
		string extremePrintGrowthPathId = "/Data Matrix/Decoder/Extreme print growth";
		string printDeformationPathId = "/Data Matrix/Decoder/Print deformation";
		string ignorePolarityPathId = "/Data Matrix/Decoder/Ignore trained polarity";
		string flexibleGridSizePathId = "/Data Matrix/Decoder/Trained flexible grid size";
		string processControlMetricsPathId = "/Data Matrix/Decoder/Code quality";
		string decodeSymbolDifficultyPathId = "/Data Matrix/Decoder/Symbol Difficulty";
		#endregion

		#region Raw and locals
		// Variables
		EnumerationParameter decodeStrategyParameter;
		/// <summary>
		/// These fields, like decodeStrategyParameter above, hold the parameters found by Init and
		/// are null when the manager has no entry for the path. Every handler and UnInit reads
		/// them, so they must only change inside Init.
		/// </summary>
		EnumerationParameter idMaxUsageTypeParameter;
		EnumerationParameter idQuickUsageTypeParameter;
		BooleanParameter securityTypeNoneParameter;
		BooleanParameter securityTypeCustom1Parameter;
		BooleanParameter securityKeyExistsParamater;
		BooleanParameter extremePrintGrowthParameter;
		EnumerationParameter printDeformationParameter;
		BooleanParameter ignorePolarityParameter;
		BooleanParameter flexibleGridSizeParameter;
		EnumerationParameter processControlMetricsParameter;
		IntegerParameter decodeSymbolDifficultyParameter;

		/// <summary>
		/// Set only through the Manager property, which runs UnInit on the old manager before Init
		/// on the new one. IdQuickUsageTypeMayBeVisible and SymbolDifficultyMayBeVisible
		/// dereference it without a null check.
		/// </summary>
		Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
		#endregion

		#region Auto-generated code
		/// <summary>
		/// Owns the components handed to it, and Dispose releases them all at once.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Attaches the per-control help strings set in InitializeComponent, for the radio buttons
		/// only.
		/// </summary>
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.GroupBox groupBoxIDMaxUsageType;
		private System.Windows.Forms.RadioButton radioButtonHighSpeedInkjetMode;
		private System.Windows.Forms.RadioButton radioButtonDefault;
		private System.Windows.Forms.Panel panelIDMaxUsageType;
		private System.Windows.Forms.GroupBox groupBoxSecurityType;
		private System.Windows.Forms.CheckBox checkBoxCustom1;
		private System.Windows.Forms.CheckBox checkBoxNone;
		private System.Windows.Forms.Panel panelSecurityType;
		private System.Windows.Forms.Panel panelExtremePrintGrowth;
		private System.Windows.Forms.CheckBox checkBoxExtremePrintGrowth;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelDecodeStrategy;
		private System.Windows.Forms.GroupBox groupBoxDecodeStrategy;
		private System.Windows.Forms.RadioButton radioButtonStandard;
		private System.Windows.Forms.RadioButton radioButtonExtended;
		private System.Windows.Forms.Panel panelIDQuickUsageType;
		private System.Windows.Forms.GroupBox groupBoxIDQuickUsageType;
		private System.Windows.Forms.RadioButton radioButtonYieldPreferred;
		private System.Windows.Forms.RadioButton radioButtonSpeedPreferred;
		private System.Windows.Forms.RadioButton radioButtonUsageTypeExtended;
		private System.Windows.Forms.Panel panelTrainedCodeProperties;
		private System.Windows.Forms.GroupBox groupBoxTrainedCodeProperties;
		private System.Windows.Forms.Panel panelIDMaxProperties;
		private System.Windows.Forms.GroupBox groupBoxIDMaxProperties;
		private System.Windows.Forms.CheckBox checkBoxFlexibleGridSize;
		private System.Windows.Forms.CheckBox checkBoxIgnorePolarity;
		private System.Windows.Forms.ComboBox comboBoxPrintDeformation;
		private System.Windows.Forms.Label labelPrintDeformation;
		private System.Windows.Forms.Panel panelProcessControlMetrics;
		private System.Windows.Forms.GroupBox groupBoxProcessControlMetrics;
		private System.Windows.Forms.RadioButton radioButtonAIMDPM;
		private System.Windows.Forms.RadioButton radioButtonNone;
		private System.Windows.Forms.RadioButton radioButtonISOIEC15415;
		private System.Windows.Forms.Panel panelSymbolDifficulty;
		private System.Windows.Forms.GroupBox groupBoxSymbolDifficulty;
		private System.Windows.Forms.Label labelSymbolDifficultyMedium;
		private System.Windows.Forms.Label labelSymbolDifficultyEasy;
		private System.Windows.Forms.Label labelSymbolDifficultyHard;
		/// <summary>
		/// Its range is 0 to 2 (Maximum set in InitializeComponent, Minimum left at 0), matching
		/// the keys 0, 1 and 2 that Init maps to the easy, medium and hard labels.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarSymbolDifficulty;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the owned components; a finalizer pass (disposing
			// false) skips them and goes straight to the base class.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the base class always gets to release its own resources.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataMatrixDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelProcessControlMetrics = new System.Windows.Forms.Panel();
            this.groupBoxProcessControlMetrics = new System.Windows.Forms.GroupBox();
            this.radioButtonISOIEC15415 = new System.Windows.Forms.RadioButton();
            this.radioButtonAIMDPM = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.panelTrainedCodeProperties = new System.Windows.Forms.Panel();
            this.groupBoxTrainedCodeProperties = new System.Windows.Forms.GroupBox();
            this.checkBoxFlexibleGridSize = new System.Windows.Forms.CheckBox();
            this.checkBoxIgnorePolarity = new System.Windows.Forms.CheckBox();
            this.panelIDMaxProperties = new System.Windows.Forms.Panel();
            this.groupBoxIDMaxProperties = new System.Windows.Forms.GroupBox();
            this.comboBoxPrintDeformation = new System.Windows.Forms.ComboBox();
            this.labelPrintDeformation = new System.Windows.Forms.Label();
            this.panelIDQuickUsageType = new System.Windows.Forms.Panel();
            this.groupBoxIDQuickUsageType = new System.Windows.Forms.GroupBox();
            this.radioButtonUsageTypeExtended = new System.Windows.Forms.RadioButton();
            this.radioButtonYieldPreferred = new System.Windows.Forms.RadioButton();
            this.radioButtonSpeedPreferred = new System.Windows.Forms.RadioButton();
            this.panelExtremePrintGrowth = new System.Windows.Forms.Panel();
            this.checkBoxExtremePrintGrowth = new System.Windows.Forms.CheckBox();
            this.panelSecurityType = new System.Windows.Forms.Panel();
            this.groupBoxSecurityType = new System.Windows.Forms.GroupBox();
            this.checkBoxCustom1 = new System.Windows.Forms.CheckBox();
            this.checkBoxNone = new System.Windows.Forms.CheckBox();
            this.panelIDMaxUsageType = new System.Windows.Forms.Panel();
            this.groupBoxIDMaxUsageType = new System.Windows.Forms.GroupBox();
            this.radioButtonHighSpeedInkjetMode = new System.Windows.Forms.RadioButton();
            this.radioButtonDefault = new System.Windows.Forms.RadioButton();
            this.panelDecodeStrategy = new System.Windows.Forms.Panel();
            this.groupBoxDecodeStrategy = new System.Windows.Forms.GroupBox();
            this.radioButtonExtended = new System.Windows.Forms.RadioButton();
            this.radioButtonStandard = new System.Windows.Forms.RadioButton();
            this.panelSymbolDifficulty = new System.Windows.Forms.Panel();
            this.groupBoxSymbolDifficulty = new System.Windows.Forms.GroupBox();
            this.labelSymbolDifficultyMedium = new System.Windows.Forms.Label();
            this.labelSymbolDifficultyEasy = new System.Windows.Forms.Label();
            this.labelSymbolDifficultyHard = new System.Windows.Forms.Label();
            this.trackBarSymbolDifficulty = new System.Windows.Forms.TrackBar();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelProcessControlMetrics.SuspendLayout();
            this.groupBoxProcessControlMetrics.SuspendLayout();
            this.panelTrainedCodeProperties.SuspendLayout();
            this.groupBoxTrainedCodeProperties.SuspendLayout();
            this.panelIDMaxProperties.SuspendLayout();
            this.groupBoxIDMaxProperties.SuspendLayout();
            this.panelIDQuickUsageType.SuspendLayout();
            this.groupBoxIDQuickUsageType.SuspendLayout();
            this.panelExtremePrintGrowth.SuspendLayout();
            this.panelSecurityType.SuspendLayout();
            this.groupBoxSecurityType.SuspendLayout();
            this.panelIDMaxUsageType.SuspendLayout();
            this.groupBoxIDMaxUsageType.SuspendLayout();
            this.panelDecodeStrategy.SuspendLayout();
            this.groupBoxDecodeStrategy.SuspendLayout();
            this.panelSymbolDifficulty.SuspendLayout();
            this.groupBoxSymbolDifficulty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSymbolDifficulty)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelProcessControlMetrics);
            this.panelBack.Controls.Add(this.panelTrainedCodeProperties);
            this.panelBack.Controls.Add(this.panelIDMaxProperties);
            this.panelBack.Controls.Add(this.panelIDQuickUsageType);
            this.panelBack.Controls.Add(this.panelExtremePrintGrowth);
            this.panelBack.Controls.Add(this.panelSecurityType);
            this.panelBack.Controls.Add(this.panelIDMaxUsageType);
            this.panelBack.Controls.Add(this.panelDecodeStrategy);
            this.panelBack.Controls.Add(this.panelSymbolDifficulty);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 670);
            this.panelBack.TabIndex = 2;
            // 
            // panelProcessControlMetrics
            // 
            this.panelProcessControlMetrics.Controls.Add(this.groupBoxProcessControlMetrics);
            this.panelProcessControlMetrics.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelProcessControlMetrics.Location = new System.Drawing.Point(0, 592);
            this.panelProcessControlMetrics.Name = "panelProcessControlMetrics";
            this.panelProcessControlMetrics.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelProcessControlMetrics.Size = new System.Drawing.Size(464, 96);
            this.panelProcessControlMetrics.TabIndex = 9;
            // 
            // groupBoxProcessControlMetrics
            // 
            this.groupBoxProcessControlMetrics.Controls.Add(this.radioButtonISOIEC15415);
            this.groupBoxProcessControlMetrics.Controls.Add(this.radioButtonAIMDPM);
            this.groupBoxProcessControlMetrics.Controls.Add(this.radioButtonNone);
            this.groupBoxProcessControlMetrics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxProcessControlMetrics.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxProcessControlMetrics.Location = new System.Drawing.Point(0, 0);
            this.groupBoxProcessControlMetrics.Name = "groupBoxProcessControlMetrics";
            this.groupBoxProcessControlMetrics.Size = new System.Drawing.Size(464, 93);
            this.groupBoxProcessControlMetrics.TabIndex = 0;
            this.groupBoxProcessControlMetrics.TabStop = false;
            this.groupBoxProcessControlMetrics.Text = "process control metrics";
            // 
            // radioButtonISOIEC15415
            // 
            this.radioButtonISOIEC15415.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonISOIEC15415, "This is just a dummy text");
            this.radioButtonISOIEC15415.Location = new System.Drawing.Point(24, 64);
            this.radioButtonISOIEC15415.Name = "radioButtonISOIEC15415";
            this.helpProvider1.SetShowHelp(this.radioButtonISOIEC15415, true);
            this.radioButtonISOIEC15415.Size = new System.Drawing.Size(434, 24);
            this.radioButtonISOIEC15415.TabIndex = 3;
            this.radioButtonISOIEC15415.Text = "ISO/IEC 15415";
            this.radioButtonISOIEC15415.CheckedChanged += new System.EventHandler(this.radioButtonISOIEC15415_CheckedChanged);
            // 
            // radioButtonAIMDPM
            // 
            this.radioButtonAIMDPM.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonAIMDPM, "This is just a dummy text");
            this.radioButtonAIMDPM.Location = new System.Drawing.Point(24, 40);
            this.radioButtonAIMDPM.Name = "radioButtonAIMDPM";
            this.helpProvider1.SetShowHelp(this.radioButtonAIMDPM, true);
            this.radioButtonAIMDPM.Size = new System.Drawing.Size(434, 24);
            this.radioButtonAIMDPM.TabIndex = 2;
            this.radioButtonAIMDPM.Text = "aim-dpm";
            this.radioButtonAIMDPM.CheckedChanged += new System.EventHandler(this.radioButtonAIMDPM_CheckedChanged);
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonNone, "This is just a dummy text");
            this.radioButtonNone.Location = new System.Drawing.Point(24, 16);
            this.radioButtonNone.Name = "radioButtonNone";
            this.helpProvider1.SetShowHelp(this.radioButtonNone, true);
            this.radioButtonNone.Size = new System.Drawing.Size(434, 24);
            this.radioButtonNone.TabIndex = 1;
            this.radioButtonNone.Text = "none";
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // panelTrainedCodeProperties
            // 
            this.panelTrainedCodeProperties.Controls.Add(this.groupBoxTrainedCodeProperties);
            this.panelTrainedCodeProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTrainedCodeProperties.Location = new System.Drawing.Point(0, 520);
            this.panelTrainedCodeProperties.Name = "panelTrainedCodeProperties";
            this.panelTrainedCodeProperties.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelTrainedCodeProperties.Size = new System.Drawing.Size(464, 72);
            this.panelTrainedCodeProperties.TabIndex = 8;
            // 
            // groupBoxTrainedCodeProperties
            // 
            this.groupBoxTrainedCodeProperties.Controls.Add(this.checkBoxFlexibleGridSize);
            this.groupBoxTrainedCodeProperties.Controls.Add(this.checkBoxIgnorePolarity);
            this.groupBoxTrainedCodeProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTrainedCodeProperties.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTrainedCodeProperties.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTrainedCodeProperties.Name = "groupBoxTrainedCodeProperties";
            this.groupBoxTrainedCodeProperties.Size = new System.Drawing.Size(464, 69);
            this.groupBoxTrainedCodeProperties.TabIndex = 0;
            this.groupBoxTrainedCodeProperties.TabStop = false;
            this.groupBoxTrainedCodeProperties.Text = "trained code properties";
            // 
            // checkBoxFlexibleGridSize
            // 
            this.checkBoxFlexibleGridSize.AutoSize = true;
            this.checkBoxFlexibleGridSize.Location = new System.Drawing.Point(24, 44);
            this.checkBoxFlexibleGridSize.Name = "checkBoxFlexibleGridSize";
            this.checkBoxFlexibleGridSize.Size = new System.Drawing.Size(99, 17);
            this.checkBoxFlexibleGridSize.TabIndex = 1;
            this.checkBoxFlexibleGridSize.Text = "flexible grid size";
            this.checkBoxFlexibleGridSize.UseVisualStyleBackColor = true;
            this.checkBoxFlexibleGridSize.CheckedChanged += new System.EventHandler(this.checkBoxFlexibleGridSize_CheckedChanged);
            // 
            // checkBoxIgnorePolarity
            // 
            this.checkBoxIgnorePolarity.AutoSize = true;
            this.checkBoxIgnorePolarity.Location = new System.Drawing.Point(24, 21);
            this.checkBoxIgnorePolarity.Name = "checkBoxIgnorePolarity";
            this.checkBoxIgnorePolarity.Size = new System.Drawing.Size(91, 17);
            this.checkBoxIgnorePolarity.TabIndex = 0;
            this.checkBoxIgnorePolarity.Text = "ignore polarity";
            this.checkBoxIgnorePolarity.UseVisualStyleBackColor = true;
            this.checkBoxIgnorePolarity.CheckedChanged += new System.EventHandler(this.checkBoxIgnorePolarity_CheckedChanged);
            // 
            // panelIDMaxProperties
            // 
            this.panelIDMaxProperties.Controls.Add(this.groupBoxIDMaxProperties);
            this.panelIDMaxProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIDMaxProperties.Location = new System.Drawing.Point(0, 448);
            this.panelIDMaxProperties.Name = "panelIDMaxProperties";
            this.panelIDMaxProperties.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelIDMaxProperties.Size = new System.Drawing.Size(464, 72);
            this.panelIDMaxProperties.TabIndex = 7;
            // 
            // groupBoxIDMaxProperties
            // 
            this.groupBoxIDMaxProperties.Controls.Add(this.comboBoxPrintDeformation);
            this.groupBoxIDMaxProperties.Controls.Add(this.labelPrintDeformation);
            this.groupBoxIDMaxProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIDMaxProperties.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxIDMaxProperties.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIDMaxProperties.Name = "groupBoxIDMaxProperties";
            this.groupBoxIDMaxProperties.Size = new System.Drawing.Size(464, 69);
            this.groupBoxIDMaxProperties.TabIndex = 0;
            this.groupBoxIDMaxProperties.TabStop = false;
            this.groupBoxIDMaxProperties.Text = "idmax properties";
            // 
            // comboBoxPrintDeformation
            // 
            this.comboBoxPrintDeformation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrintDeformation.FormattingEnabled = true;
            this.comboBoxPrintDeformation.Location = new System.Drawing.Point(157, 29);
            this.comboBoxPrintDeformation.Name = "comboBoxPrintDeformation";
            this.comboBoxPrintDeformation.Size = new System.Drawing.Size(128, 21);
            this.comboBoxPrintDeformation.TabIndex = 1;
            this.comboBoxPrintDeformation.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrintDeformation_SelectedIndexChanged);
            // 
            // labelPrintDeformation
            // 
            this.labelPrintDeformation.AutoSize = true;
            this.labelPrintDeformation.Location = new System.Drawing.Point(21, 32);
            this.labelPrintDeformation.Name = "labelPrintDeformation";
            this.labelPrintDeformation.Size = new System.Drawing.Size(85, 13);
            this.labelPrintDeformation.TabIndex = 0;
            this.labelPrintDeformation.Text = "print deformation";
            // 
            // panelIDQuickUsageType
            // 
            this.panelIDQuickUsageType.AutoSize = true;
            this.panelIDQuickUsageType.Controls.Add(this.groupBoxIDQuickUsageType);
            this.panelIDQuickUsageType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIDQuickUsageType.Location = new System.Drawing.Point(0, 352);
            this.panelIDQuickUsageType.Name = "panelIDQuickUsageType";
            this.panelIDQuickUsageType.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelIDQuickUsageType.Size = new System.Drawing.Size(464, 96);
            this.panelIDQuickUsageType.TabIndex = 6;
            // 
            // groupBoxIDQuickUsageType
            // 
            this.groupBoxIDQuickUsageType.AutoSize = true;
            this.groupBoxIDQuickUsageType.Controls.Add(this.radioButtonUsageTypeExtended);
            this.groupBoxIDQuickUsageType.Controls.Add(this.radioButtonYieldPreferred);
            this.groupBoxIDQuickUsageType.Controls.Add(this.radioButtonSpeedPreferred);
            this.groupBoxIDQuickUsageType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIDQuickUsageType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxIDQuickUsageType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIDQuickUsageType.Name = "groupBoxIDQuickUsageType";
            this.groupBoxIDQuickUsageType.Size = new System.Drawing.Size(464, 93);
            this.groupBoxIDQuickUsageType.TabIndex = 0;
            this.groupBoxIDQuickUsageType.TabStop = false;
            this.groupBoxIDQuickUsageType.Text = "IDQuick Usage Type";
            // 
            // radioButtonUsageTypeExtended
            // 
            this.radioButtonUsageTypeExtended.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonUsageTypeExtended, "This is just a dummy text");
            this.radioButtonUsageTypeExtended.Location = new System.Drawing.Point(24, 64);
            this.radioButtonUsageTypeExtended.Name = "radioButtonUsageTypeExtended";
            this.helpProvider1.SetShowHelp(this.radioButtonUsageTypeExtended, true);
            this.radioButtonUsageTypeExtended.Size = new System.Drawing.Size(434, 24);
            this.radioButtonUsageTypeExtended.TabIndex = 2;
            this.radioButtonUsageTypeExtended.Text = "extended";
            this.radioButtonUsageTypeExtended.CheckedChanged += new System.EventHandler(this.radioButtonUsageTypeExtended_CheckedChanged);
            // 
            // radioButtonYieldPreferred
            // 
            this.radioButtonYieldPreferred.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonYieldPreferred, "This is just a dummy text");
            this.radioButtonYieldPreferred.Location = new System.Drawing.Point(24, 40);
            this.radioButtonYieldPreferred.Name = "radioButtonYieldPreferred";
            this.helpProvider1.SetShowHelp(this.radioButtonYieldPreferred, true);
            this.radioButtonYieldPreferred.Size = new System.Drawing.Size(434, 24);
            this.radioButtonYieldPreferred.TabIndex = 1;
            this.radioButtonYieldPreferred.Text = "Yield Preferred";
            this.radioButtonYieldPreferred.CheckedChanged += new System.EventHandler(this.radioButtonYieldPreferred_CheckedChanged);
            // 
            // radioButtonSpeedPreferred
            // 
            this.radioButtonSpeedPreferred.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonSpeedPreferred, "This is just a dummy text");
            this.radioButtonSpeedPreferred.Location = new System.Drawing.Point(24, 16);
            this.radioButtonSpeedPreferred.Name = "radioButtonSpeedPreferred";
            this.helpProvider1.SetShowHelp(this.radioButtonSpeedPreferred, true);
            this.radioButtonSpeedPreferred.Size = new System.Drawing.Size(434, 24);
            this.radioButtonSpeedPreferred.TabIndex = 0;
            this.radioButtonSpeedPreferred.Text = "Speed Preferred";
            this.radioButtonSpeedPreferred.CheckedChanged += new System.EventHandler(this.radioButtonSpeedPreferred_CheckedChanged);
            // 
            // panelExtremePrintGrowth
            // 
            this.panelExtremePrintGrowth.Controls.Add(this.checkBoxExtremePrintGrowth);
            this.panelExtremePrintGrowth.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExtremePrintGrowth.Location = new System.Drawing.Point(0, 320);
            this.panelExtremePrintGrowth.Name = "panelExtremePrintGrowth";
            this.panelExtremePrintGrowth.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelExtremePrintGrowth.Size = new System.Drawing.Size(464, 32);
            this.panelExtremePrintGrowth.TabIndex = 0;
            // 
            // checkBoxExtremePrintGrowth
            // 
            this.checkBoxExtremePrintGrowth.AutoSize = true;
            this.checkBoxExtremePrintGrowth.Location = new System.Drawing.Point(24, 8);
            this.checkBoxExtremePrintGrowth.Name = "checkBoxExtremePrintGrowth";
            this.checkBoxExtremePrintGrowth.Size = new System.Drawing.Size(122, 17);
            this.checkBoxExtremePrintGrowth.TabIndex = 0;
            this.checkBoxExtremePrintGrowth.Text = "Extreme print growth";
            this.checkBoxExtremePrintGrowth.UseVisualStyleBackColor = true;
            this.checkBoxExtremePrintGrowth.CheckedChanged += new System.EventHandler(this.checkBoxExtremePrintGrowth_CheckedChanged);
            // 
            // panelSecurityType
            // 
            this.panelSecurityType.Controls.Add(this.groupBoxSecurityType);
            this.panelSecurityType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSecurityType.Location = new System.Drawing.Point(0, 248);
            this.panelSecurityType.Name = "panelSecurityType";
            this.panelSecurityType.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelSecurityType.Size = new System.Drawing.Size(464, 72);
            this.panelSecurityType.TabIndex = 3;
            // 
            // groupBoxSecurityType
            // 
            this.groupBoxSecurityType.Controls.Add(this.checkBoxCustom1);
            this.groupBoxSecurityType.Controls.Add(this.checkBoxNone);
            this.groupBoxSecurityType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSecurityType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxSecurityType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSecurityType.Name = "groupBoxSecurityType";
            this.groupBoxSecurityType.Size = new System.Drawing.Size(464, 69);
            this.groupBoxSecurityType.TabIndex = 0;
            this.groupBoxSecurityType.TabStop = false;
            this.groupBoxSecurityType.Text = "security type";
            // 
            // checkBoxCustom1
            // 
            this.checkBoxCustom1.AutoSize = true;
            this.checkBoxCustom1.Location = new System.Drawing.Point(24, 42);
            this.checkBoxCustom1.Name = "checkBoxCustom1";
            this.checkBoxCustom1.Size = new System.Drawing.Size(67, 17);
            this.checkBoxCustom1.TabIndex = 1;
            this.checkBoxCustom1.Text = "Custom1";
            this.checkBoxCustom1.UseVisualStyleBackColor = true;
            this.checkBoxCustom1.CheckedChanged += new System.EventHandler(this.checkBoxCustom1_CheckedChanged);
            // 
            // checkBoxNone
            // 
            this.checkBoxNone.AutoSize = true;
            this.checkBoxNone.Location = new System.Drawing.Point(24, 19);
            this.checkBoxNone.Name = "checkBoxNone";
            this.checkBoxNone.Size = new System.Drawing.Size(52, 17);
            this.checkBoxNone.TabIndex = 0;
            this.checkBoxNone.Text = "None";
            this.checkBoxNone.UseVisualStyleBackColor = true;
            this.checkBoxNone.CheckedChanged += new System.EventHandler(this.checkBoxNone_CheckedChanged);
            // 
            // panelIDMaxUsageType
            // 
            this.panelIDMaxUsageType.Controls.Add(this.groupBoxIDMaxUsageType);
            this.panelIDMaxUsageType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIDMaxUsageType.Location = new System.Drawing.Point(0, 176);
            this.panelIDMaxUsageType.Name = "panelIDMaxUsageType";
            this.panelIDMaxUsageType.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelIDMaxUsageType.Size = new System.Drawing.Size(464, 72);
            this.panelIDMaxUsageType.TabIndex = 1;
            // 
            // groupBoxIDMaxUsageType
            // 
            this.groupBoxIDMaxUsageType.Controls.Add(this.radioButtonHighSpeedInkjetMode);
            this.groupBoxIDMaxUsageType.Controls.Add(this.radioButtonDefault);
            this.groupBoxIDMaxUsageType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIDMaxUsageType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxIDMaxUsageType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxIDMaxUsageType.Name = "groupBoxIDMaxUsageType";
            this.groupBoxIDMaxUsageType.Size = new System.Drawing.Size(464, 69);
            this.groupBoxIDMaxUsageType.TabIndex = 0;
            this.groupBoxIDMaxUsageType.TabStop = false;
            this.groupBoxIDMaxUsageType.Text = "IDMax Usage Type";
            // 
            // radioButtonHighSpeedInkjetMode
            // 
            this.radioButtonHighSpeedInkjetMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonHighSpeedInkjetMode, "This is just a dummy text");
            this.radioButtonHighSpeedInkjetMode.Location = new System.Drawing.Point(24, 40);
            this.radioButtonHighSpeedInkjetMode.Name = "radioButtonHighSpeedInkjetMode";
            this.helpProvider1.SetShowHelp(this.radioButtonHighSpeedInkjetMode, true);
            this.radioButtonHighSpeedInkjetMode.Size = new System.Drawing.Size(434, 24);
            this.radioButtonHighSpeedInkjetMode.TabIndex = 1;
            this.radioButtonHighSpeedInkjetMode.Text = "High Speed";
            this.radioButtonHighSpeedInkjetMode.CheckedChanged += new System.EventHandler(this.radioButtonHighSpeedInkjetMode_CheckedChanged);
            // 
            // radioButtonDefault
            // 
            this.radioButtonDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonDefault, "This is just a dummy text");
            this.radioButtonDefault.Location = new System.Drawing.Point(24, 16);
            this.radioButtonDefault.Name = "radioButtonDefault";
            this.helpProvider1.SetShowHelp(this.radioButtonDefault, true);
            this.radioButtonDefault.Size = new System.Drawing.Size(434, 24);
            this.radioButtonDefault.TabIndex = 0;
            this.radioButtonDefault.Text = "Default";
            this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefault_CheckedChanged);
            // 
            // panelDecodeStrategy
            // 
            this.panelDecodeStrategy.Controls.Add(this.groupBoxDecodeStrategy);
            this.panelDecodeStrategy.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDecodeStrategy.Location = new System.Drawing.Point(0, 104);
            this.panelDecodeStrategy.Name = "panelDecodeStrategy";
            this.panelDecodeStrategy.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelDecodeStrategy.Size = new System.Drawing.Size(464, 72);
            this.panelDecodeStrategy.TabIndex = 0;
            // 
            // groupBoxDecodeStrategy
            // 
            this.groupBoxDecodeStrategy.Controls.Add(this.radioButtonExtended);
            this.groupBoxDecodeStrategy.Controls.Add(this.radioButtonStandard);
            this.groupBoxDecodeStrategy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDecodeStrategy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDecodeStrategy.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDecodeStrategy.Name = "groupBoxDecodeStrategy";
            this.groupBoxDecodeStrategy.Size = new System.Drawing.Size(464, 69);
            this.groupBoxDecodeStrategy.TabIndex = 0;
            this.groupBoxDecodeStrategy.TabStop = false;
            this.groupBoxDecodeStrategy.Text = "Decode Strategy";
            // 
            // radioButtonExtended
            // 
            this.radioButtonExtended.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonExtended, "This is just a dummy text");
            this.radioButtonExtended.Location = new System.Drawing.Point(24, 40);
            this.radioButtonExtended.Name = "radioButtonExtended";
            this.helpProvider1.SetShowHelp(this.radioButtonExtended, true);
            this.radioButtonExtended.Size = new System.Drawing.Size(434, 24);
            this.radioButtonExtended.TabIndex = 1;
            this.radioButtonExtended.Text = "Extended";
            this.radioButtonExtended.CheckedChanged += new System.EventHandler(this.radioButtonExtended_CheckedChanged);
            // 
            // radioButtonStandard
            // 
            this.radioButtonStandard.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.radioButtonStandard, "This is just a dummy text");
            this.radioButtonStandard.Location = new System.Drawing.Point(24, 16);
            this.radioButtonStandard.Name = "radioButtonStandard";
            this.helpProvider1.SetShowHelp(this.radioButtonStandard, true);
            this.radioButtonStandard.Size = new System.Drawing.Size(434, 24);
            this.radioButtonStandard.TabIndex = 0;
            this.radioButtonStandard.Text = "Standard";
            this.radioButtonStandard.CheckedChanged += new System.EventHandler(this.radioButtonStandard_CheckedChanged);
            // 
            // panelSymbolDifficulty
            // 
            this.panelSymbolDifficulty.Controls.Add(this.groupBoxSymbolDifficulty);
            this.panelSymbolDifficulty.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSymbolDifficulty.Location = new System.Drawing.Point(0, 0);
            this.panelSymbolDifficulty.Name = "panelSymbolDifficulty";
            this.panelSymbolDifficulty.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelSymbolDifficulty.Size = new System.Drawing.Size(464, 104);
            this.panelSymbolDifficulty.TabIndex = 9;
            // 
            // groupBoxSymbolDifficulty
            // 
            this.groupBoxSymbolDifficulty.Controls.Add(this.labelSymbolDifficultyMedium);
            this.groupBoxSymbolDifficulty.Controls.Add(this.labelSymbolDifficultyEasy);
            this.groupBoxSymbolDifficulty.Controls.Add(this.labelSymbolDifficultyHard);
            this.groupBoxSymbolDifficulty.Controls.Add(this.trackBarSymbolDifficulty);
            this.groupBoxSymbolDifficulty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSymbolDifficulty.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSymbolDifficulty.Name = "groupBoxSymbolDifficulty";
            this.groupBoxSymbolDifficulty.Size = new System.Drawing.Size(464, 101);
            this.groupBoxSymbolDifficulty.TabIndex = 0;
            this.groupBoxSymbolDifficulty.TabStop = false;
            this.groupBoxSymbolDifficulty.Text = "symbol difficulty";
            // 
            // labelSymbolDifficultyMedium
            // 
            this.labelSymbolDifficultyMedium.Location = new System.Drawing.Point(156, 72);
            this.labelSymbolDifficultyMedium.Name = "labelSymbolDifficultyMedium";
            this.labelSymbolDifficultyMedium.Size = new System.Drawing.Size(100, 14);
            this.labelSymbolDifficultyMedium.TabIndex = 3;
            this.labelSymbolDifficultyMedium.Text = "medium";
            this.labelSymbolDifficultyMedium.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSymbolDifficultyEasy
            // 
            this.labelSymbolDifficultyEasy.Location = new System.Drawing.Point(35, 72);
            this.labelSymbolDifficultyEasy.Name = "labelSymbolDifficultyEasy";
            this.labelSymbolDifficultyEasy.Size = new System.Drawing.Size(100, 14);
            this.labelSymbolDifficultyEasy.TabIndex = 1;
            this.labelSymbolDifficultyEasy.Text = "easy";
            this.labelSymbolDifficultyEasy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSymbolDifficultyHard
            // 
            this.labelSymbolDifficultyHard.Location = new System.Drawing.Point(277, 72);
            this.labelSymbolDifficultyHard.Name = "labelSymbolDifficultyHard";
            this.labelSymbolDifficultyHard.Size = new System.Drawing.Size(100, 14);
            this.labelSymbolDifficultyHard.TabIndex = 2;
            this.labelSymbolDifficultyHard.Text = "hard";
            this.labelSymbolDifficultyHard.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // trackBarSymbolDifficulty
            // 
            this.trackBarSymbolDifficulty.Location = new System.Drawing.Point(72, 27);
            this.trackBarSymbolDifficulty.Maximum = 2;
            this.trackBarSymbolDifficulty.Name = "trackBarSymbolDifficulty";
            this.trackBarSymbolDifficulty.Size = new System.Drawing.Size(269, 45);
            this.trackBarSymbolDifficulty.TabIndex = 0;
            this.trackBarSymbolDifficulty.ValueChanged += new System.EventHandler(this.trackBarSymbolDifficulty_ValueChanged);
            // 
            // DataMatrixDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "DataMatrixDialog";
            this.Size = new System.Drawing.Size(464, 702);
            this.VisibleChanged += new System.EventHandler(this.DataMatrixDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.panelProcessControlMetrics.ResumeLayout(false);
            this.groupBoxProcessControlMetrics.ResumeLayout(false);
            this.panelTrainedCodeProperties.ResumeLayout(false);
            this.groupBoxTrainedCodeProperties.ResumeLayout(false);
            this.groupBoxTrainedCodeProperties.PerformLayout();
            this.panelIDMaxProperties.ResumeLayout(false);
            this.groupBoxIDMaxProperties.ResumeLayout(false);
            this.groupBoxIDMaxProperties.PerformLayout();
            this.panelIDQuickUsageType.ResumeLayout(false);
            this.panelIDQuickUsageType.PerformLayout();
            this.groupBoxIDQuickUsageType.ResumeLayout(false);
            this.panelExtremePrintGrowth.ResumeLayout(false);
            this.panelExtremePrintGrowth.PerformLayout();
            this.panelSecurityType.ResumeLayout(false);
            this.groupBoxSecurityType.ResumeLayout(false);
            this.groupBoxSecurityType.PerformLayout();
            this.panelIDMaxUsageType.ResumeLayout(false);
            this.groupBoxIDMaxUsageType.ResumeLayout(false);
            this.panelDecodeStrategy.ResumeLayout(false);
            this.groupBoxDecodeStrategy.ResumeLayout(false);
            this.panelSymbolDifficulty.ResumeLayout(false);
            this.groupBoxSymbolDifficulty.ResumeLayout(false);
            this.groupBoxSymbolDifficulty.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSymbolDifficulty)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Builds the controls first; Manager must be set afterwards before any parameter is shown.
		/// </summary>
		public DataMatrixDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The same resource string feeds both the title and the control Text.
            TitleText = this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DataMatrixProperties");
            // Name uses a different resource key from the visible title, and SetLanguage never
            // resets it, so Name keeps this value across language changes.
            this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DataMatrixPropertiesEnglish");
		}

		/// <summary>
		/// Update the language used for this dialog.
		/// </summary>
		public override void SetLanguage()
		{
			// Re-reads every visible caption from resources so a language switch needs no rebuild
			// of the pane.
			TitleText = this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DataMatrixProperties");
			groupBoxDecodeStrategy.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbDecodeStrategy");
			radioButtonStandard.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbStandard");
			radioButtonExtended.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbExtended");

			groupBoxIDMaxUsageType.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbIDMaxUsageType");
			radioButtonDefault.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblDefault");
			radioButtonHighSpeedInkjetMode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblHighSpeedInkjetMode");

			groupBoxIDQuickUsageType.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbIDQuickUsageType");
			radioButtonSpeedPreferred.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("IDQuick1");
			radioButtonYieldPreferred.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("IDQuick2");
			radioButtonUsageTypeExtended.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("Extended");

			groupBoxSecurityType.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbSecurityType");
			checkBoxNone.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbSecurityTypeNone");
			checkBoxCustom1.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbSecurityTypeCustom1");

			checkBoxExtremePrintGrowth.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbExtremePrintGrowth");

			groupBoxIDMaxProperties.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbIDMaxProperties");
			labelPrintDeformation.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblPrintDeformation");

			groupBoxTrainedCodeProperties.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbTrainedCodeProperties");
			checkBoxIgnorePolarity.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbIgnorePolarity");
			checkBoxFlexibleGridSize.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbFlexibleGridSize");

            groupBoxProcessControlMetrics.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbProcessControlMetrics");
            radioButtonNone.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbNone");
            // The AIM-DPM button takes its caption from the key rbCCVEnabled, not from a key
            // matching its name.
            radioButtonAIMDPM.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbCCVEnabled");
            radioButtonISOIEC15415.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbIso15415");

            groupBoxSymbolDifficulty.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbSymbolDifficulty");
            labelSymbolDifficultyEasy.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lbSymbolDifficultyEasy");
            labelSymbolDifficultyMedium.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lbSymbolDifficultyMedium");
            labelSymbolDifficultyHard.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lbSymbolDifficultyHard");

			// The combo is filled only after Init has found the parameter; re-filling it here lets
			// its entries be rebuilt after the caption refresh above.
			if (printDeformationParameter != null)
			{
				PaneUtils.InitEnumerationCombo(comboBoxPrintDeformation, printDeformationParameter);
			}

			// Repeats the enumeration setup that Init performs on this parameter before reading
			// Items2Val.
			if (processControlMetricsParameter != null)
			{
				PaneUtils.InitEnumeration(processControlMetricsParameter);
			}

        }

        #region properties
		/// <summary>
		/// The dock style the dialog was designed for.
		/// </summary>
		[Category("Layout"), Browsable(true), Description("This is the dockstyle that the dialog was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				// Tells the host not to dock this pane; the pane sizes itself through InitPanels.
				return DockStyle.None;
			}
		}
		#endregion

		#region methods

		/// <summary>
		/// Sums the heights of the visible child panels of panelBack and makes panelBack and the
		/// whole dialog exactly that tall. With only the symbol difficulty (104) and decode
		/// strategy (72) panels shown, height is 176; with panelBack.Top at 32 the dialog becomes
		/// 208 high.
		/// </summary>
		void InitPanels()
		{
			// Control.Visible reads false while any parent is hidden, so measuring a hidden dialog
			// would count no panels and collapse it to zero. The VisibleChanged handler reruns
			// this once the dialog is shown.
			if (this.Visible == true)
			{
				int height = 0;
				foreach (Control c in panelBack.Controls)
				{
					if (c.Visible == true)
						height += c.Height;
				}
				panelBack.Height = height;
				// The dialog height includes whatever sits above panelBack, so the area above it
				// is kept.
				this.Height = this.panelBack.Top + this.panelBack.Height;
			}
		}

		/// <summary>
		/// True only when the parameter exists and the connected device reports the IDQuick usage
		/// type as selectable. The parameter check comes first, so mManager is not touched when the
		/// parameter is null.
		/// </summary>
		bool IdQuickUsageTypeMayBeVisible()
		{
			if (idQuickUsageTypeParameter != null && mManager.DeviceDetails.IsIdQuickUsageTypeSelectable == true)
				return true;
			return false;
		}

        /// <summary>
        /// Same gate as IdQuickUsageTypeMayBeVisible, using the device's symbol difficulty flag;
        /// Init and the dependent-parameter handler both use it to keep the panel hidden on devices
        /// that cannot select it.
        /// </summary>
        bool SymbolDifficultyMayBeVisible()
        {
            if (decodeSymbolDifficultyParameter != null && mManager.DeviceDetails.IsSymbolDifficultySelectable == true)
                return true;
            return false;
        }


        /// <summary>
        /// Build the dialog's controls list, subscribe to available controls
        /// </summary>
        public void Init()
		{
			// Stays false when the key-exists parameter is missing, which hides the security panel
			// and keeps both security options out of the table view.
			bool securityKeyExists = false;

			// Clearing both lists first means a repeated Init does not duplicate parameters or
			// nodes. Handlers are not removed here, so the Manager setter runs UnInit before each
			// Init.
			mContentParameters.Clear();
			ClearTableViewNodes();

			// Opening header node; the table-view nodes below are added in the same order as the
			// panels are processed.
			AddTableViewNode(new TableViewHeaderNode(this, 1));

            // An explicit cast: a null lookup stays null, while an object of another parameter
            // type would throw InvalidCastException.
            decodeSymbolDifficultyParameter = (IntegerParameter)mManager.CurrentParameter(decodeSymbolDifficultyPathId);
            if (decodeSymbolDifficultyParameter != null && this.SymbolDifficultyMayBeVisible())
            {
                // Keys are the track bar positions 0, 1 and 2. Each key picks the label that names
                // that position in the table view.
                Dictionary<int, Control> rangeMapping = new Dictionary<int, Control>();
                rangeMapping.Add(0, labelSymbolDifficultyEasy);
                rangeMapping.Add(1, labelSymbolDifficultyMedium);
                rangeMapping.Add(2, labelSymbolDifficultyHard);
                mContentParameters.Add(decodeSymbolDifficultyParameter);
                AddTableViewNode(new TableViewSymbolDifficultyNode(groupBoxSymbolDifficulty, decodeSymbolDifficultyParameter, rangeMapping));

                // Setting the track bar fires its ValueChanged handler, which writes the value
                // back into the parameter. TrackBar throws if the value falls outside 0..2.
                trackBarSymbolDifficulty.Value = decodeSymbolDifficultyParameter.Value;
                // Subscribed after the control is synced, so the sync above does not call back
                // into this dialog's own parameter handler. The same order is used for every
                // parameter below.
                decodeSymbolDifficultyParameter.ValueChanged += new ParameterValueChangedHandler(decodeSymbolDifficultyParameter_ValueChanged);
                panelSymbolDifficulty.Visible = true;
            }
            else
            {
                panelSymbolDifficulty.Visible = false;
            }

			// Each enumeration block below follows the same pattern: register, show the panel,
			// show only the options the enumeration offers, check the one matching the current
			// description, then subscribe.
			decodeStrategyParameter = (EnumerationParameter)mManager.CurrentParameter(decodeStrategyPathId);
			if (decodeStrategyParameter != null)
			{
				mContentParameters.Add(decodeStrategyParameter);
				AddTableViewNode(new TableViewEnumerationNode(groupBoxDecodeStrategy, decodeStrategyParameter));

				panelDecodeStrategy.Visible = true;
				// A button stays hidden when its item is missing from Items2Val, so the user can
				// only pick values the enumeration accepts.
				radioButtonStandard.Visible = (decodeStrategyParameter.Items2Val.Contains("Standard") == true) ? true : false;
				radioButtonExtended.Visible = (decodeStrategyParameter.Items2Val.Contains("Extended") == true) ? true : false;

				// Checking a radio button unchecks its siblings in the same group box, and its
				// CheckedChanged handler writes the item value back to the parameter. If the
				// description matches neither item, neither button is touched.
				if (decodeStrategyParameter.ValueDescription.Equals("Standard"))
				{
					radioButtonStandard.Checked = true;
				}
				else if (decodeStrategyParameter.ValueDescription.Equals("Extended"))
				{
					radioButtonExtended.Checked = true;
				}

				decodeStrategyParameter.ValueChanged += new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			}
			else
			{
				panelDecodeStrategy.Visible = false;
			}

			idMaxUsageTypeParameter = (EnumerationParameter)mManager.CurrentParameter(idMaxUsageTypePathId);
			if (idMaxUsageTypeParameter != null)
			{
				mContentParameters.Add(idMaxUsageTypeParameter);
				AddTableViewNode(new TableViewEnumerationNode(groupBoxIDMaxUsageType, idMaxUsageTypeParameter));

				panelIDMaxUsageType.Visible = true;
				radioButtonDefault.Visible = (idMaxUsageTypeParameter.Items2Val.Contains("Default") == true) ? true : false;
				radioButtonHighSpeedInkjetMode.Visible = (idMaxUsageTypeParameter.Items2Val.Contains("High speed inkjet mode") == true) ? true : false;

				if (idMaxUsageTypeParameter.ValueDescription.Equals("Default"))
				{
					radioButtonDefault.Checked = true;
				}
				else if (idMaxUsageTypeParameter.ValueDescription.Equals("High speed inkjet mode"))
				{
					radioButtonHighSpeedInkjetMode.Checked = true;
				}

				idMaxUsageTypeParameter.ValueChanged += new ParameterValueChangedHandler(idMaxUsageTypeParameter_ValueChanged);
			}
			else
			{
				panelIDMaxUsageType.Visible = false;
			}
			
			// Counts the security options registered in the table view so the group header is
			// emitted exactly once, before the first option, and the closing header only if at
			// least one was added.
			int securityOptionsCounter = 0;
			securityKeyExistsParamater = (BooleanParameter)mManager.CurrentParameter(securityKeyExistsPathId);
			if (securityKeyExistsParamater != null)
			{
				securityKeyExists = securityKeyExistsParamater.Value;
				// Visibility and enabled state both follow the key's current value, and its
				// ValueChanged handler keeps them in step afterwards.
				panelSecurityType.Enabled = panelSecurityType.Visible = securityKeyExists;
				securityKeyExistsParamater.ValueChanged += new ParameterValueChangedHandler(securityKeyExistsParamater_ValueChanged);
			}
			else
			{
				panelSecurityType.Enabled = panelSecurityType.Visible = false;
			}

			securityTypeNoneParameter = (BooleanParameter)mManager.CurrentParameter(securityTypeNonePathId);
			if (securityTypeNoneParameter != null)
			{
				if (securityKeyExists)
				{
					mContentParameters.Add(securityTypeNoneParameter);
					// Pre-increment makes the first registered option read 1. With both None and
					// Custom1 present, the nodes come out as header, None, Custom1, and then the
					// closing header at the end.
					if (++securityOptionsCounter == 1)
						AddTableViewNode(new TableViewHeaderNode(groupBoxSecurityType, 2, false));

					AddTableViewNode(new TableViewBooleanNode(checkBoxNone, securityTypeNoneParameter));
				}
				// The check box is shown only when a key exists, but its checked state is synced
				// and the subscription is made either way.
				checkBoxNone.Visible = securityKeyExists;				
				// Assigning Checked raises checkBoxNone_CheckedChanged when the value changes,
				// which writes the same value back into the parameter.
				checkBoxNone.Checked = securityTypeNoneParameter.Value;
				securityTypeNoneParameter.ValueChanged += new ParameterValueChangedHandler(securityTypeNoneParameter_ValueChanged);
			}
			else
			{
				checkBoxNone.Visible = false;
			}

			securityTypeCustom1Parameter = (BooleanParameter)mManager.CurrentParameter(securityTypeCustom1PathId);
			if (securityTypeCustom1Parameter != null)
			{
				if (securityKeyExists)
				{
					mContentParameters.Add(securityTypeCustom1Parameter);
					if (++securityOptionsCounter == 1)
						AddTableViewNode(new TableViewHeaderNode(groupBoxSecurityType, 2, false));

					AddTableViewNode(new TableViewBooleanNode(checkBoxCustom1, securityTypeCustom1Parameter));
				}
				checkBoxCustom1.Visible = securityKeyExists;
				checkBoxCustom1.Checked = securityTypeCustom1Parameter.Value;
				securityTypeCustom1Parameter.ValueChanged += new ParameterValueChangedHandler(securityTypeCustom1Parameter_ValueChanged);
			}
			else
			{
				checkBoxCustom1.Visible = false;
			}

			// Closes the security group opened by the first registered option.
			if (securityOptionsCounter > 0)
				AddTableViewNode(new TableViewHeaderNode(2));

			extremePrintGrowthParameter = (BooleanParameter)mManager.CurrentParameter(extremePrintGrowthPathId);
			if (extremePrintGrowthParameter != null)
			{
				mContentParameters.Add(extremePrintGrowthParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxExtremePrintGrowth, extremePrintGrowthParameter));

				panelExtremePrintGrowth.Visible = true;
				checkBoxExtremePrintGrowth.Checked = extremePrintGrowthParameter.Value;
				extremePrintGrowthParameter.ValueChanged += new ParameterValueChangedHandler(extremePrintGrowthParameter_ValueChanged);
			}
			else
			{
				panelExtremePrintGrowth.Visible = false;
			}

			// Unlike the other blocks, the visibility test also checks a device capability, so an
			// existing parameter can still stay hidden and unregistered.
			idQuickUsageTypeParameter = (EnumerationParameter)mManager.CurrentParameter(idQuickUsageTypePathId);
			if (this.IdQuickUsageTypeMayBeVisible() == false)
			{
				panelIDQuickUsageType.Visible = false;
			}
			else
			{
				mContentParameters.Add(idQuickUsageTypeParameter);
				AddTableViewNode(new TableViewEnumerationNode(groupBoxIDQuickUsageType, idQuickUsageTypeParameter));

				panelIDQuickUsageType.Visible = true;
				// The item keys IDQuick1 and IDQuick2 drive the speed-preferred and
				// yield-preferred buttons respectively.
				radioButtonSpeedPreferred.Visible = (idQuickUsageTypeParameter.Items2Val.Contains("IDQuick1") == true) ? true : false;
				radioButtonYieldPreferred.Visible = (idQuickUsageTypeParameter.Items2Val.Contains("IDQuick2") == true) ? true : false;
				radioButtonUsageTypeExtended.Visible = (idQuickUsageTypeParameter.Items2Val.Contains("Extended") == true) ? true : false;

				if (idQuickUsageTypeParameter.ValueDescription.Equals("IDQuick1"))
				{
					radioButtonSpeedPreferred.Checked = true;
				}
				else if (idQuickUsageTypeParameter.ValueDescription.Equals("IDQuick2"))
				{
					radioButtonYieldPreferred.Checked = true;
				}
				else if (idQuickUsageTypeParameter.ValueDescription.Equals("Extended"))
				{
					radioButtonUsageTypeExtended.Checked = true;
				}

				idQuickUsageTypeParameter.ValueChanged += new ParameterValueChangedHandler(idQuickUsageTypeParameter_ValueChanged);
			}

			printDeformationParameter = (EnumerationParameter)mManager.CurrentParameter(printDeformationPathId);
			if (printDeformationParameter != null)
			{
				mContentParameters.Add(printDeformationParameter);
				// The node is attached to the label rather than to the group box, because the
				// group box holds only this one setting.
				AddTableViewNode(new TableViewEnumerationNode(labelPrintDeformation, printDeformationParameter));

				panelIDMaxProperties.Visible = true;
				// The combo's items must match the keys of ItemLocalizedToVal and
				// Val2ItemLocalized, because both change handlers translate through those maps.
				PaneUtils.InitEnumerationCombo(comboBoxPrintDeformation, printDeformationParameter);
				printDeformationParameter.ValueChanged += new ParameterValueChangedHandler(printDeformationParameter_ValueChanged);
			}
			else
			{
				panelIDMaxProperties.Visible = false;
			}

			ignorePolarityParameter = (BooleanParameter)mManager.CurrentParameter(ignorePolarityPathId);
			if (ignorePolarityParameter != null)
			{
				mContentParameters.Add(ignorePolarityParameter);
				// The trained-properties group header is emitted with the polarity option, and its
				// closing header with the flexible grid size option below.
				AddTableViewNode(new TableViewHeaderNode(groupBoxTrainedCodeProperties, 2, false));
				AddTableViewNode(new TableViewBooleanNode(checkBoxIgnorePolarity, ignorePolarityParameter));

				checkBoxIgnorePolarity.Visible = true;
				checkBoxIgnorePolarity.Checked = ignorePolarityParameter.Value;
				ignorePolarityParameter.ValueChanged += new ParameterValueChangedHandler(ignorePolarityParameter_ValueChanged);
			}
			else
			{
				checkBoxIgnorePolarity.Visible = false;
			}

			flexibleGridSizeParameter = (BooleanParameter)mManager.CurrentParameter(flexibleGridSizePathId);
			if (flexibleGridSizeParameter != null)
			{
				mContentParameters.Add(flexibleGridSizeParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxFlexibleGridSize, flexibleGridSizeParameter));
				AddTableViewNode(new TableViewHeaderNode(2));

				checkBoxFlexibleGridSize.Visible = true;
				checkBoxFlexibleGridSize.Checked = flexibleGridSizeParameter.Value;
				flexibleGridSizeParameter.ValueChanged += new ParameterValueChangedHandler(flexibleGridSizeParameter_ValueChanged);
			}
			else
			{
				checkBoxFlexibleGridSize.Visible = false;
			}

            processControlMetricsParameter = (EnumerationParameter)mManager.CurrentParameter(processControlMetricsPathId);
            if (processControlMetricsParameter != null)
            {
                mContentParameters.Add(processControlMetricsParameter);
                AddTableViewNode(new TableViewEnumerationNode(groupBoxProcessControlMetrics, processControlMetricsParameter));

                // Runs before Items2Val and ValueDescription are read below.
                PaneUtils.InitEnumeration(processControlMetricsParameter);

                panelProcessControlMetrics.Visible = true;
                radioButtonNone.Visible = (processControlMetricsParameter.Items2Val.Contains("None") == true) ? true : false;
                radioButtonAIMDPM.Visible = (processControlMetricsParameter.Items2Val.Contains("AIM-DPM") == true) ? true : false;
                radioButtonISOIEC15415.Visible = (processControlMetricsParameter.Items2Val.Contains("ISO/IEC 15415") == true) ? true : false;

                // An unrecognised description falls to default and leaves all three buttons as
                // they were.
                switch (processControlMetricsParameter.ValueDescription)
                {
                    case "None":
                        radioButtonNone.Checked = true;
                        break;

                    case "AIM-DPM":
                        radioButtonAIMDPM.Checked = true;
                        break;

                    case "ISO/IEC 15415":
                        radioButtonISOIEC15415.Checked = true;
                        break;

                    default:
                        break;
                }

                processControlMetricsParameter.ValueChanged += new ParameterValueChangedHandler(processControlMetricsParameter_ValueChanged);
            }
            else
            {
                panelProcessControlMetrics.Visible = false;
            }

			// The surrounding group panel is shown if either of its two check boxes has a
			// parameter.
			panelTrainedCodeProperties.Visible = (ignorePolarityParameter != null || flexibleGridSizeParameter != null);
			// Resizes only after every panel's visibility has been decided above.
			InitPanels();
			// Called last, once every parameter field has been assigned, so the
			// dependent-parameter handling it sets up works on final fields.
			SubscribeDependentParams();
		}

		/// <summary>
		/// Clear the dialog's controls list, unsubscribe from controls
		/// </summary>
		public void UnInit()
		{
			if (decodeStrategyParameter != null)
			{
				// A fresh delegate instance still removes the earlier subscription, because
				// delegates compare equal by target and method.
				decodeStrategyParameter.ValueChanged -= new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			}

			if (idMaxUsageTypeParameter != null)
			{
				idMaxUsageTypeParameter.ValueChanged -= new ParameterValueChangedHandler(idMaxUsageTypeParameter_ValueChanged);
			}

			if (idQuickUsageTypeParameter != null)
			{
				idQuickUsageTypeParameter.ValueChanged -= new ParameterValueChangedHandler(idQuickUsageTypeParameter_ValueChanged);
			}

			if (securityKeyExistsParamater != null)
			{
				securityKeyExistsParamater.ValueChanged -= new ParameterValueChangedHandler(securityKeyExistsParamater_ValueChanged);
			}
			
			if (securityTypeNoneParameter != null)
			{
				securityTypeNoneParameter.ValueChanged -= new ParameterValueChangedHandler(securityTypeNoneParameter_ValueChanged);
			}

			if (securityTypeCustom1Parameter != null)
			{
				securityTypeCustom1Parameter.ValueChanged -= new ParameterValueChangedHandler(securityTypeCustom1Parameter_ValueChanged);
			}

			if (extremePrintGrowthParameter != null)
			{
				extremePrintGrowthParameter.ValueChanged -= new ParameterValueChangedHandler(extremePrintGrowthParameter_ValueChanged);
			}

			if (printDeformationParameter != null)
			{
				printDeformationParameter.ValueChanged -= new ParameterValueChangedHandler(printDeformationParameter_ValueChanged);
			}

			if (ignorePolarityParameter != null)
			{
				ignorePolarityParameter.ValueChanged -= new ParameterValueChangedHandler(ignorePolarityParameter_ValueChanged);
			}

            if (decodeSymbolDifficultyParameter != null)
            {
                decodeSymbolDifficultyParameter.ValueChanged -= new ParameterValueChangedHandler(decodeSymbolDifficultyParameter_ValueChanged);
            }

			if (flexibleGridSizeParameter != null)
			{
				flexibleGridSizeParameter.ValueChanged -= new ParameterValueChangedHandler(flexibleGridSizeParameter_ValueChanged);
			}

            if (processControlMetricsParameter != null)
            {
                processControlMetricsParameter.ValueChanged -= new ParameterValueChangedHandler(processControlMetricsParameter_ValueChanged);
            }

			// Detaches the dependent-parameter subscriptions and clears the nodes.
			// mContentParameters is left as is until the next Init clears it.
			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}
        #endregion

        #region manager
		/// <summary>
		/// Gets or sets the manager used by this dialog
		/// </summary>
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			get { return mManager; }
			set
			{
				// Assigning a manager always runs UnInit on any current one, even the same
				// instance, before Init. Init runs only when the new manager has a SetupContainer.
				if (value != null)
				{
					if (mManager != null)
						UnInit();
					mManager = value;
					if (mManager.SetupContainer != null)
						this.Init();
				}
				else if (mManager != null)
				{
					// Clearing the manager detaches every handler first, so no event fires against
					// a null mManager.
					UnInit();
					mManager = null;
				}
			}
		}
        #endregion

        #region Support for dependent parameters
        /// <summary>
        /// Re-evaluates every present parameter's Show and State expressions through the manager
        /// whenever a parameter it depends on changes. It then maps them onto the Visible and
        /// Enabled state of the matching panel or check box.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Returns at once when no manager is set, because the evaluation below needs it.
            if (mManager == null)
                return;

            if (decodeStrategyParameter != null)
            {
                panelDecodeStrategy.Visible = mManager.EvaluateExpression(decodeStrategyParameter.Show, decodeStrategyParameter);
                panelDecodeStrategy.Enabled = mManager.EvaluateExpression(decodeStrategyParameter.State, decodeStrategyParameter);
            }

            if (idMaxUsageTypeParameter != null)
            {
                panelIDMaxUsageType.Visible = mManager.EvaluateExpression(idMaxUsageTypeParameter.Show, idMaxUsageTypeParameter);
                panelIDMaxUsageType.Enabled = mManager.EvaluateExpression(idMaxUsageTypeParameter.State, idMaxUsageTypeParameter);
            }

            // The device capability gate is applied again, so a true Show expression cannot reveal
            // an option the device cannot select.
            if (idQuickUsageTypeParameter != null && this.IdQuickUsageTypeMayBeVisible() == true)
            {
                panelIDQuickUsageType.Visible = mManager.EvaluateExpression(idQuickUsageTypeParameter.Show, idQuickUsageTypeParameter);
                panelIDQuickUsageType.Enabled = mManager.EvaluateExpression(idQuickUsageTypeParameter.State, idQuickUsageTypeParameter);
            }

            if (securityKeyExistsParamater != null)
            {
                // The security panel follows the key's value directly instead of an expression.
                panelSecurityType.Enabled = panelSecurityType.Visible = securityKeyExistsParamater.Value;
            }

            if (securityTypeNoneParameter != null)
            {
                checkBoxNone.Visible = mManager.EvaluateExpression(securityTypeNoneParameter.Show, securityTypeNoneParameter);
                checkBoxNone.Enabled = mManager.EvaluateExpression(securityTypeNoneParameter.State, securityTypeNoneParameter);
            }

            if (securityTypeCustom1Parameter != null)
            {
                checkBoxCustom1.Visible = mManager.EvaluateExpression(securityTypeCustom1Parameter.Show, securityTypeCustom1Parameter);
                checkBoxCustom1.Enabled = mManager.EvaluateExpression(securityTypeCustom1Parameter.State, securityTypeCustom1Parameter);
            }

            if (extremePrintGrowthParameter != null)
            {
                panelExtremePrintGrowth.Visible = mManager.EvaluateExpression(extremePrintGrowthParameter.Show, extremePrintGrowthParameter);
                panelExtremePrintGrowth.Enabled = mManager.EvaluateExpression(extremePrintGrowthParameter.State, extremePrintGrowthParameter);
            }

            if (printDeformationParameter != null)
            {
                panelIDMaxProperties.Visible = mManager.EvaluateExpression(printDeformationParameter.Show, printDeformationParameter);
                panelIDMaxProperties.Enabled = mManager.EvaluateExpression(printDeformationParameter.State, printDeformationParameter);
            }

            if (ignorePolarityParameter != null)
            {
                checkBoxIgnorePolarity.Visible = mManager.EvaluateExpression(ignorePolarityParameter.Show, ignorePolarityParameter);
                checkBoxIgnorePolarity.Enabled = mManager.EvaluateExpression(ignorePolarityParameter.State, ignorePolarityParameter);
            }

            if (flexibleGridSizeParameter != null)
            {
                checkBoxFlexibleGridSize.Visible = mManager.EvaluateExpression(flexibleGridSizeParameter.Show, flexibleGridSizeParameter);
                checkBoxFlexibleGridSize.Enabled = mManager.EvaluateExpression(flexibleGridSizeParameter.State, flexibleGridSizeParameter);
            }

            if (decodeSymbolDifficultyParameter != null && this.SymbolDifficultyMayBeVisible() == true)
            {
                panelSymbolDifficulty.Visible = mManager.EvaluateExpression(decodeSymbolDifficultyParameter.Show, decodeSymbolDifficultyParameter);
                panelSymbolDifficulty.Enabled = mManager.EvaluateExpression(decodeSymbolDifficultyParameter.State, decodeSymbolDifficultyParameter);
            }

            // Updated only when both child parameters exist: the panel is shown or enabled if
            // either child's expression is true.
            if (ignorePolarityParameter != null && flexibleGridSizeParameter != null)
            {
                panelTrainedCodeProperties.Visible = (mManager.EvaluateExpression(ignorePolarityParameter.Show, ignorePolarityParameter)
                    || mManager.EvaluateExpression(flexibleGridSizeParameter.Show, flexibleGridSizeParameter));
                panelTrainedCodeProperties.Enabled = (mManager.EvaluateExpression(ignorePolarityParameter.State, ignorePolarityParameter)
                    || mManager.EvaluateExpression(flexibleGridSizeParameter.State, flexibleGridSizeParameter));
            }

            if (processControlMetricsParameter != null)
            {
                panelProcessControlMetrics.Visible = mManager.EvaluateExpression(processControlMetricsParameter.Show, processControlMetricsParameter);
                panelProcessControlMetrics.Enabled = mManager.EvaluateExpression(processControlMetricsParameter.State, processControlMetricsParameter);
            }

            // Visibility may have changed above, so the dialog height is recomputed.
            InitPanels();
        }
        #endregion

        #region Parameters events
		private void decodeStrategyParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Maps the parameter's description back to its button; checking one unchecks the other
			// in the same group box.
			switch (decodeStrategyParameter.ValueDescription)
			{
				case "Standard":
					radioButtonStandard.Checked = true;
					break;

				case "Extended":
					radioButtonExtended.Checked = true;
					break;

				default:
					// An unknown description is only logged here and the buttons keep their state.
					Debug.print(this, 5, "Unexpected value in decodeStrategyParameter");
					break;
			}
		}

		private void idMaxUsageTypeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			switch (idMaxUsageTypeParameter.ValueDescription)
			{
				case "Default":
					radioButtonDefault.Checked = true;
					break;

				case "High speed inkjet mode":
					radioButtonHighSpeedInkjetMode.Checked = true;
					break;

				default:
					Debug.print(this, 5, "Unexpected value in idMaxUsageTypeParameter");
					// Unlike the decode strategy handler, an unknown value clears both buttons so
					// no stale choice stays shown.
					radioButtonDefault.Checked = radioButtonHighSpeedInkjetMode.Checked = false;
					break;
			}
		}

		private void idQuickUsageTypeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			switch (idQuickUsageTypeParameter.ValueDescription)
			{
				case "IDQuick1":
					radioButtonSpeedPreferred.Checked = true;
					break;

				case "IDQuick2":
					radioButtonYieldPreferred.Checked = true;
					break;

				case "Extended":
					radioButtonUsageTypeExtended.Checked = true;
					break;

				default:
					Debug.print(this, 5, "Unexpected value in idQuickUsageTypeParameter");
					// Clears all three buttons so an unknown value shows no selection.
					radioButtonSpeedPreferred.Checked = radioButtonYieldPreferred.Checked = radioButtonUsageTypeExtended.Checked = false;
					break;
			}
		}

		private void securityKeyExistsParamater_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Showing or hiding the security panel changes the total height, so InitPanels
			// follows.
			panelSecurityType.Enabled = panelSecurityType.Visible = securityKeyExistsParamater.Value;
			InitPanels();
		}

		private void securityTypeNoneParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Setting Checked fires checkBoxNone_CheckedChanged only when the state actually
			// changes, which ends the echo between control and parameter.
			checkBoxNone.Checked = securityTypeNoneParameter.Value;
		}

		private void securityTypeCustom1Parameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			checkBoxCustom1.Checked = securityTypeCustom1Parameter.Value;
		}

		private void extremePrintGrowthParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			checkBoxExtremePrintGrowth.Checked = extremePrintGrowthParameter.Value;
		}

		private void printDeformationParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Translates the integer value into the localized combo item; SelectedItem assignment
			// then raises SelectedIndexChanged, which translates it back.
			comboBoxPrintDeformation.SelectedItem = printDeformationParameter.Val2ItemLocalized[printDeformationParameter.Value];
		}

		private void ignorePolarityParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			checkBoxIgnorePolarity.Checked = ignorePolarityParameter.Value;
		}

        private void decodeSymbolDifficultyParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // The parameter value must stay within the track bar's 0..2 range, because TrackBar
            // throws on out-of-range values.
            trackBarSymbolDifficulty.Value = decodeSymbolDifficultyParameter.Value;
        }

		private void flexibleGridSizeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			checkBoxFlexibleGridSize.Checked = flexibleGridSizeParameter.Value;
		}

        private void processControlMetricsParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Has no default case, so an unknown description leaves the three buttons unchanged.
            switch (processControlMetricsParameter.ValueDescription)
            {
                case "None":
                    radioButtonNone.Checked = true;
                    break;

                case "AIM-DPM":
                    radioButtonAIMDPM.Checked = true;
                    break;

                case "ISO/IEC 15415":
                    radioButtonISOIEC15415.Checked = true;
                    break;
            }
        }
		#endregion
  
		#region controls events
		private void radioButtonStandard_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The uncheck event fired for a sibling button fails the Checked test, so only the
				// newly selected button writes a value. A value missing from Items2Val is skipped.
				if (radioButtonStandard.Checked == true && decodeStrategyParameter.Items2Val.Contains("Standard") == true)
				{
					// Any exception from the write is logged by the catch below and not passed to
					// the caller.
					decodeStrategyParameter.Value = (int)decodeStrategyParameter.Items2Val["Standard"];
				}
			}
			catch (Exception ex) { Debug.print(this, 3, ex); }
		}

		private void radioButtonExtended_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioButtonExtended.Checked == true && decodeStrategyParameter.Items2Val.Contains("Extended") == true)
				{
					decodeStrategyParameter.Value = (int)decodeStrategyParameter.Items2Val["Extended"];
				}
			}
			catch (Exception ex) { Debug.print(this, 3, ex); }
		}

		private void radioButtonDefault_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Same pattern as the decode strategy buttons, and it also logs failures through
				// the catch.
				if (radioButtonDefault.Checked == true && idMaxUsageTypeParameter.Items2Val.Contains("Default") == true)
				{
					idMaxUsageTypeParameter.Value = (int)idMaxUsageTypeParameter.Items2Val["Default"];
				}
			}
			catch (Exception ex) { Debug.print(this, 3, ex); }
		}

		private void radioButtonHighSpeedInkjetMode_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (radioButtonHighSpeedInkjetMode.Checked == true && idMaxUsageTypeParameter.Items2Val.Contains("High speed inkjet mode") == true)
				{
					idMaxUsageTypeParameter.Value = (int)idMaxUsageTypeParameter.Items2Val["High speed inkjet mode"];
				}
			}
			catch (Exception ex) { Debug.print(this, 3, ex); }
		
		}
		
		private void radioButtonSpeedPreferred_CheckedChanged(object sender, System.EventArgs e)
		{
			// These IDQuick handlers have no try block, so an exception from the parameter write
			// reaches the caller.
			if (radioButtonSpeedPreferred.Checked == true && idQuickUsageTypeParameter.Items2Val.Contains("IDQuick1") == true)
			{
				idQuickUsageTypeParameter.Value = (int)idQuickUsageTypeParameter.Items2Val["IDQuick1"];
			}
		}

		private void radioButtonYieldPreferred_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonYieldPreferred.Checked == true && idQuickUsageTypeParameter.Items2Val.Contains("IDQuick2") == true)
			{
				idQuickUsageTypeParameter.Value = (int)idQuickUsageTypeParameter.Items2Val["IDQuick2"];
			}		
		}

		private void radioButtonUsageTypeExtended_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonUsageTypeExtended.Checked == true && idQuickUsageTypeParameter.Items2Val.Contains("Extended") == true)
			{
				idQuickUsageTypeParameter.Value = (int)idQuickUsageTypeParameter.Items2Val["Extended"];
			}		
		}
		private void checkBoxNone_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writes the box state straight into the parameter; the parameter's own handler syncs
			// the box back.
			securityTypeNoneParameter.Value = checkBoxNone.Checked;
		}

		private void checkBoxCustom1_CheckedChanged(object sender, System.EventArgs e)
		{
			securityTypeCustom1Parameter.Value = checkBoxCustom1.Checked;
		}

		private void checkBoxExtremePrintGrowth_CheckedChanged(object sender, System.EventArgs e)
		{
			extremePrintGrowthParameter.Value = checkBoxExtremePrintGrowth.Checked;
		}

		private void comboBoxPrintDeformation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is looked up in ItemLocalizedToVal, so the combo must hold exactly that
			// map's keys.
			printDeformationParameter.Value = (int)printDeformationParameter.ItemLocalizedToVal[comboBoxPrintDeformation.SelectedItem];
		}

		private void checkBoxIgnorePolarity_CheckedChanged(object sender, System.EventArgs e)
		{
			ignorePolarityParameter.Value = checkBoxIgnorePolarity.Checked;
		}

		private void checkBoxFlexibleGridSize_CheckedChanged(object sender, System.EventArgs e)
		{
			flexibleGridSizeParameter.Value = checkBoxFlexibleGridSize.Checked;
		}

        private void radioButtonNone_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the enumeration value only for the button that became checked and only if the
            // enumeration offers None.
            if (radioButtonNone.Checked == true && processControlMetricsParameter.Items2Val.Contains("None") == true)
            {
                processControlMetricsParameter.Value = (int)processControlMetricsParameter.Items2Val["None"];
            }
        }

        private void radioButtonAIMDPM_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonAIMDPM.Checked == true && processControlMetricsParameter.Items2Val.Contains("AIM-DPM") == true)
            {
                processControlMetricsParameter.Value = (int)processControlMetricsParameter.Items2Val["AIM-DPM"];
            }
        }

        private void radioButtonISOIEC15415_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonISOIEC15415.Checked == true && processControlMetricsParameter.Items2Val.Contains("ISO/IEC 15415") == true)
            {
                processControlMetricsParameter.Value = (int)processControlMetricsParameter.Items2Val["ISO/IEC 15415"];
            }
        }

        private void trackBarSymbolDifficulty_ValueChanged(object sender, System.EventArgs e)
        {
            // Track bar positions 0, 1 and 2 are written unchanged as the parameter's integer
            // value.
            decodeSymbolDifficultyParameter.Value = trackBarSymbolDifficulty.Value;
        }

		private void DataMatrixDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			// Runs InitPanels again on each visibility change; the measurement is skipped while
			// the dialog is hidden and done once it is visible.
			InitPanels();
		}
		#endregion

	}
}
