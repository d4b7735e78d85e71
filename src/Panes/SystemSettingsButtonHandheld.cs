/*
 * A settings pane for a handheld reader's tune button. It binds up to three boolean 3-second
 * tune-action parameters to rows of a two-column grid, and binds one disable-button parameter to a
 * checkbox. Init must run before use: it looks up each parameter by path through the manager,
 * builds rows only for those present, updates node-tagged cells under the shared setup lock, and
 * subscribes to changes. UnInit reverses the subscriptions and clears the rows and nodes. The
 * checkbox and its parameter mirror each other, and dependent-parameter changes re-evaluate the
 * checkbox panel's visibility and enabled state.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.Business;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UIBase.Controls;

	public class SystemSettingsButtonHandheld: PaneTabPageBase
	{
		#region Fields

		/// <summary>
		/// Stays null when the manager has no parameter at its path; Init then hides the checkbox
		/// panel, and UnInit skips unsubscribing.
		/// </summary>
		private BooleanParameter disableTuneButtonParameter;

		/// <summary>
		/// Each of these three may be null after Init, in which case no grid row is built for it.
		/// </summary>
		private BooleanParameter magicModeParameter;

		private BooleanParameter setMatchStringParameter;

		private BooleanParameter enableVerifierParameter;

		private System.ComponentModel.IContainer components;

		#endregion

		#region Constants

		/// <summary>
		/// Path keys passed to the manager's CurrentParameter lookup in Init.
		/// </summary>
		private string disableTuneButtonPathId = "/Communication/Interfaces/Input/Disable tune button";

		private string magicModePathId = "/Communication/Interfaces/Input/3-second tune action/Magic mode";

		private string setMatchStringPathId = "/Communication/Interfaces/Input/3-second tune action/Set match string";

		// Use Verifier By... Tune button action.
		private string enableVerifierPathId = "/Communication/Interfaces/Input/3-second tune action/Enable verifier";

		#endregion

		#region Constructors

		public SystemSettingsButtonHandheld()
		{
			InitializeComponent();

			// Create new columns of GridView.
			this.dataGridView3SecondAction.Columns.Add("Name", "");
			// The first column holds the read-only name label and fills the spare width; the
			// second is a fixed 50-pixel state column. CreateTuneButtonEventRow adds cells in this
			// same order.
			this.dataGridView3SecondAction.Columns[0].ReadOnly = true;
			this.dataGridView3SecondAction.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
			this.dataGridView3SecondAction.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridView3SecondAction.Columns.Add("ActionState", "");
			this.dataGridView3SecondAction.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
			this.dataGridView3SecondAction.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.dataGridView3SecondAction.Columns[1].Width = 50;
		}

		#endregion

		#region Methods

		public override void SetLanguage()
		{
			// Every caption comes from the resource table by key, so this can be called again to
			// relabel the pane after a language change.
			this.Text = UIResources.GetString("tcButtonTune");
			this.groupBox3SecondButtonPressAction.Text = UIResources.GetString("gbTSButtonPressAction");
			this.checkBoxDisableTuneButton.Text = UIResources.GetString("cbDisableButton");
		}

		/// <summary>
		/// The list is then used to populate the configuration items list.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetParameters()
		{
			// Holds every parameter Init found, in the order it added them; it stays empty before
			// Init.
			return mContentParameters;
		}

		/// <summary>
		/// Initialize the pane.
		/// </summary>
		/// <param name="manager">manager for parameter access</param>
		public void Init(ManagerBase manager)
		{
			mManager = manager;

			Label name = null;

			// 3-seconds press behaviors.
			this.magicModeParameter =
				(BooleanParameter)mManager.CurrentParameter(magicModePathId);
			this.setMatchStringParameter =
				(BooleanParameter)mManager.CurrentParameter(setMatchStringPathId);
			this.enableVerifierParameter =
				(BooleanParameter)mManager.CurrentParameter(enableVerifierPathId);

			// The header node is added only when at least one tune-action parameter exists, so a
			// device with none gets no header.
			if (this.magicModeParameter != null
				|| this.setMatchStringParameter != null
				|| this.enableVerifierParameter != null)
			{
				AddTableViewNode(new TableViewHeaderNode(this, 1));
			}

			// Extended on read attempts.
			name = new Label() { Text = UIResources.GetString("ExtendedReadAttempts") };
			// The returned row is null when the parameter is absent, which is why each row is
			// added only after a null check.
			DataGridViewRow magicMode =
				CreateTuneButtonEventRow(
				name, this.magicModeParameter);
			if (magicMode != null)
			{
				this.dataGridView3SecondAction.Rows.Add(magicMode);
			}

			// Set match string.
			name = new Label() { Text = UIResources.GetString("cbTSSetMatchString") };
			DataGridViewRow setMatchString =
				CreateTuneButtonEventRow(
				name, this.setMatchStringParameter);
			if (setMatchString != null)
			{
				this.dataGridView3SecondAction.Rows.Add(setMatchString);
			}

			// Enable verifier by Tune button.
			name = new Label() { Text = UIResources.GetString("EnableVerifierByTuneButton") };
			DataGridViewRow enableVerifier =
				CreateTuneButtonEventRow(
				name, this.enableVerifierParameter);
			if (enableVerifier != null)
			{
				this.dataGridView3SecondAction.Rows.Add(enableVerifier);
			}

			// Runs after all rows are added, because only cells already in the grid are visited;
			// each cell tagged with a TableViewNode is updated while the business layer's setup
			// lock is held.
			lock (SetupToolBusinessLayer.SetupContainerLockObject)
			{
				foreach (DataGridViewRow row in this.dataGridView3SecondAction.Rows)
				{
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (cell.Tag != null
							&& cell.Tag is TableViewNode)
						{
							(cell.Tag as TableViewNode).UpdateGridViewCell();
						}
					}
				}
			}

			// Reset button behavior.
			this.disableTuneButtonParameter =
				(BooleanParameter)mManager.CurrentParameter(disableTuneButtonPathId);

			// Without the parameter the panel is hidden and nothing is subscribed. Otherwise the
			// parameter is registered, bound to the checkbox through a node, and watched for value
			// changes.
			if (this.disableTuneButtonParameter == null)
			{
				this.panelDisableTuneButton.Visible = false;
			}
			else
			{
				mContentParameters.Add(this.disableTuneButtonParameter);
				AddTableViewNode(new TableViewBooleanNode(this.checkBoxDisableTuneButton,
					this.disableTuneButtonParameter));
				this.panelDisableTuneButton.Visible = true;
				this.disableTuneButtonParameter.ValueChanged +=
					this.disableTuneButtonParameter_ValueChanged;
			}

			// Undone in UnInit by UnSubscribeDependentParams.
			SubscribeDependentParams();
		}

		/// <summary>
		/// Returns null without touching mContentParameters when the parameter is null. Otherwise
		/// the state cell comes from one TableViewBooleanNode, and a second node with the same
		/// label and parameter is registered. For example, a present magic-mode parameter yields
		/// the row [label "ExtendedReadAttempts" text, boolean state cell].
		/// </summary>
		private DataGridViewRow
			CreateTuneButtonEventRow(Control name, BooleanParameter stateParameter)
		{
			DataGridViewRow row = new DataGridViewRow();
			List<DataGridViewCell> cells = new List<DataGridViewCell>();

			if (stateParameter != null)
			{
				mContentParameters.Add(stateParameter);
				TableViewNode tableViewNode = new TableViewBooleanNode(name, stateParameter);
				cells.Add(tableViewNode.CreateAndGetGridViewCell());
				AddTableViewNode(new TableViewBooleanNode(name, stateParameter));

				DataGridViewCustomLabelCell nameCell = CreateNameCell(name.Text);
				row.Cells.Add(nameCell);

				foreach (DataGridViewCell cell in cells)
				{
					row.Cells.Add(cell);
				}

				return row;
			}

			return null;
		}

		/// <summary>
		/// The cell's value is fixed to the given name. Of its four delegates, the first does
		/// nothing, the second returns the name, the third copies a value into the editing label's
		/// Text, and the fourth always returns true.
		/// </summary>
		private DataGridViewCustomLabelCell CreateNameCell(string name)
		{
			return new DataGridViewCustomLabelCell(
				(ctrl) =>
				{
					return;
				},
				(ctrl) =>
				{
					return name;
				},
				new DataGridViewCustomCell<LabelControl, string>.
					EditingCtrlValueSetter((ctrl, value) =>
				{
					ctrl.Text = value;
				}),
				() =>
				{
					return true;
				})
			{ Value = name };
		}

		/// <summary>
		/// UnInitialize the pane.
		/// </summary>
		public void UnInit()
		{
			// The null check matches Init, which subscribes only when the parameter exists.
			if (null != this.disableTuneButtonParameter)
			{
				this.disableTuneButtonParameter.ValueChanged -=
				   this.disableTuneButtonParameter_ValueChanged;
			}

			UnSubscribeDependentParams();

			ClearTableViewNodes();

			// Rows are cleared so that a later Init does not add duplicate rows.
			this.dataGridView3SecondAction.Rows.Clear();

			UnInitPaneTabPageBase();
		}

		public override void Cut()
		{
			if (this.Visible)
			{
			}
		}

		public override void Copy()
		{
			if (this.Visible)
			{
			}
		}

		public override void Paste()
		{
			if (this.Visible)
			{
			}
		}

		private void dataGridView3SecondAction_CurrentCellDirtyStateChanged(
			object sender, EventArgs e)
		{
			// Checkbox cells commit as soon as they become dirty instead of when the cell is left,
			// so a single click reaches the bound parameter immediately.
			if (this.dataGridView3SecondAction.IsCurrentCellDirty)
			{
				if (this.dataGridView3SecondAction.CurrentCell
					is DataGridViewCheckBoxCell)
				{
					this.dataGridView3SecondAction.CommitEdit(
						DataGridViewDataErrorContexts.Commit);
				}
			}
		}

		private void checkBoxDisableTuneButton_CheckedChanged(object sender, EventArgs e)
		{
			// Together with the handler below, this keeps the checkbox and the parameter in step.
			// The round trip stops because CheckBox raises CheckedChanged only when Checked
			// actually changes.
			this.disableTuneButtonParameter.Value = this.checkBoxDisableTuneButton.Checked;
		}

		private void disableTuneButtonParameter_ValueChanged(object sender,
			ParameterValueChangedEventArgs e)
		{
			this.checkBoxDisableTuneButton.Checked = this.disableTuneButtonParameter.Value;
		}

		#region Paramater Utility Functions
		protected override void paramToSubscribe_ValueChanged(object sender,
			ParameterValueChangedEventArgs e)
		{
			// The manager evaluates the parameter's Show expression for panel visibility and its
			// State expression for whether the panel is enabled; nothing happens when the
			// parameter is absent.
			if (null != this.disableTuneButtonParameter)
			{
				this.panelDisableTuneButton.Visible = mManager.EvaluateExpression(
					this.disableTuneButtonParameter.Show, this.disableTuneButtonParameter);
				this.panelDisableTuneButton.Enabled = mManager.EvaluateExpression(
					this.disableTuneButtonParameter.State, this.disableTuneButtonParameter);
			}
		}

		#endregion Paramter Utility Functions

		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the designer container; base disposal always runs.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Designer Generated Code

		/// <summary>
		/// Required method for designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.checkBoxDisableTuneButton = new System.Windows.Forms.CheckBox();
			this.groupBox3SecondButtonPressAction = new System.Windows.Forms.GroupBox();
			this.dataGridView3SecondAction = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewForTableView();
			this.panelDisableTuneButton = new System.Windows.Forms.Panel();
			this.groupBox3SecondButtonPressAction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView3SecondAction)).BeginInit();
			this.panelDisableTuneButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxDisableTuneButton
			// 
			this.checkBoxDisableTuneButton.AutoSize = true;
			this.checkBoxDisableTuneButton.Location = new System.Drawing.Point(9, 10);
			this.checkBoxDisableTuneButton.Name = "checkBoxDisableTuneButton";
			this.checkBoxDisableTuneButton.Size = new System.Drawing.Size(125, 17);
			this.checkBoxDisableTuneButton.TabIndex = 3;
			this.checkBoxDisableTuneButton.Text = "disable reader button";
			this.checkBoxDisableTuneButton.UseVisualStyleBackColor = true;
			this.checkBoxDisableTuneButton.CheckedChanged += new System.EventHandler(this.checkBoxDisableTuneButton_CheckedChanged);
			// 
			// groupBox3SecondButtonPressAction
			// 
			this.groupBox3SecondButtonPressAction.AutoSize = true;
			this.groupBox3SecondButtonPressAction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBox3SecondButtonPressAction.Controls.Add(this.dataGridView3SecondAction);
			this.groupBox3SecondButtonPressAction.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3SecondButtonPressAction.Location = new System.Drawing.Point(0, 0);
			this.groupBox3SecondButtonPressAction.MinimumSize = new System.Drawing.Size(0, 100);
			this.groupBox3SecondButtonPressAction.Name = "groupBox3SecondButtonPressAction";
			this.groupBox3SecondButtonPressAction.Size = new System.Drawing.Size(456, 100);
			this.groupBox3SecondButtonPressAction.TabIndex = 2;
			this.groupBox3SecondButtonPressAction.TabStop = false;
			this.groupBox3SecondButtonPressAction.Text = "3SecondButtonPressAction";
			// 
			// dataGridView3SecondAction
			// 
			this.dataGridView3SecondAction.AllowUserToAddRows = false;
			this.dataGridView3SecondAction.AllowUserToDeleteRows = false;
			this.dataGridView3SecondAction.AllowUserToResizeColumns = false;
			this.dataGridView3SecondAction.AllowUserToResizeRows = false;
			this.dataGridView3SecondAction.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView3SecondAction.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridView3SecondAction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridView3SecondAction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView3SecondAction.ColumnHeadersVisible = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView3SecondAction.DefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView3SecondAction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView3SecondAction.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridView3SecondAction.Location = new System.Drawing.Point(3, 16);
			this.dataGridView3SecondAction.Name = "dataGridView3SecondAction";
			this.dataGridView3SecondAction.RowHeadersVisible = false;
			this.dataGridView3SecondAction.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView3SecondAction.Size = new System.Drawing.Size(450, 81);
			this.dataGridView3SecondAction.TabIndex = 45;
			this.dataGridView3SecondAction.UseAutoCellResize = false;
			this.dataGridView3SecondAction.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView3SecondAction_CurrentCellDirtyStateChanged);
			// 
			// panelDisableTuneButton
			// 
			this.panelDisableTuneButton.Controls.Add(this.checkBoxDisableTuneButton);
			this.panelDisableTuneButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDisableTuneButton.Location = new System.Drawing.Point(0, 100);
			this.panelDisableTuneButton.Name = "panelDisableTuneButton";
			this.panelDisableTuneButton.Size = new System.Drawing.Size(456, 36);
			this.panelDisableTuneButton.TabIndex = 4;
			// 
			// SystemSettingsButtonHandheld
			// 
			this.Controls.Add(this.panelDisableTuneButton);
			this.Controls.Add(this.groupBox3SecondButtonPressAction);
			this.Name = "SystemSettingsButtonHandheld";
			this.Size = new System.Drawing.Size(456, 478);
			this.groupBox3SecondButtonPressAction.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView3SecondAction)).EndInit();
			this.panelDisableTuneButton.ResumeLayout(false);
			this.panelDisableTuneButton.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.CheckBox checkBoxDisableTuneButton;
		private System.Windows.Forms.GroupBox groupBox3SecondButtonPressAction;
		/// <summary>
		/// This grid gets its two columns from the constructor, not from the designer.
		/// </summary>
		private DataGridViewForTableView dataGridView3SecondAction;
		private Panel panelDisableTuneButton;

		#endregion

		#endregion
	}
}
