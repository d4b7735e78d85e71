using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;



namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class DecodeSettingsDialog : PaneDialogBase
	{
		private System.ComponentModel.Container components = null;
		private Panel	 panelBack;
		private Panel	 panelSettings;
		private GroupBox groupBoxDecodeSettings;
        private Panel   panelNeverReadSameCodeTwice;
        private System.Windows.Forms.CheckBox checkBoxCodeTwice;
        private Panel       panelDelayMode;
        private Label       labelDelayMode;
        private RadioButton radioButtonAfterLastRead;
        private RadioButton radioButtonAfterFirstRead;
        private Panel       panelReReadDelay;
        private Label       labelRereadDelay;
        private TrackBar    trackBarRereadDelay;
        private Label       labelRereadDelayMin;
        private Label       labelRereadDelayMax;
        private TextBox     textBoxRereadDelayVal;
        private Panel       panelRescanDelay;
        private Label       labelRescanDelay;
        private TrackBar    trackBarRescanDelay;
        private Label       labelRescanDelayMin;
        private Label       labelRescanDelayMax;
        private TextBox     textBoxRescandelayVal;

        private string codeTwicePathId                  = "/Communication/Interfaces/Output/Never read same code twice in a row";
        private string rereadDelayReferenceEventPathId  = "/Communication/Interfaces/Output/Code rereading delay relative to"; 
        private string codeRereadingDelayPathId         = "/Communication/Interfaces/Output/Code rereading delay [ms]";
        private string rescanDelayPathId                = "/Communication/Interfaces/Output/Rescan delay [ms]"; 

        private BooleanParameter        codeTwiceParameter                  = null;
        private EnumerationParameter    rereadDelayReferenceEventParameter  = null;
        private IntegerParameter        codeRereadingDelayParameter         = null;
        private IntegerParameter        rescanDelayParameter                = null;

        private ManagerBase mManager;
        private int         topPanelTop;

		public DecodeSettingsDialog()
		{
			InitializeComponent();

			this.Text = TitleText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DecodeSettingsDialogName"); 
			this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DecodeSettingsDialogNameEnglish"); 
            this.topPanelTop = this.panelNeverReadSameCodeTwice.Top;    // topPanelTop must be set before calling Init()
		}


		public override void SetLanguage()
		{
			this.Text = TitleText = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DecodeSettingsDialogName"); 
			this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DecodeSettingsDialogNameEnglish"); 

            groupBoxDecodeSettings.Text                 = UIResources.GetString("gbDecodeSettingsDialog");
            checkBoxCodeTwice.Text                      = UIResources.GetString("cbCodeTwice");
            labelDelayMode.Text                         = UIResources.GetString("gbDelayMode");
            radioButtonAfterFirstRead.Text              = UIResources.GetString("Firstread");
            radioButtonAfterLastRead.Text               = UIResources.GetString("Lastread");
            labelRereadDelay.Text                       = UIResources.GetString("lblRereadDelay");
            labelRescanDelay.Text                       = UIResources.GetString("lblRescanDelay");
        }


        [Browsable(true), Description("This is the dockstyle that the dialog was designed to have"), Category("Layout")]
        public override DockStyle RecommendedDockStyle { get { return DockStyle.None; } }


        public void Init()
        {
            this.mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));   

            int height = topPanelTop;

            this.codeTwiceParameter = (BooleanParameter) mManager.CurrentParameter(this.codeTwicePathId); 
            if (null == this.codeTwiceParameter) 
            {
                this.panelNeverReadSameCodeTwice.Visible = false;
            }
            else
            { 
                this.mContentParameters.Add(this.codeTwiceParameter);
                this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxCodeTwice, this.codeTwiceParameter));
                this.panelNeverReadSameCodeTwice.Visible = true;
                this.checkBoxCodeTwice.Checked = this.codeTwiceParameter.Value;
                height += panelNeverReadSameCodeTwice.Height;
                this.codeTwiceParameter.ValueChanged += new ParameterValueChangedHandler(this.codeTwiceParameter_ValueChanged);
            }

            this.rereadDelayReferenceEventParameter = (EnumerationParameter) mManager.CurrentParameter(this.rereadDelayReferenceEventPathId);
            if ( null == this.rereadDelayReferenceEventParameter)
            {
                this.panelDelayMode.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.rereadDelayReferenceEventParameter);
                this.AddTableViewNode(new TableViewEnumerationNode(this.labelDelayMode, this.rereadDelayReferenceEventParameter));
                this.panelDelayMode.Visible = true;
                this.radioButtonAfterFirstRead.Checked  = (this.rereadDelayReferenceEventParameter.ValueDescription == "First read");
                this.radioButtonAfterLastRead.Checked   = (this.rereadDelayReferenceEventParameter.ValueDescription == "Last read");
                height += panelDelayMode.Height;
                this.rereadDelayReferenceEventParameter.ValueChanged += new ParameterValueChangedHandler(this.rereadDelayReferenceEventParameter_ValueChanged);
            }

            this.codeRereadingDelayParameter = (IntegerParameter) mManager.CurrentParameter(this.codeRereadingDelayPathId);
            if ( null == this.codeRereadingDelayParameter)
            {
                this.panelReReadDelay.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.codeRereadingDelayParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelRereadDelay, this.codeRereadingDelayParameter));
                this.panelReReadDelay.Visible = true;
                this.trackBarRereadDelay.Minimum      = this.codeRereadingDelayParameter.Min;
                this.trackBarRereadDelay.Maximum      = this.codeRereadingDelayParameter.Max;
                this.trackBarRereadDelay.Value        = this.codeRereadingDelayParameter.Value;
                this.trackBarRereadDelay.SmallChange  = this.codeRereadingDelayParameter.Step;
                this.trackBarRereadDelay.LargeChange  = 5 * this.codeRereadingDelayParameter.Step;
                this.textBoxRereadDelayVal.Text       = this.codeRereadingDelayParameter.ValueString + " " + this.codeRereadingDelayParameter.Unit;
                this.labelRereadDelayMin.Text         = this.codeRereadingDelayParameter.Min.ToString();
                this.labelRereadDelayMax.Text         = this.codeRereadingDelayParameter.Max.ToString();
                height += panelReReadDelay.Height;
                this.codeRereadingDelayParameter.ValueChanged += new ParameterValueChangedHandler(this.codeRereadingDelayParameter_ValueChanged);
            }
            
            this.rescanDelayParameter = (IntegerParameter) mManager.CurrentParameter(this.rescanDelayPathId);
            if ( null == this.rescanDelayParameter)
            {
                this.panelRescanDelay.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.rescanDelayParameter);
                this.AddTableViewNode(new TableViewIntegerNode(this.labelRescanDelay, this.rescanDelayParameter));
                this.panelRescanDelay.Visible = true;
                this.trackBarRescanDelay.Minimum      = this.rescanDelayParameter.Min;
                this.trackBarRescanDelay.Maximum      = this.rescanDelayParameter.Max;
                this.trackBarRescanDelay.Value        = this.rescanDelayParameter.Value;
                this.trackBarRescanDelay.SmallChange  = this.rescanDelayParameter.Step;
                this.trackBarRescanDelay.LargeChange  = 5 * this.rescanDelayParameter.Step;
                this.textBoxRescandelayVal.Text       = this.rescanDelayParameter.ValueString + " " + this.rescanDelayParameter.Unit;
                this.labelRescanDelayMin.Text         = this.rescanDelayParameter.Min.ToString();
                this.labelRescanDelayMax.Text         = this.rescanDelayParameter.Max.ToString();
                height += panelRescanDelay.Height;
                this.rescanDelayParameter.ValueChanged += new ParameterValueChangedHandler(this.rescanDelayParameter_ValueChanged);
            }

            this.panelSettings.Height = height + 6;
            this.Height = height + 6 + panelBack.Top;
            
            SubscribeDependentParams();
        }


        public void UnInit()
        {
            if (this.codeTwiceParameter != null)
            {
                this.codeTwiceParameter.ValueChanged -= new ParameterValueChangedHandler(this.codeTwiceParameter_ValueChanged);
            }
            if (this.rereadDelayReferenceEventParameter != null)
            {
                this.rereadDelayReferenceEventParameter.ValueChanged -= new ParameterValueChangedHandler(this.rereadDelayReferenceEventParameter_ValueChanged);
            }
            if (this.codeRereadingDelayParameter != null)
            {
                this.codeRereadingDelayParameter.ValueChanged -= new ParameterValueChangedHandler(this.codeRereadingDelayParameter_ValueChanged);
            }
            if (this.rescanDelayParameter != null)
            {
                this.rescanDelayParameter.ValueChanged -= new ParameterValueChangedHandler(this.rescanDelayParameter_ValueChanged);
            }
            UnSubscribeDependentParams();
            this.ClearTableViewNodes();
        }

        public override ManagerBase Manager
        {
            get      { return this.mManager;  }
            set 
            { 
                if (value != null)
                {
                    if (this.mManager != null)
                    {
                        this.UnInit();
                    }
                    mManager = value;
                    if (this.mManager.SetupContainer != null)
                    {
                        this.Init();
                    }
                }
                else 
                {
                    if (this.mManager != null)
                    {
                        this.UnInit();
                        mManager = null;
                    }
                }
            }     
        }    
          

		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components				= new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources    = new System.ComponentModel.ComponentResourceManager(typeof(DecodeSettingsDialog));
			this.panelBack                = new System.Windows.Forms.Panel();
			this.panelSettings            = new System.Windows.Forms.Panel();
			this.groupBoxDecodeSettings   = new System.Windows.Forms.GroupBox();
			this.panelRescanDelay         = new System.Windows.Forms.Panel();
			this.labelRescanDelayMax      = new System.Windows.Forms.Label();
			this.labelRescanDelayMin      = new System.Windows.Forms.Label();
			this.trackBarRescanDelay      = new System.Windows.Forms.TrackBar();
			this.labelRescanDelay         = new System.Windows.Forms.Label();
			this.textBoxRescandelayVal    = new System.Windows.Forms.TextBox();
			this.panelReReadDelay         = new System.Windows.Forms.Panel();
			this.labelRereadDelayMax      = new System.Windows.Forms.Label();
			this.labelRereadDelayMin      = new System.Windows.Forms.Label();
			this.trackBarRereadDelay      = new System.Windows.Forms.TrackBar();
			this.labelRereadDelay         = new System.Windows.Forms.Label();
			this.textBoxRereadDelayVal    = new System.Windows.Forms.TextBox();
			this.panelDelayMode           = new System.Windows.Forms.Panel();
			this.radioButtonAfterLastRead = new System.Windows.Forms.RadioButton();
			this.radioButtonAfterFirstRead= new System.Windows.Forms.RadioButton();
			this.labelDelayMode           = new System.Windows.Forms.Label();
			this.panelNeverReadSameCodeTwice = new System.Windows.Forms.Panel();
            this.checkBoxCodeTwice = new System.Windows.Forms.CheckBox();
            this.panelBack.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.groupBoxDecodeSettings.SuspendLayout();
            this.panelRescanDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRescanDelay)).BeginInit();
            this.panelReReadDelay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRereadDelay)).BeginInit();
            this.panelDelayMode.SuspendLayout();
            this.panelNeverReadSameCodeTwice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelSettings);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 477);
            this.panelBack.TabIndex = 2;
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(this.groupBoxDecodeSettings);
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettings.Location = new System.Drawing.Point(0, 0);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(464, 320);
            this.panelSettings.TabIndex = 0;
            // 
            // groupBoxDecodeSettings
            // 
            this.groupBoxDecodeSettings.Controls.Add(this.panelRescanDelay);
            this.groupBoxDecodeSettings.Controls.Add(this.panelReReadDelay);
            this.groupBoxDecodeSettings.Controls.Add(this.panelDelayMode);
            this.groupBoxDecodeSettings.Controls.Add(this.panelNeverReadSameCodeTwice);
            this.groupBoxDecodeSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDecodeSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDecodeSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDecodeSettings.Name = "groupBoxDecodeSettings";
            this.groupBoxDecodeSettings.Size = new System.Drawing.Size(464, 320);
            this.groupBoxDecodeSettings.TabIndex = 0;
            this.groupBoxDecodeSettings.TabStop = false;
            this.groupBoxDecodeSettings.Text = "Settings";
            // 
            // panelRescanDelay
            // 
            this.panelRescanDelay.Controls.Add(this.labelRescanDelayMax);
            this.panelRescanDelay.Controls.Add(this.labelRescanDelayMin);
            this.panelRescanDelay.Controls.Add(this.trackBarRescanDelay);
            this.panelRescanDelay.Controls.Add(this.labelRescanDelay);
            this.panelRescanDelay.Controls.Add(this.textBoxRescandelayVal);
            this.panelRescanDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRescanDelay.Location = new System.Drawing.Point(3, 224);
            this.panelRescanDelay.Name = "panelRescanDelay";
            this.panelRescanDelay.Size = new System.Drawing.Size(458, 90);
            this.panelRescanDelay.TabIndex = 13;
            // 
            // labelRescanDelayMax
            // 
            this.labelRescanDelayMax.Location = new System.Drawing.Point(305, 64);
            this.labelRescanDelayMax.Name = "labelRescanDelayMax";
            this.labelRescanDelayMax.Size = new System.Drawing.Size(96, 23);
            this.labelRescanDelayMax.TabIndex = 10;
            this.labelRescanDelayMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelRescanDelayMin
            // 
            this.labelRescanDelayMin.Location = new System.Drawing.Point(13, 64);
            this.labelRescanDelayMin.Name = "labelRescanDelayMin";
            this.labelRescanDelayMin.Size = new System.Drawing.Size(104, 23);
            this.labelRescanDelayMin.TabIndex = 9;
            // 
            // trackBarRescanDelay
            // 
            this.trackBarRescanDelay.Location = new System.Drawing.Point(13, 32);
            this.trackBarRescanDelay.Name = "trackBarRescanDelay";
            this.trackBarRescanDelay.Size = new System.Drawing.Size(388, 45);
            this.trackBarRescanDelay.TabIndex = 7;
            this.trackBarRescanDelay.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarRescanDelay.ValueChanged += new System.EventHandler(this.trackBarRescanDelay_ValueChanged);
            this.trackBarRescanDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarRescanDelay_KeyUp);
            this.trackBarRescanDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRescanDelay_MouseUp);
            // 
            // labelRescanDelay
            // 
            this.labelRescanDelay.Location = new System.Drawing.Point(13, 8);
            this.labelRescanDelay.Name = "labelRescanDelay";
            this.labelRescanDelay.Size = new System.Drawing.Size(388, 23);
            this.labelRescanDelay.TabIndex = 6;
            this.labelRescanDelay.Text = "Rescan delay:";
            // 
            // textBoxRescandelayVal
            // 
            this.textBoxRescandelayVal.Location = new System.Drawing.Point(407, 32);
            this.textBoxRescandelayVal.Name = "textBoxRescandelayVal";
            this.textBoxRescandelayVal.Size = new System.Drawing.Size(48, 20);
            this.textBoxRescandelayVal.TabIndex = 8;
            this.textBoxRescandelayVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxRescandelayVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRescandelayVal_KeyDown);
            this.textBoxRescandelayVal.Leave += new System.EventHandler(this.textBoxRescandelayVal_Leave);
            // 
            // panelReReadDelay
            // 
            this.panelReReadDelay.Controls.Add(this.labelRereadDelayMax);
            this.panelReReadDelay.Controls.Add(this.labelRereadDelayMin);
            this.panelReReadDelay.Controls.Add(this.trackBarRereadDelay);
            this.panelReReadDelay.Controls.Add(this.labelRereadDelay);
            this.panelReReadDelay.Controls.Add(this.textBoxRereadDelayVal);
            this.panelReReadDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelReReadDelay.Location = new System.Drawing.Point(3, 134);
            this.panelReReadDelay.Name = "panelReReadDelay";
            this.panelReReadDelay.Size = new System.Drawing.Size(458, 90);
            this.panelReReadDelay.TabIndex = 12;
            // 
            // labelRereadDelayMax
            // 
            this.labelRereadDelayMax.Location = new System.Drawing.Point(305, 64);
            this.labelRereadDelayMax.Name = "labelRereadDelayMax";
            this.labelRereadDelayMax.Size = new System.Drawing.Size(96, 23);
            this.labelRereadDelayMax.TabIndex = 5;
            this.labelRereadDelayMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelRereadDelayMin
            // 
            this.labelRereadDelayMin.Location = new System.Drawing.Point(13, 64);
            this.labelRereadDelayMin.Name = "labelRereadDelayMin";
            this.labelRereadDelayMin.Size = new System.Drawing.Size(96, 23);
            this.labelRereadDelayMin.TabIndex = 4;
            // 
            // trackBarRereadDelay
            // 
            this.trackBarRereadDelay.Location = new System.Drawing.Point(13, 32);
            this.trackBarRereadDelay.Name = "trackBarRereadDelay";
            this.trackBarRereadDelay.Size = new System.Drawing.Size(388, 45);
            this.trackBarRereadDelay.TabIndex = 2;
            this.trackBarRereadDelay.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarRereadDelay.ValueChanged += new System.EventHandler(this.trackBarRereadDelay_ValueChanged);
            this.trackBarRereadDelay.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarRereadDelay_KeyUp);
            this.trackBarRereadDelay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarRereadDelay_MouseUp);
            // 
            // labelRereadDelay
            // 
            this.labelRereadDelay.Location = new System.Drawing.Point(13, 8);
            this.labelRereadDelay.Name = "labelRereadDelay";
            this.labelRereadDelay.Size = new System.Drawing.Size(388, 23);
            this.labelRereadDelay.TabIndex = 1;
            this.labelRereadDelay.Text = "Code re-read delay:";
            // 
            // textBoxRereadDelayVal
            // 
            this.textBoxRereadDelayVal.Location = new System.Drawing.Point(407, 32);
            this.textBoxRereadDelayVal.Name = "textBoxRereadDelayVal";
            this.textBoxRereadDelayVal.Size = new System.Drawing.Size(48, 20);
            this.textBoxRereadDelayVal.TabIndex = 3;
            this.textBoxRereadDelayVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxRereadDelayVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxRereadDelayVal_KeyDown);
            this.textBoxRereadDelayVal.Leave += new System.EventHandler(this.textBoxRereadDelayVal_Leave);
            // 
            // panelDelayMode
            // 
            this.panelDelayMode.Controls.Add(this.radioButtonAfterLastRead);
            this.panelDelayMode.Controls.Add(this.radioButtonAfterFirstRead);
            this.panelDelayMode.Controls.Add(this.labelDelayMode);
            this.panelDelayMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDelayMode.Location = new System.Drawing.Point(3, 56);
            this.panelDelayMode.Name = "panelDelayMode";
            this.panelDelayMode.Size = new System.Drawing.Size(458, 78);
            this.panelDelayMode.TabIndex = 14;
            // 
            // radioButtonAfterLastRead
            // 
            this.radioButtonAfterLastRead.AutoSize = true;
            this.radioButtonAfterLastRead.Location = new System.Drawing.Point(37, 48);
            this.radioButtonAfterLastRead.Name = "radioButtonAfterLastRead";
            this.radioButtonAfterLastRead.Size = new System.Drawing.Size(89, 17);
            this.radioButtonAfterLastRead.TabIndex = 17;
            this.radioButtonAfterLastRead.TabStop = true;
            this.radioButtonAfterLastRead.Text = "after last read";
            this.radioButtonAfterLastRead.UseVisualStyleBackColor = true;
            this.radioButtonAfterLastRead.CheckedChanged += new System.EventHandler(this.radioButtonAfterLastRead_CheckedChanged);
            // 
            // radioButtonAfterFirstRead
            // 
            this.radioButtonAfterFirstRead.AutoSize = true;
            this.radioButtonAfterFirstRead.Location = new System.Drawing.Point(37, 25);
            this.radioButtonAfterFirstRead.Name = "radioButtonAfterFirstRead";
            this.radioButtonAfterFirstRead.Size = new System.Drawing.Size(89, 17);
            this.radioButtonAfterFirstRead.TabIndex = 16;
            this.radioButtonAfterFirstRead.TabStop = true;
            this.radioButtonAfterFirstRead.Text = "after first read";
            this.radioButtonAfterFirstRead.UseVisualStyleBackColor = true;
            this.radioButtonAfterFirstRead.CheckedChanged += new System.EventHandler(this.radioButtonAfterFirstRead_CheckedChanged);
            // 
            // labelDelayMode
            // 
            this.labelDelayMode.AutoSize = true;
            this.labelDelayMode.Location = new System.Drawing.Point(13, 9);
            this.labelDelayMode.Name = "labelDelayMode";
            this.labelDelayMode.Size = new System.Drawing.Size(61, 13);
            this.labelDelayMode.TabIndex = 15;
            this.labelDelayMode.Text = "delay mode";
            // 
            // panelNeverReadSameCodeTwice
            // 
            this.panelNeverReadSameCodeTwice.Controls.Add(this.checkBoxCodeTwice);
            this.panelNeverReadSameCodeTwice.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNeverReadSameCodeTwice.Location = new System.Drawing.Point(3, 16);
            this.panelNeverReadSameCodeTwice.Name = "panelNeverReadSameCodeTwice";
            this.panelNeverReadSameCodeTwice.Size = new System.Drawing.Size(458, 40);
            this.panelNeverReadSameCodeTwice.TabIndex = 11;
            // 
            // checkBoxCodeTwice
            // 
            this.checkBoxCodeTwice.Location = new System.Drawing.Point(16, 8);
            this.checkBoxCodeTwice.Name = "checkBoxCodeTwice";
            this.checkBoxCodeTwice.Size = new System.Drawing.Size(434, 24);
            this.checkBoxCodeTwice.TabIndex = 0;
            this.checkBoxCodeTwice.Text = "Never read same code twice";
            this.checkBoxCodeTwice.CheckedChanged += new System.EventHandler(this.checkBoxCodeTwice_CheckedChanged);
            // 
            // DecodeSettingsDialog
            // 
            this.Controls.Add(this.panelBack);

            this.MenuItemIcon       = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr     = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "DecodeSettingsDialog";
            this.Size = new System.Drawing.Size(464, 509);
            this.Controls.SetChildIndex(panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.groupBoxDecodeSettings.ResumeLayout(false);
            this.panelRescanDelay.ResumeLayout(false);
            this.panelRescanDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRescanDelay)).EndInit();
            this.panelReReadDelay.ResumeLayout(false);
            this.panelReReadDelay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRereadDelay)).EndInit();
            this.panelDelayMode.ResumeLayout(false);
            this.panelDelayMode.PerformLayout();
            this.panelNeverReadSameCodeTwice.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose( bool disposing )
        {
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!this.Visible)
            {
                return;
            }
            if (this.textBoxRereadDelayVal.SelectionLength > 0 && textBoxRereadDelayVal.Focused)
            {
                this.textBoxRereadDelayVal.Cut();
            }
            if (this.textBoxRescandelayVal.SelectionLength > 0 && textBoxRescandelayVal.Focused)
            {
                this.textBoxRescandelayVal.Cut();
            }
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!this.Visible)
            {
                return;
            }
            if (this.textBoxRereadDelayVal.SelectionLength > 0 && textBoxRereadDelayVal.Focused)
            {
                this.textBoxRereadDelayVal.Copy();
            }
            if (this.textBoxRescandelayVal.SelectionLength > 0 && textBoxRescandelayVal.Focused)
            {
                this.textBoxRescandelayVal.Copy();
            }
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!this.Visible)
            {
                return;
            }
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (this.textBoxRereadDelayVal.Focused)
                {
                    this.textBoxRereadDelayVal.Paste();
                }
                if (this.textBoxRescandelayVal.Focused)
                {
                    this.textBoxRescandelayVal.Paste();
                }               
            }
        }

        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager != null)
            {     
                // updates HMI elements visibility and availability

                if (this.codeTwiceParameter != null)
                {
                    this.panelNeverReadSameCodeTwice.Visible    = (bool) mManager.EvaluateExpression(codeTwiceParameter.Show, codeTwiceParameter);
                    this.panelNeverReadSameCodeTwice.Enabled    = (bool) mManager.EvaluateExpression(codeTwiceParameter.State, codeTwiceParameter); 
                }

                if (this.rereadDelayReferenceEventParameter != null)
                {
                    this.panelDelayMode.Visible = (bool) mManager.EvaluateExpression(rereadDelayReferenceEventParameter.Show, rereadDelayReferenceEventParameter);
                    this.panelDelayMode.Enabled = (bool) mManager.EvaluateExpression(rereadDelayReferenceEventParameter.State, rereadDelayReferenceEventParameter); 
                }

                if (this.codeRereadingDelayParameter != null)
                {
                    this.panelReReadDelay.Visible = (bool) mManager.EvaluateExpression(codeRereadingDelayParameter.Show, codeRereadingDelayParameter); 
                    this.panelReReadDelay.Enabled = (bool) mManager.EvaluateExpression(codeRereadingDelayParameter.State, codeRereadingDelayParameter); 
                }
            
                if (this.rescanDelayParameter != null)
                {
                    this.panelRescanDelay.Visible = (bool) mManager.EvaluateExpression(rescanDelayParameter.Show, rescanDelayParameter);
                    this.panelRescanDelay.Enabled = (bool) mManager.EvaluateExpression(rescanDelayParameter.State, rescanDelayParameter); 
                }
            }
        }

        private void codeTwiceParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxCodeTwice.Checked = this.codeTwiceParameter.Value;
        }

        private void rereadDelayReferenceEventParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.radioButtonAfterFirstRead.Checked = (this.rereadDelayReferenceEventParameter.ValueDescription == "First read");
            this.radioButtonAfterLastRead.Checked   = (this.rereadDelayReferenceEventParameter.ValueDescription == "Last read");
        }

        private void codeRereadingDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarRereadDelay.Value    = this.codeRereadingDelayParameter.Value;
            this.textBoxRereadDelayVal.Text   = this.codeRereadingDelayParameter.ValueString + " " + this.codeRereadingDelayParameter.Unit;
        }

        private void rescanDelayParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.trackBarRescanDelay.Value    = this.rescanDelayParameter.Value;
            this.textBoxRescandelayVal.Text   = this.rescanDelayParameter.ValueString + " " + this.rescanDelayParameter.Unit;
        }

        private void checkBoxCodeTwice_CheckedChanged(object sender, System.EventArgs e)
        {
            this.codeTwiceParameter.Value = this.checkBoxCodeTwice.Checked;
        }

        private void radioButtonAfterFirstRead_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.radioButtonAfterFirstRead.Checked && this.rereadDelayReferenceEventParameter.Items2Val.Contains("First read"))
            {
                this.rereadDelayReferenceEventParameter.Value = (int)this.rereadDelayReferenceEventParameter.Items2Val["First read"];
            }
        }

        private void radioButtonAfterLastRead_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.radioButtonAfterLastRead.Checked && this.rereadDelayReferenceEventParameter.Items2Val.Contains("Last read"))
            {
                this.rereadDelayReferenceEventParameter.Value = (int)this.rereadDelayReferenceEventParameter.Items2Val["Last read"];
            }
        }

        private void trackBarRereadDelay_ValueChanged(object sender, System.EventArgs e)
        {
            this.textBoxRereadDelayVal.Text = this.trackBarRereadDelay.Value.ToString();
        }

        private void trackBarRereadDelay_KeyUp(object sender, KeyEventArgs e)
        {
            this.codeRereadingDelayParameter.Value = this.trackBarRereadDelay.Value;
            this.textBoxRereadDelayVal.Text = this.codeRereadingDelayParameter.ValueString + " " + this.codeRereadingDelayParameter.Unit;
        }

        private void trackBarRereadDelay_MouseUp(object sender, MouseEventArgs e)
        {
            this.codeRereadingDelayParameter.Value = this.trackBarRereadDelay.Value;
            this.textBoxRereadDelayVal.Text = this.codeRereadingDelayParameter.ValueString + " " + this.codeRereadingDelayParameter.Unit;
        }

        private void textBoxRereadDelayVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                try
                {
                    this.codeRereadingDelayParameter.Value = System.Convert.ToInt32(this.textBoxRereadDelayVal.Text);
                }
                catch (System.Exception)
                {
                    this.textBoxRereadDelayVal.Text = this.codeRereadingDelayParameter.ValueString;
                }
            }
        }

        private void textBoxRereadDelayVal_Leave(object sender, System.EventArgs e)
        {
            try
            {
                this.codeRereadingDelayParameter.Value = System.Convert.ToInt32(this.textBoxRereadDelayVal.Text);
            }
            catch (System.Exception)
            {
                this.textBoxRereadDelayVal.Text = this.codeRereadingDelayParameter.ValueString;
            }
        }
        
        
        private void trackBarRescanDelay_ValueChanged(object sender, System.EventArgs e)
        {
            this.textBoxRescandelayVal.Text = this.trackBarRescanDelay.Value.ToString();
        }

        private void trackBarRescanDelay_KeyUp(object sender, KeyEventArgs e)
        {
            this.rescanDelayParameter.Value = this.trackBarRescanDelay.Value;
            this.textBoxRescandelayVal.Text = this.rescanDelayParameter.ValueString + " " + this.rescanDelayParameter.Unit;
        }

        private void trackBarRescanDelay_MouseUp(object sender, MouseEventArgs e)
        {
            this.rescanDelayParameter.Value = this.trackBarRescanDelay.Value;
            this.textBoxRescandelayVal.Text = this.rescanDelayParameter.ValueString + " " + this.rescanDelayParameter.Unit;
        }

        private void textBoxRescandelayVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                try
                {
                    this.rescanDelayParameter.Value = System.Convert.ToInt32(this.textBoxRescandelayVal.Text);
                }
                catch (System.Exception)
                {
                    this.textBoxRescandelayVal.Text = this.rescanDelayParameter.ValueString;
                }
            }
        }

        private void textBoxRescandelayVal_Leave(object sender, System.EventArgs e)
        {
            try
            {
                this.rescanDelayParameter.Value = System.Convert.ToInt32(this.textBoxRescandelayVal.Text);
            }
            catch (System.Exception)
            {
                this.textBoxRescandelayVal.Text = this.rescanDelayParameter.ValueString;
            }
        }

        
    }
}
