/*
 * Edits a setup's camera, trigger and lighting parameters in a Windows Forms user control and
 * keeps the controls and the parameter objects in step in both directions. Init looks each
 * parameter up by path, hides the controls of any that are absent, loads the rest into the
 * controls and subscribes to their ValueChanged events; UnInit removes those handlers. Edits in
 * text boxes, track bars, combos and check boxes are written to the parameter's Value, and changes
 * to a parameter are written back to its controls. Visibility and enabled state come from the
 * manager evaluating each parameter's Show and State expressions, and are evaluated again when any
 * parameter those expressions depend on changes. Illumination radio choices wait on a 200 ms timer
 * and are then written by a background thread. Init must run before use, and UnInit ends that
 * thread by clearing the manager.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;
using System.Threading;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Must be bound with Init before its handlers run, because most handlers use the parameter
    /// fields and mManager without first checking for null.
    /// </summary>
    public class LightSettingsBasic : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Parameter objects bound by Init. A field stays null when the setup has no entry at its
        /// path, and Init then hides the controls for that parameter.
        /// </summary>
        private IntegerParameter burstLengthParameter;
        private BooleanParameter autoRegulationParameter;
        private IntegerParameter targetBrightnessParameter;
        private EnumerationParameter exposureParameter;
        private IntegerParameter gainParameter;
        private IntegerParameter intervalParameter;
        private EnumerationParameter triggerTypeParameter;
        private EnumerationParameter illuminationParameter;
        private EnumerationParameter targetLedParameter;
        private BooleanParameter disableButtonParameter;
        private BooleanParameter reserveOut0ForExtIlluParameter;
        private BooleanParameter reserveOut1ForExtIlluParameter;
        private IntegerParameter timeoutParameter;
        private EnumerationParameter maxExposureParameter;
        private BooleanParameter liveDisplayEnabledParameter;
        private BooleanParameter codeQualityEnabledParameter;

        /// <summary>
        /// Image viewer created in the constructor, placed inside panelViewer and exposed through
        /// LSViewer.
        /// </summary>
        private Viewer viewer;
        /// <summary>
        /// Created at the end of Init. The timer tick sets it, and UpdateDisplayThread waits on it
        /// before writing the illumination choice.
        /// </summary>
        private AutoResetEvent doUpdateDisplay;
        /// <summary>
        /// A fresh timer is built for each radio change, so only the most recent choice is acted
        /// on.
        /// </summary>
        private System.Windows.Forms.Timer RadioButtonAtRestTimer;
        /// <summary>
        /// The four aimer/illumination pictures, in index order 0 to 3. SetImage selects one by the
        /// bit value internalBit | aimerBit, so the order they are added in must not change.
        /// </summary>
        private ArrayList mPictureBoxList;
        /// <summary>
        /// Set by Init and cleared by UnInit. While it is null, the display thread loop stops and
        /// paramToSubscribe_ValueChanged does nothing.
        /// </summary>
        private ManagerBase mManager;
        /// <summary>
        /// The most recently evaluated Show results for gain and exposure.
        /// paramToSubscribe_ValueChanged ORs them to decide whether groupBoxManual is visible.
        /// </summary>
        private bool gainVisible;
        private bool exposureVisible;

        /// <summary>
        /// Raised with the new trigger type value each time triggerTypeParameter changes.
        /// </summary>
        public event TriggerTypeChangedHandler TriggerTypeChanged;

        /// <summary>
        /// Path keys into a setup's ContentDataObjects. Code quality, the two reserve outputs and
        /// the timeout are looked up in the manager's main setup; the others come from the setup
        /// passed to Init.
        /// </summary>
        private string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";
        private string autoRegulationPathId = "/Camera/Auto regulation";
        private string targetBrightnessPathId = "/Camera/Target brightness";
        private string exposurePathId = "/Camera/Exposure [s]";
        private string gainPathId = "/Camera/Gain";
        private string burstLengthPathId = "/Communication/Interfaces/Input/Visible burst length";
        private string intervalPathId = "/Camera/Trigger frequency [ms]";
        private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";
        private string illuminationPathId = "/Camera/Illumination";
        private string targetLedPathId = "/Camera/Target LED";
        private string disableButtonPathId = "/Communication/Interfaces/Input/Disable button";
        private string reserveOut0ForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 0 for external illumination";
        private string reserveOut1ForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT 1 for external illumination";
        private string timeoutPathId = "/Decoder/External Timeout [ms]";
        private string maxExposurePathId = "/Camera/Upper exposure limit";
        private string liveDisplayEnabledPathId = "/Communication/Interfaces/Input/Live image display";
        /// <summary>
        /// Set to the setup's Id in Init and passed as a string to GetDefaultWorker when the reset
        /// button is clicked; -1 means Init has not run.
        /// </summary>
        private int mId = -1;

        /// <summary>
        /// This array holds a reference to all contentparameters of the setup. It is used for unregistering unused events.
        /// </summary>
        ArrayList mContentParameters = new ArrayList();

        /// <summary>
        /// Builds the designer controls, then adds the viewer and records the picture box order
        /// that SetImage indexes into.
        /// </summary>
        public LightSettingsBasic()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The list order must match the bit values in SetImage: 0 for neither light, 1 for the
            // aimer, 2 for internal illumination, 3 for both.
            mPictureBoxList = new ArrayList();
            mPictureBoxList.Add(pictureBox0);
            mPictureBoxList.Add(pictureBox1);
            mPictureBoxList.Add(pictureBox2);
            mPictureBoxList.Add(pictureBox3);

            // The viewer is added in code at 168x120, the same size as panelViewer, so it fills
            // that panel at position 0,0.
            viewer = new Viewer();
            this.panelViewer.Controls.Add(this.viewer);
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.Image = null;
            this.viewer.ImageSizeMode = SizeMode.ActualSize;
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(168, 120);
            this.viewer.TabIndex = 0;
            this.viewer.TabStop = false;

            // trackBarInterval reaches from y 164 to 209 and overlaps the min/max labels at y 196.
            // Bringing the labels to the front keeps them drawn over the track bar.
            labelIntervalMin.BringToFront();
            labelIntervalMax.BringToFront();
        }

        /// <summary>
        /// Set the correct language for this dialog.
        /// </summary>
        public void SetLanguage()
        {

            // Loads each caption from UIResources by key. The trailing comments give the English
            // text.
            this.groupBox1.Text = UIResources.GetString("gbImageDisplay");
            // "Image Display";

            this.groupBoxAuto.Text = UIResources.GetString("rbAuto");
            this.labelTargetBrightness.Text = UIResources.GetString("lblBrightness");

            this.groupBoxManual.Text = UIResources.GetString("rbManual");
            this.labelGain.Text = UIResources.GetString("lblGain");
            this.labelExposure.Text = UIResources.GetString("lblExposure");
            this.labelGainLowest.Text = UIResources.GetString("Low");
            this.labelGainHighest.Text = UIResources.GetString("High");


            this.groupBoxCameraSettings.Text = UIResources.GetString("gbCameraSettings");
            // "Camera settings";
            this.labelTriggerType.Text = UIResources.GetString("lblTriggerType");
            // "Trigger Type:";
            this.labelBurstLength.Text = UIResources.GetString("lblBurstLength");
            // "Burst Length:";
            this.labelInterval.Text = UIResources.GetString("lblInterval");
            // "Delay:";

            this.groupBoxLightSettings.Text = UIResources.GetString("gbLightSettings");

            this.checkBoxAimerEnabled.Text = UIResources.GetString("cbAimerEnabled");
            // "Aimer enabled";
            this.groupBoxIllumination.Text = UIResources.GetString("gbIllumination");
            this.buttonResetSetup.Text = UIResources.GetString("btnResetToDefaults");
            this.labelDisableButton.Text = UIResources.GetString("lblDisableButton");
            this.radioButtonOff.Text = UIResources.GetString("rbOff");
            this.radioButtonInternal.Text = UIResources.GetString("rbInternal");
            this.radioButtonExternal.Text = UIResources.GetString("rbExternal");

            this.labelMaxExposure.Text = UIResources.GetString("lblMaxExposure");

            this.checkBoxLiveDisplay.Text = UIResources.GetString("cbLiveDisplayEnabled");


            // The enumeration combos are filled again so their item text follows the current
            // language. This happens only once Init has bound the parameter; before that the
            // fields are null and the combos are left alone.
            if (exposureParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxExposure, exposureParameter);
            }

            if (maxExposureParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxMaxExposure, maxExposureParameter);
            }

            if (triggerTypeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxTriggerType, triggerTypeParameter);
            }

            // Like the other captions, the timeout label is set from a resource key.
            this.labelTimeout.Text = UIResources.GetString("tbTimeout");

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: disposes the component container, which holds
            // imageList1, then lets the base class release the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-created controls. The panels group the controls into camera, light, image and
        /// reset areas, and Init and paramToSubscribe_ValueChanged switch their Visible and Enabled
        /// state.
        /// </summary>
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelResetsetup;
        private System.Windows.Forms.Button buttonResetSetup;
        private System.Windows.Forms.ContextMenu contextMenuNone;
        private System.Windows.Forms.Panel panelLightSettings;
        private System.Windows.Forms.Panel panelCameraSettings;
        private System.Windows.Forms.GroupBox groupBoxBack;
        private System.Windows.Forms.GroupBox groupBoxCameraSettings;
        private System.Windows.Forms.ComboBox comboBoxTriggerType;
        private System.Windows.Forms.Label labelTriggerType;
        private System.Windows.Forms.Panel panelExposure;
        private System.Windows.Forms.GroupBox groupBoxManual;
        private System.Windows.Forms.ComboBox comboBoxExposure;
        private System.Windows.Forms.TrackBar trackBarGain;
        private System.Windows.Forms.Label labelExposure;
        private System.Windows.Forms.Label labelGain;
        private System.Windows.Forms.GroupBox groupBoxAuto;
        private System.Windows.Forms.Label labelTargetBrightnessMax;
        private System.Windows.Forms.Label labelTargetBrightnessMin;
        private System.Windows.Forms.TrackBar trackBarBrightness;
        private System.Windows.Forms.Label labelTargetBrightness;
        private System.Windows.Forms.RadioButton radioButtonManual;
        private System.Windows.Forms.RadioButton radioButtonAuto;
        private System.Windows.Forms.GroupBox groupBoxLightSettings;
        private System.Windows.Forms.CheckBox checkBoxAimerEnabled;
        private System.Windows.Forms.TextBox textBoxTargetBrightness;
        private System.Windows.Forms.TextBox textBoxGain;
        private System.Windows.Forms.PictureBox pictureBox0;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.GroupBox groupBoxIllumination;
        private System.Windows.Forms.RadioButton radioButtonInternal;
        private System.Windows.Forms.RadioButton radioButtonOff;
        private System.Windows.Forms.RadioButton radioButtonExternal;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelViewer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelDisableButton;
        private System.Windows.Forms.PictureBox pictureBoxDisableButton;
        private System.Windows.Forms.TextBox textBoxInterval;
        private System.Windows.Forms.Label labelIntervalMax;
        private System.Windows.Forms.Label labelIntervalMin;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.TrackBar trackBarInterval;
        private System.Windows.Forms.Label labelBurstLength;
        private System.Windows.Forms.TextBox textBoxTimeout;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.ComboBox comboBoxMaxExposure;
        private System.Windows.Forms.Label labelMaxExposure;
        private System.Windows.Forms.CheckBox checkBoxLiveDisplay;
        private System.Windows.Forms.Label labelGainHighest;
        private System.Windows.Forms.Label labelGainLowest;
        private System.Windows.Forms.NumericUpDown numericUpDownBurstLength;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LightSettingsBasic));
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxLiveDisplay = new System.Windows.Forms.CheckBox();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.panelResetsetup = new System.Windows.Forms.Panel();
            this.buttonResetSetup = new System.Windows.Forms.Button();
            this.panelLightSettings = new System.Windows.Forms.Panel();
            this.groupBoxLightSettings = new System.Windows.Forms.GroupBox();
            this.groupBoxIllumination = new System.Windows.Forms.GroupBox();
            this.radioButtonInternal = new System.Windows.Forms.RadioButton();
            this.radioButtonOff = new System.Windows.Forms.RadioButton();
            this.radioButtonExternal = new System.Windows.Forms.RadioButton();
            this.checkBoxAimerEnabled = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox0 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelCameraSettings = new System.Windows.Forms.Panel();
            this.groupBoxCameraSettings = new System.Windows.Forms.GroupBox();
            this.numericUpDownBurstLength = new System.Windows.Forms.NumericUpDown();
            this.labelIntervalMax = new System.Windows.Forms.Label();
            this.labelIntervalMin = new System.Windows.Forms.Label();
            this.textBoxTimeout = new System.Windows.Forms.TextBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.textBoxInterval = new System.Windows.Forms.TextBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.trackBarInterval = new System.Windows.Forms.TrackBar();
            this.labelBurstLength = new System.Windows.Forms.Label();
            this.labelDisableButton = new System.Windows.Forms.Label();
            this.pictureBoxDisableButton = new System.Windows.Forms.PictureBox();
            this.comboBoxTriggerType = new System.Windows.Forms.ComboBox();
            this.labelTriggerType = new System.Windows.Forms.Label();
            this.panelExposure = new System.Windows.Forms.Panel();
            this.comboBoxMaxExposure = new System.Windows.Forms.ComboBox();
            this.labelMaxExposure = new System.Windows.Forms.Label();
            this.groupBoxManual = new System.Windows.Forms.GroupBox();
            this.labelGainHighest = new System.Windows.Forms.Label();
            this.labelGainLowest = new System.Windows.Forms.Label();
            this.comboBoxExposure = new System.Windows.Forms.ComboBox();
            this.trackBarGain = new System.Windows.Forms.TrackBar();
            this.labelExposure = new System.Windows.Forms.Label();
            this.labelGain = new System.Windows.Forms.Label();
            this.textBoxGain = new System.Windows.Forms.TextBox();
            this.groupBoxAuto = new System.Windows.Forms.GroupBox();
            this.labelTargetBrightnessMax = new System.Windows.Forms.Label();
            this.labelTargetBrightnessMin = new System.Windows.Forms.Label();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.labelTargetBrightness = new System.Windows.Forms.Label();
            this.textBoxTargetBrightness = new System.Windows.Forms.TextBox();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxBack = new System.Windows.Forms.GroupBox();
            this.panelBack.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelResetsetup.SuspendLayout();
            this.panelLightSettings.SuspendLayout();
            this.groupBoxLightSettings.SuspendLayout();
            this.groupBoxIllumination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelCameraSettings.SuspendLayout();
            this.groupBoxCameraSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBurstLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisableButton)).BeginInit();
            this.panelExposure.SuspendLayout();
            this.groupBoxManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
            this.groupBoxAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBox1);
            this.panelBack.Controls.Add(this.panelResetsetup);
            this.panelBack.Controls.Add(this.panelLightSettings);
            this.panelBack.Controls.Add(this.panelCameraSettings);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 560);
            this.panelBack.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxLiveDisplay);
            this.groupBox1.Controls.Add(this.panelViewer);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(250, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(211, 163);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image Display";
            // 
            // checkBoxLiveDisplay
            // 
            this.checkBoxLiveDisplay.AutoSize = true;
            this.checkBoxLiveDisplay.Location = new System.Drawing.Point(21, 141);
            this.checkBoxLiveDisplay.Name = "checkBoxLiveDisplay";
            this.checkBoxLiveDisplay.Size = new System.Drawing.Size(99, 17);
            this.checkBoxLiveDisplay.TabIndex = 1;
            this.checkBoxLiveDisplay.Text = "Live Display En";
            this.checkBoxLiveDisplay.UseVisualStyleBackColor = true;
            this.checkBoxLiveDisplay.CheckedChanged += new System.EventHandler(this.checkBoxLiveDisplay_CheckedChanged);
            // 
            // panelViewer
            // 
            this.panelViewer.Location = new System.Drawing.Point(21, 18);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(168, 120);
            this.panelViewer.TabIndex = 0;
            // 
            // panelResetsetup
            // 
            this.panelResetsetup.Controls.Add(this.buttonResetSetup);
            this.panelResetsetup.Location = new System.Drawing.Point(256, 520);
            this.panelResetsetup.Name = "panelResetsetup";
            this.panelResetsetup.Size = new System.Drawing.Size(205, 32);
            this.panelResetsetup.TabIndex = 7;
            // 
            // buttonResetSetup
            // 
            this.buttonResetSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonResetSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonResetSetup.Location = new System.Drawing.Point(0, 0);
            this.buttonResetSetup.Name = "buttonResetSetup";
            this.buttonResetSetup.Size = new System.Drawing.Size(205, 32);
            this.buttonResetSetup.TabIndex = 0;
            this.buttonResetSetup.Text = "button1";
            this.buttonResetSetup.Click += new System.EventHandler(this.buttonResetSetup_Click);
            // 
            // panelLightSettings
            // 
            this.panelLightSettings.Controls.Add(this.groupBoxLightSettings);
            this.panelLightSettings.Location = new System.Drawing.Point(250, 170);
            this.panelLightSettings.Name = "panelLightSettings";
            this.panelLightSettings.Size = new System.Drawing.Size(211, 342);
            this.panelLightSettings.TabIndex = 6;
            // 
            // groupBoxLightSettings
            // 
            this.groupBoxLightSettings.Controls.Add(this.groupBoxIllumination);
            this.groupBoxLightSettings.Controls.Add(this.checkBoxAimerEnabled);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox1);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox0);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox3);
            this.groupBoxLightSettings.Controls.Add(this.pictureBox2);
            this.groupBoxLightSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLightSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxLightSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLightSettings.Name = "groupBoxLightSettings";
            this.groupBoxLightSettings.Size = new System.Drawing.Size(211, 342);
            this.groupBoxLightSettings.TabIndex = 0;
            this.groupBoxLightSettings.TabStop = false;
            this.groupBoxLightSettings.Text = "groupBox1";
            // 
            // groupBoxIllumination
            // 
            this.groupBoxIllumination.Controls.Add(this.radioButtonInternal);
            this.groupBoxIllumination.Controls.Add(this.radioButtonOff);
            this.groupBoxIllumination.Controls.Add(this.radioButtonExternal);
            this.groupBoxIllumination.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxIllumination.Location = new System.Drawing.Point(8, 104);
            this.groupBoxIllumination.Name = "groupBoxIllumination";
            this.groupBoxIllumination.Size = new System.Drawing.Size(197, 160);
            this.groupBoxIllumination.TabIndex = 1;
            this.groupBoxIllumination.TabStop = false;
            this.groupBoxIllumination.Text = "groupBox1";
            // 
            // radioButtonInternal
            // 
            this.radioButtonInternal.Location = new System.Drawing.Point(16, 40);
            this.radioButtonInternal.Name = "radioButtonInternal";
            this.radioButtonInternal.Size = new System.Drawing.Size(175, 24);
            this.radioButtonInternal.TabIndex = 1;
            this.radioButtonInternal.Text = "radioButton2";
            this.radioButtonInternal.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // radioButtonOff
            // 
            this.radioButtonOff.Location = new System.Drawing.Point(16, 16);
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Size = new System.Drawing.Size(175, 24);
            this.radioButtonOff.TabIndex = 0;
            this.radioButtonOff.Text = "radioButton1";
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // radioButtonExternal
            // 
            this.radioButtonExternal.Location = new System.Drawing.Point(16, 64);
            this.radioButtonExternal.Name = "radioButtonExternal";
            this.radioButtonExternal.Size = new System.Drawing.Size(175, 24);
            this.radioButtonExternal.TabIndex = 2;
            this.radioButtonExternal.Text = "radioButton3";
            this.radioButtonExternal.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // checkBoxAimerEnabled
            // 
            this.checkBoxAimerEnabled.Location = new System.Drawing.Point(21, 80);
            this.checkBoxAimerEnabled.Name = "checkBoxAimerEnabled";
            this.checkBoxAimerEnabled.Size = new System.Drawing.Size(184, 24);
            this.checkBoxAimerEnabled.TabIndex = 0;
            this.checkBoxAimerEnabled.Text = "checkBox1";
            this.checkBoxAimerEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAimerEnabled_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(56, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(98, 50);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox0
            // 
            this.pictureBox0.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox0.Image")));
            this.pictureBox0.Location = new System.Drawing.Point(56, 24);
            this.pictureBox0.Name = "pictureBox0";
            this.pictureBox0.Size = new System.Drawing.Size(98, 50);
            this.pictureBox0.TabIndex = 8;
            this.pictureBox0.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(56, 24);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(98, 50);
            this.pictureBox3.TabIndex = 11;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(56, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(98, 50);
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // panelCameraSettings
            // 
            this.panelCameraSettings.Controls.Add(this.groupBoxCameraSettings);
            this.panelCameraSettings.Location = new System.Drawing.Point(0, 8);
            this.panelCameraSettings.Name = "panelCameraSettings";
            this.panelCameraSettings.Size = new System.Drawing.Size(250, 544);
            this.panelCameraSettings.TabIndex = 7;
            // 
            // groupBoxCameraSettings
            // 
            this.groupBoxCameraSettings.Controls.Add(this.numericUpDownBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.labelIntervalMax);
            this.groupBoxCameraSettings.Controls.Add(this.labelIntervalMin);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxTimeout);
            this.groupBoxCameraSettings.Controls.Add(this.labelTimeout);
            this.groupBoxCameraSettings.Controls.Add(this.textBoxInterval);
            this.groupBoxCameraSettings.Controls.Add(this.labelInterval);
            this.groupBoxCameraSettings.Controls.Add(this.trackBarInterval);
            this.groupBoxCameraSettings.Controls.Add(this.labelBurstLength);
            this.groupBoxCameraSettings.Controls.Add(this.labelDisableButton);
            this.groupBoxCameraSettings.Controls.Add(this.pictureBoxDisableButton);
            this.groupBoxCameraSettings.Controls.Add(this.comboBoxTriggerType);
            this.groupBoxCameraSettings.Controls.Add(this.labelTriggerType);
            this.groupBoxCameraSettings.Controls.Add(this.panelExposure);
            this.groupBoxCameraSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCameraSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCameraSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCameraSettings.Name = "groupBoxCameraSettings";
            this.groupBoxCameraSettings.Size = new System.Drawing.Size(250, 544);
            this.groupBoxCameraSettings.TabIndex = 0;
            this.groupBoxCameraSettings.TabStop = false;
            this.groupBoxCameraSettings.Text = "groupBox1";
            // 
            // numericUpDownBurstLength
            // 
            this.numericUpDownBurstLength.Location = new System.Drawing.Point(99, 114);
            this.numericUpDownBurstLength.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownBurstLength.Name = "numericUpDownBurstLength";
            this.numericUpDownBurstLength.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownBurstLength.TabIndex = 4;
            this.numericUpDownBurstLength.Leave += new System.EventHandler(this.numericUpDownBurstLength_Leave);
            this.numericUpDownBurstLength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownBurstLength_MouseUp);
            this.numericUpDownBurstLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownBurstLength_KeyDown);
            // 
            // labelIntervalMax
            // 
            this.labelIntervalMax.Location = new System.Drawing.Point(144, 196);
            this.labelIntervalMax.Name = "labelIntervalMax";
            this.labelIntervalMax.Size = new System.Drawing.Size(35, 13);
            this.labelIntervalMax.TabIndex = 9;
            this.labelIntervalMax.Text = "label1";
            this.labelIntervalMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelIntervalMin
            // 
            this.labelIntervalMin.Location = new System.Drawing.Point(96, 196);
            this.labelIntervalMin.Name = "labelIntervalMin";
            this.labelIntervalMin.Size = new System.Drawing.Size(35, 13);
            this.labelIntervalMin.TabIndex = 8;
            this.labelIntervalMin.Text = "label1";
            // 
            // textBoxTimeout
            // 
            this.textBoxTimeout.Location = new System.Drawing.Point(115, 276);
            this.textBoxTimeout.Name = "textBoxTimeout";
            this.textBoxTimeout.Size = new System.Drawing.Size(64, 20);
            this.textBoxTimeout.TabIndex = 11;
            this.textBoxTimeout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTimeout_KeyDown);
            this.textBoxTimeout.Leave += new System.EventHandler(this.textBoxTimeout_Leave);
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(8, 276);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(100, 32);
            this.labelTimeout.TabIndex = 10;
            this.labelTimeout.Text = "label2";
            // 
            // textBoxInterval
            // 
            this.textBoxInterval.Location = new System.Drawing.Point(200, 164);
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Size = new System.Drawing.Size(42, 20);
            this.textBoxInterval.TabIndex = 7;
            this.textBoxInterval.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxInterval_KeyDown);
            this.textBoxInterval.Leave += new System.EventHandler(this.textBoxInterval_Leave);
            // 
            // labelInterval
            // 
            this.labelInterval.Location = new System.Drawing.Point(8, 164);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(80, 48);
            this.labelInterval.TabIndex = 5;
            this.labelInterval.Text = "Trigger delay";
            // 
            // trackBarInterval
            // 
            this.trackBarInterval.LargeChange = 20;
            this.trackBarInterval.Location = new System.Drawing.Point(88, 164);
            this.trackBarInterval.Maximum = 255;
            this.trackBarInterval.Name = "trackBarInterval";
            this.trackBarInterval.Size = new System.Drawing.Size(98, 45);
            this.trackBarInterval.TabIndex = 6;
            this.trackBarInterval.TickFrequency = 50;
            this.trackBarInterval.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarInterval_KeyUp);
            this.trackBarInterval.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarInterval_MouseUp);
            // 
            // labelBurstLength
            // 
            this.labelBurstLength.Location = new System.Drawing.Point(8, 116);
            this.labelBurstLength.Name = "labelBurstLength";
            this.labelBurstLength.Size = new System.Drawing.Size(80, 34);
            this.labelBurstLength.TabIndex = 3;
            this.labelBurstLength.Text = "Burst length";
            // 
            // labelDisableButton
            // 
            this.labelDisableButton.Location = new System.Drawing.Point(32, 64);
            this.labelDisableButton.Name = "labelDisableButton";
            this.labelDisableButton.Size = new System.Drawing.Size(200, 32);
            this.labelDisableButton.TabIndex = 2;
            this.labelDisableButton.Text = "DisableButton";
            // 
            // pictureBoxDisableButton
            // 
            this.pictureBoxDisableButton.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDisableButton.Image")));
            this.pictureBoxDisableButton.Location = new System.Drawing.Point(8, 64);
            this.pictureBoxDisableButton.Name = "pictureBoxDisableButton";
            this.pictureBoxDisableButton.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDisableButton.TabIndex = 33;
            this.pictureBoxDisableButton.TabStop = false;
            // 
            // comboBoxTriggerType
            // 
            this.comboBoxTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerType.Location = new System.Drawing.Point(8, 40);
            this.comboBoxTriggerType.Name = "comboBoxTriggerType";
            this.comboBoxTriggerType.Size = new System.Drawing.Size(175, 21);
            this.comboBoxTriggerType.TabIndex = 1;
            this.comboBoxTriggerType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTriggerType_SelectedIndexChanged);
            // 
            // labelTriggerType
            // 
            this.labelTriggerType.Location = new System.Drawing.Point(8, 24);
            this.labelTriggerType.Name = "labelTriggerType";
            this.labelTriggerType.Size = new System.Drawing.Size(175, 16);
            this.labelTriggerType.TabIndex = 0;
            this.labelTriggerType.Text = "label1";
            this.labelTriggerType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panelExposure
            // 
            this.panelExposure.Controls.Add(this.comboBoxMaxExposure);
            this.panelExposure.Controls.Add(this.labelMaxExposure);
            this.panelExposure.Controls.Add(this.groupBoxManual);
            this.panelExposure.Controls.Add(this.groupBoxAuto);
            this.panelExposure.Controls.Add(this.radioButtonManual);
            this.panelExposure.Controls.Add(this.radioButtonAuto);
            this.panelExposure.Location = new System.Drawing.Point(9, 312);
            this.panelExposure.Name = "panelExposure";
            this.panelExposure.Size = new System.Drawing.Size(232, 224);
            this.panelExposure.TabIndex = 12;
            // 
            // comboBoxMaxExposure
            // 
            this.comboBoxMaxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxExposure.Location = new System.Drawing.Point(98, 196);
            this.comboBoxMaxExposure.Name = "comboBoxMaxExposure";
            this.comboBoxMaxExposure.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMaxExposure.TabIndex = 5;
            this.comboBoxMaxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxExposure_SelectedIndexChanged);
            // 
            // labelMaxExposure
            // 
            this.labelMaxExposure.Location = new System.Drawing.Point(32, 192);
            this.labelMaxExposure.Name = "labelMaxExposure";
            this.labelMaxExposure.Size = new System.Drawing.Size(70, 29);
            this.labelMaxExposure.TabIndex = 4;
            this.labelMaxExposure.Text = "Maximum exposure";
            // 
            // groupBoxManual
            // 
            this.groupBoxManual.Controls.Add(this.labelGainHighest);
            this.groupBoxManual.Controls.Add(this.labelGainLowest);
            this.groupBoxManual.Controls.Add(this.comboBoxExposure);
            this.groupBoxManual.Controls.Add(this.trackBarGain);
            this.groupBoxManual.Controls.Add(this.labelExposure);
            this.groupBoxManual.Controls.Add(this.labelGain);
            this.groupBoxManual.Controls.Add(this.textBoxGain);
            this.groupBoxManual.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxManual.Location = new System.Drawing.Point(24, 72);
            this.groupBoxManual.Name = "groupBoxManual";
            this.groupBoxManual.Size = new System.Drawing.Size(208, 112);
            this.groupBoxManual.TabIndex = 3;
            this.groupBoxManual.TabStop = false;
            // 
            // labelGainHighest
            // 
            this.labelGainHighest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGainHighest.AutoSize = true;
            this.labelGainHighest.Location = new System.Drawing.Point(133, 52);
            this.labelGainHighest.Name = "labelGainHighest";
            this.labelGainHighest.Size = new System.Drawing.Size(35, 13);
            this.labelGainHighest.TabIndex = 4;
            this.labelGainHighest.Text = "label2";
            this.labelGainHighest.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelGainLowest
            // 
            this.labelGainLowest.AutoSize = true;
            this.labelGainLowest.Location = new System.Drawing.Point(82, 52);
            this.labelGainLowest.Name = "labelGainLowest";
            this.labelGainLowest.Size = new System.Drawing.Size(35, 13);
            this.labelGainLowest.TabIndex = 3;
            this.labelGainLowest.Text = "label1";
            // 
            // comboBoxExposure
            // 
            this.comboBoxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExposure.Location = new System.Drawing.Point(74, 76);
            this.comboBoxExposure.Name = "comboBoxExposure";
            this.comboBoxExposure.Size = new System.Drawing.Size(121, 21);
            this.comboBoxExposure.TabIndex = 6;
            this.comboBoxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxExposure_SelectedIndexChanged);
            // 
            // trackBarGain
            // 
            this.trackBarGain.Location = new System.Drawing.Point(74, 16);
            this.trackBarGain.Maximum = 19;
            this.trackBarGain.Minimum = 1;
            this.trackBarGain.Name = "trackBarGain";
            this.trackBarGain.Size = new System.Drawing.Size(98, 45);
            this.trackBarGain.TabIndex = 1;
            this.trackBarGain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarGain.Value = 1;
            this.trackBarGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarGain_KeyUp);
            this.trackBarGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseUp);
            // 
            // labelExposure
            // 
            this.labelExposure.Location = new System.Drawing.Point(8, 80);
            this.labelExposure.Name = "labelExposure";
            this.labelExposure.Size = new System.Drawing.Size(70, 23);
            this.labelExposure.TabIndex = 5;
            this.labelExposure.Text = "Exposure:";
            // 
            // labelGain
            // 
            this.labelGain.Location = new System.Drawing.Point(8, 24);
            this.labelGain.Name = "labelGain";
            this.labelGain.Size = new System.Drawing.Size(67, 45);
            this.labelGain.TabIndex = 0;
            this.labelGain.Text = "Gain:";
            // 
            // textBoxGain
            // 
            this.textBoxGain.Location = new System.Drawing.Point(174, 16);
            this.textBoxGain.Name = "textBoxGain";
            this.textBoxGain.Size = new System.Drawing.Size(24, 20);
            this.textBoxGain.TabIndex = 2;
            this.textBoxGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGain_KeyDown);
            this.textBoxGain.Leave += new System.EventHandler(this.textBoxGain_Leave);
            // 
            // groupBoxAuto
            // 
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMax);
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightnessMin);
            this.groupBoxAuto.Controls.Add(this.trackBarBrightness);
            this.groupBoxAuto.Controls.Add(this.labelTargetBrightness);
            this.groupBoxAuto.Controls.Add(this.textBoxTargetBrightness);
            this.groupBoxAuto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxAuto.Location = new System.Drawing.Point(24, 0);
            this.groupBoxAuto.Name = "groupBoxAuto";
            this.groupBoxAuto.Size = new System.Drawing.Size(208, 72);
            this.groupBoxAuto.TabIndex = 1;
            this.groupBoxAuto.TabStop = false;
            // 
            // labelTargetBrightnessMax
            // 
            this.labelTargetBrightnessMax.Location = new System.Drawing.Point(135, 50);
            this.labelTargetBrightnessMax.Name = "labelTargetBrightnessMax";
            this.labelTargetBrightnessMax.Size = new System.Drawing.Size(35, 13);
            this.labelTargetBrightnessMax.TabIndex = 4;
            this.labelTargetBrightnessMax.Text = "label1";
            this.labelTargetBrightnessMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTargetBrightnessMin
            // 
            this.labelTargetBrightnessMin.Location = new System.Drawing.Point(82, 50);
            this.labelTargetBrightnessMin.Name = "labelTargetBrightnessMin";
            this.labelTargetBrightnessMin.Size = new System.Drawing.Size(35, 13);
            this.labelTargetBrightnessMin.TabIndex = 3;
            this.labelTargetBrightnessMin.Text = "label1";
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.LargeChange = 20;
            this.trackBarBrightness.Location = new System.Drawing.Point(74, 17);
            this.trackBarBrightness.Maximum = 255;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(98, 45);
            this.trackBarBrightness.TabIndex = 1;
            this.trackBarBrightness.TickFrequency = 50;
            this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBrightness_KeyUp);
            this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseUp);
            // 
            // labelTargetBrightness
            // 
            this.labelTargetBrightness.Location = new System.Drawing.Point(8, 19);
            this.labelTargetBrightness.Name = "labelTargetBrightness";
            this.labelTargetBrightness.Size = new System.Drawing.Size(67, 34);
            this.labelTargetBrightness.TabIndex = 0;
            this.labelTargetBrightness.Text = "Target Brightness";
            // 
            // textBoxTargetBrightness
            // 
            this.textBoxTargetBrightness.Location = new System.Drawing.Point(174, 17);
            this.textBoxTargetBrightness.Name = "textBoxTargetBrightness";
            this.textBoxTargetBrightness.Size = new System.Drawing.Size(24, 20);
            this.textBoxTargetBrightness.TabIndex = 2;
            this.textBoxTargetBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTargetBrightness_KeyDown);
            this.textBoxTargetBrightness.Leave += new System.EventHandler(this.textBoxTargetBrightness_Leave);
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonManual.Location = new System.Drawing.Point(8, 72);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new System.Drawing.Size(16, 24);
            this.radioButtonManual.TabIndex = 2;
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButtonManual_CheckedChanged_1);
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonAuto.Location = new System.Drawing.Point(8, 0);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Size = new System.Drawing.Size(15, 24);
            this.radioButtonAuto.TabIndex = 0;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged_1);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBoxBack
            // 
            this.groupBoxBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBack.Location = new System.Drawing.Point(104, 32);
            this.groupBoxBack.Name = "groupBoxBack";
            this.groupBoxBack.Size = new System.Drawing.Size(200, 100);
            this.groupBoxBack.TabIndex = 8;
            this.groupBoxBack.TabStop = false;
            // 
            // LightSettingsBasic
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "LightSettingsBasic";
            this.Size = new System.Drawing.Size(464, 568);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetupStandard_Layout);
            this.panelBack.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelResetsetup.ResumeLayout(false);
            this.panelLightSettings.ResumeLayout(false);
            this.groupBoxLightSettings.ResumeLayout(false);
            this.groupBoxIllumination.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelCameraSettings.ResumeLayout(false);
            this.groupBoxCameraSettings.ResumeLayout(false);
            this.groupBoxCameraSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBurstLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisableButton)).EndInit();
            this.panelExposure.ResumeLayout(false);
            this.groupBoxManual.ResumeLayout(false);
            this.groupBoxManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
            this.groupBoxAuto.ResumeLayout(false);
            this.groupBoxAuto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Init Uninit
        /// <summary>
        /// Binds the control to a setup. For each path it gets the parameter, adds it (even when
        /// null) to mContentParameters, and then either hides its controls and logs a warning, or
        /// shows them, loads them from the parameter and subscribes a ValueChanged handler. After
        /// that it places the images, subscribes to the expression dependencies and starts the
        /// display thread.
        /// </summary>
        public void Init(SetupTree setup, ManagerBase manager)
        {
            // Clearing first keeps a later Init from also subscribing the expression dependencies
            // of an earlier setup's parameters. Call UnInit between Inits to remove the direct
            // handlers.
            mContentParameters.Clear();
            mManager = manager;
            mId = setup.Id;
            // Set to true when any brightness or maximum exposure control is shown, and used for
            // groupBoxAuto. It is then reset and reused for groupBoxManual.
            bool groupVisible = false;

            // Auto Regulation
            autoRegulationParameter = (BooleanParameter)setup.ContentDataObjects[autoRegulationPathId];
            // Nulls are added too; SubscribeDependentParams and UnSubscribeDependentParams skip
            // them.
            mContentParameters.Add(autoRegulationParameter);
            if (autoRegulationParameter == null)
            {
                radioButtonAuto.Visible = false;
                radioButtonManual.Visible = false;
                Debug.print(this, Debug.WARN, "Auto Regulation parameter not present for Setup");
            }
            else
            {
                radioButtonAuto.Visible = true;
                radioButtonManual.Visible = true;
                // Setting either radio fires radioButtonAuto_CheckedChanged_1, which writes to the
                // parameter only when the radio and the value differ, so loading the value causes
                // no write.
                bool automatic = autoRegulationParameter.Value;
                if (automatic)
                {
                    radioButtonAuto.Checked = true;
                }
                else
                {
                    radioButtonManual.Checked = true;
                }
                autoRegulationParameter.ValueChanged += new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
            }
            // Target Brightness
            targetBrightnessParameter = (IntegerParameter)setup.ContentDataObjects[targetBrightnessPathId];
            mContentParameters.Add(targetBrightnessParameter);
            if (targetBrightnessParameter == null)
            {
                trackBarBrightness.Visible = false;
                textBoxTargetBrightness.Visible = false;
                labelTargetBrightness.Visible = false;
                labelTargetBrightnessMax.Visible = false;
                labelTargetBrightnessMin.Visible = false;
                Debug.print(this, Debug.WARN, "Target Brightness parameter not present for Setup");
            }
            else
            {
                trackBarBrightness.Visible = true;
                textBoxTargetBrightness.Visible = true;
                labelTargetBrightness.Visible = true;
                labelTargetBrightnessMax.Visible = true;
                labelTargetBrightnessMin.Visible = true;

                trackBarBrightness.Text = targetBrightnessParameter.ValueString;
                // Minimum and Maximum are both set before Value, because TrackBar rejects a Value
                // outside its range with ArgumentOutOfRangeException.
                trackBarBrightness.Minimum = targetBrightnessParameter.Min;
                labelTargetBrightnessMin.Text = targetBrightnessParameter.Min.ToString();
                labelTargetBrightnessMax.Text = targetBrightnessParameter.Max.ToString();
                trackBarBrightness.Maximum = targetBrightnessParameter.Max;
                trackBarBrightness.Value = targetBrightnessParameter.Value;
                textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
                trackBarBrightness.SmallChange = targetBrightnessParameter.Step;
                // A large change is five steps, so a Step of 1 moves the bar by 5 on Page Up or
                // Page Down.
                trackBarBrightness.LargeChange = 5 * targetBrightnessParameter.Step;
                groupVisible = true;
                targetBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
            }

            // Maximum exposure

            maxExposureParameter = (EnumerationParameter)setup.ContentDataObjects[maxExposurePathId];
            mContentParameters.Add(maxExposureParameter);
            if (maxExposureParameter == null)
            {
                comboBoxMaxExposure.Visible = false;
                labelMaxExposure.Visible = false;
                Debug.print(this, Debug.WARN, "MaxExposure parameter not present for Setup");
            }
            else
            {
                comboBoxMaxExposure.Visible = true;
                labelMaxExposure.Visible = true;
                groupVisible = true;

                PaneUtils.InitEnumerationCombo(comboBoxMaxExposure, maxExposureParameter);
                maxExposureParameter.ValueChanged += new ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
            }

            // groupBoxAuto is shown if brightness or maximum exposure exists.
            // paramToSubscribe_ValueChanged later decides its visibility from the brightness Show
            // expression alone.
            if (groupVisible)
            {
                groupBoxAuto.Visible = true;
            }
            else
            {
                groupBoxAuto.Visible = false;
            }
            // Reset here so that groupVisible now tracks only the exposure and gain controls.
            groupVisible = false;

            // Exposure
            exposureParameter = (EnumerationParameter)setup.ContentDataObjects[exposurePathId];
            mContentParameters.Add(exposureParameter);
            if (exposureParameter == null)
            {
                // Recorded in a field because paramToSubscribe_ValueChanged ORs it with
                // gainVisible to decide groupBoxManual visibility.
                exposureVisible = false;
                comboBoxExposure.Visible = false;
                labelExposure.Visible = false;
                Debug.print(this, Debug.WARN, "Exposure parameter not present for Setup");
            }
            else
            {
                exposureVisible = true;
                comboBoxExposure.Visible = true;
                labelExposure.Visible = true;
                groupVisible = true;

                // The combo is filled from the parameter through PaneUtils. Its selection later
                // maps back to a value through ItemLocalizedToVal.
                PaneUtils.InitEnumerationCombo(comboBoxExposure, exposureParameter);
                exposureParameter.ValueChanged += new ParameterValueChangedHandler(exposureParameter_ValueChanged);
            }
            // Gain
            gainParameter = (IntegerParameter)setup.ContentDataObjects[gainPathId];
            mContentParameters.Add(gainParameter);
            if (gainParameter == null)
            {
                gainVisible = false;
                trackBarGain.Visible = false;
                labelGain.Visible = false;
                labelGainHighest.Visible = false;
                labelGainLowest.Visible = false;
                textBoxGain.Visible = false;
                Debug.print(this, Debug.WARN, "Setup missing gain parameter");
            }
            else
            {
                gainVisible = true;

                trackBarGain.Visible = true;
                labelGain.Visible = true;
                labelGainHighest.Visible = true;
                labelGainLowest.Visible = true;
                textBoxGain.Visible = true;
                groupVisible = true;
                // The bounds come from the parameter and replace the designer's 1 to 19. Value is
                // assigned after both bounds for the same range reason as the brightness bar.
                trackBarGain.Minimum = gainParameter.Min;
                trackBarGain.Maximum = gainParameter.Max;
                trackBarGain.SmallChange = gainParameter.Step;
                trackBarGain.LargeChange = 5 * gainParameter.Step;
                trackBarGain.Value = gainParameter.Value;
                textBoxGain.Text = gainParameter.ValueString;
                gainParameter.ValueChanged += new ParameterValueChangedHandler(gainParameter_ValueChanged);
            }

            if (groupVisible)
            {
                groupBoxManual.Visible = true;
            }
            else
            {
                groupBoxManual.Visible = false;
            }

            // Burst length 
            burstLengthParameter = (IntegerParameter)setup.ContentDataObjects[burstLengthPathId];
            mContentParameters.Add(burstLengthParameter);
            if (burstLengthParameter == null)
            {
                numericUpDownBurstLength.Visible = false;
                labelBurstLength.Visible = false;
                Debug.print(this, Debug.WARN, "Burst length parameter not present for Setup");
            }
            else
            {
                numericUpDownBurstLength.Visible = true;
                labelBurstLength.Visible = true;
                // NumericUpDown also throws ArgumentOutOfRangeException for a Value outside
                // Minimum..Maximum, so both bounds are set first. The designer maximum of 10000 is
                // replaced here.
                numericUpDownBurstLength.Maximum = burstLengthParameter.Max;
                numericUpDownBurstLength.Minimum = burstLengthParameter.Min;
                numericUpDownBurstLength.Value = burstLengthParameter.Value;
                burstLengthParameter.ValueChanged += new ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
            }


            // Trigger frequency Interval. Trigger frequency [ms]. 
            intervalParameter = (IntegerParameter)setup.ContentDataObjects[intervalPathId];
            // The interval bar repeats the brightness pattern: bounds, then value, then step
            // sizes, with the min/max labels showing the bounds.
            mContentParameters.Add(intervalParameter);

            if (intervalParameter == null)
            {
                trackBarInterval.Visible = false;
                labelInterval.Visible = false;
                labelIntervalMax.Visible = false;
                labelIntervalMin.Visible = false;
                textBoxInterval.Visible = false;
                Debug.print(this, Debug.WARN, "Interval (Trigger frequency [ms]) parameter not present for Setup");
            }
            else
            {
                labelInterval.Visible = true;
                labelIntervalMax.Visible = true;
                labelIntervalMin.Visible = true;
                trackBarInterval.Visible = true;
                textBoxInterval.Visible = true;
                trackBarInterval.Text = intervalParameter.ValueString;
                trackBarInterval.Minimum = intervalParameter.Min;
                labelIntervalMin.Text = intervalParameter.Min.ToString();
                labelIntervalMax.Text = intervalParameter.Max.ToString();
                trackBarInterval.Maximum = intervalParameter.Max;
                trackBarInterval.Value = intervalParameter.Value;
                textBoxInterval.Text = intervalParameter.ValueString;
                trackBarInterval.SmallChange = intervalParameter.Step;
                trackBarInterval.LargeChange = 5 * intervalParameter.Step;

                // Setting the bar's bounds and value can change how it is drawn, so the
                // overlapping labels are brought to the front again.
                labelIntervalMin.BringToFront();
                labelIntervalMax.BringToFront();
                intervalParameter.ValueChanged += new ParameterValueChangedHandler(intervalParameter_ValueChanged);
            }


            // Trigger type
            triggerTypeParameter = (EnumerationParameter)setup.ContentDataObjects[triggerTypePathId];
            mContentParameters.Add(triggerTypeParameter);
            if (triggerTypeParameter == null)
            {
                labelTriggerType.Visible = false;
                comboBoxTriggerType.Visible = false;
                Debug.print(this, Debug.WARN, "Trigger type parameter not present for Setup");
            }
            else
            {
                labelTriggerType.Visible = true;
                comboBoxTriggerType.Visible = true;

                // Fills the combo from the parameter. Selecting an item then fires
                // comboBoxTriggerType_SelectedIndexChanged, which writes the mapped value back.
                PaneUtils.InitEnumerationCombo(comboBoxTriggerType, triggerTypeParameter);
                triggerTypeParameter.ValueChanged += new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
            }

            disableButtonParameter = (BooleanParameter)setup.ContentDataObjects[disableButtonPathId];
            mContentParameters.Add(disableButtonParameter);
            if (disableButtonParameter == null)
            {
                // The icon and label appear only while the parameter is true, and stay hidden when
                // it is absent.
                labelDisableButton.Visible =
                    this.pictureBoxDisableButton.Visible = false;
                Debug.print(this, Debug.WARN, "disableButtonParameter not present for Setup");
            }
            else
            {
                this.pictureBoxDisableButton.Visible =
                    labelDisableButton.Visible = disableButtonParameter.Value;
                disableButtonParameter.ValueChanged += new ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
            }

            // Live Display
            liveDisplayEnabledParameter = (BooleanParameter)setup.ContentDataObjects[liveDisplayEnabledPathId];
            mContentParameters.Add(liveDisplayEnabledParameter);
            if (liveDisplayEnabledParameter == null)
            {
                checkBoxLiveDisplay.Visible = false;
                Debug.print(this, Debug.WARN, "liveDisplayEnabledParameter not present for Setup");
            }
            else
            {
                checkBoxLiveDisplay.Visible = true;
                checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;

                liveDisplayEnabledParameter.ValueChanged += new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
            }

            // Illumination
            illuminationParameter = (EnumerationParameter)setup.ContentDataObjects[illuminationPathId];
            mContentParameters.Add(illuminationParameter);
            if (illuminationParameter == null)
            {
                groupBoxIllumination.Visible = false;
                Debug.print(this, Debug.WARN, "illumination parameter not present for Setup");
            }
            else
            {
                groupBoxIllumination.Visible = true;
                // Lays out the three radios in the order Off, Internal, External. Each item that
                // is in Items2Val and marked in Item2Show is stacked from radioButtonOff.Top
                // downward, and the others are hidden. Example: Off at 16 with height 24, Internal
                // not offered, External designed at 64; External moves up to 40. The &&
                // short-circuit reads Item2Show only for keys that exist in Items2Val.
                Dictionary<String, RadioButton> buttons = new Dictionary<string, RadioButton>(3);
                buttons.Add("Off", radioButtonOff);
                buttons.Add("Internal", radioButtonInternal);
                buttons.Add("External", radioButtonExternal);
                int top = radioButtonOff.Top;
                // The gap is 0, so the offered radios are stacked with no space between them.
                int gap = 0;
                foreach (string key in buttons.Keys)
                {
                    RadioButton rb = buttons[key];
                    if (illuminationParameter.Items2Val.Contains(key) && illuminationParameter.Item2Show[key])
                    {
                        if (top > rb.Top)
                            top += gap;
                        rb.Top = top;
                        top += rb.Height;
                    }
                    rb.Visible = ((illuminationParameter.Items2Val.Contains(key) && illuminationParameter.Item2Show[key]));
                }
                // Checking a radio fires radioButtonOff_CheckedChanged, which starts the 200 ms
                // timer. Init therefore also queues a write of the value it just loaded. An
                // unknown description leaves all three radios unchecked.
                switch (illuminationParameter.ValueDescription)
                {
                    case "Off":
                        radioButtonOff.Checked = true;
                        break;
                    case "Internal":
                        radioButtonInternal.Checked = true;
                        break;
                    case "External":
                        radioButtonExternal.Checked = true;
                        break;
                    default:
                        radioButtonOff.Checked = radioButtonInternal.Checked = radioButtonExternal.Checked = false;
                        break;
                }
                illuminationParameter.ValueChanged += new ParameterValueChangedHandler(illuminationParameter_ValueChanged);
            }
            {
                // Each reserve flag defaults to true when its parameter is missing, so a missing
                // parameter does not disable External by itself. External is enabled when at least
                // one reserve flag is true and, if illumination exists, its State expression is
                // true.
                bool ReserveOut0PinForExtIllu = true; // if not exists, let it pass
                {
                    bool ReserveOut1PinForExtIllu = true; // if not exists, let it pass
                    {
                        // see if the reserve out pin for ext illu is checked. Until the DMCC readcodedata supports control of this pin we must disable the Ext radio button if reserve is checked
                        reserveOut0ForExtIlluParameter = (BooleanParameter)((SetupTree)mManager.SetupContainer.MainSetup).ContentDataObjects[reserveOut0ForExtIlluPathId];
                        // The reserve parameters are not added to mContentParameters, so the Show
                        // and State dependencies of their own expressions are not subscribed; only
                        // their direct ValueChanged handler re-evaluates External.
                        if (reserveOut0ForExtIlluParameter == null)
                        {
                            Debug.print(this, Debug.INFO, "reserveOut0ForExtIlluParameter not available for setup");
                        }
                        else
                        {
                            ReserveOut0PinForExtIllu = reserveOut0ForExtIlluParameter.Value;
                            reserveOut0ForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(this.reserveForExtIlluParameter_ValueChanged);
                        }
                        reserveOut1ForExtIlluParameter = (BooleanParameter)((SetupTree)mManager.SetupContainer.MainSetup).ContentDataObjects[reserveOut1ForExtIlluPathId];
                        if (reserveOut1ForExtIlluParameter == null)
                        {
                            Debug.print(this, Debug.INFO, "reserveOut1ForExtIlluParameter not available for setup");
                        }
                        else
                        {
                            ReserveOut1PinForExtIllu = reserveOut1ForExtIlluParameter.Value;
                            reserveOut1ForExtIlluParameter.ValueChanged += new ParameterValueChangedHandler(this.reserveForExtIlluParameter_ValueChanged);
                        }

                        if (illuminationParameter != null)
                        {
                            radioButtonExternal.Enabled = (ReserveOut0PinForExtIllu || ReserveOut1PinForExtIllu) &&
                                mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
                        }
                        else
                        {
                            // With no illumination parameter, only the reserve flags decide
                            // whether External is enabled.
                            radioButtonExternal.Enabled = (ReserveOut0PinForExtIllu || ReserveOut1PinForExtIllu) ? true : false;
                        }
                    }
                }
            }

            // Target LED - Aimer
            targetLedParameter = (EnumerationParameter)setup.ContentDataObjects[targetLedPathId];
            mContentParameters.Add(targetLedParameter);
            if (targetLedParameter == null)
            {
                checkBoxAimerEnabled.Visible = false;
                Debug.print(this, Debug.WARN, "targetLed parameter not present for Setup");
            }
            else
            {
                checkBoxAimerEnabled.Visible = true;
                // Any description other than "Off" counts as the aimer being on. Changing Checked
                // fires checkBoxAimerEnabled_CheckedChanged, which writes the "On" or "Off" item
                // back.
                if (targetLedParameter.ValueDescription == "Off")
                {
                    checkBoxAimerEnabled.Checked = false;
                }
                else
                {
                    checkBoxAimerEnabled.Checked = true;
                }
                targetLedParameter.ValueChanged += new ParameterValueChangedHandler(targetLedParameter_ValueChanged);
            }

            // External timeout
            timeoutParameter = (IntegerParameter)((SetupTree)mManager.SetupContainer.MainSetup).ContentDataObjects[timeoutPathId];
            mContentParameters.Add(timeoutParameter);
            if (timeoutParameter == null)
            {
                labelTimeout.Visible = false;
                textBoxTimeout.Visible = false;
                Debug.print(this, Debug.INFO, "timeoutParameter not present for Setup");
            }
            else
            {
                labelTimeout.Visible = true;
                textBoxTimeout.Visible = true;
                this.textBoxTimeout.Text = timeoutParameter.ValueString;
                timeoutParameter.ValueChanged += new ParameterValueChangedHandler(this.timeoutParameter_ValueChanged);
            }

            // While code quality is enabled, the camera, light and reset panels are disabled. The
            // parameter is not placed in mContentParameters.
            codeQualityEnabledParameter = (BooleanParameter)((SetupTree)manager.SetupContainer.MainSetup).ContentDataObjects[codeQualityEnabledPathId];

            if (codeQualityEnabledParameter != null)
            {
                panelCameraSettings.Enabled = panelLightSettings.Enabled =
                    panelResetsetup.Enabled = !codeQualityEnabledParameter.Value;

                codeQualityEnabledParameter.ValueChanged += new ParameterValueChangedHandler(this.codeQualityEnabledParameter_ValueChanged);
            }
            else
            {
                panelCameraSettings.Enabled = panelLightSettings.Enabled =
                    panelResetsetup.Enabled = true;
            }

            // Runs after both illumination and target LED are bound, because the picture choice
            // depends on both.
            SetImage();

            // Must follow all the lookups above, since it walks mContentParameters. It ends by
            // applying every Show and State result right away.
            SubscribeDependentParams();
            // Each Init starts a new background thread, which runs until UnInit sets mManager to
            // null. IsBackground keeps the thread from holding the process open.
            doUpdateDisplay = new AutoResetEvent(false);
            Thread dispThread = new Thread(new ThreadStart(UpdateDisplayThread));

            dispThread.IsBackground = true;
            dispThread.Name = "Light Settings Update";
            dispThread.Start();
        }

        /// <summary>
        /// For each bound parameter, asks the manager which parameters its Show and State
        /// expressions depend on, and subscribes paramToSubscribe_ValueChanged to each of them. A
        /// change in any of those parameters then re-evaluates every control's visibility and
        /// enabled state.
        /// </summary>
        private void SubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    if (param != null)
                    {
                        // Both calls add to the same collection, so the dependencies of Show and
                        // of State are subscribed together.
                        ContentParameterCollection paramsToNotify = new ContentParameterCollection();
                        mManager.ExpressionDependsOn(param.Show, param, paramsToNotify);
                        mManager.ExpressionDependsOn(param.State, param, paramsToNotify);
                        foreach (ContentParameter key in paramsToNotify.ToArray())
                        {
                            if (key != null)
                            {
                                key.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                            }
                        }
                    }
                }
            }

            // Calls the handler directly so the current expression results apply at once, without
            // waiting for a dependency to change.
            this.paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Undoes Init's direct subscriptions. Removing a new delegate instance works because
        /// delegates for the same method and target compare equal.
        /// </summary>
        public void UnInit(SetupTree setup, ManagerBase manager)
        {
            if (autoRegulationParameter != null)
                autoRegulationParameter.ValueChanged -= new ParameterValueChangedHandler(autoRegulationParameter_ValueChanged);
            if (targetBrightnessParameter != null)
                targetBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(targetBrightnessParameter_ValueChanged);
            if (exposureParameter != null)
                exposureParameter.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_ValueChanged);
            if (gainParameter != null)
                gainParameter.ValueChanged -= new ParameterValueChangedHandler(gainParameter_ValueChanged);
            if (burstLengthParameter != null)
                burstLengthParameter.ValueChanged -= new ParameterValueChangedHandler(burstLengthParameter_ValueChanged);
            if (intervalParameter != null)
                intervalParameter.ValueChanged -= new ParameterValueChangedHandler(intervalParameter_ValueChanged);
            if (triggerTypeParameter != null)
                triggerTypeParameter.ValueChanged -= new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);
            if (illuminationParameter != null)
                illuminationParameter.ValueChanged -= new ParameterValueChangedHandler(illuminationParameter_ValueChanged);
            if (targetLedParameter != null)
                targetLedParameter.ValueChanged -= new ParameterValueChangedHandler(targetLedParameter_ValueChanged);
            if (disableButtonParameter != null)
                disableButtonParameter.ValueChanged -= new ParameterValueChangedHandler(this.disableButtonParameter_ValueChanged);
            if (reserveOut0ForExtIlluParameter != null)
                reserveOut0ForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(this.reserveForExtIlluParameter_ValueChanged);
            if (reserveOut1ForExtIlluParameter != null)
                reserveOut1ForExtIlluParameter.ValueChanged -= new ParameterValueChangedHandler(this.reserveForExtIlluParameter_ValueChanged);
            if (timeoutParameter != null)
                timeoutParameter.ValueChanged -= new ParameterValueChangedHandler(timeoutParameter_ValueChanged);
            if (maxExposureParameter != null)
                maxExposureParameter.ValueChanged -= new ParameterValueChangedHandler(maxExposureParameter_ValueChanged);
            if (liveDisplayEnabledParameter != null)
                liveDisplayEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(this.liveDisplayEnabledParameter_ValueChanged);
            if (codeQualityEnabledParameter != null)
                codeQualityEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(this.codeQualityEnabledParameter_ValueChanged);

            // Must run before mManager is cleared, because it asks mManager for the expression
            // dependencies.
            UnSubscribeDependentParams();

            // A null manager ends UpdateDisplayThread's loop within about one 50 ms wait, and
            // makes paramToSubscribe_ValueChanged return early.
            mManager = null;
        }

        /// <summary>
        /// Works out the dependency sets from the Show and State expressions again and removes the
        /// handler from each one. This matches SubscribeDependentParams as long as the expressions
        /// have not changed since Init.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    if (param != null)
                    {
                        ContentParameterCollection paramsToNotify = new ContentParameterCollection();
                        mManager.ExpressionDependsOn(param.Show, param, paramsToNotify);
                        mManager.ExpressionDependsOn(param.State, param, paramsToNotify);
                        foreach (ContentParameter key in paramsToNotify.ToArray())
                        {
                            if (key != null)
                            {
                                key.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region OperationsOnSelection
        /// <summary>
        /// Cuts Selection to Clipboard
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public void Cut()
        {
            // Does nothing while the control is hidden. Otherwise it cuts only from the focused
            // text box that has a selection.
            if (!this.Visible)
                return;

            if (this.textBoxInterval.SelectionLength > 0 && this.textBoxInterval.Focused)
            {
                this.textBoxInterval.Cut();
            }

            if (this.textBoxTimeout.SelectionLength > 0 && this.textBoxTimeout.Focused)
            {
                this.textBoxTimeout.Cut();
            }

            if (this.textBoxTargetBrightness.SelectionLength > 0 && this.textBoxTargetBrightness.Focused)
            {
                this.textBoxTargetBrightness.Cut();
            }

            if (this.textBoxGain.SelectionLength > 0 && this.textBoxGain.Focused)
            {
                this.textBoxGain.Cut();
            }
        }

        /// <summary>
        /// Copies selection to Clipboard
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public void Copy()
        {
            // Copies the selection of the focused text box, or the displayed text of the focused
            // combo. Passing true to SetDataObject keeps the text on the clipboard after the
            // application exits.
            if (!this.Visible)
                return;

            if (this.textBoxInterval.SelectionLength > 0 && this.textBoxInterval.Focused)
            {
                this.textBoxInterval.Copy();
            }

            if (this.textBoxTimeout.SelectionLength > 0 && this.textBoxTimeout.Focused)
            {
                this.textBoxTimeout.Copy();
            }

            if (this.textBoxTargetBrightness.SelectionLength > 0 && this.textBoxTargetBrightness.Focused)
            {
                this.textBoxTargetBrightness.Copy();
            }

            if (this.textBoxGain.SelectionLength > 0 && this.textBoxGain.Focused)
            {
                this.textBoxGain.Copy();
            }

            if (this.comboBoxExposure.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxExposure.Text, true);
            }

            if (this.comboBoxMaxExposure.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxMaxExposure.Text, true);
            }

            if (this.comboBoxTriggerType.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxTriggerType.Text, true);
            }
        }

        /// <summary>
        /// Pastes selection from Clipboard
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public void Paste()
        {
            // Pastes only when the clipboard holds text, and only into the focused text box. The
            // pasted number reaches the parameter later, on Enter or when focus leaves.
            if (!this.Visible)
                return;

            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (this.textBoxInterval.Focused)
                {
                    this.textBoxInterval.Paste();
                }

                if (this.textBoxTimeout.Focused)
                {
                    this.textBoxTimeout.Paste();
                }

                if (this.textBoxTargetBrightness.Focused)
                {
                    this.textBoxTargetBrightness.Paste();
                }

                if (this.textBoxGain.Focused)
                {
                    this.textBoxGain.Paste();
                }
            }
        }
        #endregion

        #region parameter event handling

        /// <summary>
        /// Keeps the three panels disabled for as long as code quality is enabled.
        /// </summary>
        private void codeQualityEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.panelCameraSettings.Enabled = panelLightSettings.Enabled =
                panelResetsetup.Enabled = !codeQualityEnabledParameter.Value;
        }

        /// <summary>
        /// Shows the parameter's string form, which also replaces any text the user typed but did
        /// not commit.
        /// </summary>
        private void timeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxTimeout.Text = timeoutParameter.ValueString;
        }

        private void liveDisplayEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Changing Checked fires checkBoxLiveDisplay_CheckedChanged, which writes the same
            // value back.
            this.checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;
        }

        /// <summary>
        /// Applies the same rule as Init: External is enabled if at least one reserve flag is true
        /// (missing flags count as true) and the illumination State expression, when there is one,
        /// evaluates true.
        /// </summary>
        private void reserveForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            bool ReserveOut0PinForExtIllu = true, ReserveOut1PinForExtIllu = true;
            if (reserveOut0ForExtIlluParameter != null)
                ReserveOut0PinForExtIllu = reserveOut0ForExtIlluParameter.Value;
            if (reserveOut1ForExtIlluParameter != null)
                ReserveOut1PinForExtIllu = reserveOut1ForExtIlluParameter.Value;
            if (illuminationParameter != null)
            {
                radioButtonExternal.Enabled = (ReserveOut0PinForExtIllu || ReserveOut1PinForExtIllu) &&
                    mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
            }
            else
            {
                radioButtonExternal.Enabled = (ReserveOut0PinForExtIllu || ReserveOut1PinForExtIllu) ? true : false;
            }
        }
        /// <summary>
        /// The icon and label are shown or hidden together to follow the parameter's value.
        /// </summary>
        private void disableButtonParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.pictureBoxDisableButton.Visible =
                      labelDisableButton.Visible = disableButtonParameter.Value;
        }

        /// <summary>
        /// Checking the manual radio unchecks the auto radio, since both are in panelExposure, so
        /// one handler is enough for both states.
        /// </summary>
        private void autoRegulationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            bool automatic = autoRegulationParameter.Value;
            if (automatic)
            {
                radioButtonAuto.Checked = true;
            }
            else
            {
                radioButtonManual.Checked = true;
            }
        }
        private void exposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Selects the localized item for the new value. This fires
            // comboBoxExposure_SelectedIndexChanged, which writes the value back. The manager is
            // also marked as having parameter changes.
            comboBoxExposure.SelectedItem = exposureParameter.Val2ItemLocalized[exposureParameter.Value];
            mManager.AnyParameterChanges = true;
        }

        private void maxExposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxMaxExposure.SelectedItem = maxExposureParameter.Val2ItemLocalized[maxExposureParameter.Value];
        }

        /// <summary>
        /// The value must fall within the bar range set in Init, or TrackBar throws.
        /// </summary>
        private void gainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarGain.Text = gainParameter.ValueString;
            trackBarGain.Value = gainParameter.Value;
            textBoxGain.Text = gainParameter.ValueString;
        }

        private void targetBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarBrightness.Text = targetBrightnessParameter.ValueString;
            trackBarBrightness.Value = targetBrightnessParameter.Value;
            textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
        }

        /// <summary>
        /// The bounds are refreshed on every change, maximum then minimum then value, so a new
        /// range is applied before the value is checked against it.
        /// </summary>
        private void burstLengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownBurstLength.Maximum = burstLengthParameter.Max;
            numericUpDownBurstLength.Minimum = burstLengthParameter.Min;
            numericUpDownBurstLength.Value = burstLengthParameter.Value;
        }

        private void intervalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarInterval.Text = intervalParameter.ValueString;
            trackBarInterval.Value = intervalParameter.Value;
            textBoxInterval.Text = intervalParameter.ValueString;
        }

        private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The combo is updated before TriggerTypeChanged is raised, so listeners see the new
            // value in the combo as well.
            comboBoxTriggerType.SelectedItem = triggerTypeParameter.Val2ItemLocalized[triggerTypeParameter.Value];
            if (this.TriggerTypeChanged != null)
                this.TriggerTypeChanged((object)this, new TriggerTypeChangedEventArgs(triggerTypeParameter.Value));
        }

        private void illuminationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Changes flagged TransmitValueToDevice are ignored here. Only the other changes move
            // the radios and the picture.
            if (e.TransmitValueToDevice)
                return;
            switch (illuminationParameter.ValueDescription)
            {
                case "Off":
                    radioButtonOff.Checked = true;
                    break;
                case "Internal":
                    radioButtonInternal.Checked = true;
                    break;
                case "External":
                    radioButtonExternal.Checked = true;
                    break;
                default:
                    radioButtonOff.Checked = radioButtonInternal.Checked = radioButtonExternal.Checked = false;
                    break;
            }
            SetImage();
        }

        /// <summary>
        /// Mirrors the LED value into the check box the same way Init does, then chooses the
        /// picture again.
        /// </summary>
        private void targetLedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (targetLedParameter.ValueDescription == "Off")
            {
                checkBoxAimerEnabled.Checked = false;
            }
            else
            {
                checkBoxAimerEnabled.Checked = true;
            }
            SetImage();
        }

        #endregion
        /// <summary>
        /// Codes for the three illumination choices. The radio logic itself works with item names
        /// looked up in Items2Val.
        /// </summary>
        private enum Illumination
        {
            Off = 0x00,
            Internal = 0x01,
            External = 0x02
        }

        /// <summary>
        /// This timer is started when any radio button is changed. When it expires the display update thread is signalled.
        /// </summary>
        private void ResetRadioButtonTimer()
        {
            // Stopping the old timer and starting a new one restarts the 200 ms wait. Several
            // quick radio changes therefore produce a single signal, 200 ms after the last one.
            if (RadioButtonAtRestTimer != null)
                RadioButtonAtRestTimer.Stop();

            RadioButtonAtRestTimer = new System.Windows.Forms.Timer();
            RadioButtonAtRestTimer.Interval = 200;
            RadioButtonAtRestTimer.Tick += new EventHandler(RadioButtonAtRestTimer_Tick);
            RadioButtonAtRestTimer.Start();
        }
        /// <summary>
        /// Executed when the timer expires.
        /// </summary>
        private void RadioButtonAtRestTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped so it signals only once. The check for null covers a tick that
            // comes before Init has created the event.
            RadioButtonAtRestTimer.Stop();
            if (doUpdateDisplay != null)
                doUpdateDisplay.Set();
        }

        /// <summary>
        /// Waits up to 50 ms at a time so it can notice a null mManager and exit. When signaled, it
        /// writes the item of the first checked radio whose name is in Items2Val. If the checked
        /// radio's item is missing, nothing is written.
        /// </summary>
        private void UpdateDisplayThread()
        {
            while (mManager != null)
            {
                if (doUpdateDisplay.WaitOne(50, false))
                {
                    doUpdateDisplay.Reset();

                    if (illuminationParameter != null)
                    {
                        // check the value of the radiobuttons and synchronize with the underlying model element.
                        if (radioButtonOff.Checked && illuminationParameter.Items2Val.Contains("Off"))
                        {
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["Off"];
                        }
                        else if (radioButtonInternal.Checked && illuminationParameter.Items2Val.Contains("Internal"))
                        {
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["Internal"];
                        }
                        else if (radioButtonExternal.Checked && illuminationParameter.Items2Val.Contains("External"))
                        {
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["External"];
                        }

                    }
                }
            }
        }
        #region TextBox Handling

        #region On the camera tab
        /// <summary>
        /// Enter commits the typed timeout. Int32.Parse throws on text such as "12a" or on numbers
        /// beyond the int range, and the catch also covers any exception from the Value assignment;
        /// either way the box is reset to ValueString.
        /// </summary>
        private void textBoxTimeout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int value = Int32.Parse(textBoxTimeout.Text);
                    timeoutParameter.Value = value;
                }
                catch (Exception)
                {
                    textBoxTimeout.Text = timeoutParameter.ValueString;
                }
            }
        }
        /// <summary>
        /// Leaving the box commits the text in the same way as Enter, so focus changes also save or
        /// revert what was typed.
        /// </summary>
        private void textBoxTimeout_Leave(object sender, EventArgs e)
        {
            try
            {
                int value = Int32.Parse(textBoxTimeout.Text);
                timeoutParameter.Value = value;
            }
            catch (Exception)
            {
                textBoxTimeout.Text = timeoutParameter.ValueString;
            }
        }

        /// <summary>
        /// Shared by all three illumination radios. A change fires for both the radio being
        /// unchecked and the one being checked, so only the newly checked radio restarts the timer
        /// and updates the picture.
        /// </summary>
        private void radioButtonOff_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                if (radioButton.Checked)
                {
                    this.ResetRadioButtonTimer();
                    SetImage();
                }
            }
        }
        #endregion

        #region On the light tab
        /// <summary>
        /// Enter commits the typed gain. Text that does not parse, or a failed assignment, resets
        /// the box to the parameter's string form.
        /// </summary>
        private void textBoxGain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int value = Int32.Parse(textBoxGain.Text);
                    gainParameter.Value = value;
                }
                catch (Exception)
                {
                    textBoxGain.Text = gainParameter.ValueString;
                }
            }
        }

        private void textBoxGain_Leave(object sender, EventArgs e)
        {
            try
            {
                int value = Int32.Parse(textBoxGain.Text);
                gainParameter.Value = value;
            }
            catch (Exception)
            {
                textBoxGain.Text = gainParameter.ValueString;
            }
        }

        /// <summary>
        /// Same commit and revert rule as the gain box, applied to target brightness.
        /// </summary>
        private void textBoxTargetBrightness_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int value = Int32.Parse(textBoxTargetBrightness.Text);
                    targetBrightnessParameter.Value = value;
                }
                catch (Exception)
                {
                    textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
                }
            }
        }

        private void textBoxTargetBrightness_Leave(object sender, EventArgs e)
        {
            try
            {
                int value = Int32.Parse(textBoxTargetBrightness.Text);
                targetBrightnessParameter.Value = value;
            }
            catch (Exception)
            {
                textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
            }
        }

        /// <summary>
        /// Same commit and revert rule, applied to the trigger interval.
        /// </summary>
        private void textBoxInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    int value = Int32.Parse(textBoxInterval.Text);
                    intervalParameter.Value = value;
                }
                catch (Exception)
                {
                    textBoxInterval.Text = intervalParameter.ValueString;
                }
            }
        }

        private void textBoxInterval_Leave(object sender, EventArgs e)
        {
            try
            {
                int value = Int32.Parse(textBoxInterval.Text);
                intervalParameter.Value = value;
            }
            catch (Exception)
            {
                textBoxInterval.Text = intervalParameter.ValueString;
            }
        }

        /// <summary>
        /// The burst length is committed on Enter, on leaving the control and on mouse release over
        /// its spin arrows. The decimal is cast to int, and on any exception the control goes back
        /// to the parameter's value.
        /// </summary>
        private void numericUpDownBurstLength_KeyDown(object sender, KeyEventArgs e)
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
        }

        private void numericUpDownBurstLength_MouseUp(object sender, MouseEventArgs e)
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
        /// Writes only when the radio and the parameter differ. This stops the loop with
        /// autoRegulationParameter_ValueChanged, which sets the radios from the parameter.
        /// </summary>
        private void radioButtonAuto_CheckedChanged_1(object sender, EventArgs e)
        {
            if (autoRegulationParameter.Value != radioButtonAuto.Checked)
                autoRegulationParameter.Value = radioButtonAuto.Checked;
        }

        /// <summary>
        /// Needs no work of its own, because checking manual unchecks auto and its handler writes
        /// false.
        /// </summary>
        private void radioButtonManual_CheckedChanged_1(object sender, EventArgs e)
        {
            //NOOP
        }
        #endregion
        #endregion

        #region TrackBar Handling
        /// <summary>
        /// The track bars write on mouse or key release rather than on each scroll step, so
        /// dragging the thumb produces one write.
        /// </summary>
        private void trackBarBrightness_MouseUp(object sender, MouseEventArgs e)
        {
            targetBrightnessParameter.Value = trackBarBrightness.Value;
        }

        private void trackBarBrightness_KeyUp(object sender, KeyEventArgs e)
        {
            targetBrightnessParameter.Value = trackBarBrightness.Value;
        }

        private void trackBarGain_MouseUp(object sender, MouseEventArgs e)
        {
            gainParameter.Value = trackBarGain.Value;
        }

        private void trackBarGain_KeyUp(object sender, KeyEventArgs e)
        {
            gainParameter.Value = trackBarGain.Value;
        }

        private void comboBoxExposure_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected localized item is mapped back to its value through ItemLocalizedToVal,
            // and the cast unboxes it to int.
            exposureParameter.Value = (int)exposureParameter.ItemLocalizedToVal[comboBoxExposure.SelectedItem];
        }

        /// <summary>
        /// Same mapping for the upper exposure limit.
        /// </summary>
        private void comboBoxMaxExposure_SelectedIndexChanged(object sender, EventArgs e)
        {
            maxExposureParameter.Value = (int)maxExposureParameter.ItemLocalizedToVal[comboBoxMaxExposure.SelectedItem];
        }

        private void trackBarInterval_KeyUp(object sender, KeyEventArgs e)
        {
            intervalParameter.Value = trackBarInterval.Value;
        }

        private void trackBarInterval_MouseUp(object sender, MouseEventArgs e)
        {
            intervalParameter.Value = trackBarInterval.Value;
        }
        #endregion

        private void comboBoxTriggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same mapping for the trigger type; the parameter's own handler then raises
            // TriggerTypeChanged.
            triggerTypeParameter.Value = (int)triggerTypeParameter.ItemLocalizedToVal[comboBoxTriggerType.SelectedItem];
        }

        private void checkBoxAimerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the "On" or "Off" item only when the parameter offers it; SetImage runs
            // either way.
            if (checkBoxAimerEnabled.Checked && targetLedParameter.Items2Val.Contains("On"))
            {
                targetLedParameter.Value = (int)targetLedParameter.Items2Val["On"];
            }
            else if (!checkBoxAimerEnabled.Checked && targetLedParameter.Items2Val.Contains("Off"))
            {
                targetLedParameter.Value = (int)targetLedParameter.Items2Val["Off"];
            }
            SetImage();
        }

        private void checkBoxLiveDisplay_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the check state straight into the parameter with no conversion.
            liveDisplayEnabledParameter.Value = checkBoxLiveDisplay.Checked;
        }

        #region Layouting

        /// <summary>
        /// Pins panelBack to the origin and sizes the control to it (464x560) on every layout pass.
        /// </summary>
        private void SetupStandard_Layout(object sender, LayoutEventArgs e)
        {
            panelBack.Location = new System.Drawing.Point(0, 0);
            this.Size = panelBack.Size;
        }

        /// <summary>
        /// Brings the picture matching the aimer and illumination state to the front and shows or hides the light settings.
        /// </summary>
        private void SetImage()
        {
            // Covers two cases. When internal illumination is not offered and the LED is off or
            // absent, groupBoxIllumination is moved into panelLightSettings and the light group
            // and pictures are hidden, so the radios stay visible on their own. Otherwise the
            // picture index is internalBit | aimerBit; for example, aimer checked and illumination
            // "Internal" give 2 | 1 = 3. Any exception, such as a missing "Internal" key in
            // Item2Show, is logged at INFO level and the remaining steps are skipped.
            try
            {
                bool showIlluminationSettings = true;
                if ((illuminationParameter == null || !illuminationParameter.Item2Show["Internal"])
                    && (targetLedParameter == null || targetLedParameter.Value == (int)targetLedParameter.Items2Val["Off"]))
                {
                    panelLightSettings.Controls.Add(this.groupBoxIllumination);
                    showIlluminationSettings = false; // hide the light settings for the all off case.
                }
                else
                {
                    int pictureBoxIndex = 0;

                    int aimerBit = 0;
                    int internalBit = 0;
                    if (checkBoxAimerEnabled.Checked)
                    {
                        aimerBit = 0x01;
                    }
                    if (illuminationParameter != null && illuminationParameter.ValueDescription.Trim().Equals("Internal"))
                    {
                        internalBit = 0x02;
                    }
                    // All four pictures share one location, so bringing one to the front is what
                    // makes it the one shown.
                    pictureBoxIndex = internalBit | aimerBit;
                    ((PictureBox)mPictureBoxList[pictureBoxIndex]).BringToFront();

                    // Adding the group to another control's Controls removes it from its old
                    // parent, so this moves the illumination radios back inside the light settings
                    // group.
                    this.groupBoxLightSettings.Controls.Add(this.groupBoxIllumination);
                    showIlluminationSettings = true;
                }

                foreach (PictureBox pictureBox in mPictureBoxList)
                {
                    pictureBox.Visible = showIlluminationSettings;

                }
                this.groupBoxLightSettings.Visible = showIlluminationSettings;
            }
            catch (System.Exception exc)
            {
                Debug.print(this, Debug.INFO, exc);
            }
        }
        #endregion

        #region Resetting the camera

        /// <summary>
        /// Perform the camera reset.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonResetSetup_Click(object sender, System.EventArgs e)
        {
            // Runs only while the manager is connected. It gets the default worker for this
            // setup's Id, waits for its Completed event, and starts it.
            if (mManager != null && mManager.Connected == true)
            {
                ManagerBase.DefaultWorker defaultWorker = mManager.GetDefaultWorker(mId.ToString());
                defaultWorker.Completed += new EventHandler(defaultWorker_Completed);
                defaultWorker.StartWorker();
            }
        }

        /// <summary>
        /// Raised when the reset worker completes.
        /// </summary>
        public event EventHandler DefaultArrived;

        private void defaultWorker_Completed(object sender, System.EventArgs e)
        {
            if (DefaultArrived != null)
            {
                DefaultArrived(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Updates visibility and enabled state of the controls from the Show and State expressions of the parameters.
        /// It is called whenever one of the parameters the expressions depend on changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Re-evaluates every bound parameter's Show expression into Visible and its State
            // expression into Enabled. atBrightness receives the brightness Show result,
            // atExposure the brightness State result, manual the gain State result and manualGain
            // the exposure State result.
            if (mManager == null) return;

            if (autoRegulationParameter != null)
            {
                radioButtonManual.Visible = radioButtonAuto.Visible =
                         mManager.EvaluateExpression(autoRegulationParameter.Show, autoRegulationParameter);

                radioButtonManual.Enabled = radioButtonAuto.Enabled =
                         mManager.EvaluateExpression(autoRegulationParameter.State, autoRegulationParameter);
            }

            bool atBrightness = false;
            bool atExposure = false;
            if (targetBrightnessParameter != null)
            {
                labelTargetBrightness.Visible = labelTargetBrightnessMax.Visible = labelTargetBrightnessMin.Visible = trackBarBrightness.Visible = textBoxTargetBrightness.Visible =
                   atBrightness = mManager.EvaluateExpression(targetBrightnessParameter.Show, targetBrightnessParameter);

                atExposure = labelTargetBrightness.Enabled = labelTargetBrightnessMax.Enabled = labelTargetBrightnessMin.Enabled = trackBarBrightness.Enabled = textBoxTargetBrightness.Enabled =
                    mManager.EvaluateExpression(targetBrightnessParameter.State, targetBrightnessParameter);
            }
            if (maxExposureParameter != null)
            {
                labelMaxExposure.Visible = comboBoxMaxExposure.Visible =
                    mManager.EvaluateExpression(maxExposureParameter.Show, maxExposureParameter);

                labelMaxExposure.Enabled = comboBoxMaxExposure.Enabled =
                    mManager.EvaluateExpression(maxExposureParameter.State, maxExposureParameter);
            }

            bool manual = false;
            bool manualGain = false;
            if (gainParameter != null)
            {
                labelGain.Visible = labelGainHighest.Visible = labelGainLowest.Visible = trackBarGain.Visible = textBoxGain.Visible =
                    gainVisible = mManager.EvaluateExpression(this.gainParameter.Show, this.gainParameter);

                manual = labelGain.Enabled = labelGainHighest.Enabled = labelGainLowest.Enabled = trackBarGain.Enabled = textBoxGain.Enabled =
                     mManager.EvaluateExpression(this.gainParameter.State, this.gainParameter);
            }

            if (this.exposureParameter != null)
            {
                this.labelExposure.Visible = this.comboBoxExposure.Visible = this.exposureVisible =
                    mManager.EvaluateExpression(this.exposureParameter.Show, this.exposureParameter);

                manualGain = this.labelExposure.Enabled = this.comboBoxExposure.Enabled =
                     mManager.EvaluateExpression(this.exposureParameter.State, this.exposureParameter);
            }

            if (burstLengthParameter != null)
            {
                labelBurstLength.Visible = this.numericUpDownBurstLength.Visible =
                    mManager.EvaluateExpression(burstLengthParameter.Show, burstLengthParameter);

                labelBurstLength.Enabled = this.numericUpDownBurstLength.Enabled =
                    mManager.EvaluateExpression(burstLengthParameter.State, burstLengthParameter);
            }
            if (triggerTypeParameter != null)
            {
                labelTriggerType.Visible = comboBoxTriggerType.Visible =
                    mManager.EvaluateExpression(triggerTypeParameter.Show, triggerTypeParameter);

                labelTriggerType.Enabled = comboBoxTriggerType.Enabled =
                    mManager.EvaluateExpression(triggerTypeParameter.State, triggerTypeParameter);
            }

            //LightTab
            if (illuminationParameter != null)
            {

                // The Off radio follows Show only when "Off" is offered. The Internal radio also
                // needs its Item2Show flag. External's visibility is left as Init's layout set it.
                if (illuminationParameter.Items2Val.Contains("Off"))
                {
                    radioButtonOff.Visible = mManager.EvaluateExpression(illuminationParameter.Show, illuminationParameter);
                }
                if (illuminationParameter.Items2Val.Contains("Internal"))
                {
                    radioButtonInternal.Visible = (mManager.EvaluateExpression(illuminationParameter.Show, illuminationParameter) &&
                        illuminationParameter.Item2Show["Internal"]);
                }

                // Off and Internal follow the State expression; External also needs a true reserve
                // flag, as in Init.
                radioButtonOff.Enabled = radioButtonInternal.Enabled =
                     mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
                bool ReserveOut0PinForExtIllu = true, ReserveOut1PinForExtIllu = true;
                if (reserveOut0ForExtIlluParameter != null)
                    ReserveOut0PinForExtIllu = reserveOut0ForExtIlluParameter.Value;
                if (reserveOut1ForExtIlluParameter != null)
                    ReserveOut1PinForExtIllu = reserveOut1ForExtIlluParameter.Value;
                radioButtonExternal.Enabled = (ReserveOut0PinForExtIllu || ReserveOut1PinForExtIllu) &&
                    mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);

            }
            if (targetLedParameter != null)
            {
                checkBoxAimerEnabled.Visible = mManager.EvaluateExpression(targetLedParameter.Show, targetLedParameter);

                checkBoxAimerEnabled.Enabled = mManager.EvaluateExpression(targetLedParameter.State, targetLedParameter);
            }

            if (liveDisplayEnabledParameter != null)
            {
                this.checkBoxLiveDisplay.Visible = mManager.EvaluateExpression(liveDisplayEnabledParameter.Show, liveDisplayEnabledParameter);

                this.checkBoxLiveDisplay.Enabled = mManager.EvaluateExpression(liveDisplayEnabledParameter.State, liveDisplayEnabledParameter);
            }

            //CameraTab
            if (intervalParameter != null)
            {
                labelInterval.Visible = this.labelIntervalMin.Visible = this.labelIntervalMax.Visible =
                    trackBarInterval.Visible = textBoxInterval.Visible =
                    mManager.EvaluateExpression(intervalParameter.Show, intervalParameter);

                labelInterval.Enabled = labelIntervalMin.Enabled = labelIntervalMax.Enabled = trackBarInterval.Enabled =
                    textBoxInterval.Enabled = mManager.EvaluateExpression(intervalParameter.State, intervalParameter);

                // Re-evaluating the bar's visibility can redraw it over the labels, so they are
                // brought to the front again.
                labelIntervalMin.BringToFront();
                labelIntervalMax.BringToFront();
            }
            if (timeoutParameter != null)
            {
                textBoxTimeout.Visible = labelTimeout.Visible =
                    mManager.EvaluateExpression(timeoutParameter.Show, timeoutParameter);

                textBoxTimeout.Enabled = labelTimeout.Enabled =
                    mManager.EvaluateExpression(timeoutParameter.State, timeoutParameter);
            }


            // The manual group is visible if gain or exposure is shown, and enabled if either
            // State is true. For example, gain hidden and exposure shown leave the group visible.
            this.groupBoxManual.Visible = this.gainVisible || this.exposureVisible;
            this.groupBoxManual.Enabled = (manual || manualGain) ? true : false;

            // The auto group follows only the brightness results. The maximum exposure controls
            // sit in panelExposure, outside this group, so they are not affected.
            this.groupBoxAuto.Visible = atBrightness;
            this.groupBoxAuto.Enabled = atExposure;
        }

        #region Properties
        /// <summary>
        /// Returns the viewer built in the constructor; it is the same instance for the whole life
        /// of the control.
        /// </summary>
        public Viewer LSViewer
        {
            get
            {
                return this.viewer;
            }
        }
        #endregion
    }
}
