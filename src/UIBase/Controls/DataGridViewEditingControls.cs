/*
 * Five editing controls that a DataGridView hosts while a cell is edited: a label, a check box, a
 * radio button, a text box and a number up-down, each a stock control that also implements
 * IDataGridViewEditingControl. The grid assigns EditingControlDataGridView, reads and writes the
 * cell value through EditingControlFormattedValue, applies the cell style, and asks key by key
 * whether the control or the grid handles it. The four input controls follow one pattern: when
 * their value changes they set EditingControlValueChanged and call NotifyCurrentCellDirty, so the
 * grid knows the cell holds an uncommitted change. The label never does this, because nothing
 * edits its text.
 */
using System;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>The label shown while a DataGridViewCustomLabelCell is "edited" (its text is not edited).</summary>
	public class LabelControl : Label, IDataGridViewEditingControl
	{
		/// <summary>
		/// The grid assigns these three while it hosts the control; the label itself never sets
		/// EditingControlValueChanged.
		/// </summary>
		public DataGridView EditingControlDataGridView { get; set; }
		public int EditingControlRowIndex { get; set; }
		public bool EditingControlValueChanged { get; set; }

		public object EditingControlFormattedValue
		{
			get { return Text; }
			// Convert.ToString turns a null cell value into an empty string, so the label shows
			// nothing instead of failing.
			set { Text = Convert.ToString(value); }
		}

		public Cursor EditingPanelCursor
		{
			get { return Cursors.Default; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
			BackColor = dataGridViewCellStyle.BackColor;
			// The alignment is fixed to middle left whatever the cell style asks for, and the
			// style's fore color is not applied.
			TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Returning false for every key leaves all keys, arrows and Tab included, to the grid,
			// so the label never takes keyboard input.
			return false;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Text;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}
	}

	/// <summary>The check box that edits a DataGridViewCustomCheckBoxCell.</summary>
	public class CheckBoxEditingControl : CheckBox, IDataGridViewEditingControl
	{
		public CheckBoxEditingControl()
		{
			// Centres the box so it sits in the middle of the cell area.
			CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
		}

		public DataGridView EditingControlDataGridView { get; set; }
		public int EditingControlRowIndex { get; set; }
		public bool EditingControlValueChanged { get; set; }

		public object EditingControlFormattedValue
		{
			get { return Checked; }
			// Convert.ToBoolean maps null to false and accepts bools or the strings "True" and
			// "False"; any other string throws FormatException.
			set { Checked = Convert.ToBoolean(value); }
		}

		public Cursor EditingPanelCursor
		{
			get { return Cursors.Default; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Only the back color is taken from the cell style.
			BackColor = dataGridViewCellStyle.BackColor;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Masking with Keys.KeyCode drops Shift, Ctrl and Alt, so Space with any modifier
			// stays in the box; every other key, arrows included, goes to the grid.
			return (keyData & Keys.KeyCode) == Keys.Space;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Checked;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			// The flag is set before the grid is told. NotifyCurrentCellDirty(true) marks the
			// current cell as holding an uncommitted edit; the null check covers changes made
			// before the grid has assigned itself, which then only set the flag.
			EditingControlValueChanged = true;
			if (EditingControlDataGridView != null)
				EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}
	}

	/// <summary>The radio button that edits a DataGridViewCustomRadioButtonCell.</summary>
	public class RadioButtonEditingControl : RadioButton, IDataGridViewEditingControl
	{
		public RadioButtonEditingControl()
		{
			CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// AutoCheck lets a click check the button; as with any radio button, clicking it again
			// does not clear it, only setting the value does.
			AutoCheck = true;
		}

		public DataGridView EditingControlDataGridView { get; set; }
		public int EditingControlRowIndex { get; set; }
		public bool EditingControlValueChanged { get; set; }

		public object EditingControlFormattedValue
		{
			get { return Checked; }
			set { Checked = Convert.ToBoolean(value); }
		}

		public Cursor EditingPanelCursor
		{
			get { return Cursors.Default; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			BackColor = dataGridViewCellStyle.BackColor;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// As with the check box, only Space, with or without modifiers, is kept from the grid.
			return (keyData & Keys.KeyCode) == Keys.Space;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Checked;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			// Same dirty marking as the check box: a check made by a click or by assigning the
			// value flags the edit and, once the control is hosted, tells the grid.
			EditingControlValueChanged = true;
			if (EditingControlDataGridView != null)
				EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}
	}

	/// <summary>The text box that edits a DataGridViewCustomTextBoxCell.</summary>
	public class TextBoxEditingControl : TextBox, IDataGridViewEditingControl
	{
		public TextBoxEditingControl()
		{
			// No border, so the text box blends into the cell bounds the grid gives it.
			BorderStyle = BorderStyle.None;
		}

		public DataGridView EditingControlDataGridView { get; set; }
		public int EditingControlRowIndex { get; set; }
		public bool EditingControlValueChanged { get; set; }

		public object EditingControlFormattedValue
		{
			get { return Text; }
			set { Text = Convert.ToString(value); }
		}

		public Cursor EditingPanelCursor
		{
			get { return Cursors.IBeam; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
			BackColor = dataGridViewCellStyle.BackColor;
			ForeColor = dataGridViewCellStyle.ForeColor;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			Keys key = keyData & Keys.KeyCode;
			// Caret keys stay in the box so the user can move within the text; any other key goes
			// to the box only when the grid does not claim it. For example, Up with
			// dataGridViewWantsInputKey true returns false and the grid handles it, while Left
			// returns true and moves the caret.
			return key == Keys.Left || key == Keys.Right || key == Keys.Home || key == Keys.End || key == Keys.Delete || !dataGridViewWantsInputKey;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Text;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
			// When selectAll is false, the caret and selection are left as they are.
			if (selectAll)
				SelectAll();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// Runs on every text change, each keystroke and each assignment through
			// EditingControlFormattedValue, so the cell turns dirty as soon as typing starts.
			EditingControlValueChanged = true;
			if (EditingControlDataGridView != null)
				EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}
	}

	/// <summary>The up-down control that edits the number cells of a grid.</summary>
	public class NumericUpDownEditingControl : CustomNumericUpDown, IDataGridViewEditingControl
	{
		public DataGridView EditingControlDataGridView { get; set; }
		public int EditingControlRowIndex { get; set; }
		public bool EditingControlValueChanged { get; set; }

		public object EditingControlFormattedValue
		{
			get { return Text; }
			// The formatted value exchanged with the grid is the control's text, not its numeric
			// Value.
			set { Text = Convert.ToString(value); }
		}

		public Cursor EditingPanelCursor
		{
			get { return Cursors.Default; }
		}

		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
			BackColor = dataGridViewCellStyle.BackColor;
			ForeColor = dataGridViewCellStyle.ForeColor;
		}

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			Keys key = keyData & Keys.KeyCode;
			// Up and Down stay in the control to step the value, and Left and Right to move the
			// caret; any other key the grid wants is left to the grid.
			return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || !dataGridViewWantsInputKey;
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Text;
		}

		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			// Here the flag follows changes of the value, not changes of the text as in the text
			// box.
			EditingControlValueChanged = true;
			if (EditingControlDataGridView != null)
				EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}
	}
}
