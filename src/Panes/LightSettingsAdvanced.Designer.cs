namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	partial class LightSettingsAdvanced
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
			this.tabControlSettings = new System.Windows.Forms.TabControl();
			this.tabPageTriggerSettings = new System.Windows.Forms.TabPage();
			this.triggerSettings = new Cognex.GalnoRia.DataMan.UI.Panes.Pane_Controls.RecipePane.TriggerSettings();
			this.tabPageImagerSettings = new System.Windows.Forms.TabPage();
			this.tabPageIlluminationSettings = new System.Windows.Forms.TabPage();
			this.lightSettings = new Cognex.GalnoRia.DataMan.UI.Panes.LightSettings();
			this.panelFPS = new System.Windows.Forms.Panel();
			this.labelFPS = new System.Windows.Forms.Label();
			this.labelFPSTitle = new System.Windows.Forms.Label();
			this.checkBoxLiveDisplay = new System.Windows.Forms.CheckBox();
			this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
         this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
			this.tabControlSettings.SuspendLayout();
			this.tabPageTriggerSettings.SuspendLayout();
			this.tabPageIlluminationSettings.SuspendLayout();
			this.panelFPS.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlSettings
			// 
			this.tabControlSettings.Controls.Add(this.tabPageTriggerSettings);
			this.tabControlSettings.Controls.Add(this.tabPageImagerSettings);
			this.tabControlSettings.Controls.Add(this.tabPageIlluminationSettings);
			this.tabControlSettings.Location = new System.Drawing.Point(0, 252);
			this.tabControlSettings.Margin = new System.Windows.Forms.Padding(0);
			this.tabControlSettings.Name = "tabControlSettings";
			this.tabControlSettings.SelectedIndex = 0;
			this.tabControlSettings.Size = new System.Drawing.Size(464, 319);
			this.tabControlSettings.TabIndex = 0;
			this.tabControlSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlSettings_SelectedIndexChanged);
			// 
			// tabPageTriggerSettings
			// 
			this.tabPageTriggerSettings.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageTriggerSettings.Controls.Add(this.triggerSettings);
			this.tabPageTriggerSettings.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageTriggerSettings.Name = "tabPageTriggerSettings";
			this.tabPageTriggerSettings.Size = new System.Drawing.Size( 456, 305 );
			this.tabPageTriggerSettings.TabIndex = 0;
			this.tabPageTriggerSettings.Text = "_Trigger Settings";
			// 
			// triggerSettings
			// 
			this.triggerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.triggerSettings.Location = new System.Drawing.Point(0,0);
			this.triggerSettings.Name = "triggerSettings";
			this.triggerSettings.Size = new System.Drawing.Size(456, 305);
			this.triggerSettings.TabIndex = 0;
			// 
			// tabPageImagerSettings
			// 
         this.tabPageImagerSettings.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageImagerSettings.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageImagerSettings.Name = "tabPageImagerSettings";
			this.tabPageImagerSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageImagerSettings.Size = new System.Drawing.Size( 456, 305 );
			this.tabPageImagerSettings.TabIndex = 1;
			this.tabPageImagerSettings.Text = "_Imager Settings";
			// 
			// tabPageIlluminationSettings
			// 
			this.tabPageIlluminationSettings.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageIlluminationSettings.Controls.Add(this.lightSettings);
			this.tabPageIlluminationSettings.Location = new System.Drawing.Point( 4, 22 );
			this.tabPageIlluminationSettings.Name = "tabPageIlluminationSettings";
			this.tabPageIlluminationSettings.Size = new System.Drawing.Size( 456, 293 );
			this.tabPageIlluminationSettings.TabIndex = 2;
			this.tabPageIlluminationSettings.Text = "_Illumination Settings";
			// 
			// lightSettings
			// 
			this.lightSettings.BackColor = System.Drawing.Color.Transparent;
			this.lightSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lightSettings.Location = new System.Drawing.Point(0, 0);
			this.lightSettings.Name = "lightSettings";
			this.lightSettings.Size = new System.Drawing.Size(456, 293);
			this.lightSettings.TabIndex = 0;
			// 
			// panelFPS
			// 
			this.panelFPS.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.panelFPS.Controls.Add(this.labelFPS);
			this.panelFPS.Controls.Add(this.labelFPSTitle);
			this.panelFPS.Location = new System.Drawing.Point(394, 225);
			this.panelFPS.Name = "panelFPS";
			this.panelFPS.Size = new System.Drawing.Size(68, 27);
			this.panelFPS.TabIndex = 27;
			this.panelFPS.Visible = false;
			// 
			// labelFPS
			// 
			this.labelFPS.AutoEllipsis = true;
			this.labelFPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFPS.Location = new System.Drawing.Point(39, 7);
			this.labelFPS.Name = "labelFPS";
			this.labelFPS.Size = new System.Drawing.Size(23, 16);
			this.labelFPS.TabIndex = 23;
			// 
			// labelFPSTitle
			// 
			this.labelFPSTitle.AutoSize = true;
			this.labelFPSTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelFPSTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelFPSTitle.Location = new System.Drawing.Point(3, 7);
			this.labelFPSTitle.Name = "labelFPSTitle";
			this.labelFPSTitle.Size = new System.Drawing.Size(30, 13);
			this.labelFPSTitle.TabIndex = 22;
			this.labelFPSTitle.Text = "FPS:";
			// 
			// checkBoxLiveDisplay
			// 
			this.checkBoxLiveDisplay.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxLiveDisplay.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxLiveDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxLiveDisplay.ImageList = this.imageListButtons;
			this.checkBoxLiveDisplay.Location = new System.Drawing.Point(152, 225);
			this.checkBoxLiveDisplay.Name = "checkBoxLiveDisplay";
			this.checkBoxLiveDisplay.Size = new System.Drawing.Size(130, 26);
			this.checkBoxLiveDisplay.TabIndex = 26;
			this.checkBoxLiveDisplay.Text = "checkBoxLiveDisplay";
			this.checkBoxLiveDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxLiveDisplay.UseVisualStyleBackColor = true;
			this.checkBoxLiveDisplay.CheckedChanged += new System.EventHandler(this.checkBoxLiveDisplay_CheckedChanged);
			// 
			// imageListButtons
			// 
			this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListButtons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// viewer
			// 
            this.viewer.BackColor = System.Drawing.Color.Black;
			this.viewer.EnableOverlayButton = true;
			this.viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.None;
			this.viewer.Location = new System.Drawing.Point(0,0);
			this.viewer.Manager = null;
			this.viewer.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
			this.viewer.Name = "viewer";
			this.viewer.Size = new System.Drawing.Size(464, 223);
			this.viewer.Snapshot = null;
			this.viewer.SvgOverlay = null;
			this.viewer.TabIndex = 1;
			this.viewer.TabStop = false;
			// 
			// LightSettingsAdvanced
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelFPS);
			this.Controls.Add(this.checkBoxLiveDisplay);
			this.Controls.Add(this.viewer);
			this.Controls.Add(this.tabControlSettings);
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
         this.Name = "LightSettingsAdvanced";
         this.Size = new System.Drawing.Size(464, 572);
			this.tabControlSettings.ResumeLayout(false);
			this.tabPageTriggerSettings.ResumeLayout(false);
			this.tabPageIlluminationSettings.ResumeLayout(false);
			this.panelFPS.ResumeLayout(false);
			this.panelFPS.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControlSettings;
		private System.Windows.Forms.TabPage tabPageTriggerSettings;
		private System.Windows.Forms.TabPage tabPageImagerSettings;
		private Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer viewer;
		private System.Windows.Forms.Panel panelFPS;
		private System.Windows.Forms.Label labelFPS;
		private System.Windows.Forms.Label labelFPSTitle;
		private System.Windows.Forms.CheckBox checkBoxLiveDisplay;
		private System.Windows.Forms.TabPage tabPageIlluminationSettings;
		private System.Windows.Forms.ImageList imageListButtons;
		private LightSettings lightSettings;
		private Pane_Controls.RecipePane.TriggerSettings triggerSettings;
	}
}
