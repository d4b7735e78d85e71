using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Data;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class SystemSettingsInput : PaneTabPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        private System.Windows.Forms.ContextMenu contextMenuNone;
        private Panel panelTriggerDetection;
        private GroupBox groupBoxTriggerDetection;
        private TextBox textBoxTriggerDetectionThreshold;
        private Label labelTriggerDetectionThresholdMax;
        private Label labelTriggerDetectionThresholdMin;

        private IntegerParameter[] customTriggerDetectionDebounceDelayInParameter;

        private BooleanParameter liquidLensEnableParameter;

        private TrackBar trackBarTriggerDetectionThreshold;
        private ComboBox comboBoxTriggerDetectionThreshold;
        private TableLayoutPanel panelBack;
        private int numDebounceDelayParams;
        private DataGridViewForTableView dataGridViewInputs;
        private bool isLiquidLens;

        private const int numActions = 8;

        private Label labelTriggerDetectionThreshold;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            this.panelTriggerDetection = new System.Windows.Forms.Panel();
            this.groupBoxTriggerDetection = new System.Windows.Forms.GroupBox();
            this.textBoxTriggerDetectionThreshold = new System.Windows.Forms.TextBox();
            this.labelTriggerDetectionThresholdMax = new System.Windows.Forms.Label();
            this.labelTriggerDetectionThresholdMin = new System.Windows.Forms.Label();
            this.trackBarTriggerDetectionThreshold = new System.Windows.Forms.TrackBar();
            this.comboBoxTriggerDetectionThreshold = new System.Windows.Forms.ComboBox();
            this.labelTriggerDetectionThreshold = new System.Windows.Forms.Label();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.panelBack = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewInputs = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewForTableView();
            this.panelTriggerDetection.SuspendLayout();
            this.groupBoxTriggerDetection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThreshold)).BeginInit();
            this.panelBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInputs)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTriggerDetection
            // 
            this.panelTriggerDetection.Controls.Add(this.groupBoxTriggerDetection);
            this.panelTriggerDetection.Location = new System.Drawing.Point(3, 370);
            this.panelTriggerDetection.Name = "panelTriggerDetection";
            this.panelTriggerDetection.Size = new System.Drawing.Size(450, 105);
            this.panelTriggerDetection.TabIndex = 42;
            // 
            // groupBoxTriggerDetection
            // 
            this.groupBoxTriggerDetection.Controls.Add(this.textBoxTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Controls.Add(this.labelTriggerDetectionThresholdMax);
            this.groupBoxTriggerDetection.Controls.Add(this.labelTriggerDetectionThresholdMin);
            this.groupBoxTriggerDetection.Controls.Add(this.trackBarTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Controls.Add(this.comboBoxTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Controls.Add(this.labelTriggerDetectionThreshold);
            this.groupBoxTriggerDetection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTriggerDetection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTriggerDetection.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTriggerDetection.Name = "groupBoxTriggerDetection";
            this.groupBoxTriggerDetection.Size = new System.Drawing.Size(450, 105);
            this.groupBoxTriggerDetection.TabIndex = 0;
            this.groupBoxTriggerDetection.TabStop = false;
            this.groupBoxTriggerDetection.Text = "Trigger Detection";
            // 
            // textBoxTriggerDetectionThreshold
            // 
            this.textBoxTriggerDetectionThreshold.Location = new System.Drawing.Point(396, 49);
            this.textBoxTriggerDetectionThreshold.Name = "textBoxTriggerDetectionThreshold";
            this.textBoxTriggerDetectionThreshold.Size = new System.Drawing.Size(48, 20);
            this.textBoxTriggerDetectionThreshold.TabIndex = 3;
            this.textBoxTriggerDetectionThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTriggerDetectionThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTriggerDetectionThreshold_KeyDown);
            this.textBoxTriggerDetectionThreshold.Leave += new System.EventHandler(this.textBoxTriggerDetectionThreshold_Leave);
            // 
            // labelTriggerDetectionThresholdMax
            // 
            this.labelTriggerDetectionThresholdMax.Location = new System.Drawing.Point(294, 79);
            this.labelTriggerDetectionThresholdMax.Name = "labelTriggerDetectionThresholdMax";
            this.labelTriggerDetectionThresholdMax.Size = new System.Drawing.Size(96, 23);
            this.labelTriggerDetectionThresholdMax.TabIndex = 5;
            this.labelTriggerDetectionThresholdMax.Text = "max";
            this.labelTriggerDetectionThresholdMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTriggerDetectionThresholdMin
            // 
            this.labelTriggerDetectionThresholdMin.Location = new System.Drawing.Point(16, 79);
            this.labelTriggerDetectionThresholdMin.Name = "labelTriggerDetectionThresholdMin";
            this.labelTriggerDetectionThresholdMin.Size = new System.Drawing.Size(96, 23);
            this.labelTriggerDetectionThresholdMin.TabIndex = 4;
            this.labelTriggerDetectionThresholdMin.Text = "min";
            // 
            // trackBarTriggerDetectionThreshold
            // 
            this.trackBarTriggerDetectionThreshold.Location = new System.Drawing.Point(16, 49);
            this.trackBarTriggerDetectionThreshold.Name = "trackBarTriggerDetectionThreshold";
            this.trackBarTriggerDetectionThreshold.Size = new System.Drawing.Size(374, 45);
            this.trackBarTriggerDetectionThreshold.TabIndex = 2;
            this.trackBarTriggerDetectionThreshold.ValueChanged += new System.EventHandler(this.trackBarTriggerDetectionThreshold_ValueChanged);
            this.trackBarTriggerDetectionThreshold.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTriggerDetectionThreshold_KeyUp);
            this.trackBarTriggerDetectionThreshold.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTriggerDetectionThreshold_MouseUp);
            // 
            // comboBoxTriggerDetectionThreshold
            // 
            this.comboBoxTriggerDetectionThreshold.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTriggerDetectionThreshold.FormattingEnabled = true;
            this.comboBoxTriggerDetectionThreshold.Location = new System.Drawing.Point(192, 22);
            this.comboBoxTriggerDetectionThreshold.Name = "comboBoxTriggerDetectionThreshold";
            this.comboBoxTriggerDetectionThreshold.Size = new System.Drawing.Size(130, 21);
            this.comboBoxTriggerDetectionThreshold.TabIndex = 1;
            // 
            // labelTriggerDetectionThreshold
            // 
            this.labelTriggerDetectionThreshold.AutoSize = true;
            this.labelTriggerDetectionThreshold.Location = new System.Drawing.Point(16, 25);
            this.labelTriggerDetectionThreshold.Name = "labelTriggerDetectionThreshold";
            this.labelTriggerDetectionThreshold.Size = new System.Drawing.Size(129, 13);
            this.labelTriggerDetectionThreshold.TabIndex = 0;
            this.labelTriggerDetectionThreshold.Text = "Debounce Threshold (ms)";
            // 
            // panelBack
            // 
            this.panelBack.ColumnCount = 1;
            this.panelBack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelBack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelBack.Controls.Add(this.panelTriggerDetection, 0, 1);
            this.panelBack.Controls.Add(this.dataGridViewInputs, 0, 0);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.RowCount = 2;
            this.panelBack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelBack.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelBack.Size = new System.Drawing.Size(456, 478);
            this.panelBack.TabIndex = 43;
            // 
            // dataGridViewInputs
            // 
            this.dataGridViewInputs.AllowUserToAddRows = false;
            this.dataGridViewInputs.AllowUserToDeleteRows = false;
            this.dataGridViewInputs.AllowUserToResizeColumns = false;
            this.dataGridViewInputs.AllowUserToResizeRows = false;
            this.dataGridViewInputs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.dataGridViewInputs.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewInputs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewInputs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewInputs.DefaultCellStyle = dataGridViewCellStyle;
            this.dataGridViewInputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewInputs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewInputs.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewInputs.Name = "dataGridViewInputs";
            this.dataGridViewInputs.RowHeadersVisible = false;
            this.dataGridViewInputs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewInputs.Size = new System.Drawing.Size(450, 361);
            this.dataGridViewInputs.TabIndex = 43;
            this.dataGridViewInputs.UseAutoCellResize = false;
            this.dataGridViewInputs.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewInputs_CurrentCellDirtyStateChanged);
            // 
            // SystemSettingsInput
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SystemSettingsInput";
            this.Size = new System.Drawing.Size(456, 478);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetupStandard_Layout);
            this.panelTriggerDetection.ResumeLayout(false);
            this.groupBoxTriggerDetection.ResumeLayout(false);
            this.groupBoxTriggerDetection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriggerDetectionThreshold)).EndInit();
            this.panelBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInputs)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private string _TriggerOnPathId = "/Communication/Interfaces/Input/Input {0}/Trigger on";
        private string _TriggerOffPathId = "/Communication/Interfaces/Input/Input {0}/Trigger off";
        private string _EncoderPathId = "/Communication/Interfaces/Input/Input {0}/Encoder";
        private string _TrainCodePathId = "/Communication/Interfaces/Input/Input {0}/Train code";
        private string _OptimizeBrightnessPathId = "/Communication/Interfaces/Input/Input {0}/Optimize brightness";
        private string _SetMatchStringPathId = "/Communication/Interfaces/Input/Input {0}/Set match string";
        private string _OptimizeFocusPathId = "/Communication/Interfaces/Input/Input {0}/Optimize focus";
        private string _ReadCodePathId = "/Communication/Interfaces/Input/Input {0}/Read RP code";
        private string _TunePathId = "/Communication/Interfaces/Input/Input {0}/Tune";
        private string _AllowNoReadPathId = "/Communication/Interfaces/Input/Input {0}/Allow Buffered No-Read Images";
        private string _ClearOutputsPathId = "/Communication/Interfaces/Input/Input {0}/Clear Outputs";
        private string _RisingEdgePathId = "/Communication/Interfaces/Input/Input {0}/Rising edge";
        private string _DebounceDelayInPathId = "/Communication/Interfaces/Input/Debounce Delay Input {0}";

        private string liquidLensEnablePathId = "/Camera/Liquid Lens/Enable";

        private Dictionary<string, string> inputParametersAndTranlsationKeys = new Dictionary<string, string>();
        private Dictionary<ContentParameter, ParameterValueChangedHandler> paramValueChagnedHandlers = new Dictionary<ContentParameter, ParameterValueChangedHandler>();

        public SystemSettingsInput()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            dataGridViewInputs.Columns.Add("name", "");
            for (int i = 0; i < numActions; i++)
            {
                dataGridViewInputs.Columns.Add(i.ToString(), i.ToString());
                dataGridViewInputs.Columns[i + 1].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridViewInputs.Columns[0].ReadOnly = true;
            dataGridViewInputs.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

        }

        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("tcInputs");
            foreach (DataGridViewRow row in dataGridViewInputs.Rows)
            {
                if (row.Cells["name"] is DataGridViewCustomLabelCell)
                {
                    string translationKey = (row.Cells["name"] as DataGridViewCustomLabelCell).Tag as string;
                    (row.Cells["name"] as DataGridViewCustomLabelCell).Value = UIResources.GetString(translationKey) ;
                }
            }
            groupBoxTriggerDetection.Text = UIResources.GetString("gbTriggerDetection");
            labelTriggerDetectionThreshold.Text = UIResources.GetString("lblTriggerDetectionDebounceThreshold");

            if (mManager.IsDeviceIDOneOf(DeviceID.DMSE545x, DeviceID.DMV10))
            {
                labelTriggerDetectionThresholdMin.Text = UIResources.GetString("Off");
            }
            else
            {
                labelTriggerDetectionThresholdMin.Text = UIResources.GetString("lblTriggerDetectionDebounceThresholdMin");
            }
            labelTriggerDetectionThresholdMax.Text = UIResources.GetString("lblTriggerDetectionDebounceThresholdMax");
        }

        public ArrayList GetParameters()
        {
            return mContentParameters;
        }

        public void Init(ManagerBase manager)
        {
            mManager = manager;
            numDebounceDelayParams = this.GetNumDebounceDelayParams();
            mContentParameters.Clear();
            paramValueChagnedHandlers.Clear();
            ClearTableViewNodes();
            inputParametersAndTranlsationKeys.Clear();
            inputParametersAndTranlsationKeys[_TriggerOnPathId] = "lblSysTriggerOn";
            inputParametersAndTranlsationKeys[_TriggerOffPathId] = "lblSysTriggerOff";
            inputParametersAndTranlsationKeys[_EncoderPathId] = "lblSysEncoder";
            inputParametersAndTranlsationKeys[_TrainCodePathId] = "cbIL2TrainCode";
            inputParametersAndTranlsationKeys[_OptimizeBrightnessPathId] = "cbIL2OptimizeBrightness";
            inputParametersAndTranlsationKeys[_SetMatchStringPathId] = "trainMatchString";
            inputParametersAndTranlsationKeys[_OptimizeFocusPathId] = "cbIL2OptimizeFocus";
            inputParametersAndTranlsationKeys[_ReadCodePathId] = "lblSysReadCode";
            inputParametersAndTranlsationKeys[_TunePathId] = "gbTune";
            inputParametersAndTranlsationKeys[_AllowNoReadPathId] = "lblSysAllowNoRead";
            inputParametersAndTranlsationKeys[_ClearOutputsPathId] = "lblSysClearOutputs";
            inputParametersAndTranlsationKeys[_RisingEdgePathId] = "gbTriggerPolarity";

            if (numDebounceDelayParams > 1 && (mManager.CurrentParameter(String.Format(_DebounceDelayInPathId, 0)) != null))
            {
                inputParametersAndTranlsationKeys[_DebounceDelayInPathId] = "lblTriggerDetectionDebounceThreshold";
            }

            liquidLensEnableParameter = (BooleanParameter)mManager.CurrentParameter(liquidLensEnablePathId);
            isLiquidLens = !(liquidLensEnableParameter == null);
            if (isLiquidLens)
            {
                isLiquidLens = liquidLensEnableParameter.Value;
            }

            if (liquidLensEnableParameter != null)
            {
                liquidLensEnableParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensEnableParameter_ValueChanged);
            }

            dataGridViewInputs.Rows.Clear();
            int row = 0;

            dataGridViewInputs.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DataGridViewCustomLabelCell actionsCell = CreateNameCell(UIResources.GetString("lblSysActions"), "lblSysActions", true);
            dataGridViewInputs.Rows.Add();
            dataGridViewInputs.Rows[row].Cells["name"] = actionsCell;
            dataGridViewInputs.Rows[row].ReadOnly = true; // actions row is read only
            ++row;

            List<TableViewNode>[] actionsTableViewNodes = new List<TableViewNode>[numActions];
            for (int i = 0; i < actionsTableViewNodes.Length; ++i)
            {
                actionsTableViewNodes[i] = new List<TableViewNode>();
            }

            AddTableViewNode(new TableViewHeaderNode(this, 1));

            foreach (KeyValuePair<string, string> translationkey in inputParametersAndTranlsationKeys)
            {
                bool hasValues = false;
                Label headerLabel = new Label();
                for (int i = 0; i < numActions; ++i)
                {
                    ContentParameter param = mManager.CurrentParameter(String.Format(translationkey.Key, i));
                    if (param != null)
                    {
                        if (actionsTableViewNodes[i].Count == 0)
                        {
                            headerLabel = new Label();
                            headerLabel.Text = i.ToString();
                            actionsTableViewNodes[i].Add(new TableViewHeaderNode(headerLabel, 2));
                        }

                        if (!hasValues)
                        {
                            DataGridViewCustomLabelCell nameCell = CreateNameCell(UIResources.GetString(translationkey.Value), translationkey.Value, translationkey.Key == _RisingEdgePathId);
                            dataGridViewInputs.Rows.Add();
                            dataGridViewInputs.Rows[row].Cells["name"] = nameCell;

                            // trigger polarity special treatment, so that there are two rows in the table, instead one of the single row
                            if (translationkey.Key == _RisingEdgePathId)
                            {
                                dataGridViewInputs.Rows[dataGridViewInputs.RowCount - 1].ReadOnly = true; // polarity header row is read only
                                // then add the rising and falling edge rows
                                dataGridViewInputs.Rows.Add();
                                DataGridViewCustomLabelCell risingEdgeCell = CreateNameCell(UIResources.GetString("rbTriggerDetectionRisingEdge"), "rbTriggerDetectionRisingEdge", false);
                                dataGridViewInputs.Rows[row+1].Cells[0] = risingEdgeCell;
                                dataGridViewInputs.Rows.Add();
                                DataGridViewCustomLabelCell fallingEdgeCell = CreateNameCell(UIResources.GetString("rbTriggerDetectionFallingEdge"), "rbTriggerDetectionFallingEdge", false);
                                dataGridViewInputs.Rows[row+2].Cells[0] = fallingEdgeCell;
                                
                                ++row;
                            }
                            
                            hasValues = true;
                        }

                        headerLabel = new Label();
                        headerLabel.Text = UIResources.GetString(translationkey.Value);

                        // trigger polarity special treatment, so two rows in the table
                        if (translationkey.Key == _RisingEdgePathId)
                        {
                            DataGridViewCustomRadioButtonCell radioCellRising = CreateRadioCell(param as BooleanParameter, false);
                            dataGridViewInputs.Rows[row].Cells[i + 1] = radioCellRising;
                            DataGridViewCustomRadioButtonCell radioCellFalling = CreateRadioCell(param as BooleanParameter, true);
                            dataGridViewInputs.Rows[row+1].Cells[i + 1] = radioCellFalling;
                            
                            // make sure both cells are kept in sync when the parameter value changes
                            ParameterValueChangedHandler handler = delegate(object sender, ParameterValueChangedEventArgs e)
                            {
                                    radioCellRising.Value = (sender as BooleanParameter).Value;
                                    radioCellFalling.Value = (sender as BooleanParameter).Value;
                                };
                            paramValueChagnedHandlers.Add(param, handler);
                            param.ValueChanged += handler;

                            mContentParameters.Add(param);

                            Label risingEdgeLabel = new Label();
                            risingEdgeLabel.Text = UIResources.GetString("rbTriggerDetectionRisingEdge");
                            Label fallingEdgeLabel = new Label();
                            fallingEdgeLabel.Text = UIResources.GetString("rbTriggerDetectionFallingEdge");

                            actionsTableViewNodes[i].Add(new TableViewPolarityNode(headerLabel, param as BooleanParameter, risingEdgeLabel, fallingEdgeLabel));
                        }
                        else if (translationkey.Key == _DebounceDelayInPathId)
                        {
                            DataGridViewCustomNumericUpDownCell integerCell = CreateIntegerCell(param as IntegerParameter);
                            dataGridViewInputs.Rows[row].Cells[i + 1] = integerCell;
                            
                            // keep the cell in sync when the parameter value changes
                            ParameterValueChangedHandler handler = (sender, e) => { integerCell.Value = (sender as IntegerParameter).Value; };
                            paramValueChagnedHandlers.Add(param, handler);
                            param.ValueChanged += handler;
                            mContentParameters.Add(param);

                            actionsTableViewNodes[i].Add(new TableViewIntegerNode(headerLabel, param as IntegerParameter));
                        }
                        else // all other parameters are handled as checkboxes...
                        {
                            DataGridViewCustomCheckBoxCell boolCell = new DataGridViewCustomCheckBoxCell(
                                ctrl => { (param as BooleanParameter).Value = ctrl.Checked; return (param as BooleanParameter).Value; },
                                (ctrl, value) => ctrl.Checked = value,
                                () => { BooleanParameter p = param as BooleanParameter; return !p.HasDefault || (p.DefaultValueString == p.ValueString); }
                            );

                            boolCell.SetColors(dataGridViewInputs.DefaultCellStyle.BackColor, dataGridViewInputs.DefaultCellStyle.BackColor, SystemColors.GrayText, SystemColors.WindowText);
                            boolCell.Tag = param;
                            boolCell.Value = (param as BooleanParameter).Value;
                            dataGridViewInputs.Rows[row].Cells[i + 1] = boolCell;
                            
                            // keep the cell in sync when the parameter value changes
                            ParameterValueChangedHandler handler = (sender, e) => { boolCell.Value = (sender as BooleanParameter).Value; };
                            paramValueChagnedHandlers.Add(param, handler);
                            param.ValueChanged += handler;
                            mContentParameters.Add(param);

                            actionsTableViewNodes[i].Add(new TableViewBooleanNode(headerLabel, param as BooleanParameter));
                        }
                    }
                }
                if (hasValues)
                {
                    // trigger polarity special treatment, so two rows in the table
                    if (translationkey.Key == _RisingEdgePathId)
                    {
                        row += 2;
                    }
                    else
                    {
                        ++row;
                    }
                }
            }

            // Mono inserts a cell assigned through Cells[i] instead of replacing it: drop the cells pushed past the last column.
            foreach (DataGridViewRow gridRow in dataGridViewInputs.Rows)
                while (gridRow.Cells.Count > dataGridViewInputs.Columns.Count)
                    gridRow.Cells.RemoveAt(gridRow.Cells.Count - 1);

            // check which columns have to be hidden/shown
            for (int column = 1; column < dataGridViewInputs.Columns.Count; ++column)
            {
                bool shown = false;
                for (int row2 = 0; row2 < dataGridViewInputs.Rows.Count; ++row2)
                {
                    if (dataGridViewInputs.Rows[row2].Cells[column].Tag != null)
                    {
                        shown = true;
                        break;
                    }
                }
                dataGridViewInputs.Columns[column].Visible = shown;
            }

            for (int i = 0; i < actionsTableViewNodes.Length; ++i)
            {
                AddRangeTableViewNode(actionsTableViewNodes[i]);
            }
            AddTableViewNode(new TableViewHeaderNode(2));

            if (mManager.DeviceDetails.HideDebouncing)
            {
                panelTriggerDetection.Visible = false;
            }
            else
            {
                customTriggerDetectionDebounceDelayInParameter = new IntegerParameter[numDebounceDelayParams];
                for (int i = 0; i < numDebounceDelayParams; ++i)
                {
                    customTriggerDetectionDebounceDelayInParameter[i] = (IntegerParameter)mManager.CurrentParameter(String.Format(_DebounceDelayInPathId, i));
                }

                if (numDebounceDelayParams == 0 || numDebounceDelayParams > 1 || (customTriggerDetectionDebounceDelayInParameter[0] == null))
                {
                    panelTriggerDetection.Visible = false;
                }
                else
                {
                    mContentParameters.AddRange(customTriggerDetectionDebounceDelayInParameter);
                    AddTableViewNode(new TableViewIntegerNode(labelTriggerDetectionThreshold, customTriggerDetectionDebounceDelayInParameter[0]));

                    panelTriggerDetection.Visible = true;
                    comboBoxTriggerDetectionThreshold.Visible = false;

                    trackBarTriggerDetectionThreshold.Minimum = customTriggerDetectionDebounceDelayInParameter[0].Min;
                    trackBarTriggerDetectionThreshold.Maximum = customTriggerDetectionDebounceDelayInParameter[0].Max;
                    trackBarTriggerDetectionThreshold.Value = customTriggerDetectionDebounceDelayInParameter[0].Value;
                    trackBarTriggerDetectionThreshold.SmallChange = customTriggerDetectionDebounceDelayInParameter[0].Step;
                    trackBarTriggerDetectionThreshold.LargeChange = 5 * customTriggerDetectionDebounceDelayInParameter[0].Step;
                    if (customTriggerDetectionDebounceDelayInParameter[0].Max == 255)
                    {
                        trackBarTriggerDetectionThreshold.TickFrequency = 16;
                    }

                    for (int i = 0; i < numDebounceDelayParams; ++i)
                    {
                        customTriggerDetectionDebounceDelayInParameter[i].ValueChanged += new ParameterValueChangedHandler(customTriggerDetectionDebounceDelayInParameter_ValueChanged);
                    }
                }
            }

            SubscribeDependentParams();
        }

        private int GetNumDebounceDelayParams()
        {
            int count = 0;
            for (int i = 0; i < 8; i++)
            {
                if (mManager.CurrentParameter(String.Format(_DebounceDelayInPathId, i)) != null)
                {
                    count++;
                }
            }
            return count;
        }
        
        private DataGridViewCustomRadioButtonCell CreateRadioCell(BooleanParameter param, bool invert)
        {
            DataGridViewCustomRadioButtonCell radioCell =
                new DataGridViewCustomRadioButtonCell(
                    ctrl => { param.Value = invert ? !ctrl.Checked : ctrl.Checked; return param.Value; },
                    (ctrl, value) => ctrl.Checked = invert ? !value : value,
                    () => !param.HasDefault || (param.DefaultValueString == param.ValueString))
                    {
                        Tag = param, Value = param.Value
                    };
            return radioCell;
        }
        
        private static DataGridViewCustomLabelCell CreateNameCell(string name, string nameKey, bool bold)
        {
            return new DataGridViewCustomLabelCell(
                ctrl => { },
                ctrl => name,
                (ctrl, value) => ctrl.Text = value,
                () => !bold)
                    {
                        Value = name, Tag = nameKey
                    };        
        }

        private DataGridViewCustomNumericUpDownCell CreateIntegerCell(IntegerParameter param)
        {
            DataGridViewCustomNumericUpDownCell integerCell =
                new DataGridViewCustomNumericUpDownCell(
                    ctrl =>
                    {
                        ctrl.Minimum = param.Min;
                        ctrl.Maximum = param.Max;
                        ctrl.Increment = param.Step;
                    },
                    ctrl =>
                    {
                        int i;
                        if (int.TryParse(ctrl.Text, out i))
                        {
                            param.Value = i;
                        }
                        return param.Value;
                    },
                    (ctrl, value) => ctrl.Value = value,
                    () => !param.HasDefault || (param.DefaultValueString == param.ValueString),
                    false)
                    {
                        Tag = param, Value = param.Value
                    };
            return integerCell;
        }

        public void UnInit()
        {

            if (customTriggerDetectionDebounceDelayInParameter != null)
            {
                for (int i = 0; i < numDebounceDelayParams; ++i)
                {
                    if (customTriggerDetectionDebounceDelayInParameter[i] != null)
                    {
                        customTriggerDetectionDebounceDelayInParameter[i].ValueChanged -= new ParameterValueChangedHandler(customTriggerDetectionDebounceDelayInParameter_ValueChanged);
                    }
                }
            }

            foreach (KeyValuePair<ContentParameter, ParameterValueChangedHandler> kvp in paramValueChagnedHandlers)
            {
                kvp.Key.ValueChanged -= kvp.Value;
            }
            paramValueChagnedHandlers.Clear();
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!this.Visible)
                return;
            if (this.textBoxTriggerDetectionThreshold.SelectionLength > 0 &&
                textBoxTriggerDetectionThreshold.Focused)
                this.textBoxTriggerDetectionThreshold.Cut();
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!this.Visible)
                return;
            if (this.textBoxTriggerDetectionThreshold.SelectionLength > 0 &&
                this.textBoxTriggerDetectionThreshold.Focused)
                this.textBoxTriggerDetectionThreshold.Copy();
            if (this.comboBoxTriggerDetectionThreshold.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxTriggerDetectionThreshold.Text, true);
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!this.Visible)
                return;
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) &&
                this.textBoxTriggerDetectionThreshold.Focused)
                this.textBoxTriggerDetectionThreshold.Paste();
        }

        private void liquidLensEnableParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            isLiquidLens = liquidLensEnableParameter.Value;
        }

        private void customTriggerDetectionDebounceDelayInParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarTriggerDetectionThreshold.Value = customTriggerDetectionDebounceDelayInParameter[0].Value;
            textBoxTriggerDetectionThreshold.Text = customTriggerDetectionDebounceDelayInParameter[0].ValueString;
        }

        private void SetupStandard_Layout(object sender, LayoutEventArgs e)
        {
            panelBack.Location = new System.Drawing.Point(0, 0);

            this.Size = panelBack.Size;
        }

        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            if (mManager.DeviceDetails.IsArtificialRestrictionsRequiredOnInputs)
            {
                foreach (DataGridViewRow row in dataGridViewInputs.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if ((cell.Tag != null) && (cell.Tag is BooleanParameter))
                        {
                            if ((cell.Tag as BooleanParameter).ParameterPathIdentifier == String.Format(_TriggerOnPathId, cell.ColumnIndex - 1))
                            {
                                cell.ReadOnly = true;
                            }
                            if ((cell.Tag as BooleanParameter).ParameterPathIdentifier == String.Format(_TriggerOffPathId, 0))
                            {
                                BooleanParameter param = (BooleanParameter)mManager.CurrentParameter(String.Format(_TriggerOffPathId, 1));
                                cell.ReadOnly = (param != null) && param.Value;
                            }
                            else if ((cell.Tag as BooleanParameter).ParameterPathIdentifier == String.Format(_TriggerOffPathId, 1))
                            {
                                BooleanParameter param = (BooleanParameter)mManager.CurrentParameter(String.Format(_TriggerOffPathId, 0));
                                cell.ReadOnly = (param != null) && param.Value;
                            }
                            else if ((cell.Tag as BooleanParameter).ParameterPathIdentifier == String.Format(_TriggerOffPathId, cell.ColumnIndex - 1))
                            {
                                cell.ReadOnly = true;
                            }
                            if ((cell.Tag as BooleanParameter).ParameterPathIdentifier == String.Format(_RisingEdgePathId, cell.ColumnIndex - 1))
                            {
                                cell.ReadOnly = false;
                            }
                            else if ((cell.ColumnIndex - 1 == 0) && ((cell.Tag as BooleanParameter).ParameterPathIdentifier != String.Format(_TriggerOffPathId, 0)))
                            {
                                cell.ReadOnly = true;
                            }
                            else if ((cell.ColumnIndex - 1 == 1) && ((cell.Tag as BooleanParameter).ParameterPathIdentifier != String.Format(_TriggerOnPathId, cell.ColumnIndex - 1)) && ((cell.Tag as BooleanParameter).ParameterPathIdentifier != String.Format(_TriggerOffPathId, cell.ColumnIndex - 1)))
                            {
                                BooleanParameter param = (BooleanParameter)mManager.CurrentParameter(String.Format(_TriggerOffPathId, 1));
                                cell.ReadOnly = (param != null) && param.Value;
                            }

                            dataGridViewInputs.InvalidateCell(cell);
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow row in dataGridViewInputs.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        bool valid = true;
                        if ((cell.ColumnIndex > 0) && (cell.Tag != null) && (cell.Tag is ContentParameter))
                        {
                            valid = !mManager.EvaluateExpression((cell.Tag as ContentParameter).State, cell.Tag as ContentParameter);
                        }

                        cell.ReadOnly = valid;
                        dataGridViewInputs.InvalidateCell(cell);
                    }
                }
            }
            if (customTriggerDetectionDebounceDelayInParameter != null && customTriggerDetectionDebounceDelayInParameter.Length > 0)
            {
                // the threshold used to be a combobox, it was replaced by a trackbar. but the
                // combobox & related controls are still hidden here for historical reasons
                comboBoxTriggerDetectionThreshold.Visible = false;
                bool visible = mManager.EvaluateExpression(customTriggerDetectionDebounceDelayInParameter[0].Show, customTriggerDetectionDebounceDelayInParameter[0]);
                bool enabled = mManager.EvaluateExpression(customTriggerDetectionDebounceDelayInParameter[0].State, customTriggerDetectionDebounceDelayInParameter[0]);
                labelTriggerDetectionThreshold.Visible = trackBarTriggerDetectionThreshold.Visible = textBoxTriggerDetectionThreshold.Visible = labelTriggerDetectionThresholdMin.Visible = labelTriggerDetectionThresholdMax.Visible = visible;
                labelTriggerDetectionThreshold.Enabled = trackBarTriggerDetectionThreshold.Enabled = textBoxTriggerDetectionThreshold.Enabled = labelTriggerDetectionThresholdMin.Enabled = labelTriggerDetectionThresholdMax.Enabled = enabled;
            }
        }
        
        private void trackBarTriggerDetectionThreshold_ValueChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < numDebounceDelayParams; ++i)
            {
                customTriggerDetectionDebounceDelayInParameter[i].Value = trackBarTriggerDetectionThreshold.Value;
                textBoxTriggerDetectionThreshold.Text = customTriggerDetectionDebounceDelayInParameter[i].ValueString;
            }
        }
        
        private void trackBarTriggerDetectionThreshold_KeyUp(object sender, KeyEventArgs e)
        {
            for (int i = 0; i < numDebounceDelayParams; ++i)
            {
                customTriggerDetectionDebounceDelayInParameter[i].Value = trackBarTriggerDetectionThreshold.Value;
                textBoxTriggerDetectionThreshold.Text = customTriggerDetectionDebounceDelayInParameter[i].ValueString;
            }
        }

        private void trackBarTriggerDetectionThreshold_MouseUp(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < numDebounceDelayParams; ++i)
            {
                customTriggerDetectionDebounceDelayInParameter[i].Value = trackBarTriggerDetectionThreshold.Value;
                textBoxTriggerDetectionThreshold.Text = customTriggerDetectionDebounceDelayInParameter[i].ValueString;
            }
        }
        
        private void textBoxTriggerDetectionThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    for (int i = 0; i < numDebounceDelayParams; ++i)
                    {
                        customTriggerDetectionDebounceDelayInParameter[i].Value = Convert.ToInt32(textBoxTriggerDetectionThreshold.Text);
                    }
                }
                catch (Exception)
                {
                    textBoxTriggerDetectionThreshold.Text = customTriggerDetectionDebounceDelayInParameter[0].ValueString;
                }
            }
        }
        
        private void textBoxTriggerDetectionThreshold_Leave(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < numDebounceDelayParams; ++i)
                {
                    customTriggerDetectionDebounceDelayInParameter[i].Value = Convert.ToInt32(textBoxTriggerDetectionThreshold.Text);
                }
            }
            catch (Exception)
            {
                textBoxTriggerDetectionThreshold.Text = customTriggerDetectionDebounceDelayInParameter[0].ValueString;
            }
        }

        private void dataGridViewInputs_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridViewInputs.IsCurrentCellDirty && dataGridViewInputs.CurrentCell is DataGridViewCheckBoxCell)
            {
                dataGridViewInputs.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}
