using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// An integer parameter shown as a number (decimal or hexadecimal), as a choice of its range
	/// (Combo) or as a check box (OnOff: 0 and 1). A number outside the parameter's range, or one
	/// that does not parse, is refused.
	/// </summary>
	public class TableViewIntegerNode : TableViewNode
	{
		/// <summary>How the value is shown and edited.</summary>
		public enum DisplayStyle
		{
			Decimal,
			Hexadecimal,
			Combo,
			OnOff
		}

		private DisplayStyle mDisplayStyle;

		public TableViewIntegerNode(Control label, IntegerParameter parameter)
			: this(label, parameter, DisplayStyle.Decimal)
		{
		}

		public TableViewIntegerNode(Control label, IntegerParameter parameter, DisplayStyle displayStyle)
			: base(label, parameter)
		{
			mDisplayStyle = displayStyle;
		}

		protected IntegerParameter IntegerParameter
		{
			get { return mParameter as IntegerParameter; }
		}

		/// <summary>Changes how the value is shown; a shown cell is made again by the next table build.</summary>
		public void SetDisplayStyle(DisplayStyle displayStyle)
		{
			mDisplayStyle = displayStyle;
			UpdateGridViewCell();
		}

		protected override DataGridViewCell CreateCell()
		{
			if (mDisplayStyle == DisplayStyle.OnOff)
				return new TableViewCheckBoxCell();
			if (mDisplayStyle == DisplayStyle.Combo && IntegerParameter != null)
			{
				TableViewComboBoxCell cell = new TableViewComboBoxCell();
				for (int i = IntegerParameter.Min; i <= IntegerParameter.Max && i - IntegerParameter.Min < 256; i += Math.Max(1, IntegerParameter.Step))
				{
					cell.Items.Add(i.ToString(CultureInfo.InvariantCulture));
				}
				return cell;
			}
			return new TableViewTextBoxCell();
		}

		protected override object GetCellValue()
		{
			if (IntegerParameter == null)
				return null;
			int value = IntegerParameter.Value;
			if (mCell is DataGridViewCheckBoxCell)
				return value != 0;
			if (mDisplayStyle == DisplayStyle.Hexadecimal)
				return "0x" + value.ToString("X", CultureInfo.InvariantCulture);
			return value.ToString(CultureInfo.InvariantCulture);
		}

		protected override bool SetParameterValue(object value)
		{
			if (IntegerParameter == null || value == null)
				return false;
			int number;
			if (value is bool)
			{
				number = (bool)value ? 1 : 0;
			}
			else if (!TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out number))
			{
				return false;
			}
			if (number < IntegerParameter.Min || number > IntegerParameter.Max)
				return false;
			IntegerParameter.Value = number;
			return true;
		}

		protected override string RefusedText(object value)
		{
			IntegerParameter parameter = IntegerParameter;
			return parameter == null ? string.Empty : string.Format(CultureInfo.CurrentCulture, "{0} .. {1}", parameter.Min, parameter.Max);
		}

		private bool TryParse(string text, out int number)
		{
			text = (text ?? string.Empty).Trim();
			if (mDisplayStyle == DisplayStyle.Hexadecimal)
			{
				if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
					text = text.Substring(2);
				return int.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out number);
			}
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out number);
		}
	}

	/// <summary>An integer parameter that can be edited only while a base station is assigned.</summary>
	public class TableViewBaseStationAssignedDependentIntegerNode : TableViewIntegerNode
	{
		public TableViewBaseStationAssignedDependentIntegerNode(Control control, IntegerParameter parameter)
			: base(control, parameter)
		{
		}

		protected override bool IsEditable
		{
			get { return base.IsEditable && BaseStation.IsAssigned(); }
		}
	}

	/// <summary>
	/// The image a live display or a filter uses: a check box that is set while the value is not
	/// 0 (the filtered image) and clear for 0 (the original image).
	/// </summary>
	public class TableViewFilterCheckboxIntegerNode : TableViewIntegerNode
	{
		public TableViewFilterCheckboxIntegerNode(Control checkbox, IntegerParameter parameter)
			: base(checkbox, parameter, DisplayStyle.OnOff)
		{
		}
	}

	/// <summary>
	/// One value of a filter: its row name is the filter attribute's text, passed through the
	/// given translation, and resetting it takes the value of the filter's default parameter.
	/// </summary>
	public class TableViewFilterParameterNode : TableViewIntegerNode
	{
		private readonly IntegerParameter mDefaultParameter;
		private readonly TextParameter mAttributeParameter;
		private readonly Func<TextParameter, string> mTranslate;

		public TableViewFilterParameterNode(Control control, IntegerParameter valueParameter, IntegerParameter defaultParameter, TextParameter attributeParameter, Func<TextParameter, string> translate)
			: base(control, valueParameter)
		{
			mDefaultParameter = defaultParameter;
			mAttributeParameter = attributeParameter;
			mTranslate = translate;
		}

		public override string Name
		{
			get
			{
				if (mAttributeParameter == null)
					return base.Name;
				return mTranslate == null ? mAttributeParameter.ValueString : mTranslate(mAttributeParameter);
			}
			set { base.Name = value; }
		}

		public override bool IsDefault
		{
			get { return mDefaultParameter == null ? base.IsDefault : IntegerParameter == null || IntegerParameter.Value == mDefaultParameter.Value; }
		}

		public override void ResetValueToDefault()
		{
			if (mDefaultParameter != null && IntegerParameter != null)
				IntegerParameter.Value = mDefaultParameter.Value;
			else
				base.ResetValueToDefault();
			UpdateGridViewCell();
		}
	}

	/// <summary>
	/// An integer parameter shown as the choice between the texts of the controls mapped to its
	/// values (for example the labels under a track bar).
	/// </summary>
	public class TableViewSymbolDifficultyNode : TableViewNode
	{
		private readonly Dictionary<int, Control> mValueControls;

		public TableViewSymbolDifficultyNode(Control control, IntegerParameter parameter, Dictionary<int, Control> valueControls)
			: base(control, parameter)
		{
			mValueControls = valueControls;
		}

		/// <summary>The key of valueControls that shows value.</summary>
		protected virtual int ValueToKey(int value)
		{
			return value;
		}

		protected override DataGridViewCell CreateCell()
		{
			TableViewComboBoxCell cell = new TableViewComboBoxCell();
			foreach (Control control in mValueControls.Values)
			{
				cell.Items.Add(ControlText(control));
			}
			return cell;
		}

		public override void SetLanguage()
		{
			TableViewComboBoxCell cell = mCell as TableViewComboBoxCell;
			if (cell != null)
			{
				cell.Items.Clear();
				foreach (Control control in mValueControls.Values)
				{
					cell.Items.Add(ControlText(control));
				}
			}
			base.SetLanguage();
		}

		protected override object GetCellValue()
		{
			IntegerParameter parameter = mParameter as IntegerParameter;
			Control control;
			if (parameter == null || !mValueControls.TryGetValue(ValueToKey(parameter.Value), out control))
				return null;
			return ControlText(control);
		}

		protected override bool SetParameterValue(object value)
		{
			IntegerParameter parameter = mParameter as IntegerParameter;
			if (parameter == null)
				return false;
			foreach (KeyValuePair<int, Control> pair in mValueControls)
			{
				if (ControlText(pair.Value) == value as string && pair.Key >= parameter.Min && pair.Key <= parameter.Max)
				{
					if (ValueToKey(parameter.Value) != pair.Key)
						parameter.Value = pair.Key;
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// The image a symbology decodes from: 0 is the original image, any other value a filtered
	/// one; shown as the choice between the texts mapped to 0 and 1.
	/// </summary>
	public class TableViewImageToUseNode : TableViewSymbolDifficultyNode
	{
		public TableViewImageToUseNode(Control control, IntegerParameter parameter, Dictionary<int, Control> valueControls)
			: base(control, parameter, valueControls)
		{
		}

		protected override int ValueToKey(int value)
		{
			return value == 0 ? 0 : 1;
		}
	}
}
