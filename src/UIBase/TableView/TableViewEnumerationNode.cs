using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// An enumeration parameter shown as the choice between its localized items: the items the
	/// definition shows, or only the given ones.
	/// </summary>
	public class TableViewEnumerationNode : TableViewNode
	{
		private readonly string[] mShownValues;

		public TableViewEnumerationNode(Control control, EnumerationParameter parameter)
			: this(control, parameter, null)
		{
		}

		/// <param name="shownValues">The item names offered (null offers every shown item).</param>
		public TableViewEnumerationNode(Control control, EnumerationParameter parameter, string[] shownValues)
			: base(control, parameter)
		{
			mShownValues = shownValues;
		}

		protected EnumerationParameter EnumerationParameter
		{
			get { return mParameter as EnumerationParameter; }
		}

		protected override DataGridViewCell CreateCell()
		{
			TableViewComboBoxCell cell = new TableViewComboBoxCell();
			FillItems(cell);
			return cell;
		}

		public override void SetLanguage()
		{
			TableViewComboBoxCell cell = mCell as TableViewComboBoxCell;
			if (cell != null)
			{
				FillItems(cell);
			}
			base.SetLanguage();
		}

		/// <summary>Fills the cell with the offered items; the current item is always among them.</summary>
		private void FillItems(TableViewComboBoxCell cell)
		{
			cell.Items.Clear();
			EnumerationParameter parameter = EnumerationParameter;
			if (parameter == null)
				return;
			TableViewResources.InitEnumeration(parameter);
			for (int i = 0; i < parameter.Items.Count; i++)
			{
				string item = (string)parameter.Items[i];
				bool shown = mShownValues == null ? (!parameter.Item2Show.ContainsKey(item) || parameter.Item2Show[item]) : Array.IndexOf(mShownValues, item) >= 0;
				if (shown || (int)parameter.Items2Val[item] == parameter.Value)
				{
					cell.Items.Add(Localized(parameter, i));
				}
			}
		}

		private static string Localized(EnumerationParameter parameter, int index)
		{
			return index < parameter.ItemsLocalized.Count ? (string)parameter.ItemsLocalized[index] : (string)parameter.Items[index];
		}

		protected override object GetCellValue()
		{
			EnumerationParameter parameter = EnumerationParameter;
			if (parameter == null)
				return null;
			int index = parameter.Items.IndexOf(parameter.ValueDescription);
			return index < 0 ? parameter.ValueString : Localized(parameter, index);
		}

		protected override bool SetParameterValue(object value)
		{
			EnumerationParameter parameter = EnumerationParameter;
			if (parameter == null || value == null)
				return false;
			for (int i = 0; i < parameter.Items.Count; i++)
			{
				if (Localized(parameter, i) == value.ToString())
				{
					parameter.Value = (int)parameter.Items2Val[parameter.Items[i]];
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>An enumeration parameter that can be edited only while a base station is assigned.</summary>
	public class TableViewBaseStationAssignedDependentEnumerationNode : TableViewEnumerationNode
	{
		public TableViewBaseStationAssignedDependentEnumerationNode(Control control, EnumerationParameter parameter)
			: base(control, parameter)
		{
		}

		protected override bool IsEditable
		{
			get { return base.IsEditable && BaseStation.IsAssigned(); }
		}
	}

	/// <summary>
	/// The method of one filter of the filter stack. A chosen method goes through the stack's
	/// normalizer, which moves the filters so that the stack has no gaps.
	/// </summary>
	public class TableViewFilterMethodNode : TableViewEnumerationNode
	{
		private readonly Func<int, int, EnumerationParameter, int> mSetFilterMethod;

		public TableViewFilterMethodNode(Control control, EnumerationParameter parameter, Func<int, int, EnumerationParameter, int> setFilterMethod)
			: base(control, parameter)
		{
			mSetFilterMethod = setFilterMethod;
		}

		/// <summary>The filter's name: the group's text and the number of the filter.</summary>
		public override string Name
		{
			get { return mParameter == null ? base.Name : base.Name + " " + FilterId; }
			set { base.Name = value; }
		}

		/// <summary>The 1-based number of the filter, read from the parameter's path ("Filter n").</summary>
		private int FilterId
		{
			get
			{
				Match match = Regex.Match(mParameter.ParameterPathIdentifier, @"Filter (\d+)");
				return match.Success ? int.Parse(match.Groups[1].Value) : 1;
			}
		}

		protected override bool SetParameterValue(object value)
		{
			EnumerationParameter parameter = EnumerationParameter;
			if (parameter == null || value == null || mSetFilterMethod == null)
				return base.SetParameterValue(value);
			object method = parameter.ItemLocalizedToVal[value.ToString()] ?? parameter.Items2Val[value.ToString()];
			if (method == null)
				return false;
			mSetFilterMethod(FilterId, (int)method, parameter);
			return true;
		}
	}

	/// <summary>
	/// An enumeration parameter shown as a check box: checked for checkedValue, clear for
	/// uncheckedValue (item names).
	/// </summary>
	public class TableViewEnumerationCheckboxNode : TableViewNode
	{
		private readonly string mCheckedValue;
		private readonly string mUncheckedValue;

		public TableViewEnumerationCheckboxNode(Control control, EnumerationParameter parameter, string checkedValue, string uncheckedValue)
			: base(control, parameter)
		{
			mCheckedValue = checkedValue;
			mUncheckedValue = uncheckedValue;
		}

		protected override DataGridViewCell CreateCell()
		{
			return new TableViewCheckBoxCell();
		}

		protected override object GetCellValue()
		{
			EnumerationParameter parameter = mParameter as EnumerationParameter;
			return parameter != null && parameter.ValueDescription == mCheckedValue;
		}

		protected override bool SetParameterValue(object value)
		{
			EnumerationParameter parameter = mParameter as EnumerationParameter;
			if (parameter == null || value == null)
				return false;
			object number = parameter.Items2Val[Convert.ToBoolean(value) ? mCheckedValue : mUncheckedValue];
			if (number == null)
				return false;
			parameter.Value = (int)number;
			return true;
		}
	}

	/// <summary>
	/// A choice made of several boolean parameters (such as a group of radio buttons): the text
	/// of the control whose parameter is true is shown; choosing a text sets its parameter and
	/// clears the others. A control mapped to no parameter stands for "none of them".
	/// </summary>
	public class TableViewComplexEnumerationNode : TableViewNode
	{
		private readonly Dictionary<Control, BooleanParameter> mChoices;

		public TableViewComplexEnumerationNode(Control control, Dictionary<Control, BooleanParameter> choices)
			: base(control, FirstParameter(choices))
		{
			mChoices = choices;
		}

		private static ContentParameter FirstParameter(Dictionary<Control, BooleanParameter> choices)
		{
			foreach (BooleanParameter parameter in choices.Values)
			{
				if (parameter != null)
					return parameter;
			}
			return null;
		}

		public override bool IsDefault
		{
			get
			{
				foreach (BooleanParameter parameter in mChoices.Values)
				{
					if (parameter != null && parameter.HasDefault && !string.Equals(parameter.ValueString, parameter.DefaultValueString, StringComparison.OrdinalIgnoreCase))
						return false;
				}
				return true;
			}
		}

		public override TableViewNode CloneForParameterCollection(ContentParameterCollection parameters)
		{
			if (parameters == null)
				return base.CloneForParameterCollection(null);

			Dictionary<Control, BooleanParameter> choices = new Dictionary<Control, BooleanParameter>();
			foreach (KeyValuePair<Control, BooleanParameter> pair in mChoices)
			{
				choices.Add(pair.Key, pair.Value == null ? null : parameters[pair.Value.ParameterPathIdentifier] as BooleanParameter);
			}
			return new TableViewComplexEnumerationNode(mControl, choices) { Level = Level, IsFrozen = IsFrozen };
		}

		public override void ResetValueToDefault()
		{
			foreach (BooleanParameter parameter in mChoices.Values)
			{
				if (parameter != null && parameter.HasDefault)
					parameter.ValueString = parameter.DefaultValueString;
			}
			UpdateGridViewCell();
		}

		protected override DataGridViewCell CreateCell()
		{
			TableViewComboBoxCell cell = new TableViewComboBoxCell();
			foreach (Control control in mChoices.Keys)
			{
				cell.Items.Add(ControlText(control));
			}
			return cell;
		}

		protected override object GetCellValue()
		{
			string none = null;
			foreach (KeyValuePair<Control, BooleanParameter> pair in mChoices)
			{
				if (pair.Value == null)
					none = ControlText(pair.Key);
				else if (pair.Value.Value)
					return ControlText(pair.Key);
			}
			return none;
		}

		protected override bool SetParameterValue(object value)
		{
			Control chosen = null;
			foreach (Control control in mChoices.Keys)
			{
				if (ControlText(control) == value as string)
					chosen = control;
			}
			if (chosen == null)
				return false;
			foreach (KeyValuePair<Control, BooleanParameter> pair in mChoices)
			{
				if (pair.Value != null && pair.Key != chosen)
					pair.Value.Value = false;
			}
			if (mChoices[chosen] != null)
				mChoices[chosen].Value = true;
			return true;
		}
	}

	/// <summary>How the device presents itself on USB, as the choice between its supported modes.</summary>
	public class TableViewUsbModeSettingsNode : TableViewNode
	{
		private readonly UsbModeSettings mUsbModeSettings = new UsbModeSettings();

		public TableViewUsbModeSettingsNode(Control control, ManagerBase manager)
			: base(control, null)
		{
			mUsbModeSettings.Init(manager);
			mParameter = mUsbModeSettings.CommunicationModeParam;
		}

		public override bool IsDefault
		{
			get { return mUsbModeSettings.CurrentMode == UsbMode.Auto; }
		}

		protected override bool IsEditable
		{
			get { return mUsbModeSettings.Enabled; }
		}

		public override void ResetValueToDefault()
		{
			mUsbModeSettings.CurrentMode = UsbMode.Auto;
			UpdateGridViewCell();
		}

		protected override DataGridViewCell CreateCell()
		{
			TableViewComboBoxCell cell = new TableViewComboBoxCell();
			foreach (UsbModeSettings.UsbModeItem item in mUsbModeSettings.SupportedUsbModes)
			{
				cell.Items.Add(item.ToString());
			}
			return cell;
		}

		protected override object GetCellValue()
		{
			return new UsbModeSettings.UsbModeItem(mUsbModeSettings.CurrentMode).ToString();
		}

		protected override bool SetParameterValue(object value)
		{
			foreach (UsbModeSettings.UsbModeItem item in mUsbModeSettings.SupportedUsbModes)
			{
				if (item.ToString() == value as string)
				{
					mUsbModeSettings.CurrentMode = item.Mode;
					return true;
				}
			}
			return false;
		}
	}
}
