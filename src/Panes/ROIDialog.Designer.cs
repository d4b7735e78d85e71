namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class ROIDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ROIDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.tabControlROI = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomTabControl();
            this.tabPageMainSetup = new System.Windows.Forms.TabPage();
            this.roiContainerMainSetup = new Cognex.GalnoRia.DataMan.UI.Panes.CameraFoVContainer();
            this.tabPageSetup1 = new System.Windows.Forms.TabPage();
            this.roiContainerSetup1 = new Cognex.GalnoRia.DataMan.UI.Panes.CameraFoVContainer();
            this.tabPageSetup2 = new System.Windows.Forms.TabPage();
            this.roiContainerSetup2 = new Cognex.GalnoRia.DataMan.UI.Panes.CameraFoVContainer();
            this.tabPageSetup3 = new System.Windows.Forms.TabPage();
            this.roiContainerSetup3 = new Cognex.GalnoRia.DataMan.UI.Panes.CameraFoVContainer();
            this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelBack.SuspendLayout();
            this.tabControlROI.SuspendLayout();
            this.tabPageMainSetup.SuspendLayout();
            this.tabPageSetup1.SuspendLayout();
            this.tabPageSetup2.SuspendLayout();
            this.tabPageSetup3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.panelBack.AutoScroll = true;
            this.panelBack.AutoSize = true;
            this.panelBack.Controls.Add(this.tabControlROI);
            this.helpProvider1.SetHelpString(this.panelBack, "This is just a dummy text");
            this.panelBack.Location = new System.Drawing.Point(28, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Padding = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.helpProvider1.SetShowHelp(this.panelBack, true);
            this.panelBack.Size = new System.Drawing.Size(470, 344);
            this.panelBack.TabIndex = 2;
            // 
            // tabControlROI
            // 
            this.tabControlROI.Controls.Add(this.tabPageMainSetup);
            this.tabControlROI.Controls.Add(this.tabPageSetup1);
            this.tabControlROI.Controls.Add(this.tabPageSetup2);
            this.tabControlROI.Controls.Add(this.tabPageSetup3);
            this.tabControlROI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlROI.ImageList = this.imageListEnabled;
            this.tabControlROI.ItemSize = new System.Drawing.Size(115, 19);
            this.tabControlROI.Location = new System.Drawing.Point(0, 24);
            this.tabControlROI.Name = "tabControlROI";
            this.tabControlROI.SelectedIndex = 0;
            this.tabControlROI.Size = new System.Drawing.Size(470, 320);
            this.tabControlROI.TabHeadingVisible = true;
            this.tabControlROI.TabIndex = 0;
            this.tabControlROI.SelectedIndexChanged += new System.EventHandler(this.tabControlROI_SelectedIndexChanged);
            // 
            // tabPageMainSetup
            // 
            this.tabPageMainSetup.Controls.Add(this.roiContainerMainSetup);
            this.tabPageMainSetup.Location = new System.Drawing.Point(4, 23);
            this.tabPageMainSetup.Name = "tabPageMainSetup";
            this.tabPageMainSetup.Size = new System.Drawing.Size(462, 293);
            this.tabPageMainSetup.TabIndex = 0;
            // 
            // roiContainerMainSetup
            // 
            this.roiContainerMainSetup.AutoScroll = true;
            this.roiContainerMainSetup.AutoSize = true;
            this.roiContainerMainSetup.BackColor = System.Drawing.SystemColors.Control;
            this.roiContainerMainSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roiContainerMainSetup.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.FIT;
            this.roiContainerMainSetup.Location = new System.Drawing.Point(0, 0);
            this.roiContainerMainSetup.Name = "roiContainerMainSetup";
            this.roiContainerMainSetup.Size = new System.Drawing.Size(462, 293);
            this.roiContainerMainSetup.TabIndex = 0;
            // 
            // tabPageSetup1
            // 
            this.tabPageSetup1.Controls.Add(this.roiContainerSetup1);
            this.tabPageSetup1.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup1.Name = "tabPageSetup1";
            this.tabPageSetup1.Size = new System.Drawing.Size(462, 285);
            this.tabPageSetup1.TabIndex = 1;
            // 
            // roiContainerSetup1
            // 
            this.roiContainerSetup1.AutoScroll = true;
            this.roiContainerSetup1.AutoSize = true;
            this.roiContainerSetup1.BackColor = System.Drawing.SystemColors.Control;
            this.roiContainerSetup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roiContainerSetup1.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.FIT;
            this.roiContainerSetup1.Location = new System.Drawing.Point(0, 0);
            this.roiContainerSetup1.Name = "roiContainerSetup1";
            this.roiContainerSetup1.Size = new System.Drawing.Size(462, 285);
            this.roiContainerSetup1.TabIndex = 0;
            // 
            // tabPageSetup2
            // 
            this.tabPageSetup2.Controls.Add(this.roiContainerSetup2);
            this.tabPageSetup2.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup2.Name = "tabPageSetup2";
            this.tabPageSetup2.Size = new System.Drawing.Size(462, 285);
            this.tabPageSetup2.TabIndex = 2;
            // 
            // roiContainerSetup2
            // 
            this.roiContainerSetup2.AutoScroll = true;
            this.roiContainerSetup2.AutoSize = true;
            this.roiContainerSetup2.BackColor = System.Drawing.SystemColors.Control;
            this.roiContainerSetup2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roiContainerSetup2.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.FIT;
            this.roiContainerSetup2.Location = new System.Drawing.Point(0, 0);
            this.roiContainerSetup2.Name = "roiContainerSetup2";
            this.roiContainerSetup2.Size = new System.Drawing.Size(462, 285);
            this.roiContainerSetup2.TabIndex = 0;
            // 
            // tabPageSetup3
            // 
            this.tabPageSetup3.Controls.Add(this.roiContainerSetup3);
            this.tabPageSetup3.Location = new System.Drawing.Point(4, 23);
            this.tabPageSetup3.Name = "tabPageSetup3";
            this.tabPageSetup3.Size = new System.Drawing.Size(462, 285);
            this.tabPageSetup3.TabIndex = 3;
            // 
            // roiContainerSetup3
            // 
            this.roiContainerSetup3.AutoScroll = true;
            this.roiContainerSetup3.AutoSize = true;
            this.roiContainerSetup3.BackColor = System.Drawing.SystemColors.Control;
            this.roiContainerSetup3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roiContainerSetup3.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.FIT;
            this.roiContainerSetup3.Location = new System.Drawing.Point(0, 0);
            this.roiContainerSetup3.Name = "roiContainerSetup3";
            this.roiContainerSetup3.Size = new System.Drawing.Size(462, 285);
            this.roiContainerSetup3.TabIndex = 0;
            // 
            // imageListEnabled
            // 
            this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
            this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEnabled.Images.SetKeyName(0, "Tab Check.png");
            this.imageListEnabled.Images.SetKeyName(1, "Tab X.png");
            // 
            // ROIDialog
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ROIDialog";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 32);
            this.Size = new System.Drawing.Size(529, 398);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.tabControlROI.ResumeLayout(false);
            this.tabPageMainSetup.ResumeLayout(false);
            this.tabPageMainSetup.PerformLayout();
            this.tabPageSetup1.ResumeLayout(false);
            this.tabPageSetup1.PerformLayout();
            this.tabPageSetup2.ResumeLayout(false);
            this.tabPageSetup2.PerformLayout();
            this.tabPageSetup3.ResumeLayout(false);
            this.tabPageSetup3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomTabControl tabControlROI;
        private System.Windows.Forms.ImageList imageListEnabled;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelBack;

        private System.Windows.Forms.TabPage tabPageMainSetup;
        private System.Windows.Forms.TabPage tabPageSetup1;
        private System.Windows.Forms.TabPage tabPageSetup2;
        private System.Windows.Forms.TabPage tabPageSetup3;
        private CameraFoVContainer roiContainerMainSetup;
        private CameraFoVContainer roiContainerSetup1;
        private CameraFoVContainer roiContainerSetup2;
        private CameraFoVContainer roiContainerSetup3;

    }
}
