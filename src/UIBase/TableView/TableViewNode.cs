using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// One row of the table view. A node binds the control a pane shows for a parameter (its text
	/// is the row's name) to that parameter, makes the grid cell that shows and edits the value,
	/// and writes an edited value back to the parameter. A value the parameter refuses leaves the
	/// parameter unchanged and the cell shows the parameter's value again.
	/// </summary>
	public abstract class TableViewNode : ISetLanguage
	{
		#region Fields

		protected Control mControl;
		protected ContentParameter mParameter;
		protected DataGridViewCell mCell;
		private string mName;
		private int mLevel;
		private bool mIsFrozen;
		private string mTextToHighlight = string.Empty;
		private bool mWriting;
		private bool mSubscribed;

		#endregion

		protected TableViewNode(Control control, ContentParameter parameter)
		{
			mControl = control;
			mParameter = parameter;
		}

		#region Properties

		/// <summary>
		/// The row name: the bound control's text without mnemonic and trailing colon (the
		/// parameter's name when the control has no text).
		/// </summary>
		public virtual string Name
		{
			get
			{
				if (mName != null)
					return mName;
				string text = ControlText(mControl);
				return (text.Length == 0 && mParameter != null) ? mParameter.Name : text;
			}
			set { mName = value; }
		}

		/// <summary>Indentation level of the row.</summary>
		public virtual int Level
		{
			get { return mLevel; }
			set { mLevel = value; }
		}

		/// <summary>True for a header row that only sets the level of the rows after it.</summary>
		public virtual bool LevelShift
		{
			get { return false; }
		}

		/// <summary>True while the parameter exists and its Show expression holds.</summary>
		public virtual bool IsVisible
		{
			get { return mParameter != null && Evaluate(mParameter.Show); }
		}

		/// <summary>True for rows that stay on top while the grid scrolls.</summary>
		public bool IsFrozen
		{
			get { return mIsFrozen; }
			set { mIsFrozen = value; }
		}

		/// <summary>The filter text found in this row's name; the row is highlighted while set.</summary>
		public string TextToHighlight
		{
			get { return mTextToHighlight; }
			set
			{
				mTextToHighlight = value ?? string.Empty;
				ApplyStyle();
			}
		}

		/// <summary>The bound parameter (null when the device or setup lacks it).</summary>
		public ContentParameter Parameter
		{
			get { return mParameter; }
		}

		/// <summary>True when the value equals the parameter's default (or there is no default).</summary>
		public virtual bool IsDefault
		{
			get
			{
				return mParameter == null || !mParameter.HasDefault
					|| string.Equals(mParameter.ValueString, mParameter.DefaultValueString, StringComparison.OrdinalIgnoreCase);
			}
		}

		#endregion

		#region Public methods

		/// <summary>True when the read setups hold this parameter each on their own.</summary>
		public virtual bool IsReadSetupNode()
		{
			ManagerBase manager = TableViewResources.Manager;
			if (mParameter == null || manager == null || manager.SetupContainer == null)
				return false;
			SetupTree setup = manager.SetupContainer.GetFirstAdditionalSetup();
			return setup != null && setup.ContentDataObject(mParameter.ParameterPathIdentifier) != null;
		}

		/// <summary>
		/// A node like this one bound to the parameter of the same path in parameters (the same
		/// parameter when parameters is null).
		/// </summary>
		public virtual TableViewNode CloneForParameterCollection(ContentParameterCollection parameters)
		{
			TableViewNode clone = (TableViewNode)MemberwiseClone();
			clone.mCell = null;
			clone.mSubscribed = false;
			clone.mWriting = false;
			if (parameters != null && mParameter != null)
			{
				clone.mParameter = parameters[mParameter.ParameterPathIdentifier];
			}
			return clone;
		}

		/// <summary>Makes the grid cell of this node (its Tag is the node) and fills it.</summary>
		public DataGridViewCell CreateAndGetGridViewCell()
		{
			SetGridViewCellToNull();
			mCell = CreateCell();
			mCell.Tag = this;
			if (mParameter != null)
			{
				mParameter.ValueChanged += mParameter_ValueChanged;
				mSubscribed = true;
			}
			UpdateGridViewCell();
			return mCell;
		}

		/// <summary>Shows the parameter's current value and state in the cell.</summary>
		public virtual void UpdateGridViewCell()
		{
			if (mCell == null)
				return;
			mWriting = true;
			try
			{
				mCell.Value = GetCellValue();
			}
			finally
			{
				mWriting = false;
			}
			ApplyStyle();
		}

		/// <summary>Lets go of the cell and stops following the parameter.</summary>
		public void SetGridViewCellToNull()
		{
			if (mSubscribed && mParameter != null)
			{
				mParameter.ValueChanged -= mParameter_ValueChanged;
			}
			mSubscribed = false;
			mCell = null;
		}

		/// <summary>Sets the parameter to its default value.</summary>
		public virtual void ResetValueToDefault()
		{
			if (mParameter != null && mParameter.HasDefault)
			{
				mParameter.ValueString = mParameter.DefaultValueString;
			}
			UpdateGridViewCell();
		}

		/// <summary>
		/// The value as the table shows it, or null when the row is not exported (no parameter,
		/// or nonDefaultOnly and the value is the default).
		/// </summary>
		public virtual string Export(bool nonDefaultOnly)
		{
			if (mParameter == null || (nonDefaultOnly && IsDefault))
				return null;
			object value = GetCellValue();
			return value == null ? string.Empty : Convert.ToString(value);
		}

		/// <summary>Re-reads the texts after a language change.</summary>
		public virtual void SetLanguage()
		{
			UpdateGridViewCell();
		}

		#endregion

		#region Protected members

		/// <summary>Makes the (empty) cell that edits this node's value.</summary>
		protected virtual DataGridViewCell CreateCell()
		{
			return new TableViewTextBoxCell();
		}

		/// <summary>The value the cell shows.</summary>
		protected virtual object GetCellValue()
		{
			return mParameter == null ? string.Empty : mParameter.ValueString;
		}

		/// <summary>Writes a value the user entered to the parameter; false when it is refused.</summary>
		protected virtual bool SetParameterValue(object value)
		{
			if (mParameter == null || value == null)
				return false;
			string before = mParameter.ValueString;
			mParameter.ValueString = Convert.ToString(value);
			return before != mParameter.ValueString;
		}

		/// <summary>True when the parameter's State expression holds (the value may be edited).</summary>
		protected virtual bool IsEditable
		{
			get { return mParameter != null && Evaluate(mParameter.State); }
		}

		/// <summary>Sets read-only state, the bold font of changed values and the highlight.</summary>
		protected virtual void ApplyStyle()
		{
			if (mCell == null)
				return;
			bool editable = IsEditable;
			if (mCell.DataGridView == null || mCell.RowIndex >= 0)
			{
				mCell.ReadOnly = !editable;
			}
			mCell.Style.ForeColor = editable ? Color.Empty : SystemColors.GrayText;
			mCell.Style.Font = IsDefault ? null : new Font(CellFont.Font, FontStyle.Bold);
			mCell.Style.BackColor = mTextToHighlight.Length > 0 ? Color.Yellow : Color.Empty;
		}

		/// <summary>Evaluates a Show or State expression of the bound parameter ("" is true).</summary>
		protected bool Evaluate(string expression)
		{
			try
			{
				return ParameterExpression.Evaluate(expression, mParameter);
			}
			catch (FormatException)
			{
				return true;
			}
		}

		/// <summary>The text of a control without mnemonic ampersands and a trailing colon.</summary>
		protected static string ControlText(Control control)
		{
			if (control == null || control.Text == null)
				return string.Empty;
			return control.Text.Replace("&&", "\u0001").Replace("&", "").Replace("\u0001", "&").Trim().TrimEnd(':').Trim();
		}

		/// <summary>Takes a value committed in the cell; returns what the cell shows afterwards.</summary>
		internal object CommitCellValue(object value)
		{
			if (mWriting)
				return value;
			mWriting = true;
			try
			{
				if (IsEditable)
				{
					SetParameterValue(value);
				}
			}
			finally
			{
				mWriting = false;
			}
			object shown = GetCellValue();
			if (mCell != null)
			{
				mCell.ErrorText = string.Equals(Convert.ToString(shown), Convert.ToString(value)) ? string.Empty : RefusedText(value);
			}
			ApplyStyle();
			return shown;
		}

		/// <summary>The error text shown when a committed value was refused.</summary>
		protected virtual string RefusedText(object value)
		{
			return string.Empty;
		}

		#endregion

		private void mParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mWriting || mCell == null)
				return;
			DataGridView grid = mCell.DataGridView;
			if (grid != null && grid.InvokeRequired)
			{
				grid.BeginInvoke(new MethodInvoker(UpdateGridViewCell));
			}
			else
			{
				UpdateGridViewCell();
			}
		}
	}

	#region Cells of the nodes

	/// <summary>Text cell of a node: a committed value goes to the node's parameter.</summary>
	public class TableViewTextBoxCell : DataGridViewTextBoxCell
	{
		protected override bool SetValue(int rowIndex, object value)
		{
			TableViewNode node = Tag as TableViewNode;
			return base.SetValue(rowIndex, node == null ? value : node.CommitCellValue(value));
		}
	}

	/// <summary>Check box cell of a node: a committed value goes to the node's parameter.</summary>
	public class TableViewCheckBoxCell : DataGridViewCheckBoxCell
	{
		protected override bool SetValue(int rowIndex, object value)
		{
			TableViewNode node = Tag as TableViewNode;
			return base.SetValue(rowIndex, node == null ? value : node.CommitCellValue(value));
		}
	}

	/// <summary>Combo box cell of a node: a committed value goes to the node's parameter.</summary>
	public class TableViewComboBoxCell : DataGridViewComboBoxCell
	{
		public TableViewComboBoxCell()
		{
			DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
			FlatStyle = FlatStyle.Flat;
		}

		protected override bool SetValue(int rowIndex, object value)
		{
			TableViewNode node = Tag as TableViewNode;
			return base.SetValue(rowIndex, node == null ? value : node.CommitCellValue(value));
		}
	}

	#endregion
}
