/*
 * Binds the raw protocol's translate-unprintable-characters boolean parameter to a single check
 * box in a dialog pane. Setting Manager to a non-null value whose SetupContainer is set runs Init,
 * which fetches the parameter by path. Init hides the group if the parameter is missing; otherwise
 * it registers the parameter, shows its value and subscribes to its changes. Setting Manager to
 * null while one is held runs UnInit and drops it. Check box changes write the parameter, and
 * parameter changes reach the check box only while the dialog is visible. Becoming visible
 * re-reads the value and re-evaluates the Show and State expressions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Summary description for NonprintingCharactersDialog.
	/// </summary>
	public class NonprintingCharactersDialog : PaneDialogBase
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelNoRead;
		private System.Windows.Forms.GroupBox groupBoxNoRead;
		private System.Windows.Forms.CheckBox checkBoxUnprintableChars;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label label1;

		private BooleanParameter unprintableCharsParameter = null;

		/// <summary>
		/// Path used by Init to fetch the parameter from the manager's main setup.
		/// </summary>
		private string unprintableCharsPathId = "/Communication/Protocols/raw/Translate unprintable chars";

		/// <summary>
		/// Assigned only through the Manager property, which also drives Init and UnInit.
		/// </summary>
		private ManagerBase mManager = null;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonprintingCharactersDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelNoRead = new System.Windows.Forms.Panel();
			this.groupBoxNoRead = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxUnprintableChars = new System.Windows.Forms.CheckBox();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBack.SuspendLayout();
			this.panelNoRead.SuspendLayout();
			this.groupBoxNoRead.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.panelNoRead);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 128);
			this.panelBack.TabIndex = 4;
			// 
			// panelNoRead
			// 
			this.panelNoRead.Controls.Add(this.groupBoxNoRead);
			this.panelNoRead.Location = new System.Drawing.Point(0, 24);
			this.panelNoRead.Name = "panelNoRead";
			this.panelNoRead.Size = new System.Drawing.Size(464, 88);
			this.panelNoRead.TabIndex = 0;
			// 
			// groupBoxNoRead
			// 
			this.groupBoxNoRead.Controls.Add(this.label1);
			this.groupBoxNoRead.Controls.Add(this.checkBoxUnprintableChars);
			this.groupBoxNoRead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxNoRead.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxNoRead.Location = new System.Drawing.Point(0, 0);
			this.groupBoxNoRead.Name = "groupBoxNoRead";
			this.groupBoxNoRead.Size = new System.Drawing.Size(464, 88);
			this.groupBoxNoRead.TabIndex = 2;
			this.groupBoxNoRead.TabStop = false;
			this.groupBoxNoRead.Text = "Translate unprintable chars";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "e.g. <0x0D> = Carriage Return";
			// 
			// checkBoxUnprintableChars
			// 
			this.checkBoxUnprintableChars.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpProvider1.SetHelpString(this.checkBoxUnprintableChars, "This is just a dummy text");
			this.checkBoxUnprintableChars.Location = new System.Drawing.Point(16, 24);
			this.checkBoxUnprintableChars.Name = "checkBoxUnprintableChars";
			this.helpProvider1.SetShowHelp(this.checkBoxUnprintableChars, true);
			this.checkBoxUnprintableChars.Size = new System.Drawing.Size(136, 24);
			this.checkBoxUnprintableChars.TabIndex = 1;
			this.checkBoxUnprintableChars.Text = "Enabled";
			this.checkBoxUnprintableChars.CheckedChanged += new System.EventHandler(this.checkBoxUnprintableChars_CheckedChanged);
			// 
			// NonprintingCharactersDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "NonprintingCharactersDialog";
			this.Size = new System.Drawing.Size(464, 160);
			this.VisibleChanged += new System.EventHandler(this.NonprintingCharactersDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelNoRead.ResumeLayout(false);
			this.groupBoxNoRead.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Title and Text come from one resource, and Name from a separate English-name resource;
		/// SetLanguage repeats this and also sets the group, check box and label texts.
		/// </summary>
		public NonprintingCharactersDialog()
		{
			InitializeComponent();
			Text = TitleText = UIResources.GetString("NonprintingCharactersDialogName");
			Name = UIResources.GetString("NonprintingCharactersDialogNameEnglish");
		}
		public override void SetLanguage()
		{
			Text = TitleText = UIResources.GetString("NonprintingCharactersDialogName");
			Name = UIResources.GetString("NonprintingCharactersDialogNameEnglish");
			this.groupBoxNoRead.Text = UIResources.GetString("gbUnprintableChars");
			this.checkBoxUnprintableChars.Text = UIResources.GetString("cbUnprintableChars");
			this.label1.Text = UIResources.GetString("lblUnprintableChars");
		}
		#region properties (or property-like methods)
		/// <summary>
		/// This is the dockstyle that the dialog was designed to have
		/// </summary>
		[Browsable(true),
		Category("Layout"),
		Description("This is the dockstyle that the dialog was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}
		#endregion
		#region overrides and implementations of Adapter methods

		/// <summary>
		/// Requires mManager and its SetupContainer to be set; the Manager setter checks both
		/// before calling Init.
		/// </summary>
		public void Init()
		{
			// init base
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, (int) DialogueType.NonprintingChars));

			this.unprintableCharsParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(unprintableCharsPathId);
			if(unprintableCharsParameter == null)
			{
				panelNoRead.Visible = false;
			}
			else
			{
				mContentParameters.Add(unprintableCharsParameter);
				AddTableViewNode(new TableViewBooleanNode(this.groupBoxNoRead, this.unprintableCharsParameter));
				panelNoRead.Visible = true;
				// If this changes Checked, CheckedChanged writes the same value back to the
				// parameter before the subscription below exists.
				this.checkBoxUnprintableChars.Checked = unprintableCharsParameter.Value;
				unprintableCharsParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.unprintableCharsParameter_ValueChanged);
			}

			SubscribeDependentParams();
		}

		/// <summary>
		/// I think for new parameter handling classes we may put all this within
		/// some subtype of the dialog class so we don't have to repeat it each
		/// time a new dialog gets put together
		/// </summary>
		public void UnInit()
		{
			// mContentParameters is left as is here; the next Init clears it.
			if(unprintableCharsParameter != null)
			{
				unprintableCharsParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.unprintableCharsParameter_ValueChanged);
			}

			UnSubscribeDependentParams();

			ClearTableViewNodes();
		}

		/// <summary>
		/// This is an adapter method--it was originally designed for the Dialog class but duplicated here
		/// so I could reuse some code.
		/// </summary>
		public override ManagerBase Manager
		{
			get
			{
				return this.mManager;
			}
			set
			{
				// A non-null manager is stored even without a SetupContainer, but Init then does
				// not run. Null only uninitialises when a manager was held before.
				if(value != null)
				{
					mManager = value;
					if(mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if(mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}
		#endregion

		#region event handlers
		private void unprintableCharsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// While hidden the check box is not updated; the VisibleChanged handler catches up.
			if(this.Visible)
			{
				this.checkBoxUnprintableChars.Checked = unprintableCharsParameter.Value;		
			}
		}
		private void checkBoxUnprintableChars_CheckedChanged(object sender, System.EventArgs e)
		{
			unprintableCharsParameter.Value = checkBoxUnprintableChars.Checked;
		}

		protected override void paramToSubscribe_ValueChanged(
			object sender,
			Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			// Skipped until a manager is assigned, and while the dialog is hidden.
			if(mManager == null){return;}

			if(!Visible)
				return;

			if(this.unprintableCharsParameter != null)
			{
				// The whole panel is shown from the Show expression and enabled from the State
				// expression.
				panelNoRead.Visible = mManager.EvaluateExpression(unprintableCharsParameter.Show, unprintableCharsParameter);	
				panelNoRead.Enabled = mManager.EvaluateExpression(unprintableCharsParameter.State, unprintableCharsParameter);

			}

		}
		private void NonprintingCharactersDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			// Becoming visible refreshes the check box and then re-runs the Show and State
			// evaluation that was skipped while hidden.
			if(this.Visible)
			{
				if(this.unprintableCharsParameter != null)
				{
					this.checkBoxUnprintableChars.Checked = unprintableCharsParameter.Value;
				}
				paramToSubscribe_ValueChanged(
					this,
					new ParameterValueChangedEventArgs(false));
			}
		}


		#endregion
	}
}
