namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class IndustrialProtocolsEtherNetIP
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.panelEtherNetIP = new System.Windows.Forms.Panel();
            this.splitContainerUpperQuarter = new System.Windows.Forms.SplitContainer();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.checkBoxEtherNetIP = new System.Windows.Forms.CheckBox();
            this.splitContainerLowerQuarter = new System.Windows.Forms.SplitContainer();
            this.labelStatus = new System.Windows.Forms.Label();
            this.panelEtherNetIP.SuspendLayout();
            this.splitContainerUpperQuarter.Panel1.SuspendLayout();
            this.splitContainerUpperQuarter.Panel2.SuspendLayout();
            this.splitContainerUpperQuarter.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.splitContainerLowerQuarter.Panel2.SuspendLayout();
            this.splitContainerLowerQuarter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEtherNetIP
            // 
            this.panelEtherNetIP.Controls.Add(this.splitContainerUpperQuarter);
            this.panelEtherNetIP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEtherNetIP.Location = new System.Drawing.Point(0, 0);
            this.panelEtherNetIP.Name = "panelEtherNetIP";
            this.panelEtherNetIP.Size = new System.Drawing.Size(490, 126);
            this.panelEtherNetIP.TabIndex = 13;
            // 
            // splitContainerUpperQuarter
            // 
            this.splitContainerUpperQuarter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerUpperQuarter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerUpperQuarter.IsSplitterFixed = true;
            this.splitContainerUpperQuarter.Location = new System.Drawing.Point(0, 0);
            this.splitContainerUpperQuarter.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerUpperQuarter.Name = "splitContainerUpperQuarter";
            this.splitContainerUpperQuarter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerUpperQuarter.Panel1
            // 
            this.splitContainerUpperQuarter.Panel1.Controls.Add(this.panelInfo);
            this.splitContainerUpperQuarter.Panel1.Controls.Add(this.checkBoxEtherNetIP);
            // 
            // splitContainerUpperQuarter.Panel2
            // 
            this.splitContainerUpperQuarter.Panel2.Controls.Add(this.splitContainerLowerQuarter);
            this.splitContainerUpperQuarter.Size = new System.Drawing.Size(490, 126);
            this.splitContainerUpperQuarter.SplitterDistance = 47;
            this.splitContainerUpperQuarter.SplitterWidth = 1;
            this.splitContainerUpperQuarter.TabIndex = 74;
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Controls.Add(this.pictureBoxInfo);
            this.panelInfo.Location = new System.Drawing.Point(100, 13);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(387, 25);
            this.panelInfo.TabIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(25, 6);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(35, 13);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "label1";
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.ErrorImage = null;
            this.pictureBoxInfo.InitialImage = null;
            this.pictureBoxInfo.Location = new System.Drawing.Point(3, 5);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfo.TabIndex = 4;
            this.pictureBoxInfo.TabStop = false;
            // 
            // checkBoxEtherNetIP
            // 
            this.checkBoxEtherNetIP.AutoSize = true;
            this.checkBoxEtherNetIP.Location = new System.Drawing.Point(12, 17);
            this.checkBoxEtherNetIP.Name = "checkBoxEtherNetIP";
            this.checkBoxEtherNetIP.Size = new System.Drawing.Size(65, 17);
            this.checkBoxEtherNetIP.TabIndex = 0;
            this.checkBoxEtherNetIP.Text = "Enabled";
            this.checkBoxEtherNetIP.UseVisualStyleBackColor = true;
            this.checkBoxEtherNetIP.CheckedChanged += new System.EventHandler(this.checkBoxEtherNetIP_CheckedChanged);
            // 
            // splitContainerLowerQuarter
            // 
            this.splitContainerLowerQuarter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLowerQuarter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLowerQuarter.IsSplitterFixed = true;
            this.splitContainerLowerQuarter.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLowerQuarter.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerLowerQuarter.Name = "splitContainerLowerQuarter";
            this.splitContainerLowerQuarter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerLowerQuarter.Panel2
            // 
            this.splitContainerLowerQuarter.Panel2.Controls.Add(this.labelStatus);
            this.splitContainerLowerQuarter.Size = new System.Drawing.Size(490, 78);
            this.splitContainerLowerQuarter.SplitterDistance = 52;
            this.splitContainerLowerQuarter.SplitterWidth = 1;
            this.splitContainerLowerQuarter.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.Location = new System.Drawing.Point(0, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(490, 25);
            this.labelStatus.TabIndex = 71;
            this.labelStatus.Text = "unknown status";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // IndustrialProtocolsEtherNetIP
            // 
            this.Controls.Add(this.panelEtherNetIP);
            this.Name = "IndustrialProtocolsEtherNetIP";
            this.Size = new System.Drawing.Size(490, 126);
            this.panelEtherNetIP.ResumeLayout(false);
            this.splitContainerUpperQuarter.Panel1.ResumeLayout(false);
            this.splitContainerUpperQuarter.Panel1.PerformLayout();
            this.splitContainerUpperQuarter.Panel2.ResumeLayout(false);
            this.splitContainerUpperQuarter.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.splitContainerLowerQuarter.Panel2.ResumeLayout(false);
            this.splitContainerLowerQuarter.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        private System.Windows.Forms.Panel panelEtherNetIP;
        private System.Windows.Forms.CheckBox checkBoxEtherNetIP;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.SplitContainer splitContainerUpperQuarter;
        private System.Windows.Forms.SplitContainer splitContainerLowerQuarter;
        private System.Windows.Forms.Label labelStatus;

    }
}
