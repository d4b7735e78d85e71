/*
 * Hosts a single Janus2GroupBox above an OK panel and sizes the dialog around whichever group box
 * is assigned. The Layout handler places the content panel below the title area and centres the OK
 * button; Manager is only stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class PropertiesDialog : DialogBase
	{
		private System.ComponentModel.Container components;

		private System.Windows.Forms.Panel panelBack;

		#region m_ members
		private Cognex.GalnoRia.DataMan.UIBase.Controls.Janus2GroupBox mJanus2GroupBox;
		private ManagerBase mManager							= null;
		#endregion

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

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelOK.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOK
			// 
			this.panelOK.Location = new System.Drawing.Point(0, 158);
			this.panelOK.Name = "panelOK";
			// 
			// buttonOK
			// 
			this.buttonOK.Name = "buttonOK";
			// 
			// panelBack
			// 
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 0);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(292, 190);
			this.panelBack.TabIndex = 1;
			// 
			// PropertiesDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 190);
			this.Controls.Add(this.panelBack);
			this.Name = "PropertiesDialog";
			this.ShowInTaskbar = false;
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PropertiesDialog_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.Controls.SetChildIndex(this.panelOK, 0);
			this.panelOK.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public PropertiesDialog()
		{
			InitializeComponent();
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void PropertiesDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			panelBack.Location			= new System.Drawing.Point(0, GetTitleBottom());

			// Centres the button across the dialog width; for example, a 292-wide dialog with a
			// 75-wide button gives left = (292 - 75) / 2 = 108.
			int	left					= (Width - buttonOK.Width) / 2;
			int	top						= 8;
			buttonOK.Location			= new System.Drawing.Point(left, top);
		}

		public void UnInit()
		{
			UnInitDialogBase();
		}


		/// <summary>
		/// Gets/sets the Janus2GroupBox in the dialog.
		/// </summary>
		public Cognex.GalnoRia.DataMan.UIBase.Controls.Janus2GroupBox Janus2GroupBox
		{
			get
			{
				return mJanus2GroupBox;
			}
			set
			{
				// Stored before the null check, so assigning null clears the property but leaves
				// the panel's contents and the dialog size unchanged.
				mJanus2GroupBox				= value;
				if(value != null)
				{
					panelBack.Controls.Clear();
					panelBack.Controls.Add(value);

					mJanus2GroupBox.Top		= GetTitleBottom();

					// Adds 50 pixels of slack to the group box, OK panel and title heights; for
					// example, a 120-high box, a 32-high panel and a title bottom of 24 give 226.
					int	height				= mJanus2GroupBox.Height + panelOK.Height + GetTitleBottom() + 50;
					int	width				= mJanus2GroupBox.Width + 5;
					this.Size				= new System.Drawing.Size(width, height);
					this.PerformLayout();
				}
			}
		}


		/// <summary>
		/// Gets/sets the Manager object that controls the parameters.
		/// </summary>
		public override ManagerBase Manager
		{
			get{return mManager;}
			set{mManager				= value;}
		}
	}
}
