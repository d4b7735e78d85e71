/*
 * Creates and lays out the pane's controls and disposes its component container. A one-column
 * table places the presentation-mode, beeper and device-name group boxes side by side in its first
 * row. The second row takes the remaining height and holds the tab control with the two
 * sub-panels. Control events are wired to the handlers in the main pane file.
 */
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class SystemSettingsPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			// Container components are released only on an explicit dispose; the base call then
			// disposes the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingsPane));
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageOutputs = new System.Windows.Forms.TabPage();
            this.systemSettingsOutputHandheld = new Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsOutputHandheld();
            this.tabPageTuneButton = new System.Windows.Forms.TabPage();
            this.systemSettingsButtonHandheld = new Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsButtonHandheld();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panelPresentationMode = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBasicDeviceParams = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPresentationMode = new System.Windows.Forms.GroupBox();
            this.checkBoxPresentationMode = new System.Windows.Forms.CheckBox();
            this.groupBoxDeviceName = new System.Windows.Forms.GroupBox();
            this.textBoxDeviceName = new System.Windows.Forms.TextBox();
            this.groupBoxBeeper = new System.Windows.Forms.GroupBox();
            this.checkBoxBeeperEnabled = new System.Windows.Forms.CheckBox();
            this.tabControlSettings.SuspendLayout();
            this.tabPageOutputs.SuspendLayout();
            this.tabPageTuneButton.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panelPresentationMode.SuspendLayout();
            this.tableLayoutPanelBasicDeviceParams.SuspendLayout();
            this.groupBoxPresentationMode.SuspendLayout();
            this.groupBoxDeviceName.SuspendLayout();
            this.groupBoxBeeper.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Controls.Add(this.tabPageOutputs);
            this.tabControlSettings.Controls.Add(this.tabPageTuneButton);
            this.tabControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSettings.Location = new System.Drawing.Point(3, 73);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(458, 494);
            this.tabControlSettings.TabIndex = 1;
            this.tabControlSettings.SelectedIndexChanged += new System.EventHandler(this.tabControlSettings_SelectedIndexChanged);
            // 
            // tabPageOutputs
            // 
            this.tabPageOutputs.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOutputs.Controls.Add(this.systemSettingsOutputHandheld);
            this.tabPageOutputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutputs.Name = "tabPageOutputs";
            this.tabPageOutputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOutputs.Size = new System.Drawing.Size(450, 468);
            this.tabPageOutputs.TabIndex = 0;
            this.tabPageOutputs.Text = "outputs";
            // 
            // systemSettingsOutputHandheld
            // 
            this.systemSettingsOutputHandheld.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemSettingsOutputHandheld.Location = new System.Drawing.Point(3, 3);
            this.systemSettingsOutputHandheld.Name = "systemSettingsOutputHandheld";
            this.systemSettingsOutputHandheld.Size = new System.Drawing.Size(444, 462);
            this.systemSettingsOutputHandheld.TabIndex = 0;
            // 
            // tabPageTuneButton
            // 
            this.tabPageTuneButton.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTuneButton.Controls.Add(this.systemSettingsButtonHandheld);
            this.tabPageTuneButton.Location = new System.Drawing.Point(4, 22);
            this.tabPageTuneButton.Name = "tabPageTuneButton";
            this.tabPageTuneButton.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTuneButton.Size = new System.Drawing.Size(450, 468);
            this.tabPageTuneButton.TabIndex = 1;
            this.tabPageTuneButton.Text = "tune button";
            // 
            // systemSettingsButtonHandheld
            // 
            this.systemSettingsButtonHandheld.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemSettingsButtonHandheld.Location = new System.Drawing.Point(3, 3);
            this.systemSettingsButtonHandheld.Name = "systemSettingsButtonHandheld";
            this.systemSettingsButtonHandheld.Size = new System.Drawing.Size(444, 462);
            this.systemSettingsButtonHandheld.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.panelPresentationMode, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tabControlSettings, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 32);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(464, 570);
            this.tableLayoutPanel5.TabIndex = 46;
            // 
            // panelPresentationMode
            // 
            this.panelPresentationMode.AutoSize = true;
            this.panelPresentationMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPresentationMode.Controls.Add(this.tableLayoutPanelBasicDeviceParams);
            this.panelPresentationMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPresentationMode.Location = new System.Drawing.Point(3, 0);
            this.panelPresentationMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelPresentationMode.Name = "panelPresentationMode";
            this.panelPresentationMode.Size = new System.Drawing.Size(458, 70);
            this.panelPresentationMode.TabIndex = 45;
            // 
            // tableLayoutPanelBasicDeviceParams
            // 
            this.tableLayoutPanelBasicDeviceParams.AutoSize = true;
            this.tableLayoutPanelBasicDeviceParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelBasicDeviceParams.ColumnCount = 3;
            this.tableLayoutPanelBasicDeviceParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBasicDeviceParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBasicDeviceParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBasicDeviceParams.Controls.Add(this.groupBoxPresentationMode, 0, 0);
            this.tableLayoutPanelBasicDeviceParams.Controls.Add(this.groupBoxDeviceName, 2, 0);
            this.tableLayoutPanelBasicDeviceParams.Controls.Add(this.groupBoxBeeper, 1, 0);
            this.tableLayoutPanelBasicDeviceParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBasicDeviceParams.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBasicDeviceParams.Name = "tableLayoutPanelBasicDeviceParams";
            this.tableLayoutPanelBasicDeviceParams.RowCount = 1;
            this.tableLayoutPanelBasicDeviceParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBasicDeviceParams.Size = new System.Drawing.Size(458, 70);
            this.tableLayoutPanelBasicDeviceParams.TabIndex = 21;
            // 
            // groupBoxPresentationMode
            // 
            this.groupBoxPresentationMode.Controls.Add(this.checkBoxPresentationMode);
            this.groupBoxPresentationMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPresentationMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPresentationMode.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPresentationMode.Name = "groupBoxPresentationMode";
            this.groupBoxPresentationMode.Size = new System.Drawing.Size(122, 64);
            this.groupBoxPresentationMode.TabIndex = 18;
            this.groupBoxPresentationMode.TabStop = false;
            this.groupBoxPresentationMode.Text = "Presentation Mode";
            // 
            // checkBoxPresentationMode
            // 
            this.checkBoxPresentationMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPresentationMode.Location = new System.Drawing.Point(6, 22);
            this.checkBoxPresentationMode.Name = "checkBoxPresentationMode";
            this.checkBoxPresentationMode.Size = new System.Drawing.Size(110, 24);
            this.checkBoxPresentationMode.TabIndex = 0;
            this.checkBoxPresentationMode.Text = "Enabled";
            this.checkBoxPresentationMode.CheckedChanged += new System.EventHandler(this.checkBoxPresentationMode_CheckedChanged);
            // 
            // groupBoxDeviceName
            // 
            this.groupBoxDeviceName.Controls.Add(this.textBoxDeviceName);
            this.groupBoxDeviceName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDeviceName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDeviceName.Location = new System.Drawing.Point(235, 3);
            this.groupBoxDeviceName.Name = "groupBoxDeviceName";
            this.groupBoxDeviceName.Size = new System.Drawing.Size(220, 64);
            this.groupBoxDeviceName.TabIndex = 19;
            this.groupBoxDeviceName.TabStop = false;
            this.groupBoxDeviceName.Text = "Device Name";
            // 
            // textBoxDeviceName
            // 
            this.textBoxDeviceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDeviceName.Location = new System.Drawing.Point(29, 24);
            this.textBoxDeviceName.Name = "textBoxDeviceName";
            this.textBoxDeviceName.Size = new System.Drawing.Size(185, 20);
            this.textBoxDeviceName.TabIndex = 0;
            this.textBoxDeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDeviceName_KeyDown);
            this.textBoxDeviceName.Leave += new System.EventHandler(this.textBoxDeviceName_Leave);
            // 
            // groupBoxBeeper
            // 
            this.groupBoxBeeper.Controls.Add(this.checkBoxBeeperEnabled);
            this.groupBoxBeeper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBeeper.Location = new System.Drawing.Point(131, 3);
            this.groupBoxBeeper.Name = "groupBoxBeeper";
            this.groupBoxBeeper.Size = new System.Drawing.Size(98, 64);
            this.groupBoxBeeper.TabIndex = 20;
            this.groupBoxBeeper.TabStop = false;
            this.groupBoxBeeper.Text = "Beeper";
            // 
            // checkBoxBeeperEnabled
            // 
            this.checkBoxBeeperEnabled.AutoSize = true;
            this.checkBoxBeeperEnabled.Location = new System.Drawing.Point(12, 23);
            this.checkBoxBeeperEnabled.Name = "checkBoxBeeperEnabled";
            this.checkBoxBeeperEnabled.Size = new System.Drawing.Size(65, 17);
            this.checkBoxBeeperEnabled.TabIndex = 0;
            this.checkBoxBeeperEnabled.Text = "Enabled";
            this.checkBoxBeeperEnabled.UseVisualStyleBackColor = true;
            this.checkBoxBeeperEnabled.CheckedChanged += new System.EventHandler(this.checkBoxBeeperEnabled_CheckedChanged);
            // 
            // SystemSettingsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.tableLayoutPanel5);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.MinimumSize = new System.Drawing.Size(10, 0);
            this.Name = "SystemSettingsPane";
            this.Size = new System.Drawing.Size(464, 602);
            this.Controls.SetChildIndex(this.tableLayoutPanel5, 0);
            this.tabControlSettings.ResumeLayout(false);
            this.tabPageOutputs.ResumeLayout(false);
            this.tabPageTuneButton.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panelPresentationMode.ResumeLayout(false);
            this.panelPresentationMode.PerformLayout();
            this.tableLayoutPanelBasicDeviceParams.ResumeLayout(false);
            this.groupBoxPresentationMode.ResumeLayout(false);
            this.groupBoxDeviceName.ResumeLayout(false);
            this.groupBoxDeviceName.PerformLayout();
            this.groupBoxBeeper.ResumeLayout(false);
            this.groupBoxBeeper.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPageOutputs;
        private System.Windows.Forms.TabPage tabPageTuneButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panelPresentationMode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBasicDeviceParams;
        private System.Windows.Forms.GroupBox groupBoxPresentationMode;
        private System.Windows.Forms.CheckBox checkBoxPresentationMode;
        private System.Windows.Forms.GroupBox groupBoxDeviceName;
        private System.Windows.Forms.TextBox textBoxDeviceName;
        private System.Windows.Forms.GroupBox groupBoxBeeper;
        private System.Windows.Forms.CheckBox checkBoxBeeperEnabled;
        private SystemSettingsOutputHandheld systemSettingsOutputHandheld;
        private SystemSettingsButtonHandheld systemSettingsButtonHandheld;
    }
}
