/*
 * Binds four device settings (output delay type, the trigger event the delay is measured from, the
 * delay time and the encoder distance to output) to WinForms controls on a settings tab page. Init
 * looks each one up by path through the manager, hides the row of any that is absent, restacks the
 * remaining rows from the top, and subscribes to each parameter's ValueChanged so device-side
 * changes reach the controls. Control events run the other way and write edited values back into
 * the parameters, so each setting flows both ways through a pair of handlers. The time and
 * distance rows occupy the same spot, and which one shows follows the delay type or the Show
 * expressions evaluated in paramToSubscribe_ValueChanged. UnInit detaches every handler Init
 * added.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// A tab page that keeps controls and device parameters in step; its parameter fields stay null
    /// when the manager has nothing under the matching path.
    /// </summary>
    public class SystemSettingsOutputDelay : Cognex.GalnoRia.DataMan.UI.Panes.PaneTabPageBase
    {
        /// <summary>
        /// Created by InitializeComponent and released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelOutputDelay;

        /// <summary>
        /// Paths passed to the manager's CurrentParameter in Init; each result is cast to the
        /// parameter type its row expects.
        /// </summary>
        private string outputDelayTypePathId = "/Decoder/Output Delay Type";
        private string outputDelayReferenceEventPathId = "/Decoder/Output Delay Reference Event";
        private string outputDelayPathId = "/Decoder/Output Delay";
        private string encoderDistanceToOutputPathId = "/Encoder/Distance to output (mm)";

        private Label labelDelayType;
        private Label labelRelativeTo;
        private RadioButton radioButtonTriggerEnd;
        private RadioButton radioButtonTriggerStart;

        private ComboBox comboBoxDelayType;

        private Label labelDelayTime;

        private Label labelEncoderDistanceToOutput;
        private CustomNumericUpDown numericUpDownEncoderDistanceToOutput;
        private GroupBox groupBoxEncoder;
        private CustomNumericUpDown numericUpDownDelayTime;

        /// <summary>
        /// Designer location of the delay-type label, captured in the constructor before Init moves
        /// anything, so every Init restacks from the same starting point.
        /// </summary>
        private Point posUpperLeftControl;

        /// <summary>
        /// Null when the manager returned nothing for its path, in which case the matching row
        /// stays hidden.
        /// </summary>
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter outputDelayTypeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter outputDelayReferenceEventParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter outputDelayParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter encoderDistanceToOutputParameter;

        /// <summary>
        /// Standard dispose pattern: the designer components are freed only on an explicit Dispose,
        /// not from a finalizer.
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
        /// Designer layout. The delay-time row and the distance-to-output row sit at the same
        /// coordinates, label at (16,113) and spin box at (200,110), because only one of them is
        /// meant to show at a time. The 65535 maxima and the initial values set here are replaced
        /// in Init by the bound parameters' Min, Max, Step and Value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelOutputDelay = new System.Windows.Forms.Panel();
            this.groupBoxEncoder = new System.Windows.Forms.GroupBox();
            this.numericUpDownEncoderDistanceToOutput = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.radioButtonTriggerEnd = new System.Windows.Forms.RadioButton();
            this.labelDelayType = new System.Windows.Forms.Label();
            this.labelDelayTime = new System.Windows.Forms.Label();
            this.comboBoxDelayType = new System.Windows.Forms.ComboBox();
            this.numericUpDownDelayTime = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.radioButtonTriggerStart = new System.Windows.Forms.RadioButton();
            this.labelRelativeTo = new System.Windows.Forms.Label();
            this.labelEncoderDistanceToOutput = new System.Windows.Forms.Label();
            this.panelBack.SuspendLayout();
            this.panelOutputDelay.SuspendLayout();
            this.groupBoxEncoder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEncoderDistanceToOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelOutputDelay);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(3, 3);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(450, 466);
            this.panelBack.TabIndex = 6;
            // 
            // panelOutputDelay
            // 
            this.panelOutputDelay.Controls.Add(this.groupBoxEncoder);
            this.panelOutputDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOutputDelay.Location = new System.Drawing.Point(0, 0);
            this.panelOutputDelay.Name = "panelOutputDelay";
            this.panelOutputDelay.Size = new System.Drawing.Size(450, 154);
            this.panelOutputDelay.TabIndex = 12;
            // 
            // groupBoxEncoder
            // 
            this.groupBoxEncoder.Controls.Add(this.numericUpDownEncoderDistanceToOutput);
            this.groupBoxEncoder.Controls.Add(this.radioButtonTriggerEnd);
            this.groupBoxEncoder.Controls.Add(this.labelDelayType);
            this.groupBoxEncoder.Controls.Add(this.labelDelayTime);
            this.groupBoxEncoder.Controls.Add(this.comboBoxDelayType);
            this.groupBoxEncoder.Controls.Add(this.numericUpDownDelayTime);
            this.groupBoxEncoder.Controls.Add(this.radioButtonTriggerStart);
            this.groupBoxEncoder.Controls.Add(this.labelRelativeTo);
            this.groupBoxEncoder.Controls.Add(this.labelEncoderDistanceToOutput);
            this.groupBoxEncoder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEncoder.Location = new System.Drawing.Point(0, 0);
            this.groupBoxEncoder.Name = "groupBoxEncoder";
            this.groupBoxEncoder.Size = new System.Drawing.Size(450, 154);
            this.groupBoxEncoder.TabIndex = 12;
            this.groupBoxEncoder.TabStop = false;
            // 
            // numericUpDownEncoderDistanceToOutput
            // 
            this.numericUpDownEncoderDistanceToOutput.Location = new System.Drawing.Point(200, 110);
            this.numericUpDownEncoderDistanceToOutput.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownEncoderDistanceToOutput.Name = "numericUpDownEncoderDistanceToOutput";
            this.numericUpDownEncoderDistanceToOutput.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownEncoderDistanceToOutput.TabIndex = 16;
            this.numericUpDownEncoderDistanceToOutput.Value = new decimal(new int[] {
            22222,
            0,
            0,
            0});
            this.numericUpDownEncoderDistanceToOutput.Leave += new System.EventHandler(this.numericUpDownEncoderDistanceToOutput_Leave);
            this.numericUpDownEncoderDistanceToOutput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownEncoderDistanceToOutput_MouseUp);
            this.numericUpDownEncoderDistanceToOutput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownEncoderDistanceToOutput_KeyDown);
            // 
            // radioButtonTriggerEnd
            // 
            this.radioButtonTriggerEnd.AutoSize = true;
            this.radioButtonTriggerEnd.Location = new System.Drawing.Point(200, 82);
            this.radioButtonTriggerEnd.Name = "radioButtonTriggerEnd";
            this.radioButtonTriggerEnd.Size = new System.Drawing.Size(75, 17);
            this.radioButtonTriggerEnd.TabIndex = 14;
            this.radioButtonTriggerEnd.TabStop = true;
            this.radioButtonTriggerEnd.Text = "trigger end";
            this.radioButtonTriggerEnd.UseVisualStyleBackColor = true;
            this.radioButtonTriggerEnd.CheckedChanged += new System.EventHandler(this.radioButtonTriggerEnd_CheckedChanged);
            // 
            // labelDelayType
            // 
            this.labelDelayType.AutoSize = true;
            this.labelDelayType.Location = new System.Drawing.Point(16, 30);
            this.labelDelayType.Name = "labelDelayType";
            this.labelDelayType.Size = new System.Drawing.Size(55, 13);
            this.labelDelayType.TabIndex = 10;
            this.labelDelayType.Text = "delay type";
            // 
            // labelDelayTime
            // 
            this.labelDelayTime.AutoSize = true;
            this.labelDelayTime.Location = new System.Drawing.Point(16, 113);
            this.labelDelayTime.Name = "labelDelayTime";
            this.labelDelayTime.Size = new System.Drawing.Size(54, 13);
            this.labelDelayTime.TabIndex = 6;
            this.labelDelayTime.Text = "delay time";
            // 
            // comboBoxDelayType
            // 
            this.comboBoxDelayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDelayType.FormattingEnabled = true;
            this.comboBoxDelayType.Location = new System.Drawing.Point(200, 27);
            this.comboBoxDelayType.Name = "comboBoxDelayType";
            this.comboBoxDelayType.Size = new System.Drawing.Size(100, 21);
            this.comboBoxDelayType.TabIndex = 11;
            this.comboBoxDelayType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDelayType_SelectedIndexChanged);
            // 
            // numericUpDownDelayTime
            // 
            this.numericUpDownDelayTime.Location = new System.Drawing.Point(200, 110);
            this.numericUpDownDelayTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownDelayTime.Name = "numericUpDownDelayTime";
            this.numericUpDownDelayTime.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownDelayTime.TabIndex = 7;
            this.numericUpDownDelayTime.Value = new decimal(new int[] {
            22222,
            0,
            0,
            0});
            this.numericUpDownDelayTime.Leave += new System.EventHandler(this.numericUpDownDelayTime_Leave);
            this.numericUpDownDelayTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownDelayTime_MouseUp);
            this.numericUpDownDelayTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownDelayTime_KeyDown);
            // 
            // radioButtonTriggerStart
            // 
            this.radioButtonTriggerStart.AutoSize = true;
            this.radioButtonTriggerStart.Location = new System.Drawing.Point(200, 59);
            this.radioButtonTriggerStart.Name = "radioButtonTriggerStart";
            this.radioButtonTriggerStart.Size = new System.Drawing.Size(77, 17);
            this.radioButtonTriggerStart.TabIndex = 13;
            this.radioButtonTriggerStart.TabStop = true;
            this.radioButtonTriggerStart.Text = "trigger start";
            this.radioButtonTriggerStart.UseVisualStyleBackColor = true;
            this.radioButtonTriggerStart.CheckedChanged += new System.EventHandler(this.radioButtonTriggerStart_CheckedChanged);
            // 
            // labelRelativeTo
            // 
            this.labelRelativeTo.AutoSize = true;
            this.labelRelativeTo.Location = new System.Drawing.Point(16, 63);
            this.labelRelativeTo.Name = "labelRelativeTo";
            this.labelRelativeTo.Size = new System.Drawing.Size(53, 13);
            this.labelRelativeTo.TabIndex = 12;
            this.labelRelativeTo.Text = "relative to";
            // 
            // labelEncoderDistanceToOutput
            // 
            this.labelEncoderDistanceToOutput.AutoSize = true;
            this.labelEncoderDistanceToOutput.Location = new System.Drawing.Point(16, 113);
            this.labelEncoderDistanceToOutput.Name = "labelEncoderDistanceToOutput";
            this.labelEncoderDistanceToOutput.Size = new System.Drawing.Size(120, 13);
            this.labelEncoderDistanceToOutput.TabIndex = 15;
            this.labelEncoderDistanceToOutput.Text = "distance to output (mm):";
            // 
            // SystemSettingsOutputDelay
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SystemSettingsOutputDelay";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(456, 472);
            this.panelBack.ResumeLayout(false);
            this.panelOutputDelay.ResumeLayout(false);
            this.groupBoxEncoder.ResumeLayout(false);
            this.groupBoxEncoder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEncoderDistanceToOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDelayTime)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the controls only; binding to parameters waits for Init.
        /// </summary>
        public SystemSettingsOutputDelay()
        {
            InitializeComponent();

            // The designer places this label at Y = 30, so Init begins its stacking from Y = 20.
            posUpperLeftControl = labelDelayType.Location;
        }

        /// <summary>
        /// Reloads every caption from UI resources so the pane can switch language at runtime. The
        /// combo items are localized too, so they are rebuilt, but only once Init has bound the
        /// type parameter that supplies them.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("tcOutputDelay");                                 
            labelDelayType.Text = UIResources.GetString("lblDelayType");
            if (this.outputDelayTypeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxDelayType, this.outputDelayTypeParameter);
            }
            labelRelativeTo.Text = UIResources.GetString("lblRelativeTo");
            radioButtonTriggerStart.Text = UIResources.GetString("TriggerStart");
            radioButtonTriggerEnd.Text = UIResources.GetString("TriggerEnd");
            labelDelayTime.Text = UIResources.GetString("lblDelayTime_ms");
            labelEncoderDistanceToOutput.Text = UIResources.GetString("lblDistanceToOutput_mm");
        }    
        
        /// <summary>
        /// Returns the list Init fills with the parameters that were found, in row order.
        /// </summary>
        public ArrayList GetParameters()
        {
            return mContentParameters;
        }
        
        /// <summary>
        /// Binds the pane to a manager. Each of the four parameters is looked up by path; a missing
        /// one hides its row, while a present one is added to the content list, given a table-view
        /// node, copied into its control and subscribed to. Shown rows are restacked downward from
        /// topPos, so hidden rows leave no gap.
        /// </summary>
        public void Init(ManagerBase manager)
        {
            // Clearing first keeps a repeated Init from adding the same parameters and nodes
            // twice.
            this.mContentParameters.Clear();
            this.ClearTableViewNodes();
            this.AddTableViewNode(new TableViewHeaderNode(this, BannerPanel.Level.YELLOW));
            mManager = manager;

            // Starts 10 px above the first row, since each present row adds 10 before placing
            // itself; with the designer value 30 this gives 20, then 30 for the type row.
            int topPos = posUpperLeftControl.Y - 10;            

            // output delay type
            this.outputDelayTypeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.CurrentParameter(outputDelayTypePathId);
            if (this.outputDelayTypeParameter == null)
            {
                labelDelayType.Visible = false;
                comboBoxDelayType.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.outputDelayTypeParameter);
                this.AddTableViewNode(new TableViewEnumerationNode(this.labelDelayType, this.outputDelayTypeParameter));
                labelDelayType.Visible = true;
                comboBoxDelayType.Visible = true;
                PaneUtils.InitEnumerationCombo(this.comboBoxDelayType, this.outputDelayTypeParameter);
                this.outputDelayTypeParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(outputDelayTypeParameter_ValueChanged);

                // move down
                topPos += 10;
                // The gap keeps label and combo at their relative offset when both move: designer
                // tops 30 and 27 give -3, so the label lands at 30, the combo at 27, and topPos
                // advances by the combo height (21) to 51.
                int gap = this.comboBoxDelayType.Top - this.labelDelayType.Top;
                labelDelayType.Top = topPos;
                comboBoxDelayType.Top = topPos + gap;

                topPos += this.comboBoxDelayType.Height;
            }

            // output delay reference event
            this.outputDelayReferenceEventParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.CurrentParameter(outputDelayReferenceEventPathId);
            if (this.outputDelayReferenceEventParameter == null)
            {
                labelRelativeTo.Visible = false;
                radioButtonTriggerStart.Visible = radioButtonTriggerEnd.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.outputDelayReferenceEventParameter);
                this.AddTableViewNode(new TableViewEnumerationNode(this.labelRelativeTo, this.outputDelayReferenceEventParameter));
                labelRelativeTo.Visible = true;
                radioButtonTriggerStart.Visible = radioButtonTriggerEnd.Visible = true;
                // ValueDescription is compared with untranslated item names, so the check does not
                // depend on the UI language; a value matching neither name leaves both buttons
                // clear.
                radioButtonTriggerStart.Checked = this.outputDelayReferenceEventParameter.ValueDescription == "Trigger Start";
                radioButtonTriggerEnd.Checked = this.outputDelayReferenceEventParameter.ValueDescription == "Trigger End";
                this.outputDelayReferenceEventParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(outputDelayReferenceEventParameter_ValueChanged);

                // move down
                topPos += 10;
                // Both gaps are measured from the label so the three controls move as a block.
                // After a type row, designer tops 63, 59 and 82 give gaps -4 and 19; with topPos
                // 61 the buttons land at 57 and 80, and topPos grows by 17 + 19 to 97.
                int gap1 = this.radioButtonTriggerStart.Top - this.labelRelativeTo.Top;
                int gap2 = this.radioButtonTriggerEnd.Top - this.labelRelativeTo.Top;
                labelRelativeTo.Top = topPos;
                radioButtonTriggerStart.Top = topPos + gap1;
                radioButtonTriggerEnd.Top = topPos + gap2;

                topPos += this.radioButtonTriggerEnd.Height + gap2;
            }
            
            // output delay
            this.outputDelayParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(outputDelayPathId);
            if (this.outputDelayParameter == null)
            {
                labelDelayTime.Visible = false;
                numericUpDownDelayTime.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.outputDelayParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelDelayTime, this.outputDelayParameter));
                // Delay time shows when there is no type parameter to choose between rows or when
                // the type reads "Time"; for "Distance" the distance row in the same spot shows
                // instead.
                labelDelayTime.Visible = numericUpDownDelayTime.Visible = this.outputDelayTypeParameter == null || this.outputDelayTypeParameter.ValueDescription == "Time";
                // Range and step come from the parameter before Value is assigned, since
                // NumericUpDown rejects a Value outside Minimum..Maximum.
                this.numericUpDownDelayTime.Maximum = this.outputDelayParameter.Max;
                this.numericUpDownDelayTime.Minimum = this.outputDelayParameter.Min;
                this.numericUpDownDelayTime.Increment = this.outputDelayParameter.Step;
                this.numericUpDownDelayTime.Value = this.outputDelayParameter.Value;
                this.outputDelayParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(outputDelayParameter_ValueChanged);
            }
            
            // encoder distance to output
            this.encoderDistanceToOutputParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(encoderDistanceToOutputPathId);
            if (this.encoderDistanceToOutputParameter == null)
            {
                labelEncoderDistanceToOutput.Visible = false;
                numericUpDownEncoderDistanceToOutput.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.encoderDistanceToOutputParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelEncoderDistanceToOutput, this.encoderDistanceToOutputParameter));
                // Mirror of the delay-time rule: shown when no type parameter exists or the type
                // reads "Distance".
                labelEncoderDistanceToOutput.Visible = numericUpDownEncoderDistanceToOutput.Visible = this.outputDelayTypeParameter == null || this.outputDelayTypeParameter.ValueDescription == "Distance";
                this.numericUpDownEncoderDistanceToOutput.Maximum = this.encoderDistanceToOutputParameter.Max;
                this.numericUpDownEncoderDistanceToOutput.Minimum = this.encoderDistanceToOutputParameter.Min;
                this.numericUpDownEncoderDistanceToOutput.Increment = this.encoderDistanceToOutputParameter.Step;
                this.numericUpDownEncoderDistanceToOutput.Value = this.encoderDistanceToOutputParameter.Value;
                this.encoderDistanceToOutputParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(encoderDistanceToOutputParameter_ValueChanged);
            }

            // move down
            if (this.outputDelayParameter != null || this.encoderDistanceToOutputParameter != null)
            {
                // The time and distance rows share one position, so they are placed once if either
                // is present. The gap is read from the delay-time pair and applied to both pairs,
                // which stay aligned because they start at the same designer coordinates;
                // continuing the example, topPos 107 puts the labels at 107 and the spin boxes at
                // 104.
                topPos += 10;
                int gap = this.numericUpDownDelayTime.Top - this.labelDelayTime.Top;
                labelDelayTime.Top = labelEncoderDistanceToOutput.Top = topPos;
                numericUpDownDelayTime.Top = numericUpDownEncoderDistanceToOutput.Top = topPos + gap;

                topPos += this.numericUpDownDelayTime.Height;
            }

            // Called after all four parameter fields are assigned; paramToSubscribe_ValueChanged
            // reads them.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Reverses Init. Removing a freshly created delegate works because delegate equality
        /// compares target and method, not the instance. Each Init adds one handler per present
        /// parameter, so Init and UnInit are meant to alternate.
        /// </summary>
        public void UnInit()
        {
            if (this.outputDelayTypeParameter != null)
            {
                this.outputDelayTypeParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(outputDelayTypeParameter_ValueChanged);
            }
            if (this.outputDelayReferenceEventParameter != null)
            {
                this.outputDelayReferenceEventParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(outputDelayReferenceEventParameter_ValueChanged);
            }
            if (this.outputDelayParameter != null)
            {
                this.outputDelayParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(outputDelayParameter_ValueChanged);
            }
            if (this.encoderDistanceToOutputParameter != null)
            {
                this.encoderDistanceToOutputParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(encoderDistanceToOutputParameter_ValueChanged);
            }
            UnSubscribeDependentParams();

            this.ClearTableViewNodes();
            this.UnInitPaneTabPageBase();
        }

        #region Edit Menu

        /// <summary>
        /// Edit-menu commands act only while the pane is visible and only on the focused control;
        /// Cut and Copy also need a non-empty selection in the spin box.
        /// </summary>
        [ReadOnly(true),
        Browsable(false),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!Visible) return;
            if (this.numericUpDownDelayTime.SelectionLength > 0 && this.numericUpDownDelayTime.Focused) this.numericUpDownDelayTime.Cut();
            if (this.numericUpDownEncoderDistanceToOutput.SelectionLength > 0 && this.numericUpDownEncoderDistanceToOutput.Focused) this.numericUpDownEncoderDistanceToOutput.Cut();
        }

        [ReadOnly(true),
        Browsable(false),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!Visible) return;
            // The combo is a drop-down list with no editable text, so its displayed item text goes
            // on the clipboard directly; passing true keeps it there after the application exits.
            if (this.comboBoxDelayType.Focused) Clipboard.SetDataObject(this.comboBoxDelayType.Text, true);
            if (this.numericUpDownDelayTime.SelectionLength > 0 && this.numericUpDownDelayTime.Focused) this.numericUpDownDelayTime.Copy();                        
            if (this.numericUpDownEncoderDistanceToOutput.SelectionLength > 0 && this.numericUpDownEncoderDistanceToOutput.Focused) this.numericUpDownEncoderDistanceToOutput.Copy();        
        }

        [ReadOnly(true),
        Browsable(false),
        Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!Visible) return;
            // Paste proceeds only when the clipboard holds text.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (this.numericUpDownDelayTime.Focused) this.numericUpDownDelayTime.Paste();                          
                if (this.numericUpDownEncoderDistanceToOutput.Focused) this.numericUpDownEncoderDistanceToOutput.Paste();        
            }
        }

        #endregion
        
        /// <summary>
        /// Runs when a parameter the four settings depend on changes. Each present row's visibility
        /// and enabled state is recomputed from that parameter's Show and State expressions through
        /// the manager, overwriting the delay-type rule Init used for the time and distance rows.
        /// Returns early until Init has set a manager.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.mManager == null) return;
            if (this.outputDelayTypeParameter != null)
            {
                labelDelayType.Visible = comboBoxDelayType.Visible = this.mManager.EvaluateExpression(this.outputDelayTypeParameter.Show, this.outputDelayTypeParameter);
                labelDelayType.Enabled = comboBoxDelayType.Enabled = this.mManager.EvaluateExpression(this.outputDelayTypeParameter.State, this.outputDelayTypeParameter);
            }
            if (this.outputDelayReferenceEventParameter != null)
            {
                labelRelativeTo.Visible = radioButtonTriggerStart.Visible = radioButtonTriggerEnd.Visible = this.mManager.EvaluateExpression(this.outputDelayReferenceEventParameter.Show, this.outputDelayReferenceEventParameter);
                labelRelativeTo.Enabled = radioButtonTriggerStart.Enabled = radioButtonTriggerEnd.Enabled = this.mManager.EvaluateExpression(this.outputDelayReferenceEventParameter.State, this.outputDelayReferenceEventParameter);
            }
            if (this.outputDelayParameter != null)
            {
                labelDelayTime.Visible = numericUpDownDelayTime.Visible = this.mManager.EvaluateExpression(this.outputDelayParameter.Show, this.outputDelayParameter);
                labelDelayTime.Enabled = numericUpDownDelayTime.Enabled = this.mManager.EvaluateExpression(this.outputDelayParameter.State, this.outputDelayParameter);
            }
            if (this.encoderDistanceToOutputParameter != null)
            {
                labelEncoderDistanceToOutput.Visible = numericUpDownEncoderDistanceToOutput.Visible = this.mManager.EvaluateExpression(this.encoderDistanceToOutputParameter.Show, this.encoderDistanceToOutputParameter);
                labelEncoderDistanceToOutput.Enabled = numericUpDownEncoderDistanceToOutput.Enabled = this.mManager.EvaluateExpression(this.encoderDistanceToOutputParameter.State, this.encoderDistanceToOutputParameter);
            }
        }
        
        /// <summary>
        /// Shows the device value in the combo by mapping the raw value to its localized item. If
        /// the selection changes, SelectedIndexChanged fires and writes the mapped value back to
        /// the parameter.
        /// </summary>
        private void outputDelayTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.comboBoxDelayType.SelectedItem = this.outputDelayTypeParameter.Val2ItemLocalized[this.outputDelayTypeParameter.Value];                        
        }                     
        
        /// <summary>
        /// Setting Checked raises CheckedChanged, and the newly checked button then writes the
        /// matching value back.
        /// </summary>
        private void outputDelayReferenceEventParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {           
            this.radioButtonTriggerStart.Checked = this.outputDelayReferenceEventParameter.ValueDescription == "Trigger Start";                        
            this.radioButtonTriggerEnd.Checked = this.outputDelayReferenceEventParameter.ValueDescription == "Trigger End";                        
        }    

        /// <summary>
        /// Copies the device value into the spin box, whose Minimum and Maximum Init took from the
        /// same parameter.
        /// </summary>
        private void outputDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownDelayTime.Value = this.outputDelayParameter.Value;
        }
        
        private void encoderDistanceToOutputParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownEncoderDistanceToOutput.Value = this.encoderDistanceToOutputParameter.Value;
        }                

        /// <summary>
        /// Reverse of the mapping used when the parameter changes: the selected localized item is
        /// translated back to its raw value.
        /// </summary>
        private void comboBoxDelayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.outputDelayTypeParameter.Value = (int)this.outputDelayTypeParameter.ItemLocalizedToVal[this.comboBoxDelayType.SelectedItem];
        }

        private void radioButtonTriggerStart_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking also raises CheckedChanged, so only the newly checked button writes. The
            // item is looked up by its name, the same in every language, if the parameter has it.
            if (this.radioButtonTriggerStart.Checked && this.outputDelayReferenceEventParameter.Items2Val.Contains("Trigger Start"))
            {
                this.outputDelayReferenceEventParameter.Value = (int)this.outputDelayReferenceEventParameter.Items2Val["Trigger Start"];
            }
        }

        /// <summary>
        /// Same rule as the trigger-start handler, for the "Trigger End" item.
        /// </summary>
        private void radioButtonTriggerEnd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonTriggerEnd.Checked && this.outputDelayReferenceEventParameter.Items2Val.Contains("Trigger End"))
            {
                this.outputDelayReferenceEventParameter.Value = (int)this.outputDelayReferenceEventParameter.Items2Val["Trigger End"];
            }
        }

        /// <summary>
        /// Pressing Return commits the spin box value without leaving the control.
        /// </summary>
        private void numericUpDownDelayTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Convert.ToInt32 rounds a fractional decimal to the nearest integer, with halves
                // going to the even neighbour, so 2.5 becomes 2.
                this.outputDelayParameter.Value = Convert.ToInt32(numericUpDownDelayTime.Value);
            }
        }

        /// <summary>
        /// Leaving the box commits its value. If the user cleared the text, the box's Value still
        /// holds the last accepted number, so that is written back into the text instead of leaving
        /// it blank.
        /// </summary>
        private void numericUpDownDelayTime_Leave(object sender, EventArgs e)
        {
            if (this.outputDelayParameter != null)
            {
                outputDelayParameter.Value = Convert.ToInt32(numericUpDownDelayTime.Value);
            }
            // empty is not OK
            if (this.numericUpDownDelayTime.Text == "")
            {
                this.numericUpDownDelayTime.Text = this.numericUpDownDelayTime.Value.ToString();
            }
        }

        /// <summary>
        /// MouseUp covers clicks on the up and down arrows, which change Value without a key press
        /// or focus change.
        /// </summary>
        private void numericUpDownDelayTime_MouseUp(object sender, MouseEventArgs e)
        {
            outputDelayParameter.Value = Convert.ToInt32(numericUpDownDelayTime.Value);
        }

        /// <summary>
        /// Same commit-on-Return rule as the delay-time box, for the distance parameter.
        /// </summary>
        private void numericUpDownEncoderDistanceToOutput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.encoderDistanceToOutputParameter.Value = Convert.ToInt32(numericUpDownEncoderDistanceToOutput.Value);
            }
        }

        /// <summary>
        /// Mirrors the delay-time Leave handler: commits the value, then refills cleared text from
        /// Value.
        /// </summary>
        private void numericUpDownEncoderDistanceToOutput_Leave(object sender, EventArgs e)
        {
            if (this.encoderDistanceToOutputParameter != null)
            {
                encoderDistanceToOutputParameter.Value = Convert.ToInt32(numericUpDownEncoderDistanceToOutput.Value);
            }
            // empty is not OK
            if (this.numericUpDownEncoderDistanceToOutput.Text == "")
            {
                this.numericUpDownEncoderDistanceToOutput.Text = this.numericUpDownEncoderDistanceToOutput.Value.ToString();
            }
        }

        /// <summary>
        /// Commits after a mouse click on the spin arrows, as for the delay time.
        /// </summary>
        private void numericUpDownEncoderDistanceToOutput_MouseUp(object sender, MouseEventArgs e)
        {
            encoderDistanceToOutputParameter.Value = Convert.ToInt32(numericUpDownEncoderDistanceToOutput.Value);
        }
    }
}
