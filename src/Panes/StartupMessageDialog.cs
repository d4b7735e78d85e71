/*
 * Binds one boolean parameter, found at a fixed path, to a single check box, and keeps the two in
 * step in both directions. Assigning a non-null Manager runs Init only when that manager has a
 * setup container. Init looks up the parameter, registers it and a table-view node, and subscribes
 * to its changes. Assigning null runs UnInit, which unsubscribes. Whenever the pane becomes
 * visible, it reloads the box from the parameter and re-evaluates the parameter's Show and State
 * expressions to hide or disable the panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects.Commands;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// StartupMessage dialog for Multireader Setup Tool.
	/// </summary>
	public class StartupMessageDialog : PaneDialogBase
	{
		#region Fields
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelTimeout;
		private System.Windows.Forms.GroupBox groupBoxTimeout;
		private System.Windows.Forms.CheckBox checkBoxStartup;
		private HelpProvider helpProvider1;
		private Panel panelBack;
		private BooleanParameter startupParameter;
		private ManagerBase mManager = null;
		#endregion

		#region Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupMessageDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelTimeout = new System.Windows.Forms.Panel();
			this.groupBoxTimeout = new System.Windows.Forms.GroupBox();
			this.checkBoxStartup = new System.Windows.Forms.CheckBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelTimeout.SuspendLayout();
			this.groupBoxTimeout.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelTimeout);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 149);
			this.panelBack.TabIndex = 2;
			// 
			// panelTimeout
			// 
			this.panelTimeout.Controls.Add(this.groupBoxTimeout);
			this.panelTimeout.Location = new System.Drawing.Point(0, 24);
			this.panelTimeout.Name = "panelTimeout";
			this.panelTimeout.Size = new System.Drawing.Size(464, 96);
			this.panelTimeout.TabIndex = 0;
			// 
			// groupBoxTimeout
			// 
			this.groupBoxTimeout.Controls.Add(this.checkBoxStartup);
			this.groupBoxTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTimeout.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxTimeout.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTimeout.Name = "groupBoxTimeout";
			this.groupBoxTimeout.Size = new System.Drawing.Size(464, 96);
			this.groupBoxTimeout.TabIndex = 0;
			this.groupBoxTimeout.TabStop = false;
			this.groupBoxTimeout.Text = "Output";
			// 
			// checkBoxStartup
			// 
			this.checkBoxStartup.AutoSize = true;
			this.checkBoxStartup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.checkBoxStartup, "This is just a dummy text");
			this.checkBoxStartup.Location = new System.Drawing.Point(16, 40);
			this.checkBoxStartup.Name = "checkBoxStartup";
			this.helpProvider1.SetShowHelp(this.checkBoxStartup, true);
			this.checkBoxStartup.Size = new System.Drawing.Size(251, 22);
			this.checkBoxStartup.TabIndex = 0;
			this.checkBoxStartup.Text = "Output diagnostic string on startup";
			this.checkBoxStartup.CheckedChanged += new System.EventHandler(this.checkBoxStartup_CheckedChanged);
			// 
			// StartupMessageDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "StartupMessageDialog";
			this.Size = new System.Drawing.Size(464, 181);
			this.VisibleChanged += new System.EventHandler(this.StartupMessageDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelTimeout.ResumeLayout(false);
			this.groupBoxTimeout.ResumeLayout(false);
			this.groupBoxTimeout.PerformLayout();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Path looked up in Init, which casts the result to BooleanParameter, so whatever the
		/// manager returns here must be a BooleanParameter or null.
		/// </summary>
		private string startupPathId = "/Communication/Send startup message";
		/// <summary>
		/// Constructor
		/// </summary>
		public StartupMessageDialog()
		{
			InitializeComponent();
			this.Text = TitleText = UIResources.GetString("StartupMessageDialogName");
			this.Name = UIResources.GetString("StartupMessageDialogNameEnglish");
		}

		/// <summary>
		/// Set Language for StartupMessage Dialog.
		/// </summary>
		public override void SetLanguage()
		{
			this.Text = TitleText = UIResources.GetString("StartupMessageDialogName");
			this.Name = UIResources.GetString("StartupMessageDialogNameEnglish");
			groupBoxTimeout.Text = UIResources.GetString("gbStartupMessage");
			checkBoxStartup.Text = UIResources.GetString("cbStartupMessage");
		}

		[Description("This is the dockstyle that the dialog was designed to have"),
		Browsable( true),
		Category("Layout" )]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}

		/// <summary>
		/// Performs the necessary initialization
		/// </summary>
		public void Init()
		{
			// Clears the content list and table nodes so that a repeated Init, after the manager
			// is reassigned, starts from an empty list.
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode( new TableViewHeaderNode( this, 1 ));

			startupParameter = (BooleanParameter) mManager.CurrentParameter(startupPathId);
			// When the manager has no parameter at this path, the panel is hidden and the check
			// box stays unbound, so its CheckedChanged handler does nothing.
			if (startupParameter == null)
			{
				panelTimeout.Visible = false;
			}
			else
			{
				mContentParameters.Add(startupParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxStartup, startupParameter));
				panelTimeout.Visible = true;
				// Setting Checked raises checkBoxStartup_CheckedChanged, which writes the same
				// value back into the parameter.
				checkBoxStartup.Checked = startupParameter.Value;
				startupParameter.ValueChanged += new ParameterValueChangedHandler(startupParameter_ValueChanged);
			}
			SubscribeDependentParams();
		}

		/// <summary>
		/// Performs uninitialisation
		/// </summary>
		public void UnInit()
		{
			if (startupParameter!=null)
			{
				startupParameter.ValueChanged -= new ParameterValueChangedHandler(startupParameter_ValueChanged);
			}
			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}

		/// <summary>
		/// Sets or gets the manager.
		/// Setting this will initialize the pane.
		/// </summary>
		public override ManagerBase Manager
		{
			set
			{
				if( value != null )
				{
					mManager = value;
					if( mManager.SetupContainer != null )
					{
						Init();
					}
				}
				else if( mManager != null )
				{
					// Runs only when a manager was previously set, so a second null assignment
					// does not call UnInit again.
					UnInit();
					mManager = null;
				}
			}

			get { return mManager; }
		}

		private void startupParameter_ValueChanged(object sender,ParameterValueChangedEventArgs e)
		{         
			// Parameter changes reach the box only while the pane is visible;
			// StartupMessageDialog_VisibleChanged reloads the value when the pane is shown again.
			if ((this.Visible) )
			{
				checkBoxStartup.Checked = startupParameter.Value ;
			}
		}

		private void checkBoxStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			if (startupParameter != null)
			{
				startupParameter.Value = checkBoxStartup.Checked;
			}
		}

		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null) return ;
			if (!this.Visible) return;

			if (startupParameter != null)
			{ 
				// Show and State are expressions the manager evaluates against the parameter: Show
				// decides whether the panel is visible, State whether it is enabled.
				this.panelTimeout.Visible = mManager.EvaluateExpression(startupParameter.Show, startupParameter);
				this.panelTimeout.Enabled = mManager.EvaluateExpression(startupParameter.State, startupParameter);
			}
		}

		private void StartupMessageDialog_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				if (startupParameter != null)
				{
					this.checkBoxStartup.Checked = startupParameter.Value;
					// Calls the dependency handler directly, so visibility and enabled state are
					// right as soon as the pane appears, not only after a dependent parameter
					// changes.
					this.paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs( false));
				}
			}
		}
		
		#endregion
	}
}
