using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// A heading row of the table view: the text of a pane, dialog or group box, indented by its
	/// level, that can be expanded and collapsed. A header made without an owner shows no row and
	/// only sets the level of the rows after it (LevelShift).
	/// </summary>
	public class TableViewHeaderNode : TableViewNode
	{
		/// <summary>Named indentation levels.</summary>
		public enum IndentLevels
		{
			Level0 = 0,
			Level1 = 1,
			Level2 = 2
		}

		/// <summary>Header kinds by the level they take.</summary>
		public enum TableViewHeaderType
		{
			Pane = 1,
			Object = 2
		}

		private bool mExpanded;
		private readonly bool mLevelShift;

		/// <summary>A header that only shifts the level of the rows after it.</summary>
		public TableViewHeaderNode(int level)
			: this(null, level, true)
		{
			mLevelShift = true;
		}

		public TableViewHeaderNode(Enum level)
			: this(Convert.ToInt32(level))
		{
		}

		public TableViewHeaderNode(Control owner, int level)
			: this(owner, level, true)
		{
		}

		public TableViewHeaderNode(Control owner, Enum level)
			: this(owner, Convert.ToInt32(level), true)
		{
		}

		/// <param name="expanded">Whether the section starts expanded.</param>
		public TableViewHeaderNode(Control owner, int level, bool expanded)
			: base(owner, null)
		{
			Level = level;
			mExpanded = expanded;
		}

		#region Properties

		public bool Expanded
		{
			get { return mExpanded; }
			set { mExpanded = value; }
		}

		public override bool LevelShift
		{
			get { return mLevelShift; }
		}

		public override bool IsVisible
		{
			get { return mControl != null; }
		}

		public override bool IsDefault
		{
			get { return true; }
		}

		#endregion

		public override bool IsReadSetupNode()
		{
			return true;
		}

		public override string Export(bool nonDefaultOnly)
		{
			return null;
		}

		public override void ResetValueToDefault()
		{
		}

		protected override object GetCellValue()
		{
			return Name;
		}

		protected override bool SetParameterValue(object value)
		{
			return false;
		}

		protected override void ApplyStyle()
		{
			if (mCell == null)
				return;
			mCell.Style.Font = new Font(CellFont.Font, FontStyle.Bold);
			mCell.Style.BackColor = TextToHighlight.Length > 0 ? Color.Yellow : Color.Empty;
		}
	}

	/// <summary>
	/// The name cell of a parameter row. It takes its name and level from the value node and
	/// groups the value nodes of all setups shown in the row.
	/// </summary>
	public class TableViewNameNode : TableViewNode
	{
		private readonly TableViewNode mValueNode;
		private readonly System.Collections.Generic.List<TableViewNode> mChildNodes = new System.Collections.Generic.List<TableViewNode>();

		public TableViewNameNode(TableViewNode valueNode)
			: base(null, valueNode.Parameter)
		{
			mValueNode = valueNode;
		}

		public override string Name
		{
			get { return mValueNode.Name; }
			set { mValueNode.Name = value; }
		}

		public override int Level
		{
			get { return mValueNode.Level; }
			set { mValueNode.Level = value; }
		}

		public override bool IsVisible
		{
			get { return mValueNode.IsVisible; }
		}

		/// <summary>True while every value node of the row holds its default.</summary>
		public override bool IsDefault
		{
			get
			{
				foreach (TableViewNode child in mChildNodes)
				{
					if (!child.IsDefault)
						return false;
				}
				return true;
			}
		}

		/// <summary>Adds the value node of one setup to this row.</summary>
		public void AddChildNode(TableViewNode node)
		{
			mChildNodes.Add(node);
		}

		public override string Export(bool nonDefaultOnly)
		{
			return null;
		}

		public override void ResetValueToDefault()
		{
			foreach (TableViewNode child in mChildNodes)
			{
				child.ResetValueToDefault();
			}
		}

		protected override object GetCellValue()
		{
			return Name;
		}

		protected override bool SetParameterValue(object value)
		{
			return false;
		}

		protected override void ApplyStyle()
		{
			if (mCell == null)
				return;
			mCell.Style.BackColor = TextToHighlight.Length > 0 ? Color.Yellow : Color.Empty;
		}
	}
}
