/*
 * Provides a grid column whose cells keep a whole number as a string and edit it with
 * NumericUpDownEditingControl. The column holds no settings of its own: its Hexadecimal,
 * Increment, Maximum and Minimum read from the cell template, and Apply writes them to the
 * template and to each existing cell of the column. Each cell passes its settings to the editing
 * control. When loading the control it clamps the parsed string into Minimum..Maximum, and it
 * formats the control's value back as decimal or as uppercase hex digits.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>A grid column of numbers edited with an up-down control; its settings go to all its cells.</summary>
	public class DataGridViewNumericUpDownColumn : DataGridViewColumn
	{
		public DataGridViewNumericUpDownColumn()
			: base(new DataGridViewNumericUpDownCell())
		{
		}

		public bool Hexadecimal
		{
			get { return Template.Hexadecimal; }
			set { Apply(delegate(DataGridViewNumericUpDownCell cell) { cell.Hexadecimal = value; }); }
		}

		public decimal Increment
		{
			get { return Template.Increment; }
			set { Apply(delegate(DataGridViewNumericUpDownCell cell) { cell.Increment = value; }); }
		}

		public decimal Maximum
		{
			get { return Template.Maximum; }
			set { Apply(delegate(DataGridViewNumericUpDownCell cell) { cell.Maximum = value; }); }
		}

		public decimal Minimum
		{
			get { return Template.Minimum; }
			set { Apply(delegate(DataGridViewNumericUpDownCell cell) { cell.Minimum = value; }); }
		}

		private DataGridViewNumericUpDownCell Template
		{
			get { return (DataGridViewNumericUpDownCell)CellTemplate; }
		}

		/// <summary>Sets a setting on the template and on the column's cells in the grid.</summary>
		private void Apply(Action<DataGridViewNumericUpDownCell> set)
		{
			set(Template);
			// Before the column belongs to a grid only the template changes; the grid makes cells
			// for new rows by cloning the template, so later rows take the setting from it.
			if (DataGridView == null)
				return;
			foreach (DataGridViewRow row in DataGridView.Rows)
			{
				// A cell of another type in this column is skipped by the as-cast instead of
				// failing.
				DataGridViewNumericUpDownCell cell = row.Cells[Index] as DataGridViewNumericUpDownCell;
				if (cell != null)
					set(cell);
			}
		}
	}

	/// <summary>
	/// A grid cell holding a number as text (decimal, or hexadecimal digits) that is edited with
	/// an up-down control within Minimum..Maximum.
	/// </summary>
	public class DataGridViewNumericUpDownCell : DataGridViewCustomCell<NumericUpDownEditingControl, string>
	{
		private bool mHexadecimal;
		/// <summary>
		/// For a new cell these defaults give a range of 0..100 stepped by 1.
		/// </summary>
		private decimal mIncrement = 1;
		private decimal mMaximum = 100;
		private decimal mMinimum;

		public DataGridViewNumericUpDownCell()
		{
		}

		public bool Hexadecimal
		{
			get { return mHexadecimal; }
			set { mHexadecimal = value; }
		}

		public decimal Increment
		{
			get { return mIncrement; }
			set { mIncrement = value; }
		}

		public decimal Maximum
		{
			get { return mMaximum; }
			set { mMaximum = value; }
		}

		public decimal Minimum
		{
			get { return mMinimum; }
			set { mMinimum = value; }
		}

		public override object Clone()
		{
			// Copies the settings so a clone, such as a new row's cell made from the template,
			// keeps this cell's range and format instead of the field defaults.
			DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
			cell.mHexadecimal = mHexadecimal;
			cell.mIncrement = mIncrement;
			cell.mMaximum = mMaximum;
			cell.mMinimum = mMinimum;
			return cell;
		}

		protected override void InitializeControl(NumericUpDownEditingControl control)
		{
			control.Hexadecimal = mHexadecimal;
			control.Minimum = mMinimum;
			control.Maximum = mMaximum;
			control.Increment = mIncrement;
		}

		protected override void SetControlValue(NumericUpDownEditingControl control, string value)
		{
			long number;
			// Parses with the invariant culture, as bare hex digits (no 0x prefix) when
			// Hexadecimal is set, otherwise as an optionally signed integer, then clamps into
			// range. With 0..100, "1A" in hex gives 26, "250" in decimal gives 100 and "-5" gives
			// 0; text that does not parse, null or empty included, leaves the control's value
			// unchanged.
			if (long.TryParse(value, mHexadecimal ? NumberStyles.AllowHexSpecifier : NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				control.Value = Math.Min(Math.Max(number, mMinimum), mMaximum);
		}

		protected override string GetControlValue(NumericUpDownEditingControl control)
		{
			// Casting to long drops any fraction, so 26.7 becomes 26; "X" writes uppercase hex
			// with no prefix or padding (26 as "1A"), and "D" writes plain decimal ("26").
			return ((long)control.Value).ToString(mHexadecimal ? "X" : "D", CultureInfo.InvariantCulture);
		}
	}
}
