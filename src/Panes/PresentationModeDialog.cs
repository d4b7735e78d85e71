/*
 * Binds a settings pane to a few setup parameters, each looked up by its path string in the
 * manager's main setup, and keeps the pane's controls and those parameters in step in both
 * directions. Assigning a non-null Manager whose SetupContainer is present runs Init, which
 * fetches each parameter, hides the controls of any that is absent, copies values and ranges into
 * the controls, and subscribes to parameter change events. Control events write user edits back
 * into the parameters, and parameter events push new values back into the controls.
 * paramToSubscribe_ValueChanged re-evaluates every Show and State expression to set Visible and
 * Enabled, and runs whenever a parameter those expressions depend on changes and whenever the pane
 * becomes visible. Assigning null runs UnInit, which removes the subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Each parameter field pairs with a path-string field, which is its key into
	/// ContentDataObjects, and with a group of controls that Init shows, hides and fills from it.
	/// </summary>
	public class PresentationModeDialog : Cognex.GalnoRia.DataMan.UI.Panes.PaneDialogBase
	{
		
		//*****************************************************************
		//  GUI Variable Declaration
		//
		private ManagerBase mManager;

		/// <summary>
		/// Each of these fields stays null when its path is missing from the setup, and every
		/// handler that reads one relies on Init having hidden the controls that would call it.
		/// </summary>
		private BooleanParameter codeTwiceParameter;
		private IntegerParameter codeRereadingDelayParameter;
		private IntegerParameter rescanDelayParameter;
		private BooleanParameter customTriggerDetectionParameter;
		private BooleanParameter customTriggerDetectionInvertPolarityParameter;
		private ContentParameter customTriggerDetectionThresholdParameter;
		/// <summary>
		/// Key strings for the setup's ContentDataObjects indexer, and they must match the setup's
		/// entries character for character.
		/// </summary>
		private string codeTwicePathId = "/Communication/Interfaces/Output/Never read same code twice in a row";
		private string codeRereadingDelayPathId = "/Communication/Interfaces/Output/Code rereading delay [ms]";
		private string rescanDelayPathId = "/Communication/Interfaces/Output/Rescan delay [ms]";
		private string customTriggerDetectionPathId = "/Communication/Interfaces/Input/Use new debouncing";
		private string customTriggerDetectionInvertPolarityPathId = "/Communication/Interfaces/Input/Trigger invert polarity";
		private string customTriggerDetectionThresholdPathId = "/Communication/Interfaces/Input/Debounce Time [us]";
		/// <summary>
		/// Used only as a fallback key, when the threshold path gives no ContentParameter.
		/// </summary>
		private string customTriggerDetectionDelayPathId = "/Communication/Interfaces/Input/Debounce Delay";
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelSettings;
		private System.Windows.Forms.GroupBox groupBoxPresentation;
		private System.Windows.Forms.TrackBar trackBarRereadDelay;
		private System.Windows.Forms.CheckBox checkBoxCodeTwice;
		private System.Windows.Forms.Label labelRereadDelay;
		private System.Windows.Forms.Label labelRescanDelay;
		private System.Windows.Forms.TrackBar trackBarRescanDelay;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label labelRescanDelayMin;
		private System.Windows.Forms.Label labelRereadDelayMin;
		private System.Windows.Forms.TextBox textBoxRereadDelayVal;
		private System.Windows.Forms.TextBox textBoxRescandelayVal;
		private System.Windows.Forms.Label labelRescanDelayMax;
		private System.Windows.Forms.Label labelRereadDelayMax;
		private System.Windows.Forms.GroupBox groupBoxTriggerDetection;
		private System.Windows.Forms.GroupBox groupBoxPolarity;
		private System.Windows.Forms.RadioButton radioButtonTriggerDetectionCustom;
		private System.Windows.Forms.RadioButton radioButtonTriggerDetectionStandard;
		private System.Windows.Forms.RadioButton radioButtonTriggerDetectionRisingEdge;
		private System.Windows.Forms.RadioButton radioButtonTriggerDetectionFallingEdge;
		private System.Windows.Forms.Label labelTriggerDetectionThreshold;
		private System.Windows.Forms.ComboBox comboBoxTriggerDetectionThreshold;
		private System.Windows.Forms.Panel panelTriggerDetection;
		private System.Windows.Forms.TrackBar trackBarTriggerDetectionThreshold;
		private System.Windows.Forms.Label labelTriggerDetectionThresholdMax;
		private System.Windows.Forms.Label labelTriggerDetectionThresholdMin;
		private System.Windows.Forms.TextBox textBoxTriggerDetectionThreshold;
		/// <summary>
		/// Designer component container, disposed in Dispose when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		
		//*****************************************************************
		//  Constructor
		//
		public PresentationModeDialog() : base()
		{
			//*****************************************************************
			//  This call is required by the Windows.Forms 
			//  Designer.
			//
			InitializeComponent();

			// The localized title goes to both Text and TitleText, and Name takes a separate
			// resource string. SetLanguage repeats these two lines so a language switch updates
			// them.
			Text = TitleText = Resources.UIResources.GetString("PresentationModeDialogName");
			Name = Resources.UIResources.GetString("PresentationModeDialogNameEnglish");
		}


		//*****************************************************************
		//  Clean up any resources being used.
		//
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		//*****************************************************************
		//  SetLanguage
		//
	
		public override void SetLanguage()
		{
			// Re-reads every visible caption from the resources so the pane follows a language
			// change at run time.
			Text = TitleText = Resources.UIResources.GetString("PresentationModeDialogName");
			Name = Resources.UIResources.GetString("PresentationModeDialogNameEnglish");
			
			groupBoxPresentation.Text = Resources.UIResources.GetString("gbPresentationModeDialog");
			
			checkBoxCodeTwice.Text = Resources.UIResources.GetString("cbCodeTwice");
			
			labelRereadDelay.Text = Resources.UIResources.GetString("lblRereadDelay");
			labelRescanDelay.Text = Resources.UIResources.GetString("lblRescanDelay");
			
			groupBoxTriggerDetection.Text = Resources.UIResources.GetString("gbTriggerDetection");
			groupBoxPolarity.Text = Resources.UIResources.GetString("gbTriggerPolarity");
			radioButtonTriggerDetectionRisingEdge.Text = Resources.UIResources.GetString("rbTriggerDetectionRisingEdge");
			radioButtonTriggerDetectionFallingEdge.Text = Resources.UIResources.GetString("rbTriggerDetectionFallingEdge");
			labelTriggerDetectionThreshold.Text = Resources.UIResources.GetString("lblTriggerDetectionDebounceThreshold");
			labelTriggerDetectionThresholdMin.Text = Resources.UIResources.GetString("lblTriggerDetectionDebounceThresholdMin");
			labelTriggerDetectionThresholdMax.Text = Resources.UIResources.GetString("lblTriggerDetectionDebounceThresholdMax");
			// Refills the combo so its localized items match the new language. Before Init runs,
			// the field is null and this step is skipped.
			if (customTriggerDetectionThresholdParameter != null && customTriggerDetectionThresholdParameter is EnumerationParameter)
			{
				PaneUtils.InitEnumerationCombo(comboBoxTriggerDetectionThreshold,(EnumerationParameter)customTriggerDetectionThresholdParameter);
			}
		}

		#region Designer Controls
		
		[System.ComponentModel.Category("Layout"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.Description("This is the dockstyle that the dialog was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				// Tells the host not to dock the pane. Init sets its own Height from the trigger
				// panel instead.
				return DockStyle.None;
			}
		}
		
		
		//*****************************************************************
		//  Required method for Designer support 
		//
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresentationModeDialog));
			this.panelBack = new System.Windows.Forms.Panel();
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
			this.panelSettings = new System.Windows.Forms.Panel();
			this.groupBoxPresentation = new System.Windows.Forms.GroupBox();
			this.labelRereadDelayMax = new System.Windows.Forms.Label();
			this.labelRescanDelayMax = new System.Windows.Forms.Label();
			this.textBoxRescandelayVal = new System.Windows.Forms.TextBox();
			this.textBoxRereadDelayVal = new System.Windows.Forms.TextBox();
			this.labelRescanDelay = new System.Windows.Forms.Label();
			this.labelRescanDelayMin = new System.Windows.Forms.Label();
			this.trackBarRescanDelay = new System.Windows.Forms.TrackBar();
			this.labelRereadDelay = new System.Windows.Forms.Label();
			this.checkBoxCodeTwice = new System.Windows.Forms.CheckBox();
			this.labelRereadDelayMin = new System.Windows.Forms.Label();
			this.trackBarRereadDelay = new System.Windows.Forms.TrackBar();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelTriggerDetection.SuspendLayout();
			this.groupBoxTriggerDetection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThreshold)).BeginInit();
			this.groupBoxPolarity.SuspendLayout();
			this.panelSettings.SuspendLayout();
			this.groupBoxPresentation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRescanDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRereadDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelTriggerDetection);
			this.panelBack.Controls.Add(this.panelSettings);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 483);
			this.panelBack.TabIndex = 2;
			// 
			// panelTriggerDetection
			// 
			this.panelTriggerDetection.Controls.Add(this.groupBoxTriggerDetection);
			this.panelTriggerDetection.Location = new System.Drawing.Point(0, 286);
			this.panelTriggerDetection.Name = "panelTriggerDetection";
			this.panelTriggerDetection.Size = new System.Drawing.Size(464, 197);
			this.panelTriggerDetection.TabIndex = 2;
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
			this.groupBoxTriggerDetection.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTriggerDetection.Name = "groupBoxTriggerDetection";
			this.groupBoxTriggerDetection.Size = new System.Drawing.Size(464, 197);
			this.groupBoxTriggerDetection.TabIndex = 1;
			this.groupBoxTriggerDetection.TabStop = false;
			this.groupBoxTriggerDetection.Text = "Trigger Detection";
			// 
			// textBoxTriggerDetectionThreshold
			// 
			this.textBoxTriggerDetectionThreshold.Location = new System.Drawing.Point(410, 135);
			this.textBoxTriggerDetectionThreshold.Name = "textBoxTriggerDetectionThreshold";
			this.textBoxTriggerDetectionThreshold.Size = new System.Drawing.Size(48, 20);
			this.textBoxTriggerDetectionThreshold.TabIndex = 9;
			this.textBoxTriggerDetectionThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxTriggerDetectionThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerDetectionThreshold_KeyDown);
			this.textBoxTriggerDetectionThreshold.Leave += new System.EventHandler(this.textBoxTriggerDetectionThreshold_Leave);
			// 
			// labelTriggerDetectionThresholdMax
			// 
			this.labelTriggerDetectionThresholdMax.Location = new System.Drawing.Point(308, 165);
			this.labelTriggerDetectionThresholdMax.Name = "labelTriggerDetectionThresholdMax";
			this.labelTriggerDetectionThresholdMax.Size = new System.Drawing.Size(96, 23);
			this.labelTriggerDetectionThresholdMax.TabIndex = 5;
			this.labelTriggerDetectionThresholdMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelTriggerDetectionThresholdMin
			// 
			this.labelTriggerDetectionThresholdMin.Location = new System.Drawing.Point(16, 165);
			this.labelTriggerDetectionThresholdMin.Name = "labelTriggerDetectionThresholdMin";
			this.labelTriggerDetectionThresholdMin.Size = new System.Drawing.Size(96, 23);
			this.labelTriggerDetectionThresholdMin.TabIndex = 4;
			// 
			// trackBarTriggerDetectionThreshold
			// 
			this.trackBarTriggerDetectionThreshold.Location = new System.Drawing.Point(16, 135);
			this.trackBarTriggerDetectionThreshold.Name = "trackBarTriggerDetectionThreshold";
			this.trackBarTriggerDetectionThreshold.Size = new System.Drawing.Size(388, 45);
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
			this.groupBoxPolarity.Location = new System.Drawing.Point(19, 19);
			this.groupBoxPolarity.Name = "groupBoxPolarity";
			this.groupBoxPolarity.Size = new System.Drawing.Size(426, 74);
			this.groupBoxPolarity.TabIndex = 0;
			this.groupBoxPolarity.TabStop = false;
			this.groupBoxPolarity.Text = "polarity";
			// 
			// radioButtonTriggerDetectionFallingEdge
			// 
			this.radioButtonTriggerDetectionFallingEdge.AutoSize = true;
			this.radioButtonTriggerDetectionFallingEdge.Location = new System.Drawing.Point(20, 42);
			this.radioButtonTriggerDetectionFallingEdge.Name = "radioButtonTriggerDetectionFallingEdge";
			this.radioButtonTriggerDetectionFallingEdge.Size = new System.Drawing.Size(83, 17);
			this.radioButtonTriggerDetectionFallingEdge.TabIndex = 1;
			this.radioButtonTriggerDetectionFallingEdge.TabStop = true;
			this.radioButtonTriggerDetectionFallingEdge.Text = "Falling Edge";
			this.radioButtonTriggerDetectionFallingEdge.UseVisualStyleBackColor = true;
			this.radioButtonTriggerDetectionFallingEdge.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionFallingEdge_CheckedChanged);
			// 
			// radioButtonTriggerDetectionRisingEdge
			// 
			this.radioButtonTriggerDetectionRisingEdge.AutoSize = true;
			this.radioButtonTriggerDetectionRisingEdge.Location = new System.Drawing.Point(20, 19);
			this.radioButtonTriggerDetectionRisingEdge.Name = "radioButtonTriggerDetectionRisingEdge";
			this.radioButtonTriggerDetectionRisingEdge.Size = new System.Drawing.Size(82, 17);
			this.radioButtonTriggerDetectionRisingEdge.TabIndex = 0;
			this.radioButtonTriggerDetectionRisingEdge.TabStop = true;
			this.radioButtonTriggerDetectionRisingEdge.Text = "Rising Edge";
			this.radioButtonTriggerDetectionRisingEdge.UseVisualStyleBackColor = true;
			this.radioButtonTriggerDetectionRisingEdge.CheckedChanged += new System.EventHandler(this.radioButtonTriggerDetectionRisingEdge_CheckedChanged);
			// 
			// radioButtonTriggerDetectionCustom
			// 
			this.radioButtonTriggerDetectionCustom.AutoSize = true;
			this.radioButtonTriggerDetectionCustom.Location = new System.Drawing.Point(372, 112);
			this.radioButtonTriggerDetectionCustom.Name = "radioButtonTriggerDetectionCustom";
			this.radioButtonTriggerDetectionCustom.Size = new System.Drawing.Size(60, 17);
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
			this.radioButtonTriggerDetectionStandard.Location = new System.Drawing.Point(372, 97);
			this.radioButtonTriggerDetectionStandard.Name = "radioButtonTriggerDetectionStandard";
			this.radioButtonTriggerDetectionStandard.Size = new System.Drawing.Size(68, 17);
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
			this.comboBoxTriggerDetectionThreshold.Location = new System.Drawing.Point(192, 108);
			this.comboBoxTriggerDetectionThreshold.Name = "comboBoxTriggerDetectionThreshold";
			this.comboBoxTriggerDetectionThreshold.Size = new System.Drawing.Size(130, 21);
			this.comboBoxTriggerDetectionThreshold.TabIndex = 2;
			this.comboBoxTriggerDetectionThreshold.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerDetectionThreshold_SelectedIndexChanged);
			// 
			// labelTriggerDetectionThreshold
			// 
			this.labelTriggerDetectionThreshold.AutoSize = true;
			this.labelTriggerDetectionThreshold.Location = new System.Drawing.Point(16, 111);
			this.labelTriggerDetectionThreshold.Name = "labelTriggerDetectionThreshold";
			this.labelTriggerDetectionThreshold.Size = new System.Drawing.Size(129, 13);
			this.labelTriggerDetectionThreshold.TabIndex = 1;
			this.labelTriggerDetectionThreshold.Text = "Debounce Threshold (ms)";
			// 
			// panelSettings
			// 
			this.panelSettings.Controls.Add(this.groupBoxPresentation);
			this.panelSettings.Location = new System.Drawing.Point(0, 24);
			this.panelSettings.Name = "panelSettings";
			this.panelSettings.Size = new System.Drawing.Size(464, 256);
			this.panelSettings.TabIndex = 0;
			// 
			// groupBoxPresentation
			// 
			this.groupBoxPresentation.Controls.Add(this.labelRereadDelayMax);
			this.groupBoxPresentation.Controls.Add(this.labelRescanDelayMax);
			this.groupBoxPresentation.Controls.Add(this.textBoxRescandelayVal);
			this.groupBoxPresentation.Controls.Add(this.textBoxRereadDelayVal);
			this.groupBoxPresentation.Controls.Add(this.labelRescanDelay);
			this.groupBoxPresentation.Controls.Add(this.labelRescanDelayMin);
			this.groupBoxPresentation.Controls.Add(this.trackBarRescanDelay);
			this.groupBoxPresentation.Controls.Add(this.labelRereadDelay);
			this.groupBoxPresentation.Controls.Add(this.checkBoxCodeTwice);
			this.groupBoxPresentation.Controls.Add(this.labelRereadDelayMin);
			this.groupBoxPresentation.Controls.Add(this.trackBarRereadDelay);
			this.groupBoxPresentation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxPresentation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxPresentation.Location = new System.Drawing.Point(0, 0);
			this.groupBoxPresentation.Name = "groupBoxPresentation";
			this.groupBoxPresentation.Size = new System.Drawing.Size(464, 256);
			this.groupBoxPresentation.TabIndex = 0;
			this.groupBoxPresentation.TabStop = false;
			this.groupBoxPresentation.Text = "Settings";
			// 
			// labelRereadDelayMax
			// 
			this.labelRereadDelayMax.Location = new System.Drawing.Point(308, 136);
			this.labelRereadDelayMax.Name = "labelRereadDelayMax";
			this.labelRereadDelayMax.Size = new System.Drawing.Size(96, 23);
			this.labelRereadDelayMax.TabIndex = 5;
			this.labelRereadDelayMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelRescanDelayMax
			// 
			this.labelRescanDelayMax.Location = new System.Drawing.Point(308, 224);
			this.labelRescanDelayMax.Name = "labelRescanDelayMax";
			this.labelRescanDelayMax.Size = new System.Drawing.Size(96, 23);
			this.labelRescanDelayMax.TabIndex = 10;
			this.labelRescanDelayMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxRescandelayVal
			// 
			this.textBoxRescandelayVal.Location = new System.Drawing.Point(410, 184);
			this.textBoxRescandelayVal.Name = "textBoxRescandelayVal";
			this.textBoxRescandelayVal.Size = new System.Drawing.Size(48, 20);
			this.textBoxRescandelayVal.TabIndex = 8;
			this.textBoxRescandelayVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxRescandelayVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRescandelayVal_KeyDown);
			this.textBoxRescandelayVal.Leave += new System.EventHandler(this.textBoxRescandelayVal_Leave);
			// 
			// textBoxRereadDelayVal
			// 
			this.textBoxRereadDelayVal.Location = new System.Drawing.Point(410, 96);
			this.textBoxRereadDelayVal.Name = "textBoxRereadDelayVal";
			this.textBoxRereadDelayVal.Size = new System.Drawing.Size(48, 20);
			this.textBoxRereadDelayVal.TabIndex = 3;
			this.textBoxRereadDelayVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxRereadDelayVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRereadDelayVal_KeyDown);
			this.textBoxRereadDelayVal.Leave += new System.EventHandler(this.textBoxRereadDelayVal_Leave);
			// 
			// labelRescanDelay
			// 
			this.labelRescanDelay.Location = new System.Drawing.Point(16, 160);
			this.labelRescanDelay.Name = "labelRescanDelay";
			this.labelRescanDelay.Size = new System.Drawing.Size(388, 23);
			this.labelRescanDelay.TabIndex = 6;
			this.labelRescanDelay.Text = "Rescan delay:";
			// 
			// labelRescanDelayMin
			// 
			this.labelRescanDelayMin.Location = new System.Drawing.Point(16, 224);
			this.labelRescanDelayMin.Name = "labelRescanDelayMin";
			this.labelRescanDelayMin.Size = new System.Drawing.Size(104, 23);
			this.labelRescanDelayMin.TabIndex = 9;
			// 
			// trackBarRescanDelay
			// 
			this.helpProvider1.SetHelpString(this.trackBarRescanDelay, "This is just a dummy text");
			this.trackBarRescanDelay.Location = new System.Drawing.Point(16, 184);
			this.trackBarRescanDelay.Name = "trackBarRescanDelay";
			this.helpProvider1.SetShowHelp(this.trackBarRescanDelay, true);
			this.trackBarRescanDelay.Size = new System.Drawing.Size(388, 45);
			this.trackBarRescanDelay.TabIndex = 7;
			this.trackBarRescanDelay.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarRescanDelay.ValueChanged += new System.EventHandler(this.trackBarRescanDelay_ValueChanged);
			this.trackBarRescanDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarRescanDelay_KeyUp);
			this.trackBarRescanDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRescanDelay_MouseUp);
			// 
			// labelRereadDelay
			// 
			this.labelRereadDelay.Location = new System.Drawing.Point(16, 72);
			this.labelRereadDelay.Name = "labelRereadDelay";
			this.labelRereadDelay.Size = new System.Drawing.Size(388, 23);
			this.labelRereadDelay.TabIndex = 1;
			this.labelRereadDelay.Text = "Code re-read delay:";
			// 
			// checkBoxCodeTwice
			// 
			this.helpProvider1.SetHelpString(this.checkBoxCodeTwice, "This is just a dummy text");
			this.checkBoxCodeTwice.Location = new System.Drawing.Point(24, 16);
			this.checkBoxCodeTwice.Name = "checkBoxCodeTwice";
			this.helpProvider1.SetShowHelp(this.checkBoxCodeTwice, true);
			this.checkBoxCodeTwice.Size = new System.Drawing.Size(434, 24);
			this.checkBoxCodeTwice.TabIndex = 0;
			this.checkBoxCodeTwice.Text = "Never read same code twice";
			this.checkBoxCodeTwice.CheckedChanged += new System.EventHandler(this.checkBoxCodeTwice_CheckedChanged);
			// 
			// labelRereadDelayMin
			// 
			this.labelRereadDelayMin.Location = new System.Drawing.Point(16, 136);
			this.labelRereadDelayMin.Name = "labelRereadDelayMin";
			this.labelRereadDelayMin.Size = new System.Drawing.Size(96, 23);
			this.labelRereadDelayMin.TabIndex = 4;
			// 
			// trackBarRereadDelay
			// 
			this.helpProvider1.SetHelpString(this.trackBarRereadDelay, "This is just a dummy text");
			this.trackBarRereadDelay.Location = new System.Drawing.Point(16, 96);
			this.trackBarRereadDelay.Name = "trackBarRereadDelay";
			this.helpProvider1.SetShowHelp(this.trackBarRereadDelay, true);
			this.trackBarRereadDelay.Size = new System.Drawing.Size(388, 45);
			this.trackBarRereadDelay.TabIndex = 2;
			this.trackBarRereadDelay.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarRereadDelay.ValueChanged += new System.EventHandler(this.trackBarRereadDelay_ValueChanged);
			this.trackBarRereadDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarRereadDelay_KeyUp);
			this.trackBarRereadDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRereadDelay_MouseUp);
			// 
			// PresentationModeDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
			this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
			this.Name = "PresentationModeDialog";
			this.Size = new System.Drawing.Size(464, 515);
			this.VisibleChanged += new System.EventHandler(this.PresentationModeDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelTriggerDetection.ResumeLayout(false);
			this.groupBoxTriggerDetection.ResumeLayout(false);
			this.groupBoxTriggerDetection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThreshold)).EndInit();
			this.groupBoxPolarity.ResumeLayout(false);
			this.groupBoxPolarity.PerformLayout();
			this.panelSettings.ResumeLayout(false);
			this.groupBoxPresentation.ResumeLayout(false);
			this.groupBoxPresentation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRescanDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRereadDelay)).EndInit();
			this.ResumeLayout(false);

		}
		
		#endregion

		/// <summary>
		/// Needs mManager and its SetupContainer to be non-null, and the Manager setter is the
		/// caller that checks this. Every block repeats the same pattern: look up, record, then
		/// either hide the controls or fill them and subscribe.
		/// </summary>
		public void Init()
		{
			// Empties the shared list first so a second Init does not keep the previous setup's
			// parameters.
			mContentParameters.Clear();

			// A direct cast: a missing entry gives null, but an entry of another type throws
			// InvalidCastException.
			codeTwiceParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeTwicePathId];
			// The parameter is added even when null. SubscribeDependentParams skips null entries.
			mContentParameters.Add(codeTwiceParameter);
			if (codeTwiceParameter == null)
			{
				checkBoxCodeTwice.Visible = false;
				Debug.print(this, 3, "Never read same code twice parameter not present for setup");
			}
			else
			{
				checkBoxCodeTwice.Visible = true;
				// Setting Checked raises checkBoxCodeTwice_CheckedChanged, which writes the same
				// value back into the parameter. The ValueChanged handler is attached only after
				// that.
				checkBoxCodeTwice.Checked = codeTwiceParameter.Value;
				codeTwiceParameter.ValueChanged += new ParameterValueChangedHandler(codeTwiceParameter_ValueChanged);
			}

			codeRereadingDelayParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeRereadingDelayPathId];
			mContentParameters.Add(codeRereadingDelayParameter);
			if (codeRereadingDelayParameter == null)
			{
				trackBarRereadDelay.Visible = false;
				labelRereadDelay.Visible = false;
				textBoxRereadDelayVal.Visible = false;
				labelRereadDelayMin.Visible = false;
				labelRereadDelayMax.Visible = false;
				Debug.print(this, 2, "code rereading delay parameter not present for Setup");
			}
			else
			{
				trackBarRereadDelay.Visible = true;
				labelRereadDelay.Visible = true;
				textBoxRereadDelayVal.Visible = true;
				labelRereadDelayMin.Visible = true;
				labelRereadDelayMax.Visible = true;
				// Minimum and Maximum are set before Value because a TrackBar throws
				// ArgumentOutOfRangeException for a Value outside its range.
				trackBarRereadDelay.Minimum = codeRereadingDelayParameter.Min;
				trackBarRereadDelay.Maximum = codeRereadingDelayParameter.Max;
				trackBarRereadDelay.Value = codeRereadingDelayParameter.Value;
				trackBarRereadDelay.SmallChange = codeRereadingDelayParameter.Step;
				// PageUp/PageDown move five steps: with Step 10, LargeChange is 50.
				trackBarRereadDelay.LargeChange = 5 * codeRereadingDelayParameter.Step;
				// For example, ValueString "200" and Unit "ms" give "200 ms". Pressing Enter on
				// that text later fails to parse and leaves "200".
				textBoxRereadDelayVal.Text = codeRereadingDelayParameter.ValueString + " " +  codeRereadingDelayParameter.Unit;
				labelRereadDelayMin.Text = codeRereadingDelayParameter.Min.ToString();
				labelRereadDelayMax.Text = codeRereadingDelayParameter.Max.ToString();
				codeRereadingDelayParameter.ValueChanged += new ParameterValueChangedHandler(codeRereadingDelayParameter_ValueChanged);
			}

			// Same setup as the re-read delay, applied to the rescan track bar, its text box and
			// its min/max labels.
			rescanDelayParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[rescanDelayPathId];
			mContentParameters.Add(rescanDelayParameter);
			if (rescanDelayParameter == null)
			{
				trackBarRescanDelay.Visible = false;
				labelRescanDelay.Visible = false;
				textBoxRescandelayVal.Visible = false;
				labelRescanDelayMin.Visible = false;
				labelRescanDelayMax.Visible = false;
				Debug.print(this, 2, "code rereading delay parameter not present for Setup");
			}
			else
			{
				trackBarRescanDelay.Visible = true;
				labelRescanDelay.Visible = true;
				textBoxRescandelayVal.Visible = true;
				labelRescanDelayMin.Visible = true;
				labelRescanDelayMax.Visible = true;
				trackBarRescanDelay.Minimum = rescanDelayParameter.Min;
				trackBarRescanDelay.Maximum = rescanDelayParameter.Max;
				trackBarRescanDelay.Value = rescanDelayParameter.Value;
				trackBarRescanDelay.SmallChange = rescanDelayParameter.Step;
				trackBarRescanDelay.LargeChange = 5 * rescanDelayParameter.Step;
				textBoxRescandelayVal.Text = rescanDelayParameter.ValueString + " " +  rescanDelayParameter.Unit;
				labelRescanDelayMin.Text = rescanDelayParameter.Min.ToString();
				labelRescanDelayMax.Text = rescanDelayParameter.Max.ToString();
				rescanDelayParameter.ValueChanged += new ParameterValueChangedHandler(rescanDelayParameter_ValueChanged);
			}

			// The trigger group is shown only when the manager reports DeviceID.DM8400Classic. On
			// any other device, the three trigger parameter fields are not looked up here at all.
			if (!mManager.IsDeviceIDOneOf(DeviceID.DM8400Classic))
			{
				groupBoxTriggerDetection.Visible = false;
			}
			else
			{
				// Custom trigger detection (and polarity)
				customTriggerDetectionParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[customTriggerDetectionPathId];
				// Added even when null, like the other parameters, so its Show/State dependencies
				// are subscribed when it exists.
				mContentParameters.Add(customTriggerDetectionParameter);
				if (customTriggerDetectionParameter == null)
				{
					groupBoxTriggerDetection.Visible = false;
					Debug.print(this, 2, "custom trigger detection parameter not present for Setup");
				}
				else
				{
					groupBoxTriggerDetection.Visible = true;
					// Both radios are hidden by the designer (Visible = false), but setting
					// Checked still raises their CheckedChanged handlers, and each writes the same
					// boolean back.
					radioButtonTriggerDetectionStandard.Checked = !customTriggerDetectionParameter.Value;
					radioButtonTriggerDetectionCustom.Checked = customTriggerDetectionParameter.Value;
					customTriggerDetectionParameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionParameter_ValueChanged);
				}
				customTriggerDetectionInvertPolarityParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[customTriggerDetectionInvertPolarityPathId];
				mContentParameters.Add(customTriggerDetectionInvertPolarityParameter);
				if (customTriggerDetectionInvertPolarityParameter == null)
				{
					radioButtonTriggerDetectionRisingEdge.Visible = false;
					radioButtonTriggerDetectionFallingEdge.Visible = false;
					Debug.print(this, 2, "custom trigger detection polarity parameter not present for Setup");
				}
				else
				{
					radioButtonTriggerDetectionRisingEdge.Visible = true;
					radioButtonTriggerDetectionFallingEdge.Visible = true;
					// Checking one radio in groupBoxPolarity unchecks the other, and both
					// CheckedChanged handlers then agree on the inverted-polarity value.
					radioButtonTriggerDetectionRisingEdge.Checked = !customTriggerDetectionInvertPolarityParameter.Value;
					radioButtonTriggerDetectionFallingEdge.Checked = customTriggerDetectionInvertPolarityParameter.Value;
					customTriggerDetectionInvertPolarityParameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionPolarityParameter_ValueChanged);
				}

				// Custom trigger detection threshold
				customTriggerDetectionThresholdParameter = mManager.SetupContainer.MainSetup.ContentDataObjects[customTriggerDetectionThresholdPathId] as ContentParameter;
				if (customTriggerDetectionThresholdParameter == null)
				{
					customTriggerDetectionThresholdParameter = mManager.SetupContainer.MainSetup.ContentDataObjects[customTriggerDetectionDelayPathId] as ContentParameter;
				}
				// Added after the fallback, so the list holds whichever of the two lookups
				// succeeded, or null.
				mContentParameters.Add(customTriggerDetectionThresholdParameter);
				if (customTriggerDetectionThresholdParameter == null)
				{
					// A chained assignment: false is evaluated once and assigned to all six
					// controls.
					labelTriggerDetectionThreshold.Visible = comboBoxTriggerDetectionThreshold.Visible = trackBarTriggerDetectionThreshold.Visible = 
						textBoxTriggerDetectionThreshold.Visible = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = false;
					Debug.print(this, 2, "custom trigger detection threshold parameter not present for Setup");
				}
				else
				{
					// An enumeration parameter is edited through the combo. An integer parameter
					// is edited through the track bar and text box. Any other ContentParameter
					// gets no visible editor, but its ValueChanged is still subscribed.
					if (customTriggerDetectionThresholdParameter is EnumerationParameter)
					{
						labelTriggerDetectionThreshold.Visible = comboBoxTriggerDetectionThreshold.Visible = true;
						trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible = labelTriggerDetectionThresholdMin.Visible = 
							labelTriggerDetectionThresholdMax.Visible = false;
						// Shrinks the panel to just below the combo, and the pane follows it. With
						// the designer bounds (top 108, height 21), the panel height is 147, and
						// with panel top 286 the pane height is 286 + 147 + 32 = 465.
						panelTriggerDetection.Height = comboBoxTriggerDetectionThreshold.Bounds.Bottom + 18;
                        Height = panelTriggerDetection.Bottom + 32;
						PaneUtils.InitEnumerationCombo(comboBoxTriggerDetectionThreshold, (EnumerationParameter)customTriggerDetectionThresholdParameter);
					}
					else if (customTriggerDetectionThresholdParameter is IntegerParameter)
					{
						labelTriggerDetectionThreshold.Visible = trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible =
						labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = true;
						comboBoxTriggerDetectionThreshold.Visible = false;
						// With the designer bounds, the label bottom is 165 + 23 = 188, so the
						// panel height is 197 and the pane height is 286 + 197 + 32 = 515, the
						// designer size.
						panelTriggerDetection.Height = labelTriggerDetectionThresholdMin.Bounds.Bottom + 9;
                        Height = panelTriggerDetection.Bottom + 32;
						IntegerParameter thresholdParameter = (IntegerParameter)customTriggerDetectionThresholdParameter;

						trackBarTriggerDetectionThreshold.Minimum = thresholdParameter.Min;
						trackBarTriggerDetectionThreshold.Maximum = thresholdParameter.Max;
						// Raises trackBarTriggerDetectionThreshold_ValueChanged, which fills the
						// text box with the parameter's ValueString.
						trackBarTriggerDetectionThreshold.Value = thresholdParameter.Value;
						trackBarTriggerDetectionThreshold.SmallChange = thresholdParameter.Step;
						trackBarTriggerDetectionThreshold.LargeChange = 5 * thresholdParameter.Step;
					}
					customTriggerDetectionThresholdParameter.ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionThresholdParameter_ValueChanged);
				}	
			}
			// Runs last so that mContentParameters already holds every parameter looked up above.
			SubscribeDependentParams();	
		}

		//***********************************************************
		//  SubscribeDependentParams
		//
		private void SubscribeDependentParams()
		{
			// For each recorded parameter, the manager collects into a fresh collection the
			// parameters that its Show and State expressions refer to, and the refresh handler is
			// attached to each of them. A parameter found more than once gets one subscription per
			// find.
			ContentParameterCollection dependentParams;

			foreach (ContentParameter param in mContentParameters)
			{
				if (param != null)
				{
					dependentParams = new ContentParameterCollection();
					mManager.ExpressionDependsOn(param.Show, param, dependentParams);
					mManager.ExpressionDependsOn(param.State, param, dependentParams);
					
					foreach (ContentParameter paramToSubscribe in dependentParams.ToArray())
					{
						if (paramToSubscribe != null)
						{
							paramToSubscribe.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}

			// Call event handler once to initialize dependent controls
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}


		//***********************************************************
		//  UnSubscribeDependentParams
		//
		private void UnSubscribeDependentParams()
		{
			// Recomputes the dependencies with the same walk as SubscribeDependentParams rather
			// than storing them, so it removes exactly those handlers only if the expressions have
			// not changed in between.
			ContentParameterCollection dependentParams;

			foreach (ContentParameter param in mContentParameters)
			{
				if (param != null)
				{
					dependentParams = new ContentParameterCollection();
					mManager.ExpressionDependsOn(param.Show, param, dependentParams);
					mManager.ExpressionDependsOn(param.State, param, dependentParams);
					
					foreach (ContentParameter paramToSubscribe in dependentParams.ToArray())
					{
						if (paramToSubscribe != null)
						{
							// Delegate removal matches by target and method, so each -= removes
							// one earlier subscription.
							paramToSubscribe.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
						}
					}
				}
			}
		}


		//***********************************************************
		//  UnInit
		//
		public void UnInit()
		{
			// unregister for parameter change events
			if (codeTwiceParameter != null)
			{
				// Removes the handlers that Init attached. The fields keep their references.
				codeTwiceParameter.ValueChanged -= new ParameterValueChangedHandler(codeTwiceParameter_ValueChanged);
			}
			if (codeRereadingDelayParameter != null)
			{
				codeRereadingDelayParameter.ValueChanged -= new ParameterValueChangedHandler(codeRereadingDelayParameter_ValueChanged);
			}
			if (rescanDelayParameter != null)
			{
				rescanDelayParameter.ValueChanged -= new ParameterValueChangedHandler(rescanDelayParameter_ValueChanged);
			}
			if (customTriggerDetectionParameter != null)
			{
				customTriggerDetectionParameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionParameter_ValueChanged);
			}
			if (customTriggerDetectionInvertPolarityParameter != null)
			{
				customTriggerDetectionInvertPolarityParameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionPolarityParameter_ValueChanged);
			}
			if (customTriggerDetectionThresholdParameter != null)
			{
				customTriggerDetectionThresholdParameter.ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionThresholdParameter_ValueChanged);
			}
			// Runs while mContentParameters still holds the parameters from the last Init.
			UnSubscribeDependentParams();
		}
		
		
		//*****************************************************************
		//  Manager
		//
		public override ManagerBase Manager
		{
			get
			{
				// Returns whatever was last assigned, even after a null assignment, because that
				// path does not clear the field.
				return mManager;
			}

			set
			{
				// A non-null manager is stored, and the pane is filled only if its SetupContainer
				// exists. Otherwise the manager is kept and the controls stay as they were.
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else
				{
					// UnInit runs only if a manager was set before. mManager keeps its old
					// reference afterwards.
					if (mManager != null)
						UnInit();
				}
			}
		}
		
		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.Browsable(false)]
		public override void Cut()
		{
			// A hidden pane does not handle the command.
			if (!Visible)
				return;
		}

		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.Browsable(false)]
		public override void Copy()
		{
			if (!Visible)
				return;

			// Only the threshold combo's text is copied, and only while it has focus. The second
			// argument keeps the data on the clipboard after the application exits.
			if (comboBoxTriggerDetectionThreshold.Focused)
			{
				Clipboard.SetDataObject(comboBoxTriggerDetectionThreshold.Text, true);
			}
		}

		[System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		System.ComponentModel.ReadOnly(true),
		System.ComponentModel.Browsable(false)]
		public override void Paste()
		{
			if (!Visible)
				return;

			Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
		}

		/// <summary>
		/// The central Show/State refresh. It is attached to every dependency parameter and is also
		/// called directly from SubscribeDependentParams and from the VisibleChanged handler.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null)
				return;

			// While hidden, this returns without changes. PresentationModeDialog_VisibleChanged
			// runs the refresh again when the pane reappears, so no update is lost.
			if (!Visible)
				return;
			
			if (codeTwiceParameter != null)
			{
				checkBoxCodeTwice.Visible = mManager.EvaluateExpression(codeTwiceParameter.Show, codeTwiceParameter);
				checkBoxCodeTwice.Enabled = mManager.EvaluateExpression(codeTwiceParameter.State, codeTwiceParameter);
			}
			if (rescanDelayParameter != null)
			{
				trackBarRescanDelay.Visible = labelRescanDelay.Visible = labelRescanDelayMin.Visible = labelRescanDelayMax.Visible = textBoxRescandelayVal.Visible = 
					mManager.EvaluateExpression(rescanDelayParameter.Show, rescanDelayParameter);
				trackBarRescanDelay.Enabled = labelRescanDelay.Enabled = labelRescanDelayMin.Enabled = labelRescanDelayMax.Enabled = textBoxRescandelayVal.Enabled = 
					mManager.EvaluateExpression(rescanDelayParameter.State, rescanDelayParameter);
			}
			if (codeRereadingDelayParameter != null)
			{
				trackBarRereadDelay.Visible = labelRereadDelay.Visible = labelRereadDelayMin.Visible = labelRereadDelayMax.Visible = textBoxRereadDelayVal.Visible = 
					mManager.EvaluateExpression(codeRereadingDelayParameter.Show, codeRereadingDelayParameter);
				trackBarRereadDelay.Enabled = labelRereadDelay.Enabled = labelRereadDelayMin.Enabled = labelRereadDelayMax.Enabled = textBoxRereadDelayVal.Enabled = 
					mManager.EvaluateExpression(codeRereadingDelayParameter.State, codeRereadingDelayParameter);
			}
			// The device check is repeated so the refresh cannot reveal the group on a device
			// where Init hid it.
			if (customTriggerDetectionParameter != null && mManager.IsDeviceIDOneOf(DeviceID.DM8400Classic))
			{
				groupBoxTriggerDetection.Visible = mManager.EvaluateExpression(customTriggerDetectionParameter.Show, customTriggerDetectionParameter);
				groupBoxTriggerDetection.Enabled = mManager.EvaluateExpression(customTriggerDetectionParameter.State, customTriggerDetectionParameter);
			}
			if (customTriggerDetectionInvertPolarityParameter != null)
			{
				radioButtonTriggerDetectionRisingEdge.Visible = radioButtonTriggerDetectionFallingEdge.Visible = 
					mManager.EvaluateExpression(customTriggerDetectionInvertPolarityParameter.Show, customTriggerDetectionInvertPolarityParameter);
				radioButtonTriggerDetectionRisingEdge.Enabled = radioButtonTriggerDetectionFallingEdge.Enabled = 
					mManager.EvaluateExpression(customTriggerDetectionInvertPolarityParameter.State, customTriggerDetectionInvertPolarityParameter);
			}
			if (customTriggerDetectionThresholdParameter != null)
			{
				// The layout is recomputed as in Init, and the expressions then decide only the
				// label and the combo. The track bar controls stay hidden.
				if (customTriggerDetectionThresholdParameter is EnumerationParameter)
				{
					trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = false;
					panelTriggerDetection.Height = comboBoxTriggerDetectionThreshold.Bounds.Bottom + 18;
                    Height = panelTriggerDetection.Bottom + 32;
					labelTriggerDetectionThreshold.Visible = comboBoxTriggerDetectionThreshold.Visible = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.Show, customTriggerDetectionThresholdParameter);
					labelTriggerDetectionThreshold.Enabled = comboBoxTriggerDetectionThreshold.Enabled = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.State, customTriggerDetectionThresholdParameter);
				}
				else if (customTriggerDetectionThresholdParameter is IntegerParameter)
				{
					// The combo stays hidden, and the expressions decide all five track bar
					// controls together.
					comboBoxTriggerDetectionThreshold.Visible = false;
					labelTriggerDetectionThreshold.Visible = trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible =
						labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.Show, customTriggerDetectionThresholdParameter);
					labelTriggerDetectionThreshold.Enabled = trackBarTriggerDetectionThreshold.Enabled = textBoxTriggerDetectionThreshold.Enabled =
						labelTriggerDetectionThresholdMin.Enabled = labelTriggerDetectionThresholdMax.Enabled = mManager.EvaluateExpression(customTriggerDetectionThresholdParameter.State, customTriggerDetectionThresholdParameter);
				}
			}
		}

		/// <summary>
		/// Runs only while visible, and PresentationModeDialog_VisibleChanged copies the value when
		/// the pane is shown. Setting Checked raises checkBoxCodeTwice_CheckedChanged, which writes
		/// the value back.
		/// </summary>
		private void codeTwiceParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (Visible)
				checkBoxCodeTwice.Checked = codeTwiceParameter.Value;
		}

		private void codeRereadingDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The track bar range comes only from Init, so a value outside that range makes
			// TrackBar throw ArgumentOutOfRangeException. The track bar's ValueChanged first
			// writes the bare number, and the next line adds the unit.
			trackBarRereadDelay.Value = codeRereadingDelayParameter.Value;
			textBoxRereadDelayVal.Text = codeRereadingDelayParameter.ValueString + " " +  codeRereadingDelayParameter.Unit;
		}

		/// <summary>
		/// Mirrors codeRereadingDelayParameter_ValueChanged for the rescan controls.
		/// </summary>
		private void rescanDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			trackBarRescanDelay.Value = rescanDelayParameter.Value;
			textBoxRescandelayVal.Text = rescanDelayParameter.ValueString + " " + rescanDelayParameter.Unit;
		}

		/// <summary>
		/// Keeps the two hidden radios in sync. Each Checked assignment raises a CheckedChanged
		/// handler that writes the same boolean back.
		/// </summary>
		private void customTriggerDetectionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			radioButtonTriggerDetectionStandard.Checked = !customTriggerDetectionParameter.Value;
			radioButtonTriggerDetectionCustom.Checked = customTriggerDetectionParameter.Value;
		}

		/// <summary>
		/// Checking the matching radio unchecks the other one in groupBoxPolarity.
		/// </summary>
		private void customTriggerDetectionPolarityParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			radioButtonTriggerDetectionRisingEdge.Checked = !customTriggerDetectionInvertPolarityParameter.Value;
			radioButtonTriggerDetectionFallingEdge.Checked = customTriggerDetectionInvertPolarityParameter.Value;
		}

		private void customTriggerDetectionThresholdParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (customTriggerDetectionThresholdParameter is EnumerationParameter)
			{
				// Maps the stored value to its localized item. Setting SelectedItem raises
				// comboBoxTriggerDetectionThreshold_SelectedIndexChanged, which maps it back
				// through ItemLocalizedToVal.
				comboBoxTriggerDetectionThreshold.SelectedItem = ((EnumerationParameter)customTriggerDetectionThresholdParameter).Val2ItemLocalized[((EnumerationParameter)customTriggerDetectionThresholdParameter).Value];
			}
			else if (customTriggerDetectionThresholdParameter is IntegerParameter)
			{
				// Raises the track bar's ValueChanged, and the text box then shows ValueString
				// without a unit.
				trackBarTriggerDetectionThreshold.Value = ((IntegerParameter)customTriggerDetectionThresholdParameter).Value;
				textBoxTriggerDetectionThreshold.Text = ((IntegerParameter)customTriggerDetectionThresholdParameter).ValueString;
			}
		}


		/// <summary>
		/// Handlers that skip work while hidden rely on this to resync when the pane is shown. Only
		/// the check box value is copied here, and the refresh call restores Visible and Enabled
		/// for every group.
		/// </summary>
		private void PresentationModeDialog_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				if (codeTwiceParameter != null)
					checkBoxCodeTwice.Checked = codeTwiceParameter.Value;
				
				paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			}
		}

		/// <summary>
		/// Fires both on user clicks and on programmatic Checked assignments from Init and
		/// codeTwiceParameter_ValueChanged.
		/// </summary>
		private void checkBoxCodeTwice_CheckedChanged(object sender, System.EventArgs e)
		{
			codeTwiceParameter.Value = checkBoxCodeTwice.Checked;
		}

		/// <summary>
		/// While dragging, only the text box follows the slider, as a bare number. The parameter is
		/// written on key release or mouse release.
		/// </summary>
		private void trackBarRereadDelay_ValueChanged(object sender, EventArgs e)
		{
			textBoxRereadDelayVal.Text = trackBarRereadDelay.Value.ToString();
		}

		/// <summary>
		/// Any key release on the focused track bar commits its value, and the text is then
		/// rewritten with the unit.
		/// </summary>
		private void trackBarRereadDelay_KeyUp(object sender, KeyEventArgs e)
		{
			codeRereadingDelayParameter.Value = trackBarRereadDelay.Value;
			textBoxRereadDelayVal.Text = codeRereadingDelayParameter.ValueString + " " + codeRereadingDelayParameter.Unit;
		}

		/// <summary>
		/// Commits the slider position when the mouse button is released after a drag or click.
		/// </summary>
		private void trackBarRereadDelay_MouseUp(object sender, MouseEventArgs e)
		{
			codeRereadingDelayParameter.Value = trackBarRereadDelay.Value;
			textBoxRereadDelayVal.Text = codeRereadingDelayParameter.ValueString + " " + codeRereadingDelayParameter.Unit;
		}

		/// <summary>
		/// Enter commits the typed number. Convert.ToInt32 throws FormatException for text such as
		/// "200 ms" or "", and OverflowException beyond the Int32 range. Any exception from the
		/// parameter setter is caught the same way, and the box reverts to ValueString without its
		/// unit.
		/// </summary>
		private void textBoxRereadDelayVal_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					// parse value
					codeRereadingDelayParameter.Value = Convert.ToInt32(textBoxRereadDelayVal.Text);
				}
				catch (Exception)
				{
					textBoxRereadDelayVal.Text = codeRereadingDelayParameter.ValueString;
				}
			}
		}

		/// <summary>
		/// Same parse and revert as the Enter key, applied when focus leaves the box, so edits are
		/// not lost by tabbing away.
		/// </summary>
		private void textBoxRereadDelayVal_Leave(object sender, EventArgs e)
		{
			try
			{
				// parse value
				codeRereadingDelayParameter.Value = Convert.ToInt32(textBoxRereadDelayVal.Text);
			}
			catch (Exception)
			{
				textBoxRereadDelayVal.Text = codeRereadingDelayParameter.ValueString;
			}
		}

		/// <summary>
		/// Rescan counterpart of trackBarRereadDelay_ValueChanged: it shows the bare number while
		/// dragging.
		/// </summary>
		private void trackBarRescanDelay_ValueChanged(object sender, EventArgs e)
		{
			textBoxRescandelayVal.Text = trackBarRescanDelay.Value.ToString();
		}

		/// <summary>
		/// Commits the rescan slider on any key release and shows the value with its unit.
		/// </summary>
		private void trackBarRescanDelay_KeyUp(object sender, KeyEventArgs e)
		{
			rescanDelayParameter.Value = trackBarRescanDelay.Value;
			textBoxRescandelayVal.Text = rescanDelayParameter.ValueString + " " + rescanDelayParameter.Unit;
		}

		/// <summary>
		/// Commits the rescan slider on mouse release.
		/// </summary>
		private void trackBarRescanDelay_MouseUp(object sender, MouseEventArgs e)
		{
			rescanDelayParameter.Value = trackBarRescanDelay.Value;
			textBoxRescandelayVal.Text = rescanDelayParameter.ValueString + " " + rescanDelayParameter.Unit;
		}

		/// <summary>
		/// Enter parses the typed rescan delay. On any exception, the box reverts to the stored
		/// ValueString.
		/// </summary>
		private void textBoxRescandelayVal_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					// parse value
					rescanDelayParameter.Value = Convert.ToInt32(textBoxRescandelayVal.Text);
				}
				catch (Exception)
				{
					textBoxRescandelayVal.Text = rescanDelayParameter.ValueString;
				}
			}
		}

		/// <summary>
		/// Parses the rescan delay when focus leaves the box, with the same revert on failure.
		/// </summary>
		private void textBoxRescandelayVal_Leave(object sender, EventArgs e)
		{
			try
			{
				// parse value
				rescanDelayParameter.Value = Convert.ToInt32(textBoxRescandelayVal.Text);
			}
			catch (Exception)
			{
				textBoxRescandelayVal.Text = rescanDelayParameter.ValueString;
			}
		}

		/// <summary>
		/// When Standard becomes checked, Custom unchecks, and both handlers write false, so the
		/// pair always leaves one consistent value.
		/// </summary>
		private void radioButtonTriggerDetectionStandard_CheckedChanged(object sender, EventArgs e)
		{
			customTriggerDetectionParameter.Value = !radioButtonTriggerDetectionStandard.Checked;
		}

		/// <summary>
		/// Writes true only while Custom is checked, which matches the negated write from the
		/// Standard handler.
		/// </summary>
		private void radioButtonTriggerDetectionCustom_CheckedChanged(object sender, EventArgs e)
		{
			customTriggerDetectionParameter.Value = radioButtonTriggerDetectionCustom.Checked;
		}

		/// <summary>
		/// Rising edge checked means polarity not inverted. This handler and the Falling edge
		/// handler write the same value when the pair toggles.
		/// </summary>
		private void radioButtonTriggerDetectionRisingEdge_CheckedChanged(object sender, EventArgs e)
		{
			customTriggerDetectionInvertPolarityParameter.Value = !radioButtonTriggerDetectionRisingEdge.Checked;
		}

		/// <summary>
		/// Falling edge checked sets the inverted-polarity value to true.
		/// </summary>
		private void radioButtonTriggerDetectionFallingEdge_CheckedChanged(object sender, EventArgs e)
		{
			customTriggerDetectionInvertPolarityParameter.Value = radioButtonTriggerDetectionFallingEdge.Checked;
		}

		/// <summary>
		/// The combo lists localized items, so the selected item is mapped back through
		/// ItemLocalizedToVal to the integer the parameter stores.
		/// </summary>
		private void comboBoxTriggerDetectionThreshold_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (customTriggerDetectionThresholdParameter is EnumerationParameter)
			{
				((EnumerationParameter)customTriggerDetectionThresholdParameter).Value = (int)((EnumerationParameter)customTriggerDetectionThresholdParameter).ItemLocalizedToVal[comboBoxTriggerDetectionThreshold.SelectedItem];
			}
		}
		
		/// <summary>
		/// Shows the parameter's stored ValueString, not the slider position, so the text changes
		/// only once a release commits the new value. It is also raised by Init and
		/// customTriggerDetectionThresholdParameter_ValueChanged.
		/// </summary>
		private void trackBarTriggerDetectionThreshold_ValueChanged(object sender, EventArgs e)
		{
			textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
		}

		/// <summary>
		/// Only an integer threshold is bound to the track bar. For an enumeration, the track bar
		/// is hidden and nothing is written.
		/// </summary>
		private void trackBarTriggerDetectionThreshold_KeyUp(object sender, KeyEventArgs e)
		{
			if (customTriggerDetectionThresholdParameter is IntegerParameter)
			{
				((IntegerParameter)customTriggerDetectionThresholdParameter).Value = trackBarTriggerDetectionThreshold.Value;
				textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
			}
		}

		/// <summary>
		/// Commits the slider position on mouse release, again only for an integer threshold.
		/// </summary>
		private void trackBarTriggerDetectionThreshold_MouseUp(object sender, MouseEventArgs e)
		{
			if (customTriggerDetectionThresholdParameter is IntegerParameter)
			{
				((IntegerParameter)customTriggerDetectionThresholdParameter).Value = trackBarTriggerDetectionThreshold.Value;
				textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
			}
		}

		/// <summary>
		/// Enter parses the typed threshold. For a non-integer parameter nothing is written, and a
		/// parse or setter failure restores ValueString.
		/// </summary>
		private void textBoxTriggerDetectionThreshold_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				try
				{
					if (customTriggerDetectionThresholdParameter is IntegerParameter)
					{
						((IntegerParameter)customTriggerDetectionThresholdParameter).Value = Convert.ToInt32(textBoxTriggerDetectionThreshold.Text);
					}
				}
				catch (Exception)
				{
					textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
				}
			}
		}

		/// <summary>
		/// Parses the threshold when focus leaves the box, with the same integer-only write and
		/// revert on failure.
		/// </summary>
		private void textBoxTriggerDetectionThreshold_Leave(object sender, EventArgs e)
		{
			try
			{
				if (customTriggerDetectionThresholdParameter is IntegerParameter)
				{
					((IntegerParameter)customTriggerDetectionThresholdParameter).Value = Convert.ToInt32(textBoxTriggerDetectionThreshold.Text);
				}
			}
			catch (Exception)
			{
				textBoxTriggerDetectionThreshold.Text = customTriggerDetectionThresholdParameter.ValueString;
			}
		}
	}
}
