using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// A grid cell edited with a control of type TControl. The delegates given to it prepare the
	/// control (init), put the cell's value into it (set), and take the edited value out of it
	/// when the edit is committed (get; this is where a parameter is written, and the value it
	/// returns is what the cell keeps). A value that is not the default (isDefault false) is drawn
	/// bold and in the changed colour.
	/// </summary>
	public class DataGridViewCustomCell<TControl, TValue> : DataGridViewCell
		where TControl : Control, IDataGridViewEditingControl, new()
	{
		/// <summary>Puts a value into the editing control.</summary>
		public delegate void EditingCtrlValueSetter(TControl ctrl, TValue value);

		#region Fields

		private readonly Action<TControl> mInit;
		private readonly Func<TControl, TValue> mGet;
		private readonly EditingCtrlValueSetter mSet;
		private readonly Func<bool> mIsDefault;
		private Color mBackColor = Color.Empty;
		private Color mSelectionBackColor = Color.Empty;
		private Color mDefaultForeColor = Color.Empty;
		private Color mChangedForeColor = Color.Empty;

		#endregion

		/// <summary>A cell whose subclass overrides the control methods.</summary>
		protected DataGridViewCustomCell()
		{
		}

		public DataGridViewCustomCell(Action<TControl> init, Func<TControl, TValue> get, EditingCtrlValueSetter set, Func<bool> isDefault)
		{
			mInit = init;
			mGet = get;
			mSet = set;
			mIsDefault = isDefault;
		}

		#region Properties

		public override Type EditType
		{
			get { return typeof(TControl); }
		}

		public override Type ValueType
		{
			get { return typeof(TValue); }
		}

		public override Type FormattedValueType
		{
			get { return typeof(object); }
		}

		#endregion

		#region Methods

		/// <summary>Sets the background (normal and selected) and the text colours of default and changed values.</summary>
		public void SetColors(Color backColor, Color selectionBackColor, Color defaultForeColor, Color changedForeColor)
		{
			mBackColor = backColor;
			mSelectionBackColor = selectionBackColor;
			mDefaultForeColor = defaultForeColor;
			mChangedForeColor = changedForeColor;
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			TControl control = DataGridView.EditingControl as TControl;
			if (control == null)
				return;
			InitializeControl(control);
			SetControlValue(control, ToValue(GetValue(rowIndex)));
			control.EditingControlValueChanged = false;
		}

		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			TControl control = DataGridView == null ? null : DataGridView.EditingControl as TControl;
			return control == null ? formattedValue : (object)GetControlValue(control);
		}

		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			return value;
		}

		/// <summary>Prepares the editing control (runs init).</summary>
		protected virtual void InitializeControl(TControl control)
		{
			if (mInit != null)
				mInit(control);
		}

		/// <summary>Puts value into the editing control (runs set).</summary>
		protected virtual void SetControlValue(TControl control, TValue value)
		{
			if (mSet != null)
				mSet(control, value);
		}

		/// <summary>Takes the edited value from the control (runs get).</summary>
		protected virtual TValue GetControlValue(TControl control)
		{
			return mGet == null ? default(TValue) : mGet(control);
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
			Color back = selected ? Pick(mSelectionBackColor, cellStyle.SelectionBackColor) : Pick(mBackColor, cellStyle.BackColor);
			using (SolidBrush brush = new SolidBrush(back))
			{
				graphics.FillRectangle(brush, cellBounds);
			}
			PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			bool isDefault = mIsDefault == null || mIsDefault();
			Color fore = isDefault ? Pick(mDefaultForeColor, cellStyle.ForeColor) : Pick(mChangedForeColor, cellStyle.ForeColor);
			if (selected && mSelectionBackColor.IsEmpty)
				fore = cellStyle.SelectionForeColor;
			Rectangle content = new Rectangle(cellBounds.X + cellStyle.Padding.Left + 2, cellBounds.Y, Math.Max(0, cellBounds.Width - cellStyle.Padding.Horizontal - 4), cellBounds.Height);
			PaintValue(graphics, content, value, cellStyle.Font, fore, isDefault);
		}

		/// <summary>Draws the value as text, bold when it is not the default.</summary>
		protected virtual void PaintValue(Graphics graphics, Rectangle bounds, object value, Font font, Color foreColor, bool isDefault)
		{
			using (Font bold = isDefault ? null : new Font(font, FontStyle.Bold))
			{
				TextRenderer.DrawText(graphics, Convert.ToString(value), bold ?? font, bounds, foreColor,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		/// <summary>The value as TValue (its default when it cannot be converted).</summary>
		protected static TValue ToValue(object value)
		{
			if (value is TValue)
				return (TValue)value;
			try
			{
				return value == null ? default(TValue) : (TValue)Convert.ChangeType(value, typeof(TValue));
			}
			catch (FormatException)
			{
				return default(TValue);
			}
			catch (InvalidCastException)
			{
				return default(TValue);
			}
		}

		private static Color Pick(Color own, Color style)
		{
			return own.IsEmpty ? style : own;
		}

		#endregion
	}

	/// <summary>A text cell shown by a label; isNormal false draws it bold (a heading).</summary>
	public class DataGridViewCustomLabelCell : DataGridViewCustomCell<LabelControl, string>
	{
		public DataGridViewCustomLabelCell(Action<LabelControl> init, Func<LabelControl, string> get, EditingCtrlValueSetter set, Func<bool> isNormal)
			: base(init, get, set, isNormal)
		{
		}
	}

	/// <summary>A text cell edited in a text box.</summary>
	public class DataGridViewCustomTextBoxCell : DataGridViewCustomCell<TextBoxEditingControl, string>
	{
		public DataGridViewCustomTextBoxCell(Action<TextBoxEditingControl> init, Func<TextBoxEditingControl, string> get, EditingCtrlValueSetter set, Func<bool> isDefault)
			: base(init, get, set, isDefault)
		{
		}
	}

	/// <summary>A yes/no cell drawn and edited as a check box.</summary>
	public class DataGridViewCustomCheckBoxCell : DataGridViewCustomCell<CheckBoxEditingControl, bool>
	{
		public DataGridViewCustomCheckBoxCell(Func<CheckBoxEditingControl, bool> get, EditingCtrlValueSetter set, Func<bool> isDefault)
			: base(null, get, set, isDefault)
		{
		}

		protected override void PaintValue(Graphics graphics, Rectangle bounds, object value, Font font, Color foreColor, bool isDefault)
		{
			ControlPaint.DrawCheckBox(graphics, Glyph(bounds), ToValue(value) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
		}

		internal static Rectangle Glyph(Rectangle bounds)
		{
			return new Rectangle(bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
		}
	}

	/// <summary>A one-of-several cell drawn and edited as a radio button.</summary>
	public class DataGridViewCustomRadioButtonCell : DataGridViewCustomCell<RadioButtonEditingControl, bool>
	{
		public DataGridViewCustomRadioButtonCell(Func<RadioButtonEditingControl, bool> get, EditingCtrlValueSetter set, Func<bool> isDefault)
			: base(null, get, set, isDefault)
		{
		}

		protected override void PaintValue(Graphics graphics, Rectangle bounds, object value, Font font, Color foreColor, bool isDefault)
		{
			ControlPaint.DrawRadioButton(graphics, DataGridViewCustomCheckBoxCell.Glyph(bounds), ToValue(value) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
		}
	}

	/// <summary>A number cell edited with an up-down control.</summary>
	public class DataGridViewCustomNumericUpDownCell : DataGridViewCustomCell<NumericUpDownEditingControl, int>
	{
		private readonly bool mHexadecimal;

		public DataGridViewCustomNumericUpDownCell(Action<NumericUpDownEditingControl> init, Func<NumericUpDownEditingControl, int> get, EditingCtrlValueSetter set, Func<bool> isDefault, bool hexadecimal)
			: base(init, get, set, isDefault)
		{
			mHexadecimal = hexadecimal;
		}

		protected override void InitializeControl(NumericUpDownEditingControl control)
		{
			control.Hexadecimal = mHexadecimal;
			base.InitializeControl(control);
		}
	}
}
