/*
 * Shows the connected device's information as read-only text. Init gets a
 * PublicDeviceInfoCollection through GetInfo, clears the box and lets the collection Export into
 * this form, which receives each item through ITextBuilder.WriteLine as one appended line. The
 * constructor leaves the title and button text unset, so SetText must be called to localize them.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Shows the connected device's public information (PublicDeviceInfoCollection), one line
	/// per item in the order of its Export.
	/// </summary>
	public class SystemInfo : Form, ITextBuilder
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private TextBox textBoxInfo;
		private Button buttonClose;

		#endregion

		#region Constructors

		public SystemInfo()
		{
			InitializeComponent();
		}

		#endregion

		#region Public methods

		/// <summary>Reads the device's information from the manager's setup and lists it.</summary>
		public void Init(ManagerBase manager, bool developerMode)
		{
			PublicDeviceInfoCollection deviceInfo;
			PublicDeviceInfoCollection.GetInfo(manager, developerMode, out deviceInfo);
			// Cleared so that a second Init replaces the list rather than adding to it.
			textBoxInfo.Clear();
			deviceInfo.Export(this);
		}

		public void SetText()
		{
			Text = UIResources.GetString("SystemInfoDialogName");
			buttonClose.Text = UIResources.GetString("ProgressDialogCancelButtonCloseText");
		}

		#endregion

		#region Private methods

		/// <summary>Adds one line; the caption is a format with the value's place in it.</summary>
		void ITextBuilder.WriteLine(string caption, string value)
		{
			// The caption is the format string, so the caption "Serial: {0}" with the value "42"
			// gives the line "Serial: 42"; a caption without {0} drops the value.
			textBoxInfo.AppendText(String.Format(caption, value) + Environment.NewLine);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.textBoxInfo = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxInfo
			// 
			this.textBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxInfo.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxInfo.Location = new System.Drawing.Point(12, 12);
			this.textBoxInfo.Multiline = true;
			this.textBoxInfo.Name = "textBoxInfo";
			this.textBoxInfo.ReadOnly = true;
			this.textBoxInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxInfo.Size = new System.Drawing.Size(436, 280);
			this.textBoxInfo.TabIndex = 0;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(373, 300);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// SystemInfo
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(460, 335);
			this.Controls.Add(this.textBoxInfo);
			this.Controls.Add(this.buttonClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "SystemInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
