using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>A boolean parameter shown and edited as a check box.</summary>
	public class TableViewBooleanNode : TableViewNode
	{
		public TableViewBooleanNode(Control control, BooleanParameter parameter)
			: base(control, parameter)
		{
		}

		/// <param name="inverted">True when the check box shows the opposite of the value.</param>
		public TableViewBooleanNode(Control control, BooleanParameter parameter, bool inverted)
			: base(control, parameter)
		{
			mInverted = inverted;
		}

		private readonly bool mInverted;

		protected BooleanParameter BooleanParameter
		{
			get { return mParameter as BooleanParameter; }
		}

		protected override DataGridViewCell CreateCell()
		{
			return new TableViewCheckBoxCell();
		}

		protected override object GetCellValue()
		{
			return BooleanParameter != null && (BooleanParameter.Value != mInverted);
		}

		protected override bool SetParameterValue(object value)
		{
			if (BooleanParameter == null || value == null)
				return false;
			BooleanParameter.Value = Convert.ToBoolean(value) != mInverted;
			return true;
		}

		public override string Export(bool nonDefaultOnly)
		{
			if (mParameter == null || (nonDefaultOnly && IsDefault))
				return null;
			return TableViewResources.GetString((bool)GetCellValue() ? "On" : "Off");
		}
	}

	/// <summary>
	/// The enabled flag of a read setup. Switching it also sets the setup's "used" flag, so an
	/// enabled setup is used.
	/// </summary>
	public class TableViewReadSetupEnabledBooleanNode : TableViewBooleanNode
	{
		private readonly List<BooleanParameter> mSetupUsedParameters;

		public TableViewReadSetupEnabledBooleanNode(Control control, BooleanParameter parameter, bool inverted, List<BooleanParameter> setupUsedParameters)
			: base(control, parameter, inverted)
		{
			mSetupUsedParameters = setupUsedParameters;
		}

		protected override bool SetParameterValue(object value)
		{
			bool written = base.SetParameterValue(value);
			if (written && BooleanParameter.Value && mSetupUsedParameters != null)
			{
				foreach (BooleanParameter used in mSetupUsedParameters)
				{
					if (used != null && used.ParameterTree == mParameter.ParameterTree)
					{
						used.Value = true;
					}
				}
			}
			return written;
		}
	}

	/// <summary>
	/// A boolean parameter shown as the choice between two texts (the texts of two radio
	/// buttons): trueText while the value is true, falseText otherwise.
	/// </summary>
	public class TableViewBooleanComboNode : TableViewNode
	{
		private readonly string mTrueText;
		private readonly string mFalseText;

		public TableViewBooleanComboNode(Control control, BooleanParameter parameter, string trueText, string falseText)
			: base(control, parameter)
		{
			mTrueText = trueText;
			mFalseText = falseText;
		}

		protected override DataGridViewCell CreateCell()
		{
			TableViewComboBoxCell cell = new TableViewComboBoxCell();
			cell.Items.Add(mTrueText);
			cell.Items.Add(mFalseText);
			return cell;
		}

		protected override object GetCellValue()
		{
			BooleanParameter parameter = mParameter as BooleanParameter;
			return parameter == null ? null : (parameter.Value ? mTrueText : mFalseText);
		}

		protected override bool SetParameterValue(object value)
		{
			BooleanParameter parameter = mParameter as BooleanParameter;
			string text = value as string;
			if (parameter == null || (text != mTrueText && text != mFalseText))
				return false;
			parameter.Value = text == mTrueText;
			return true;
		}
	}

	/// <summary>
	/// The edge a trigger input reacts on: a boolean parameter shown as the choice between the
	/// rising-edge text (false) and the falling-edge text (true).
	/// </summary>
	public class TableViewPolarityNode : TableViewBooleanComboNode
	{
		public TableViewPolarityNode(Control header, BooleanParameter parameter, Label risingEdge, Label fallingEdge)
			: base(header, parameter, ControlText(fallingEdge), ControlText(risingEdge))
		{
		}
	}

	/// <summary>A boolean parameter of a reader that can be edited only while a base station is assigned.</summary>
	public class TableViewBaseStationAssignedDependentBooleanNode : TableViewBooleanNode
	{
		public TableViewBaseStationAssignedDependentBooleanNode(Control control, BooleanParameter parameter)
			: base(control, parameter)
		{
		}

		protected override bool IsEditable
		{
			get { return base.IsEditable && BaseStation.IsAssigned(); }
		}
	}

	/// <summary>A boolean parameter that can be edited only while the symbology it belongs to is enabled.</summary>
	public class TableViewVericodeEnabledDependentBooleanNode : TableViewBooleanNode
	{
		private const string EnabledPathId = "/Decoder/Vericode";

		public TableViewVericodeEnabledDependentBooleanNode(Control control, BooleanParameter parameter)
			: base(control, parameter)
		{
		}

		protected override bool IsEditable
		{
			get
			{
				BooleanParameter enabled = mParameter == null ? null : mParameter.ParameterTree.ContentDataObject(EnabledPathId) as BooleanParameter;
				return base.IsEditable && enabled != null && enabled.Value;
			}
		}
	}
}
