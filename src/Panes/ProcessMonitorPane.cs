/*
 * Lists the reads a manager reports and keeps running statistics next to them. Setting Manager
 * moves the CodeReadArrived subscription from the old manager to the new one. Each arriving read
 * updates the five statistic rows and inserts a line at the top of the read list, which is capped
 * at MaxListedReads. The good-read and no-read counts are kept in the pane and reset by
 * ClearStatistics, at construction and whenever a process-monitor watch starts. The other three
 * rows are copied from the totals carried by each read.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// The pane of a process-monitor connection: it watches the reader at work without changing
	/// it, listing the reads as they arrive (newest on top) and counting good reads and no-reads,
	/// next to the reader's own totals of missed triggers, trigger overruns and buffer overflows
	/// as the last read reported them.
	/// </summary>
	public class ProcessMonitorPane : PaneBase
	{
		#region Fields

		/// <summary>Reads listed at most; the oldest line goes when a new one comes.</summary>
		private const int MaxListedReads = 100;

		/// <summary>
		/// Null means no manager, and no reads arrive.
		/// </summary>
		private ManagerBase mManager = null;

		/// <summary>
		/// These count only the reads seen since the last ClearStatistics, unlike the reader totals
		/// shown in the other rows.
		/// </summary>
		private int mGoodReads = 0;
		private int mNoReads = 0;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Label labelState;
		private System.Windows.Forms.GroupBox groupBoxStatistics;
		private System.Windows.Forms.ListView listViewStatistics;
		private System.Windows.Forms.ColumnHeader columnHeaderStatistic;
		private System.Windows.Forms.ColumnHeader columnHeaderCount;
		private System.Windows.Forms.ListView listViewReads;
		private System.Windows.Forms.ColumnHeader columnHeaderTime;
		private System.Windows.Forms.ColumnHeader columnHeaderCode;

		private ListViewItem itemGoodReads;
		private ListViewItem itemNoReads;
		private ListViewItem itemMissedTriggers;
		private ListViewItem itemTriggerOverruns;
		private ListViewItem itemBufferOverflows;

		#endregion

		public ProcessMonitorPane(IMainGuiManager mainGuiManager)
			: base(mainGuiManager)
		{
			InitializeComponent();
			// The main window recognizes this pane by its title, so the title is this resource.
			this.Text = TitleText = UIResources.GetString("ProcessMonitorPaneName");
			// SetLanguage replaces the English designer texts of the rows and columns with
			// resource strings. It can run only now, because the rows are created in
			// InitializeComponent.
			SetLanguage();
			ClearStatistics();
		}

		public override void SetLanguage()
		{
			this.Text = TitleText = UIResources.GetString("ProcessMonitorPaneName");
			groupBoxStatistics.Text = UIResources.GetString("GBStatus");
			columnHeaderTime.Text = UIResources.GetString("lblTimeStamp");
			columnHeaderCode.Text = UIResources.GetString("htmlResult");
			itemGoodReads.Text = UIResources.GetString("lblSysReadCode");
			itemNoReads.Text = UIResources.GetString("lblSysNoRead");
			itemMissedTriggers.Text = UIResources.GetString("lblProcessMonitorMissedTriggers");
			itemTriggerOverruns.Text = UIResources.GetString("lblSysTriggerOverrun");
			itemBufferOverflows.Text = UIResources.GetString("lblSysBufferOverflow");
		}

		/// <summary>
		/// Shows whether the connection watches the reader as a process monitor; a new watch starts
		/// with empty counts and list.
		/// </summary>
		public void SetProcessMonitorState(bool processMonitor)
		{
			// Turning the watch off leaves the counts and the list as they are, so the last
			// results stay visible.
			labelState.Text = UIResources.GetString(processMonitor ? "lblProcessMonitorOn" : "lblProcessMonitorOff");
			if (processMonitor)
			{
				ClearStatistics();
			}
		}

		/// <summary>
		/// This is the dockstyle that the pane was designed to have
		/// </summary>
		[Description("This is the dockstyle that the pane was designed to have")]
		[Browsable(true)]
		[Category("Layout")]
		public override DockStyle RecommendedDockStyle
		{
			get { return DockStyle.Fill; }
		}

		/// <summary>
		/// The manager whose reads are shown; null stops the watch.
		/// </summary>
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnly(true)]
		[Browsable(false)]
		public override ManagerBase Manager
		{
			get { return mManager; }
			set
			{
				if (mManager != null)
				{
					// The old manager is unhooked before the switch, so a replaced manager no
					// longer updates this pane. A new delegate works for removal because delegates
					// with the same target and method compare equal.
					mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
				}
				mManager = value;
				if (mManager != null)
				{
					mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
				}
			}
		}

		#region Statistics

		private void ClearStatistics()
		{
			mGoodReads = mNoReads = 0;
			listViewReads.Items.Clear();
			foreach (ListViewItem item in listViewStatistics.Items)
			{
				// Each statistic row is built with two cells, and index 1 is the count column.
				item.SubItems[1].Text = "0";
			}
		}

		/// <summary>
		/// A read with a passed or partial status counts as good, any other as a no-read.
		/// </summary>
		private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
		{
			// A read that arrives after the pane is disposed, or one without a result, changes
			// nothing.
			if (IsDisposed || e.Result == null)
				return;
			DataManReadResult result = e.Result;
			bool good = result.GeneralStatus == DataManResultAvailability.Passed
				|| result.GeneralStatus == DataManResultAvailability.Partial;
			if (good)
			{
				mGoodReads++;
			}
			else
			{
				mNoReads++;
			}
			// The good-read and no-read cells show the pane's own counts. The other three are
			// overwritten with the reader's totals from this read rather than added up.
			itemGoodReads.SubItems[1].Text = mGoodReads.ToString(CultureInfo.CurrentCulture);
			itemNoReads.SubItems[1].Text = mNoReads.ToString(CultureInfo.CurrentCulture);
			itemMissedTriggers.SubItems[1].Text = result.TotalMissedTriggers.ToString(CultureInfo.CurrentCulture);
			itemTriggerOverruns.SubItems[1].Text = result.TotalTriggerOverruns.ToString(CultureInfo.CurrentCulture);
			itemBufferOverflows.SubItems[1].Text = result.TotalBufferOverflows.ToString(CultureInfo.CurrentCulture);

			// The time is shown to the millisecond, for example 14:03:07.250.
			ListViewItem read = new ListViewItem(result.TimeStamp.ToString("HH:mm:ss.fff", CultureInfo.CurrentCulture));
			read.SubItems.Add(good ? result.CodeString : UIResources.GetString("lblSysNoRead"));
			// The newest read goes to index 0. Once the list holds 101 lines, the line at index
			// 100, which is the oldest, is removed, leaving 100.
			listViewReads.Items.Insert(0, read);
			if (listViewReads.Items.Count > MaxListedReads)
			{
				listViewReads.Items.RemoveAt(MaxListedReads);
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Setting Manager to null unhooks CodeReadArrived, so the manager stops calling
				// into the disposed pane.
				Manager = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
			this.labelState = new System.Windows.Forms.Label();
			this.groupBoxStatistics = new System.Windows.Forms.GroupBox();
			this.listViewStatistics = new System.Windows.Forms.ListView();
			this.columnHeaderStatistic = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCount = new System.Windows.Forms.ColumnHeader();
			this.listViewReads = new System.Windows.Forms.ListView();
			this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCode = new System.Windows.Forms.ColumnHeader();
			this.itemGoodReads = new System.Windows.Forms.ListViewItem(new string[] { "Read code", "0" });
			this.itemNoReads = new System.Windows.Forms.ListViewItem(new string[] { "No read", "0" });
			this.itemMissedTriggers = new System.Windows.Forms.ListViewItem(new string[] { "Missed triggers", "0" });
			this.itemTriggerOverruns = new System.Windows.Forms.ListViewItem(new string[] { "Trigger overrun", "0" });
			this.itemBufferOverflows = new System.Windows.Forms.ListViewItem(new string[] { "Buffer overflow", "0" });
			this.panelBack.SuspendLayout();
			this.groupBoxStatistics.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.listViewReads);
			this.panelBack.Controls.Add(this.groupBoxStatistics);
			this.panelBack.Controls.Add(this.labelState);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 408);
			this.panelBack.TabIndex = 1;
			// 
			// labelState
			// 
			this.labelState.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelState.Location = new System.Drawing.Point(0, 0);
			this.labelState.Name = "labelState";
			this.labelState.Size = new System.Drawing.Size(464, 24);
			this.labelState.TabIndex = 0;
			this.labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxStatistics
			// 
			this.groupBoxStatistics.Controls.Add(this.listViewStatistics);
			this.groupBoxStatistics.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxStatistics.Location = new System.Drawing.Point(0, 24);
			this.groupBoxStatistics.Name = "groupBoxStatistics";
			this.groupBoxStatistics.Size = new System.Drawing.Size(464, 128);
			this.groupBoxStatistics.TabIndex = 1;
			this.groupBoxStatistics.TabStop = false;
			this.groupBoxStatistics.Text = "Status";
			// 
			// listViewStatistics
			// 
			this.listViewStatistics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderStatistic,
			this.columnHeaderCount});
			this.listViewStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewStatistics.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewStatistics.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
			this.itemGoodReads,
			this.itemNoReads,
			this.itemMissedTriggers,
			this.itemTriggerOverruns,
			this.itemBufferOverflows});
			this.listViewStatistics.Location = new System.Drawing.Point(3, 16);
			this.listViewStatistics.Name = "listViewStatistics";
			this.listViewStatistics.Size = new System.Drawing.Size(458, 109);
			this.listViewStatistics.TabIndex = 0;
			this.listViewStatistics.UseCompatibleStateImageBehavior = false;
			this.listViewStatistics.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderStatistic
			// 
			this.columnHeaderStatistic.Width = 200;
			// 
			// columnHeaderCount
			// 
			this.columnHeaderCount.Width = 100;
			// 
			// listViewReads
			// 
			this.listViewReads.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderTime,
			this.columnHeaderCode});
			this.listViewReads.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewReads.FullRowSelect = true;
			this.listViewReads.Location = new System.Drawing.Point(0, 152);
			this.listViewReads.Name = "listViewReads";
			this.listViewReads.Size = new System.Drawing.Size(464, 256);
			this.listViewReads.TabIndex = 2;
			this.listViewReads.UseCompatibleStateImageBehavior = false;
			this.listViewReads.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderTime
			// 
			this.columnHeaderTime.Text = "Time stamp";
			this.columnHeaderTime.Width = 100;
			// 
			// columnHeaderCode
			// 
			this.columnHeaderCode.Text = "Result";
			this.columnHeaderCode.Width = 340;
			// 
			// ProcessMonitorPane
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "ProcessMonitorPane";
			this.Size = new System.Drawing.Size(464, 440);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.groupBoxStatistics.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
