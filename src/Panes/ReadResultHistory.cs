using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// The read-result history: one grid row per read, newest on top, with a small image of the
	/// read, its time and its code. A multicode read can be expanded (plus/minus icon) into one row
	/// per code. The images that arrive for a read are kept with it; more than one image make a
	/// burst. Selecting a row tells the owner to show that read, its image and its burst.
	/// <para>ReadHistory, ImageHistory and BurstHistory are parallel lists, oldest first: row i of
	/// a collapsed grid shows ReadHistory[Count - 1 - i].</para>
	/// </summary>
	public class ReadResultHistory : UserControl
	{
		#region Nested types

		/// <summary>
		/// What a history row stands for, kept on the row (DataRowReadResult.Attributes).
		/// </summary>
		[Flags]
		public enum ResultAttributes
		{
			None = 0,
			/// <summary>A read with more than one code; its row can be expanded.</summary>
			Multicode = 1,
			/// <summary>A multicode row whose code rows are shown below it (minus icon).</summary>
			Expanded = 2,
			/// <summary>The row of one code of an expanded multicode read.</summary>
			SubResult = 4
		}

		#endregion

		#region Events

		/// <summary>A read was added to the history (raised by every history, for the main window).</summary>
		public static event SetupToolBusinessLayer.CodeHandler ImageHistoryChanged;

		/// <summary>A history was emptied by Reset.</summary>
		public static event EventHandler ImageHistoryCleared;

		/// <summary>A read arrived and was added; it is the last entry of ReadHistory.</summary>
		public event SetupToolBusinessLayer.CodeHandler CodeReadArrived;

		/// <summary>An image arrived and was kept with its read.</summary>
		public event SetupToolBusinessLayer.SnapShotHandler SnapshotArrived;

		/// <summary>The image of the selected row is to be shown (null when it has none).</summary>
		public event SetupToolBusinessLayer.SnapShotHandler DisplaySnapshot;

		/// <summary>The read of the selected row is to be shown.</summary>
		public event SetupToolBusinessLayer.CodeHandler DisplayReadCode;

		/// <summary>The selected read has a burst of images to show in the film strip.</summary>
		public event InitBurstFilmStripHandler DisplayBurstFilmStrip;

		/// <summary>A cell of the grid was clicked.</summary>
		public event EventHandler CellMouseClick;

		#endregion

		#region Fields

		/// <summary>Reads kept at most; the oldest is dropped when a new one comes.</summary>
		private const int MaxHistory = 100;

		private const string IconColumn = "Icon";
		private const string ImageColumn = "Image";
		private const string TimeColumn = "Time";
		private const string CodeColumn = "Code";

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView dataGridViewHistory;
		private System.Windows.Forms.DataGridViewImageColumn columnIcon;
		private System.Windows.Forms.DataGridViewImageColumn columnImage;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnTime;
		private System.Windows.Forms.DataGridViewTextBoxColumn columnCode;

		private DataTableReadResults mTable;
		private ManagerBase mManager;

		private List<DataManReadResult> mReadHistory = new List<DataManReadResult>();
		private List<Snapshot> mImageHistory = new List<Snapshot>();
		private List<List<Snapshot>> mBurstHistory = new List<List<Snapshot>>();

		/// <summary>ResultID of ReadHistory[0]; ResultIDs count every read since the last Reset.</summary>
		private int mFirstResultID = 0;

		/// <summary>True while the selection is changed by code that shows the read itself.</summary>
		private bool mSilentSelection = false;

		#endregion

		#region Constructor

		public ReadResultHistory()
		{
			InitializeComponent();

			mTable = new DataTableReadResults("ReadResults");
			mTable.Columns.Add(IconColumn, typeof(Image));
			mTable.Columns.Add(ImageColumn, typeof(Image));
			mTable.Columns.Add(TimeColumn, typeof(string));
			mTable.Columns.Add(CodeColumn, typeof(string));
			dataGridViewHistory.DataSource = mTable;
			SetLanguage();
		}

		#endregion

		#region Properties

		/// <summary>The reads, oldest first.</summary>
		public List<DataManReadResult> ReadHistory
		{
			get { return mReadHistory; }
		}

		/// <summary>The first image of each read (null until one arrives), parallel to ReadHistory.</summary>
		public List<Snapshot> ImageHistory
		{
			get { return mImageHistory; }
		}

		/// <summary>All images of each read, parallel to ReadHistory.</summary>
		public List<List<Snapshot>> BurstHistory
		{
			get { return mBurstHistory; }
		}

		/// <summary>The selected grid row, or null.</summary>
		public DataGridViewRow SelectedRow
		{
			get { return dataGridViewHistory.SelectedRows.Count > 0 ? dataGridViewHistory.SelectedRows[0] : null; }
		}

		/// <summary>
		/// Image ID of the first image of the selected read's burst (of the newest read when none is
		/// selected); -1 when that read has no image.
		/// </summary>
		public int BurstID
		{
			get
			{
				int index = SelectedHistoryIndex(true);
				if (index < 0 || mBurstHistory[index].Count == 0)
					return -1;
				return mBurstHistory[index][0].ImageID;
			}
		}

		#endregion

		#region Init / UnInit / language

		/// <summary>
		/// Starts taking in the reads and images of the manager's device.
		/// </summary>
		public void Init(ManagerBase manager)
		{
			UnInit();
			mManager = manager;
			mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
			mManager.SnapshotArrived += new SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
		}

		/// <summary>
		/// Stops taking in reads; the history stays until Reset.
		/// </summary>
		public void UnInit()
		{
			if (mManager != null)
			{
				mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
				mManager.SnapshotArrived -= new SetupToolBusinessLayer.SnapShotHandler(mManager_SnapshotArrived);
				mManager = null;
			}
		}

		public void SetLanguage()
		{
			columnTime.HeaderText = UIResources.GetString("lblTimeStamp");
			columnCode.HeaderText = UIResources.GetString("htmlResult");
		}

		#endregion

		#region History

		/// <summary>
		/// Empties the history and tells every listener of ImageHistoryCleared.
		/// </summary>
		public void Reset()
		{
			mSilentSelection = true;
			mTable.Rows.Clear();
			mSilentSelection = false;
			mReadHistory.Clear();
			mImageHistory.Clear();
			mBurstHistory.Clear();
			mFirstResultID = 0;

			EventHandler handler = ImageHistoryCleared;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
		{
			if (IsDisposed || e.Result == null)
				return;

			if (mReadHistory.Count == MaxHistory)
			{
				DropOldest();
			}
			mReadHistory.Add(e.Result);
			mImageHistory.Add(null);
			mBurstHistory.Add(new List<Snapshot>());

			DataRowReadResult row = (DataRowReadResult)mTable.NewRow();
			row.ResultID = mFirstResultID + mReadHistory.Count - 1;
			row.Attributes = e.Result.MulticodeResults.Count > 1 ? ResultAttributes.Multicode : ResultAttributes.None;
			row[IconColumn] = row.Attributes == ResultAttributes.Multicode ? TableViewResources.Plus : TableViewResources.Blank;
			row[TimeColumn] = e.Result.TimeStamp.ToString("HH:mm:ss.fff");
			row[CodeColumn] = e.Result.CodeString;
			// A new read goes on top; the owner shows it as the newest read, so no older row stays
			// selected (the grid would otherwise select the first row it gets).
			mSilentSelection = true;
			mTable.Rows.InsertAt(row, 0);
			dataGridViewHistory.ClearSelection();
			mSilentSelection = false;

			SetupToolBusinessLayer.CodeHandler handler = CodeReadArrived;
			if (handler != null)
			{
				handler(this, e);
			}
			handler = ImageHistoryChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Keeps the image with the newest read of the same image ID, or with the newest read when
		/// none has that ID; the first image of a read is its history image.
		/// </summary>
		private void mManager_SnapshotArrived(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
		{
			if (IsDisposed || e.Snapshot == null || mReadHistory.Count == 0)
				return;

			int index = mReadHistory.Count - 1;
			for (int i = mReadHistory.Count - 1; i >= 0; i--)
			{
				if (mReadHistory[i].ImageID == e.Snapshot.ImageID)
				{
					index = i;
					break;
				}
			}
			mBurstHistory[index].Add(e.Snapshot);
			if (mImageHistory[index] == null)
			{
				mImageHistory[index] = e.Snapshot;
				DataRowReadResult row = FindRow(mFirstResultID + index);
				if (row != null && e.Snapshot.HasSnapshotImage)
				{
					row[ImageColumn] = new Bitmap(e.Snapshot.GetSnapshotImage(), 48, 36);
				}
			}

			SetupToolBusinessLayer.SnapShotHandler handler = SnapshotArrived;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void DropOldest()
		{
			DataRowReadResult row;
			while ((row = FindRow(mFirstResultID)) != null)
			{
				mTable.Rows.Remove(row);
			}
			mReadHistory.RemoveAt(0);
			mImageHistory.RemoveAt(0);
			mBurstHistory.RemoveAt(0);
			mFirstResultID++;
		}

		private DataRowReadResult FindRow(int resultID)
		{
			foreach (DataRowReadResult row in mTable.Rows)
			{
				if (row.ResultID == resultID)
					return row;
			}
			return null;
		}

		#endregion

		#region Selection

		/// <summary>
		/// History index of the selected row's read; with latestIfNone the newest read when no row
		/// is selected; -1 when there is none.
		/// </summary>
		private int SelectedHistoryIndex(bool latestIfNone)
		{
			DataGridViewRow selected = SelectedRow;
			if (selected == null)
				return latestIfNone ? mReadHistory.Count - 1 : -1;
			return RowResult(selected.Index).ResultID - mFirstResultID;
		}

		private DataRowReadResult RowResult(int rowIndex)
		{
			return (DataRowReadResult)((System.Data.DataRowView)dataGridViewHistory.Rows[rowIndex].DataBoundItem).Row;
		}

		/// <summary>
		/// Deselects every row; unless silent, the owner is told to show no image.
		/// </summary>
		public void ClearSelection(bool silent)
		{
			mSilentSelection = silent;
			dataGridViewHistory.ClearSelection();
			mSilentSelection = false;
		}

		/// <summary>
		/// Selects a row; silent when the caller shows the read itself.
		/// </summary>
		public void SetSelectedRow(int rowIndex, bool silent)
		{
			if (rowIndex < 0 || rowIndex >= dataGridViewHistory.Rows.Count)
				return;
			mSilentSelection = silent;
			dataGridViewHistory.ClearSelection();
			dataGridViewHistory.Rows[rowIndex].Selected = true;
			mSilentSelection = false;
		}

		/// <summary>
		/// True when the selected read (the newest with latestIfNone and no selection) has more than
		/// one image.
		/// </summary>
		public bool IsCurrentSelectionBurst(bool latestIfNone)
		{
			int index = SelectedHistoryIndex(latestIfNone);
			return index >= 0 && mBurstHistory[index].Count > 1;
		}

		/// <summary>
		/// The device keeps only the image of its last read at full resolution, so only that read
		/// (selected, or shown because nothing is selected) can be saved at full resolution.
		/// </summary>
		public bool IsPossibleToSaveFullResSelectedImage()
		{
			int index = SelectedHistoryIndex(true);
			return index >= 0 && index == mReadHistory.Count - 1;
		}

		/// <summary>
		/// True when the row is a multicode read shown expanded.
		/// </summary>
		public bool IsRowIconMinus(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= dataGridViewHistory.Rows.Count)
				return false;
			return (RowResult(rowIndex).Attributes & ResultAttributes.Expanded) != 0;
		}

		/// <summary>
		/// Adds or removes the code rows below a multicode row.
		/// </summary>
		private void ToggleExpanded(int rowIndex)
		{
			DataRowReadResult parent = RowResult(rowIndex);
			int tableIndex = mTable.Rows.IndexOf(parent);
			DataManReadResult result = mReadHistory[parent.ResultID - mFirstResultID];
			mSilentSelection = true;
			if ((parent.Attributes & ResultAttributes.Expanded) != 0)
			{
				while (tableIndex + 1 < mTable.Rows.Count
					&& (((DataRowReadResult)mTable.Rows[tableIndex + 1]).Attributes & ResultAttributes.SubResult) != 0)
				{
					mTable.Rows.RemoveAt(tableIndex + 1);
				}
				parent.Attributes = ResultAttributes.Multicode;
				parent[IconColumn] = TableViewResources.Plus;
			}
			else
			{
				int position = tableIndex + 1;
				foreach (DataManReadResult code in result.MulticodeResults)
				{
					DataRowReadResult row = (DataRowReadResult)mTable.NewRow();
					row.ResultID = parent.ResultID;
					row.Attributes = ResultAttributes.SubResult;
					row[IconColumn] = TableViewResources.Blank;
					row[TimeColumn] = string.Empty;
					row[CodeColumn] = code.CodeString;
					mTable.Rows.InsertAt(row, position++);
				}
				parent.Attributes = ResultAttributes.Multicode | ResultAttributes.Expanded;
				parent[IconColumn] = TableViewResources.Minus;
			}
			mSilentSelection = false;
		}

		#endregion

		#region Grid events

		/// <summary>
		/// Tells the owner to show the selected read, its image and, for a burst, its film strip.
		/// </summary>
		private void dataGridViewHistory_SelectionChanged(object sender, EventArgs e)
		{
			if (mSilentSelection)
				return;
			int index = SelectedHistoryIndex(false);
			Snapshot image = index < 0 ? null : mImageHistory[index];

			SetupToolBusinessLayer.SnapShotHandler display = DisplaySnapshot;
			if (display != null)
			{
				display(this, new SetupToolBusinessLayer.SnapShotEventArgs(image));
			}
			if (index < 0)
				return;

			SetupToolBusinessLayer.CodeHandler readCode = DisplayReadCode;
			if (readCode != null)
			{
				readCode(this, new SetupToolBusinessLayer.CodeReadEventArgs(mReadHistory[index]));
			}
			InitBurstFilmStripHandler burst = DisplayBurstFilmStrip;
			if (burst != null && mBurstHistory[index].Count > 1)
			{
				burst(this, new InitBurstFilmStripEventArgs(mBurstHistory[index], 0));
			}
		}

		private void dataGridViewHistory_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex == columnIcon.Index
				&& (RowResult(e.RowIndex).Attributes & ResultAttributes.Multicode) != 0)
			{
				ToggleExpanded(e.RowIndex);
			}
			EventHandler handler = CellMouseClick;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Edit menu

		/// <summary>
		/// The history cannot be edited, so cutting copies.
		/// </summary>
		public void Cut()
		{
			Copy();
		}

		/// <summary>
		/// Copies the codes of the selected rows, one per line.
		/// </summary>
		public void Copy()
		{
			if (!Visible || !dataGridViewHistory.Focused || dataGridViewHistory.SelectedRows.Count == 0)
				return;
			StringBuilder text = new StringBuilder();
			foreach (DataGridViewRow row in dataGridViewHistory.SelectedRows)
			{
				text.AppendLine(Convert.ToString(row.Cells[columnCode.Index].Value));
			}
			Clipboard.SetText(text.ToString());
		}

		/// <summary>
		/// Nothing in the history takes text.
		/// </summary>
		public void Paste()
		{
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnInit();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridViewHistory = new System.Windows.Forms.DataGridView();
			this.columnIcon = new System.Windows.Forms.DataGridViewImageColumn();
			this.columnImage = new System.Windows.Forms.DataGridViewImageColumn();
			this.columnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHistory)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridViewHistory
			// 
			this.dataGridViewHistory.AllowUserToAddRows = false;
			this.dataGridViewHistory.AllowUserToDeleteRows = false;
			this.dataGridViewHistory.AllowUserToResizeRows = false;
			this.dataGridViewHistory.AutoGenerateColumns = false;
			this.dataGridViewHistory.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridViewHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.columnIcon,
			this.columnImage,
			this.columnTime,
			this.columnCode});
			this.dataGridViewHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewHistory.Location = new System.Drawing.Point(0, 0);
			this.dataGridViewHistory.MultiSelect = false;
			this.dataGridViewHistory.Name = "dataGridViewHistory";
			this.dataGridViewHistory.ReadOnly = true;
			this.dataGridViewHistory.RowHeadersVisible = false;
			this.dataGridViewHistory.RowTemplate.Height = 38;
			this.dataGridViewHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewHistory.Size = new System.Drawing.Size(505, 133);
			this.dataGridViewHistory.TabIndex = 0;
			this.dataGridViewHistory.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewHistory_CellMouseClick);
			this.dataGridViewHistory.SelectionChanged += new System.EventHandler(this.dataGridViewHistory_SelectionChanged);
			// 
			// columnIcon
			// 
			this.columnIcon.DataPropertyName = "Icon";
			this.columnIcon.HeaderText = "";
			this.columnIcon.Name = "columnIcon";
			this.columnIcon.ReadOnly = true;
			this.columnIcon.Width = 20;
			// 
			// columnImage
			// 
			this.columnImage.DataPropertyName = "Image";
			this.columnImage.HeaderText = "";
			this.columnImage.Name = "columnImage";
			this.columnImage.ReadOnly = true;
			this.columnImage.Width = 52;
			// 
			// columnTime
			// 
			this.columnTime.DataPropertyName = "Time";
			this.columnTime.HeaderText = "Time stamp";
			this.columnTime.Name = "columnTime";
			this.columnTime.ReadOnly = true;
			this.columnTime.Width = 90;
			// 
			// columnCode
			// 
			this.columnCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnCode.DataPropertyName = "Code";
			this.columnCode.HeaderText = "Result";
			this.columnCode.Name = "columnCode";
			this.columnCode.ReadOnly = true;
			// 
			// ReadResultHistory
			// 
			this.Controls.Add(this.dataGridViewHistory);
			this.Name = "ReadResultHistory";
			this.Size = new System.Drawing.Size(505, 133);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewHistory)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
