using System;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>A text parameter shown and edited as text (cut to the parameter's length).</summary>
	public class TableViewTextNode : TableViewNode
	{
		private readonly string mErrorTextKey;

		public TableViewTextNode(Control control, TextParameter parameter)
			: this(control, parameter, null)
		{
		}

		/// <param name="errorTextKey">Resource key of the text shown when a value is refused (null for none).</param>
		protected TableViewTextNode(Control control, TextParameter parameter, string errorTextKey)
			: base(control, parameter)
		{
			mErrorTextKey = errorTextKey;
		}

		protected TextParameter TextParameter
		{
			get { return mParameter as TextParameter; }
		}

		protected override DataGridViewCell CreateCell()
		{
			TableViewTextBoxCell cell = new TableViewTextBoxCell();
			if (TextParameter != null && TextParameter.Length > 0)
			{
				cell.MaxInputLength = TextParameter.Length;
			}
			return cell;
		}

		protected override object GetCellValue()
		{
			return TextParameter == null ? null : TextParameter.Value;
		}

		protected override bool SetParameterValue(object value)
		{
			string text = value == null ? string.Empty : Convert.ToString(value);
			if (TextParameter == null || !IsValid(text))
				return false;
			TextParameter.Value = text;
			return true;
		}

		/// <summary>True when text may be stored in the parameter.</summary>
		protected virtual bool IsValid(string text)
		{
			return true;
		}

		protected override string RefusedText(object value)
		{
			return mErrorTextKey == null ? string.Empty : TableViewResources.GetString(mErrorTextKey);
		}
	}

	/// <summary>A password: the cell shows stars, and the export leaves the password out.</summary>
	public class TableViewPasswordTextNode : TableViewTextNode
	{
		public TableViewPasswordTextNode(Control control, TextParameter parameter)
			: base(control, parameter)
		{
		}

		protected override DataGridViewCell CreateCell()
		{
			return new PasswordCell();
		}

		public override string Export(bool nonDefaultOnly)
		{
			string value = base.Export(nonDefaultOnly);
			return value == null ? null : new string('*', value.Length);
		}

		/// <summary>A text cell that shows its value as stars and edits it hidden.</summary>
		private class PasswordCell : TableViewTextBoxCell
		{
			protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
			{
				string text = value as string;
				if ((context & DataGridViewDataErrorContexts.Display) != 0 && text != null)
					return new string('*', text.Length);
				return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
			}

			public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
			{
				base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
				TextBox textBox = DataGridView.EditingControl as TextBox;
				if (textBox != null)
					textBox.UseSystemPasswordChar = true;
			}

			public override void DetachEditingControl()
			{
				TextBox textBox = DataGridView == null ? null : DataGridView.EditingControl as TextBox;
				if (textBox != null)
					textBox.UseSystemPasswordChar = false;
				base.DetachEditingControl();
			}
		}
	}

	/// <summary>
	/// An IPv4 address (or mask) in dotted form; other text is refused and the error text (a
	/// resource key) shown in the cell. An empty address is allowed unless it is a mask.
	/// </summary>
	public class TableViewIpAddressNode : TableViewTextNode
	{
		private readonly bool mIsMask;

		public TableViewIpAddressNode(Control control, TextParameter parameter)
			: this(control, parameter, false, null)
		{
		}

		public TableViewIpAddressNode(Control control, TextParameter parameter, bool isMask)
			: this(control, parameter, isMask, null)
		{
		}

		public TableViewIpAddressNode(Control control, TextParameter parameter, bool isMask, string errorText)
			: base(control, parameter, errorText)
		{
			mIsMask = isMask;
		}

		protected override bool IsValid(string text)
		{
			return IPAddressExtensions.ValidateIPAddressQuietSafe(text, mIsMask, !mIsMask) != null;
		}
	}

	/// <summary>A host name or an IPv4 address; other text is refused.</summary>
	public class TableViewDomainNameOrIpAddressNode : TableViewTextNode
	{
		public TableViewDomainNameOrIpAddressNode(Control control, TextParameter parameter)
			: base(control, parameter)
		{
		}

		protected override bool IsValid(string text)
		{
			return text.Length == 0 || GenericUtils.ValidDomainNameOrIPAddress(text);
		}
	}

	/// <summary>
	/// The station name of an industrial network, by the rule of the PROFINET pane
	/// (GenericUtils.IsValidPROFINETStationNameOrEmpty). Other text is refused and the error text shown.
	/// </summary>
	public class TableViewPROFINETStationNameNode : TableViewTextNode
	{
		public TableViewPROFINETStationNameNode(Control control, TextParameter parameter, string errorText)
			: base(control, parameter, errorText)
		{
		}

		protected override bool IsValid(string text)
		{
			return GenericUtils.IsValidPROFINETStationNameOrEmpty(text);
		}
	}

	/// <summary>A text parameter that can be edited only while a base station is assigned.</summary>
	public class TableViewBaseStationAssignedDependentTextNode : TableViewTextNode
	{
		public TableViewBaseStationAssignedDependentTextNode(Control control, TextParameter parameter)
			: base(control, parameter)
		{
		}

		protected override bool IsEditable
		{
			get { return base.IsEditable && BaseStation.IsAssigned(); }
		}
	}

	/// <summary>Whether the handheld reader is assigned to a base station.</summary>
	internal static class BaseStation
	{
		private const string AssignedPathId = "/Communication/Base station/Assigned";

		/// <summary>True when the connected reader reports an assigned base station.</summary>
		public static bool IsAssigned()
		{
			ManagerBase manager = TableViewResources.Manager;
			BooleanParameter assigned = manager == null ? null : manager.CurrentParameter(AssignedPathId) as BooleanParameter;
			return assigned != null && assigned.Value;
		}
	}

	/// <summary>
	/// The data formatting text of a symbology. The cell shows the localized form of the
	/// encoded text; a double click opens the pop-up editor, and closing it with OK stores the
	/// edited text, encoded, in the parameter.
	/// </summary>
	public class TableViewDataFormattingDataNode : TableViewTextNode
	{
		/// <summary>Turns the encoded text (as stored on the device) into the text shown.</summary>
		public delegate string GetLocalizedFromEncodedFormattingDelegate(string encoded);

		/// <summary>Turns the shown text into the encoded text stored on the device.</summary>
		public delegate string GetEncodedFromLocalizedFormattingDelegate(string localized);

		private readonly GetLocalizedFromEncodedFormattingDelegate mToLocalized;
		private readonly GetEncodedFromLocalizedFormattingDelegate mToEncoded;
		private readonly IPopUpEditingControl mEditor;
		private readonly SetupTree mSetupTree;
		private readonly string mSymbology;
		private readonly ManagerBase mManager;

		public TableViewDataFormattingDataNode(IPopUpEditingControl popUpEditor, TextParameter parameter,
			GetLocalizedFromEncodedFormattingDelegate toLocalized, GetEncodedFromLocalizedFormattingDelegate toEncoded,
			IPopUpEditingControl newEditor, SetupTree setupTree, string symbology, ManagerBase manager)
			: base(popUpEditor as Control, parameter)
		{
			mToLocalized = toLocalized;
			mToEncoded = toEncoded;
			mEditor = newEditor;
			mSetupTree = setupTree;
			mSymbology = symbology;
			mManager = manager;
		}

		protected override DataGridViewCell CreateCell()
		{
			return new PopUpCell();
		}

		protected override object GetCellValue()
		{
			string encoded = TextParameter == null ? null : TextParameter.Value;
			return encoded == null || mToLocalized == null ? encoded : mToLocalized(encoded);
		}

		protected override bool SetParameterValue(object value)
		{
			string text = value == null ? string.Empty : Convert.ToString(value);
			return base.SetParameterValue(mToEncoded == null ? text : mToEncoded(text));
		}

		/// <summary>Opens the pop-up editor over owner.</summary>
		private void ShowEditor(IWin32Window owner)
		{
			if (mEditor == null || !IsEditable)
				return;
			mEditor.Initialize(mSetupTree, mSymbology, mManager);
			EditorClosedEventHandler closed = delegate
			{
				CommitCellValue(mEditor.GetStringRepresentationOfValue());
				UpdateGridViewCell();
			};
			mEditor.EditorClosed += closed;
			try
			{
				mEditor.ShowEditor(Name, owner, mEditor.Editor);
			}
			finally
			{
				mEditor.EditorClosed -= closed;
			}
		}

		/// <summary>A read-only text cell that opens the node's pop-up editor on a double click.</summary>
		private class PopUpCell : TableViewTextBoxCell
		{
			protected override void OnDoubleClick(DataGridViewCellEventArgs e)
			{
				base.OnDoubleClick(e);
				TableViewDataFormattingDataNode node = Tag as TableViewDataFormattingDataNode;
				if (node != null && DataGridView != null)
					node.ShowEditor(DataGridView.FindForm());
			}

			public override Type EditType
			{
				get { return null; }
			}
		}
	}
}
