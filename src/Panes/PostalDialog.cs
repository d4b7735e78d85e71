/*
 * Shows a pane with two check boxes that mirror the boolean "transmit check character" parameters
 * for POSTNET and PLANET, which are looked up by path through the current manager. Assigning
 * Manager drives the lifecycle: it calls UnInit for any previous manager, then calls Init when the
 * new one has a SetupContainer. Init hides a group box when its parameter is missing. Otherwise it
 * links the parameter both ways with its check box: check box edits write the parameter, and
 * ValueChanged events update the check box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    	public class PostalDialog : PaneDialogBase
	{
		private System.ComponentModel.Container		components;

		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.CheckBox checkBoxPlanet;
		private System.Windows.Forms.CheckBox checkBoxPostnet;

		/// <summary>
		/// Null until Init finds the parameter, and Init sets it back to null when the manager has
		/// no parameter at that path; the null checks in UnInit and paramToSubscribe_ValueChanged
		/// depend on this.
		/// </summary>
		private BooleanParameter postnetCheckCharParameter		= null;
		private BooleanParameter planetCheckCharParameter		= null;

		/// <summary>
		/// Passed to ManagerBase.CurrentParameter, and the result is cast to BooleanParameter, so a
		/// non-null parameter of any other type at this path makes the cast throw.
		/// </summary>
		private string postnetCheckCharPathId								= "/1D Barcode/Decoder/POSTNET/Transmit check character";
		private string planetCheckCharPathId								= "/1D Barcode/Decoder/PLANET/Transmit check character";

        private System.Windows.Forms.GroupBox groupBoxPostnet;
        private System.Windows.Forms.GroupBox groupBoxPlanet;
		private ManagerBase mManager							= null;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostalDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBoxPlanet = new System.Windows.Forms.GroupBox();
            this.checkBoxPlanet = new System.Windows.Forms.CheckBox();
            this.groupBoxPostnet = new System.Windows.Forms.GroupBox();
            this.checkBoxPostnet = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.groupBoxPlanet.SuspendLayout();
            this.groupBoxPostnet.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBoxPlanet);
            this.panelBack.Controls.Add(this.groupBoxPostnet);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 192);
            this.panelBack.TabIndex = 2;
            // 
            // groupBoxPlanet
            // 
            this.groupBoxPlanet.Controls.Add(this.checkBoxPlanet);
            this.groupBoxPlanet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPlanet.Location = new System.Drawing.Point(0, 96);
            this.groupBoxPlanet.Name = "groupBoxPlanet";
            this.groupBoxPlanet.Size = new System.Drawing.Size(464, 64);
            this.groupBoxPlanet.TabIndex = 5;
            this.groupBoxPlanet.TabStop = false;
            this.groupBoxPlanet.Text = "Planet";
            // 
            // checkBoxPlanet
            // 
            this.checkBoxPlanet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPlanet.Location = new System.Drawing.Point(24, 24);
            this.checkBoxPlanet.Name = "checkBoxPlanet";
            this.checkBoxPlanet.Size = new System.Drawing.Size(434, 24);
            this.checkBoxPlanet.TabIndex = 3;
            this.checkBoxPlanet.CheckedChanged += new System.EventHandler(this.checkBoxPlanet_CheckedChanged);
            // 
            // groupBoxPostnet
            // 
            this.groupBoxPostnet.Controls.Add(this.checkBoxPostnet);
            this.groupBoxPostnet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPostnet.Location = new System.Drawing.Point(0, 24);
            this.groupBoxPostnet.Name = "groupBoxPostnet";
            this.groupBoxPostnet.Size = new System.Drawing.Size(464, 64);
            this.groupBoxPostnet.TabIndex = 4;
            this.groupBoxPostnet.TabStop = false;
            this.groupBoxPostnet.Text = "Postnet";
            // 
            // checkBoxPostnet
            // 
            this.checkBoxPostnet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPostnet.Location = new System.Drawing.Point(24, 24);
            this.checkBoxPostnet.Name = "checkBoxPostnet";
            this.checkBoxPostnet.Size = new System.Drawing.Size(434, 24);
            this.checkBoxPostnet.TabIndex = 0;
            this.checkBoxPostnet.CheckedChanged += new System.EventHandler(this.checkBoxPostnet_CheckedChanged);
            // 
            // PostalDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "PostalDialog";
            this.Size = new System.Drawing.Size(464, 224);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.groupBoxPlanet.ResumeLayout(false);
            this.groupBoxPostnet.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


		/// <summary>
		/// The PostalDialog constructor.
		/// </summary>
		public PostalDialog() : base()
		{

			InitializeComponent();
			// Title and Text share one localized string, while Name is read from a separate
			// resource entry.
			TitleText					= this.Text				= UIResources.GetString("PostalPropertiesDialogName");
			this.Name					= UIResources.GetString("PostalPropertiesDialogNameEnglish");
		}
        

		/// <summary>
		/// This is used when the language changes. It should set all the
		/// strings (TitleBar strings too) via the UIResources class.
		/// </summary>
		public override void SetLanguage()
		{
			TitleText					= this.Text				= UIResources.GetString("PostalPropertiesDialogName");
			
			groupBoxPostnet.Text		= UIResources.GetString("gbPostnet");
			checkBoxPostnet.Text		= UIResources.GetString("cbTransmitCheckChar");

			groupBoxPlanet.Text			= UIResources.GetString("gbPLANET");
			// Both check boxes use the same resource key, so their captions are always identical.
			checkBoxPlanet.Text			= UIResources.GetString("cbTransmitCheckChar");
		}


		
		[Description("This is the dockstyle that the dialog was designed to have"), 
		Category("Layout"),
		Browsable(true)]
		public override System.Windows.Forms.DockStyle RecommendedDockStyle
		{
			get{ return System.Windows.Forms.DockStyle.None;}
		}


		/// <summary>
		/// Initializes the dialog.
		/// </summary>
		public void Init()
		{
			// Clears the parameter list and table view nodes first so that each Init rebuilds
			// them; the dialog's own header node is added before either group.
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			postnetCheckCharParameter	= (BooleanParameter)mManager.CurrentParameter(postnetCheckCharPathId);
			if(postnetCheckCharParameter == null)
			{
				groupBoxPostnet.Visible	= false;
			}
			else
			{
				mContentParameters.Add(postnetCheckCharParameter);

				AddTableViewNode(new TableViewHeaderNode(groupBoxPostnet, 2));
				AddTableViewNode(new TableViewBooleanNode(checkBoxPostnet, postnetCheckCharParameter));

				groupBoxPostnet.Visible		= true;
				// Set before ValueChanged is subscribed, so if this raises CheckedChanged and
				// writes the value back to the parameter, this dialog's parameter handler is not
				// yet attached.
				checkBoxPostnet.Checked		= postnetCheckCharParameter.Value;

				postnetCheckCharParameter.ValueChanged += new ParameterValueChangedHandler(postnetCheckCharParameter_ValueChanged);
			}

			planetCheckCharParameter	= (BooleanParameter)mManager.CurrentParameter(planetCheckCharPathId);
			if(planetCheckCharParameter == null)
			{
				groupBoxPlanet.Visible	= false;
			}
			else
			{
				mContentParameters.Add(planetCheckCharParameter);

				AddTableViewNode(new TableViewHeaderNode(groupBoxPlanet, 2));
				AddTableViewNode(new TableViewBooleanNode(checkBoxPlanet, planetCheckCharParameter));

				groupBoxPlanet.Visible		= true;
				checkBoxPlanet.Checked		= planetCheckCharParameter.Value;

				planetCheckCharParameter.ValueChanged += new ParameterValueChangedHandler(planetCheckCharParameter_ValueChanged);
			}

			SubscribeDependentParams();
		}


		/// <summary>
		/// Reverses Init: it detaches the ValueChanged handlers that Init added and clears the
		/// table view nodes. The parameter fields keep their references until the next Init.
		/// </summary>
		public void UnInit()
		{
			if(postnetCheckCharParameter != null)
			{
				postnetCheckCharParameter.ValueChanged					-= new ParameterValueChangedHandler(postnetCheckCharParameter_ValueChanged);
			}
			if(planetCheckCharParameter != null)
			{
				planetCheckCharParameter.ValueChanged					-= new ParameterValueChangedHandler(planetCheckCharParameter_ValueChanged);
			}

			UnSubscribeDependentParams();
			ClearTableViewNodes();
		}


		public override ManagerBase Manager
		{
			get { return mManager;}
			// A non-null value always re-initialises the dialog, even if it is the current
			// manager, but Init runs only when the manager has a SetupContainer. A null value
			// tears down and clears the field, and null on an already-null manager does nothing.
			set
			{
				if(value != null)
				{
					if(mManager != null)
					{
						UnInit();
					}
					mManager			= value;
					if(mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if(mManager != null)
				{
					UnInit();
					mManager			= null;
				}
			}
		}


		/// <summary>
		/// Re-evaluates the Show and State expressions of each found parameter to set its check
		/// box's visibility and enabled state; group box visibility is set only by Init.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if(mManager == null)
			{
				return;
			}
			if(postnetCheckCharParameter != null)
			{
				checkBoxPostnet.Visible		= mManager.EvaluateExpression(postnetCheckCharParameter.Show, postnetCheckCharParameter);
				checkBoxPostnet.Enabled		= mManager.EvaluateExpression(postnetCheckCharParameter.State, postnetCheckCharParameter);
			}
			if(planetCheckCharParameter != null)
			{
				checkBoxPlanet.Visible		= mManager.EvaluateExpression(planetCheckCharParameter.Show, planetCheckCharParameter);
				checkBoxPlanet.Enabled		= mManager.EvaluateExpression(planetCheckCharParameter.State, planetCheckCharParameter);
			}
		}


		private void postnetCheckCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxPostnet.Checked		= postnetCheckCharParameter.Value;
		}

		private void planetCheckCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxPlanet.Checked		= planetCheckCharParameter.Value;
		}


		/// <summary>
		/// Pushes the user's choice to the parameter, forming the other half of the two-way link
		/// with the ValueChanged handlers.
		/// </summary>
		private void checkBoxPostnet_CheckedChanged(object sender, System.EventArgs e)
		{
			postnetCheckCharParameter.Value	= checkBoxPostnet.Checked;
		}

		private void checkBoxPlanet_CheckedChanged(object sender, System.EventArgs e)
		{
			planetCheckCharParameter.Value	= checkBoxPlanet.Checked;
		}
	}
}
