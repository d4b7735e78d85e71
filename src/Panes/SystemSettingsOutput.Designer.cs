using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	class SystemSettingsOutput : PaneTabPageBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenu contextMenuNone;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelOutputString = new System.Windows.Forms.Panel();
            this.labelOutputString = new System.Windows.Forms.Label();
            this.textBoxOutputString = new System.Windows.Forms.TextBox();
            this.panelBeepLength = new System.Windows.Forms.Panel();
            this.labelBeepLengthMin = new System.Windows.Forms.Label();
            this.labelBeepLength = new System.Windows.Forms.Label();
            this.labelBeepLengthMax = new System.Windows.Forms.Label();
            this.textBoxBeepLength = new System.Windows.Forms.TextBox();
            this.trackBarBeepLength = new System.Windows.Forms.TrackBar();
            this.checkBoxEnableBeeper = new System.Windows.Forms.CheckBox();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.panelBack = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewOutputs = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewForTableView();
            this.panelBeeper = new System.Windows.Forms.Panel();
            this.panelOutputString.SuspendLayout();
            this.panelBeepLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBeepLength)).BeginInit();
            this.panelBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOutputs)).BeginInit();
            this.panelBeeper.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOutputString
            // 
            this.panelOutputString.Controls.Add(this.labelOutputString);
            this.panelOutputString.Controls.Add(this.textBoxOutputString);
            this.panelOutputString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOutputString.Location = new System.Drawing.Point(231, 401);
            this.panelOutputString.Name = "panelOutputString";
            this.panelOutputString.Size = new System.Drawing.Size(222, 74);
            this.panelOutputString.TabIndex = 27;
            // 
            // labelOutputString
            // 
            this.labelOutputString.Location = new System.Drawing.Point(0, 0);
            this.labelOutputString.Name = "labelOutputString";
            this.labelOutputString.Size = new System.Drawing.Size(219, 30);
            this.labelOutputString.TabIndex = 13;
            this.labelOutputString.Text = "output string";
            this.labelOutputString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxOutputString
            // 
            this.textBoxOutputString.Location = new System.Drawing.Point(3, 32);
            this.textBoxOutputString.Name = "textBoxOutputString";
            this.textBoxOutputString.Size = new System.Drawing.Size(216, 20);
            this.textBoxOutputString.TabIndex = 14;
            this.textBoxOutputString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxOutputString_KeyDown);
            this.textBoxOutputString.Leave += new System.EventHandler(this.textBoxOutputString_Leave);
            // 
            // panelBeepLength
            // 
            this.panelBeepLength.Controls.Add(this.labelBeepLengthMin);
            this.panelBeepLength.Controls.Add(this.labelBeepLength);
            this.panelBeepLength.Controls.Add(this.labelBeepLengthMax);
            this.panelBeepLength.Controls.Add(this.textBoxBeepLength);
            this.panelBeepLength.Controls.Add(this.trackBarBeepLength);
            this.panelBeepLength.Location = new System.Drawing.Point(0, 0);
            this.panelBeepLength.Name = "panelBeepLength";
            this.panelBeepLength.Size = new System.Drawing.Size(223, 72);
            this.panelBeepLength.TabIndex = 26;
            // 
            // labelBeepLengthMin
            // 
            this.labelBeepLengthMin.Location = new System.Drawing.Point(-3, 59);
            this.labelBeepLengthMin.Name = "labelBeepLengthMin";
            this.labelBeepLengthMin.Size = new System.Drawing.Size(96, 13);
            this.labelBeepLengthMin.TabIndex = 24;
            // 
            // labelBeepLength
            // 
            this.labelBeepLength.Location = new System.Drawing.Point(0, 0);
            this.labelBeepLength.Name = "labelBeepLength";
            this.labelBeepLength.Size = new System.Drawing.Size(156, 19);
            this.labelBeepLength.TabIndex = 21;
            this.labelBeepLength.Text = "beep length";
            // 
            // labelBeepLengthMax
            // 
            this.labelBeepLengthMax.Location = new System.Drawing.Point(72, 59);
            this.labelBeepLengthMax.Name = "labelBeepLengthMax";
            this.labelBeepLengthMax.Size = new System.Drawing.Size(96, 13);
            this.labelBeepLengthMax.TabIndex = 25;
            this.labelBeepLengthMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxBeepLength
            // 
            this.textBoxBeepLength.Location = new System.Drawing.Point(174, 32);
            this.textBoxBeepLength.Name = "textBoxBeepLength";
            this.textBoxBeepLength.Size = new System.Drawing.Size(48, 20);
            this.textBoxBeepLength.TabIndex = 23;
            this.textBoxBeepLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxBeepLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxBeepLength_KeyDown);
            this.textBoxBeepLength.Leave += new System.EventHandler(this.textBoxBeepLength_Leave);
            // 
            // trackBarBeepLength
            // 
            this.trackBarBeepLength.Location = new System.Drawing.Point(3, 32);
            this.trackBarBeepLength.Name = "trackBarBeepLength";
            this.trackBarBeepLength.Size = new System.Drawing.Size(168, 45);
            this.trackBarBeepLength.TabIndex = 22;
            this.trackBarBeepLength.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBeepLength.ValueChanged += new System.EventHandler(this.trackBarBeepLength_ValueChanged);
            this.trackBarBeepLength.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBeepLength_KeyUp);
            this.trackBarBeepLength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBeepLength_MouseUp);
            // 
            // checkBoxEnableBeeper
            // 
            this.checkBoxEnableBeeper.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEnableBeeper.Name = "checkBoxEnableBeeper";
            this.checkBoxEnableBeeper.Size = new System.Drawing.Size(222, 30);
            this.checkBoxEnableBeeper.TabIndex = 12;
            this.checkBoxEnableBeeper.Text = "enable beeper";
            this.checkBoxEnableBeeper.CheckedChanged += new System.EventHandler(this.checkBoxEnableBeeper_CheckedChanged);
            // 
            // panelBack
            // 
            this.panelBack.ColumnCount = 2;
            this.panelBack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelBack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelBack.Controls.Add(this.dataGridViewOutputs, 0, 0);
            this.panelBack.Controls.Add(this.panelOutputString, 1, 1);
            this.panelBack.Controls.Add(this.panelBeeper, 0, 1);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.RowCount = 2;
            this.panelBack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 83.2636F));
            this.panelBack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.7364F));
            this.panelBack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelBack.Size = new System.Drawing.Size(456, 478);
            this.panelBack.TabIndex = 28;
            // 
            // dataGridViewOutputs
            // 
            this.dataGridViewOutputs.AllowUserToAddRows = false;
            this.dataGridViewOutputs.AllowUserToDeleteRows = false;
            this.dataGridViewOutputs.AllowUserToResizeColumns = false;
            this.dataGridViewOutputs.AllowUserToResizeRows = false;
            this.dataGridViewOutputs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.dataGridViewOutputs.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewOutputs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewOutputs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.panelBack.SetColumnSpan(this.dataGridViewOutputs, 2);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewOutputs.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOutputs.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewOutputs.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewOutputs.Name = "dataGridViewOutputs";
            this.dataGridViewOutputs.RowHeadersVisible = false;
            this.dataGridViewOutputs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewOutputs.Size = new System.Drawing.Size(450, 392);
            this.dataGridViewOutputs.TabIndex = 44;
            this.dataGridViewOutputs.UseAutoCellResize = false;
            // 
            // panelBeeper
            // 
            this.panelBeeper.Controls.Add(this.checkBoxEnableBeeper);
            this.panelBeeper.Controls.Add(this.panelBeepLength);
            this.panelBeeper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBeeper.Location = new System.Drawing.Point(3, 401);
            this.panelBeeper.Name = "panelBeeper";
            this.panelBeeper.Size = new System.Drawing.Size(222, 74);
            this.panelBeeper.TabIndex = 28;
            // 
            // SystemSettingsOutput
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SystemSettingsOutput";
            this.Size = new System.Drawing.Size(456, 478);
            this.panelOutputString.ResumeLayout(false);
            this.panelOutputString.PerformLayout();
            this.panelBeepLength.ResumeLayout(false);
            this.panelBeepLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBeepLength)).EndInit();
            this.panelBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOutputs)).EndInit();
            this.panelBeeper.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
		#endregion

        private System.Windows.Forms.CheckBox checkBoxEnableBeeper;
        private System.Windows.Forms.Label labelOutputString;
        private System.Windows.Forms.TextBox textBoxOutputString;
        private System.Windows.Forms.Label labelBeepLengthMax;
        private System.Windows.Forms.Label labelBeepLengthMin;
        private System.Windows.Forms.TrackBar trackBarBeepLength;
        private System.Windows.Forms.Label labelBeepLength;
        private System.Windows.Forms.TextBox textBoxBeepLength;
        private System.Windows.Forms.Panel panelOutputString;
        private System.Windows.Forms.Panel panelBeepLength;
        private System.Windows.Forms.TableLayoutPanel panelBack;
        private System.Windows.Forms.Panel panelBeeper;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewForTableView dataGridViewOutputs;

        #region Private Constants
        private string _ResForExtIlluPathId = "/Communication/Interfaces/Output/Reserve OUT {0} for external illumination";
        private string _ReadPathId = "/Communication/Interfaces/Output/Good read/OUT {0}";
        private string _NoReadPathId = "/Communication/Interfaces/Output/Bad read/OUT {0}";
        private string _ValidationFailurePathId = "/Communication/Interfaces/Output/Validation failure/OUT {0}";
        private string _TriggerOverrunPathId = "/Communication/Interfaces/Output/Trigger overrun/OUT {0}";
        private string _BufferOverflowPathId = "/Communication/Interfaces/Output/Image buffer overrun/OUT {0}";
        private string _VerificationFailurePathId = "/Communication/Interfaces/Output/Verification failure/OUT {0}";
        private string _ActionPathId = "/Communication/Interfaces/Output/Good read/OUT {0} action";
        private string _UserEvent1PathId = "/Communication/Interfaces/Output/User event 1/OUT {0}";
        private string _UserEvent2PathId = "/Communication/Interfaces/Output/User event 2/OUT {0}";
        private string _PulseWidthPathId = "/Communication/Interfaces/Output/Good read/Pulse width [ms] out {0}";
        private string enableBeeperPathId = "/Communication/Interfaces/Output/Good read/Number of beeps";
        private string beepLengthPathId = "/Communication/Interfaces/Output/Good read/Beep length";
        private string outputStringPathId = "/Communication/Protocols/raw/Error code";
        private const int numEvents = 9;
        private const int numActions = 8;
        #endregion
        #region Private Variables
        private DataObjects.Parameters.IntegerParameter enableBeeperParameter;
        private DataObjects.Parameters.IntegerParameter beepLengthParameter;
        private DataObjects.Parameters.TextParameter outputStringParameter;
        // field depend on device
        Dictionary<string, string> inputParametersAndTranlsationKeys = new Dictionary<string, string>();
        Dictionary<DataObjects.Parameters.ContentParameter, DataObjects.Parameters.ParameterValueChangedHandler> paramValueChagnedHandlers =
            new Dictionary<DataObjects.Parameters.ContentParameter, DataObjects.Parameters.ParameterValueChangedHandler>();
        #endregion

        private class TableViewNodeTextMergeControl : System.Windows.Forms.Control
        {
            System.Windows.Forms.Control[] _controls;
            string _separator = " ";

            public TableViewNodeTextMergeControl(params System.Windows.Forms.Control[] controls)
            {
                _controls = controls;
            }

            public TableViewNodeTextMergeControl(string separator, params System.Windows.Forms.Control[] controls)
                : this(controls)
            {
                _separator = separator;
            }

            public override string Text
            {
                get
                {
                    string ret = "";
                    if (_controls != null)
                    {
                        for (int i = 0; i < _controls.Length; i++)
                        {
                            if (i > 0) ret += _separator;
                            ret += _controls[i].Text;
                        }
                    }
                    return ret;
                }
            }

        }

        // Initializes a new instance of the SSOutput Tab
        public SystemSettingsOutput()
        {
            InitializeComponent();

            //Parameter table view
            dataGridViewOutputs.Columns.Add("name", "");
            for (int ioNumber = 0; ioNumber < numActions; ioNumber++)
            {
                dataGridViewOutputs.Columns.Add(ioNumber.ToString(), ioNumber.ToString());
                dataGridViewOutputs.Columns[ioNumber + 1].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dataGridViewOutputs.Columns["name"].ReadOnly = true;
            dataGridViewOutputs.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        // Set the language to the one that is selected in the options menu
        public override void SetLanguage()
        {
            Text = UI.Resources.UIResources.GetString("tcOutputs");

            foreach (DataGridViewRow dgvRow in dataGridViewOutputs.Rows)
            {
                if (dgvRow.Cells["name"] is UIBase.DataGridViewCustomLabelCell)
                {
                    string key = (dgvRow.Cells["name"] as UIBase.DataGridViewCustomLabelCell).Tag as string;

                    if (key != "rbTriggerDetectionRisingEdge" && key != "rbTriggerDetectionFallingEdge")
                    {
                        (dgvRow.Cells["name"] as UIBase.DataGridViewCustomLabelCell).Value = UI.Resources.UIResources.GetString(key);
                    }
                    else
                    {
                        (dgvRow.Cells["name"] as UIBase.DataGridViewCustomLabelCell).Value = "   " + UI.Resources.UIResources.GetString(key);
                    }
                }
            }
                        
            checkBoxEnableBeeper.Text = UI.Resources.UIResources.GetString("cbEnableBeeperOnGoodReads");
            labelBeepLength.Text = UI.Resources.UIResources.GetString("lblBeepLength_ms");
            labelOutputString.Text = UI.Resources.UIResources.GetString("lblNoReadOutputString");
        }

        public System.Collections.ArrayList GetParameters()
        {
            return mContentParameters;
        }

        // initializes the SSOutput Tab
        public void Init(UIBase.ManagerBase manager)
        {
            mManager = manager;
            inputParametersAndTranlsationKeys.Clear();
            if (mManager.DeviceDetails.IsStrobeIlluminationSupported)
                inputParametersAndTranlsationKeys[_ResForExtIlluPathId] = "lblSysStrobe";
            else
                inputParametersAndTranlsationKeys[_ResForExtIlluPathId] = "lblSysResForExtIllu";
            inputParametersAndTranlsationKeys[_ReadPathId] = "lblSysRead";
            inputParametersAndTranlsationKeys[_NoReadPathId] = "lblSysNoRead";
            inputParametersAndTranlsationKeys[_ValidationFailurePathId] = "lblSysValidationFailure";
            inputParametersAndTranlsationKeys[_TriggerOverrunPathId] = "lblSysTriggerOverrun";
            inputParametersAndTranlsationKeys[_BufferOverflowPathId] = "lblSysBufferOverflow";
            inputParametersAndTranlsationKeys[_VerificationFailurePathId] = "lblSysVerificationFailure";
            inputParametersAndTranlsationKeys[_UserEvent1PathId] = "lblUserEvent1";
            inputParametersAndTranlsationKeys[_UserEvent2PathId] = "lblUserEvent2";
            inputParametersAndTranlsationKeys[_ActionPathId] = "lblSysAction";
            inputParametersAndTranlsationKeys[_PulseWidthPathId] = "lblSysPulseWidth";

            // Query params and add them
            mContentParameters.Clear();
            ClearTableViewNodes();
            dataGridViewOutputs.Rows.Clear();
            paramValueChagnedHandlers.Clear();

            int curTableRow = 0;

            dataGridViewOutputs.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            UIBase.DataGridViewCustomLabelCell inputNameCell = CreateNameCell(UI.Resources.UIResources.GetString("lblSysEvents"), "lblSysEvents", true);
            dataGridViewOutputs.Rows.Add();
            dataGridViewOutputs.Rows[curTableRow].Cells["name"] = inputNameCell;
            dataGridViewOutputs.Rows[curTableRow].ReadOnly = true;
            curTableRow++;

            List<UIBase.TableViewNode>[] tableViewOutputsTablesColumns = new List<UIBase.TableViewNode>[numActions];
            for (int i = 0; i < tableViewOutputsTablesColumns.Length; i++) tableViewOutputsTablesColumns[i] = new List<UIBase.TableViewNode>();
            AddTableViewNode(new UIBase.TableViewHeaderNode(this, 1));

            // Find all possible input connected to an event
            foreach (KeyValuePair<string, string> pair in inputParametersAndTranlsationKeys)
            {
                bool rowHasParams = false;
                Label outputNumberLabelForTableView = new System.Windows.Forms.Label();
                for (int outputColIndex = 0; outputColIndex < numActions; outputColIndex++)
                {

                    DataObjects.Parameters.ContentParameter param = mManager.CurrentParameter(string.Format(pair.Key, outputColIndex)) as DataObjects.Parameters.ContentParameter;
                    if (param != null)
                    {

                        if (tableViewOutputsTablesColumns[outputColIndex].Count == 0)
                        {
                            outputNumberLabelForTableView = new System.Windows.Forms.Label();
                            outputNumberLabelForTableView.Text = outputColIndex.ToString();
                            tableViewOutputsTablesColumns[outputColIndex].Add(new UIBase.TableViewHeaderNode(outputNumberLabelForTableView, 2));
                        }

                        if (!rowHasParams)
                        {
                            dataGridViewOutputs.Rows.Add();
                            UIBase.DataGridViewCustomLabelCell nameCell = CreateNameCell(UI.Resources.UIResources.GetString(pair.Value), pair.Value, (pair.Key == _ActionPathId));
                            dataGridViewOutputs.Rows[curTableRow].Cells[0] = nameCell;
                            if (pair.Key == _ActionPathId)
                            {
                                dataGridViewOutputs.Rows[dataGridViewOutputs.RowCount - 1].ReadOnly = true;

                                dataGridViewOutputs.Rows.Add();
                                UIBase.DataGridViewCustomLabelCell nameCell1 = CreateNameCell(UI.Resources.UIResources.GetString("lblSysOpen"), "lblSysOpen", false);
                                dataGridViewOutputs.Rows[curTableRow + 1].Cells[0] = nameCell1;

                                dataGridViewOutputs.Rows.Add();
                                UIBase.DataGridViewCustomLabelCell nameCell2 = CreateNameCell(UI.Resources.UIResources.GetString("lblSysClosed"), "lblSysClosed", false);
                                dataGridViewOutputs.Rows[curTableRow + 2].Cells[0] = nameCell2;

                                curTableRow++;
                            }
                            rowHasParams = true;
                        }

                        outputNumberLabelForTableView = new System.Windows.Forms.Label();
                        outputNumberLabelForTableView.Text = UI.Resources.UIResources.GetString(pair.Value);

                        if (pair.Key == _ActionPathId)
                        {
                            UIBase.DataGridViewCustomRadioButtonCell radioCellOpen = CreateRadioCell(param as DataObjects.Parameters.EnumerationParameter,
                                (int)((param as DataObjects.Parameters.EnumerationParameter).Items2Val["Open"]),
                                (int)((param as DataObjects.Parameters.EnumerationParameter).Items2Val["Closed"]));
                            dataGridViewOutputs.Rows[curTableRow].Cells[outputColIndex + 1] = radioCellOpen;

                            UIBase.DataGridViewCustomRadioButtonCell radioCellClosed = CreateRadioCell(param as DataObjects.Parameters.EnumerationParameter,
                                (int)((param as DataObjects.Parameters.EnumerationParameter).Items2Val["Closed"]),
                                (int)((param as DataObjects.Parameters.EnumerationParameter).Items2Val["Open"]));
                            dataGridViewOutputs.Rows[curTableRow + 1].Cells[outputColIndex + 1] = radioCellClosed;


                            DataObjects.Parameters.ParameterValueChangedHandler paramValueChagnedHandler = (sender, e) =>
                            {
                                radioCellOpen.Value = ((sender as DataObjects.Parameters.EnumerationParameter).Value == (int)((param as DataObjects.Parameters.EnumerationParameter).Items2Val["Open"]));
                                radioCellClosed.Value = ((sender as DataObjects.Parameters.EnumerationParameter).Value == (int)((param as DataObjects.Parameters.EnumerationParameter).Items2Val["Closed"]));
                            };

                            paramValueChagnedHandlers.Add(param, paramValueChagnedHandler);
                            param.ValueChanged += paramValueChagnedHandler;

                            mContentParameters.Add(param);
                            Label closedLabelForTableView = new System.Windows.Forms.Label();
                            closedLabelForTableView.Text = UI.Resources.UIResources.GetString("lblSysOpen");
                            Label openLabelForTableView = new System.Windows.Forms.Label();
                            openLabelForTableView.Text = UI.Resources.UIResources.GetString("lblSysClosed");
                            tableViewOutputsTablesColumns[outputColIndex].Add(new UIBase.TableViewEnumerationNode(outputNumberLabelForTableView, param as DataObjects.Parameters.EnumerationParameter));

                        }
                        else if (pair.Key == _ResForExtIlluPathId)
                        {
                            UIBase.DataGridViewCustomCheckBoxCell boolCell = CreateBooleanCheckboxCell(param as DataObjects.Parameters.BooleanParameter);
                            dataGridViewOutputs.Rows[curTableRow].Cells[outputColIndex + 1] = boolCell;

                            DataObjects.Parameters.ParameterValueChangedHandler paramValueChagnedHandler = (sender, e) =>
                            {
                                boolCell.Value = (sender as DataObjects.Parameters.BooleanParameter).Value;
                            };

                            paramValueChagnedHandlers.Add(param, paramValueChagnedHandler);
                            param.ValueChanged += paramValueChagnedHandler;

                            mContentParameters.Add(param);
                            tableViewOutputsTablesColumns[outputColIndex].Add(new UIBase.TableViewBooleanNode(outputNumberLabelForTableView, param as DataObjects.Parameters.BooleanParameter));
                        }
                        else if (pair.Key == _PulseWidthPathId)
                        {
                            UIBase.DataGridViewCustomTextBoxCell integerCell = CreateIntegerCell(param as DataObjects.Parameters.IntegerParameter);
                            dataGridViewOutputs.Rows[curTableRow].Cells[outputColIndex + 1] = integerCell;

                            DataObjects.Parameters.ParameterValueChangedHandler paramValueChagnedHandler = (sender, e) =>
                            {
                                integerCell.Value = (sender as DataObjects.Parameters.IntegerParameter).Value;
                            };

                            paramValueChagnedHandlers.Add(param, paramValueChagnedHandler);
                            param.ValueChanged += paramValueChagnedHandler;

                            mContentParameters.Add(param);
                            tableViewOutputsTablesColumns[outputColIndex].Add(new UIBase.TableViewIntegerNode(outputNumberLabelForTableView, param as DataObjects.Parameters.IntegerParameter));
                        }
                        else
                        {
                            UIBase.DataGridViewCustomCheckBoxCell enumerationCell = CreateEnumerationCheckboxCell(param as DataObjects.Parameters.EnumerationParameter,
                                (int)(param as DataObjects.Parameters.EnumerationParameter).Items2Val["Used"],
                                (int)(param as DataObjects.Parameters.EnumerationParameter).Items2Val["Unused"]);
                            dataGridViewOutputs.Rows[curTableRow].Cells[outputColIndex + 1] = enumerationCell;

                            DataObjects.Parameters.ParameterValueChangedHandler paramValueChagnedHandler = (sender, e) =>
                            {
                                enumerationCell.Value = ((sender as DataObjects.Parameters.EnumerationParameter).Value == (int)((param as DataObjects.Parameters.EnumerationParameter).Items2Val["Used"]));
                            };

                            paramValueChagnedHandlers.Add(param, paramValueChagnedHandler);
                            param.ValueChanged += paramValueChagnedHandler;

                            mContentParameters.Add(param);

                            tableViewOutputsTablesColumns[outputColIndex].Add(new UIBase.TableViewEnumerationCheckboxNode(outputNumberLabelForTableView, param as DataObjects.Parameters.EnumerationParameter, "Used", "Unused"));
                        }
                    }
                }

                if (rowHasParams)
                {
                    if (pair.Key == _ActionPathId)
                        curTableRow += 2;
                    else
                        curTableRow++;
                }
            }




            // Mono inserts a cell assigned through Cells[i] instead of replacing it: drop the cells pushed past the last column.
            foreach (DataGridViewRow gridRow in dataGridViewOutputs.Rows)
                while (gridRow.Cells.Count > dataGridViewOutputs.Columns.Count)
                    gridRow.Cells.RemoveAt(gridRow.Cells.Count - 1);

            //Hide unused columns
            for (int col = 1; col < dataGridViewOutputs.Columns.Count; col++)
            {
                bool isVisible = false;
                for (int row = 0; row < dataGridViewOutputs.Rows.Count; row++)
                {
                    if (dataGridViewOutputs.Rows[row].Cells[col].Tag != null)
                    {
                        isVisible = true;
                        break;
                    }
                }
                dataGridViewOutputs.Columns[col].Visible = isVisible;
            }
            for (int i = 0; i < tableViewOutputsTablesColumns.Length; i++) AddRangeTableViewNode(tableViewOutputsTablesColumns[i]);
            AddTableViewNode(new UIBase.TableViewHeaderNode(2));

            // beeper parameters
            enableBeeperParameter = (DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(enableBeeperPathId);

            if (enableBeeperParameter == null)
            {
                checkBoxEnableBeeper.Visible = false;
            }
            else
            {
                mContentParameters.Add(enableBeeperParameter);
                AddTableViewNode(new UIBase.TableViewIntegerNode(checkBoxEnableBeeper, enableBeeperParameter, UIBase.TableViewIntegerNode.DisplayStyle.OnOff));

                checkBoxEnableBeeper.Visible = true;
                checkBoxEnableBeeper.Checked = enableBeeperParameter.Value > 0;
                enableBeeperParameter.ValueChanged += new DataObjects.Parameters.ParameterValueChangedHandler(enableBeeperParameter_ValueChanged);
            }

            beepLengthParameter = (DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(beepLengthPathId);

            if (beepLengthParameter == null)
            {
                panelBeepLength.Visible = false;
            }
            else
            {
                mContentParameters.Add(beepLengthParameter);
                AddTableViewNode(new UIBase.TableViewIntegerNode(labelBeepLength, beepLengthParameter));

                panelBeepLength.Visible = true;
                trackBarBeepLength.Minimum = beepLengthParameter.Min;
                trackBarBeepLength.Maximum = beepLengthParameter.Max;
                trackBarBeepLength.Value = beepLengthParameter.Value;
                trackBarBeepLength.SmallChange = beepLengthParameter.Step;
                trackBarBeepLength.LargeChange = 5 * beepLengthParameter.Step;
                textBoxBeepLength.Text = beepLengthParameter.ValueString;
                labelBeepLengthMin.Text = beepLengthParameter.Min.ToString();
                labelBeepLengthMax.Text = beepLengthParameter.Max.ToString();
                beepLengthParameter.ValueChanged += new DataObjects.Parameters.ParameterValueChangedHandler(beepLengthParameter_ValueChanged);

            }

            outputStringParameter = (DataObjects.Parameters.TextParameter)mManager.CurrentParameter(outputStringPathId);

            if (outputStringParameter == null)
            {
                labelOutputString.Visible = textBoxOutputString.Visible = false;
            }
            else
            {
                mContentParameters.Add(outputStringParameter);
                AddTableViewNode(new UIBase.TableViewHeaderNode(labelOutputString, 1));
                AddTableViewNode(new UIBase.TableViewTextNode(labelOutputString, outputStringParameter));

                labelOutputString.Visible = textBoxOutputString.Visible = true;
                textBoxOutputString.Text = outputStringParameter.Value;
                if (outputStringParameter.Length > 0)
                {
                    textBoxOutputString.MaxLength = outputStringParameter.Length;
                }
                outputStringParameter.ValueChanged += new DataObjects.Parameters.ParameterValueChangedHandler(outputStringParameter_ValueChanged);
            }


            SubscribeDependentParams();
        }

        private UIBase.DataGridViewCustomCheckBoxCell CreateEnumerationCheckboxCell(DataObjects.Parameters.EnumerationParameter param, int checkedValue, int uncheckedValue)
        {
            UIBase.DataGridViewCustomCheckBoxCell cell = new UIBase.DataGridViewCustomCheckBoxCell(
                delegate(UIBase.CheckBoxEditingControl ctrl)
                {
                    if (ctrl.Checked == true)
                    {
                        param.Value = checkedValue;
                    }
                    else
                    {
                        param.Value = uncheckedValue;
                    }
                    return param.Value == checkedValue;
                },
                delegate(UIBase.CheckBoxEditingControl ctrl, bool value) { ctrl.Checked = value; },
                delegate()
                {
                    return (!param.HasDefault || param.DefaultValueString == param.ValueString);
                }
            );
            cell.SetColors(this.dataGridViewOutputs.DefaultCellStyle.BackColor, this.dataGridViewOutputs.DefaultCellStyle.BackColor,
                        System.Drawing.SystemColors.GrayText, System.Drawing.SystemColors.WindowText);

            cell.Tag = param;
            cell.Value = param.Value == checkedValue;
            return cell;
        }

        private UIBase.DataGridViewCustomCheckBoxCell CreateBooleanCheckboxCell(DataObjects.Parameters.BooleanParameter param)
        {
            UIBase.DataGridViewCustomCheckBoxCell cell = new UIBase.DataGridViewCustomCheckBoxCell(
                delegate(UIBase.CheckBoxEditingControl ctrl)
                {
                    param.Value = ctrl.Checked;
                    return param.Value;
                },
                delegate(UIBase.CheckBoxEditingControl ctrl, bool value) { ctrl.Checked = value; },
                delegate()
                {
                    return (!param.HasDefault || param.DefaultValueString == param.ValueString);
                }
            );
            cell.SetColors(this.dataGridViewOutputs.DefaultCellStyle.BackColor, this.dataGridViewOutputs.DefaultCellStyle.BackColor,
                        System.Drawing.SystemColors.GrayText, System.Drawing.SystemColors.WindowText);
            cell.Tag = param;
            cell.Value = param.Value;
            return cell;
        }

        private UIBase.DataGridViewCustomRadioButtonCell CreateRadioCell(DataObjects.Parameters.EnumerationParameter param, int checkedValue, int uncheckedValue)
        {
            UIBase.DataGridViewCustomRadioButtonCell cell = new UIBase.DataGridViewCustomRadioButtonCell(
                delegate(UIBase.RadioButtonEditingControl ctrl)
                {
                    if (ctrl.Checked == true)
                    {
                        param.Value = checkedValue;
                    }
                    else
                    {
                        param.Value = uncheckedValue;
                    }
                    return param.Value == checkedValue;
                },
                delegate(UIBase.RadioButtonEditingControl ctrl, bool value) { ctrl.Checked = value; },
                delegate()
                {
                    return (!param.HasDefault || param.DefaultValueString == param.ValueString);
                }
            );
            cell.SetColors(this.dataGridViewOutputs.DefaultCellStyle.BackColor, this.dataGridViewOutputs.DefaultCellStyle.BackColor,
                        System.Drawing.SystemColors.GrayText, System.Drawing.SystemColors.WindowText);

            cell.Tag = param;
            cell.Value = param.Value == checkedValue;
            return cell;
        }

        private UIBase.DataGridViewCustomLabelCell CreateNameCell(string name, string nameKey, bool bold)
        {
            return new UIBase.DataGridViewCustomLabelCell(
               delegate(UIBase.LabelControl ctrl) { },
               delegate(UIBase.LabelControl ctrl) { return name; },
               delegate(UIBase.LabelControl ctrl, string value) { ctrl.Text = value; },
               delegate() { return !bold; }
            )
            {
                Value = name,
                Tag = nameKey
            };
        }

        private UIBase.DataGridViewCustomTextBoxCell CreateIntegerCell(DataObjects.Parameters.IntegerParameter param)
        {
            return new UIBase.DataGridViewCustomTextBoxCell(
                delegate(UIBase.TextBoxEditingControl ctrl) { },
                delegate(UIBase.TextBoxEditingControl ctrl)
                {
                    Int32 temp;
                    if (Int32.TryParse(ctrl.Text, out temp))
                    {
                        param.Value = temp;
                    }
                    return param.Value.ToString();
                },
                delegate(UIBase.TextBoxEditingControl ctrl, string value) { ctrl.Text = value; },
                delegate()
                {
                    return (!param.HasDefault || param.DefaultValueString == param.ValueString);
                }
            )
            {
                Tag = param,
                Value = param.Value
            };
        }

        // uninitalizes the SSOutput Tab
        public void UnInit()
        {
            if (enableBeeperParameter != null)
            {
                enableBeeperParameter.ValueChanged -= new DataObjects.Parameters.ParameterValueChangedHandler(enableBeeperParameter_ValueChanged);
            }

            if (beepLengthParameter != null)
            {
                beepLengthParameter.ValueChanged -= new DataObjects.Parameters.ParameterValueChangedHandler(beepLengthParameter_ValueChanged);
            }

            if (outputStringParameter != null)
            {
                outputStringParameter.ValueChanged -= new DataObjects.Parameters.ParameterValueChangedHandler(outputStringParameter_ValueChanged);
            }

            foreach (KeyValuePair<DataObjects.Parameters.ContentParameter, DataObjects.Parameters.ParameterValueChangedHandler> pair in paramValueChagnedHandlers)
            {
                pair.Key.ValueChanged -= pair.Value;
            }
            paramValueChagnedHandlers.Clear();
            UnSubscribeDependentParams();
            ClearTableViewNodes();

            UnInitPaneTabPageBase();
        }

        #region Private PaneTabPageBase Implemetation
        public override void Cut()
        {
            if (!this.Visible) return;

            if (textBoxBeepLength.SelectionLength > 0 && textBoxBeepLength.Focused == true)
            {
                textBoxBeepLength.Cut();
            }

            if (textBoxOutputString.SelectionLength > 0 && textBoxOutputString.Focused == true)
            {
                textBoxOutputString.Cut();
            }
        }

        public override void Copy()
        {
            if (!this.Visible) return;

            if (textBoxBeepLength.SelectionLength > 0 && textBoxBeepLength.Focused == true)
            {
                textBoxBeepLength.Copy();
            }

            if (textBoxOutputString.SelectionLength > 0 && textBoxOutputString.Focused == true)
            {
                textBoxOutputString.Copy();
            }
        }

        public override void Paste()
        {
            if (!this.Visible) return;

            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text) == true)
            {
                if (textBoxBeepLength.Focused == true)
                {
                    textBoxBeepLength.Paste();
                }

                if (textBoxOutputString.Focused == true)
                {
                    textBoxOutputString.Paste();
                }
            }
        }


        #endregion

        #region Private Event Handlers

        protected override void paramToSubscribe_ValueChanged(object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            foreach (DataGridViewRow row in dataGridViewOutputs.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ColumnIndex > 0 && cell.Tag != null && cell.Tag is DataObjects.Parameters.ContentParameter)
                    {
                        bool active = mManager.EvaluateExpression((cell.Tag as DataObjects.Parameters.ContentParameter).State, cell.Tag as DataObjects.Parameters.ContentParameter);
                        if (cell.ReadOnly != !active)
                        {
                            cell.ReadOnly = !active;
                            dataGridViewOutputs.InvalidateCell(cell);
                        }
                    }
                }
            }

            if (enableBeeperParameter != null)
            {
                checkBoxEnableBeeper.Visible = mManager.EvaluateExpression(enableBeeperParameter.Show, enableBeeperParameter);
                checkBoxEnableBeeper.Enabled = mManager.EvaluateExpression(enableBeeperParameter.State, enableBeeperParameter);
            }

            if (beepLengthParameter != null)
            {
                panelBeepLength.Visible = mManager.EvaluateExpression(beepLengthParameter.Show, beepLengthParameter);
                panelBeepLength.Enabled = mManager.EvaluateExpression(beepLengthParameter.State, beepLengthParameter);
            }

            if (outputStringParameter != null)
            {
                labelOutputString.Visible = textBoxOutputString.Visible = mManager.EvaluateExpression(outputStringParameter.Show, outputStringParameter);
                labelOutputString.Enabled = textBoxOutputString.Enabled = mManager.EvaluateExpression(outputStringParameter.State, outputStringParameter);
            }
        }

        private void enableBeeperParameter_ValueChanged(object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            checkBoxEnableBeeper.Checked = enableBeeperParameter.Value > 0;
        }

        private void beepLengthParameter_ValueChanged(object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            trackBarBeepLength.Value = beepLengthParameter.Value;
            textBoxBeepLength.Text = beepLengthParameter.ValueString;
        }

        private void outputStringParameter_ValueChanged(object sender, DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            textBoxOutputString.Text = outputStringParameter.Value;
        }

        private void checkBoxEnableBeeper_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEnableBeeper.Checked)
            {
                enableBeeperParameter.Value = 1;
            }
            else
            {
                enableBeeperParameter.Value = 0;
            }
        }

        private void trackBarBeepLength_ValueChanged(object sender, EventArgs e)
        {
            textBoxBeepLength.Text = trackBarBeepLength.Value.ToString();
        }

        private void trackBarBeepLength_KeyUp(object sender, KeyEventArgs e)
        {
            beepLengthParameter.Value = trackBarBeepLength.Value;
            textBoxBeepLength.Text = beepLengthParameter.ValueString;
        }

        private void trackBarBeepLength_MouseUp(object sender, MouseEventArgs e)
        {
            beepLengthParameter.Value = trackBarBeepLength.Value;
            textBoxBeepLength.Text = beepLengthParameter.ValueString;
        }

        private void textBoxBeepLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    beepLengthParameter.Value = Convert.ToInt32(textBoxBeepLength.Text);
                }
                catch (Exception)
                {
                    textBoxBeepLength.Text = beepLengthParameter.ValueString;
                }
            }
        }

        private void textBoxBeepLength_Leave(object sender, EventArgs e)
        {
            try
            {
                beepLengthParameter.Value = Convert.ToInt32(textBoxBeepLength.Text);
            }
            catch (Exception)
            {
                textBoxBeepLength.Text = beepLengthParameter.ValueString;
            }
        }

        private void textBoxOutputString_Leave(object sender, EventArgs e)
        {
            outputStringParameter.Value = textBoxOutputString.Text;
        }

        private void textBoxOutputString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                outputStringParameter.Value = textBoxOutputString.Text;
            }
        }
        #endregion
    }
}
