using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class DataValidationPane : PaneBase
    {
        private global::System.ComponentModel.Container components = null;
        private Panel panelBack;
        private Panel panelValidationSettings;
        private ValidationSettings validationSettingsDataMatrix;
        private ValidationSettings validationSettingsQRCode;
        private ValidationSettings validationSettingsDotCode;
        private ValidationSettings validationSettingsUPC;
        private TabControl tabControlDataValidation;
        private TabPage tabPageDataMatrix;
        private TabPage tabPageQRCode;
        private TabPage tabPageDotCode;
        private TabPage tabPageBarcode;
        private DataObjects.Parameters.EnumerationParameter masterSlaveModeParameter;
        private DataObjects.Parameters.BooleanParameter dotCodeEnabledParameter;
        private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";
        private string dotCodeEnabledPathId = "/Decoder/DotCode";

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(DataValidationPane));
            this.panelBack = new Panel();
            this.panelValidationSettings = new Panel();
            this.tabControlDataValidation = new TabControl();
            this.tabPageDataMatrix = new TabPage();
            this.validationSettingsDataMatrix = new ValidationSettings();
            this.tabPageQRCode = new TabPage();
            this.validationSettingsQRCode = new ValidationSettings();
            this.tabPageDotCode = new TabPage();
            this.validationSettingsDotCode = new ValidationSettings();
            this.tabPageBarcode = new TabPage();
            this.validationSettingsUPC = new ValidationSettings();
            this.panelBack.SuspendLayout();
            this.panelValidationSettings.SuspendLayout();
            this.tabControlDataValidation.SuspendLayout();
            this.tabPageDataMatrix.SuspendLayout();
            this.tabPageQRCode.SuspendLayout();
            this.tabPageDotCode.SuspendLayout();
            this.tabPageBarcode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 

            this.panelBack.Controls.Add(this.panelValidationSettings);
            this.panelBack.Dock = DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(491, 551);
            this.panelBack.TabIndex = 0;
            // 
            // panelValidationSettings
            // 
            this.panelValidationSettings.Controls.Add(this.tabControlDataValidation);
            this.panelValidationSettings.Dock = DockStyle.Fill;
            this.panelValidationSettings.Location = new System.Drawing.Point(0, 0);
            this.panelValidationSettings.Name = "panelValidationSettings";
            this.panelValidationSettings.Size = new System.Drawing.Size(491, 551);
            this.panelValidationSettings.TabIndex = 10;
            // 
            // tabControlDataValidation
            // 
            this.tabControlDataValidation.Controls.Add(this.tabPageDataMatrix);
            this.tabControlDataValidation.Controls.Add(this.tabPageQRCode);
            this.tabControlDataValidation.Controls.Add(this.tabPageDotCode);
            this.tabControlDataValidation.Controls.Add(this.tabPageBarcode);
            this.tabControlDataValidation.Location = new System.Drawing.Point(6, 6);
            this.tabControlDataValidation.Name = "tabControlDataValidation";
            this.tabControlDataValidation.SelectedIndex = 0;
            this.tabControlDataValidation.Size = new System.Drawing.Size(479, 538);
            this.tabControlDataValidation.TabIndex = 8;
            this.tabControlDataValidation.SelectedIndexChanged += new System.EventHandler(this.tabControlDataValidation_SelectedIndexChanged);
            // 
            // tabPageDataMatrix
            // 
            this.tabPageDataMatrix.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDataMatrix.Controls.Add(this.validationSettingsDataMatrix);
            this.tabPageDataMatrix.Location = new System.Drawing.Point(4, 22);
            this.tabPageDataMatrix.Name = "tabPageDataMatrix";
            this.tabPageDataMatrix.Padding = new Padding(3);
            this.tabPageDataMatrix.Size = new System.Drawing.Size(471, 512);
            this.tabPageDataMatrix.TabIndex = 0;
            this.tabPageDataMatrix.Text = "Data Matrix";
            // 
            // validationSettingsDataMatrix
            // 
            this.validationSettingsDataMatrix.BackColor = System.Drawing.SystemColors.Control;
            this.validationSettingsDataMatrix.Location = new System.Drawing.Point(3, 5);
            this.validationSettingsDataMatrix.Name = "validationSettingsDataMatrix";
            this.validationSettingsDataMatrix.Size = new System.Drawing.Size(464, 502);
            this.validationSettingsDataMatrix.TabIndex = 7;
            // 
            // tabPageQRCode
            // 
            this.tabPageQRCode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageQRCode.Controls.Add(this.validationSettingsQRCode);
            this.tabPageQRCode.Location = new System.Drawing.Point(4, 22);
            this.tabPageQRCode.Name = "tabPageQRCode";
            this.tabPageQRCode.Padding = new Padding(3);
            this.tabPageQRCode.Size = new System.Drawing.Size(471, 512);
            this.tabPageQRCode.TabIndex = 1;
            this.tabPageQRCode.Text = "QR Code";
            // 
            // validationSettingsQRCode
            // 
            this.validationSettingsQRCode.BackColor = System.Drawing.SystemColors.Control;
            this.validationSettingsQRCode.Location = new System.Drawing.Point(3, 5);
            this.validationSettingsQRCode.Name = "validationSettingsQRCode";
            this.validationSettingsQRCode.Size = new System.Drawing.Size(464, 502);
            this.validationSettingsQRCode.TabIndex = 6;
            // 
            // tabPageDotCode
            // 
            this.tabPageDotCode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDotCode.Controls.Add(this.validationSettingsDotCode);
            this.tabPageDotCode.Location = new System.Drawing.Point(4, 22);
            this.tabPageDotCode.Name = "tabPageDotCode";
            this.tabPageDotCode.Padding = new Padding(3);
            this.tabPageDotCode.Size = new System.Drawing.Size(471, 512);
            this.tabPageDotCode.TabIndex = 1;
            this.tabPageDotCode.Text = "DotCode";
            // 
            // validationSettingsDotCode
            // 
            this.validationSettingsDotCode.BackColor = System.Drawing.SystemColors.Control;
            this.validationSettingsDotCode.Location = new System.Drawing.Point(3, 5);
            this.validationSettingsDotCode.Name = "validationSettingsDotCode";
            this.validationSettingsDotCode.Size = new System.Drawing.Size(464, 502);
            this.validationSettingsDotCode.TabIndex = 6;
            // 
            // tabPageBarcode
            // 
            this.tabPageBarcode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageBarcode.Controls.Add(this.validationSettingsUPC);
            this.tabPageBarcode.Location = new System.Drawing.Point(4, 22);
            this.tabPageBarcode.Name = "tabPageBarcode";
            this.tabPageBarcode.Size = new System.Drawing.Size(471, 512);
            this.tabPageBarcode.TabIndex = 2;
            this.tabPageBarcode.Text = "1D/Stacked/Postal";
            // 
            // validationSettingsUPC
            // 
            this.validationSettingsUPC.BackColor = System.Drawing.SystemColors.Control;
            this.validationSettingsUPC.Location = new System.Drawing.Point(3, 5);
            this.validationSettingsUPC.Name = "validationSettingsUPC";
            this.validationSettingsUPC.Size = new System.Drawing.Size(464, 502);
            this.validationSettingsUPC.TabIndex = 5;
            // 
            // DataValidationPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "DataValidationPane";
            this.Size = new System.Drawing.Size(491, 583);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelValidationSettings.ResumeLayout(false);
            this.tabControlDataValidation.ResumeLayout(false);
            this.tabPageDataMatrix.ResumeLayout(false);
            this.tabPageQRCode.ResumeLayout(false);
            this.tabPageDotCode.ResumeLayout(false);
            this.tabPageBarcode.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
