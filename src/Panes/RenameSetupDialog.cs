/*
 * Shows a setup's current name preselected in a text box capped at 32 characters, applies
 * localized captions, and returns the trimmed entry through SetupName; UnInit passes cleanup to
 * the base dialog.
 */
using Cognex.GalnoRia.DataMan.UI.Panes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class RenameSetupDialog : DialogBase
    {
        private Container components;
        private GroupBox groupBoxEnterNewName;
        private TextBox textBoxSetupName;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.groupBoxEnterNewName = new System.Windows.Forms.GroupBox();
            this.textBoxSetupName = new System.Windows.Forms.TextBox();
            this.panelOK.SuspendLayout();
            this.groupBoxEnterNewName.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOK
            // 
            this.panelOK.Location = new System.Drawing.Point(0, 110);
            this.panelOK.Size = new System.Drawing.Size(266, 32);
            // 
            // groupBoxEnterNewName
            // 
            this.groupBoxEnterNewName.Controls.Add(this.textBoxSetupName);
            this.groupBoxEnterNewName.Location = new System.Drawing.Point(4, 38);
            this.groupBoxEnterNewName.Name = "groupBoxEnterNewName";
            this.groupBoxEnterNewName.Size = new System.Drawing.Size(258, 70);
            this.groupBoxEnterNewName.TabIndex = 101;
            this.groupBoxEnterNewName.TabStop = false;
            this.groupBoxEnterNewName.Text = "Enter New Name";
            // 
            // textBoxSetupName
            // 
            this.textBoxSetupName.Location = new System.Drawing.Point(8, 19);
            this.textBoxSetupName.MaxLength = 32;
            this.textBoxSetupName.Name = "textBoxSetupName";
            this.textBoxSetupName.Size = new System.Drawing.Size(241, 20);
            this.textBoxSetupName.TabIndex = 0;
            // 
            // RenameSetupDialog
            // 
            this.ClientSize = new System.Drawing.Size(266, 142);
            this.Controls.Add(this.groupBoxEnterNewName);
            this.Name = "RenameSetupDialog";
            this.Controls.SetChildIndex(this.groupBoxEnterNewName, 0);
            this.Controls.SetChildIndex(this.panelOK, 0);
            this.panelOK.ResumeLayout(false);
            this.groupBoxEnterNewName.ResumeLayout(false);
            this.groupBoxEnterNewName.PerformLayout();
            this.ResumeLayout(false);
        }

        public RenameSetupDialog(string currentName)
        {
            InitializeComponent();
            // Must follow InitializeComponent, since SetLanguage writes to the group box it
            // creates.
            this.Init();
            this.textBoxSetupName.Text = currentName;
            // Selecting all the text lets typing replace the old name at once.
            this.ActiveControl = textBoxSetupName;
            textBoxSetupName.SelectAll();
        }

        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("RenameSetupDialogName");
            this.TitleText = UIResources.GetString("RenameSetupDialogName");
            this.groupBoxEnterNewName.Text = UIResources.GetString("gbEnterNewName");
        }
        
        private void Init()
        {
            SetLanguage();
        }

        public void UnInit()
        {
            UnInitDialogBase();
        }
        
        public string SetupName
        {
            // Trimming turns "  A1 " into "A1" and an all-space entry into an empty string.
            get { return textBoxSetupName.Text.Trim(); }
        }
    }
}
