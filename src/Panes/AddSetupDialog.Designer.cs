using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class AddSetupDialog : DialogBase
    {
        //the format string for the new setup name, the index goes in the {}.
        private const string NEW_SETUP_NAME = "Setup {0}";

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxInitSetup = new System.Windows.Forms.GroupBox();
            this.labelSetupName = new System.Windows.Forms.Label();
            this.textBoxSetupName = new System.Windows.Forms.TextBox();
            this.comboBoxCopyFromSetup = new System.Windows.Forms.ComboBox();
            this.radioButtonCopySetup = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaults = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelOK.SuspendLayout();
            this.groupBoxInitSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOK
            // 
            this.panelOK.Controls.Add(this.buttonCancel);
            this.panelOK.Location = new System.Drawing.Point(0, 140);
            this.panelOK.Size = new System.Drawing.Size(364, 46);
            this.panelOK.TabIndex = 1;
            this.panelOK.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelOK.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(196, 11);
            this.buttonOK.TabIndex = 0;
            // 
            // groupBoxInitSetup
            // 
            this.groupBoxInitSetup.Controls.Add(this.labelSetupName);
            this.groupBoxInitSetup.Controls.Add(this.textBoxSetupName);
            this.groupBoxInitSetup.Controls.Add(this.comboBoxCopyFromSetup);
            this.groupBoxInitSetup.Controls.Add(this.radioButtonCopySetup);
            this.groupBoxInitSetup.Controls.Add(this.radioButtonDefaults);
            this.groupBoxInitSetup.Location = new System.Drawing.Point(4, 38);
            this.groupBoxInitSetup.Name = "groupBoxInitSetup";
            this.groupBoxInitSetup.Size = new System.Drawing.Size(356, 96);
            this.groupBoxInitSetup.TabIndex = 0;
            this.groupBoxInitSetup.TabStop = false;
            this.groupBoxInitSetup.Text = "Initialize New Setup";
            // 
            // labelSetupName
            // 
            this.labelSetupName.AutoSize = true;
            this.labelSetupName.Location = new System.Drawing.Point(20, 68);
            this.labelSetupName.Name = "labelSetupName";
            this.labelSetupName.Size = new System.Drawing.Size(35, 13);
            this.labelSetupName.TabIndex = 5;
            this.labelSetupName.Text = "Name";
            // 
            // textBoxSetupName
            // 
            this.textBoxSetupName.Location = new System.Drawing.Point(199, 65);
            this.textBoxSetupName.MaxLength = 32;
            this.textBoxSetupName.Name = "textBoxSetupName";
            this.textBoxSetupName.Size = new System.Drawing.Size(151, 20);
            this.textBoxSetupName.TabIndex = 2;
            // 
            // comboBoxCopyFromSetup
            // 
            this.comboBoxCopyFromSetup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCopyFromSetup.FormattingEnabled = true;
            this.comboBoxCopyFromSetup.Location = new System.Drawing.Point(199, 38);
            this.comboBoxCopyFromSetup.Name = "comboBoxCopyFromSetup";
            this.comboBoxCopyFromSetup.Size = new System.Drawing.Size(151, 21);
            this.comboBoxCopyFromSetup.TabIndex = 1;
            // 
            // radioButtonCopySetup
            // 
            this.radioButtonCopySetup.AutoSize = true;
            this.radioButtonCopySetup.Location = new System.Drawing.Point(23, 42);
            this.radioButtonCopySetup.Name = "radioButtonCopySetup";
            this.radioButtonCopySetup.Size = new System.Drawing.Size(135, 17);
            this.radioButtonCopySetup.TabIndex = 4;
            this.radioButtonCopySetup.Text = "Copy values from setup";
            this.radioButtonCopySetup.UseVisualStyleBackColor = true;
            this.radioButtonCopySetup.CheckedChanged += new System.EventHandler(this.radioButtonCopySetup_CheckedChanged);
            // 
            // radioButtonDefaults
            // 
            this.radioButtonDefaults.AutoSize = true;
            this.radioButtonDefaults.Checked = true;
            this.radioButtonDefaults.Location = new System.Drawing.Point(23, 19);
            this.radioButtonDefaults.Name = "radioButtonDefaults";
            this.radioButtonDefaults.Size = new System.Drawing.Size(86, 17);
            this.radioButtonDefaults.TabIndex = 0;
            this.radioButtonDefaults.TabStop = true;
            this.radioButtonDefaults.Text = "Use Defaults";
            this.radioButtonDefaults.UseVisualStyleBackColor = true;
            this.radioButtonDefaults.CheckedChanged += new System.EventHandler(this.radioButtonDefaults_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(277, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AddSetupDialog
            // 
            this.ClientSize = new System.Drawing.Size(364, 186);
            this.Controls.Add(this.groupBoxInitSetup);
            this.Name = "AddSetupDialog";
            this.Controls.SetChildIndex(this.groupBoxInitSetup, 0);
            this.Controls.SetChildIndex(this.panelOK, 0);
            this.panelOK.ResumeLayout(false);
            this.groupBoxInitSetup.ResumeLayout(false);
            this.groupBoxInitSetup.PerformLayout();
            this.ResumeLayout(false);

        }

        private const string dontCallDirectly = "Do not call this method directly. Use ShowDialogWithInit()";

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.RadioButton radioButtonCopySetup;
        private System.Windows.Forms.RadioButton radioButtonDefaults;
        private System.Windows.Forms.GroupBox groupBoxInitSetup;
        private System.Windows.Forms.ComboBox comboBoxCopyFromSetup;

        private string setupUsedPathId = "/Setup control/Used";
        private string setupNamePathId = "/Setup control/Name";
        private UIBase.ManagerBase mManager;
        private Label labelSetupName;
        private TextBox textBoxSetupName;
        private Button buttonCancel;
    }
}
