namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UIBase;

	/// <summary>
	/// A tab page whose value boxes and lists each edit one integer or enumeration parameter and
	/// stay in step with it in both directions.
	/// </summary>
	public class ParameterBoxTabPageBase : PaneTabPageBase
	{
		#region Fields

		/// <summary>The value boxes and the integer parameter each one edits; filled by BindInteger.</summary>
		private Dictionary<NumericUpDown, IntegerParameter> mIntegerControls = new Dictionary<NumericUpDown, IntegerParameter>();

		/// <summary>The lists and the enumeration parameter each one edits; filled by BindEnumeration.</summary>
		private Dictionary<ComboBox, EnumerationParameter> mEnumerationControls = new Dictionary<ComboBox, EnumerationParameter>();

		#endregion

		#region Methods

		/// <summary>
		/// Shows the value box of one integer parameter, or hides it with its label when the device
		/// (or setup) lacks the parameter (null).
		/// </summary>
		protected void BindInteger(Label label, NumericUpDown box, IntegerParameter parameter)
		{
			label.Visible = box.Visible = parameter != null;
			if (parameter == null)
				return;
			mContentParameters.Add(parameter);
			AddTableViewNode(new TableViewIntegerNode(label, parameter));
			// The box is entered in the map only after its range and value are set, so these
			// assignments do not write back to the parameter.
			box.Minimum = parameter.Min;
			box.Maximum = parameter.Max;
			box.Increment = parameter.Step;
			box.Value = parameter.Value;
			mIntegerControls[box] = parameter;
			parameter.ValueChanged += this.integerParameter_ValueChanged;
		}

		/// <summary>
		/// Fills the list of one enumeration parameter and selects its value, or hides the list with
		/// its label when the device lacks the parameter (null).
		/// </summary>
		protected void BindEnumeration(Label label, ComboBox combo, EnumerationParameter parameter)
		{
			label.Visible = combo.Visible = parameter != null;
			if (parameter == null)
				return;
			mContentParameters.Add(parameter);
			AddTableViewNode(new TableViewEnumerationNode(label, parameter));
			combo.Items.Clear();
			combo.Items.AddRange(parameter.ItemsLocalized.ToArray());
			combo.SelectedItem = parameter.Val2ItemLocalized[parameter.Value];
			mEnumerationControls[combo] = parameter;
			parameter.ValueChanged += this.enumerationParameter_ValueChanged;
		}

		/// <summary>
		/// Removes the handlers and nodes of the previous binding.
		/// </summary>
		protected void Release()
		{
			foreach (IntegerParameter parameter in mIntegerControls.Values)
			{
				parameter.ValueChanged -= this.integerParameter_ValueChanged;
			}
			foreach (EnumerationParameter parameter in mEnumerationControls.Values)
			{
				parameter.ValueChanged -= this.enumerationParameter_ValueChanged;
			}
			// Needs mManager and the filled list, so it runs before the list is cleared.
			if (mManager != null)
			{
				UnSubscribeDependentParams();
			}
			mIntegerControls.Clear();
			mEnumerationControls.Clear();
			ClearTableViewNodes();
			UnInitPaneTabPageBase();
		}

		#endregion

		#region Event handlers

		private void integerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			foreach (KeyValuePair<NumericUpDown, IntegerParameter> pair in mIntegerControls)
			{
				if (pair.Value == sender)
				{
					pair.Key.Value = pair.Value.Value;
				}
			}
		}

		private void enumerationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			foreach (KeyValuePair<ComboBox, EnumerationParameter> pair in mEnumerationControls)
			{
				if (pair.Value == sender)
				{
					pair.Key.SelectedItem = pair.Value.Val2ItemLocalized[pair.Value.Value];
				}
			}
		}

		/// <summary>
		/// Shared by the value boxes; a box not yet bound by BindInteger is ignored.
		/// </summary>
		protected void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			IntegerParameter parameter;
			NumericUpDown box = (NumericUpDown)sender;
			if (mIntegerControls.TryGetValue(box, out parameter))
			{
				parameter.Value = (int)box.Value;
			}
		}

		/// <summary>
		/// Shared by the lists; a list not yet bound by BindEnumeration is ignored.
		/// </summary>
		protected void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnumerationParameter parameter;
			ComboBox combo = (ComboBox)sender;
			if (mEnumerationControls.TryGetValue(combo, out parameter) && combo.SelectedItem != null)
			{
				parameter.Value = (int)parameter.ItemLocalizedToVal[combo.SelectedItem];
			}
		}

		/// <summary>
		/// Enables each list, and shows and enables each value box, as the parameter's Show and State
		/// expressions say.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null)
				return;
			foreach (KeyValuePair<ComboBox, EnumerationParameter> pair in mEnumerationControls)
			{
				pair.Key.Enabled = mManager.EvaluateExpression(pair.Value.State, pair.Value);
			}
			foreach (KeyValuePair<NumericUpDown, IntegerParameter> pair in mIntegerControls)
			{
				pair.Key.Visible = mManager.EvaluateExpression(pair.Value.Show, pair.Value);
				pair.Key.Enabled = mManager.EvaluateExpression(pair.Value.State, pair.Value);
			}
		}

		#endregion
	}
}
