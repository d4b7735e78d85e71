/*
 * Binds three device parameters, found by path through the manager, to a settings pane: a
 * lens-control enumeration to a checkbox, a network-height boolean to a pair of radio buttons, and
 * a reader-to-surface integer to a numeric box. Init looks each parameter up, hides the controls
 * of any that is missing, registers table-view nodes and subscribes to ValueChanged so device-side
 * changes refresh the controls, while control events write user edits back. UnInit must follow to
 * detach those same handlers. Dependent-parameter changes re-evaluate each parameter's Show and
 * State expressions to set visibility and enabled state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class FocusHeightSensorSettings : PaneTabPageBase
    {
        private IContainer components;
        private Panel panelBack;
        private GroupBox groupBoxFocusHeightSensor;
        private CheckBox checkBoxAutoFocusEnable;
        private CustomNumericUpDown numericUpDownReaderToSurface;
        private Label labelReaderToSurface;
        private RadioButton radioButtonLocal;
        private RadioButton radioButtonNetwork;
        private GroupBox groupBoxSource;

        /// <summary>
        /// Keys passed to CurrentParameter; each must match the device path exactly, including the
        /// unit suffix in the distance path.
        /// </summary>
        private string lensControlPathId = "/Camera/Liquid Lens/Lens Control";
        private string receiveNetworkHeightPathId = "/Height-Sensor/ReceiveNetworkHeight";
        private string readerToSurfaceDistancePathId = "/Height-Sensor/ReaderToSurfaceDistance (mm)";
        /// <summary>
        /// Null until Init finds them; a null field means that parameter is absent and its controls
        /// are hidden.
        /// </summary>
        private EnumerationParameter lensControlParameter;
        private BooleanParameter receiveNetworkHeightParameter;
        private IntegerParameter readerToSurfaceDistanceParameter;

        public FocusHeightSensorSettings()
        {
            InitializeComponent();
        }

        public override void SetLanguage()
        {
            Text = UIResources.GetString("tcAutoFocus");
            checkBoxAutoFocusEnable.Text = UIResources.GetString("cbEnabled");
            groupBoxSource.Text = UIResources.GetString("gpAutoFocusSource");
            radioButtonNetwork.Text = UIResources.GetString("rbHeightSensorNetwork");
            radioButtonLocal.Text = UIResources.GetString("rbHeightSensorLocal");
            labelReaderToSurface.Text = UIResources.GetString("lblReaderToSurface");
        }

        /// <summary>
        /// Clears content and nodes from any earlier Init before rebuilding. If the lens-control
        /// parameter is missing, the whole panel is hidden and the method returns before the other
        /// two lookups and before SubscribeDependentParams.
        /// </summary>
        public void Init(ManagerBase manager)
        {
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 2));
            mManager = manager;
            // A null result passes through the cast, but a parameter of another type at this path
            // throws InvalidCastException.
            lensControlParameter = (EnumerationParameter)mManager.CurrentParameter(lensControlPathId);
            if (lensControlParameter == null)
            {
                panelBack.Visible = false;
                return;
            }
            mContentParameters.Add(lensControlParameter);
            AddTableViewNode(new TableViewEnumerationNode(this, lensControlParameter));
            panelBack.Visible = true;
            // Only the exact description "Height Sensor" checks the box. Setting Checked raises
            // CheckedChanged, whose guard then sees matching states and writes nothing back.
            checkBoxAutoFocusEnable.Checked = ((lensControlParameter.ValueDescription) == "Height Sensor");
            lensControlParameter.ValueChanged += lensControlParameter_ValueChanged;
            receiveNetworkHeightParameter = (BooleanParameter)mManager.CurrentParameter(receiveNetworkHeightPathId);
            if (receiveNetworkHeightParameter == null)
            {
                groupBoxSource.Visible = false;
            }
            else
            {
                mContentParameters.Add(receiveNetworkHeightParameter);
                AddTableViewNode(new TableViewBooleanNode(radioButtonNetwork, receiveNetworkHeightParameter));
                groupBoxSource.Visible = true;
                // Both buttons are set so the pair always agrees; the resulting CheckedChanged
                // events write the same value back to the parameter.
                radioButtonNetwork.Checked = receiveNetworkHeightParameter.Value;
                radioButtonLocal.Checked = !receiveNetworkHeightParameter.Value;
                receiveNetworkHeightParameter.ValueChanged += receiveNetworkHeightParameter_ValueChanged;
            }
            readerToSurfaceDistanceParameter = (IntegerParameter)mManager.CurrentParameter(readerToSurfaceDistancePathId);
            if (readerToSurfaceDistanceParameter == null)
            {
                labelReaderToSurface.Visible = numericUpDownReaderToSurface.Visible = false;
            }
            else
            {
                mContentParameters.Add(readerToSurfaceDistanceParameter);
                AddTableViewNode(new TableViewIntegerNode(labelReaderToSurface, readerToSurfaceDistanceParameter));
                labelReaderToSurface.Visible = numericUpDownReaderToSurface.Visible = true;
                // The range is applied before Value because NumericUpDown throws
                // ArgumentOutOfRangeException for a value outside Minimum..Maximum; this also
                // replaces the designer defaults with the parameter's own range and step.
                numericUpDownReaderToSurface.Maximum = readerToSurfaceDistanceParameter.Max;
                numericUpDownReaderToSurface.Minimum = readerToSurfaceDistanceParameter.Min;
                numericUpDownReaderToSurface.Value = readerToSurfaceDistanceParameter.Value;
                numericUpDownReaderToSurface.Increment = readerToSurfaceDistanceParameter.Step;
                readerToSurfaceDistanceParameter.ValueChanged += readerToSurfaceDistanceParameter_ValueChanged;
            }
            SubscribeDependentParams();
        }

        /// <summary>
        /// Detaches exactly the handlers Init attached, skipping parameters that were not found,
        /// then unsubscribes dependents and clears nodes.
        /// </summary>
        public void UnInit(SetupTree setup, ManagerBase manager)
        {
            if (lensControlParameter != null)
            {
                lensControlParameter.ValueChanged -= lensControlParameter_ValueChanged;
            }
            if (receiveNetworkHeightParameter != null)
            {
                receiveNetworkHeightParameter.ValueChanged -= receiveNetworkHeightParameter_ValueChanged;
            }
            if (readerToSurfaceDistanceParameter != null)
            {
                readerToSurfaceDistanceParameter.ValueChanged -= readerToSurfaceDistanceParameter_ValueChanged;
            }
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        /// <summary>
        /// Runs when a subscribed dependent parameter changes; does nothing before Init has set
        /// mManager. Show drives Visible and State drives Enabled for each present parameter's
        /// controls.
        /// </summary>
        override protected void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

			if (lensControlParameter != null)
            {
                groupBoxFocusHeightSensor.Visible = mManager.EvaluateExpression(lensControlParameter.Show, lensControlParameter);
                groupBoxFocusHeightSensor.Enabled = mManager.EvaluateExpression(lensControlParameter.State, lensControlParameter);
            }
            if (receiveNetworkHeightParameter != null)
            {
                groupBoxSource.Visible = mManager.EvaluateExpression(receiveNetworkHeightParameter.Show, receiveNetworkHeightParameter);
                groupBoxSource.Enabled = mManager.EvaluateExpression(receiveNetworkHeightParameter.State, receiveNetworkHeightParameter);
            }
            if (readerToSurfaceDistanceParameter != null)
            {
                labelReaderToSurface.Visible = numericUpDownReaderToSurface.Visible = mManager.EvaluateExpression(readerToSurfaceDistanceParameter.Show, readerToSurfaceDistanceParameter);
                labelReaderToSurface.Enabled = numericUpDownReaderToSurface.Enabled = mManager.EvaluateExpression(readerToSurfaceDistanceParameter.State, readerToSurfaceDistanceParameter);
            }
        }

        /// <summary>
        /// Device-side change: re-derives the checkbox from the description, as Init does.
        /// </summary>
        private void lensControlParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxAutoFocusEnable.Checked = ((lensControlParameter.ValueDescription) == "Height Sensor");
        }
        private void receiveNetworkHeightParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            radioButtonNetwork.Checked = receiveNetworkHeightParameter.Value;
            radioButtonLocal.Checked = !receiveNetworkHeightParameter.Value;
        }
        private void readerToSurfaceDistanceParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownReaderToSurface.Value = readerToSurfaceDistanceParameter.Value;

        }
        /// <summary>
        /// The guard stops a write when the checkbox already matches the parameter, which is the
        /// case when the change came from the parameter itself. Otherwise true maps to the "Height
        /// Sensor" item and false to "Manual", looked up through Items2Val and cast to int.
        /// </summary>
        private void checkBoxAutoFocusEnable_CheckedChanged(object sender, EventArgs e)
        {
            bool ena = checkBoxAutoFocusEnable.Checked;
            if (ena == ((lensControlParameter.ValueDescription) == "Height Sensor"))
                return;
            lensControlParameter.Value = (int)lensControlParameter.Items2Val[ena ? "Height Sensor": "Manual"];
        }
        /// <summary>
        /// Clicking one radio button fires both handlers, and both give the same result: choosing
        /// Local unchecks Network (Value = false) and checks Local (Value = !true = false).
        /// </summary>
        private void radioButtonNetwork_CheckedChanged(object sender, EventArgs e)
        {
            receiveNetworkHeightParameter.Value = radioButtonNetwork.Checked;
        }
        private void radioButtonLocal_CheckedChanged(object sender, EventArgs e)
        {
            receiveNetworkHeightParameter.Value = !radioButtonLocal.Checked;
        }

        /// <summary>
        /// Enter commits the typed value. Convert.ToInt32 rounds a decimal to the nearest even
        /// integer on a tie, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private void numericUpDownReaderToSurface_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                readerToSurfaceDistanceParameter.Value = Convert.ToInt32(numericUpDownReaderToSurface.Value);
            }
        }
        /// <summary>
        /// Leaving the box commits the value. If the text was cleared, the current Value is shown
        /// again so the box is not left blank.
        /// </summary>
        private void numericUpDownReaderToSurface_Leave(object sender, EventArgs e)
        {
            if (readerToSurfaceDistanceParameter != null)
            {
                readerToSurfaceDistanceParameter.Value = Convert.ToInt32(numericUpDownReaderToSurface.Value);
            }
            if (numericUpDownReaderToSurface.Text == "")
                numericUpDownReaderToSurface.Text = numericUpDownReaderToSurface.Value.ToString();
        }
        /// <summary>
        /// Commits after a mouse click, such as on the up/down arrows, which change Value without
        /// Enter or Leave.
        /// </summary>
        private void numericUpDownReaderToSurface_MouseUp(object sender, MouseEventArgs e)
        {
            readerToSurfaceDistanceParameter.Value = Convert.ToInt32(numericUpDownReaderToSurface.Value);
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
         Browsable(false),
         ReadOnly(true)]
        public override void Cut()
        {
            // A hidden pane ignores the edit command.
            if (!Visible)
            {
                return;
            }

            // Cut runs only with a non-empty selection in the focused numeric box; otherwise the
            // command does nothing.
            if (numericUpDownReaderToSurface.SelectionLength > 0 && numericUpDownReaderToSurface.Focused)
            {
                numericUpDownReaderToSurface.Cut();
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
         Browsable(false),
         ReadOnly(true)]
        public override void Copy()
        {
            if (!Visible)
            {
                return;
            }

            // Same conditions as Cut: a selection must exist and the box must have focus.
            if (numericUpDownReaderToSurface.SelectionLength > 0 && numericUpDownReaderToSurface.Focused)
            {
                numericUpDownReaderToSurface.Copy();
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
         Browsable(false),
         ReadOnly(true)]
        public override void Paste()
        {
            if (!Visible)
            {
                return;
            }

            // Pastes only when the clipboard holds text and the numeric box has focus; any
            // committing of the value is left to the usual Enter, Leave or mouse handlers.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && numericUpDownReaderToSurface.Focused)
            {
                numericUpDownReaderToSurface.Paste();
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then defers to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器方法 - 不要修改
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBoxFocusHeightSensor = new System.Windows.Forms.GroupBox();
            this.groupBoxSource = new System.Windows.Forms.GroupBox();
            this.radioButtonNetwork = new System.Windows.Forms.RadioButton();
            this.radioButtonLocal = new System.Windows.Forms.RadioButton();
            this.numericUpDownReaderToSurface = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelReaderToSurface = new System.Windows.Forms.Label();
            this.checkBoxAutoFocusEnable = new System.Windows.Forms.CheckBox();
            this.panelBack.SuspendLayout();
            this.groupBoxFocusHeightSensor.SuspendLayout();
            this.groupBoxSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReaderToSurface)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBoxFocusHeightSensor);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(3, 3);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(494, 189);
            this.panelBack.TabIndex = 6;
            // 
            // groupBoxFocusHeightSensor
            // 
            this.groupBoxFocusHeightSensor.Controls.Add(this.groupBoxSource);
            this.groupBoxFocusHeightSensor.Controls.Add(this.numericUpDownReaderToSurface);
            this.groupBoxFocusHeightSensor.Controls.Add(this.labelReaderToSurface);
            this.groupBoxFocusHeightSensor.Controls.Add(this.checkBoxAutoFocusEnable);
            this.groupBoxFocusHeightSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFocusHeightSensor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFocusHeightSensor.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFocusHeightSensor.Name = "groupBoxFocusHeightSensor";
            this.groupBoxFocusHeightSensor.Size = new System.Drawing.Size(494, 189);
            this.groupBoxFocusHeightSensor.TabIndex = 51;
            this.groupBoxFocusHeightSensor.TabStop = false;
            // 
            // groupBoxSource
            // 
            this.groupBoxSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSource.Controls.Add(this.radioButtonNetwork);
            this.groupBoxSource.Controls.Add(this.radioButtonLocal);
            this.groupBoxSource.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxSource.Location = new System.Drawing.Point(72, 33);
            this.groupBoxSource.Name = "groupBoxSource";
            this.groupBoxSource.Size = new System.Drawing.Size(348, 76);
            this.groupBoxSource.TabIndex = 77;
            this.groupBoxSource.TabStop = false;
            this.groupBoxSource.Text = "source";
            // 
            // radioButtonNetwork
            // 
            this.radioButtonNetwork.AutoSize = true;
            this.radioButtonNetwork.Location = new System.Drawing.Point(33, 19);
            this.radioButtonNetwork.Name = "radioButtonNetwork";
            this.radioButtonNetwork.Size = new System.Drawing.Size(63, 17);
            this.radioButtonNetwork.TabIndex = 76;
            this.radioButtonNetwork.TabStop = true;
            this.radioButtonNetwork.Text = "network";
            this.radioButtonNetwork.UseVisualStyleBackColor = true;
            this.radioButtonNetwork.CheckedChanged += new System.EventHandler(this.radioButtonNetwork_CheckedChanged);
            // 
            // radioButtonLocal
            // 
            this.radioButtonLocal.AutoSize = true;
            this.radioButtonLocal.Location = new System.Drawing.Point(33, 40);
            this.radioButtonLocal.Name = "radioButtonLocal";
            this.radioButtonLocal.Size = new System.Drawing.Size(47, 17);
            this.radioButtonLocal.TabIndex = 75;
            this.radioButtonLocal.TabStop = true;
            this.radioButtonLocal.Text = "local";
            this.radioButtonLocal.UseVisualStyleBackColor = true;
            this.radioButtonLocal.CheckedChanged += new System.EventHandler(this.radioButtonLocal_CheckedChanged);
            // 
            // numericUpDownReaderToSurface
            // 
            this.numericUpDownReaderToSurface.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownReaderToSurface.Location = new System.Drawing.Point(286, 131);
            this.numericUpDownReaderToSurface.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownReaderToSurface.Name = "numericUpDownReaderToSurface";
            this.numericUpDownReaderToSurface.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownReaderToSurface.TabIndex = 53;
            this.numericUpDownReaderToSurface.Value = new decimal(new int[] {
            22222,
            0,
            0,
            0});
            this.numericUpDownReaderToSurface.Leave += new System.EventHandler(this.numericUpDownReaderToSurface_Leave);
            this.numericUpDownReaderToSurface.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownReaderToSurface_MouseUp);
            this.numericUpDownReaderToSurface.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownReaderToSurface_KeyDown);
            // 
            // labelReaderToSurface
            // 
            this.labelReaderToSurface.AutoSize = true;
            this.labelReaderToSurface.Location = new System.Drawing.Point(102, 134);
            this.labelReaderToSurface.Name = "labelReaderToSurface";
            this.labelReaderToSurface.Size = new System.Drawing.Size(115, 13);
            this.labelReaderToSurface.TabIndex = 52;
            this.labelReaderToSurface.Text = "reader to surface (mm):";
            // 
            // checkBoxAutoFocusEnable
            // 
            this.checkBoxAutoFocusEnable.AutoSize = true;
            this.checkBoxAutoFocusEnable.Checked = true;
            this.checkBoxAutoFocusEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoFocusEnable.Location = new System.Drawing.Point(8, -1);
            this.checkBoxAutoFocusEnable.Name = "checkBoxAutoFocusEnable";
            this.checkBoxAutoFocusEnable.Size = new System.Drawing.Size(64, 17);
            this.checkBoxAutoFocusEnable.TabIndex = 51;
            this.checkBoxAutoFocusEnable.Text = "enabled";
            this.checkBoxAutoFocusEnable.UseVisualStyleBackColor = true;
            this.checkBoxAutoFocusEnable.CheckedChanged += new System.EventHandler(this.checkBoxAutoFocusEnable_CheckedChanged);
            // 
            // FocusHeightSensorSettings
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "FocusHeightSensorSettings";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(500, 195);
            this.panelBack.ResumeLayout(false);
            this.groupBoxFocusHeightSensor.ResumeLayout(false);
            this.groupBoxFocusHeightSensor.PerformLayout();
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReaderToSurface)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
