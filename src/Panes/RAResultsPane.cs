using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// The right-hand detailed result panel: the code string of the last read and its details
	/// (status, symbology, decode time, arrival time), with one line per code of a multicode read.
	/// The main window hands it each result as the read-result history takes it in.
	/// </summary>
	public class RAResultsPane : UserControl
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBoxResult;
		private System.Windows.Forms.TextBox textBoxCode;
		private System.Windows.Forms.ListView listViewDetails;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderValue;

		private ManagerBase mManager;

		#endregion

		public RAResultsPane()
		{
			InitializeComponent();
			SetLanguage();
		}

		/// <summary>
		/// The manager of the connected device; null on disconnect, which empties the panel.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public ManagerBase Manager
		{
			get { return mManager; }
			set
			{
				mManager = value;
				if (value == null)
				{
					Clear();
				}
			}
		}

		private void SetLanguage()
		{
			groupBoxResult.Text = UIResources.GetString("gbSelectedReadResult");
			columnHeaderName.Text = UIResources.GetString("htmlResult");
		}

		#region Public methods

		/// <summary>
		/// Shows one read result; a multicode read lists each of its codes after the details.
		/// </summary>
		public void DoCurrentCode(DataManReadResult result)
		{
			Clear();
			if (result == null)
				return;

			textBoxCode.Text = result.CodeString;
			listViewDetails.BeginUpdate();
			AddDetail("GBStatus", result.GeneralStatusName);
			AddDetail("htmlSymbology", result.Symbology);
			AddDetail("DecodeTime", result.DecodeTime.ToString(CultureInfo.CurrentCulture) + " ms");
			AddDetail("lblTimeStamp", result.TimeStamp.ToString("G", CultureInfo.CurrentCulture));
			// Sub-results are numbered from 1 in the order the device sent them.
			for (int i = 0; i < result.MulticodeResults.Count; i++)
			{
				DataManReadResult code = result.MulticodeResults[i];
				ListViewItem item = new ListViewItem((i + 1).ToString(CultureInfo.CurrentCulture));
				item.SubItems.Add(code.CodeString + " (" + code.Symbology + ")");
				listViewDetails.Items.Add(item);
			}
			listViewDetails.EndUpdate();
		}

		/// <summary>
		/// Empties the panel.
		/// </summary>
		public void Clear()
		{
			textBoxCode.Text = string.Empty;
			listViewDetails.Items.Clear();
		}

		/// <summary>
		/// The code box is read-only, so cutting copies the selection and leaves the text.
		/// </summary>
		public void Cut()
		{
			Copy();
		}

		public void Copy()
		{
			if (Visible && textBoxCode.Focused && textBoxCode.SelectionLength > 0)
			{
				textBoxCode.Copy();
			}
		}

		/// <summary>
		/// Nothing here takes text: the panel only shows results.
		/// </summary>
		public void Paste()
		{
		}

		#endregion

		private void AddDetail(string nameKey, string value)
		{
			ListViewItem item = new ListViewItem(UIResources.GetString(nameKey));
			item.SubItems.Add(value);
			listViewDetails.Items.Add(item);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			this.groupBoxResult = new System.Windows.Forms.GroupBox();
			this.textBoxCode = new System.Windows.Forms.TextBox();
			this.listViewDetails = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
			this.groupBoxResult.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxResult
			// 
			this.groupBoxResult.Controls.Add(this.listViewDetails);
			this.groupBoxResult.Controls.Add(this.textBoxCode);
			this.groupBoxResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxResult.Location = new System.Drawing.Point(0, 0);
			this.groupBoxResult.Name = "groupBoxResult";
			this.groupBoxResult.Size = new System.Drawing.Size(240, 320);
			this.groupBoxResult.TabIndex = 0;
			this.groupBoxResult.TabStop = false;
			this.groupBoxResult.Text = "Selected read result";
			// 
			// textBoxCode
			// 
			this.textBoxCode.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxCode.Location = new System.Drawing.Point(3, 16);
			this.textBoxCode.Multiline = true;
			this.textBoxCode.Name = "textBoxCode";
			this.textBoxCode.ReadOnly = true;
			this.textBoxCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxCode.Size = new System.Drawing.Size(234, 64);
			this.textBoxCode.TabIndex = 0;
			// 
			// listViewDetails
			// 
			this.listViewDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderName,
			this.columnHeaderValue});
			this.listViewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewDetails.FullRowSelect = true;
			this.listViewDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewDetails.Location = new System.Drawing.Point(3, 80);
			this.listViewDetails.Name = "listViewDetails";
			this.listViewDetails.Size = new System.Drawing.Size(234, 237);
			this.listViewDetails.TabIndex = 1;
			this.listViewDetails.UseCompatibleStateImageBehavior = false;
			this.listViewDetails.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Result";
			this.columnHeaderName.Width = 90;
			// 
			// columnHeaderValue
			// 
			this.columnHeaderValue.Text = "";
			this.columnHeaderValue.Width = 140;
			// 
			// RAResultsPane
			// 
			this.Controls.Add(this.groupBoxResult);
			this.Name = "RAResultsPane";
			this.Size = new System.Drawing.Size(240, 320);
			this.groupBoxResult.ResumeLayout(false);
			this.groupBoxResult.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
