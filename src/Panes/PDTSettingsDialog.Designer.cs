using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class PDTSettingsDialog : PaneDialogBase 
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelKeyboardEmulation;
		private System.Windows.Forms.GroupBox groupBoxKeyboardEmulation;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.CheckBox checkBoxEnableKeyboardEmulationMode;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter keyboardEmulationParameter;

        #region  Construction and Destruction

		protected override void Dispose( bool disposing)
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

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDTSettingsDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelKeyboardEmulation = new System.Windows.Forms.Panel();
            this.groupBoxKeyboardEmulation = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableKeyboardEmulationMode = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelKeyboardEmulation.SuspendLayout();
            this.groupBoxKeyboardEmulation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelKeyboardEmulation);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 149);
            this.panelBack.TabIndex = 2;
            // 
            // panelKeyboardEmulation
            // 
            this.panelKeyboardEmulation.Controls.Add(this.groupBoxKeyboardEmulation);
            this.panelKeyboardEmulation.Location = new System.Drawing.Point(0, 24);
            this.panelKeyboardEmulation.Name = "panelKeyboardEmulation";
            this.panelKeyboardEmulation.Size = new System.Drawing.Size(464, 96);
            this.panelKeyboardEmulation.TabIndex = 0;
            // 
            // groupBoxKeyboardEmulation
            // 
            this.groupBoxKeyboardEmulation.Controls.Add(this.checkBoxEnableKeyboardEmulationMode);
            this.groupBoxKeyboardEmulation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxKeyboardEmulation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxKeyboardEmulation.Location = new System.Drawing.Point(0, 0);
            this.groupBoxKeyboardEmulation.Name = "groupBoxKeyboardEmulation";
            this.groupBoxKeyboardEmulation.Size = new System.Drawing.Size(464, 96);
            this.groupBoxKeyboardEmulation.TabIndex = 0;
            this.groupBoxKeyboardEmulation.TabStop = false;
            this.groupBoxKeyboardEmulation.Text = "Output";
            // 
            // checkBoxEnableKeyboardEmulationMode
            // 
            this.checkBoxEnableKeyboardEmulationMode.AutoSize = true;
            this.checkBoxEnableKeyboardEmulationMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider1.SetHelpString(this.checkBoxEnableKeyboardEmulationMode, "This is just a dummy text");
            this.checkBoxEnableKeyboardEmulationMode.Location = new System.Drawing.Point(16, 40);
            this.checkBoxEnableKeyboardEmulationMode.Name = "checkBoxEnableKeyboardEmulationMode";
            this.helpProvider1.SetShowHelp(this.checkBoxEnableKeyboardEmulationMode, true);
            this.checkBoxEnableKeyboardEmulationMode.Size = new System.Drawing.Size(210, 18);
            this.checkBoxEnableKeyboardEmulationMode.TabIndex = 0;
            this.checkBoxEnableKeyboardEmulationMode.Text = "KEYBOARD EMULATION ENALBED";
            this.checkBoxEnableKeyboardEmulationMode.CheckedChanged += new System.EventHandler(this.checkBoxEnableKeyboardEmulationMode_CheckedChanged);
            // 
            // PDTSettingsDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "PDTSettingsDialog";
            this.Size = new System.Drawing.Size(464, 181);
            this.VisibleChanged += new System.EventHandler(this.PDTSettingsDialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelKeyboardEmulation.ResumeLayout(false);
            this.groupBoxKeyboardEmulation.ResumeLayout(false);
            this.groupBoxKeyboardEmulation.PerformLayout();
            this.ResumeLayout(false);

        }

        string keyboardEmulationPathId = "/Communication/PDT/Keyboard Emulation/Enabled";

        #endregion Construction and Destruction

        #region Constructor and init

        /// <summary>
        /// Construtor.
        /// </summary>
        public PDTSettingsDialog()
        {
            InitializeComponent();
            Text = TitleText = UIResources.GetString("PDTSettingsDialogName");
            Name = UIResources.GetString("PDTSettingsNameEnglish");
        }

        ManagerBase mManager;

        public override void SetLanguage()
        {
            Text = TitleText = UIResources.GetString("PDTSettingsDialogName");
            Name = UIResources.GetString("PDTSettingsNameEnglish");

           groupBoxKeyboardEmulation.Text = UIResources.GetString("gbPDTKeyboardEmulation");
           checkBoxEnableKeyboardEmulationMode.Text = UIResources.GetString("cbPDTKeyboardEmulationEnabled");
        }

        /// <summary>
        /// Determines the recommended dock style
        /// </summary>
        [ System.ComponentModel.Category( "Layout" ), System.ComponentModel.Browsable( true ), System.ComponentModel.Description( "This is the dockstyle that the dialog was designed to have" )]
        public override DockStyle RecommendedDockStyle
        {
            get { return DockStyle.None;}
        }

        /// <summary>
        /// Initializes the dialog from the manager's current parameters.
		/// All subsequent dialog updates will be based on these parameters.
        /// </summary>
        public void Init()
        {			
            mContentParameters.Clear();
            ClearTableViewNodes();

            AddTableViewNode( new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode(this, 1) );

            keyboardEmulationParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)mManager.CurrentParameter(keyboardEmulationPathId);
            if (keyboardEmulationParameter == null)
            {
                panelKeyboardEmulation.Visible = false;
            }
            else
            {
                mContentParameters.Add(keyboardEmulationParameter);
                AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewBooleanNode(checkBoxEnableKeyboardEmulationMode, keyboardEmulationParameter));

                panelKeyboardEmulation.Visible = true;
                checkBoxEnableKeyboardEmulationMode.Checked = keyboardEmulationParameter.Value;
                keyboardEmulationParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(keyboardEmulationParameter_ValueChanged);
            }

            SubscribeDependentParams();
        }

        public void UnInit()
        {
            if (keyboardEmulationParameter != null)
            {
                keyboardEmulationParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(keyboardEmulationParameter_ValueChanged);
            }
            UnSubscribeDependentParams();
            ClearTableViewNodes();  
        }

        /// <summary>
        /// Sets the manager and all the parameters through the manager and creates the table 
        /// of widgets and parameters. 
        /// </summary>
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                // assign Manager member
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null) // but only if not null
                    {
                        Init();
                    }				
                }
                else 
                {
                    if (mManager != null)
                    {
                        UnInit();
                        mManager = null;
                    }
                }
            }
        }

        #endregion Constructor and init

        #region event management

       
        private void keyboardEmulationParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            if (Visible)
                checkBoxEnableKeyboardEmulationMode.Checked = keyboardEmulationParameter.Value;
        }

        private void checkBoxEnableKeyboardEmulationMode_CheckedChanged(object sender, EventArgs e)
        {
            if (keyboardEmulationParameter != null)
            {
                keyboardEmulationParameter.Value = checkBoxEnableKeyboardEmulationMode.Checked;
            }
        }

        #endregion event management

        #region private methods
        

        // Called when parameter on which our widgets depend on changes so that we can update
        // the widget visibility and state accordingly.
        protected override void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }
            if (!Visible)
            {
                // Since most of the widgets in this dialog don't need to reflect changes until they are made visible, we skip the remaining code.
                return;
            }
           

            if (keyboardEmulationParameter != null)
            {
                panelKeyboardEmulation.Visible = (mManager.EvaluateExpression(keyboardEmulationParameter.Show, keyboardEmulationParameter));
                panelKeyboardEmulation.Enabled = (mManager.EvaluateExpression(keyboardEmulationParameter.State, keyboardEmulationParameter));
            }
           
        }

        private void PDTSettingsDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && keyboardEmulationParameter != null)
            {
                checkBoxEnableKeyboardEmulationMode.Checked = keyboardEmulationParameter.Value;
                paramToSubscribe_ValueChanged(this, new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs(false));
            }
        }


       

        #endregion private methods
	}
}
