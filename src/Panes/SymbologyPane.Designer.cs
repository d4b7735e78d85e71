using System.Windows.Forms;
using BribeRel.SetupTool.UI.Panes;
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class SymbologyPane : PaneBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Cognex.GalnoRia.DataMan.UI.Panes.SymbologyPane ) );
            this.tabControlSymbologySettings = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.symbologyGeneralSettings = new BribeRel.SetupTool.UI.Panes.SymbologyPane.SymbologyGeneralSettings();
            this.tabPageMulticode = new System.Windows.Forms.TabPage();
            this.symbologyMulticodeSettings = new BribeRel.SetupTool.UI.Panes.SymbologyPane.SymbologyMulticodeSettings();
            this.tabPageTraining = new System.Windows.Forms.TabPage();
            this.symbologyTrainingSettings = new SymbologyTrainingSettings();
            this.tabControlSymbologySettings.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageMulticode.SuspendLayout();
            this.tabPageTraining.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSymbologySettings
            // 
            this.tabControlSymbologySettings.Controls.Add( this.tabPageGeneral );
            this.tabControlSymbologySettings.Controls.Add( this.tabPageMulticode );
            this.tabControlSymbologySettings.Controls.Add( this.tabPageTraining );
            this.tabControlSymbologySettings.Location = new System.Drawing.Point( 4, 38 );
            this.tabControlSymbologySettings.Name = "tabControlSymbologySettings";
            this.tabControlSymbologySettings.SelectedIndex = 0;
            this.tabControlSymbologySettings.Size = new System.Drawing.Size( 457, 569 );
            this.tabControlSymbologySettings.TabIndex = 1;
            this.tabControlSymbologySettings.SelectedIndexChanged += new System.EventHandler( this.tabControlSymbologySettings_SelectedIndexChanged );
            this.tabControlSymbologySettings.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler( this.tabControlSymbologySettings_PreviewKeyDown );
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add( this.symbologyGeneralSettings );
            this.tabPageGeneral.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageGeneral.Size = new System.Drawing.Size( 449, 543 );
            this.tabPageGeneral.TabIndex = 0;
            // 
            // symbologyGeneralSettings
            // 
            this.symbologyGeneralSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbologyGeneralSettings.Location = new System.Drawing.Point( 3, 3 );
            this.symbologyGeneralSettings.Name = "symbologyGeneralSettings";
            this.symbologyGeneralSettings.Size = new System.Drawing.Size( 443, 537 );
            this.symbologyGeneralSettings.TabIndex = 0;
            // 
            // tabPageMulticode
            // 
            this.tabPageMulticode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMulticode.Controls.Add( this.symbologyMulticodeSettings );
            this.tabPageMulticode.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageMulticode.Name = "tabPageMulticode";
            this.tabPageMulticode.Size = new System.Drawing.Size( 449, 559 );
            this.tabPageMulticode.TabIndex = 2;
            // 
            // symbologyMulticodeSettings
            // 
            this.symbologyMulticodeSettings.Anchor = AnchorStyles.Top;
            this.symbologyMulticodeSettings.Location = new System.Drawing.Point( 3, 3 );
            this.symbologyMulticodeSettings.Name = "symbologyMulticodeSettings";
            this.symbologyMulticodeSettings.Size = new System.Drawing.Size( 443, 519 );
            this.symbologyMulticodeSettings.TabIndex = 0;
            // 
            // tabPageTraining
            // 
            this.tabPageTraining.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTraining.Controls.Add( this.symbologyTrainingSettings );
            this.tabPageTraining.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageTraining.Name = "tabPageTraining";
            this.tabPageTraining.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageTraining.Size = new System.Drawing.Size( 449, 559 );
            this.tabPageTraining.TabIndex = 1;
            // 
            // symbologyTrainingSettings
            // 
            this.symbologyTrainingSettings.Anchor = AnchorStyles.Top;
            this.symbologyTrainingSettings.Location = new System.Drawing.Point( 3, 3 );
            this.symbologyTrainingSettings.Name = "symbologyTrainingSettings";
            this.symbologyTrainingSettings.Size = new System.Drawing.Size( 443, 519 );
            this.symbologyTrainingSettings.TabIndex = 0;
            // 
            // SymbologyPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tabControlSymbologySettings );
            MenuItemIcon = ((System.Drawing.Icon)( resources.GetObject( "$this.MenuItemIcon" ) ));
            MenuItemIconGr = ((System.Drawing.Icon)( resources.GetObject( "$this.MenuItemIconGr" ) ));
            this.Name = "SymbologyPane";
            this.Size = new System.Drawing.Size( 464, 611 );
            this.Controls.SetChildIndex( this.tabControlSymbologySettings, 0 );
            this.tabControlSymbologySettings.ResumeLayout( false );
            this.tabPageGeneral.ResumeLayout( false );
            this.tabPageMulticode.ResumeLayout( false );
            this.tabPageTraining.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        #region Controls
        private System.Windows.Forms.TabControl tabControlSymbologySettings;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageTraining;
        private System.Windows.Forms.TabPage tabPageMulticode;
        private BribeRel.SetupTool.UI.Panes.SymbologyPane.SymbologyGeneralSettings symbologyGeneralSettings;
        private BribeRel.SetupTool.UI.Panes.SymbologyPane.SymbologyMulticodeSettings symbologyMulticodeSettings;
        private SymbologyTrainingSettings symbologyTrainingSettings;
        #endregion
    }
}
