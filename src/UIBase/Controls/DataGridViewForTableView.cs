using System;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
	/// <summary>
	/// The grid of the table view: a double-buffered DataGridView whose rows can follow the
	/// height of their contents.
	/// </summary>
	public class DataGridViewForTableView : DataGridView
	{
		private bool mUseAutoCellResize;

		public DataGridViewForTableView()
		{
			DoubleBuffered = true;
		}

		/// <summary>When true, each row takes the height its cells need.</summary>
		public bool UseAutoCellResize
		{
			get { return mUseAutoCellResize; }
			set
			{
				mUseAutoCellResize = value;
				AutoSizeRowsMode = value ? DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders : DataGridViewAutoSizeRowsMode.None;
			}
		}

		/// <summary>
		/// Takes the binding context of the form here: on Mono, taking it first while a combo box
		/// cell starts its edit ends that edit at once.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (BindingContext == null)
				BindingContext = new BindingContext();
		}
	}

	/// <summary>A DataGridView that paints double-buffered, so it does not flicker while values change.</summary>
	public class DataGridViewDoubleBuffered : DataGridView
	{
		public DataGridViewDoubleBuffered()
		{
			DoubleBuffered = true;
		}
	}
}
