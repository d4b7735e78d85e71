/*
 * Shows and edits the QR decoder settings of the device held by a ManagerBase, mapping each path
 * constant below to one parameter field and one group of controls. Assigning Manager runs UnInit
 * for the old manager and Init for the new one. Init looks up each parameter and hides its control
 * when none exists. Otherwise it registers the parameter, adds a table view node, seeds the
 * control from the value and subscribes to ValueChanged. Edits then flow both ways: control events
 * write the parameter, and parameter ValueChanged handlers write back to the control.
 * paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State expressions into
 * Visible and Enabled, then InitPanels resizes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Common;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Resources;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UI;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// QR Code Properties Dialog.
	/// </summary>
	public class QRDialog : PaneDialogBase
	{
		/// <summary>
		/// Paths passed to mManager.CurrentParameter in Init; a null result for any path hides the
		/// matching control or panel.
		/// </summary>
		private const string decodeStrategyPathId = "/QR/Decoder/Decoding strategy";
		private const string model1PathId = "/QR/Decoder/Model-1 enabled";
		private const string model2PathId = "/QR/Decoder/Model-2 enabled";
		private const string microQRPathId = "/QR/Decoder/Micro QR enabled";
		private const string ignorePolarityPathId = "/QR/Decoder/Ignore trained polarity";
		private const string flexibleGridSizePathId = "/QR/Decoder/Trained flexible grid size";
		private const string processControlMetricsPathId = "/QR/Decoder/Code quality";
		private const string decodeSymbolDifficultyPathId = "/QR/Decoder/Symbol Difficulty";
		private const string maximumGridSizePathId = "/QR/Decoder/Maximum grid size";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Holds the six section panels, each docked Top; InitPanels sizes this panel and the
		/// dialog from their heights.
		/// </summary>
		private Panel panelBack;
		private Panel panelDecodeStrategy;
		private GroupBox groupBoxDecodeStrategy;
		private RadioButton radioButtonStandard;
		private RadioButton radioButtonExtended;
		private HelpProvider helpProvider1;
		private CheckBox checkBoxModel1;
		private CheckBox checkBoxMicroQR;
		private CheckBox checkBoxModel2;
		private Panel panelTrainedCodeProperties;
		private GroupBox groupBoxTrainedCodeProperties;
		private CheckBox checkBoxFlexibleGridSize;
		private CheckBox checkBoxIgnorePolarity;
		private Panel panelProcessControlMetrics;
		private GroupBox groupBoxProcessControlMetrics;
		private RadioButton radioButtonQrMetrics;
		private RadioButton radioButtonNone;
		private Panel panelEnabledCodes;
		private Panel panelSymbolDifficulty;
		private GroupBox groupBoxSymbolDifficulty;
		private TrackBar trackBarSymbolDifficulty;
		private Label labelSymbolDifficultyHard;
		private Label labelSymbolDifficultyEasy;
		private Label labelSymbolDifficultyMedium;
		private GroupBox groupBoxEnabledCodes;
		private Panel panelMaximumGridSize;
		private TextBox textBoxMaximumGridSize;
		private Label labelMaxGridSizeMax;
		private Label labelMaxGridSizeMin;
		private Label labelMaximumGridSize;
		private TrackBar trackBarMaximumGridSize;

		/// <summary>
		/// Set only through the Manager property and null until then; Init,
		/// SymbolDifficultyMayBeVisible and paramToSubscribe_ValueChanged all read from it.
		/// </summary>
		private ManagerBase mManager;

		/// <summary>
		/// Each parameter field stays null when the manager has no parameter at its path; UnInit
		/// and paramToSubscribe_ValueChanged check for null before use.
		/// </summary>
		EnumerationParameter decodeStrategyParameter = null;
		BooleanParameter model1Parameter = null;
		BooleanParameter model2Parameter = null;
		BooleanParameter microQRParameter = null;
		BooleanParameter ignorePolarityParameter = null;
		BooleanParameter flexibleGridSizeParameter = null;
		EnumerationParameter processControlMetricsParameter = null;
		IntegerParameter decodeSymbolDifficultyParameter = null;
		IntegerParameter maximumGridSizeParameter = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelMaximumGridSize = new System.Windows.Forms.Panel();
			this.textBoxMaximumGridSize = new System.Windows.Forms.TextBox();
			this.labelMaxGridSizeMax = new System.Windows.Forms.Label();
			this.labelMaxGridSizeMin = new System.Windows.Forms.Label();
			this.labelMaximumGridSize = new System.Windows.Forms.Label();
			this.trackBarMaximumGridSize = new System.Windows.Forms.TrackBar();
			this.panelEnabledCodes = new System.Windows.Forms.Panel();
			this.groupBoxEnabledCodes = new System.Windows.Forms.GroupBox();
			this.checkBoxModel1 = new System.Windows.Forms.CheckBox();
			this.checkBoxMicroQR = new System.Windows.Forms.CheckBox();
			this.checkBoxModel2 = new System.Windows.Forms.CheckBox();
			this.panelSymbolDifficulty = new System.Windows.Forms.Panel();
			this.groupBoxSymbolDifficulty = new System.Windows.Forms.GroupBox();
			this.labelSymbolDifficultyMedium = new System.Windows.Forms.Label();
			this.labelSymbolDifficultyEasy = new System.Windows.Forms.Label();
			this.labelSymbolDifficultyHard = new System.Windows.Forms.Label();
			this.trackBarSymbolDifficulty = new System.Windows.Forms.TrackBar();
			this.panelProcessControlMetrics = new System.Windows.Forms.Panel();
			this.groupBoxProcessControlMetrics = new System.Windows.Forms.GroupBox();
			this.radioButtonQrMetrics = new System.Windows.Forms.RadioButton();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.panelTrainedCodeProperties = new System.Windows.Forms.Panel();
			this.groupBoxTrainedCodeProperties = new System.Windows.Forms.GroupBox();
			this.checkBoxFlexibleGridSize = new System.Windows.Forms.CheckBox();
			this.checkBoxIgnorePolarity = new System.Windows.Forms.CheckBox();
			this.panelDecodeStrategy = new System.Windows.Forms.Panel();
			this.groupBoxDecodeStrategy = new System.Windows.Forms.GroupBox();
			this.radioButtonExtended = new System.Windows.Forms.RadioButton();
			this.radioButtonStandard = new System.Windows.Forms.RadioButton();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelMaximumGridSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMaximumGridSize)).BeginInit();
			this.panelEnabledCodes.SuspendLayout();
			this.groupBoxEnabledCodes.SuspendLayout();
			this.panelSymbolDifficulty.SuspendLayout();
			this.groupBoxSymbolDifficulty.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSymbolDifficulty)).BeginInit();
			this.panelProcessControlMetrics.SuspendLayout();
			this.groupBoxProcessControlMetrics.SuspendLayout();
			this.panelTrainedCodeProperties.SuspendLayout();
			this.groupBoxTrainedCodeProperties.SuspendLayout();
			this.panelDecodeStrategy.SuspendLayout();
			this.groupBoxDecodeStrategy.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelMaximumGridSize);
			this.panelBack.Controls.Add(this.panelEnabledCodes);
			this.panelBack.Controls.Add(this.panelSymbolDifficulty);
			this.panelBack.Controls.Add(this.panelProcessControlMetrics);
			this.panelBack.Controls.Add(this.panelTrainedCodeProperties);
			this.panelBack.Controls.Add(this.panelDecodeStrategy);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 463);
			this.panelBack.TabIndex = 0;
			// 
			// panelMaximumGridSize
			// 
			this.panelMaximumGridSize.Controls.Add(this.textBoxMaximumGridSize);
			this.panelMaximumGridSize.Controls.Add(this.labelMaxGridSizeMax);
			this.panelMaximumGridSize.Controls.Add(this.labelMaxGridSizeMin);
			this.panelMaximumGridSize.Controls.Add(this.labelMaximumGridSize);
			this.panelMaximumGridSize.Controls.Add(this.trackBarMaximumGridSize);
			this.panelMaximumGridSize.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMaximumGridSize.Location = new System.Drawing.Point(0, 414);
			this.panelMaximumGridSize.Margin = new System.Windows.Forms.Padding(3, 3, 3, 30);
			this.panelMaximumGridSize.Name = "panelMaximumGridSize";
			this.panelMaximumGridSize.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.panelMaximumGridSize.Size = new System.Drawing.Size(464, 49);
			this.panelMaximumGridSize.TabIndex = 5;
			// 
			// textBoxMaximumGridSize
			// 
			this.textBoxMaximumGridSize.Location = new System.Drawing.Point(409, 3);
			this.textBoxMaximumGridSize.Name = "textBoxMaximumGridSize";
			this.textBoxMaximumGridSize.Size = new System.Drawing.Size(30, 20);
			this.textBoxMaximumGridSize.TabIndex = 4;
			this.textBoxMaximumGridSize.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxMaximumGridSize_KeyUp);
			this.textBoxMaximumGridSize.Leave += new System.EventHandler(this.textBoxMaximumGridSize_Leave);
			// 
			// labelMaxGridSizeMax
			// 
			this.labelMaxGridSizeMax.AutoSize = true;
			this.labelMaxGridSizeMax.Location = new System.Drawing.Point(377, 33);
			this.labelMaxGridSizeMax.Name = "labelMaxGridSizeMax";
			this.labelMaxGridSizeMax.Size = new System.Drawing.Size(26, 13);
			this.labelMaxGridSizeMax.TabIndex = 3;
			this.labelMaxGridSizeMax.Text = "max";
			this.labelMaxGridSizeMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelMaxGridSizeMin
			// 
			this.labelMaxGridSizeMin.AutoSize = true;
			this.labelMaxGridSizeMin.Location = new System.Drawing.Point(156, 33);
			this.labelMaxGridSizeMin.Name = "labelMaxGridSizeMin";
			this.labelMaxGridSizeMin.Size = new System.Drawing.Size(23, 13);
			this.labelMaxGridSizeMin.TabIndex = 2;
			this.labelMaxGridSizeMin.Text = "min";
			this.labelMaxGridSizeMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMaximumGridSize
			// 
			this.labelMaximumGridSize.AutoSize = true;
			this.labelMaximumGridSize.Location = new System.Drawing.Point(9, 10);
			this.labelMaximumGridSize.Name = "labelMaximumGridSize";
			this.labelMaximumGridSize.Size = new System.Drawing.Size(91, 13);
			this.labelMaximumGridSize.TabIndex = 1;
			this.labelMaximumGridSize.Text = "maximum grid size";
			// 
			// trackBarMaximumGridSize
			// 
			this.trackBarMaximumGridSize.Location = new System.Drawing.Point(153, 3);
			this.trackBarMaximumGridSize.Maximum = 2;
			this.trackBarMaximumGridSize.Name = "trackBarMaximumGridSize";
			this.trackBarMaximumGridSize.Size = new System.Drawing.Size(250, 45);
			this.trackBarMaximumGridSize.TabIndex = 0;
			this.trackBarMaximumGridSize.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarMaximumGridSize.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMaximumGridSize_KeyUp);
			this.trackBarMaximumGridSize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMaximumGridSize_MouseUp);
			// 
			// panelEnabledCodes
			// 
			this.panelEnabledCodes.Controls.Add(this.groupBoxEnabledCodes);
			this.panelEnabledCodes.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEnabledCodes.Location = new System.Drawing.Point(0, 320);
			this.panelEnabledCodes.Name = "panelEnabledCodes";
			this.panelEnabledCodes.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.panelEnabledCodes.Size = new System.Drawing.Size(464, 94);
			this.panelEnabledCodes.TabIndex = 0;
			// 
			// groupBoxEnabledCodes
			// 
			this.groupBoxEnabledCodes.Controls.Add(this.checkBoxModel1);
			this.groupBoxEnabledCodes.Controls.Add(this.checkBoxMicroQR);
			this.groupBoxEnabledCodes.Controls.Add(this.checkBoxModel2);
			this.groupBoxEnabledCodes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxEnabledCodes.Location = new System.Drawing.Point(0, 0);
			this.groupBoxEnabledCodes.Name = "groupBoxEnabledCodes";
			this.groupBoxEnabledCodes.Size = new System.Drawing.Size(464, 91);
			this.groupBoxEnabledCodes.TabIndex = 3;
			this.groupBoxEnabledCodes.TabStop = false;
			this.groupBoxEnabledCodes.Text = "enabled codes";
			// 
			// checkBoxModel1
			// 
			this.checkBoxModel1.AutoSize = true;
			this.checkBoxModel1.Location = new System.Drawing.Point(24, 21);
			this.checkBoxModel1.Name = "checkBoxModel1";
			this.checkBoxModel1.Size = new System.Drawing.Size(41, 17);
			this.checkBoxModel1.TabIndex = 0;
			this.checkBoxModel1.Text = "M1";
			this.checkBoxModel1.CheckedChanged += new System.EventHandler(this.checkBoxModel1_CheckedChanged);
			// 
			// checkBoxMicroQR
			// 
			this.checkBoxMicroQR.AutoSize = true;
			this.checkBoxMicroQR.Location = new System.Drawing.Point(24, 67);
			this.checkBoxMicroQR.Name = "checkBoxMicroQR";
			this.checkBoxMicroQR.Size = new System.Drawing.Size(68, 17);
			this.checkBoxMicroQR.TabIndex = 2;
			this.checkBoxMicroQR.Text = "MicroQR";
			this.checkBoxMicroQR.CheckedChanged += new System.EventHandler(this.checkBoxMicroQR_CheckedChanged);
			// 
			// checkBoxModel2
			// 
			this.checkBoxModel2.AutoSize = true;
			this.checkBoxModel2.Location = new System.Drawing.Point(24, 44);
			this.checkBoxModel2.Name = "checkBoxModel2";
			this.checkBoxModel2.Size = new System.Drawing.Size(41, 17);
			this.checkBoxModel2.TabIndex = 1;
			this.checkBoxModel2.Text = "M2";
			this.checkBoxModel2.CheckedChanged += new System.EventHandler(this.checkBoxModel2_CheckedChanged);
			// 
			// panelSymbolDifficulty
			// 
			this.panelSymbolDifficulty.Controls.Add(this.groupBoxSymbolDifficulty);
			this.panelSymbolDifficulty.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSymbolDifficulty.Location = new System.Drawing.Point(0, 216);
			this.panelSymbolDifficulty.Margin = new System.Windows.Forms.Padding(3, 3, 3, 30);
			this.panelSymbolDifficulty.Name = "panelSymbolDifficulty";
			this.panelSymbolDifficulty.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.panelSymbolDifficulty.Size = new System.Drawing.Size(464, 104);
			this.panelSymbolDifficulty.TabIndex = 3;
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
			this.groupBoxSymbolDifficulty.TabIndex = 4;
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
			// panelProcessControlMetrics
			// 
			this.panelProcessControlMetrics.Controls.Add(this.groupBoxProcessControlMetrics);
			this.panelProcessControlMetrics.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelProcessControlMetrics.Location = new System.Drawing.Point(0, 144);
			this.panelProcessControlMetrics.Name = "panelProcessControlMetrics";
			this.panelProcessControlMetrics.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.panelProcessControlMetrics.Size = new System.Drawing.Size(464, 72);
			this.panelProcessControlMetrics.TabIndex = 11;
			// 
			// groupBoxProcessControlMetrics
			// 
			this.groupBoxProcessControlMetrics.Controls.Add(this.radioButtonQrMetrics);
			this.groupBoxProcessControlMetrics.Controls.Add(this.radioButtonNone);
			this.groupBoxProcessControlMetrics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxProcessControlMetrics.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxProcessControlMetrics.Location = new System.Drawing.Point(0, 0);
			this.groupBoxProcessControlMetrics.Name = "groupBoxProcessControlMetrics";
			this.groupBoxProcessControlMetrics.Size = new System.Drawing.Size(464, 69);
			this.groupBoxProcessControlMetrics.TabIndex = 10;
			this.groupBoxProcessControlMetrics.TabStop = false;
			this.groupBoxProcessControlMetrics.Text = "process control metrics";
			// 
			// radioButtonQrMetrics
			// 
			this.radioButtonQrMetrics.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.radioButtonQrMetrics, "This is just a dummy text");
			this.radioButtonQrMetrics.Location = new System.Drawing.Point(24, 40);
			this.radioButtonQrMetrics.Name = "radioButtonQrMetrics";
			this.helpProvider1.SetShowHelp(this.radioButtonQrMetrics, true);
			this.radioButtonQrMetrics.Size = new System.Drawing.Size(434, 24);
			this.radioButtonQrMetrics.TabIndex = 2;
			this.radioButtonQrMetrics.Text = "qr metrics";
			this.radioButtonQrMetrics.CheckedChanged += new System.EventHandler(this.radioButtonQrMetrics_CheckedChanged);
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
			this.panelTrainedCodeProperties.Location = new System.Drawing.Point(0, 72);
			this.panelTrainedCodeProperties.Name = "panelTrainedCodeProperties";
			this.panelTrainedCodeProperties.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.panelTrainedCodeProperties.Size = new System.Drawing.Size(464, 72);
			this.panelTrainedCodeProperties.TabIndex = 9;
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
			// panelDecodeStrategy
			// 
			this.panelDecodeStrategy.Controls.Add(this.groupBoxDecodeStrategy);
			this.panelDecodeStrategy.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDecodeStrategy.Location = new System.Drawing.Point(0, 0);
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
			// QRDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "QRDialog";
			this.Size = new System.Drawing.Size(464, 495);
			this.VisibleChanged += new System.EventHandler(this.QRDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelMaximumGridSize.ResumeLayout(false);
			this.panelMaximumGridSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMaximumGridSize)).EndInit();
			this.panelEnabledCodes.ResumeLayout(false);
			this.groupBoxEnabledCodes.ResumeLayout(false);
			this.groupBoxEnabledCodes.PerformLayout();
			this.panelSymbolDifficulty.ResumeLayout(false);
			this.groupBoxSymbolDifficulty.ResumeLayout(false);
			this.groupBoxSymbolDifficulty.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSymbolDifficulty)).EndInit();
			this.panelProcessControlMetrics.ResumeLayout(false);
			this.groupBoxProcessControlMetrics.ResumeLayout(false);
			this.panelTrainedCodeProperties.ResumeLayout(false);
			this.groupBoxTrainedCodeProperties.ResumeLayout(false);
			this.groupBoxTrainedCodeProperties.PerformLayout();
			this.panelDecodeStrategy.ResumeLayout(false);
			this.groupBoxDecodeStrategy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Constructor
		/// </summary>
		public QRDialog()
		{
			// Must run first because every control used below is created there. It also assigns
			// Name "QRDialog", which the next lines then replace.
			InitializeComponent();
			TitleText = this.Text = UIResources.GetString("QrCodeProperties");
			// Name takes the English resource string while TitleText and Text take the localized
			// one; SetLanguage later updates only the localized text, so Name stays fixed.
			this.Name = UIResources.GetString("QrCodePropertiesEnglish");
		}

		/// <summary>
		/// Re-reads every localized caption. The min and max grid size labels are left alone
		/// because Init fills them with the parameter's numeric limits, not resource text.
		/// </summary>
		public override void SetLanguage()
		{
			TitleText = this.Text = UIResources.GetString("QrCodeProperties");
			groupBoxDecodeStrategy.Text = UIResources.GetString("gbDecodeStrategy");
			radioButtonStandard.Text = UIResources.GetString("rbStandard");
			radioButtonExtended.Text = UIResources.GetString("rbExtended");
			groupBoxEnabledCodes.Text = UIResources.GetString("gbEnabledCodes");
			checkBoxModel1.Text = UIResources.GetString("cbModel1");
			checkBoxModel2.Text = UIResources.GetString("cbModel2");
			checkBoxMicroQR.Text = UIResources.GetString("cbMicroQRCode");
			groupBoxTrainedCodeProperties.Text = UIResources.GetString("gbTrainedCodeProperties");
			checkBoxIgnorePolarity.Text = UIResources.GetString("cbIgnorePolarity");
			checkBoxFlexibleGridSize.Text = UIResources.GetString("cbFlexibleGridSize");
			groupBoxProcessControlMetrics.Text = UIResources.GetString("gbProcessControlMetrics");
			radioButtonNone.Text = UIResources.GetString("rbNone");
			radioButtonQrMetrics.Text = UIResources.GetString("rbQrMetrics");
			groupBoxSymbolDifficulty.Text = UIResources.GetString("gbSymbolDifficulty");
			labelSymbolDifficultyEasy.Text = UIResources.GetString("lbSymbolDifficultyEasy");
			labelSymbolDifficultyMedium.Text = UIResources.GetString("lbSymbolDifficultyMedium");
			labelSymbolDifficultyHard.Text = UIResources.GetString("lbSymbolDifficultyHard");
			labelMaximumGridSize.Text = UIResources.GetString("lableMaximumGridSize");
		}

		/// <summary>
		/// Reports DockStyle.None, so the dialog keeps the height InitPanels computes instead of
		/// being stretched by docking.
		/// </summary>
		[
		Description("This is the dockstyle that the dialog was designed to have"),
		Category("Layout"),
		Browsable(true)
		]
		public override DockStyle RecommendedDockStyle
		{
			get { return DockStyle.None; }
		}


		/// <summary>
		/// True only when the parameter exists and the device reports symbol difficulty as
		/// selectable. Requires mManager to be set, since DeviceDetails is read from it.
		/// </summary>
		private bool SymbolDifficultyMayBeVisible()
		{
			return ((null != decodeSymbolDifficultyParameter) && (mManager.DeviceDetails.IsSymbolDifficultySelectable));
		}


		/// <summary>
		/// Sums the Height of every child of panelBack, hidden ones included, and sizes the dialog
		/// to fit. With the designer heights 72, 72, 72, 104, 94 and 49 the sum is 463; if
		/// panelBack.Top is 32, as in the designer, the dialog height becomes 495.
		/// </summary>
		private void InitPanels()
		{
			int pnlHeightTotal = 0;
			foreach (Control pnl in this.panelBack.Controls)
				pnlHeightTotal += pnl.Height;
			this.panelBack.Height = pnlHeightTotal;
			this.Height = panelBack.Top + panelBack.Height;
		}

		/// <summary>
		/// Requires mManager to be set. Clearing mContentParameters and the table view nodes first
		/// keeps a repeated Init from duplicating entries. The order of AddTableViewNode calls
		/// below sets the row order of the table view, starting with this header node.
		/// </summary>
		public void Init()
		{
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			/* Load Decode Strategy */
			decodeStrategyParameter = (EnumerationParameter)mManager.CurrentParameter(decodeStrategyPathId);
			// No decode strategy on this device, so the whole section is hidden rather than one
			// control.
			if (decodeStrategyParameter == null)
			{
				panelDecodeStrategy.Visible = false;
			}
			else
			{
				mContentParameters.Add(decodeStrategyParameter);
				AddTableViewNode(new TableViewEnumerationNode(groupBoxDecodeStrategy, decodeStrategyParameter));
				panelDecodeStrategy.Visible = true;

				// Each radio button shows only if its label is one of the enumeration's items.
				radioButtonStandard.Visible = decodeStrategyParameter.Items2Val.Contains("Standard");
				radioButtonExtended.Visible = decodeStrategyParameter.Items2Val.Contains("Extended");

				// Checking a radio button raises its CheckedChanged, which writes the same value
				// back to the parameter. Subscribing to ValueChanged only afterwards keeps that
				// write from calling back into this dialog. If the description matches neither
				// label, no button is checked.
				if (decodeStrategyParameter.ValueDescription.Equals("Standard"))
				{
					radioButtonStandard.Checked = true;
				}
				else if (decodeStrategyParameter.ValueDescription.Equals("Extended"))
				{
					radioButtonExtended.Checked = true;
				}

				decodeStrategyParameter.ValueChanged += 
					new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			}

			/* Load Ignore Trained Polarity */
			ignorePolarityParameter = (BooleanParameter)mManager.CurrentParameter(ignorePolarityPathId);
			if (ignorePolarityParameter == null)
			{
				checkBoxIgnorePolarity.Visible = false;
			}
			else
			{
				mContentParameters.Add(ignorePolarityParameter);
				// The header node for the trained code group is added only here, so it appears
				// only when ignore polarity exists.
				AddTableViewNode(new TableViewHeaderNode(this.groupBoxTrainedCodeProperties, 2, false));
				AddTableViewNode(new TableViewBooleanNode(checkBoxIgnorePolarity, ignorePolarityParameter));

				checkBoxIgnorePolarity.Visible = true;
				checkBoxIgnorePolarity.Checked = ignorePolarityParameter.Value;

				ignorePolarityParameter.ValueChanged += 
					new ParameterValueChangedHandler(ignorePolarityParameter_ValueChanged);
			}

			/* Load Flexible Grid Size */
			flexibleGridSizeParameter = (BooleanParameter)mManager.CurrentParameter(flexibleGridSizePathId);
			if (flexibleGridSizeParameter == null)
			{
				checkBoxFlexibleGridSize.Visible = false;
			}
			else
			{
				mContentParameters.Add(flexibleGridSizeParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxFlexibleGridSize, flexibleGridSizeParameter));
				// Closes the trained code group in the table view after the flexible grid size
				// row.
				AddTableViewNode(new TableViewHeaderNode(2));

				checkBoxFlexibleGridSize.Visible = true;
				checkBoxFlexibleGridSize.Checked = flexibleGridSizeParameter.Value;

				flexibleGridSizeParameter.ValueChanged += 
					new ParameterValueChangedHandler(flexibleGridSizeParameter_ValueChanged);
			}

			// The group stays visible if at least one of its two options exists; for example, with
			// only flexible grid size present, it shows with one checkbox.
			panelTrainedCodeProperties.Visible =
				(ignorePolarityParameter != null) || (flexibleGridSizeParameter != null);

			/* Process Control Metrics */
			processControlMetricsParameter = (EnumerationParameter)mManager.CurrentParameter(processControlMetricsPathId);
			if (processControlMetricsParameter == null)
			{
				panelProcessControlMetrics.Visible = false;
			}
			else
			{
				mContentParameters.Add(processControlMetricsParameter);
				AddTableViewNode(new TableViewEnumerationNode(groupBoxProcessControlMetrics, processControlMetricsParameter));
				PaneUtils.InitEnumeration(processControlMetricsParameter);
				panelProcessControlMetrics.Visible = true;

				radioButtonNone.Visible = processControlMetricsParameter.Items2Val.Contains("None");
				radioButtonQrMetrics.Visible = processControlMetricsParameter.Items2Val.Contains("QR Metrics");
				// There is no default case: an unknown description leaves both buttons as they
				// were.
				switch (processControlMetricsParameter.ValueDescription)
				{
					case "None": radioButtonNone.Checked = true; break;
					case "QR Metrics": radioButtonQrMetrics.Checked = true; break;
				}
				processControlMetricsParameter.ValueChanged += 
					new ParameterValueChangedHandler(processControlMetricsParameter_ValueChanged);
			}

			/* Symbol Difficulty */
			decodeSymbolDifficultyParameter = (IntegerParameter)mManager.CurrentParameter(decodeSymbolDifficultyPathId);
			// Hidden either when the parameter is missing or when the device does not allow the
			// difficulty to be selected.
			if ((null == decodeSymbolDifficultyParameter) || !SymbolDifficultyMayBeVisible())
			{
				panelSymbolDifficulty.Visible = false;
			}
			else
			{
				// Maps the track bar positions 0, 1 and 2 (designer Maximum 2, default Minimum 0)
				// to their captions for the table view node.
				Dictionary<int, Control> valuesAndLabels = new Dictionary<int, Control>();
				valuesAndLabels.Add(0, this.labelSymbolDifficultyEasy);
				valuesAndLabels.Add(1, this.labelSymbolDifficultyMedium);
				valuesAndLabels.Add(2, this.labelSymbolDifficultyHard);

				mContentParameters.Add(decodeSymbolDifficultyParameter);

				AddTableViewNode(
					new TableViewSymbolDifficultyNode(
						this.groupBoxSymbolDifficulty,
						decodeSymbolDifficultyParameter,
						valuesAndLabels));

				// The value must lie within the track bar's 0 to 2 range, or the TrackBar setter
				// throws. Setting it also raises trackBarSymbolDifficulty_ValueChanged, which
				// writes the same value back before the subscription below exists.
				trackBarSymbolDifficulty.Value = decodeSymbolDifficultyParameter.Value;

				decodeSymbolDifficultyParameter.ValueChanged +=
					new ParameterValueChangedHandler(decodeSymbolDifficultyParameter_ValueChanged);
				panelSymbolDifficulty.Visible = true;
			}

			/* Load Model-1 Enabled */
			model1Parameter = (BooleanParameter)mManager.CurrentParameter(model1PathId);
			// The three enabled-code checkboxes share one group box that stays visible; a missing
			// parameter hides only its own checkbox.
			if (model1Parameter == null)
			{
				checkBoxModel1.Visible = false;
			}
			else
			{
				mContentParameters.Add(model1Parameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxModel1, model1Parameter));

				checkBoxModel1.Visible = true;
				checkBoxModel1.Checked = model1Parameter.Value;

				model1Parameter.ValueChanged += 
					new ParameterValueChangedHandler(model1Parameter_ValueChanged);
			}

			/* Load Model-2 Enabled */
			model2Parameter = (BooleanParameter)mManager.CurrentParameter(model2PathId);
			if (model2Parameter == null)
			{
				checkBoxModel2.Visible = false;
			}
			else
			{
				mContentParameters.Add(model2Parameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxModel2, model2Parameter));

				checkBoxModel2.Visible = true;
				checkBoxModel2.Checked = model2Parameter.Value;

				model2Parameter.ValueChanged +=
					new ParameterValueChangedHandler(model2Parameter_ValueChanged);
			}

			/* Load MicroQR Code Enabled */
			microQRParameter = (BooleanParameter)mManager.CurrentParameter(microQRPathId);
			if (microQRParameter == null)
			{
				checkBoxMicroQR.Visible = false;
			}
			else
			{
				mContentParameters.Add(microQRParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxMicroQR, microQRParameter));

				checkBoxMicroQR.Visible = true;
				checkBoxMicroQR.Checked = microQRParameter.Value;

				microQRParameter.ValueChanged +=
					new ParameterValueChangedHandler(microQRParameter_ValueChanged);
			}

			/* Maximum Grid Size */
			maximumGridSizeParameter = (IntegerParameter)mManager.CurrentParameter(maximumGridSizePathId);
			if (maximumGridSizeParameter == null)
			{
				panelMaximumGridSize.Visible = false;
			}
			else
			{
				panelMaximumGridSize.Visible = true;
				mContentParameters.Add(maximumGridSizeParameter);
				AddTableViewNode(new TableViewIntegerNode(labelMaximumGridSize, maximumGridSizeParameter));
				// Minimum is set before Maximum and Value last, so Value is assigned only once the
				// parameter's full range is in place. TrackBar raises Maximum to match if a new
				// Minimum exceeds it, which covers a Min above the designer's Maximum of 2.
				trackBarMaximumGridSize.Minimum = maximumGridSizeParameter.Min;
				labelMaxGridSizeMin.Text = maximumGridSizeParameter.Min.ToString();
				trackBarMaximumGridSize.Maximum = maximumGridSizeParameter.Max;
				labelMaxGridSizeMax.Text = maximumGridSizeParameter.Max.ToString();
				trackBarMaximumGridSize.Value = maximumGridSizeParameter.Value;
				textBoxMaximumGridSize.Text = maximumGridSizeParameter.Value.ToString();
				trackBarMaximumGridSize.SmallChange = maximumGridSizeParameter.Step;
				// Page keys move five steps; for example, with Step 2, SmallChange is 2 and
				// LargeChange is 10.
				trackBarMaximumGridSize.LargeChange = 5 * maximumGridSizeParameter.Step;

				maximumGridSizeParameter.ValueChanged +=
					new ParameterValueChangedHandler(maximumGridSizeParameter_ValueChanged);
			}

			// Panel visibility has just changed, so the dialog height is recomputed before
			// dependent parameters are subscribed.
			InitPanels();
			SubscribeDependentParams();
		}

		/// <summary>
		/// Removing a newly constructed delegate works because delegate equality compares target
		/// and method. The null checks skip parameters the device did not have.
		/// </summary>
		public void UnInit()
		{
			if (decodeStrategyParameter != null) decodeStrategyParameter.ValueChanged -= 
				new ParameterValueChangedHandler(decodeStrategyParameter_ValueChanged);
			if (model1Parameter != null) model1Parameter.ValueChanged -=
				new ParameterValueChangedHandler(model1Parameter_ValueChanged);
			if (model2Parameter != null) model2Parameter.ValueChanged -=
				new ParameterValueChangedHandler(model2Parameter_ValueChanged);
			if (microQRParameter != null) microQRParameter.ValueChanged -=
				new ParameterValueChangedHandler(microQRParameter_ValueChanged);
			if (ignorePolarityParameter != null) ignorePolarityParameter.ValueChanged -=
				new ParameterValueChangedHandler(ignorePolarityParameter_ValueChanged);
			if (decodeSymbolDifficultyParameter != null) decodeSymbolDifficultyParameter.ValueChanged -=
				new ParameterValueChangedHandler(decodeSymbolDifficultyParameter_ValueChanged);
			if (flexibleGridSizeParameter != null) flexibleGridSizeParameter.ValueChanged -=
				new ParameterValueChangedHandler(flexibleGridSizeParameter_ValueChanged);
			if (maximumGridSizeParameter != null) maximumGridSizeParameter.ValueChanged -=
				new ParameterValueChangedHandler(maximumGridSizeParameter_ValueChanged);
			if (processControlMetricsParameter != null) processControlMetricsParameter.ValueChanged -=
				new ParameterValueChangedHandler(processControlMetricsParameter_ValueChanged);

			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}

		/// <summary>
		/// A non-null value first tears down the previous manager's subscriptions, then runs Init
		/// only when the new manager has a SetupContainer. Assigning null tears down and forgets
		/// the manager. Reassigning the same manager runs UnInit and then Init again.
		/// </summary>
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set 
			{
				if (value != null)
				{
					if (mManager != null)
					{
						UnInit();
					}
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}


		/// <summary>
		/// Returns early without a manager or while the dialog is hidden; QRDialog_VisibleChanged
		/// calls this again when the dialog appears. Parameters that are null are skipped, so their
		/// controls keep the hidden state Init gave them.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			if (null == mManager)
				return;
			if (!Visible)
				return;

			if (null != decodeStrategyParameter)
			{
				panelDecodeStrategy.Visible =
					mManager.EvaluateExpression(decodeStrategyParameter.Show, decodeStrategyParameter);
				panelDecodeStrategy.Enabled =
					mManager.EvaluateExpression(decodeStrategyParameter.State, decodeStrategyParameter);
			}
			if (null != model1Parameter)
			{
				checkBoxModel1.Visible =
					mManager.EvaluateExpression(model1Parameter.Show, model1Parameter);
				checkBoxModel1.Enabled =
					mManager.EvaluateExpression(model1Parameter.State, model1Parameter);
			}
			if (null != model2Parameter)
			{
				checkBoxModel2.Visible =
					mManager.EvaluateExpression(model2Parameter.Show, model2Parameter);
				checkBoxModel2.Enabled =
					mManager.EvaluateExpression(model2Parameter.State, model2Parameter);
			}
			if (null != microQRParameter)
			{
				checkBoxMicroQR.Visible =
					mManager.EvaluateExpression(microQRParameter.Show, microQRParameter);
				checkBoxMicroQR.Enabled =
					mManager.EvaluateExpression(microQRParameter.State, microQRParameter);
			}
			if (null != ignorePolarityParameter)
			{
				checkBoxIgnorePolarity.Visible =
					mManager.EvaluateExpression(ignorePolarityParameter.Show, ignorePolarityParameter);
				checkBoxIgnorePolarity.Enabled =
					mManager.EvaluateExpression(ignorePolarityParameter.State, ignorePolarityParameter);
			}
			if (null != flexibleGridSizeParameter)
			{
				checkBoxFlexibleGridSize.Visible =
					mManager.EvaluateExpression(flexibleGridSizeParameter.Show, flexibleGridSizeParameter);
				checkBoxFlexibleGridSize.Enabled =
					mManager.EvaluateExpression(flexibleGridSizeParameter.State, flexibleGridSizeParameter);
			}
			// The group is visible if either child's Show expression is true and enabled if either
			// child's State expression is true; each side short-circuits when its parameter is
			// missing.
			panelTrainedCodeProperties.Visible =
				((null != ignorePolarityParameter)
					&& mManager.EvaluateExpression(ignorePolarityParameter.Show, ignorePolarityParameter))
				|| ((null != flexibleGridSizeParameter)
					&& mManager.EvaluateExpression(flexibleGridSizeParameter.Show, flexibleGridSizeParameter));
			panelTrainedCodeProperties.Enabled =
				((null != ignorePolarityParameter)
					&& mManager.EvaluateExpression(ignorePolarityParameter.State, ignorePolarityParameter))
				|| ((null != flexibleGridSizeParameter)
					&& mManager.EvaluateExpression(flexibleGridSizeParameter.State, flexibleGridSizeParameter));

			// When the device does not allow selecting the difficulty, the panel keeps the hidden
			// state set in Init.
			if ((null != decodeSymbolDifficultyParameter) && SymbolDifficultyMayBeVisible())
			{
				panelSymbolDifficulty.Visible =
					mManager.EvaluateExpression(decodeSymbolDifficultyParameter.Show, decodeSymbolDifficultyParameter);
				panelSymbolDifficulty.Enabled =
					mManager.EvaluateExpression(decodeSymbolDifficultyParameter.State, decodeSymbolDifficultyParameter);
			}
			if (null != processControlMetricsParameter)
			{
				panelProcessControlMetrics.Visible =
					mManager.EvaluateExpression(processControlMetricsParameter.Show, processControlMetricsParameter);
				panelProcessControlMetrics.Enabled =
					mManager.EvaluateExpression(processControlMetricsParameter.State, processControlMetricsParameter);
			}
			// Visibility may have changed above, so the dialog height is recomputed.
			InitPanels();
		}

		/// <summary>
		/// The CheckBox raises CheckedChanged only when Checked actually changes, so a value that
		/// came from this checkbox does not echo back again.
		/// </summary>
		private void model1Parameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxModel1.Checked = model1Parameter.Value;
		}

		private void model2Parameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxModel2.Checked = model2Parameter.Value;
		}

		private void microQRParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxMicroQR.Checked = microQRParameter.Value;
		}

		private void decodeStrategyParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			// Ignored while hidden; QRDialog_VisibleChanged re-reads the strategy when the dialog
			// is shown.
			if (!Visible)
				return;
			switch (decodeStrategyParameter.ValueDescription)
			{
				case "Standard": radioButtonStandard.Checked = true; break;
				case "Extended": radioButtonExtended.Checked = true; break;
				// A description that matches neither radio button is only logged, and the
				// selection stays as it was.
				default: Debug.print(this, (int)DebugLevel.Warning, "Unexpected value in decodeStrategyParameter");
					break;
			}
		}

		private void ignorePolarityParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxIgnorePolarity.Checked = ignorePolarityParameter.Value;
		}

		private void flexibleGridSizeParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxFlexibleGridSize.Checked = flexibleGridSizeParameter.Value;
		}

		/// <summary>
		/// Unlike the decode strategy handler, this one updates the buttons even while the dialog
		/// is hidden.
		/// </summary>
		private void processControlMetricsParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			switch (processControlMetricsParameter.ValueDescription)
			{
				case "None": radioButtonNone.Checked = true; break;
				case "QR Metrics": radioButtonQrMetrics.Checked = true; break;
			}
		}

		private void decodeSymbolDifficultyParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			// TrackBar raises ValueChanged only when the value differs, so this does not loop back
			// through trackBarSymbolDifficulty_ValueChanged with the same value.
			trackBarSymbolDifficulty.Value = decodeSymbolDifficultyParameter.Value;
		}

		private void maximumGridSizeParameter_ValueChanged(
			object sender, ParameterValueChangedEventArgs e)
		{
			// Keeps the track bar and the text box in step with the parameter, whichever control
			// the change came from.
			trackBarMaximumGridSize.Value = maximumGridSizeParameter.Value;
			textBoxMaximumGridSize.Text = maximumGridSizeParameter.Value.ToString();
		}

		/// <summary>
		/// CheckedChanged fires on both the button being unchecked and the one being checked, so
		/// the Checked test lets only the newly selected button write. Items2Val turns the label
		/// into the enumeration's integer value; any exception is logged, not rethrown.
		/// </summary>
		private void radioButtonStandard_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioButtonStandard.Checked
					&& decodeStrategyParameter.Items2Val.Contains("Standard"))
				{
					decodeStrategyParameter.Value = (int)decodeStrategyParameter.Items2Val["Standard"];
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, (int)DebugLevel.Error, ex);
			}
		}

		/// <summary>
		/// Writes the checkbox state straight to the parameter; the parameter's ValueChanged then
		/// sets Checked to the same value, which raises no further event.
		/// </summary>
		private void checkBoxModel1_CheckedChanged(object sender, EventArgs e)
		{
			model1Parameter.Value = checkBoxModel1.Checked;
		}

		private void checkBoxModel2_CheckedChanged(object sender, EventArgs e)
		{
			model2Parameter.Value = checkBoxModel2.Checked;
		}

		private void checkBoxMicroQR_CheckedChanged(object sender, EventArgs e)
		{
			microQRParameter.Value = checkBoxMicroQR.Checked;
		}

		private void radioButtonExtended_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioButtonExtended.Checked
					&& decodeStrategyParameter.Items2Val.Contains("Extended"))
				{
					decodeStrategyParameter.Value = (int)decodeStrategyParameter.Items2Val["Extended"];
				}
			}
			catch (Exception ex)
			{
				Debug.print(this, (int)DebugLevel.Error, ex);
			}
		}

		/// <summary>
		/// Catches up on changes ignored while hidden. It re-syncs the strategy buttons, then runs
		/// the visibility and enabled evaluation that paramToSubscribe_ValueChanged skipped.
		/// </summary>
		private void QRDialog_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				if (decodeStrategyParameter != null)
				{
					switch (decodeStrategyParameter.ValueDescription)
					{
						case "Standard": radioButtonStandard.Checked = true; break;
						case "Extended": radioButtonExtended.Checked = true; break;
						default: Debug.print(this, (int)DebugLevel.Warning, "Unexpected value in decodeStrategyParameter"); break;
					}
				}

				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}
		}

		private void checkBoxIgnorePolarity_CheckedChanged(object sender, EventArgs e)
		{
			ignorePolarityParameter.Value = checkBoxIgnorePolarity.Checked;
		}

		private void checkBoxFlexibleGridSize_CheckedChanged(object sender, EventArgs e)
		{
			flexibleGridSizeParameter.Value = checkBoxFlexibleGridSize.Checked;
		}

		/// <summary>
		/// Same pattern as the strategy buttons, but without the try/catch, so exceptions here
		/// propagate to the caller.
		/// </summary>
		private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonNone.Checked
					&& processControlMetricsParameter.Items2Val.Contains("None"))
			{
				processControlMetricsParameter.Value = (int)processControlMetricsParameter.Items2Val["None"];
			}
		}

		private void radioButtonQrMetrics_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonQrMetrics.Checked
					&& processControlMetricsParameter.Items2Val.Contains("QR Metrics"))
			{
				processControlMetricsParameter.Value = (int)processControlMetricsParameter.Items2Val["QR Metrics"];
			}
		}

		/// <summary>
		/// Writes on every position change, including each step of a drag, unlike the maximum grid
		/// size bar, which commits only on mouse or key release.
		/// </summary>
		private void trackBarSymbolDifficulty_ValueChanged(object sender, EventArgs e)
		{
			decodeSymbolDifficultyParameter.Value = trackBarSymbolDifficulty.Value;
		}

		/// <summary>
		/// Commits once when the mouse is released, so dragging across many positions produces a
		/// single write.
		/// </summary>
		private void trackBarMaximumGridSize_MouseUp(object sender, MouseEventArgs e)
		{
			maximumGridSizeParameter.Value = trackBarMaximumGridSize.Value;
		}

		private void trackBarMaximumGridSize_KeyUp(object sender, KeyEventArgs e)
		{
			// These are the keys that move a TrackBar: the arrows, PageUp (Prior), PageDown
			// (Next), Home and End. Other key releases do not commit a value.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down
				|| e.KeyCode == Keys.Left || e.KeyCode == Keys.Right
				|| e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next
				|| e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
			{
				maximumGridSizeParameter.Value = trackBarMaximumGridSize.Value;
			}
		}

		/// <summary>
		/// Only Enter commits. Text that int.TryParse accepts, such as "12", is written to the
		/// parameter; text it rejects, such as "abc", is replaced with the current value.
		/// </summary>
		private void textBoxMaximumGridSize_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				int newValue;
				if (int.TryParse(textBoxMaximumGridSize.Text, out newValue))
					maximumGridSizeParameter.Value = newValue;
				else
					textBoxMaximumGridSize.Text = maximumGridSizeParameter.Value.ToString();
			}
		}

		/// <summary>
		/// Leaving the box commits or reverts the same way as Enter, so tabbing away also applies a
		/// typed value.
		/// </summary>
		private void textBoxMaximumGridSize_Leave(object sender, EventArgs e)
		{
			int newValue;
			if (int.TryParse(textBoxMaximumGridSize.Text, out newValue))
				maximumGridSizeParameter.Value = newValue;
			else
				textBoxMaximumGridSize.Text = maximumGridSizeParameter.Value.ToString();
		}
	}
}
