/*
 * Checks a typed developer key by writing it to the current user's registry under the path and
 * value name that SecurityKey exposes, then loading a fresh SecurityKey and reading its
 * EmulatorLicensed flag. An accepted key stays stored and closes the dialog with OK. A refused key
 * puts back the earlier registry value, and a refusal or any exception keeps the dialog open with
 * the refusal message and the typed key selected for retyping.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Asks for the developer key. OK stores the typed key where SecurityKey reads it and checks
	/// it there; a key that does not pass is taken back out, the dialog says so and stays open.
	/// </summary>
	public class DeveloperModeDialog : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private Label labelKey;
		private TextBox textBoxKey;
		private Label labelResult;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion

		#region Constructors

		public DeveloperModeDialog()
		{
			InitializeComponent();
			Text = UIResources.GetString("DeveloperModeDialogName");
			labelKey.Text = UIResources.GetString("lblDeveloperKey");
			buttonOK.Text = UIResources.GetString("OK");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Stores the key for SecurityKey and checks it; a refused key is removed again and the
		/// value stored before is put back. True when the key passed.
		/// </summary>
		private bool StoreAndCheckKey(string key)
		{
			using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(SecurityKey.RegistryKeyPath))
			{
				// Read before writing so that a refused key can be undone; null means no value
				// existed.
				object previous = registryKey.GetValue(SecurityKey.RegistryValueName);
				registryKey.SetValue(SecurityKey.RegistryValueName, key);
				SecurityKey check = new SecurityKey();
				check.LoadFromRegistry();
				if (check.EmulatorLicensed)
					return true;
				// Restores the earlier value, or deletes the new one when none existed; passing
				// false lets DeleteValue return quietly if the value is already missing.
				if (previous != null)
					registryKey.SetValue(SecurityKey.RegistryValueName, previous);
				else
					registryKey.DeleteValue(SecurityKey.RegistryValueName, false);
				return false;
			}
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

		#region Event handlers

		private void buttonOK_Click(object sender, EventArgs e)
		{
			bool accepted = false;
			try
			{
				accepted = StoreAndCheckKey(textBoxKey.Text);
			}
			catch (Exception ex)
			{
				// Any exception from the registry or the check is logged and then handled like a
				// refused key.
				Debug.print(this, DebugLevels.Error, ex);
			}
			if (accepted)
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				labelResult.Text = UIResources.GetString("DeveloperKeyRefused");
				textBoxKey.SelectAll();
				textBoxKey.Focus();
			}
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelKey = new System.Windows.Forms.Label();
			this.textBoxKey = new System.Windows.Forms.TextBox();
			this.labelResult = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelKey
			// 
			this.labelKey.AutoSize = true;
			this.labelKey.Location = new System.Drawing.Point(12, 15);
			this.labelKey.Name = "labelKey";
			this.labelKey.TabIndex = 0;
			// 
			// textBoxKey
			// 
			this.textBoxKey.Location = new System.Drawing.Point(12, 34);
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.Size = new System.Drawing.Size(296, 20);
			this.textBoxKey.TabIndex = 1;
			this.textBoxKey.UseSystemPasswordChar = true;
			// 
			// labelResult
			// 
			this.labelResult.ForeColor = System.Drawing.Color.Red;
			this.labelResult.Location = new System.Drawing.Point(12, 60);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(296, 18);
			this.labelResult.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(152, 84);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(233, 84);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// DeveloperModeDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 119);
			this.Controls.Add(this.labelKey);
			this.Controls.Add(this.textBoxKey);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeveloperModeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
