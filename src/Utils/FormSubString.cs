using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// Dialog that asks for the part of the read string a sub-string token takes: a start
	/// position and a length. <see cref="SubStringText"/> holds them as "start,length", the form
	/// written inside the token; it is empty until a range is given.
	/// </summary>
	public class FormSubString : Form
	{
		#region Fields

		private TableLayoutPanel tableLayoutPanel;
		private Label labelStart;
		private Label labelLength;
		private NumericUpDown numericUpDownStart;
		private NumericUpDown numericUpDownLength;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// This stays empty until the setter gets a valid range or OK is pressed.
		/// </summary>
		private string mSubStringText = string.Empty;

		#endregion

		public FormSubString()
		{
			InitializeComponent();
			SetLanguage();
		}

		#region Properties

		/// <summary>
		/// The range as "start,length" (blanks around the numbers allowed), or empty. Text that is
		/// not two whole numbers, a start of at least 0 and a length of at least 1, within the
		/// limits of the fields, is stored as empty.
		/// </summary>
		public string SubStringText
		{
			get { return mSubStringText; }
			set
			{
				int start;
				int length;
				// Invalid text leaves both fields unchanged and only empties the stored text.
				if (TryCut(value, out start, out length))
				{
					numericUpDownStart.Value = start;
					numericUpDownLength.Value = length;
					// The text is rebuilt, so " 3 , 5" is stored as "3,5".
					mSubStringText = start.ToString(CultureInfo.InvariantCulture) + "," + length.ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					mSubStringText = string.Empty;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>Re-reads the texts of the dialog from the string tables.</summary>
		public void SetLanguage()
		{
			Text = UIResources.GetString("btnSubStringRange");
			labelStart.Text = UIResources.GetString("lblMSVStartPosition");
			labelLength.Text = UIResources.GetString("lblMSVLength");
			buttonOK.Text = UIResources.GetString("OK");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		private bool TryCut(string text, out int start, out int length)
		{
			start = 0;
			length = 0;
			if (text == null)
			{
				return false;
			}
			string[] parts = text.Split(',');
			// NumberStyles.None allows no sign or blanks, so "-1" and "+2" fail. Trim only removes
			// blanks around each number. "2,10" gives 2 and 10. "2,0" fails, because the length
			// must be at least 1, and "2,10,3" fails, because it has three parts. The limits are
			// 0..9999 for start and 1..9999 for length.
			return parts.Length == 2
				&& int.TryParse(parts[0].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out start)
				&& int.TryParse(parts[1].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out length)
				&& start >= numericUpDownStart.Minimum && start <= numericUpDownStart.Maximum
				&& length >= numericUpDownLength.Minimum && length <= numericUpDownLength.Maximum;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// This goes through the setter so the stored text takes the "start,length" form. Both
			// fields hold whole numbers within their limits, so the cast loses nothing.
			SubStringText = ((int)numericUpDownStart.Value).ToString(CultureInfo.InvariantCulture) + ","
				+ ((int)numericUpDownLength.Value).ToString(CultureInfo.InvariantCulture);
		}

		#endregion

		#region Designer Generated Code

		private void InitializeComponent()
		{
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.labelStart = new System.Windows.Forms.Label();
			this.labelLength = new System.Windows.Forms.Label();
			this.numericUpDownStart = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownLength = new System.Windows.Forms.NumericUpDown();
			this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLength)).BeginInit();
			this.flowLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.labelStart, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.numericUpDownStart, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.labelLength, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.numericUpDownLength, 1, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(8, 8);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel.Size = new System.Drawing.Size(248, 60);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// labelStart
			// 
			this.labelStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelStart.AutoSize = true;
			this.labelStart.Name = "labelStart";
			this.labelStart.TabIndex = 0;
			// 
			// numericUpDownStart
			// 
			this.numericUpDownStart.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numericUpDownStart.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numericUpDownStart.Name = "numericUpDownStart";
			this.numericUpDownStart.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownStart.TabIndex = 1;
			// 
			// labelLength
			// 
			this.labelLength.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelLength.AutoSize = true;
			this.labelLength.Name = "labelLength";
			this.labelLength.TabIndex = 2;
			// 
			// numericUpDownLength
			// 
			this.numericUpDownLength.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
			this.numericUpDownLength.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownLength.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownLength.Name = "numericUpDownLength";
			this.numericUpDownLength.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownLength.TabIndex = 3;
			// 
			// flowLayoutPanelButtons
			// 
			this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
			this.flowLayoutPanelButtons.Controls.Add(this.buttonOK);
			this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanelButtons.Location = new System.Drawing.Point(8, 68);
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Size = new System.Drawing.Size(248, 32);
			this.flowLayoutPanelButtons.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			// 
			// FormSubString
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(264, 108);
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.flowLayoutPanelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSubString";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLength)).EndInit();
			this.flowLayoutPanelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
