/*
 * Binds camera regulation parameters from a setup's parameter tree to a page with two groups:
 * automatic (target brightness and maximum exposure) and manual (gain and exposure). Init looks up
 * each parameter by path and hides the controls of any parameter it does not find. It then loads
 * ranges and values into track bars, text boxes and combo boxes and subscribes to each parameter's
 * ValueChanged. UnInit removes those same subscriptions, so the two calls must be paired. User
 * edits go from control events straight into a parameter's Value, and parameter changes come back
 * through the ValueChanged handlers into the controls. paramToSubscribe_ValueChanged recomputes
 * visibility and enabled state from each parameter's Show and State expressions, and it runs again
 * each time the page becomes visible.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane page for the camera regulation settings: automatic regulation,
	/// target brightness, exposure and gain.
	/// </summary>
	public class CameraControlContainer : PaneTabPageBase
	{
		#region Class members

		/// <summary>
		/// Holds the setup's Id once Init has run; it stays -1 until then.
		/// </summary>
		private int mId = -1;

		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.GroupBox groupBoxAuto;
		/// <summary>
		/// Both radio buttons sit directly in panelBack, so WinForms makes them mutually exclusive:
		/// checking one unchecks the other, and CheckedChanged is raised on both.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonAuto;


		/// <summary>
		/// These path strings are the keys Init passes to the parameter tree's ContentDataObject; a
		/// key that returns null hides the matching controls.
		/// </summary>
		private string autoRegulationPathId = "/Camera/Auto regulation";

		private System.Windows.Forms.Label labelTargetBrightness;
		private string targetBrightnessPathId = "/Camera/Target brightness";
		private System.Windows.Forms.TrackBar trackBarBrightness;

		private System.Windows.Forms.GroupBox groupBoxManual;
		private System.Windows.Forms.RadioButton radioButtonManual;
		private System.Windows.Forms.Label labelGain;
		private System.Windows.Forms.Label labelExposure;

		/// <summary>
		/// This is the first exposure enumeration path. Init tries dm85x0_exposurePathId only when
		/// this lookup returns null and the device is one of the four IDs listed in Init.
		/// </summary>
		private string exposurePathId = "/Camera/IT5k Exposure [s]";	// exposure value parameter, IT5k only
		private string dm85x0_exposurePathId = "/Camera/Exposure [s]";	// dm85x0 only

		private System.Windows.Forms.TrackBar trackBarGain;

		// The following are static text labels used for min and max values

		private System.Windows.Forms.Label labelTargetBrightnessMin;
		private System.Windows.Forms.Label labelTargetBrightnessMax;
		private System.Windows.Forms.Label labelGainLowest;
		private System.Windows.Forms.Label labelGainHighest;


		/// <summary>
		/// The integer exposure parameter drives trackBarExposure and textBoxExposure, while the
		/// enumeration one drives comboBoxExposure; Init handles both, and both can be present at
		/// once.
		/// </summary>
		private string exposureIntegerPathId = "/Camera/Exposure [us]";			// exposure value parameter, Exposure [us]

		private string maxExposurePathId = "/Camera/Upper exposure limit";
		private string maxExposureIntegerPathId = "/Camera/Upper exposure limit [us]";
		/// <summary>
		/// Gain uses the same two-step lookup as exposure, with dm85x0_gainPathId as the second try
		/// under the same device check.
		/// </summary>
		private string gainPathId = "/Camera/IT5k Gain";				// IT5k only
		private string dm85x0_gainPathId = "/Camera/Gain";				// dm85x0 only

		private System.Windows.Forms.TextBox textBoxTargetBrightness;
		private System.Windows.Forms.TextBox textBoxGain;
		private System.Windows.Forms.ComboBox comboBoxExposure;
		private System.Windows.Forms.Label labelMaxExposure;
		private System.Windows.Forms.ComboBox comboBoxMaxExposure;
		private System.Windows.Forms.TrackBar trackBarExposure;
		private System.Windows.Forms.TrackBar trackBarMaximumExposure;
		private System.Windows.Forms.TextBox textBoxExposure;
		private System.Windows.Forms.TextBox textBoxMaximumExposure;
		private System.Windows.Forms.Label labelExpMaxVal;
		private System.Windows.Forms.Label labelExpMinVal;
		private System.Windows.Forms.Label labelMaxExpMaxVal;
		private System.Windows.Forms.Label labelMaxExpMinVal;
		/// <summary>
		/// The setup passed to Init, kept so UnInit can detach the name-change handler and
		/// UpdateTabPageText can read the translated name.
		/// </summary>
		DataObjects.SetupTree mSetup;

		/// <summary>
		/// Each parameter field stays null when its path is absent. Every visibility branch in
		/// Init, UnInit and paramToSubscribe_ValueChanged checks that null first.
		/// </summary>
		DataObjects.Parameters.BooleanParameter autoRegulationParameter = null;

		DataObjects.Parameters.IntegerParameter targetBrightnessParameter = null;

		DataObjects.Parameters.EnumerationParameter exposureParameter = null;

		DataObjects.Parameters.IntegerParameter exposureIntegerParameter = null;

		DataObjects.Parameters.EnumerationParameter maxExposureParameter = null;

		DataObjects.Parameters.IntegerParameter maxExposureIntegerParameter = null;

		DataObjects.Parameters.IntegerParameter gainParameter = null;

		/// <summary>
		/// Remembered between calls so that paramToSubscribe_ValueChanged can decide whether
		/// groupBoxManual is shown at all: it hides only when both flags are false.
		/// </summary>
		private bool gainVisible;
		private bool exposureVisible;

		private System.ComponentModel.Container components = null;

		#endregion

		#region Construction

		/// <summary>
		/// Constructor of camera control container.
		/// </summary>
		public CameraControlContainer()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when disposing is true; base.Dispose runs in
			// both cases.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the control tree. panelBack holds the two radio buttons at its left edge and the
		/// two 405 by 166 group boxes at y 8 and y 180, so each radio button lines up with the top
		/// of its group box. Init overwrites the track bar ranges and min/max label texts for each
		/// parameter it finds, and SetLanguage sets the captions. Every input event of the track
		/// bars, text boxes, combo boxes and radio buttons is wired here to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBoxManual = new System.Windows.Forms.GroupBox();
			this.labelExpMaxVal = new System.Windows.Forms.Label();
			this.labelExpMinVal = new System.Windows.Forms.Label();
			this.textBoxExposure = new System.Windows.Forms.TextBox();
			this.trackBarExposure = new System.Windows.Forms.TrackBar();
			this.comboBoxExposure = new System.Windows.Forms.ComboBox();
			this.textBoxGain = new System.Windows.Forms.TextBox();
			this.labelGainHighest = new System.Windows.Forms.Label();
			this.labelGainLowest = new System.Windows.Forms.Label();
			this.trackBarGain = new System.Windows.Forms.TrackBar();
			this.labelExposure = new System.Windows.Forms.Label();
			this.labelGain = new System.Windows.Forms.Label();
			this.groupBoxAuto = new System.Windows.Forms.GroupBox();
			this.labelMaxExpMaxVal = new System.Windows.Forms.Label();
			this.labelMaxExpMinVal = new System.Windows.Forms.Label();
			this.textBoxMaximumExposure = new System.Windows.Forms.TextBox();
			this.trackBarMaximumExposure = new System.Windows.Forms.TrackBar();
			this.labelMaxExposure = new System.Windows.Forms.Label();
			this.comboBoxMaxExposure = new System.Windows.Forms.ComboBox();
			this.textBoxTargetBrightness = new System.Windows.Forms.TextBox();
			this.labelTargetBrightnessMax = new System.Windows.Forms.Label();
			this.labelTargetBrightnessMin = new System.Windows.Forms.Label();
			this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.labelTargetBrightness = new System.Windows.Forms.Label();
			this.radioButtonManual = new System.Windows.Forms.RadioButton();
			this.radioButtonAuto = new System.Windows.Forms.RadioButton();
			this.panelBack.SuspendLayout();
			this.groupBoxManual.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
			this.groupBoxAuto.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMaximumExposure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxManual);
			this.panelBack.Controls.Add(this.groupBoxAuto);
			this.panelBack.Controls.Add(this.radioButtonManual);
			this.panelBack.Controls.Add(this.radioButtonAuto);
			this.panelBack.Location = new System.Drawing.Point(8, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(430, 357);
			this.panelBack.TabIndex = 0;
			// 
			// groupBoxManual
			// 
			this.groupBoxManual.Controls.Add(this.labelExpMaxVal);
			this.groupBoxManual.Controls.Add(this.labelExpMinVal);
			this.groupBoxManual.Controls.Add(this.textBoxExposure);
			this.groupBoxManual.Controls.Add(this.trackBarExposure);
			this.groupBoxManual.Controls.Add(this.comboBoxExposure);
			this.groupBoxManual.Controls.Add(this.textBoxGain);
			this.groupBoxManual.Controls.Add(this.labelGainHighest);
			this.groupBoxManual.Controls.Add(this.labelGainLowest);
			this.groupBoxManual.Controls.Add(this.trackBarGain);
			this.groupBoxManual.Controls.Add(this.labelExposure);
			this.groupBoxManual.Controls.Add(this.labelGain);
			this.groupBoxManual.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxManual.Location = new System.Drawing.Point(24, 180);
			this.groupBoxManual.Name = "groupBoxManual";
			this.groupBoxManual.Size = new System.Drawing.Size(405, 166);
			this.groupBoxManual.TabIndex = 1;
			this.groupBoxManual.TabStop = false;
			// 
			// labelExpMaxVal
			// 
			this.labelExpMaxVal.Location = new System.Drawing.Point(257, 137);
			this.labelExpMaxVal.Name = "labelExpMaxVal";
			this.labelExpMaxVal.Size = new System.Drawing.Size(66, 13);
			this.labelExpMaxVal.TabIndex = 18;
			this.labelExpMaxVal.Text = "max";
			this.labelExpMaxVal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelExpMinVal
			// 
			this.labelExpMinVal.AutoSize = true;
			this.labelExpMinVal.Location = new System.Drawing.Point(122, 137);
			this.labelExpMinVal.Name = "labelExpMinVal";
			this.labelExpMinVal.Size = new System.Drawing.Size(23, 13);
			this.labelExpMinVal.TabIndex = 17;
			this.labelExpMinVal.Text = "min";
			// 
			// textBoxExposure
			// 
			this.textBoxExposure.Location = new System.Drawing.Point(332, 121);
			this.textBoxExposure.MaxLength = 5;
			this.textBoxExposure.Name = "textBoxExposure";
			this.textBoxExposure.Size = new System.Drawing.Size(43, 20);
			this.textBoxExposure.TabIndex = 15;
			this.textBoxExposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxExposure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExposure_KeyDown);
			this.textBoxExposure.Leave += new System.EventHandler(this.textBoxExposure_Leave);
			// 
			// trackBarExposure
			// 
			this.trackBarExposure.LargeChange = 1500;
			this.trackBarExposure.Location = new System.Drawing.Point(121, 115);
			this.trackBarExposure.Name = "trackBarExposure";
			this.trackBarExposure.Size = new System.Drawing.Size(202, 45);
			this.trackBarExposure.TabIndex = 14;
			this.trackBarExposure.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarExposure.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarExposure_KeyUp);
			this.trackBarExposure.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarExposure_MouseUp);
			// 
			// comboBoxExposure
			// 
			this.comboBoxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExposure.Location = new System.Drawing.Point(254, 25);
			this.comboBoxExposure.Name = "comboBoxExposure";
			this.comboBoxExposure.Size = new System.Drawing.Size(121, 21);
			this.comboBoxExposure.TabIndex = 10;
			this.comboBoxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxExposure_SelectedIndexChanged);
			// 
			// textBoxGain
			// 
			this.textBoxGain.Location = new System.Drawing.Point(351, 56);
			this.textBoxGain.Name = "textBoxGain";
			this.textBoxGain.Size = new System.Drawing.Size(24, 20);
			this.textBoxGain.TabIndex = 9;
			this.textBoxGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGain_KeyDown);
			this.textBoxGain.Leave += new System.EventHandler(this.textBoxGain_Leave);
			// 
			// labelGainHighest
			// 
			this.labelGainHighest.Location = new System.Drawing.Point(238, 88);
			this.labelGainHighest.Name = "labelGainHighest";
			this.labelGainHighest.Size = new System.Drawing.Size(101, 20);
			this.labelGainHighest.TabIndex = 6;
			this.labelGainHighest.Text = "label1";
			this.labelGainHighest.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelGainLowest
			// 
			this.labelGainLowest.Location = new System.Drawing.Point(30, 88);
			this.labelGainLowest.Name = "labelGainLowest";
			this.labelGainLowest.Size = new System.Drawing.Size(101, 20);
			this.labelGainLowest.TabIndex = 5;
			this.labelGainLowest.Text = "label1";
			// 
			// trackBarGain
			// 
			this.trackBarGain.Location = new System.Drawing.Point(24, 56);
			this.trackBarGain.Maximum = 19;
			this.trackBarGain.Minimum = 1;
			this.trackBarGain.Name = "trackBarGain";
			this.trackBarGain.Size = new System.Drawing.Size(321, 45);
			this.trackBarGain.TabIndex = 3;
			this.trackBarGain.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarGain.Value = 1;
			this.trackBarGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarGain_KeyUp);
			this.trackBarGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseUp);
			// 
			// labelExposure
			// 
			this.labelExposure.Location = new System.Drawing.Point(30, 121);
			this.labelExposure.Name = "labelExposure";
			this.labelExposure.Size = new System.Drawing.Size(95, 29);
			this.labelExposure.TabIndex = 2;
			this.labelExposure.Text = "Exposure:";
			// 
			// labelGain
			// 
			this.labelGain.Location = new System.Drawing.Point(28, 28);
			this.labelGain.Name = "labelGain";
			this.labelGain.Size = new System.Drawing.Size(100, 23);
			this.labelGain.TabIndex = 1;
			this.labelGain.Text = "Gain:";
			// 
			// groupBoxAuto
			// 
			this.groupBoxAuto.Controls.Add(this.labelMaxExpMaxVal);
			this.groupBoxAuto.Controls.Add(this.labelMaxExpMinVal);
			this.groupBoxAuto.Controls.Add(this.textBoxMaximumExposure);
			this.groupBoxAuto.Controls.Add(this.trackBarMaximumExposure);
			this.groupBoxAuto.Controls.Add(this.labelMaxExposure);
			this.groupBoxAuto.Controls.Add(this.comboBoxMaxExposure);
			this.groupBoxAuto.Controls.Add(this.textBoxTargetBrightness);
			this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMax);
			this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMin);
			this.groupBoxAuto.Controls.Add(this.trackBarBrightness);
			this.groupBoxAuto.Controls.Add(this.labelTargetBrightness);
			this.groupBoxAuto.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxAuto.Location = new System.Drawing.Point(24, 8);
			this.groupBoxAuto.Name = "groupBoxAuto";
			this.groupBoxAuto.Size = new System.Drawing.Size(405, 166);
			this.groupBoxAuto.TabIndex = 0;
			this.groupBoxAuto.TabStop = false;
			// 
			// labelMaxExpMaxVal
			// 
			this.labelMaxExpMaxVal.Location = new System.Drawing.Point(257, 137);
			this.labelMaxExpMaxVal.Name = "labelMaxExpMaxVal";
			this.labelMaxExpMaxVal.Size = new System.Drawing.Size(66, 13);
			this.labelMaxExpMaxVal.TabIndex = 17;
			this.labelMaxExpMaxVal.Text = "max";
			this.labelMaxExpMaxVal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelMaxExpMinVal
			// 
			this.labelMaxExpMinVal.AutoSize = true;
			this.labelMaxExpMinVal.Location = new System.Drawing.Point(122, 137);
			this.labelMaxExpMinVal.Name = "labelMaxExpMinVal";
			this.labelMaxExpMinVal.Size = new System.Drawing.Size(23, 13);
			this.labelMaxExpMinVal.TabIndex = 16;
			this.labelMaxExpMinVal.Text = "min";
			// 
			// textBoxMaximumExposure
			// 
			this.textBoxMaximumExposure.Location = new System.Drawing.Point(332, 121);
			this.textBoxMaximumExposure.MaxLength = 5;
			this.textBoxMaximumExposure.Name = "textBoxMaximumExposure";
			this.textBoxMaximumExposure.Size = new System.Drawing.Size(43, 20);
			this.textBoxMaximumExposure.TabIndex = 14;
			this.textBoxMaximumExposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxMaximumExposure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMaximumExposure_KeyDown);
			this.textBoxMaximumExposure.Leave += new System.EventHandler(this.textBoxMaximumExposure_Leave);
			// 
			// trackBarMaximumExposure
			// 
			this.trackBarMaximumExposure.LargeChange = 1500;
			this.trackBarMaximumExposure.Location = new System.Drawing.Point(121, 115);
			this.trackBarMaximumExposure.Name = "trackBarMaximumExposure";
			this.trackBarMaximumExposure.Size = new System.Drawing.Size (202, 45);
			this.trackBarMaximumExposure.TabIndex = 13;
			this.trackBarMaximumExposure.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarMaximumExposure.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMaximumExposure_KeyUp);
			this.trackBarMaximumExposure.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMaximumExposure_MouseUp);
			// 
			// labelMaxExposure
			// 
			this.labelMaxExposure.Location = new System.Drawing.Point(30, 121);
			this.labelMaxExposure.Name = "labelMaxExposure";
			this.labelMaxExposure.Size = new System.Drawing.Size(95, 29);
			this.labelMaxExposure.TabIndex = 11;
			this.labelMaxExposure.Text = "Maximum exposure";
			// 
			// comboBoxMaxExposure
			// 
			this.comboBoxMaxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMaxExposure.Location = new System.Drawing.Point(254, 25);
			this.comboBoxMaxExposure.Name = "comboBoxMaxExposure";
			this.comboBoxMaxExposure.Size = new System.Drawing.Size(121, 21);
			this.comboBoxMaxExposure.TabIndex = 12;
			this.comboBoxMaxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxExposure_SelectedIndexChanged);
			// 
			// textBoxTargetBrightness
			// 
			this.textBoxTargetBrightness.Location = new System.Drawing.Point(351, 56);
			this.textBoxTargetBrightness.Name = "textBoxTargetBrightness";
			this.textBoxTargetBrightness.Size = new System.Drawing.Size(24, 20);
			this.textBoxTargetBrightness.TabIndex = 5;
			this.textBoxTargetBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTargetBrightness_KeyDown);
			this.textBoxTargetBrightness.Leave += new System.EventHandler(this.textBoxTargetBrightness_Leave);
			// 
			// labelTargetBrightnessMax
			// 
			this.labelTargetBrightnessMax.Location = new System.Drawing.Point(238, 88);
			this.labelTargetBrightnessMax.Name = "labelTargetBrightnessMax";
			this.labelTargetBrightnessMax.Size = new System.Drawing.Size(101, 19);
			this.labelTargetBrightnessMax.TabIndex = 4;
			this.labelTargetBrightnessMax.Text = "label1";
			this.labelTargetBrightnessMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelTargetBrightnessMin
			// 
			this.labelTargetBrightnessMin.Location = new System.Drawing.Point(30, 88);
			this.labelTargetBrightnessMin.Name = "labelTargetBrightnessMin";
			this.labelTargetBrightnessMin.Size = new System.Drawing.Size(101, 19);
			this.labelTargetBrightnessMin.TabIndex = 3;
			this.labelTargetBrightnessMin.Text = "label1";
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.LargeChange = 20;
			this.trackBarBrightness.Location = new System.Drawing.Point(24, 56);
			this.trackBarBrightness.Maximum = 255;
			this.trackBarBrightness.Name = "trackBarBrightness";
			this.trackBarBrightness.Size = new System.Drawing.Size(321, 45);
			this.trackBarBrightness.TabIndex = 2;
			this.trackBarBrightness.TickFrequency = 50;
			this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBrightness_KeyUp);
			this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseUp);
			// 
			// labelTargetBrightness
			// 
			this.labelTargetBrightness.Location = new System.Drawing.Point(28, 28);
			this.labelTargetBrightness.Name = "labelTargetBrightness";
			this.labelTargetBrightness.Size = new System.Drawing.Size(372, 25);
			this.labelTargetBrightness.TabIndex = 1;
			this.labelTargetBrightness.Text = "Target Brightness";
			// 
			// radioButtonManual
			// 
			this.radioButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonManual.Location = new System.Drawing.Point(7, 180);
			this.radioButtonManual.Name = "radioButtonManual";
			this.radioButtonManual.Size = new System.Drawing.Size(16, 24);
			this.radioButtonManual.TabIndex = 0;
			this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButtonManual_CheckedChanged_1);
			// 
			// radioButtonAuto
			// 
			this.radioButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonAuto.Location = new System.Drawing.Point(8, 8);
			this.radioButtonAuto.Name = "radioButtonAuto";
			this.radioButtonAuto.Size = new System.Drawing.Size(15, 24);
			this.radioButtonAuto.TabIndex = 0;
			this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged_1);
			// 
			// CameraControlContainer
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "CameraControlContainer";
			this.Size = new System.Drawing.Size(440, 360);
			this.VisibleChanged += new System.EventHandler(this.CameraControlContainer_VisibleChanged);
			this.panelBack.ResumeLayout(false);
			this.groupBoxManual.ResumeLayout(false);
			this.groupBoxManual.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarExposure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
			this.groupBoxAuto.ResumeLayout(false);
			this.groupBoxAuto.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMaximumExposure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region PaneTabPageBase overrides

		/// <summary>
		/// Languages this object based on resources corrently loaded.
		/// </summary>
		public override void SetLanguage()
		{
			// Group box captions come from the resource keys rbAuto and rbManual; the radio
			// buttons have no text of their own.
			groupBoxAuto.Text = UIResources.GetString("rbAuto");
			labelTargetBrightness.Text = UIResources.GetString("lblBrightness");
			groupBoxManual.Text = UIResources.GetString("rbManual");
			labelGain.Text = UIResources.GetString("lblGain");
			labelGainLowest.Text = UIResources.GetString("lblGainLowest");
			labelGainHighest.Text = UIResources.GetString("lblGainHighest");

			// Combos are refilled only for enumeration parameters that Init found, so calling
			// SetLanguage before Init leaves both combos without items.
			if(exposureParameter != null)
			{
				labelExposure.Text = UIResources.GetString("lblExposure");
				PaneUtils.InitEnumerationCombo(comboBoxExposure, exposureParameter);
			}

			if(maxExposureParameter != null)
			{
				labelMaxExposure.Text = UIResources.GetString("lblMaxExposure");
				PaneUtils.InitEnumerationCombo(comboBoxMaxExposure, maxExposureParameter);
			}

			// These checks run after the enumeration branches, so when both kinds of exposure
			// parameter exist the microsecond captions win.
			if(exposureIntegerParameter != null)
				labelExposure.Text = UIResources.GetString("lblExposure_us");

			if(maxExposureIntegerParameter != null)
				labelMaxExposure.Text = UIResources.GetString("lblMaxExposure_us");
		}

		/// <summary>
		/// Used to get a list of all of the parameter and parameter centric
		/// command objects owned by this class.
		/// </summary>
		/// <returns>
		/// <para>
		/// <see cref="ArrayList"/> containing all parameters of this object.
		/// </para>
		/// </returns>
		public ArrayList GetParameters()
		{
			// Returns the inherited list itself, not a copy, so a caller holding it sees the list
			// cleared and refilled by each later Init.
			return mContentParameters;
		}

		/// <summary>
		/// Initializes this object according to Setup with specified 
		/// ManagerBase
		/// </summary>
		/// <param name="setup">
		/// Specifies initialization setup.
		/// </param>
		/// <param name="manager">
		/// ManagerBase specifies control's logic.
		/// </param>
		public void Init( DataObjects.SetupTree setup,UIBase.ManagerBase manager )
		{
			// Clearing first keeps a repeated Init from listing parameters twice. The ValueChanged
			// subscriptions below are not cleared here, so UnInit must run before Init is called
			// again.
			mContentParameters.Clear();

			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 2));

			mSetup = setup;
			mId = mSetup.Id;
			mManager = manager;

			// Keeps the tab text in step with the setup's translated name; UnInit detaches this
			// handler through mSetup.
			setup.NameTranslatedChanged += 
				new EventHandler(Setup_NameChanged);

			UpdateTabPageText();

			// auto is reused three times: first to show groupBoxAuto when auto regulation is
			// found, then to show it for the maximum exposure parameters, and last to show
			// groupBoxManual.
			bool auto = false; // virtual enable the auto group box


			// Auto Regulation (BooleanParameter - [true, false])
			autoRegulationParameter = 
				(DataObjects.Parameters.BooleanParameter)((DataObjects.ParameterTree)setup).ContentDataObject(autoRegulationPathId);

			// Without auto regulation, both radio buttons hide. The group boxes can still show
			// through their own parameters.
			if (null == autoRegulationParameter)
			{
				// Autoregulation parameter represents a feature that is not supported by this unit at all!
				radioButtonAuto.Visible = false;
				radioButtonManual.Visible = false;
			}
			else
			{
				mContentParameters.Add(autoRegulationParameter);
				AddTableViewNode(new TableViewBooleanNode(
					groupBoxAuto,
					autoRegulationParameter));

				radioButtonAuto.Visible = true;
				radioButtonManual.Visible = true;

				
				// Initialize radio buttons
				bool value = autoRegulationParameter.Value;
				// Checking a radio raises CheckedChanged on both buttons.
				// radioButtonAuto_CheckedChanged_1 writes back only when the value differs, so
				// this initial check leaves the parameter unchanged.
				if(value)
					radioButtonAuto.Checked = true;
				else 
					radioButtonManual.Checked = true;
				
				auto = true;  // virtual enable the auto group box

				autoRegulationParameter.ValueChanged +=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					autoRegulationParameter_ValueChanged);
			}

			// Target brightness (IntegerParameter - [0-255])
			targetBrightnessParameter = 
				(DataObjects.Parameters.IntegerParameter)((DataObjects.ParameterTree)setup).ContentDataObject(targetBrightnessPathId);

			if (null == targetBrightnessParameter)
			{
				// Target brightness parameter represents a feature that is not supported by this unit at all!
				trackBarBrightness.Visible = false;
				textBoxTargetBrightness.Visible = false;
				labelTargetBrightness.Visible = false;
				labelTargetBrightnessMax.Visible = false;
				labelTargetBrightnessMin.Visible = false;
			}
			else
			{
				mContentParameters.Add(targetBrightnessParameter);
				AddTableViewNode(new TableViewIntegerNode(
					labelTargetBrightness,
					targetBrightnessParameter));

				trackBarBrightness.Visible = true;
				// The track bar's Text is not shown by the control; the value the user sees comes
				// from textBoxTargetBrightness and the bar position.
				trackBarBrightness.Text = targetBrightnessParameter.ValueString;

				textBoxTargetBrightness.Visible = true;
				textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;

				// Maximum is set before Minimum and Value. TrackBar throws
				// ArgumentOutOfRangeException for a Value outside Minimum..Maximum, so the
				// parameter's Value must lie within its own Min and Max. For example, Min 0, Max
				// 255 and Value 128 put the bar in the middle of the designer's range.
				trackBarBrightness.Maximum	= targetBrightnessParameter.Max;
				trackBarBrightness.Minimum	= targetBrightnessParameter.Min;
				trackBarBrightness.Value	= targetBrightnessParameter.Value;

				labelTargetBrightnessMin.Text	= targetBrightnessParameter.Min.ToString();
				labelTargetBrightnessMax.Text	= targetBrightnessParameter.Max.ToString();

				targetBrightnessParameter.ValueChanged +=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					targetBrightnessParameter_ValueChanged);
			}
			
			// Disable auto parameters group box if not sure that we need it
			if (auto)
				groupBoxAuto.Visible = true;
			else
				groupBoxAuto.Visible = false;

			// From here auto follows only the maximum exposure parameters, and its result below
			// replaces the groupBoxAuto decision made above. A unit that has auto regulation but
			// neither maximum exposure form therefore ends Init with groupBoxAuto hidden.
			auto = false; // reuse auto var


			// Maximum exposure (EnumerationParameter)
			maxExposureParameter = 
				(DataObjects.Parameters.EnumerationParameter)((DataObjects.ParameterTree)setup).ContentDataObject(maxExposurePathId);

			if (null == maxExposureParameter)
			{
				// maxExposure parameter represents a feature that is not supported by this unit at all!
				comboBoxMaxExposure.Visible = false;
				labelMaxExposure.Visible	= false;
			}
			else
			{
				mContentParameters.Add(maxExposureParameter);
				AddTableViewNode(new TableViewEnumerationNode(
					labelMaxExposure,
					maxExposureParameter));

				comboBoxMaxExposure.Visible = true;
				labelMaxExposure.Visible	= true;
				// Moves the combo from its designer row (y 25) down to textBoxMaximumExposure's
				// row (y 121), where the integer track bar sits when that form exists.
				comboBoxMaxExposure.Top	    = textBoxMaximumExposure.Top;

				// Set flag that sure we need to show group box "Auto settings"
				auto = true;

				// Initialize combobox
				PaneUtils.InitEnumerationCombo(comboBoxMaxExposure, maxExposureParameter);

				// The handler selects the localized item for the new value, which keeps the combo
				// in step with changes made elsewhere.
				maxExposureParameter.ValueChanged +=
					new DataObjects.Parameters.ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
			}

			// Maximum exposure improved (IntegerParameter)
			maxExposureIntegerParameter = 
				(DataObjects.Parameters.IntegerParameter)((DataObjects.ParameterTree)setup).ContentDataObject(maxExposureIntegerPathId);

			if (null == maxExposureIntegerParameter)
			{
				// Upper exposure limit parameter represents a feature that is not supported by this unit at all!
				trackBarMaximumExposure.Visible = false;
				textBoxMaximumExposure.Visible = false;
				labelMaxExpMinVal.Visible = false;
				labelMaxExpMaxVal.Visible = false;
			}
			else
			{
				mContentParameters.Add(maxExposureIntegerParameter);
				AddTableViewNode(new TableViewIntegerNode(
					labelMaxExposure,
					maxExposureIntegerParameter));

				trackBarMaximumExposure.Visible = true;
				trackBarMaximumExposure.Text = maxExposureIntegerParameter.ValueString;

				textBoxMaximumExposure.Visible = true;
				textBoxMaximumExposure.Text = maxExposureIntegerParameter.ValueString;

				// Same ordering rule as the brightness bar: the range is loaded before Value so
				// that Value falls inside it.
				trackBarMaximumExposure.Maximum	= maxExposureIntegerParameter.Max;
				trackBarMaximumExposure.Minimum	= maxExposureIntegerParameter.Min;
				trackBarMaximumExposure.Value	= maxExposureIntegerParameter.Value;

				labelMaxExpMinVal.Visible = true;
				labelMaxExpMinVal.Text	= maxExposureIntegerParameter.Min.ToString();

				labelMaxExpMaxVal.Visible = true;
				labelMaxExpMaxVal.Text	= maxExposureIntegerParameter.Max.ToString();

				maxExposureIntegerParameter.ValueChanged +=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					maxExposureIntegerParameter_ValueChanged);
			}

			// labelMaxExposure is shared by both maximum exposure forms. It is shown if either
			// form was found, which undoes the hide from the enumeration branch when only the
			// integer form exists.
			if(maxExposureParameter != null || maxExposureIntegerParameter != null)
			{
				labelMaxExposure.Visible = true;
				auto = true;
			}
			else
				labelMaxExposure.Visible = false;

			// reenable the auto group box
			if (auto)
				groupBoxAuto.Visible = true;
			else
				groupBoxAuto.Visible = false;

			auto = false; // reuse auto var

			// Exposure (EnumerationParameter)
			exposureParameter = 
				(DataObjects.Parameters.EnumerationParameter)((DataObjects.ParameterTree)setup).ContentDataObject(exposurePathId);

			// The second path is tried only for the listed device IDs. For any other device, a
			// missing first path leaves exposureParameter null.
			if (null == exposureParameter)
			{
				// in case of dm85x0 get the parameter exposure in another path
				if(mManager.IsDeviceIDOneOf(Cognex.GalnoRia.DataMan.Data.DeviceID.DM8500, Cognex.GalnoRia.DataMan.Data.DeviceID.DM8600, Cognex.GalnoRia.DataMan.Data.DeviceID.DMXpress, Cognex.GalnoRia.DataMan.Data.DeviceID.rML) )
				{
					exposureParameter = 
						(DataObjects.Parameters.EnumerationParameter)((DataObjects.ParameterTree)setup).ContentDataObject(dm85x0_exposurePathId);
				}
			}

			if (null == exposureParameter)
			{
				// Exposure parameter represents a feature that is not supported by this unit at all!
				exposureVisible = false;
				comboBoxExposure.Visible = false;
				labelExposure.Visible = false;
			}
			else
			{
				mContentParameters.Add(exposureParameter);

				AddTableViewNode(new TableViewEnumerationNode(
					labelExposure,
					exposureParameter));

				exposureVisible = true;  // enable the group box
				comboBoxExposure.Visible = true;
				// Same move as the maximum exposure combo: from y 25 onto textBoxExposure's row at
				// y 121.
				comboBoxExposure.Top	= textBoxExposure.Top;
				labelExposure.Visible	= true;

				// virtual enable the manual group box
				auto = true;

				// Initialize combobox
				PaneUtils.InitEnumerationCombo(comboBoxExposure, exposureParameter);

				exposureParameter.ValueChanged +=
					new DataObjects.Parameters.ParameterValueChangedHandler(exposureParameter_ValueChanged);
			}

			// Exposure improved (IntegerParameter)
			exposureIntegerParameter = 
				(DataObjects.Parameters.IntegerParameter)((DataObjects.ParameterTree)setup).ContentDataObject(exposureIntegerPathId);

			if (null == exposureIntegerParameter)
			{
				// Exposure parameter represents a feature that is not supported by this unit at all!
				exposureVisible = false;
				trackBarExposure.Visible = false;
				textBoxExposure.Visible = false;
				labelExposure.Visible = false;
				labelExpMinVal.Visible = false;
				labelExpMaxVal.Visible = false;
			}
			else
			{
				mContentParameters.Add(exposureIntegerParameter);
				AddTableViewNode(new TableViewIntegerNode(
					labelExposure,
					exposureIntegerParameter));

				exposureVisible = true;
				trackBarExposure.Visible = true;
				trackBarExposure.Text = exposureIntegerParameter.ValueString;

				textBoxExposure.Visible = true;
				textBoxExposure.Text = exposureIntegerParameter.ValueString;

				// Range first, then Value, so that TrackBar accepts the parameter's current value.
				trackBarExposure.Maximum	= exposureIntegerParameter.Max;
				trackBarExposure.Minimum	= exposureIntegerParameter.Min;
				trackBarExposure.Value		= exposureIntegerParameter.Value;

				labelExposure.Visible = true;
				labelExpMinVal.Visible = true;
				labelExpMinVal.Text	= exposureIntegerParameter.Min.ToString();

				labelExpMaxVal.Visible = true;
				labelExpMaxVal.Text	= exposureIntegerParameter.Max.ToString();
				auto = true;  // virtual enable the manual group box

				exposureIntegerParameter.ValueChanged +=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					exposureIntegerParameter_ValueChanged);
			}

			// labelExposure serves both exposure forms, so it shows when either one exists, and
			// auto is set again for the manual group.
			if(exposureParameter != null || exposureIntegerParameter != null)
			{
				labelExposure.Visible = true;
				auto = true;
			}
			else
				labelExposure.Visible = false;

			// Gain (IntegerParameter - [1-19])
			gainParameter = 
				(DataObjects.Parameters.IntegerParameter)((DataObjects.ParameterTree)setup).ContentDataObject(gainPathId);

			// Same two-step lookup as exposure, with the same device check.
			if (null == gainParameter)
			{
				// in case of dm85x0 get the parameter gain in another path
				if(mManager.IsDeviceIDOneOf(Cognex.GalnoRia.DataMan.Data.DeviceID.DM8500, Cognex.GalnoRia.DataMan.Data.DeviceID.DM8600, Cognex.GalnoRia.DataMan.Data.DeviceID.DMXpress, Cognex.GalnoRia.DataMan.Data.DeviceID.rML) )
				{
					gainParameter = 
						(DataObjects.Parameters.IntegerParameter)((DataObjects.ParameterTree)setup).ContentDataObject(dm85x0_gainPathId);
				}
			}

			if (null == gainParameter)
			{
				// Gain parameter represents a feature that is not supported by this unit at all!
				gainVisible = false;
				trackBarGain.Visible = false;
				labelGain.Visible = false;
				labelGainHighest.Visible = false;
				labelGainLowest.Visible = false;
				textBoxGain.Visible = false;
			}
			else
			{
				mContentParameters.Add(gainParameter);
				AddTableViewNode(new TableViewIntegerNode(
					labelGain,
					gainParameter));

				gainVisible = true;
				trackBarGain.Visible = true;
				labelGain.Visible = true;
				labelGainHighest.Visible = true;
				labelGainLowest.Visible = true;
				textBoxGain.Visible = true;
				auto = true;  // virtual enable the manual group box

				textBoxGain.Text = gainParameter.ValueString;
				// Here Minimum is set before Maximum, unlike the other bars; the designer range is
				// 1 to 19. With Step 2, the arrow keys move the bar by 2 and Page Up or Page Down
				// by 10.
				trackBarGain.Minimum    = gainParameter.Min;
				trackBarGain.Maximum    = gainParameter.Max;
				trackBarGain.Value		= gainParameter.Value;
				trackBarGain.SmallChange= gainParameter.Step;
				trackBarGain.LargeChange= 5 * gainParameter.Step;

				gainParameter.ValueChanged +=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					gainParameter_ValueChanged);
			}

			// Disable manual group box if not sure that we need it
			if (auto)
				groupBoxManual.Visible = true;
			else
				groupBoxManual.Visible = false;

			// Subscribing for changes and set current state of dependent parameters
			SubscribeDependentParams();
		}
		
		/// <summary>
		/// Uninitializes this object
		/// </summary>
		/// <param name="setup">
		/// Specifies current setup
		/// </param>
		/// <param name="manager">
		/// ManagerBase specifies control's logic.
		/// </param>
		public void UnInit(DataObjects.SetupTree setup, UIBase.ManagerBase manager)
		{
			// Each -= builds a new delegate. C# removes a handler that matches on target and
			// method, so these detach exactly what Init attached. UnInit ignores its arguments and
			// works only from the fields.
			if (null != mSetup)
			{
				mSetup.NameTranslatedChanged -=
					new EventHandler(Setup_NameChanged);
			}

			if (null != autoRegulationParameter)
			{
				autoRegulationParameter.ValueChanged -=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					autoRegulationParameter_ValueChanged);
			}

			if (null != targetBrightnessParameter)
			{
				targetBrightnessParameter.ValueChanged -=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					targetBrightnessParameter_ValueChanged);
			}

			if (null != exposureParameter)
			{
				exposureParameter.ValueChanged -=
					new DataObjects.Parameters.ParameterValueChangedHandler(exposureParameter_ValueChanged);
			}

			if (null != exposureIntegerParameter)
			{
				exposureIntegerParameter.ValueChanged -=
					new DataObjects.Parameters.ParameterValueChangedHandler(exposureIntegerParameter_ValueChanged);
			}

			if (null != maxExposureParameter)
			{
				maxExposureParameter.ValueChanged -=
					new DataObjects.Parameters.ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
			}

			if (null != maxExposureIntegerParameter)
			{
				maxExposureIntegerParameter.ValueChanged -=
					new DataObjects.Parameters.ParameterValueChangedHandler(maxExposureIntegerParameter_ValueChanged);
			}

			if (null != gainParameter)
			{
				gainParameter.ValueChanged -=
					new DataObjects.Parameters.ParameterValueChangedHandler(
					gainParameter_ValueChanged);
			}

			// Unsubscribing from changes of dependent params
			UnSubscribeDependentParams();

			// Table view nodes are cleared here as well as in Init, so none stay behind after the
			// page is uninitialized.
			ClearTableViewNodes();

			UnInitPaneTabPageBase();
		}

		/// <summary>
		/// Updates this object's tabpage text.
		/// </summary>
		private void UpdateTabPageText()
		{
			if( null != mSetup )
			{
				// A null translated name shows as an empty tab caption rather than leaving the
				// previous text.
				this.Text = (null == mSetup.NameTranslated ? "" : mSetup.NameTranslated);
			}
		}

		/// <summary>
		/// Cuts the selected text of the focused text box.
		/// </summary>
		[ReadOnly(true), Browsable(false), 
		 Description("This object provides all the actual background funtionality of the Setup Tool.\n"+
		 "It is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			// A hidden page returns at once and never touches the text boxes or the clipboard.
			// Otherwise only the focused text box with a non-empty selection is cut.
			if(!this.Visible)
				return;

			if( textBoxTargetBrightness.SelectionLength > 0 &&
				textBoxTargetBrightness.Focused)
			{
				textBoxTargetBrightness.Cut();
			}

			if( textBoxGain.SelectionLength > 0 &&
				textBoxGain.Focused)
			{
				textBoxGain.Cut();
			}

			if( textBoxMaximumExposure.SelectionLength > 0 &&
				textBoxMaximumExposure.Focused)
			{
				textBoxMaximumExposure.Cut();
			}

			if( textBoxExposure.SelectionLength > 0 &&
				textBoxExposure.Focused)
			{
				textBoxExposure.Cut();
			}
		}

		/// <summary>
		/// Copies the selected text of the focused text box or the text
		/// of the focused combo box to the clipboard.
		/// </summary>
		[ReadOnly(true), Browsable(false), 
		 Description("This object provides all the actual background funtionality of the Setup Tool.\n"+
		 "It is analgous to the Model from the MVC pattern.")]
		public override void Copy()
		{
			if(!this.Visible)
				return;

			if( textBoxTargetBrightness.SelectionLength > 0 &&
				textBoxTargetBrightness.Focused)
			{
				textBoxTargetBrightness.Copy();
			}

			if( textBoxGain.SelectionLength > 0 &&
				textBoxGain.Focused)
			{
				textBoxGain.Copy();
			}

			if( textBoxMaximumExposure.SelectionLength > 0 &&
				textBoxMaximumExposure.Focused)
			{
				textBoxMaximumExposure.Copy();
			}

			if( textBoxExposure.SelectionLength > 0 &&
				textBoxExposure.Focused)
			{
				textBoxExposure.Copy();
			}
			// Both combos are DropDownList style and have no selectable text, so their whole
			// display text is copied. The true argument keeps the data on the clipboard after the
			// application exits.
			if( comboBoxExposure.Focused) 
			{
				Clipboard.SetDataObject(comboBoxExposure.Text, true);
			}
			if( comboBoxMaxExposure.Focused) 
			{
				Clipboard.SetDataObject(comboBoxMaxExposure.Text, true);
			}

		}

		/// <summary>
		/// Pastes clipboard text into the focused text box.
		/// </summary>
		[ReadOnly(true), Browsable(false), 
		 Description("This object provides all the actual background funtionality of the Setup Tool.\n"+
		 "It is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			if(!this.Visible)
				return;

			// Pastes only when the clipboard holds text. The pasted value is parsed and applied
			// later, when the box sees Return or loses focus.
			if(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
			{
				if( textBoxTargetBrightness.Focused) 
				{
					textBoxTargetBrightness.Paste( );
				}
				if( textBoxGain.Focused) 
				{
					textBoxGain.Paste( );
				}
				if( textBoxMaximumExposure.Focused) 
				{
					textBoxMaximumExposure.Paste( );
				}

				if( textBoxExposure.Focused) 
				{
					textBoxExposure.Paste( );
				}
			}
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Method handles the AutoRegulation value changed event.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void autoRegulationParameter_ValueChanged(
				object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Returns while the page is hidden; CameraControlContainer_VisibleChanged reloads the
			// radio state when the page is shown again.
			if ( !(this.Visible) )
				return;

			bool value = autoRegulationParameter.Value;
			if(value)
				radioButtonAuto.Checked = true;
			else 
				radioButtonManual.Checked = true;
		}

		/// <summary>
		/// Method handles the exposure value changed event.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void exposureParameter_ValueChanged(
			object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Val2ItemLocalized maps the value to its localized item. Selecting that item raises
			// SelectedIndexChanged when the selection moves, and
			// comboBoxExposure_SelectedIndexChanged then writes the same value back.
			comboBoxExposure.SelectedItem = exposureParameter.Val2ItemLocalized[exposureParameter.Value];
		}

		/// <summary>
		/// Method handles the exposure value changed event.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void exposureIntegerParameter_ValueChanged(
			object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Setting TrackBar.Value from code raises no MouseUp or KeyUp, so this update does not
			// write back to the parameter.
			trackBarExposure.Value	= exposureIntegerParameter.Value;
			textBoxExposure.Text	= exposureIntegerParameter.ValueString;
		}

		/// <summary>
		/// Method handles the maximum exposure value changed event.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void maxExposureParameter_ValueChanged(
			object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Same round trip as the exposure combo: the selection change writes the same value
			// back through comboBoxMaxExposure_SelectedIndexChanged.
			comboBoxMaxExposure.SelectedItem = maxExposureParameter.Val2ItemLocalized[maxExposureParameter.Value];
		}

		/// <summary>
		/// Method handles the maximum exposure value changed event.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void maxExposureIntegerParameter_ValueChanged(
			object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			trackBarMaximumExposure.Value = maxExposureIntegerParameter.Value;
			textBoxMaximumExposure.Text   = maxExposureIntegerParameter.ValueString;
		}

		/// <summary>
		/// Method handles the gain value changed event.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void gainParameter_ValueChanged(
			object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// The bar and the box both mirror the parameter, so an edit made through either one
			// shows in the other after the parameter raises ValueChanged.
			trackBarGain.Text		= gainParameter.ValueString;
			trackBarGain.Value		= gainParameter.Value;
			textBoxGain.Text		= gainParameter.ValueString;
		}

		/// <summary>
		/// Method handles the target brightness value changed event.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void targetBrightnessParameter_ValueChanged(
			object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Same mirroring as gain: the value goes to the bar position and to the text box.
			trackBarBrightness.Text		= targetBrightnessParameter.ValueString;
			trackBarBrightness.Value	= targetBrightnessParameter.Value;
			textBoxTargetBrightness.Text= targetBrightnessParameter.ValueString;
		}

		/// <summary>
		/// Method handles the setup name changed event.
		/// Required to update the tab page text.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		private void Setup_NameChanged(object sender, EventArgs e)
		{
			UpdateTabPageText();
		}

		#region Radio buttons

		private void radioButtonAuto_CheckedChanged_1(object sender, System.EventArgs e)
		{
			// Compares before writing, so checking a radio from code to match the parameter does
			// not write the same value back. When Manual is checked, Auto becomes unchecked, this
			// handler runs, and the parameter is set to false.
			if(autoRegulationParameter.Value != radioButtonAuto.Checked)
			{
				autoRegulationParameter.Value = radioButtonAuto.Checked;
			}
		}

		private void radioButtonManual_CheckedChanged_1(object sender, System.EventArgs e)
		{
		
			// Runs only when Manual becomes checked. It starts the worker returned by
			// GetGetOneWorker for each exposure parameter that exists.
			if(radioButtonManual.Checked && exposureParameter != null)
			{
				mManager.GetGetOneWorker(exposureParameter.ParameterPathIdentifier).StartWorker();
			}

			if(radioButtonManual.Checked && exposureIntegerParameter != null)
			{
				mManager.GetGetOneWorker(exposureIntegerParameter.ParameterPathIdentifier).StartWorker();
			}
		}

		private void trackBarBrightness_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Uses MouseUp and KeyUp rather than Scroll, so the parameter is written once per
			// release instead of on every step of a drag.
			targetBrightnessParameter.Value = trackBarBrightness.Value;
		}

		private void trackBarBrightness_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			targetBrightnessParameter.Value = trackBarBrightness.Value;
		}

		private void trackBarGain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			gainParameter.Value = trackBarGain.Value;
		}

		private void trackBarGain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			gainParameter.Value = trackBarGain.Value;
		}

		private void textBoxGain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Return commits here; other keys just edit the text until Return or Leave.
			if (e.KeyCode == System.Windows.Forms.Keys.Return) 
			{
				try
				{
					// Text "7" parses to 7 and is written. Text such as "x", or an empty box,
					// makes Int32.Parse throw FormatException. Any exception, including one from
					// the parameter setter, restores the box to the parameter's current
					// ValueString.
					Int32 val = Int32.Parse(this.textBoxGain.Text);
					gainParameter.Value = val;
				}
				catch(Exception )
				{
					textBoxGain.Text = gainParameter.ValueString;
				}
			}
		}

		private void textBoxGain_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Leaving the box commits too, so tabbing away applies the edit; Return followed
				// by Leave writes the same value twice.
				Int32 val = Int32.Parse(this.textBoxGain.Text);
				gainParameter.Value = val;
			}
			catch(Exception )
			{
				textBoxGain.Text = gainParameter.ValueString;
			}

		}

		private void textBoxTargetBrightness_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return) 
			{
				try
				{
					// Same parse-or-restore steps as the gain box, applied to target brightness.
					Int32 val = Int32.Parse(this.textBoxTargetBrightness.Text);
					targetBrightnessParameter.Value = val;
				}
				catch(Exception )
				{
					textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
				}
			}
		}

		private void textBoxTargetBrightness_Leave(object sender, System.EventArgs e)
		{
			try
			{
				Int32 val = Int32.Parse(this.textBoxTargetBrightness.Text);
				targetBrightnessParameter.Value = val;
			}
			catch(Exception )
			{
				textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
			}
		}

		private void comboBoxExposure_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// ItemLocalizedToVal turns the selected localized item back into the parameter value;
			// the cast to int unboxes the stored value.
			exposureParameter.Value = (int)exposureParameter.ItemLocalizedToVal[comboBoxExposure.SelectedItem];
		}

		private void trackBarExposure_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			exposureIntegerParameter.Value = trackBarExposure.Value;
		}

		private void trackBarExposure_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			exposureIntegerParameter.Value = trackBarExposure.Value;
		}

		private void textBoxExposure_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return) 
			{
				try
				{
					// With MaxLength 5, the box accepts at most five characters, so the largest
					// value typed in is 99999.
					Int32 val = Int32.Parse(this.textBoxExposure.Text);
					exposureIntegerParameter.Value = val;
				}
				catch(Exception )
				{
					textBoxExposure.Text = exposureIntegerParameter.ValueString;
				}
			}
		}

		private void textBoxExposure_Leave(object sender, System.EventArgs e)
		{
			try
			{
				Int32 val = Int32.Parse(this.textBoxExposure.Text);
				exposureIntegerParameter.Value = val;
			}
			catch(Exception )
			{
				textBoxExposure.Text = exposureIntegerParameter.ValueString;
			}
		}

		private void comboBoxMaxExposure_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reverse lookup from the selected localized item to the value, as for the exposure
			// combo.
			maxExposureParameter.Value = (int)maxExposureParameter.ItemLocalizedToVal[comboBoxMaxExposure.SelectedItem];
		}

		private void trackBarMaximumExposure_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			maxExposureIntegerParameter.Value = trackBarMaximumExposure.Value;
		}

		private void trackBarMaximumExposure_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			maxExposureIntegerParameter.Value = trackBarMaximumExposure.Value;
		}

		private void textBoxMaximumExposure_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return) 
			{
				try
				{
					// Same parse-or-restore steps, applied to the integer upper exposure limit.
					Int32 val = Int32.Parse(this.textBoxMaximumExposure.Text);
					maxExposureIntegerParameter.Value = val;
				}
				catch(Exception )
				{
					textBoxMaximumExposure.Text = maxExposureIntegerParameter.ValueString;
				}
			}
		}

		private void textBoxMaximumExposure_Leave(object sender, System.EventArgs e)
		{
			try
			{
				Int32 val = Int32.Parse(this.textBoxMaximumExposure.Text);
				maxExposureIntegerParameter.Value = val;
			}
			catch(Exception )
			{
				textBoxMaximumExposure.Text = maxExposureIntegerParameter.ValueString;
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Method called each time a subscribed parameter's value changes.
		/// </summary>
		/// <param name="sender">
		/// Sender object
		/// </param>
		/// <param name="e">
		/// Event args
		/// </param>
		protected override void paramToSubscribe_ValueChanged(
			object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Setup's ManagerBase is not handy, just return
			if (null == mManager)
				return;

			// Changes that arrive while the page is hidden are skipped;
			// CameraControlContainer_VisibleChanged reruns this method when the page shows.
			if ( !(this.Visible) )
				return;

			// Handle parameters

			// 'Auto Regulation' is a [true, false] parameter, so there are no
			// special range issues or anything like that. We just show/hide 
			// and enable/disable.
			if (null != autoRegulationParameter)
			{
				// The chained assignment evaluates EvaluateExpression once and stores the result
				// in every target from right to left. Show drives visibility and State drives
				// enabled state.
				radioButtonManual.Visible	= radioButtonAuto.Visible	= 
					mManager.EvaluateExpression(autoRegulationParameter.Show, autoRegulationParameter);
				radioButtonManual.Enabled	= radioButtonAuto.Enabled	= 
					mManager.EvaluateExpression(autoRegulationParameter.State, autoRegulationParameter);
			}

			// This groupBoxAuto value is replaced by the final assignment at the end of this
			// method.
			if (null != targetBrightnessParameter)
			{
				// Don't need to do anything with the Auto group box because 
				// that stuff will be taken care of by the radio buttons.

				groupBoxAuto.Visible		= mManager.EvaluateExpression(
					targetBrightnessParameter.Show, targetBrightnessParameter);
			}

			// Use these vars to decide afterward if each group box should be shown
			bool visible1 = false;
			// visible1 records whether target brightness shows and visible2 whether maximum
			// exposure shows; together they decide groupBoxAuto.
			bool visible2 = false;

			if (null != targetBrightnessParameter)
			{
				visible1 = labelTargetBrightness.Visible = 
					labelTargetBrightnessMax.Visible = 
					labelTargetBrightnessMin.Visible = 
					trackBarBrightness.Visible =
					textBoxTargetBrightness.Visible = 
					mManager.EvaluateExpression(targetBrightnessParameter.Show, targetBrightnessParameter);

				labelTargetBrightness.Enabled	= 
					labelTargetBrightnessMax.Enabled	= 
					labelTargetBrightnessMin.Enabled	= 
					trackBarBrightness.Enabled	=
					textBoxTargetBrightness.Enabled	= 
					mManager.EvaluateExpression(targetBrightnessParameter.State, targetBrightnessParameter);
			}
			
			if (null != maxExposureParameter)
			{
				visible2 = labelMaxExposure.Visible = comboBoxMaxExposure.Visible = 
					mManager.EvaluateExpression(maxExposureParameter.Show, maxExposureParameter);

			    labelMaxExposure.Enabled = comboBoxMaxExposure.Enabled = 
					mManager.EvaluateExpression(maxExposureParameter.State, maxExposureParameter);
			}

			if (null != maxExposureIntegerParameter)
			{
				// When both maximum exposure forms exist, this integer result replaces the
				// enumeration result in visible2 and in labelMaxExposure.Visible.
				visible2 = labelMaxExposure.Visible = 
					labelMaxExpMinVal.Visible = 
					labelMaxExpMaxVal.Visible = 
					trackBarMaximumExposure.Visible =
					textBoxMaximumExposure.Visible = 
					mManager.EvaluateExpression(maxExposureIntegerParameter.Show, maxExposureIntegerParameter);

				labelMaxExposure.Enabled =
					labelMaxExpMinVal.Enabled = 
					labelMaxExpMaxVal.Enabled = 
					trackBarMaximumExposure.Enabled	=
					textBoxMaximumExposure.Enabled	= 
					mManager.EvaluateExpression(maxExposureIntegerParameter.State, maxExposureIntegerParameter);
			}

			if (null != gainParameter)
			{
				// gainVisible is updated along with the controls so that the groupBoxManual
				// decision below uses the latest Show result.
				labelGain.Visible = labelGainHighest.Visible = labelGainLowest.Visible =
					trackBarGain.Visible  = textBoxGain.Visible = gainVisible = mManager.EvaluateExpression(
					gainParameter.Show, gainParameter);

				labelGain.Enabled = labelGainHighest.Enabled = labelGainLowest.Enabled =
					trackBarGain.Enabled = textBoxGain.Enabled = 
					mManager.EvaluateExpression(gainParameter.State, gainParameter);
			}

			if (null != exposureParameter)
			{
				labelExposure.Visible = comboBoxExposure.Visible = exposureVisible = 
					mManager.EvaluateExpression(exposureParameter.Show, exposureParameter);

				labelExposure.Enabled = comboBoxExposure.Enabled = 
					mManager.EvaluateExpression(exposureParameter.State, exposureParameter);
			}

			if (null != exposureIntegerParameter)
			{
				// When both exposure forms exist, this result replaces the enumeration one in
				// exposureVisible and labelExposure.Visible.
				exposureVisible = labelExposure.Visible = labelExpMinVal.Visible = 
					labelExpMaxVal.Visible = trackBarExposure.Visible  = textBoxExposure.Visible = 
					mManager.EvaluateExpression(exposureIntegerParameter.Show, exposureIntegerParameter);

				labelExposure.Enabled = labelExpMinVal.Enabled = 
					labelExpMaxVal.Enabled = trackBarExposure.Enabled = 
					textBoxExposure.Enabled = 
					mManager.EvaluateExpression(exposureIntegerParameter.State, exposureIntegerParameter);
			}

			// For example, gain hidden by its Show expression while exposure is shown leaves
			// groupBoxManual visible; with both hidden, the box hides.
			groupBoxManual.Visible = (gainVisible || exposureVisible);
			groupBoxAuto.Visible = (visible1 || visible2);

			// The group boxes are always re-enabled. Disabling is carried per control by the State
			// results above, so a group box never stays disabled from an earlier pass.
			groupBoxAuto.Enabled = groupBoxManual.Enabled = true;
		}

		private void CameraControlContainer_VisibleChanged(object sender, System.EventArgs e)
		{
			// set the correct value to the Autoregulation, we don't want a inconsistency

			if(this.Visible && autoRegulationParameter != null)
			{
				// The value and dependency handlers return while the page is hidden, so on showing
				// the page the radios are reloaded from the parameter and the Show/State pass
				// reruns. Both steps happen only when autoRegulationParameter exists.
				bool value = autoRegulationParameter.Value;
				if(value)
					radioButtonAuto.Checked = true;
				else 
					radioButtonManual.Checked = true;

				paramToSubscribe_ValueChanged(this, new DataObjects.Parameters.ParameterValueChangedEventArgs(false));
			}
		}
	}
}
