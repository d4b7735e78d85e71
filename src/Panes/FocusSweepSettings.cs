namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;

    /// <summary>
    /// A UI class representing focus sweep and liquid lens settings
    /// </summary>
    public class FocusSweepSettings : PaneTabPageBase
    {
        /// <summary>Required designer variable.</summary>
        private IContainer components;
        private Panel panelBack;
        private Panel panelFocusSweep;
        private GroupBox groupBoxFocusSweep;
        private ComboBox comboBoxFocusSteps;
        private GroupBox groupBoxFocusRange;
        private Label labelSweepRangeHighMax;
        private Label labelSweepRangeLowMin;
        private CogRangeBar cogRangeBarFocusRange;
        private TextBox textBoxRangeLow;
        private TextBox textBoxRangeHigh;
        private Label labelFocusSteps;
        private Panel panelFocusSweepContainer;
        private InfoPanel infoPanelAutoFocusEnabledWarning;

        /// <summary>The setup tree associated with this pane</summary>
        private SetupTree mSetup;

        /// <summary>The ID of the setup screen that the pane belongs to </summary>
        private int mId = -1;

        /// <summary>The 'liquid lens' enable-parameter of the camera</summary>
        private BooleanParameter liquidLensEnableParameter;

        /// <summary>
        /// The id of the liquid lens's enable path
        /// </summary>
        private string liquidLensEnablePathId = "/Camera/Liquid Lens/Enable";

        /// <summary>The 'sweep range low' parameter</summary>
        private IntegerParameter sweepRangeLowParameter;

        /// <summary>
        /// The id of the liquid lens's sweep range low path
        /// </summary>
        private string sweepRangeLowPathId = "/Camera/Liquid Lens/Sweep/Range Low";

        /// <summary>The 'sweep range high' parameter</summary>
        private IntegerParameter sweepRangeHighParameter;

        /// <summary>
        /// The id of the liquid lens's sweep range high path
        /// </summary>
        private string sweepRangeHighPathId = "/Camera/Liquid Lens/Sweep/Range High";

        /// <summary>The 'sweep steps' parameter</summary>
        private EnumerationParameter sweepStepsParameter;

        /// <summary>
        /// The id of the liquid lens's sweep steps path
        /// </summary>
        private string sweepStepsPathId = "/Camera/Liquid Lens/Sweep/Steps";

        /// <summary>The 'lens control' parameter</summary>
        private EnumerationParameter lensControlParameter;

        /// <summary>
        /// The id of the liquid lens's lens control path
        /// </summary>
        private string lensControlPathId = "/Camera/Liquid Lens/Lens Control";

        /// <summary>
        /// Labels used for the table view nodes of the range parameters
        /// </summary>
        private Label labelLow = new Label();
        private Label labelHigh = new Label();

        /// <summary>
        /// FocusSweepSettings Constructor
        /// </summary>
        public FocusSweepSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FocusSweepSettings));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelFocusSweep = new System.Windows.Forms.Panel();
            this.groupBoxFocusSweep = new System.Windows.Forms.GroupBox();
            this.panelFocusSweepContainer = new System.Windows.Forms.Panel();
            this.labelFocusSteps = new System.Windows.Forms.Label();
            this.comboBoxFocusSteps = new System.Windows.Forms.ComboBox();
            this.groupBoxFocusRange = new System.Windows.Forms.GroupBox();
            this.labelSweepRangeHighMax = new System.Windows.Forms.Label();
            this.labelSweepRangeLowMin = new System.Windows.Forms.Label();
            this.cogRangeBarFocusRange = new Cognex.GalnoRia.DataMan.UIBase.Controls.CogRangeBar();
            this.textBoxRangeLow = new System.Windows.Forms.TextBox();
            this.textBoxRangeHigh = new System.Windows.Forms.TextBox();
            this.infoPanelAutoFocusEnabledWarning = new Cognex.GalnoRia.DataMan.UIBase.Controls.InfoPanel();
            this.panelBack.SuspendLayout();
            this.panelFocusSweep.SuspendLayout();
            this.groupBoxFocusSweep.SuspendLayout();
            this.panelFocusSweepContainer.SuspendLayout();
            this.groupBoxFocusRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelFocusSweep);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(480, 162);
            this.panelBack.TabIndex = 6;
            // 
            // panelFocusSweep
            // 
            this.panelFocusSweep.Controls.Add(this.groupBoxFocusSweep);
            this.panelFocusSweep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFocusSweep.Location = new System.Drawing.Point(0, 0);
            this.panelFocusSweep.Name = "panelFocusSweep";
            this.panelFocusSweep.Size = new System.Drawing.Size(480, 162);
            this.panelFocusSweep.TabIndex = 0;
            // 
            // groupBoxFocusSweep
            // 
            this.groupBoxFocusSweep.Controls.Add(this.panelFocusSweepContainer);
            this.groupBoxFocusSweep.Controls.Add(this.infoPanelAutoFocusEnabledWarning);
            this.groupBoxFocusSweep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFocusSweep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFocusSweep.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFocusSweep.Name = "groupBoxFocusSweep";
            this.groupBoxFocusSweep.Size = new System.Drawing.Size(480, 162);
            this.groupBoxFocusSweep.TabIndex = 1;
            this.groupBoxFocusSweep.TabStop = false;
            this.groupBoxFocusSweep.Text = "Focus Sweep";
            // 
            // panelFocusSweepContainer
            // 
            this.panelFocusSweepContainer.Controls.Add(this.labelFocusSteps);
            this.panelFocusSweepContainer.Controls.Add(this.comboBoxFocusSteps);
            this.panelFocusSweepContainer.Controls.Add(this.groupBoxFocusRange);
            this.panelFocusSweepContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFocusSweepContainer.Location = new System.Drawing.Point(3, 44);
            this.panelFocusSweepContainer.Name = "panelFocusSweepContainer";
            this.panelFocusSweepContainer.Size = new System.Drawing.Size(474, 115);
            this.panelFocusSweepContainer.TabIndex = 48;
            // 
            // labelFocusSteps
            // 
            this.labelFocusSteps.AutoSize = true;
            this.labelFocusSteps.Location = new System.Drawing.Point(3, 4);
            this.labelFocusSteps.Name = "labelFocusSteps";
            this.labelFocusSteps.Size = new System.Drawing.Size(61, 13);
            this.labelFocusSteps.TabIndex = 44;
            this.labelFocusSteps.Text = "focus steps";
            // 
            // comboBoxFocusSteps
            // 
            this.comboBoxFocusSteps.DropDownHeight = 120;
            this.comboBoxFocusSteps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFocusSteps.FormattingEnabled = true;
            this.comboBoxFocusSteps.IntegralHeight = false;
            this.comboBoxFocusSteps.Location = new System.Drawing.Point(126, 1);
            this.comboBoxFocusSteps.Name = "comboBoxFocusSteps";
            this.comboBoxFocusSteps.Size = new System.Drawing.Size(130, 21);
            this.comboBoxFocusSteps.TabIndex = 45;
            this.comboBoxFocusSteps.SelectedIndexChanged += new System.EventHandler(this.comboBoxFocusSteps_SelectedIndexChanged);
            // 
            // groupBoxFocusRange
            // 
            this.groupBoxFocusRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFocusRange.Controls.Add(this.labelSweepRangeHighMax);
            this.groupBoxFocusRange.Controls.Add(this.labelSweepRangeLowMin);
            this.groupBoxFocusRange.Controls.Add(this.cogRangeBarFocusRange);
            this.groupBoxFocusRange.Controls.Add(this.textBoxRangeLow);
            this.groupBoxFocusRange.Controls.Add(this.textBoxRangeHigh);
            this.groupBoxFocusRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFocusRange.Location = new System.Drawing.Point(6, 28);
            this.groupBoxFocusRange.Name = "groupBoxFocusRange";
            this.groupBoxFocusRange.Size = new System.Drawing.Size(450, 73);
            this.groupBoxFocusRange.TabIndex = 47;
            this.groupBoxFocusRange.TabStop = false;
            this.groupBoxFocusRange.Text = "Range (mm)";
            this.groupBoxFocusRange.Visible = false;
            // 
            // labelSweepRangeHighMax
            // 
            this.labelSweepRangeHighMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSweepRangeHighMax.Location = new System.Drawing.Point(364, 57);
            this.labelSweepRangeHighMax.Name = "labelSweepRangeHighMax";
            this.labelSweepRangeHighMax.Size = new System.Drawing.Size(35, 13);
            this.labelSweepRangeHighMax.TabIndex = 4;
            this.labelSweepRangeHighMax.Text = "label1";
            this.labelSweepRangeHighMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSweepRangeLowMin
            // 
            this.labelSweepRangeLowMin.Location = new System.Drawing.Point(51, 57);
            this.labelSweepRangeLowMin.Name = "labelSweepRangeLowMin";
            this.labelSweepRangeLowMin.Size = new System.Drawing.Size(35, 13);
            this.labelSweepRangeLowMin.TabIndex = 3;
            this.labelSweepRangeLowMin.Text = "label1";
            this.labelSweepRangeLowMin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cogRangeBarFocusRange
            // 
            this.cogRangeBarFocusRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cogRangeBarFocusRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(156)))), ((int)(((byte)(153)))));
            this.cogRangeBarFocusRange.LargeChange = 5;
            this.cogRangeBarFocusRange.Location = new System.Drawing.Point(55, 19);
            this.cogRangeBarFocusRange.Maximum = 10;
            this.cogRangeBarFocusRange.MaximumSize = new System.Drawing.Size(99999, 45);
            this.cogRangeBarFocusRange.Minimum = 0;
            this.cogRangeBarFocusRange.MinimumSize = new System.Drawing.Size(10, 45);
            this.cogRangeBarFocusRange.Name = "cogRangeBarFocusRange";
            this.cogRangeBarFocusRange.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.cogRangeBarFocusRange.Size = new System.Drawing.Size(339, 45);
            this.cogRangeBarFocusRange.SmallChange = 1;
            this.cogRangeBarFocusRange.TabIndex = 46;
            this.cogRangeBarFocusRange.TickFrequency = 1;
            this.cogRangeBarFocusRange.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.cogRangeBarFocusRange.Value1 = 0;
            this.cogRangeBarFocusRange.Value1Visible = true;
            this.cogRangeBarFocusRange.Value2 = 10;
            this.cogRangeBarFocusRange.Value2Visible = true;
            // 
            // textBoxRangeLow
            // 
            this.textBoxRangeLow.Enabled = false;
            this.textBoxRangeLow.Location = new System.Drawing.Point(25, 19);
            this.textBoxRangeLow.Name = "textBoxRangeLow";
            this.textBoxRangeLow.Size = new System.Drawing.Size(24, 20);
            this.textBoxRangeLow.TabIndex = 3;
            this.textBoxRangeLow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRangeLow_KeyDown);
            this.textBoxRangeLow.Leave += new System.EventHandler(this.textBoxRangeLow_Leave);
            // 
            // textBoxRangeHigh
            // 
            this.textBoxRangeHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRangeHigh.Enabled = false;
            this.textBoxRangeHigh.Location = new System.Drawing.Point(400, 19);
            this.textBoxRangeHigh.Name = "textBoxRangeHigh";
            this.textBoxRangeHigh.Size = new System.Drawing.Size(24, 20);
            this.textBoxRangeHigh.TabIndex = 5;
            this.textBoxRangeHigh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRangeHigh_KeyDown);
            this.textBoxRangeHigh.Leave += new System.EventHandler(this.textBoxRangeHigh_Leave);
            // 
            // infoPanelAutoFocusEnabledWarning
            // 
            this.infoPanelAutoFocusEnabledWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoPanelAutoFocusEnabledWarning.Image = ((System.Drawing.Image)(resources.GetObject("infoPanelAutoFocusEnabledWarning.Image")));
            this.infoPanelAutoFocusEnabledWarning.Location = new System.Drawing.Point(3, 16);
            this.infoPanelAutoFocusEnabledWarning.Name = "infoPanelAutoFocusEnabledWarning";
            this.infoPanelAutoFocusEnabledWarning.Size = new System.Drawing.Size(474, 28);
            this.infoPanelAutoFocusEnabledWarning.TabIndex = 49;
            this.infoPanelAutoFocusEnabledWarning.Text = "Focus Sweep can be changed only if Auto Focus is disabled.";
            this.infoPanelAutoFocusEnabledWarning.Visible = false;
            // 
            // FocusSweepSettings
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "FocusSweepSettings";
            this.Size = new System.Drawing.Size(480, 162);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FocusSweepSettings_Layout);
            this.panelBack.ResumeLayout(false);
            this.panelFocusSweep.ResumeLayout(false);
            this.groupBoxFocusSweep.ResumeLayout(false);
            this.panelFocusSweepContainer.ResumeLayout(false);
            this.panelFocusSweepContainer.PerformLayout();
            this.groupBoxFocusRange.ResumeLayout(false);
            this.groupBoxFocusRange.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary> 
        /// Set the correct language on the pane.
        /// </summary>
        public override void SetLanguage()
        {
            this.groupBoxFocusSweep.Text = UIResources.GetString("gbFocusSweep");
            this.labelFocusSteps.Text = UIResources.GetString("lblFocusSteps");
            this.groupBoxFocusRange.Text = UIResources.GetString("gbFocusRange");
            if (this.sweepStepsParameter != null)
            {
                // Rebuilds the combo items so they pick up the new language. Skipped until Init
                // has found the steps parameter.
                PaneUtils.InitEnumerationCombo(this.comboBoxFocusSteps, this.sweepStepsParameter);
            }

            // labelLow and labelHigh are never placed on the form; they only name the table view
            // nodes.
            this.labelLow.Text = UIResources.GetString("Low");
            this.labelHigh.Text = UIResources.GetString("High");
            this.infoPanelAutoFocusEnabledWarning.Text = UIResources.GetString("AutoFocusEnabledWarning");
        }
        
        /// <summary>
        /// Method to Get the closest number that is lesser and is power of 2 to the given number
        /// </summary>
        /// <param name="v">number to find closest lesser power of 2 for</param>
        /// <returns>returns nearest lesser power of 2</returns>
        private static double NearestInferiorPowerOf2(double v)
        {
            // Example: v = 6 gives 2^floor(2.58) = 4. For v = 0 Math.Log returns -Infinity and the
            // result is 0; for negative v it is NaN.
            return Math.Pow(2, Math.Floor(Math.Log(v, 2)));
        }

        /// <summary>
        /// Method to Get the closest number that is greater and is power of 2 to the given number
        /// </summary>
        /// <param name="v">number to find closest greater power of 2 for</param>
        /// <returns>returns nearest greater power of 2</returns>
        private static double NearestSuperiorPowerOf2(double v)
        {
            // Example: v = 6 gives 2^ceil(2.58) = 8.
            return Math.Pow(2, Math.Ceiling(Math.Log(v, 2)));
        }

        /// <summary>
        /// Method to Get the closest number that is power of 2 to the given number
        /// </summary>
        /// <param name="v">number to find closest power of 2 for</param>
        /// <returns>returns nearest power of 2</returns>
        private static double NearestPowerOf2(double v)
        {
            // Ties go to the superior power. Example: v = 6 is 2 from both 4 and 8, so the result
            // is 8.
            double inferior = NearestInferiorPowerOf2(v);
            double superior = NearestSuperiorPowerOf2(v);

            double inferiorDistance = Math.Abs(v - inferior);
            double superiorDistance = Math.Abs(v - superior);

            return inferiorDistance < superiorDistance
                                          ? inferior
                                          : superior;
        }

        /// <summary>
        /// Initializes the pane based on the provided setup object.
        /// </summary>
        /// <param name="setup">The provided SetupTree associated with this pane</param>
        /// <param name="manager">Responsible for all access to tool information.</param>
        public void Init(SetupTree setup, ManagerBase manager)
        {
            if (setup == null)
            {
                throw new ArgumentNullException("setupTree");
            }

            this.mSetup = setup;
            this.mId = this.mSetup.Id;
            this.mManager = manager;
            // Cleared before refilling, so the list holds only this setup's parameters when
            // SubscribeTuningDependentParams runs.
            this.mContentParameters.Clear();
            this.ClearTableViewNodes();

            // On the listed DMCC devices a header node is added before any parameter nodes.
            if (mManager.IsDeviceIDOneOf(DeviceID.DMCCBasic, DeviceID.DMCCSolo, DeviceID.DMCCVector, DeviceID.DMCCSlim))
            {
                this.AddTableViewNode(new TableViewHeaderNode(this, 2));
            }

            // make sure the label is updated when a new job is loaded
            setup.NameTranslatedChanged += this.Setup_NameChanged;

            // set the window title
            this.UpdateTabPageText();

            // find Liquid Lens's "Enable" parameter; note that this
            // parameter is in some sense a "global" parameter so that
            // we must call ParameterTree.MainSetup. This ensures that
            // in removable-optics setups "Liquid Lens Enable" is always
            // treated as being part of the main setup camera
            this.liquidLensEnableParameter =
                (BooleanParameter)((ParameterTree)((ParameterTree)setup).SetupContainer.MainSetup).ContentDataObject
                                                                              (this.liquidLensEnablePathId);

            // make group box visible only if Liquid Lens is enabled
            if ((this.liquidLensEnableParameter == null || !this.liquidLensEnableParameter.Value))
            {
                // if Liquid Lens is disabled, then hide the focus sweep
                // group box anyway
                this.groupBoxFocusSweep.Visible = false;
                // Returning here also skips SubscribeDependentParams and
                // SubscribeTuningDependentParams. With the liquid lens off or absent, the pane
                // never reacts to dependent or tuning parameter changes. UnInit still
                // unsubscribes, and removing a handler that was never added is a no-op in C#.
                return;
            }
            else
            {
                // The lens control is read through the manager rather than from this setup tree.
                this.lensControlParameter = (EnumerationParameter)mManager.CurrentParameter(this.lensControlPathId);
                if (this.lensControlParameter != null)
                {
                    lensControlParameter.ValueChanged += new ParameterValueChangedHandler(this.lensControlParameter_ValueChanged);
                }

                // The warning shows only when the lens control's description is exactly "Height
                // Sensor". String == is case-sensitive, so any other wording hides it.
                this.infoPanelAutoFocusEnabledWarning.Visible = (this.lensControlParameter != null) && (this.lensControlParameter.ValueDescription == "Height Sensor");
                // find Focus Sweep's steps parameter
                this.sweepStepsParameter = (EnumerationParameter)((ParameterTree)setup).ContentDataObject(this.sweepStepsPathId);

                // if there is no sweep parameter, hide the sweep
                // stuff
                if (this.sweepStepsParameter == null)
                {
                    // The chained assignment hides the label and the combo together.
                    this.labelFocusSteps.Visible =
                        this.comboBoxFocusSteps.Visible = false;
                }
                else
                {
                    // add sweep parameter to list
                    this.mContentParameters.Add((ContentParameter)this.sweepStepsParameter);
                    this.AddTableViewNode(new TableViewEnumerationNode(
                        this.labelFocusSteps,
                        this.sweepStepsParameter));

                    // make sweep parameter related controls visible
                    this.textBoxRangeLow.Enabled = this.IsSweepEnabled();
                    // The low slider and low text box only work when steps > 0. With zero steps,
                    // only the high value is edited.
                    this.cogRangeBarFocusRange.Value1Visible = this.IsSweepEnabled();
                    this.labelFocusSteps.Visible =
                        this.comboBoxFocusSteps.Visible = true;

                    PaneUtils.InitEnumerationCombo(
                        this.comboBoxFocusSteps,
                        this.sweepStepsParameter);

                    // trap changes in parameter so GUI reflects parameter
                    this.sweepStepsParameter.ValueChanged +=
                        this.sweepStepsParameter_ValueChanged;
                }

                // find Focus Sweep's range parameters
                this.AddTableViewNode(new TableViewHeaderNode(
                    this.groupBoxFocusRange,
                    mManager.IsDeviceIDOneOf(DeviceID.DMCCBasic, DeviceID.DMCCSolo, DeviceID.DMCCVector, DeviceID.DMCCSlim) ? 3 : 2,
                    false));

                this.sweepRangeLowParameter =
                   (IntegerParameter)((ParameterTree)setup).ContentDataObject(this.sweepRangeLowPathId);
                this.sweepRangeHighParameter =
                    (IntegerParameter)((ParameterTree)setup).ContentDataObject(this.sweepRangeHighPathId);

                // if there is no sweep range parameters, hide the range
                // stuff
                if (this.sweepRangeLowParameter == null ||
                    this.sweepRangeHighParameter == null)
                {
                    // Both range parameters are needed; if either is missing, the whole range
                    // group is hidden.
                    this.groupBoxFocusRange.Visible = false;
                }
                else
                {
                    // add range parameters to list
                    this.mContentParameters.Add((ContentParameter)this.sweepRangeLowParameter);
                    this.mContentParameters.Add((ContentParameter)this.sweepRangeHighParameter);

                    this.AddTableViewNode(new TableViewIntegerNode(
                        this.labelLow,
                        this.sweepRangeLowParameter));
                    this.AddTableViewNode(new TableViewIntegerNode(
                        this.labelHigh,
                        this.sweepRangeHighParameter));

                    // trap changes in parameter so GUI reflects parameter
                    this.sweepRangeLowParameter.ValueChanged +=
                       this.sweepRangeLowParameter_ValueChanged;
                    this.sweepRangeHighParameter.ValueChanged +=
                        this.sweepRangeHighParameter_ValueChanged;

                    this.cogRangeBarFocusRange.Value2Visible = true;    // the RangeBar's 2nd slider is always visible
                    // The bar spans from low's minimum to high's maximum, so both sliders share
                    // one scale.
                    this.cogRangeBarFocusRange.Minimum = this.sweepRangeLowParameter.Min;
                    this.cogRangeBarFocusRange.Maximum = this.sweepRangeHighParameter.Max;
                    // The slider handlers are attached only after these assignments, so seeding
                    // the bar from the parameters runs none of this pane's write-back handlers.
                    this.cogRangeBarFocusRange.Value1 = this.sweepRangeLowParameter.Value;
                    this.cogRangeBarFocusRange.Value2 = this.sweepRangeHighParameter.Value;
                    this.cogRangeBarFocusRange.SmallChange = this.sweepRangeHighParameter.Step;
                    // With a parameter step of 1 this gives small and large changes of 1 and 5.
                    this.cogRangeBarFocusRange.LargeChange = 5 * this.sweepRangeHighParameter.Step;
                    // Aims for about 30 ticks across the bar, preferring a spacing that divides
                    // max − min evenly.
                    this.cogRangeBarFocusRange.TickFrequency = this.GetNearestDivider(
                        this.sweepRangeHighParameter.Max - this.sweepRangeLowParameter.Min,
                        (this.sweepRangeHighParameter.Max - this.sweepRangeLowParameter.Min) / 30);
                    this.cogRangeBarFocusRange.Value1Changed += new EventHandler(cogRangeBarFocusRange_Value1Changed);             // must come last to override RangeBar controlling the sweepRangeLowParameter
                    this.cogRangeBarFocusRange.Value2Changed += new EventHandler(cogRangeBarFocusRange_Value2Changed);             // ditto (sweepRangeHighParameter)

                    // make range-parameter related controls visible
                    this.groupBoxFocusRange.Visible =
                        this.textBoxRangeHigh.Enabled = true;

                    // set the text to sweepRangeLow Parameter value initially
                    this.textBoxRangeLow.Text = this.sweepRangeLowParameter.ValueString;
                    this.labelSweepRangeLowMin.Text = this.sweepRangeLowParameter.Min.ToString();

                    // set the text to sweepRangeHigh Parameter value initially
                    this.textBoxRangeHigh.Text = this.sweepRangeHighParameter.ValueString;
                    this.labelSweepRangeHighMax.Text = this.sweepRangeHighParameter.Max.ToString();

                    // adjust textBox width to fit 3-digit numbers
                    using (Graphics textBoxGraphicsLow = this.textBoxRangeLow.CreateGraphics())
                    {
                        // The width is measured from low's maximum as text and applied to both
                        // boxes.
                        int widthNeeded = textBoxGraphicsLow.MeasureString(
                            this.sweepRangeLowParameter.Max.ToString(),
                            this.textBoxRangeLow.Font).ToSize().Width;

                        if (widthNeeded > this.textBoxRangeLow.ClientSize.Width)
                        {
                            // re-adjust text box location
                            this.textBoxRangeLow.Left -=
                                (widthNeeded - this.textBoxRangeLow.ClientSize.Width);

                            // adjust text box width
                            this.textBoxRangeLow.ClientSize = new Size(
                                widthNeeded, this.textBoxRangeLow.ClientSize.Height);
                        }

                        // The high box keeps its left edge and widens to the right.
                        if (widthNeeded > this.textBoxRangeHigh.ClientSize.Width)
                        {
                            // adjust text box width
                            this.textBoxRangeHigh.ClientSize = new Size(
                                widthNeeded, this.textBoxRangeHigh.ClientSize.Height);
                        }
                    }
                }

                // if there are no Focus Sweep's parameters,
                // hide the sweep group box
                if (this.sweepRangeLowParameter == null &&
                    this.sweepRangeHighParameter == null &&
                    this.sweepStepsParameter == null)
                {
                    this.groupBoxFocusSweep.Visible = false;
                }
                else
                {
                    this.groupBoxFocusSweep.Visible = true;
                }
            }

            // Reached only when the liquid lens is enabled.
            this.SubscribeDependentParams();
            this.SubscribeTuningDependentParams(true);
        }

        /// <summary>
        /// Get the nearest multiplier for the given number to divide with
        /// </summary>
        /// <param name="numberToDivide">number to be divided with the smallest divider</param>
        /// <param name="numberToBeNearTo">number that the smallest divider to be near to</param>
        /// <returns>returns the smallest divider</returns>
        private int GetNearestDivider(int numberToDivide, int numberToBeNearTo)
        {
            // Picks a tick spacing that divides the span evenly. It multiplies the prime factors
            // of numberToDivide together, smallest first, until the running product brackets
            // numberToBeNearTo, then returns the closer of the last two products; ties go to the
            // smaller one. Example: span 200 with target 200 / 30 = 6 takes factors 2, 2, 2 for
            // products 2, 4, 8. At 8 the previous product 4 is at most 6 and 8 is at least 6. The
            // distances are 2 and 2, so it returns 4.
            int divider = 2;
            int cumulativeDivision = 1;

            while (divider < numberToDivide)
            {
                if (numberToDivide % divider == 0)
                {
                    cumulativeDivision *= divider;
                    numberToDivide /= divider;

                    // The previous product, cumulativeDivision / divider, is always at least 1. A
                    // target of 0 (any span under 30) therefore never passes this test, and the
                    // search falls through to the final return.
                    if ((cumulativeDivision / divider) <= numberToBeNearTo && cumulativeDivision >= numberToBeNearTo)
                    {
                        // It should be either n times divider or (n-1) times divider
                        return (((numberToBeNearTo - (cumulativeDivision / divider)) > (cumulativeDivision - numberToBeNearTo))
                            ? cumulativeDivision : (cumulativeDivision / divider));
                    }
                }
                else
                {
                    // Advances only when divider no longer divides the remaining quotient, so a
                    // repeated factor is taken once per pass.
                    divider++;
                }
            }

            // Reached when no product brackets the target. Returns the divider the loop stopped
            // on, which is at least 2. This is also the result when numberToDivide is 2 or less
            // and the loop never runs.
            return divider;
        }

        /// <summary>
        /// Method to subscribe or unsubscribe the events for the content parameters
        /// </summary>
        /// <param name="subscribe">boolean value for subscribing or unsubscribing the content parameters</param>
        private void SubscribeTuningDependentParams(bool subscribe)
        {
            // Unsubscribing walks the current mContentParameters. It must therefore run before
            // Init clears and refills that list, or the earlier handlers stay attached.
            foreach (ContentParameter param in this.mContentParameters)
            {
                if (param != null)
                {
                    if (subscribe)
                    {
                        param.ValueChanged += this.tuningDependentParamToSubscribe_ValueChanged;
                    }
                    else
                    {
                        param.ValueChanged -= this.tuningDependentParamToSubscribe_ValueChanged;
                    }
                }
            }
        }

        #region IPaneInit Members
        /// <summary>
        /// Releases all resources associated with this pane.
        /// </summary>
        /// <param name="setup">The SetupTree structure containing information for this pane.</param>
        /// <param name="manager">Responsible for all access to tool information.</param>
        public void UnInit(SetupTree setup, ManagerBase manager)
        {
            // Every handler Init may have attached is removed here; removing one that was never
            // attached is a no-op.
            if (this.mSetup != null)
            {
                this.mSetup.NameTranslatedChanged -= this.Setup_NameChanged;
            }

            if (lensControlParameter != null)
            {
                this.lensControlParameter.ValueChanged -= lensControlParameter_ValueChanged;
            }

            // unhook parameter event handlers
            if (this.sweepRangeLowParameter != null)
            {
                this.sweepRangeLowParameter.ValueChanged -= this.sweepRangeLowParameter_ValueChanged;
            }

            if (this.sweepRangeHighParameter != null)
            {
                this.sweepRangeHighParameter.ValueChanged -= this.sweepRangeHighParameter_ValueChanged;
            }

            if (this.sweepStepsParameter != null)
            {
                this.sweepStepsParameter.ValueChanged -= this.sweepStepsParameter_ValueChanged;
            }

            this.UnSubscribeDependentParams();
            this.SubscribeTuningDependentParams(false);
            this.ClearTableViewNodes();
            this.UnInitPaneTabPageBase();
        }
        #endregion

        /// <summary>
        /// Update the TabPageText
        /// </summary>
        private void UpdateTabPageText()
        {
            if (this.mSetup != null)
            {
                if (this.mManager.IsDeviceIDOneOf(DeviceID.DMCCBasic, DeviceID.DMCCSolo, DeviceID.DMCCVector, DeviceID.DMCCSlim))
                {
                    // The title is set only on the listed DMCC devices; a null translated name
                    // becomes empty.
                    this.Text = (this.mSetup.NameTranslated == null) ? string.Empty : this.mSetup.NameTranslated;
                }
            }
        }

        #region KEYSUPPORT
        /// <summary>
        /// Cuts the selection from the TextBox to the clipboard
        /// </summary>
        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Cut()
        {
            // Does nothing while the pane is hidden. Acts only on the focused range box, and only
            // when it has a non-empty selection.
            if (!this.Visible)
            {
                return;
            }

            if (this.textBoxRangeLow.SelectionLength > 0 && this.textBoxRangeLow.Focused)
            {
                this.textBoxRangeLow.Cut();
            }

            if (this.textBoxRangeHigh.SelectionLength > 0 && this.textBoxRangeHigh.Focused)
            {
                this.textBoxRangeHigh.Cut();
            }
        }

        /// <summary>
        /// Copies the selection from the TextBox to the clipboard
        /// </summary>
        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Copy()
        {
            if (!this.Visible)
            {
                return;
            }

            if (this.textBoxRangeLow.SelectionLength > 0 && this.textBoxRangeLow.Focused)
            {
                this.textBoxRangeLow.Copy();
            }

            if (this.textBoxRangeHigh.SelectionLength > 0 && this.textBoxRangeHigh.Focused)
            {
                this.textBoxRangeHigh.Copy();
            }
        }

        /// <summary>
        /// Pastes the text from the clipboard to the TextBox
        /// </summary>
        [
        Browsable(false),
        ReadOnly(true),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Paste()
        {
            if (!this.Visible)
            {
                return;
            }

            // Pastes only when the clipboard holds text, and only into the focused range box.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (this.textBoxRangeLow.Focused)
                {
                    this.textBoxRangeLow.Paste();
                }

                if (this.textBoxRangeHigh.Focused)
                {
                    this.textBoxRangeHigh.Paste();
                }
            }
        }
        #endregion KEYSUPPORT

        #region StateChanged Event Support

        /// <summary>
        /// Called when any of the dependent parameters change value.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void tuningDependentParamToSubscribe_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            // The tuning pane is invalidated only when one exists; senders that are not
            // ContentParameter are ignored.
            if (PaneManager.TuningPane != null)
            {
                ContentParameter param = sender as ContentParameter;

                if (param != null)
                {
                    PaneManager.TuningPane.TuningInvalid(param);
                }
            }
        }

        #endregion StateChanged Event Support

        #region Parameter Event Support

        /// <summary>
        /// Remote parameter value changes reflected in GUI for the
        /// parameter 'sweepRangeLowParameter'.
        /// </summary>
        /// <param name="sender">The IntegerParameter calling the event handler.</param>
        /// <param name="e">EventArgs</param>
        private void sweepRangeLowParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The slider and text box both follow the parameter, and the manager is flagged that
            // parameters changed.
            this.cogRangeBarFocusRange.Value1
                = this.sweepRangeLowParameter.Value;

            this.textBoxRangeLow.Text =
                this.sweepRangeLowParameter.ValueString;

            this.mManager.AnyParameterChanges = true;
        }

        /// <summary>
        /// Remote parameter value changes reflected in GUI for the
        /// parameter 'sweepRangeHighParameter'.
        /// </summary>
        /// <param name="sender">The IntegerParameter calling the event handler.</param>
        /// <param name="e">EventArgs</param>
        private void sweepRangeHighParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.cogRangeBarFocusRange.Value2
                = this.sweepRangeHighParameter.Value;

            this.textBoxRangeHigh.Text =
                this.sweepRangeHighParameter.ValueString;

            // sweep low is affected by change in sweep high
            if (!this.IsSweepEnabled())
            {
                // With zero steps the low control is hidden and disabled, so low is pinned to high
                // and the range collapses to one value.
                this.sweepRangeLowParameter.Value = this.sweepRangeHighParameter.Value;
            }

            this.mManager.AnyParameterChanges = true;
        }

        /// <summary>
        /// Remote parameter value changes reflected in GUI for the
        /// parameter 'sweepStepsParameter'.
        /// </summary>
        /// <param name="sender">The EnumerationParameter calling the event handler.</param>
        /// <param name="e">EventArgs</param>
        private void sweepStepsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // When the selection moves, the ComboBox raises SelectedIndexChanged, so
            // comboBoxFocusSteps_SelectedIndexChanged writes the count back into the parameter.
            this.comboBoxFocusSteps.SelectedItem =
                this.sweepStepsParameter.Val2ItemLocalized[
                this.sweepStepsParameter.Value];

            // sweep low and high are affected by change in steps
            this.textBoxRangeLow.Enabled = this.IsSweepEnabled();
            this.cogRangeBarFocusRange.Value1Visible = this.IsSweepEnabled();
        }

        #endregion Parameter Event Support

        private void Setup_NameChanged(object sender, EventArgs e)
        {
            this.UpdateTabPageText();
        }

        private void lensControlParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Uses the same "Height Sensor" test as Init.
            this.infoPanelAutoFocusEnabledWarning.Visible = (this.lensControlParameter.ValueDescription == "Height Sensor");
            this.panelFocusSweepContainer.Top = this.infoPanelAutoFocusEnabledWarning.Visible ? (this.infoPanelAutoFocusEnabledWarning.Top + this.infoPanelAutoFocusEnabledWarning.Width) : this.infoPanelAutoFocusEnabledWarning.Top;
            // Requests a layout pass with the warning as the affected control after its visibility
            // changes.
            this.PerformLayout(this.infoPanelAutoFocusEnabledWarning, "Visible");
        }

        /// <summary>
        /// Called when the Range Bar's 1st slider changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cogRangeBarFocusRange_Value1Changed(object sender, EventArgs e)
        {
            // The slider writes straight into the parameter; the parameter's change handler then
            // updates the text box.
            this.sweepRangeLowParameter.Value = this.cogRangeBarFocusRange.Value1;
        }

        /// <summary>
        /// Called when the Range Bar's 2nd slider changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cogRangeBarFocusRange_Value2Changed(object sender, EventArgs e)
        {
            // The slider writes straight into the parameter; the parameter's change handler then
            // updates the text box and, with zero steps, pins low to high.
            this.sweepRangeHighParameter.Value = this.cogRangeBarFocusRange.Value2;
        }

        /// <summary>
        /// TextBox is changed by the user when the Enter key is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRangeLow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // int.Parse throws on empty, non-numeric or out-of-int text; the catch below
                    // then restores the box from the parameter.
                    int low = int.Parse(this.textBoxRangeLow.Text);

                    if (this.IsSweepEnabled())
                    {
                        // if not greater than the high value ok, else swap the low and high values
                        if (low <= this.sweepRangeHighParameter.Value)
                        {
                            this.sweepRangeLowParameter.Value = low;
                        }
                        else
                        {
                            // A low above high swaps the pair. Example: with low 50 and high 100,
                            // typing 120 leaves low 100 and high 120. Low's change is announced
                            // first, then high is set.
                            this.sweepRangeLowParameter.Value = this.sweepRangeHighParameter.Value;
                            this.sweepRangeLowParameter.FireValueChanged();
                            this.sweepRangeHighParameter.Value = low;
                        }
                    }
                    else
                    {
                        this.sweepRangeLowParameter.Value = low;
                    }

                    // Next line makes the textBox lose focus
                    this.textBoxRangeLow.Parent.Focus();
                }
                catch (Exception)
                {
                    // Any exception in the block discards the typed text and shows the last value
                    // the parameter holds.
                    this.textBoxRangeLow.Text = this.sweepRangeLowParameter.ValueString;
                    return;
                }
            }
        }

        /// <summary>
        /// TextBox is changed by the user when the focus is moved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRangeLow_Leave(object sender, EventArgs e)
        {
            try
            {
                // Same rules as the Enter path, without moving focus.
                int low = int.Parse(this.textBoxRangeLow.Text);

                if (this.IsSweepEnabled())
                {
                    // if not greater than the high value ok, else swap the low and high values
                    if (low <= this.sweepRangeHighParameter.Value)
                    {
                        this.sweepRangeLowParameter.Value = low;
                    }
                    else
                    {
                        this.sweepRangeLowParameter.Value = this.sweepRangeHighParameter.Value;
                        this.sweepRangeLowParameter.FireValueChanged();
                        this.sweepRangeHighParameter.Value = low;
                    }
                }
                else
                {
                    this.sweepRangeLowParameter.Value = low;
                }
            }
            catch (Exception)
            {
                this.textBoxRangeLow.Text = this.sweepRangeLowParameter.ValueString;
                return;
            }
        }

        /// <summary>
        /// TextBox is changed by the user when the Enter key is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRangeHigh_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // int.Parse throws on empty, non-numeric or out-of-int text; the catch below
                    // then restores the box from the parameter.
                    int high = int.Parse(this.textBoxRangeHigh.Text);

                    if (this.IsSweepEnabled())
                    {
                        // if not less than the low value ok, else swap the low and high values
                        if (high >= this.sweepRangeLowParameter.Value)
                        {
                            this.sweepRangeHighParameter.Value = high;
                        }
                        else
                        {
                            // A high below low swaps the pair. Example: with low 50 and high 100,
                            // typing 30 leaves high 50 and low 30. High's change is announced
                            // first, then low is set.
                            this.sweepRangeHighParameter.Value = this.sweepRangeLowParameter.Value;
                            this.sweepRangeHighParameter.FireValueChanged();
                            this.sweepRangeLowParameter.Value = high;
                        }
                    }
                    else
                    {
                        this.sweepRangeHighParameter.Value = high;
                    }

                    // Next line makes the textBox lose focus
                    this.textBoxRangeHigh.Parent.Focus();
                }
                catch (Exception)
                {
                    this.textBoxRangeHigh.Text = this.sweepRangeHighParameter.ValueString;
                    return;
                }
            }
        }

        /// <summary>
        /// TextBox is changed by the user when the focus is moved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRangeHigh_Leave(object sender, EventArgs e)
        {
            try
            {
                // Same rules as the Enter path, without moving focus.
                int high = int.Parse(this.textBoxRangeHigh.Text);

                if (this.IsSweepEnabled())
                {
                    // if not less than the low value ok, else swap the low and high values
                    if (high >= this.sweepRangeLowParameter.Value)
                    {
                        this.sweepRangeHighParameter.Value = high;
                    }
                    else
                    {
                        this.sweepRangeHighParameter.Value = this.sweepRangeLowParameter.Value;
                        this.sweepRangeHighParameter.FireValueChanged();
                        this.sweepRangeLowParameter.Value = high;
                    }
                }
                else
                {
                    this.sweepRangeHighParameter.Value = high;
                }
            }
            catch (Exception)
            {
                this.textBoxRangeHigh.Text = this.sweepRangeHighParameter.ValueString;
                return;
            }
        }

        /// <summary>
        /// The ComboBox has changed when value selected by the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFocusSteps_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the first character of the item text is read as the count; an item starting
                // with "3" gives 3. A null item, empty text or a non-digit first character throws
                // and lands in the catch.
                int steps = int.Parse(this.comboBoxFocusSteps.SelectedItem.ToString().Substring(0, 1));
                this.sweepStepsParameter.Value = steps;

                // sweep low and high are affected by change in steps
                this.textBoxRangeLow.Enabled = this.IsSweepEnabled();
                this.cogRangeBarFocusRange.Value1Visible = this.IsSweepEnabled();
            }
            catch (Exception)
            {
                // On any failure the step count falls back to the parameter's default.
                this.sweepStepsParameter.Value = this.sweepStepsParameter.DefaultValue;
                return;
            }
        }

        /// <summary>
        /// Determines if the sweep is enabled based on the number of sweep steps.
        /// </summary>
        /// <returns>If sweep is enabled, returns true, otherwise it returns false.</returns>
        private bool IsSweepEnabled()
        {
            // A step count above zero means a sweep; a missing steps parameter counts as no sweep.
            return (this.sweepStepsParameter != null && this.sweepStepsParameter.Value > 0);
        }

        /// <summary>
        /// Called when the my layout changes.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void FocusSweepSettings_Layout(object sender, LayoutEventArgs e)
        {
            // Center the sub panel in the pane itself
            this.panelBack.Location = new Point(0, 0);

            // Resize the panel to match itself
            this.Size = this.panelBack.Size;
        }

        /// <summary>
        /// Re-evaluates each parameter's Show and State expressions whenever a dependency changes.
        /// This overrides the visibility and enabled states set in Init.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Nothing can be evaluated before Init has set the manager.
            if (this.mManager == null)
            {
                return;
            }

            {
                bool resultForRangeLow = false;
                bool resultForRangeHigh = false;
                bool resultForRangeLowState = false;
                bool resultForRangeHighState = false;
                if (this.sweepRangeLowParameter != null)
                {
                    resultForRangeLow = this.textBoxRangeLow.Visible = this.mManager.EvaluateExpression(this.sweepRangeLowParameter.Show, this.sweepRangeLowParameter);
                    // The low box is enabled only when sweeping and when its State expression
                    // allows it.
                    resultForRangeLowState = this.textBoxRangeLow.Enabled = this.IsSweepEnabled() && this.mManager.EvaluateExpression(this.sweepRangeLowParameter.State, this.sweepRangeLowParameter);
                }

                if (this.sweepRangeHighParameter != null)
                {
                    // The chained assignment gives the text box and the max label the same result.
                    resultForRangeHigh = this.textBoxRangeHigh.Visible = this.labelSweepRangeHighMax.Visible = this.mManager.EvaluateExpression(this.sweepRangeHighParameter.Show, this.sweepRangeHighParameter);
                    resultForRangeHighState = this.textBoxRangeHigh.Enabled = this.labelSweepRangeHighMax.Enabled = this.mManager.EvaluateExpression(this.sweepRangeHighParameter.State, this.sweepRangeHighParameter);
                }

                // if any one of the expressions is true, then make range group box visible as it comprises both Range Low and Range High
                this.groupBoxFocusRange.Visible = resultForRangeLow || resultForRangeHigh ? true : false;

                // and if any one of the expressions is true, then make the range group box enabled
                this.groupBoxFocusRange.Enabled = resultForRangeLowState || resultForRangeHighState ? true : false;
            }

            if (this.sweepStepsParameter != null)
            {
                // The label and combo are shown, hidden, enabled and disabled together.
                this.labelFocusSteps.Visible = this.comboBoxFocusSteps.Visible = this.mManager.EvaluateExpression(this.sweepStepsParameter.Show, this.sweepStepsParameter);
                this.labelFocusSteps.Enabled = this.comboBoxFocusSteps.Enabled = this.mManager.EvaluateExpression(this.sweepStepsParameter.State, this.sweepStepsParameter);
            }
        }
    }
}
