/*
 * Presents the device's code quality settings as a Windows Forms pane and keeps each control in
 * two-way sync with a setup parameter found by its path under "/Code Quality Settings". When a
 * manager is assigned, InitControlValues looks up every parameter, hides the controls of those the
 * setup lacks, fills in the rest and subscribes to their ValueChanged events. UnInitControlValues
 * removes those subscriptions before the manager is replaced or cleared. Control events write user
 * edits into the parameters, parameter events write external changes back into the controls, and
 * paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State expressions to set
 * visibility and enabled state. Calibration runs through ShowCalibrationDialog and Calibrate. They
 * show a modal dialog, restore the code quality mode and enable flag, stamp the calibration date
 * on success and push the changed parameters through the manager's update worker.
 */
using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Derives from PaneBase, whose mContentParameters, AddTableViewNode, ClearTableViewNodes,
    /// SubscribeDependentParams, UnSubscribeDependentParams and UnInitPaneBase are used here to
    /// register and release the parameters this pane edits.
    /// </summary>
    public class CodeQualitySettingsPane : PaneBase
    {
        /// <summary>
        /// Chooses the label text and icon in ShowStatus. Uncalibrated shows the uncalibrated icon.
        /// Both calibrated values show the calibrated icon and differ only in whether a date is
        /// appended to the label.
        /// </summary>
        private enum CalibrationStatus
        {
            Uncalibrated,
            CalibratedWithDate,
            CalibratedWithoutDate
        }

        /// <summary>
        /// Designer container; Dispose releases it when it is non-null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Setup paths of the parameters this pane edits. InitControlValues passes literal strings
        /// with the same text to ContentDataObject, so a path changed here must also be changed
        /// there.
        /// </summary>
        private const string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";

        private const string calibrationDatePathId = "/Code Quality Settings/Calibration date";

        private const string codeQualityVerifyMethodPathId = "/Code Quality Settings/Metric Selection Settings/Verify Method";

        private const string codeQualityModePathId = "/Code Quality Settings/Code Quality Mode";

        private const string pcmPathId = "/Code Quality Settings/Process Control Metrics";

        private const string minPassGradePathId = "/Code Quality Settings/Minimum pass grade";

        private const string minPassGrade15415PathId = "/Code Quality Settings/Minimum pass grade 15415";

        private const string unitsPathId = "/Code Quality Settings/Metric Selection Settings/Physical units";

        private const string graphicsOptionsPathId = "/Code Quality Settings/Graphical Output Settings/Graphics enabled";

        /// <summary>
        /// Legacy single-choice illumination parameter. It is looked up only when none of the
        /// verifier setup enable parameters below exist.
        /// </summary>
        private const string illuminationSettingPathId = "/Code Quality Settings/Illumination setting";

        /// <summary>
        /// Verifier setup parameters: four per-light enables, a dark field angle and a custom light
        /// group. Any one of the five enables being present switches the pane to the newer
        /// illumination group.
        /// </summary>
        private const string enable90PathId = "/Code Quality Settings/Verifier Setups/Bright field 90/Enabled";

        private const string enable30QPathId = "/Code Quality Settings/Verifier Setups/Dark field 30Q/Enabled";

        private const string enable30TEWPathId = "/Code Quality Settings/Verifier Setups/Dark field 30T EW/Enabled";

        private const string enable30TNSPathId = "/Code Quality Settings/Verifier Setups/Dark field 30T NS/Enabled";

        private const string darkFieldAnglePathId = "/Code Quality Settings/Verifier Setups/Dark field angle";

        /// <summary>
        /// Custom light configuration. The enable drives the custom panel, the description and
        /// descriptor are free text, the wavelength is an integer typed as text, and the output
        /// line is an integer picked from a generated list.
        /// </summary>
        private const string enableCustomPathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Enabled";

        private const string customNamePathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Description";

        private const string customGradeDescriptorPathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/AIM-DPM Descriptor";

        private const string customLightWavelengthPathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Light Wavelength";

        private const string customIOLinePathId = "/Code Quality Settings/Verifier Setups/Custom light configuration/Output Line";

        /// <summary>
        /// Manager set through the Manager property. It supplies the setup parameters, evaluates
        /// their Show and State expressions, raises CodeReadArrived and runs the parameter update
        /// worker used by Calibrate.
        /// </summary>
        private ManagerBase mManager;

        /// <summary>
        /// Mode recorded by Calibrate before the dialog opens. Calibrate and
        /// mManager_CodeReadArrived use it to put codeQualityModeParameter back to 1 for
        /// MarkQualityAssesement, or to 0 for ContractCompliantVerification.
        /// </summary>
        private CodeQualityMode originalCodeQualityMode;

        private AutoResetEvent displayCalibrationDialog = new AutoResetEvent(initialState: false);

        /// <summary>
        /// True while ShowCalibrationDialog is running Calibrate. A second request from the button,
        /// from the warning box or from a mode change is ignored during that time rather than
        /// opening another dialog.
        /// </summary>
        private bool calibration_in_progress;

        /// <summary>
        /// Limits WarnNotCalibrated to one message box per binding; InitControlValues resets it
        /// each time a manager is attached.
        /// </summary>
        private bool alreadyWarnedUncalibrated;

        /// <summary>
        /// Parameter references filled by InitControlValues. Each stays null when the setup has no
        /// parameter at its path, and UnInitControlValues and paramToSubscribe_ValueChanged skip
        /// the null ones.
        /// </summary>
        private BooleanParameter codeQualityEnabledParameter;

        private TextParameter calibrationDateParameter;

        private EnumerationParameter codeQualityVerifyMethodParameter;

        private EnumerationParameter codeQualityModeParameter;

        private BooleanParameter pcmParameter;

        private EnumerationParameter minPassGradeParameter;

        private EnumerationParameter minPassGrade15415Parameter;

        private EnumerationParameter unitsParameter;

        private BooleanParameter graphicsOptionsParameter;

        /// <summary>
        /// Stays null whenever the verifier setup group is shown, because InitControlValues then
        /// skips looking it up; SetLanguage, UnInitControlValues and paramToSubscribe_ValueChanged
        /// test for that.
        /// </summary>
        private EnumerationParameter illuminationSettingParameter;

        private BooleanParameter enable90Parameter;

        private BooleanParameter enable30QParameter;

        private BooleanParameter enable30TEWParameter;

        private BooleanParameter enable30TNSParameter;

        private EnumerationParameter darkFieldAngleParameter;

        private BooleanParameter enableCustomParameter;

        private TextParameter customNameParameter;

        private TextParameter customGradeDescriptorParameter;

        private IntegerParameter customLightWavelengthParameter;

        private IntegerParameter customIOLineParameter;

        /// <summary>
        /// Controls created by InitializeComponent. The method radio buttons are spread over three
        /// containers, which shapes how their handlers clear each other.
        /// </summary>
        private CheckBox checkBoxPCM;

        private Label labelMinPassGrade;

        private CheckBox checkBoxGraphicsEnabled;

        private Label labelMinPassGrade15415;

        private Label labelUnits;

        private ComboBox comboBoxMinPassGrade;

        private ComboBox comboBoxMinPassGrade15415;

        private GroupBox groupBoxCalibration;

        private GroupBox groupBoxIlluminationSetting;

        private ComboBox comboBoxIlluminationSetting;

        private Label labelCalibrate;

        private PictureBox pictureBoxCal;

        private PictureBox pictureBoxUnCal;

        private ComboBox comboBoxUnits;

        private GroupBox groupBoxCodeQualityEnabled;

        private CheckBox checkBoxCodeQualityEnabled;

        private GroupBox groupBoxMode;

        /// <summary>
        /// Sits directly in groupBoxMode. radioButton15415 has its own panel, and the LaserEtch and
        /// DotPeen buttons share another, so WinForms does not unselect buttons across those
        /// containers by itself.
        /// </summary>
        private RadioButton radioButtonCCV;

        private RadioButton radioButton15415;

        private RadioButton radioButtonLaserEtch;

        private RadioButton radioButtonDotPeen;

        /// <summary>
        /// Shown instead of groupBoxIlluminationSetting when any verifier setup enable parameter
        /// exists.
        /// </summary>
        private GroupBox groupBoxIlluminationSettingNew;

        private CheckBox checkBoxEnable90;

        private CheckBox checkBoxEnable30Q;

        private CheckBox checkBoxEnable30TEW;

        private CheckBox checkBoxEnable30TNS;

        private Label labelDarkFieldAngle;

        private ComboBox comboBoxDarkField;

        private CheckBox checkBoxEnableCustom;

        /// <summary>
        /// Shown and hidden together with labelWarning and checkBoxEnable90, following whether the
        /// bright field 90 parameter exists.
        /// </summary>
        private PictureBox pictureBoxWarning;

        private GroupBox groupBoxCustom;

        /// <summary>
        /// Wraps groupBoxCustom so the custom light fields can be hidden or disabled as one unit
        /// together with checkBoxEnableCustom.
        /// </summary>
        private Panel panelCustom;

        private TextBox textBoxName;

        private TextBox textBoxGradeDescriptor;

        private TextBox textBoxLightWavelength;

        private ComboBox comboBoxIOLine;

        private Label labelIOLine;

        private Label labelLightWavelength;

        private Label labelGradeDescriptor;

        private Label labelName;

        private Label labelWarning;

        private Panel panelLaserEtchDotPeen;

        private Panel panelISO15415;

        private Panel panelBack;

        /// <summary>
        /// Holds the status label and the calibrated and uncalibrated icons; ShowStatus makes
        /// exactly one of the icons visible.
        /// </summary>
        private Panel panelCalibrationStatus;

        /// <summary>
        /// Holds the recalibrate hint and the calibrate button; ShowStatus makes this panel visible
        /// whatever the status.
        /// </summary>
        private Panel panelCalibrateInfo;

        private PictureBox pictureBoxInfo;

        private Label labelCalibrateInfo;
        private Button buttonCalibrate;

        private Panel panelpictureBoxInfo;

        private Panel panelStatusIcons;

        /// <summary>
        /// Releases the designer container when disposing managed resources, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The enable checkbox sits beside groupBoxCodeQualityEnabled, not
        /// inside it, so disabling the group does not by itself disable the box that turns it back
        /// on. The four inner group boxes are docked to the top and added in reverse of their
        /// on-screen order, because WinForms docks the last added control first. That puts
        /// calibration on top, then quality metrics, then the new and the legacy illumination
        /// groups. Most texts set here are replaced by SetLanguage or ShowStatus with localized
        /// strings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CodeQualitySettingsPane));
            panelBack = new Panel();
            checkBoxCodeQualityEnabled = new CheckBox();
            groupBoxCodeQualityEnabled = new GroupBox();
            groupBoxIlluminationSetting = new GroupBox();
            comboBoxIlluminationSetting = new ComboBox();
            groupBoxIlluminationSettingNew = new GroupBox();
            comboBoxDarkField = new ComboBox();
            labelDarkFieldAngle = new Label();
            labelWarning = new Label();
            panelCustom = new Panel();
            groupBoxCustom = new GroupBox();
            labelIOLine = new Label();
            labelLightWavelength = new Label();
            labelGradeDescriptor = new Label();
            labelName = new Label();
            comboBoxIOLine = new ComboBox();
            textBoxLightWavelength = new TextBox();
            textBoxGradeDescriptor = new TextBox();
            textBoxName = new TextBox();
            pictureBoxWarning = new PictureBox();
            checkBoxEnableCustom = new CheckBox();
            checkBoxEnable30TNS = new CheckBox();
            checkBoxEnable30TEW = new CheckBox();
            checkBoxEnable30Q = new CheckBox();
            checkBoxEnable90 = new CheckBox();
            groupBoxMode = new GroupBox();
            panelISO15415 = new Panel();
            radioButton15415 = new RadioButton();
            comboBoxMinPassGrade15415 = new ComboBox();
            labelMinPassGrade15415 = new Label();
            panelLaserEtchDotPeen = new Panel();
            radioButtonLaserEtch = new RadioButton();
            radioButtonDotPeen = new RadioButton();
            labelUnits = new Label();
            comboBoxUnits = new ComboBox();
            radioButtonCCV = new RadioButton();
            checkBoxPCM = new CheckBox();
            labelMinPassGrade = new Label();
            comboBoxMinPassGrade = new ComboBox();
            checkBoxGraphicsEnabled = new CheckBox();
            groupBoxCalibration = new GroupBox();
            panelCalibrateInfo = new Panel();
            labelCalibrateInfo = new Label();
            buttonCalibrate = new Button();
            panelpictureBoxInfo = new Panel();
            pictureBoxInfo = new PictureBox();
            panelCalibrationStatus = new Panel();
            labelCalibrate = new Label();
            panelStatusIcons = new Panel();
            pictureBoxCal = new PictureBox();
            pictureBoxUnCal = new PictureBox();
            panelBack.SuspendLayout();
            groupBoxCodeQualityEnabled.SuspendLayout();
            groupBoxIlluminationSetting.SuspendLayout();
            groupBoxIlluminationSettingNew.SuspendLayout();
            panelCustom.SuspendLayout();
            groupBoxCustom.SuspendLayout();
            ((ISupportInitialize)pictureBoxWarning).BeginInit();
            groupBoxMode.SuspendLayout();
            panelISO15415.SuspendLayout();
            panelLaserEtchDotPeen.SuspendLayout();
            groupBoxCalibration.SuspendLayout();
            panelCalibrateInfo.SuspendLayout();
            panelpictureBoxInfo.SuspendLayout();
            ((ISupportInitialize)pictureBoxInfo).BeginInit();
            panelCalibrationStatus.SuspendLayout();
            panelStatusIcons.SuspendLayout();
            ((ISupportInitialize)pictureBoxCal).BeginInit();
            ((ISupportInitialize)pictureBoxUnCal).BeginInit();
            SuspendLayout();
            // 
            // panelBack
            // 
            panelBack.Controls.Add(checkBoxCodeQualityEnabled);
            panelBack.Controls.Add(groupBoxCodeQualityEnabled);
            panelBack.Location = new Point(0, 32);
            panelBack.Name = "panelBack";
            panelBack.Size = new Size(464, 548);
            panelBack.TabIndex = 13;
            // 
            // checkBoxCodeQualityEnabled
            // 
            checkBoxCodeQualityEnabled.CheckAlign = ContentAlignment.TopCenter;
            checkBoxCodeQualityEnabled.Location = new Point(8, 8);
            checkBoxCodeQualityEnabled.Name = "checkBoxCodeQualityEnabled";
            checkBoxCodeQualityEnabled.Size = new Size(16, 24);
            checkBoxCodeQualityEnabled.TabIndex = 1;
            checkBoxCodeQualityEnabled.CheckedChanged += new EventHandler(checkBoxCodeQualityEnabled_CheckedChanged);
            // 
            // groupBoxCodeQualityEnabled
            // 
            groupBoxCodeQualityEnabled.Controls.Add(groupBoxIlluminationSetting);
            groupBoxCodeQualityEnabled.Controls.Add(groupBoxIlluminationSettingNew);
            groupBoxCodeQualityEnabled.Controls.Add(groupBoxMode);
            groupBoxCodeQualityEnabled.Controls.Add(groupBoxCalibration);
            groupBoxCodeQualityEnabled.ForeColor = SystemColors.ControlText;
            groupBoxCodeQualityEnabled.Location = new Point(24, 8);
            groupBoxCodeQualityEnabled.Name = "groupBoxCodeQualityEnabled";
            groupBoxCodeQualityEnabled.Padding = new Padding(6);
            groupBoxCodeQualityEnabled.Size = new Size(440, 539);
            groupBoxCodeQualityEnabled.TabIndex = 0;
            groupBoxCodeQualityEnabled.TabStop = false;
            groupBoxCodeQualityEnabled.Text = "Code Quality Enabled";
            // 
            // groupBoxIlluminationSetting
            // 
            groupBoxIlluminationSetting.Controls.Add(comboBoxIlluminationSetting);
            groupBoxIlluminationSetting.Dock = DockStyle.Top;
            groupBoxIlluminationSetting.ForeColor = SystemColors.ControlText;
            groupBoxIlluminationSetting.Location = new Point(6, 531);
            groupBoxIlluminationSetting.Name = "groupBoxIlluminationSetting";
            groupBoxIlluminationSetting.Size = new Size(428, 56);
            groupBoxIlluminationSetting.TabIndex = 3;
            groupBoxIlluminationSetting.TabStop = false;
            // 
            // comboBoxIlluminationSetting
            // 
            comboBoxIlluminationSetting.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxIlluminationSetting.Location = new Point(136, 24);
            comboBoxIlluminationSetting.Name = "comboBoxIlluminationSetting";
            comboBoxIlluminationSetting.Size = new Size(121, 21);
            comboBoxIlluminationSetting.TabIndex = 0;
            comboBoxIlluminationSetting.SelectedIndexChanged += new EventHandler(comboBoxIlluminationSetting_SelectedIndexChanged);
            // 
            // groupBoxIlluminationSettingNew
            // 
            groupBoxIlluminationSettingNew.Controls.Add(comboBoxDarkField);
            groupBoxIlluminationSettingNew.Controls.Add(labelDarkFieldAngle);
            groupBoxIlluminationSettingNew.Controls.Add(labelWarning);
            groupBoxIlluminationSettingNew.Controls.Add(panelCustom);
            groupBoxIlluminationSettingNew.Controls.Add(pictureBoxWarning);
            groupBoxIlluminationSettingNew.Controls.Add(checkBoxEnableCustom);
            groupBoxIlluminationSettingNew.Controls.Add(checkBoxEnable30TNS);
            groupBoxIlluminationSettingNew.Controls.Add(checkBoxEnable30TEW);
            groupBoxIlluminationSettingNew.Controls.Add(checkBoxEnable30Q);
            groupBoxIlluminationSettingNew.Controls.Add(checkBoxEnable90);
            groupBoxIlluminationSettingNew.Dock = DockStyle.Top;
            groupBoxIlluminationSettingNew.ForeColor = SystemColors.ControlText;
            groupBoxIlluminationSettingNew.Location = new Point(6, 271);
            groupBoxIlluminationSettingNew.Name = "groupBoxIlluminationSettingNew";
            groupBoxIlluminationSettingNew.Size = new Size(428, 260);
            groupBoxIlluminationSettingNew.TabIndex = 4;
            groupBoxIlluminationSettingNew.TabStop = false;
            groupBoxIlluminationSettingNew.Text = "illumination setting";
            // 
            // comboBoxDarkField
            // 
            comboBoxDarkField.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDarkField.Location = new Point(358, 118);
            comboBoxDarkField.Name = "comboBoxDarkField";
            comboBoxDarkField.Size = new Size(56, 21);
            comboBoxDarkField.TabIndex = 10;
            comboBoxDarkField.SelectedIndexChanged += new EventHandler(comboBoxDarkField_SelectedIndexChanged);
            // 
            // labelDarkFieldAngle
            // 
            labelDarkFieldAngle.Location = new Point(245, 118);
            labelDarkFieldAngle.Name = "labelDarkFieldAngle";
            labelDarkFieldAngle.Size = new Size(107, 23);
            labelDarkFieldAngle.TabIndex = 9;
            labelDarkFieldAngle.Text = "dark field angle";
            labelDarkFieldAngle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelWarning
            // 
            labelWarning.Location = new Point(272, 24);
            labelWarning.Name = "labelWarning";
            labelWarning.Size = new Size(148, 88);
            labelWarning.TabIndex = 8;
            labelWarning.Text = "label1";
            // 
            // panelCustom
            // 
            panelCustom.Controls.Add(groupBoxCustom);
            panelCustom.Location = new Point(33, 144);
            panelCustom.Name = "panelCustom";
            panelCustom.Size = new Size(387, 110);
            panelCustom.TabIndex = 7;
            // 
            // groupBoxCustom
            // 
            groupBoxCustom.Controls.Add(labelIOLine);
            groupBoxCustom.Controls.Add(labelLightWavelength);
            groupBoxCustom.Controls.Add(labelGradeDescriptor);
            groupBoxCustom.Controls.Add(labelName);
            groupBoxCustom.Controls.Add(comboBoxIOLine);
            groupBoxCustom.Controls.Add(textBoxLightWavelength);
            groupBoxCustom.Controls.Add(textBoxGradeDescriptor);
            groupBoxCustom.Controls.Add(textBoxName);
            groupBoxCustom.Dock = DockStyle.Fill;
            groupBoxCustom.ForeColor = SystemColors.ControlText;
            groupBoxCustom.Location = new Point(0, 0);
            groupBoxCustom.Name = "groupBoxCustom";
            groupBoxCustom.Size = new Size(387, 110);
            groupBoxCustom.TabIndex = 6;
            groupBoxCustom.TabStop = false;
            groupBoxCustom.Text = "custom";
            // 
            // labelIOLine
            // 
            labelIOLine.Location = new Point(237, 72);
            labelIOLine.Name = "labelIOLine";
            labelIOLine.Size = new Size(82, 23);
            labelIOLine.TabIndex = 7;
            labelIOLine.Text = "ioLine";
            labelIOLine.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelLightWavelength
            // 
            labelLightWavelength.Location = new Point(8, 75);
            labelLightWavelength.Name = "labelLightWavelength";
            labelLightWavelength.Size = new Size(151, 32);
            labelLightWavelength.TabIndex = 6;
            labelLightWavelength.Text = "lightWavelength";
            // 
            // labelGradeDescriptor
            // 
            labelGradeDescriptor.Location = new Point(8, 46);
            labelGradeDescriptor.Name = "labelGradeDescriptor";
            labelGradeDescriptor.Size = new Size(151, 23);
            labelGradeDescriptor.TabIndex = 5;
            labelGradeDescriptor.Text = "gradeDescriptor";
            labelGradeDescriptor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelName
            // 
            labelName.Location = new Point(8, 22);
            labelName.Name = "labelName";
            labelName.Size = new Size(151, 23);
            labelName.TabIndex = 4;
            labelName.Text = "name";
            labelName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxIOLine
            // 
            comboBoxIOLine.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxIOLine.Location = new Point(325, 72);
            comboBoxIOLine.Name = "comboBoxIOLine";
            comboBoxIOLine.Size = new Size(56, 21);
            comboBoxIOLine.TabIndex = 3;
            comboBoxIOLine.SelectedIndexChanged += new EventHandler(comboBoxIOLine_SelectedIndexChanged);
            // 
            // textBoxLightWavelength
            // 
            textBoxLightWavelength.Location = new Point(165, 72);
            textBoxLightWavelength.Name = "textBoxLightWavelength";
            textBoxLightWavelength.Size = new Size(66, 20);
            textBoxLightWavelength.TabIndex = 2;
            textBoxLightWavelength.KeyDown += new KeyEventHandler(textBoxLightWavelength_KeyDown);
            textBoxLightWavelength.Leave += new EventHandler(textBoxLightWavelength_Leave);
            // 
            // textBoxGradeDescriptor
            // 
            textBoxGradeDescriptor.Location = new Point(165, 48);
            textBoxGradeDescriptor.Name = "textBoxGradeDescriptor";
            textBoxGradeDescriptor.Size = new Size(66, 20);
            textBoxGradeDescriptor.TabIndex = 1;
            textBoxGradeDescriptor.KeyDown += new KeyEventHandler(textBoxGradeDescriptor_KeyDown);
            textBoxGradeDescriptor.Leave += new EventHandler(textBoxGradeDescriptor_Leave);
            // 
            // textBoxName
            // 
            textBoxName.Location = new Point(165, 24);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(216, 20);
            textBoxName.TabIndex = 0;
            textBoxName.KeyDown += new KeyEventHandler(textBoxName_KeyDown);
            textBoxName.Leave += new EventHandler(textBoxName_Leave);
            // 
            // pictureBoxWarning
            // 
            pictureBoxWarning.Image = (Image)resources.GetObject("pictureBoxWarning.Image");
            pictureBoxWarning.Location = new Point(248, 24);
            pictureBoxWarning.Name = "pictureBoxWarning";
            pictureBoxWarning.Size = new Size(16, 16);
            pictureBoxWarning.TabIndex = 5;
            pictureBoxWarning.TabStop = false;
            // 
            // checkBoxEnableCustom
            // 
            checkBoxEnableCustom.Location = new Point(16, 144);
            checkBoxEnableCustom.Name = "checkBoxEnableCustom";
            checkBoxEnableCustom.Size = new Size(16, 24);
            checkBoxEnableCustom.TabIndex = 4;
            checkBoxEnableCustom.CheckedChanged += new EventHandler(checkBoxEnableCustom_CheckedChanged);
            // 
            // checkBoxEnable30TNS
            // 
            checkBoxEnable30TNS.Location = new Point(16, 112);
            checkBoxEnable30TNS.Name = "checkBoxEnable30TNS";
            checkBoxEnable30TNS.Size = new Size(224, 32);
            checkBoxEnable30TNS.TabIndex = 3;
            checkBoxEnable30TNS.Text = "enable30TNS";
            checkBoxEnable30TNS.CheckedChanged += new EventHandler(checkBoxEnable30TNS_CheckedChanged);
            // 
            // checkBoxEnable30TEW
            // 
            checkBoxEnable30TEW.Location = new Point(16, 80);
            checkBoxEnable30TEW.Name = "checkBoxEnable30TEW";
            checkBoxEnable30TEW.Size = new Size(224, 32);
            checkBoxEnable30TEW.TabIndex = 2;
            checkBoxEnable30TEW.Text = "enable30TEW";
            checkBoxEnable30TEW.CheckedChanged += new EventHandler(checkBoxEnable30TEW_CheckedChanged);
            // 
            // checkBoxEnable30Q
            // 
            checkBoxEnable30Q.Location = new Point(16, 48);
            checkBoxEnable30Q.Name = "checkBoxEnable30Q";
            checkBoxEnable30Q.Size = new Size(224, 32);
            checkBoxEnable30Q.TabIndex = 1;
            checkBoxEnable30Q.Text = "enable30Q";
            checkBoxEnable30Q.CheckedChanged += new EventHandler(checkBoxEnable30Q_CheckedChanged);
            // 
            // checkBoxEnable90
            // 
            checkBoxEnable90.Location = new Point(16, 16);
            checkBoxEnable90.Name = "checkBoxEnable90";
            checkBoxEnable90.Size = new Size(224, 32);
            checkBoxEnable90.TabIndex = 0;
            checkBoxEnable90.Text = "enable90";
            checkBoxEnable90.CheckedChanged += new EventHandler(checkBoxEnable90_CheckedChanged);
            // 
            // groupBoxMode
            // 
            groupBoxMode.Controls.Add(panelISO15415);
            groupBoxMode.Controls.Add(panelLaserEtchDotPeen);
            groupBoxMode.Controls.Add(labelUnits);
            groupBoxMode.Controls.Add(comboBoxUnits);
            groupBoxMode.Controls.Add(radioButtonCCV);
            groupBoxMode.Controls.Add(checkBoxPCM);
            groupBoxMode.Controls.Add(labelMinPassGrade);
            groupBoxMode.Controls.Add(comboBoxMinPassGrade);
            groupBoxMode.Controls.Add(checkBoxGraphicsEnabled);
            groupBoxMode.Dock = DockStyle.Top;
            groupBoxMode.ForeColor = SystemColors.ControlText;
            groupBoxMode.Location = new Point(6, 85);
            groupBoxMode.Name = "groupBoxMode";
            groupBoxMode.Size = new Size(428, 186);
            groupBoxMode.TabIndex = 0;
            groupBoxMode.TabStop = false;
            groupBoxMode.Text = "quality metrics";
            // 
            // panelISO15415
            // 
            panelISO15415.Controls.Add(radioButton15415);
            panelISO15415.Controls.Add(comboBoxMinPassGrade15415);
            panelISO15415.Controls.Add(labelMinPassGrade15415);
            panelISO15415.Location = new Point(16, 56);
            panelISO15415.Name = "panelISO15415";
            panelISO15415.Size = new Size(404, 32);
            panelISO15415.TabIndex = 11;
            // 
            // radioButton15415
            // 
            radioButton15415.Location = new Point(0, 0);
            radioButton15415.Name = "radioButton15415";
            radioButton15415.Size = new Size(153, 32);
            radioButton15415.TabIndex = 3;
            radioButton15415.Text = "15415";
            radioButton15415.CheckedChanged += new EventHandler(radioButton15415_CheckedChanged);
            // 
            // comboBoxMinPassGrade15415
            // 
            comboBoxMinPassGrade15415.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMinPassGrade15415.Location = new Point(300, 5);
            comboBoxMinPassGrade15415.Name = "comboBoxMinPassGrade15415";
            comboBoxMinPassGrade15415.Size = new Size(104, 21);
            comboBoxMinPassGrade15415.TabIndex = 6;
            comboBoxMinPassGrade15415.SelectedIndexChanged += new EventHandler(comboBoxMinPassGrade15415_SelectedIndexChanged);
            // 
            // labelMinPassGrade15415
            // 
            labelMinPassGrade15415.Location = new Point(152, 0);
            labelMinPassGrade15415.Name = "labelMinPassGrade15415";
            labelMinPassGrade15415.Size = new Size(142, 32);
            labelMinPassGrade15415.TabIndex = 7;
            labelMinPassGrade15415.Text = "minPassGrade15415";
            labelMinPassGrade15415.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelLaserEtchDotPeen
            // 
            panelLaserEtchDotPeen.Controls.Add(radioButtonLaserEtch);
            panelLaserEtchDotPeen.Controls.Add(radioButtonDotPeen);
            panelLaserEtchDotPeen.Location = new Point(16, 88);
            panelLaserEtchDotPeen.Name = "panelLaserEtchDotPeen";
            panelLaserEtchDotPeen.Size = new Size(153, 64);
            panelLaserEtchDotPeen.TabIndex = 10;
            // 
            // radioButtonLaserEtch
            // 
            radioButtonLaserEtch.Location = new Point(0, 0);
            radioButtonLaserEtch.Name = "radioButtonLaserEtch";
            radioButtonLaserEtch.Size = new Size(153, 34);
            radioButtonLaserEtch.TabIndex = 4;
            radioButtonLaserEtch.Text = "LaserEtch";
            radioButtonLaserEtch.CheckedChanged += new EventHandler(radioButtonLaserEtch_CheckedChanged);
            // 
            // radioButtonDotPeen
            // 
            radioButtonDotPeen.Location = new Point(0, 32);
            radioButtonDotPeen.Name = "radioButtonDotPeen";
            radioButtonDotPeen.Size = new Size(153, 32);
            radioButtonDotPeen.TabIndex = 5;
            radioButtonDotPeen.Text = "DotPeen";
            radioButtonDotPeen.CheckedChanged += new EventHandler(radioButtonDotPeen_CheckedChanged);
            // 
            // labelUnits
            // 
            labelUnits.Location = new Point(168, 88);
            labelUnits.Name = "labelUnits";
            labelUnits.Size = new Size(142, 32);
            labelUnits.TabIndex = 9;
            labelUnits.Text = "units";
            labelUnits.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxUnits
            // 
            comboBoxUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxUnits.Location = new Point(316, 93);
            comboBoxUnits.Name = "comboBoxUnits";
            comboBoxUnits.Size = new Size(104, 21);
            comboBoxUnits.TabIndex = 8;
            comboBoxUnits.SelectedIndexChanged += new EventHandler(comboBoxUnits_SelectedIndexChanged);
            // 
            // radioButtonCCV
            // 
            radioButtonCCV.Location = new Point(16, 24);
            radioButtonCCV.Name = "radioButtonCCV";
            radioButtonCCV.Size = new Size(153, 32);
            radioButtonCCV.TabIndex = 2;
            radioButtonCCV.Text = "CCV";
            radioButtonCCV.CheckedChanged += new EventHandler(radioButtonCCV_CheckedChanged);
            // 
            // checkBoxPCM
            // 
            checkBoxPCM.Location = new Point(16, 152);
            checkBoxPCM.Name = "checkBoxPCM";
            checkBoxPCM.Size = new Size(168, 24);
            checkBoxPCM.TabIndex = 0;
            checkBoxPCM.Text = "PCM";
            checkBoxPCM.CheckedChanged += new EventHandler(checkBoxPCM_CheckedChanged);
            // 
            // labelMinPassGrade
            // 
            labelMinPassGrade.Location = new Point(168, 24);
            labelMinPassGrade.Name = "labelMinPassGrade";
            labelMinPassGrade.Size = new Size(142, 32);
            labelMinPassGrade.TabIndex = 3;
            labelMinPassGrade.Text = "minPassGrade";
            labelMinPassGrade.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxMinPassGrade
            // 
            comboBoxMinPassGrade.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMinPassGrade.Location = new Point(316, 29);
            comboBoxMinPassGrade.Name = "comboBoxMinPassGrade";
            comboBoxMinPassGrade.Size = new Size(104, 21);
            comboBoxMinPassGrade.TabIndex = 1;
            comboBoxMinPassGrade.SelectedIndexChanged += new EventHandler(comboBoxMinPassGrade_SelectedIndexChanged);
            // 
            // checkBoxGraphicsEnabled
            // 
            checkBoxGraphicsEnabled.Location = new Point(216, 152);
            checkBoxGraphicsEnabled.Name = "checkBoxGraphicsEnabled";
            checkBoxGraphicsEnabled.Size = new Size(168, 24);
            checkBoxGraphicsEnabled.TabIndex = 4;
            checkBoxGraphicsEnabled.Text = "graphicsEnabled";
            checkBoxGraphicsEnabled.CheckedChanged += new EventHandler(checkBoxGraphicsEnabled_CheckedChanged);
            // 
            // groupBoxCalibration
            // 
            groupBoxCalibration.AutoSize = true;
            groupBoxCalibration.Controls.Add(panelCalibrateInfo);
            groupBoxCalibration.Controls.Add(panelCalibrationStatus);
            groupBoxCalibration.Dock = DockStyle.Top;
            groupBoxCalibration.ForeColor = SystemColors.ControlText;
            groupBoxCalibration.Location = new Point(6, 19);
            groupBoxCalibration.Name = "groupBoxCalibration";
            groupBoxCalibration.Padding = new Padding(3, 0, 3, 3);
            groupBoxCalibration.Size = new Size(428, 66);
            groupBoxCalibration.TabIndex = 2;
            groupBoxCalibration.TabStop = false;
            groupBoxCalibration.Text = "calibration";
            // 
            // panelCalibrateInfo
            // 
            panelCalibrateInfo.Controls.Add(labelCalibrateInfo);
            panelCalibrateInfo.Controls.Add(panelpictureBoxInfo);
            panelCalibrateInfo.Controls.Add(buttonCalibrate);
            panelCalibrateInfo.Dock = DockStyle.Top;
            panelCalibrateInfo.Location = new Point(3, 38);
            panelCalibrateInfo.Name = "panelCalibrateInfo";
            panelCalibrateInfo.Padding = new Padding(1);
            panelCalibrateInfo.Size = new Size(422, 39);
            panelCalibrateInfo.TabIndex = 5;
            // 
            // labelCalibrateInfo
            // 
            labelCalibrateInfo.Dock = DockStyle.Fill;
            labelCalibrateInfo.Location = new Point(25, 1);
            labelCalibrateInfo.Name = "labelCalibrateInfo";
            labelCalibrateInfo.Size = new Size(396, 37);
            labelCalibrateInfo.TabIndex = 6;
            labelCalibrateInfo.Text = "please scan the code printed on the DPM Verifier calibration card,\r\nthen ...";
            labelCalibrateInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonCalibrate
            // 
            buttonCalibrate.Dock = DockStyle.Right;
            buttonCalibrate.Location = new Point(346, 1);
            buttonCalibrate.Name = "buttonCalibrate";
            buttonCalibrate.Size = new Size(75, 37);
            buttonCalibrate.TabIndex = 7;
            buttonCalibrate.Text = "calibrate";
            buttonCalibrate.UseVisualStyleBackColor = true;
            buttonCalibrate.Click += new EventHandler(buttonCalibrate_Click);
            // 
            // panelpictureBoxInfo
            // 
            panelpictureBoxInfo.Controls.Add(pictureBoxInfo);
            panelpictureBoxInfo.Dock = DockStyle.Left;
            panelpictureBoxInfo.Location = new Point(1, 1);
            panelpictureBoxInfo.Name = "panelpictureBoxInfo";
            panelpictureBoxInfo.Size = new Size(24, 37);
            panelpictureBoxInfo.TabIndex = 0;
            // 
            // pictureBoxInfo
            // 
            pictureBoxInfo.ErrorImage = null;
            pictureBoxInfo.Image = global::Cognex.GalnoRia.DataMan.UI.Properties.Resources.info16x16;
            pictureBoxInfo.InitialImage = null;
            pictureBoxInfo.Location = new Point(4, 10);
            pictureBoxInfo.Name = "pictureBoxInfo";
            pictureBoxInfo.Size = new Size(16, 16);
            pictureBoxInfo.TabIndex = 4;
            pictureBoxInfo.TabStop = false;
            // 
            // panelCalibrationStatus
            // 
            panelCalibrationStatus.Controls.Add(labelCalibrate);
            panelCalibrationStatus.Controls.Add(panelStatusIcons);
            panelCalibrationStatus.Dock = DockStyle.Top;
            panelCalibrationStatus.Location = new Point(3, 13);
            panelCalibrationStatus.Name = "panelCalibrationStatus";
            panelCalibrationStatus.Padding = new Padding(1);
            panelCalibrationStatus.Size = new Size(422, 25);
            panelCalibrationStatus.TabIndex = 4;
            // 
            // labelCalibrate
            // 
            labelCalibrate.Dock = DockStyle.Fill;
            labelCalibrate.Location = new Point(25, 1);
            labelCalibrate.Name = "labelCalibrate";
            labelCalibrate.Size = new Size(396, 23);
            labelCalibrate.TabIndex = 1;
            labelCalibrate.Text = "system not calibrated";
            labelCalibrate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelStatusIcons
            // 
            panelStatusIcons.Controls.Add(pictureBoxCal);
            panelStatusIcons.Controls.Add(pictureBoxUnCal);
            panelStatusIcons.Dock = DockStyle.Left;
            panelStatusIcons.Location = new Point(1, 1);
            panelStatusIcons.Name = "panelStatusIcons";
            panelStatusIcons.Padding = new Padding(4, 0, 0, 0);
            panelStatusIcons.Size = new Size(24, 23);
            panelStatusIcons.TabIndex = 4;
            // 
            // pictureBoxCal
            // 
            pictureBoxCal.Dock = DockStyle.Left;
            pictureBoxCal.Image = (Image)resources.GetObject("pictureBoxCal.Image");
            pictureBoxCal.Location = new Point(20, 0);
            pictureBoxCal.Name = "pictureBoxCal";
            pictureBoxCal.Size = new Size(16, 23);
            pictureBoxCal.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxCal.TabIndex = 2;
            pictureBoxCal.TabStop = false;
            // 
            // pictureBoxUnCal
            // 
            pictureBoxUnCal.Dock = DockStyle.Left;
            pictureBoxUnCal.Image = (Image)resources.GetObject("pictureBoxUnCal.Image");
            pictureBoxUnCal.Location = new Point(4, 0);
            pictureBoxUnCal.Name = "pictureBoxUnCal";
            pictureBoxUnCal.Size = new Size(16, 23);
            pictureBoxUnCal.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBoxUnCal.TabIndex = 3;
            pictureBoxUnCal.TabStop = false;
            // 
            // CodeQualitySettingsPane
            // 
            Controls.Add(panelBack);
            MenuItemIcon = (Icon)resources.GetObject("$this.MenuItemIcon");
            MenuItemIconGr = (Icon)resources.GetObject("$this.MenuItemIconGr");
            Name = "CodeQualitySettingsPane";
            Size = new Size(464, 583);
            Controls.SetChildIndex(panelBack, 0);
            panelBack.ResumeLayout(false);
            groupBoxCodeQualityEnabled.ResumeLayout(false);
            groupBoxCodeQualityEnabled.PerformLayout();
            groupBoxIlluminationSetting.ResumeLayout(false);
            groupBoxIlluminationSettingNew.ResumeLayout(false);
            panelCustom.ResumeLayout(false);
            groupBoxCustom.ResumeLayout(false);
            groupBoxCustom.PerformLayout();
            ((ISupportInitialize)pictureBoxWarning).EndInit();
            groupBoxMode.ResumeLayout(false);
            panelISO15415.ResumeLayout(false);
            panelLaserEtchDotPeen.ResumeLayout(false);
            groupBoxCalibration.ResumeLayout(false);
            panelCalibrateInfo.ResumeLayout(false);
            panelpictureBoxInfo.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxInfo).EndInit();
            panelCalibrationStatus.ResumeLayout(false);
            panelStatusIcons.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxCal).EndInit();
            ((ISupportInitialize)pictureBoxUnCal).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Builds the controls, sets the visible title from the localized pane name and sets Name
        /// from the English variant of that name. No parameters are bound until the Manager
        /// property is assigned.
        /// </summary>
        public CodeQualitySettingsPane(IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            InitializeComponent();
            Text = (TitleText = UIResources.GetString("CodeQualitySettingsPaneName"));
            Name=UIResources.GetString("CodeQualitySettingsPaneNameEnglish");
        }

        /// <summary>
        /// Reapplies every localized text and refreshes the calibration label without raising the
        /// uncalibrated warning. The three dark field checkbox texts are format strings filled with
        /// the current dark field angle. That is why comboBoxDarkField_SelectedIndexChanged calls
        /// this method after each change.
        /// </summary>
        public override void SetLanguage()
        {
            Text = (TitleText = UIResources.GetString("CodeQualitySettingsPaneName"));
            groupBoxMode.Text = UIResources.GetString("gbQualityMetrics");
            groupBoxCodeQualityEnabled.Text = UIResources.GetString("cbCQEnabled");
            radioButtonCCV.Text = UIResources.GetString("rbCCVEnabled");
            radioButton15415.Text = UIResources.GetString("rbIso15415");
            radioButtonLaserEtch.Text = UIResources.GetString("rbLaserEtch");
            radioButtonDotPeen.Text = UIResources.GetString("rbDotPeen");
            checkBoxPCM.Text = UIResources.GetString("cbPCMEnabled");
            groupBoxCalibration.Text = UIResources.GetString("gbCalibrate");
            // The calibrate button reuses the calibration group's caption key.
            buttonCalibrate.Text = UIResources.GetString("gbCalibrate");
            // Passes doWarn false, so a language switch cannot open the calibration message box.
            UpdateSystemCalibratedMessageAndIcon(doWarn: false);
            groupBoxIlluminationSetting.Text = UIResources.GetString("gbIlluminationSetting");
            labelMinPassGrade.Text = UIResources.GetString("lblMinPassGrade");
            labelMinPassGrade15415.Text = UIResources.GetString("lblMinPassGrade");
            labelUnits.Text = UIResources.GetString("lblUnits");
            checkBoxGraphicsEnabled.Text = UIResources.GetString("lblGraphicsOptions");
            groupBoxIlluminationSettingNew.Text = UIResources.GetString("gbIlluminationSetting");
            checkBoxEnable90.Text = UIResources.GetString("cbCQEnable90");
            // Uses the angle's displayed description, or "30" when the angle parameter is absent,
            // for example before a manager is bound.
            string str = (darkFieldAngleParameter != null) ? darkFieldAngleParameter.ValueDescription.ToString() : "30";
            checkBoxEnable30Q.Text = string.Format(UIResources.GetString("cbCQEnable30Q"), str);
            checkBoxEnable30TEW.Text = string.Format(UIResources.GetString("cbCQEnable30TEW"), str);
            checkBoxEnable30TNS.Text = string.Format(UIResources.GetString("cbCQEnable30TNS"), str);
            labelDarkFieldAngle.Text = UIResources.GetString("lblDarkFieldAngle");
            groupBoxCustom.Text = UIResources.GetString("cbCQEnableCustom");
            labelWarning.Text = UIResources.GetString("lblCQWarning");
            labelName.Text = UIResources.GetString("lblCQCustomName");
            labelGradeDescriptor.Text = UIResources.GetString("lblCQCustomGradeDescriptor");
            labelLightWavelength.Text = UIResources.GetString("lblCQCustomLightWavelength");
            labelIOLine.Text = UIResources.GetString("lblCQCustomIOLine");
            // Refills the enumeration combos so their items match the new language; parameters
            // left null are skipped.
            if (illuminationSettingParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxIlluminationSetting, illuminationSettingParameter);
            }
            if (minPassGradeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxMinPassGrade, minPassGradeParameter);
            }
            if (minPassGrade15415Parameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxMinPassGrade15415, minPassGrade15415Parameter);
            }
            if (unitsParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxUnits, unitsParameter);
            }
        }

        /// <summary>
        /// Sets the status label from the status and shows exactly one of the two icons; the
        /// recalibrate hint and its panel are shown in all three cases.
        /// </summary>
        private void ShowStatus(CalibrationStatus status, DateTime calibrationDate)
        {
            bool visible = false;
            switch (status)
            {
                case CalibrationStatus.Uncalibrated:
                    labelCalibrate.Text = UIResources.GetString("lblCalibrateUncalibrated");
                    visible = false;
                    break;
                case CalibrationStatus.CalibratedWithDate:
                    // The date is appended with DateTime.ToString, so its format follows the
                    // current culture.
                    labelCalibrate.Text = UIResources.GetString("lblCalibrate") + " " + calibrationDate.ToString();
                    visible = true;
                    break;
                case CalibrationStatus.CalibratedWithoutDate:
                    labelCalibrate.Text = UIResources.GetString("lblCalibrateCalibrated");
                    visible = true;
                    break;
            }
            labelCalibrateInfo.Text = UIResources.GetString("CalibrationDialogRecalibrateText");
            pictureBoxCal.Visible = visible;
            pictureBoxUnCal.Visible = !visible;
            panelCalibrateInfo.Visible = true;
        }

        /// <summary>
        /// Reads calibrationDateParameter, which holds either one of two fixed texts or a formatted
        /// date, and picks a status. "System calibrated" gives calibrated without a date and "not
        /// calibrated" gives uncalibrated. Any other text is parsed by
        /// CodeQuality.TryParseCalibrationDate and falls back to uncalibrated if parsing fails.
        /// With doWarn true, the "not calibrated" case and the exception path show the one-time
        /// warning instead of updating the label. A text that fails to parse still just sets the
        /// uncalibrated status. Nothing happens when the parameter is absent.
        /// </summary>
        private void UpdateSystemCalibratedMessageAndIcon(bool doWarn)
        {
            try
            {
                if (calibrationDateParameter != null)
                {
                    if (calibrationDateParameter.Value.Equals("System calibrated"))
                    {
                        ShowStatus(CalibrationStatus.CalibratedWithoutDate, DateTime.MinValue);
                    }
                    else if (calibrationDateParameter.Value.Equals("not calibrated"))
                    {
                        if (doWarn)
                        {
                            WarnNotCalibrated();
                        }
                        else
                        {
                            ShowStatus(CalibrationStatus.Uncalibrated, DateTime.MinValue);
                        }
                    }
                    else
                    {
                        DateTime result = default(DateTime);
                        // Other texts are treated as dates; TryParseCalibrationDate decides
                        // whether they are valid.
                        bool flag = CodeQuality.TryParseCalibrationDate(calibrationDateParameter, out result);
                        if (flag)
                        {
                            ShowStatus(CalibrationStatus.CalibratedWithDate, result);
                        }
                        else
                        {
                            ShowStatus(CalibrationStatus.Uncalibrated, DateTime.MinValue);
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (doWarn)
                {
                    WarnNotCalibrated();
                }
                else
                {
                    ShowStatus(CalibrationStatus.Uncalibrated, DateTime.MinValue);
                }
            }
        }

        /// <summary>
        /// Binds the pane to the current manager's setup. For each path it casts the looked-up
        /// parameter. If the result is null, the matching controls are hidden. Otherwise the
        /// parameter is added to mContentParameters, registered as a table view node, copied into
        /// its control and subscribed to. The content list and table nodes are cleared first so a
        /// rebind does not keep entries from the previous manager.
        /// </summary>
        private void InitControlValues()
        {
            // Subscribes to decoded reads so the code quality mode can be restored when a read
            // reports calibration status as available; UnInitControlValues removes this handler
            // again.
            mManager.CodeReadArrived += mManager_CodeReadArrived;
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 0));
            // Resetting here allows one uncalibrated warning per binding.
            alreadyWarnedUncalibrated = false;
            string deviceID = mManager.DeviceID.ToString();
            // Becomes true when any quality metrics parameter exists; at the end it decides
            // whether groupBoxMode is shown at all.
            bool flag = false;
            pcmParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Process Control Metrics");
            if (pcmParameter == null)
            {
                checkBoxPCM.Visible = false;
            }
            else
            {
                mContentParameters.Add(pcmParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxPCM, pcmParameter));
                flag = true;
                checkBoxPCM.Visible = true;
                // Setting Checked raises CheckedChanged, which writes the same value back into
                // pcmParameter. The same echo happens for the other checkboxes, radio buttons and
                // combos set below.
                checkBoxPCM.Checked = pcmParameter.Value;
                pcmParameter.ValueChanged += pcmParameter_ValueChanged;
            }
            codeQualityEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Enabled");
            if (codeQualityEnabledParameter == null)
            {
                checkBoxCodeQualityEnabled.Visible = false;
            }
            else
            {
                mContentParameters.Add(codeQualityEnabledParameter);
                // The enable parameter's table node is tied to the group box rather than to the
                // small checkbox beside it.
                AddTableViewNode(new TableViewBooleanNode(groupBoxCodeQualityEnabled, codeQualityEnabledParameter));
                checkBoxCodeQualityEnabled.Visible = true;
                // Assigns the checkbox and reuses the result for the group's Enabled state, so the
                // group is disabled while code quality is off.
                bool value = (checkBoxCodeQualityEnabled.Checked = codeQualityEnabledParameter.Value);
                groupBoxCodeQualityEnabled.Enabled = value;
                codeQualityEnabledParameter.ValueChanged += codeQualityEnabledParameter_ValueChanged;
            }
            codeQualityVerifyMethodParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Metric Selection Settings/Verify Method");
            if (codeQualityVerifyMethodParameter == null)
            {
                // Chained assignment hides all four method radio buttons.
                radioButtonCCV.Visible = (radioButton15415.Visible = (radioButtonLaserEtch.Visible = (radioButtonDotPeen.Visible = false)));
            }
            else
            {
                mContentParameters.Add(codeQualityVerifyMethodParameter);
                AddTableViewNode(new TableViewEnumerationNode(groupBoxMode, codeQualityVerifyMethodParameter));
                flag = true;
                // Each method button is shown only when the parameter's item table contains its
                // description. The ISO panel follows the 15415 entry, and the shared panel follows
                // the LaserEtch entry, so the DotPeen button can only be seen when LaserEtch is
                // offered too.
                bool flag2 = codeQualityVerifyMethodParameter.Items2Val.Contains("ISO/IEC 15415");
                bool flag3 = codeQualityVerifyMethodParameter.Items2Val.Contains("AS9132-LaserEtch");
                panelISO15415.Visible = flag2;
                panelLaserEtchDotPeen.Visible = flag3;
                radioButtonCCV.Visible = codeQualityVerifyMethodParameter.Items2Val.Contains("AIM-DPM Contract Compliant");
                radioButton15415.Visible = flag2;
                radioButtonLaserEtch.Visible = flag3;
                radioButtonDotPeen.Visible = codeQualityVerifyMethodParameter.Items2Val.Contains("AS9132-DotPeen");
                string valueDescription = codeQualityVerifyMethodParameter.ValueDescription;
                // Checks the button matching the current value description; an unknown description
                // unchecks all four.
                switch (valueDescription)
                {
                    case "AIM-DPM Contract Compliant":
                        radioButtonCCV.Checked = true;
                        break;
                    case "ISO/IEC 15415":
                        radioButton15415.Checked = true;
                        break;
                    case "AS9132-LaserEtch":
                        radioButtonLaserEtch.Checked = true;
                        break;
                    case "AS9132-DotPeen":
                        radioButtonDotPeen.Checked = true;
                        break;
                    default:
                        radioButtonCCV.Checked = (radioButton15415.Checked = (radioButtonLaserEtch.Checked = (radioButtonDotPeen.Checked = false)));
                        break;
                }
                codeQualityVerifyMethodParameter.ValueChanged += codeQualityVerifyMethodParameter_ValueChanged;
            }
            codeQualityModeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Code Quality Mode");
            // The mode parameter gets no control or table node. It is tracked so that a change to
            // 2 opens the calibration dialog, and so that Calibrate and read events can restore
            // it.
            if (codeQualityModeParameter != null)
            {
                mContentParameters.Add(codeQualityModeParameter);
                codeQualityModeParameter.ValueChanged += codeQualityModeParameter_ValueChanged;
            }
            calibrationDateParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Calibration date");
            if (calibrationDateParameter == null)
            {
                labelCalibrate.Visible = false;
                // Chained assignment hides both status icons.
                pictureBoxUnCal.Visible = (pictureBoxCal.Visible = false);
            }
            else
            {
                mContentParameters.Add(calibrationDateParameter);
                labelCalibrate.Visible = true;
                // Both icons are made visible here; the status update on the next line hides the
                // one that does not apply.
                pictureBoxUnCal.Visible = (pictureBoxCal.Visible = true);
                UpdateSystemCalibratedMessageAndIcon(doWarn: false);
                calibrationDateParameter.ValueChanged += calibrationDateParameter_ValueChanged;
            }
            minPassGradeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Minimum pass grade");
            if (minPassGradeParameter == null)
            {
                labelMinPassGrade.Visible = false;
                comboBoxMinPassGrade.Visible = false;
            }
            else
            {
                mContentParameters.Add(minPassGradeParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelMinPassGrade, minPassGradeParameter));
                flag = true;
                labelMinPassGrade.Visible = true;
                comboBoxMinPassGrade.Visible = true;
                // Fills the combo from the parameter through the same helper that SetLanguage
                // calls again after a language switch.
                PaneUtils.InitEnumerationCombo(comboBoxMinPassGrade, minPassGradeParameter);
                minPassGradeParameter.ValueChanged += minPassGradeParameter_ValueChanged;
            }
            minPassGrade15415Parameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Minimum pass grade 15415");
            if (minPassGrade15415Parameter == null)
            {
                labelMinPassGrade15415.Visible = false;
                comboBoxMinPassGrade15415.Visible = false;
            }
            else
            {
                mContentParameters.Add(minPassGrade15415Parameter);
                AddTableViewNode(new TableViewEnumerationNode(labelMinPassGrade15415, minPassGrade15415Parameter));
                flag = true;
                labelMinPassGrade15415.Visible = true;
                comboBoxMinPassGrade15415.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxMinPassGrade15415, minPassGrade15415Parameter);
                minPassGrade15415Parameter.ValueChanged += minPassGrade15415Parameter_ValueChanged;
            }
            unitsParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Metric Selection Settings/Physical units");
            if (unitsParameter == null)
            {
                labelUnits.Visible = false;
                comboBoxUnits.Visible = false;
            }
            else
            {
                mContentParameters.Add(unitsParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelUnits, unitsParameter));
                flag = true;
                labelUnits.Visible = true;
                comboBoxUnits.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxUnits, unitsParameter);
                unitsParameter.ValueChanged += unitsParameter_ValueChanged;
            }
            graphicsOptionsParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Graphical Output Settings/Graphics enabled");
            if (graphicsOptionsParameter == null)
            {
                checkBoxGraphicsEnabled.Visible = false;
            }
            else
            {
                mContentParameters.Add(graphicsOptionsParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxGraphicsEnabled, graphicsOptionsParameter));
                flag = true;
                checkBoxGraphicsEnabled.Visible = true;
                checkBoxGraphicsEnabled.Checked = graphicsOptionsParameter.Value;
                graphicsOptionsParameter.ValueChanged += graphicsOptionsParameter_ValueChanged;
            }
            // Hides the quality metrics group when none of the PCM, verify method, pass grade,
            // units or graphics parameters exist.
            groupBoxMode.Visible = flag;
            // Set by any of the five verifier setup enables. The dark field angle and the custom
            // text and number fields do not set it on their own.
            bool hasNewStuff = false;
            enable90Parameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Bright field 90/Enabled");
            if (enable90Parameter == null)
            {
                // The warning label and icon follow the bright field 90 parameter.
                checkBoxEnable90.Visible = (labelWarning.Visible = (pictureBoxWarning.Visible = false));
            }
            else
            {
                mContentParameters.Add(enable90Parameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxEnable90, enable90Parameter));
                hasNewStuff = true;
                checkBoxEnable90.Visible = (labelWarning.Visible = (pictureBoxWarning.Visible = true));
                checkBoxEnable90.Checked = enable90Parameter.Value;
                enable90Parameter.ValueChanged += enable90Parameter_ValueChanged;
            }
            enable30QParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Dark field 30Q/Enabled");
            if (enable30QParameter == null)
            {
                checkBoxEnable30Q.Visible = false;
            }
            else
            {
                mContentParameters.Add(enable30QParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxEnable30Q, enable30QParameter));
                hasNewStuff = true;
                checkBoxEnable30Q.Visible = true;
                checkBoxEnable30Q.Checked = enable30QParameter.Value;
                enable30QParameter.ValueChanged += enable30QParameter_ValueChanged;
            }
            enable30TEWParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Dark field 30T EW/Enabled");
            if (enable30TEWParameter == null)
            {
                checkBoxEnable30TEW.Visible = false;
            }
            else
            {
                mContentParameters.Add(enable30TEWParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxEnable30TEW, enable30TEWParameter));
                hasNewStuff = true;
                checkBoxEnable30TEW.Visible = true;
                checkBoxEnable30TEW.Checked = enable30TEWParameter.Value;
                enable30TEWParameter.ValueChanged += enable30TEWParameter_ValueChanged;
            }
            enable30TNSParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Dark field 30T NS/Enabled");
            if (enable30TNSParameter == null)
            {
                checkBoxEnable30TNS.Visible = false;
            }
            else
            {
                mContentParameters.Add(enable30TNSParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxEnable30TNS, enable30TNSParameter));
                hasNewStuff = true;
                checkBoxEnable30TNS.Visible = true;
                checkBoxEnable30TNS.Checked = enable30TNSParameter.Value;
                enable30TNSParameter.ValueChanged += enable30TNSParameter_ValueChanged;
            }
            darkFieldAngleParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Dark field angle");
            if (darkFieldAngleParameter == null)
            {
                labelDarkFieldAngle.Visible = (comboBoxDarkField.Visible = false);
            }
            else
            {
                mContentParameters.Add(darkFieldAngleParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelDarkFieldAngle, darkFieldAngleParameter));
                labelDarkFieldAngle.Visible = (comboBoxDarkField.Visible = true);
                PaneUtils.InitEnumerationCombo(comboBoxDarkField, darkFieldAngleParameter);
                darkFieldAngleParameter.ValueChanged += darkFieldAngleParameter_ValueChanged;
            }
            enableCustomParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Custom light configuration/Enabled");
            if (enableCustomParameter == null)
            {
                checkBoxEnableCustom.Visible = (panelCustom.Visible = false);
            }
            else
            {
                mContentParameters.Add(enableCustomParameter);
                AddTableViewNode(new TableViewBooleanNode(groupBoxCustom, enableCustomParameter));
                hasNewStuff = true;
                checkBoxEnableCustom.Visible = (panelCustom.Visible = true);
                checkBoxEnableCustom.Checked = enableCustomParameter.Value;
                enableCustomParameter.ValueChanged += enableCustomParameter_ValueChanged;
            }
            customNameParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Custom light configuration/Description");
            if (customNameParameter == null)
            {
                textBoxName.Visible = (labelName.Visible = false);
            }
            else
            {
                mContentParameters.Add(customNameParameter);
                AddTableViewNode(new TableViewTextNode(labelName, customNameParameter));
                textBoxName.Visible = (labelName.Visible = true);
                // Limits typing to the parameter's declared Length.
                textBoxName.MaxLength = customNameParameter.Length;
                textBoxName.Text = customNameParameter.Value;
                customNameParameter.ValueChanged += customNameParameter_ValueChanged;
            }
            customGradeDescriptorParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Custom light configuration/AIM-DPM Descriptor");
            if (customGradeDescriptorParameter == null)
            {
                textBoxGradeDescriptor.Visible = (labelGradeDescriptor.Visible = false);
            }
            else
            {
                mContentParameters.Add(customGradeDescriptorParameter);
                AddTableViewNode(new TableViewTextNode(labelGradeDescriptor, customGradeDescriptorParameter));
                textBoxGradeDescriptor.Visible = (labelGradeDescriptor.Visible = true);
                textBoxGradeDescriptor.MaxLength = customGradeDescriptorParameter.Length;
                textBoxGradeDescriptor.Text = customGradeDescriptorParameter.Value;
                customGradeDescriptorParameter.ValueChanged += customGradeDescriptorParameter_ValueChanged;
            }
            customLightWavelengthParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Custom light configuration/Light Wavelength");
            if (customLightWavelengthParameter == null)
            {
                textBoxLightWavelength.Visible = (labelLightWavelength.Visible = false);
            }
            else
            {
                mContentParameters.Add(customLightWavelengthParameter);
                AddTableViewNode(new TableViewIntegerNode(labelLightWavelength, customLightWavelengthParameter));
                textBoxLightWavelength.Visible = (labelLightWavelength.Visible = true);
                // The wavelength is shown as decimal text and parsed back with int.Parse on Leave
                // or Return.
                textBoxLightWavelength.Text = customLightWavelengthParameter.Value.ToString();
                customLightWavelengthParameter.ValueChanged += customLightWavelengthParameter_ValueChanged;
            }
            customIOLineParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Verifier Setups/Custom light configuration/Output Line");
            if (customIOLineParameter == null)
            {
                comboBoxIOLine.Visible = (labelIOLine.Visible = false);
            }
            else
            {
                mContentParameters.Add(customIOLineParameter);
                AddTableViewNode(new TableViewIntegerNode(labelIOLine, customIOLineParameter));
                // Clears items left from a previous binding before the list is rebuilt.
                comboBoxIOLine.Items.Clear();
                comboBoxIOLine.Visible = (labelIOLine.Visible = true);
                ArrayList arrayList = new ArrayList();
                // Builds one entry per allowed value from Min to Max in steps of Step; with Min 0,
                // Max 3 and Step 1 the items are "0", "1", "2", "3". The selection below works by
                // text because the items are the same decimal strings that Value.ToString
                // produces.
                for (int i = customIOLineParameter.Min; i <= customIOLineParameter.Max; i += customIOLineParameter.Step)
                {
                    arrayList.Add(i.ToString());
                }
                comboBoxIOLine.Items.AddRange(arrayList.ToArray());
                comboBoxIOLine.SelectedItem = customIOLineParameter.Value.ToString();
                customIOLineParameter.ValueChanged += customIOLineParameter_ValueChanged;
            }
            // Reset first so that, when the new group is used, the legacy parameter stays null and
            // every later null check skips it.
            illuminationSettingParameter = null;
            // The verifier setup group and the legacy illumination group are mutually exclusive;
            // the legacy parameter is looked up only when no verifier enable exists.
            if (hasNewStuff)
            {
                groupBoxIlluminationSetting.Visible = false;
                groupBoxIlluminationSettingNew.Visible = true;
            }
            else
            {
                groupBoxIlluminationSettingNew.Visible = false;
                illuminationSettingParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject("/Code Quality Settings/Illumination setting");
                if (illuminationSettingParameter == null)
                {
                    groupBoxIlluminationSetting.Visible = false;
                }
                else
                {
                    mContentParameters.Add(illuminationSettingParameter);
                    AddTableViewNode(new TableViewEnumerationNode(groupBoxIlluminationSetting, illuminationSettingParameter));
                    groupBoxIlluminationSetting.Visible = true;
                    PaneUtils.InitEnumerationCombo(comboBoxIlluminationSetting, illuminationSettingParameter);
                    illuminationSettingParameter.ValueChanged += illuminationSettingParameter_ValueChanged;
                }
            }
            // Registers dependent parameters through the base class; UnSubscribeDependentParams in
            // UnInitControlValues is its counterpart.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Reverses InitControlValues. It detaches from CodeReadArrived and from each parameter's
        /// ValueChanged, skipping parameters that were never found. Then it removes the dependent
        /// subscriptions, the table nodes and the base pane state. It must run before mManager is
        /// replaced, or the old parameters would keep calling into this pane.
        /// </summary>
        private void UnInitControlValues()
        {
            if (mManager != null)
            {
                mManager.CodeReadArrived -= mManager_CodeReadArrived;
            }
            if (pcmParameter != null)
            {
                pcmParameter.ValueChanged -= pcmParameter_ValueChanged;
            }
            if (codeQualityEnabledParameter != null)
            {
                codeQualityEnabledParameter.ValueChanged -= codeQualityEnabledParameter_ValueChanged;
            }
            if (codeQualityVerifyMethodParameter != null)
            {
                codeQualityVerifyMethodParameter.ValueChanged -= codeQualityVerifyMethodParameter_ValueChanged;
            }
            if (codeQualityModeParameter != null)
            {
                codeQualityModeParameter.ValueChanged -= codeQualityModeParameter_ValueChanged;
            }
            if (calibrationDateParameter != null)
            {
                calibrationDateParameter.ValueChanged -= calibrationDateParameter_ValueChanged;
            }
            if (minPassGradeParameter != null)
            {
                minPassGradeParameter.ValueChanged -= minPassGradeParameter_ValueChanged;
            }
            if (minPassGrade15415Parameter != null)
            {
                minPassGrade15415Parameter.ValueChanged -= minPassGrade15415Parameter_ValueChanged;
            }
            if (unitsParameter != null)
            {
                unitsParameter.ValueChanged -= unitsParameter_ValueChanged;
            }
            if (graphicsOptionsParameter != null)
            {
                graphicsOptionsParameter.ValueChanged -= graphicsOptionsParameter_ValueChanged;
            }
            if (enable90Parameter != null)
            {
                enable90Parameter.ValueChanged -= enable90Parameter_ValueChanged;
            }
            if (enable30QParameter != null)
            {
                enable30QParameter.ValueChanged -= enable30QParameter_ValueChanged;
            }
            if (enable30TEWParameter != null)
            {
                enable30TEWParameter.ValueChanged -= enable30TEWParameter_ValueChanged;
            }
            if (enable30TNSParameter != null)
            {
                enable30TNSParameter.ValueChanged -= enable30TNSParameter_ValueChanged;
            }
            if (darkFieldAngleParameter != null)
            {
                darkFieldAngleParameter.ValueChanged -= darkFieldAngleParameter_ValueChanged;
            }
            if (enableCustomParameter != null)
            {
                enableCustomParameter.ValueChanged -= enableCustomParameter_ValueChanged;
            }
            if (customNameParameter != null)
            {
                customNameParameter.ValueChanged -= customNameParameter_ValueChanged;
            }
            if (customGradeDescriptorParameter != null)
            {
                customGradeDescriptorParameter.ValueChanged -= customGradeDescriptorParameter_ValueChanged;
            }
            if (customLightWavelengthParameter != null)
            {
                customLightWavelengthParameter.ValueChanged -= customLightWavelengthParameter_ValueChanged;
            }
            if (customIOLineParameter != null)
            {
                customIOLineParameter.ValueChanged -= customIOLineParameter_ValueChanged;
            }
            if (illuminationSettingParameter != null)
            {
                illuminationSettingParameter.ValueChanged -= illuminationSettingParameter_ValueChanged;
            }
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            // Base cleanup comes last, after every handler has been detached.
            UnInitPaneBase();
        }

        /// <summary>
        /// Assigning a manager first unbinds any previous one, then binds only if the new manager
        /// already has a SetupContainer. Assigning null unbinds and clears mManager. Assigning the
        /// same manager again unbinds and rebinds it.
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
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
                        UnInitControlValues();
                    }
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        InitControlValues();
                    }
                }
                else if (mManager != null)
                {
                    UnInitControlValues();
                    mManager = null;
                }
            }
        }

        /// <summary>
        /// The pane is laid out at fixed positions, so it reports no docking.
        /// </summary>
        [Category("Layout")]
        [Browsable(true)]
        [Description("This is the dockstyle that the pane was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        /// <summary>
        /// True only while a manager is attached and mContentParameters holds a non-null entry.
        /// Because InitControlValues adds only parameters it found, this means at least one code
        /// quality parameter exists in the setup. The setter forwards to the base class.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("True if any one ContentParameter is non-null.")]
        public override bool Active
        {
            get
            {
                if (mManager == null)
                {
                    return false;
                }
                bool result = false;
                foreach (ContentParameter contentParameter in mContentParameters)
                {
                    if (contentParameter != null)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
            set
            {
                base.Active = value;
            }
        }

        /// <summary>
        /// Cuts the selection of whichever custom text box has focus and a non-empty selection, and
        /// does nothing while the pane is hidden. The combos are drop-down lists and are left out.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (Visible)
            {
                if (textBoxGradeDescriptor.SelectionLength > 0 && textBoxGradeDescriptor.Focused)
                {
                    textBoxGradeDescriptor.Cut();
                }
                if (textBoxLightWavelength.SelectionLength > 0 && textBoxLightWavelength.Focused)
                {
                    textBoxLightWavelength.Cut();
                }
                if (textBoxName.SelectionLength > 0 && textBoxName.Focused)
                {
                    textBoxName.Cut();
                }
            }
        }

        /// <summary>
        /// Copies from the focused control. For a combo, its whole displayed text goes to the
        /// clipboard with copy set, so it stays after the application exits. For a text box, only a
        /// non-empty selection is copied.
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        [Browsable(false)]
        public override void Copy()
        {
            if (Visible)
            {
                if (comboBoxMinPassGrade.Focused)
                {
                    Clipboard.SetDataObject(comboBoxMinPassGrade.Text, copy: true);
                }
                if (comboBoxMinPassGrade15415.Focused)
                {
                    Clipboard.SetDataObject(comboBoxMinPassGrade15415.Text, copy: true);
                }
                if (comboBoxUnits.Focused)
                {
                    Clipboard.SetDataObject(comboBoxUnits.Text, copy: true);
                }
                if (comboBoxIlluminationSetting.Focused)
                {
                    Clipboard.SetDataObject(comboBoxIlluminationSetting.Text, copy: true);
                }
                if (comboBoxDarkField.Focused)
                {
                    Clipboard.SetDataObject(comboBoxDarkField.Text, copy: true);
                }
                if (comboBoxIOLine.Focused)
                {
                    Clipboard.SetDataObject(comboBoxIOLine.Text, copy: true);
                }
                if (textBoxGradeDescriptor.SelectionLength > 0 && textBoxGradeDescriptor.Focused)
                {
                    textBoxGradeDescriptor.Copy();
                }
                if (textBoxLightWavelength.SelectionLength > 0 && textBoxLightWavelength.Focused)
                {
                    textBoxLightWavelength.Copy();
                }
                if (textBoxName.SelectionLength > 0 && textBoxName.Focused)
                {
                    textBoxName.Copy();
                }
            }
        }

        /// <summary>
        /// Pastes into the focused custom text box only when the clipboard offers text. The pasted
        /// value reaches its parameter on the next Leave or Return, like typed text.
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Paste()
        {
            // GetDataPresent with DataFormats.Text keeps non-text clipboard content from being
            // pasted.
            if (Visible && Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxGradeDescriptor.Focused)
                {
                    textBoxGradeDescriptor.Paste();
                }
                if (textBoxLightWavelength.Focused)
                {
                    textBoxLightWavelength.Paste();
                }
                if (textBoxName.Focused)
                {
                    textBoxName.Paste();
                }
            }
        }

        /// <summary>
        /// Recomputes the visibility and enabled state of every bound control from the manager's
        /// evaluation of each parameter's Show and State expressions. It returns at once without a
        /// manager. Neither sender nor e is read, which is why radioButtonCCV_CheckedChanged can
        /// pass null.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }
            if (codeQualityEnabledParameter != null)
            {
                bool flag = mManager.EvaluateExpression(codeQualityEnabledParameter.Show,codeQualityEnabledParameter);
                bool flag2 = mManager.EvaluateExpression(codeQualityEnabledParameter.State, codeQualityEnabledParameter);
                checkBoxCodeQualityEnabled.Visible = flag;
                groupBoxCodeQualityEnabled.Enabled = (checkBoxCodeQualityEnabled.Enabled = flag2);
                // The inner groups need both the enable's State and its value. With State true and
                // Value false, the outer group and checkbox stay enabled while the calibration,
                // metrics and illumination groups are disabled.
                groupBoxCalibration.Enabled = (groupBoxMode.Enabled = (groupBoxIlluminationSettingNew.Enabled = (groupBoxIlluminationSetting.Enabled = (flag2 && codeQualityEnabledParameter.Value))));
            }
            else
            {
                // Without an enable parameter, everything under the group is disabled and the
                // checkbox is hidden.
                checkBoxCodeQualityEnabled.Visible = false;
                groupBoxCodeQualityEnabled.Enabled = false;
                groupBoxCalibration.Enabled = (groupBoxMode.Enabled = (groupBoxIlluminationSettingNew.Enabled = (groupBoxIlluminationSetting.Enabled = false)));
            }
            if (calibrationDateParameter != null)
            {
                // Only the label follows the date parameter's expressions; the icons and calibrate
                // button are left as they are here.
                labelCalibrate.Visible = mManager.EvaluateExpression(calibrationDateParameter.Show, calibrationDateParameter);
                labelCalibrate.Enabled = mManager.EvaluateExpression(calibrationDateParameter.State, calibrationDateParameter);
            }
            if (codeQualityVerifyMethodParameter != null)
            {
                bool flag3 = mManager.EvaluateExpression(codeQualityVerifyMethodParameter.Show, codeQualityVerifyMethodParameter);
                // A method button is visible only if the Show expression holds and its item
                // exists; all four share the State result for Enabled.
                radioButtonCCV.Visible = (flag3 && codeQualityVerifyMethodParameter.Items2Val.Contains("AIM-DPM Contract Compliant"));
                radioButton15415.Visible = (flag3 && codeQualityVerifyMethodParameter.Items2Val.Contains("ISO/IEC 15415"));
                radioButtonLaserEtch.Visible = (flag3 && codeQualityVerifyMethodParameter.Items2Val.Contains("AS9132-LaserEtch"));
                radioButtonDotPeen.Visible = (flag3 && codeQualityVerifyMethodParameter.Items2Val.Contains("AS9132-DotPeen"));
                radioButtonCCV.Enabled = (radioButton15415.Enabled = (radioButtonLaserEtch.Enabled = (radioButtonDotPeen.Enabled = mManager.EvaluateExpression(codeQualityVerifyMethodParameter.State, codeQualityVerifyMethodParameter))));
            }
            if (pcmParameter != null)
            {
                checkBoxPCM.Visible = mManager.EvaluateExpression(pcmParameter.Show, pcmParameter);
                checkBoxPCM.Enabled = mManager.EvaluateExpression(pcmParameter.State, pcmParameter);
            }
            if (minPassGradeParameter != null)
            {
                labelMinPassGrade.Visible = (comboBoxMinPassGrade.Visible = mManager.EvaluateExpression(minPassGradeParameter.Show, minPassGradeParameter));
                labelMinPassGrade.Enabled = (comboBoxMinPassGrade.Enabled = mManager.EvaluateExpression(minPassGradeParameter.State, minPassGradeParameter));
            }
            if (minPassGrade15415Parameter != null)
            {
                labelMinPassGrade15415.Visible = (comboBoxMinPassGrade15415.Visible = mManager.EvaluateExpression(minPassGrade15415Parameter.Show, minPassGrade15415Parameter));
                labelMinPassGrade15415.Enabled = (comboBoxMinPassGrade15415.Enabled = mManager.EvaluateExpression(minPassGrade15415Parameter.State, minPassGrade15415Parameter));
            }
            if (unitsParameter != null)
            {
                labelUnits.Visible = (comboBoxUnits.Visible = mManager.EvaluateExpression(unitsParameter.Show, unitsParameter));
                labelUnits.Enabled = (comboBoxUnits.Enabled = mManager.EvaluateExpression(unitsParameter.State, unitsParameter));
            }
            if (graphicsOptionsParameter != null)
            {
                checkBoxGraphicsEnabled.Visible = mManager.EvaluateExpression(graphicsOptionsParameter.Show, graphicsOptionsParameter);
                checkBoxGraphicsEnabled.Enabled = mManager.EvaluateExpression(graphicsOptionsParameter.State, graphicsOptionsParameter);
            }
            if (illuminationSettingParameter != null)
            {
                comboBoxIlluminationSetting.Visible = mManager.EvaluateExpression(illuminationSettingParameter.Show, illuminationSettingParameter);
                comboBoxIlluminationSetting.Enabled = mManager.EvaluateExpression(illuminationSettingParameter.State, illuminationSettingParameter);
            }
            if (enable90Parameter != null)
            {
                checkBoxEnable90.Visible = mManager.EvaluateExpression(enable90Parameter.Show, enable90Parameter);
                checkBoxEnable90.Enabled = mManager.EvaluateExpression(enable90Parameter.State, enable90Parameter);
            }
            if (enable30QParameter != null)
            {
                checkBoxEnable30Q.Visible = mManager.EvaluateExpression(enable30QParameter.Show, enable30QParameter);
                checkBoxEnable30Q.Enabled = mManager.EvaluateExpression(enable30QParameter.State, enable30QParameter);
            }
            if (enable30TEWParameter != null)
            {
                checkBoxEnable30TEW.Visible = mManager.EvaluateExpression(enable30TEWParameter.Show, enable30TEWParameter);
                checkBoxEnable30TEW.Enabled = mManager.EvaluateExpression(enable30TEWParameter.State, enable30TEWParameter);
            }
            if (enable30TNSParameter != null)
            {
                checkBoxEnable30TNS.Visible = mManager.EvaluateExpression(enable30TNSParameter.Show, enable30TNSParameter);
                checkBoxEnable30TNS.Enabled = mManager.EvaluateExpression(enable30TNSParameter.State, enable30TNSParameter);
            }
            if (darkFieldAngleParameter != null)
            {
                labelDarkFieldAngle.Visible = (comboBoxDarkField.Visible = mManager.EvaluateExpression(darkFieldAngleParameter.Show, darkFieldAngleParameter));
                labelDarkFieldAngle.Enabled = (comboBoxDarkField.Enabled = mManager.EvaluateExpression(darkFieldAngleParameter.State, darkFieldAngleParameter));
            }
            if (enableCustomParameter != null)
            {
                // The custom enable's Show and State also control the whole custom panel, so
                // hiding it hides the text fields whatever their own expressions say.
                checkBoxEnableCustom.Visible = (panelCustom.Visible = mManager.EvaluateExpression(enableCustomParameter.Show, enableCustomParameter));
                checkBoxEnableCustom.Enabled = (panelCustom.Enabled = mManager.EvaluateExpression(enableCustomParameter.State, enableCustomParameter));
            }
            if (customNameParameter != null)
            {
                textBoxName.Visible = (labelName.Visible = mManager.EvaluateExpression(customNameParameter.Show, customNameParameter));
                textBoxName.Enabled = (labelName.Enabled = mManager.EvaluateExpression(customNameParameter.State, customNameParameter));
            }
            if (customGradeDescriptorParameter != null)
            {
                textBoxGradeDescriptor.Visible = (labelGradeDescriptor.Visible = mManager.EvaluateExpression(customGradeDescriptorParameter.Show, customGradeDescriptorParameter));
                textBoxGradeDescriptor.Enabled = (labelGradeDescriptor.Enabled = mManager.EvaluateExpression(customGradeDescriptorParameter.State, customGradeDescriptorParameter));
            }
            if (customLightWavelengthParameter != null)
            {
                textBoxLightWavelength.Visible = (labelLightWavelength.Visible = mManager.EvaluateExpression(customLightWavelengthParameter.Show, customLightWavelengthParameter));
                textBoxLightWavelength.Enabled = (labelLightWavelength.Enabled = mManager.EvaluateExpression(customLightWavelengthParameter.State, customLightWavelengthParameter));
            }
            // Last block, written as an early return; it has the same effect as the null checks
            // above.
            if (customIOLineParameter == null)
            {
                return;
            }
            comboBoxIOLine.Visible = (labelIOLine.Visible = mManager.EvaluateExpression(customIOLineParameter.Show, customIOLineParameter));
            comboBoxIOLine.Enabled = (labelIOLine.Enabled = mManager.EvaluateExpression(customIOLineParameter.State, customIOLineParameter));
        }

        /// <summary>
        /// Each read whose CalibrationStatus is Available restores the code quality mode. It
        /// becomes 1 if the mode recorded before calibration was MarkQualityAssesement and the
        /// parameter supports it. Otherwise it becomes 0 if ContractCompliantVerification is
        /// supported, and if neither applies it is left unchanged. Nothing happens without a mode
        /// parameter.
        /// </summary>
        private void mManager_CodeReadArrived(object sender, CodeReadEventArgs e)
        {
            if (codeQualityModeParameter == null)
            {
                return;
            }
            DataManReadResult result = e.Result;
            // Reads without calibration data available are ignored.
            if (result.CalibrationStatus != DataManResultAvailability.Available)
            {
                return;
            }
            if (originalCodeQualityMode == CodeQualityMode.MarkQualityAssesement && CodeQuality.ModeSupported(codeQualityModeParameter, CodeQualityMode.MarkQualityAssesement))
            {
                codeQualityModeParameter.Value = 1;
            }
            else if (CodeQuality.ModeSupported(codeQualityModeParameter, CodeQualityMode.ContractCompliantVerification))
            {
                codeQualityModeParameter.Value = 0;
            }
        }

        /// <summary>
        /// Mirrors the enable into the checkbox and group and asks for calibration when code
        /// quality turns on with CCV selected. It then refreshes dependent controls; the refresh
        /// comes last so it can override the plain Enabled value set above.
        /// </summary>
        private void codeQualityEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            bool value = (checkBoxCodeQualityEnabled.Checked = codeQualityEnabledParameter.Value);
            groupBoxCodeQualityEnabled.Enabled = value;
            if (value && radioButtonCCV.Checked)
            {
                CheckCalibration();
            }
            paramToSubscribe_ValueChanged(sender, e);
        }

        /// <summary>
        /// Refreshes the status label without warning whenever the date parameter changes,
        /// including after Calibrate writes a new date.
        /// </summary>
        private void calibrationDateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateSystemCalibratedMessageAndIcon(doWarn: false);
        }

        /// <summary>
        /// Checks the radio button matching the new description and returns; a null or unknown
        /// description clears all four. Checking a button raises its CheckedChanged, which writes
        /// the same value back and clears the other buttons.
        /// </summary>
        private void codeQualityVerifyMethodParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            string valueDescription = codeQualityVerifyMethodParameter.ValueDescription;
            string text;
            if ((text = valueDescription) != null)
            {
                switch (text)
                {
                    case "AIM-DPM Contract Compliant":
                        radioButtonCCV.Checked = true;
                        return;
                    case "ISO/IEC 15415":
                        radioButton15415.Checked = true;
                        return;
                    case "AS9132-LaserEtch":
                        radioButtonLaserEtch.Checked = true;
                        return;
                    case "AS9132-DotPeen":
                        radioButtonDotPeen.Checked = true;
                        return;
                }
            }
            radioButtonCCV.Checked = (radioButton15415.Checked = (radioButtonLaserEtch.Checked = (radioButtonDotPeen.Checked = false)));
        }

        /// <summary>
        /// A mode value of 2 opens the calibration dialog. ShowCalibrationDialog unhooks this
        /// handler while it runs, so the mode writes inside Calibrate do not re-enter here.
        /// </summary>
        private void codeQualityModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            Debug.print(this, 1, string.Format("CodeQualitySettingsPane: codeQualityModeParameter_ValueChanged: {0}", codeQualityModeParameter.Value));
            if (codeQualityModeParameter.Value == 2)
            {
                ShowCalibrationDialog();
            }
        }

        private void pcmParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxPCM.Checked = pcmParameter.Value;
        }

        /// <summary>
        /// Maps the value to its localized item. Selecting that item raises SelectedIndexChanged,
        /// which maps it back to the same value. The units, 15415 grade, illumination and dark
        /// field handlers below work the same way.
        /// </summary>
        private void minPassGradeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxMinPassGrade.SelectedItem = minPassGradeParameter.Val2ItemLocalized[minPassGradeParameter.Value];
        }

        private void minPassGrade15415Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxMinPassGrade15415.SelectedItem = minPassGrade15415Parameter.Val2ItemLocalized[minPassGrade15415Parameter.Value];
        }

        private void unitsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxUnits.SelectedItem = unitsParameter.Val2ItemLocalized[unitsParameter.Value];
        }

        private void graphicsOptionsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxGraphicsEnabled.Checked = graphicsOptionsParameter.Value;
        }

        private void illuminationSettingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxIlluminationSetting.SelectedItem = illuminationSettingParameter.Val2ItemLocalized[illuminationSettingParameter.Value];
        }

        private void enable90Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable90.Checked = enable90Parameter.Value;
        }

        private void enable30QParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable30Q.Checked = enable30QParameter.Value;
        }

        private void enable30TEWParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable30TEW.Checked = enable30TEWParameter.Value;
        }

        private void enable30TNSParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnable30TNS.Checked = enable30TNSParameter.Value;
        }

        private void darkFieldAngleParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxDarkField.SelectedItem = darkFieldAngleParameter.Val2ItemLocalized[darkFieldAngleParameter.Value];
        }

        private void enableCustomParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxEnableCustom.Checked = enableCustomParameter.Value;
        }

        /// <summary>
        /// Updates the text box directly; its text reaches the parameter again only on Leave or
        /// Return.
        /// </summary>
        private void customNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxName.Text = customNameParameter.Value;
        }

        private void customGradeDescriptorParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxGradeDescriptor.Text = customGradeDescriptorParameter.Value;
        }

        private void customLightWavelengthParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxLightWavelength.Text = customLightWavelengthParameter.Value.ToString();
        }

        /// <summary>
        /// Selects the entry whose text equals the new value's decimal form.
        /// </summary>
        private void customIOLineParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxIOLine.SelectedItem = customIOLineParameter.Value.ToString();
        }

        /// <summary>
        /// Runs Calibrate at most once at a time. The mode handler is removed first so the mode
        /// writes inside Calibrate do not raise another calibration request. The finally block
        /// restores the handler and clears the flag even if Calibrate throws.
        /// </summary>
        private void ShowCalibrationDialog()
        {
            if (!calibration_in_progress)
            {
                calibration_in_progress = true;
                codeQualityModeParameter.ValueChanged -= codeQualityModeParameter_ValueChanged;
                try
                {
                    Calibrate();
                }
                finally
                {
                    codeQualityModeParameter.ValueChanged += codeQualityModeParameter_ValueChanged;
                    calibration_in_progress = false;
                }
            }
        }

        /// <summary>
        /// Asks once per binding whether to calibrate. Yes opens the dialog; No leaves the status
        /// label as it was.
        /// </summary>
        private void WarnNotCalibrated()
        {
            if (!alreadyWarnedUncalibrated)
            {
                alreadyWarnedUncalibrated = true;
                // Yes/No box with the calibrate prompt under the localized error caption.
                DialogResult dialogResult = MessageBox.Show(this, UIResources.GetString("MessageBoxCalibrate"), UIResources.GetString("Error"), MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    ShowCalibrationDialog();
                }
            }
        }

        /// <summary>
        /// Runs the warning form of the status check only while the pane is visible, so value
        /// changes in a hidden pane do not pop up the message box.
        /// </summary>
        private void CheckCalibration()
        {
            if (Visible)
            {
                UpdateSystemCalibratedMessageAndIcon(doWarn: true);
            }
        }

        /// <summary>
        /// Shows the calibration dialog, then writes back the settings it may have changed. The
        /// enable value is saved first, and the mode is recorded as MarkQualityAssesement for 1, or
        /// ContractCompliantVerification for any other value. After the dialog, while an
        /// AutoTransmitParameterDisabler is alive, the mode and enable are restored, and on OK the
        /// calibration date is set from DateTime.Now. Those parameters then go through the
        /// manager's update worker, which this call waits on. Finally the status label is
        /// refreshed.
        /// </summary>
        private void Calibrate()
        {
            // Without an enable parameter, no dialog is shown.
            if (codeQualityEnabledParameter == null)
            {
                return;
            }
            bool value = codeQualityEnabledParameter.Value;
            originalCodeQualityMode = CodeQualityMode.ContractCompliantVerification;
            int num = codeQualityModeParameter.Value;
            switch (num)
            {
                case 1:
                    originalCodeQualityMode = CodeQualityMode.MarkQualityAssesement;
                    break;
                case 0:
                    break;
            }
            // True only when the dialog returned OK and a date parameter exists to record it.
            bool flag = false;
            CalibrationDialog calibrationDialog = new CalibrationDialog(mManager);
            try
            {
                // Modal; the pane waits here until the dialog closes.
                DialogResult dialogResult = calibrationDialog.ShowDialog(this);
                Debug.print(calibrationDialog, 1, string.Format("Result of calibration dialog: {0}", dialogResult.ToString()));
                if (dialogResult == DialogResult.OK && calibrationDateParameter != null)
                {
                    flag = true;
                }
            }
            finally
            {
                // The dialog is disposed whatever ShowDialog returns or throws.
                if (calibrationDialog != null)
                {
                    calibrationDialog.Dispose();
                }
            }
            // Collects exactly the parameters written below, so only they are passed to the update
            // worker.
            ContentParameterCollection contentParameterCollection = new ContentParameterCollection();
            AutoTransmitParameterDisabler autoTransmitParameterDisabler = new AutoTransmitParameterDisabler(mManager);
            try
            {
                // For example, mode 1 before the dialog with MarkQualityAssesement supported
                // becomes 1 again. Mode 0 or 2 becomes 0 if ContractCompliantVerification is
                // supported. If neither applies, the mode keeps whatever value it has after the
                // dialog.
                if (originalCodeQualityMode == CodeQualityMode.MarkQualityAssesement && CodeQuality.ModeSupported(codeQualityModeParameter, CodeQualityMode.MarkQualityAssesement))
                {
                    codeQualityModeParameter.Value = 1;
                }
                else if (CodeQuality.ModeSupported(codeQualityModeParameter, CodeQualityMode.ContractCompliantVerification))
                {
                    codeQualityModeParameter.Value = 0;
                }
                contentParameterCollection.Add(codeQualityModeParameter);
                contentParameterCollection.Add(codeQualityEnabledParameter);
                // Restores the enable flag saved before the dialog.
                codeQualityEnabledParameter.Value = value;
                if (flag)
                {
                    // Formats the current local time for this parameter;
                    // UpdateSystemCalibratedMessageAndIcon reads it back through
                    // TryParseCalibrationDate.
                    string value2 = CodeQuality.CalibrationDateToString(DateTime.Now, calibrationDateParameter);
                    Debug.print(this, 1, string.Format("Setting calibration date to {0}", value2));
                    calibrationDateParameter.Value = value2;
                    contentParameterCollection.Add(calibrationDateParameter);
                }
            }
            finally
            {
                if (autoTransmitParameterDisabler != null)
                {
                    autoTransmitParameterDisabler.Dispose();
                }
            }
            // Passes the collected values with doPauseAndUnpause false and blocks the calling
            // thread until the worker finishes.
            ManagerBase.ParameterValueUpdateWorkerM parameterValueUpdateWorkerM = mManager.GetParameterValueUpdateWorkerM(contentParameterCollection, doPauseAndUnpause: false);
            parameterValueUpdateWorkerM.StartWorker();
            parameterValueUpdateWorkerM.WaitForFinish();
            if (flag)
            {
                // Refreshes the label from the new date without warning.
                UpdateSystemCalibratedMessageAndIcon(doWarn: false);
            }
        }

        /// <summary>
        /// Writes the checkbox state into the enable parameter, whose ValueChanged handler then
        /// updates the group and the dependent controls.
        /// </summary>
        private void checkBoxCodeQualityEnabled_CheckedChanged(object sender, EventArgs e)
        {
            codeQualityEnabledParameter.Value = checkBoxCodeQualityEnabled.Checked;
        }

        private void buttonCalibrate_Click(object sender, EventArgs e)
        {
            ShowCalibrationDialog();
        }

        /// <summary>
        /// When checked, stores the CCV value if the parameter offers it, unchecks the buttons in
        /// the other containers and runs the calibration check, which may warn. The dependent
        /// refresh runs on both check and uncheck.
        /// </summary>
        private void radioButtonCCV_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCCV.Checked)
            {
                if (codeQualityVerifyMethodParameter.Items2Val.Contains("AIM-DPM Contract Compliant"))
                {
                    codeQualityVerifyMethodParameter.Value = (int)codeQualityVerifyMethodParameter.Items2Val["AIM-DPM Contract Compliant"];
                }
                // Needed because the other buttons live in other containers, so WinForms does not
                // clear them.
                radioButton15415.Checked = (radioButtonLaserEtch.Checked = (radioButtonDotPeen.Checked = false));
                CheckCalibration();
            }
            paramToSubscribe_ValueChanged(sender, null);
        }

        /// <summary>
        /// Stores the 15415 value and clears the other buttons by hand. An uncheck event, or a
        /// missing item, changes nothing.
        /// </summary>
        private void radioButton15415_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton15415.Checked && codeQualityVerifyMethodParameter.Items2Val.Contains("ISO/IEC 15415"))
            {
                codeQualityVerifyMethodParameter.Value = (int)codeQualityVerifyMethodParameter.Items2Val["ISO/IEC 15415"];
                radioButtonCCV.Checked = (radioButtonLaserEtch.Checked = (radioButtonDotPeen.Checked = false));
            }
        }

        /// <summary>
        /// LaserEtch and DotPeen share a panel and so clear each other automatically; the explicit
        /// clearing reaches the CCV and 15415 buttons.
        /// </summary>
        private void radioButtonLaserEtch_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonLaserEtch.Checked && codeQualityVerifyMethodParameter.Items2Val.Contains("AS9132-LaserEtch"))
            {
                codeQualityVerifyMethodParameter.Value = (int)codeQualityVerifyMethodParameter.Items2Val["AS9132-LaserEtch"];
                radioButtonCCV.Checked = (radioButton15415.Checked = (radioButtonDotPeen.Checked = false));
            }
        }

        private void radioButtonDotPeen_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDotPeen.Checked && codeQualityVerifyMethodParameter.Items2Val.Contains("AS9132-DotPeen"))
            {
                codeQualityVerifyMethodParameter.Value = (int)codeQualityVerifyMethodParameter.Items2Val["AS9132-DotPeen"];
                radioButtonCCV.Checked = (radioButton15415.Checked = (radioButtonLaserEtch.Checked = false));
            }
        }

        /// <summary>
        /// Writes the checkbox into pcmParameter. The graphics, 90, 30Q, 30TEW, 30TNS and custom
        /// enable handlers below do the same for their own parameters.
        /// </summary>
        private void checkBoxPCM_CheckedChanged(object sender, EventArgs e)
        {
            pcmParameter.Value = checkBoxPCM.Checked;
        }

        /// <summary>
        /// Maps the selected localized item back to its numeric value through ItemLocalizedToVal;
        /// the unboxing cast requires the table to hold int values.
        /// </summary>
        private void comboBoxMinPassGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            minPassGradeParameter.Value = (int)minPassGradeParameter.ItemLocalizedToVal[comboBoxMinPassGrade.SelectedItem];
        }

        private void comboBoxMinPassGrade15415_SelectedIndexChanged(object sender, EventArgs e)
        {
            minPassGrade15415Parameter.Value = (int)minPassGrade15415Parameter.ItemLocalizedToVal[comboBoxMinPassGrade15415.SelectedItem];
        }

        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            unitsParameter.Value = (int)unitsParameter.ItemLocalizedToVal[comboBoxUnits.SelectedItem];
        }

        private void checkBoxGraphicsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            graphicsOptionsParameter.Value = checkBoxGraphicsEnabled.Checked;
        }

        private void comboBoxIlluminationSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            illuminationSettingParameter.Value = (int)illuminationSettingParameter.ItemLocalizedToVal[comboBoxIlluminationSetting.SelectedItem];
        }

        private void checkBoxEnable90_CheckedChanged(object sender, EventArgs e)
        {
            enable90Parameter.Value = checkBoxEnable90.Checked;
        }

        private void checkBoxEnable30Q_CheckedChanged(object sender, EventArgs e)
        {
            enable30QParameter.Value = checkBoxEnable30Q.Checked;
        }

        private void checkBoxEnable30TEW_CheckedChanged(object sender, EventArgs e)
        {
            enable30TEWParameter.Value = checkBoxEnable30TEW.Checked;
        }

        private void checkBoxEnable30TNS_CheckedChanged(object sender, EventArgs e)
        {
            enable30TNSParameter.Value = checkBoxEnable30TNS.Checked;
        }

        /// <summary>
        /// After storing the angle, SetLanguage rebuilds the 30Q, 30TEW and 30TNS checkbox texts so
        /// they show the new angle.
        /// </summary>
        private void comboBoxDarkField_SelectedIndexChanged(object sender, EventArgs e)
        {
            darkFieldAngleParameter.Value = (int)darkFieldAngleParameter.ItemLocalizedToVal[comboBoxDarkField.SelectedItem];
            SetLanguage();
        }

        private void checkBoxEnableCustom_CheckedChanged(object sender, EventArgs e)
        {
            enableCustomParameter.Value = checkBoxEnableCustom.Checked;
        }

        /// <summary>
        /// Text edits reach customNameParameter when focus leaves the box or Return is pressed; the
        /// descriptor box follows the same pattern.
        /// </summary>
        private void textBoxName_Leave(object sender, EventArgs e)
        {
            customNameParameter.Value = textBoxName.Text;
        }

        private void textBoxName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                customNameParameter.Value = textBoxName.Text;
            }
        }

        private void textBoxGradeDescriptor_Leave(object sender, EventArgs e)
        {
            customGradeDescriptorParameter.Value = textBoxGradeDescriptor.Text;
        }

        private void textBoxGradeDescriptor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                customGradeDescriptorParameter.Value = textBoxGradeDescriptor.Text;
            }
        }

        /// <summary>
        /// Parses the text as an integer. If parsing or the assignment throws, for example for
        /// empty text or letters, the box is reset to the parameter's ValueString and shows the
        /// stored value again.
        /// </summary>
        private void textBoxLightWavelength_Leave(object sender, EventArgs e)
        {
            try
            {
                customLightWavelengthParameter.Value = int.Parse(textBoxLightWavelength.Text);
            }
            catch (Exception)
            {
                textBoxLightWavelength.Text = customLightWavelengthParameter.ValueString;
            }
        }

        private void textBoxLightWavelength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    customLightWavelengthParameter.Value = int.Parse(textBoxLightWavelength.Text);
                }
                catch (Exception)
                {
                    textBoxLightWavelength.Text = customLightWavelengthParameter.ValueString;
                }
            }
        }

        /// <summary>
        /// Parses the selected entry's text back to an integer. A failure is only logged at level 3
        /// and leaves the parameter unchanged.
        /// </summary>
        private void comboBoxIOLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                customIOLineParameter.Value = int.Parse(comboBoxIOLine.Text);
            }
            catch (Exception ex)
            {
                Debug.print(this, 3, ex);
            }
        }
    }
}
