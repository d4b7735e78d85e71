/*
 * Base dialog form with a fixed border, a title label docked at the top and an OK panel docked at
 * the bottom, centered on its parent. Derived dialogs fill mContentParameters, whose non-null
 * entries make Active true, and get helpers that measure the content controls between the two
 * panels. SetLanguage localizes the OK text after the constructor has built the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class DialogBase : System.Windows.Forms.Form
	{
		/// <summary>
		/// Parameters a derived dialog shows, and Active is true once this list holds a non-null
		/// entry.
		/// </summary>
		protected System.Collections.Generic.List<Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter> mContentParameters = new System.Collections.Generic.List<Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter>();
		protected  System.Windows.Forms.Panel panelBaseTitle;
		protected  System.Windows.Forms.Label labelTitle;
		protected  System.Windows.Forms.Panel panelOK;
		protected  System.Windows.Forms.Button buttonOK;
		protected  bool mActive = true;
		private  System.ComponentModel.Container components;

		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose and not from the finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.panelBaseTitle = new System.Windows.Forms.Panel();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelOK = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panelBaseTitle.SuspendLayout();
			this.panelOK.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBaseTitle
			// 
			this.panelBaseTitle.Controls.Add(this.labelTitle);
			this.panelBaseTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBaseTitle.Location = new System.Drawing.Point(0, 0);
			this.panelBaseTitle.Name = "panelBaseTitle";
			this.panelBaseTitle.Size = new System.Drawing.Size(292, 32);
			this.panelBaseTitle.TabIndex = 0;
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(292, 32);
			this.labelTitle.TabIndex = 100;
			this.labelTitle.Text = "label1";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// panelOK
			// 
			this.panelOK.Controls.Add(this.buttonOK);
			this.panelOK.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelOK.Location = new System.Drawing.Point(0, 241);
			this.panelOK.Name = "panelOK";
			this.panelOK.Size = new System.Drawing.Size(292, 32);
			this.panelOK.TabIndex = 100;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(0, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// DialogBase
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.panelOK);
			this.Controls.Add(this.panelBaseTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogBase";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panelBaseTitle.ResumeLayout(false);
			this.panelOK.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		[Category("Appearance"), Browsable(true), Description("Thats the Title Text")]
		public string TitleText
		{
			get
			{
				return this.labelTitle.Text;
			}
			set
			{
				this.labelTitle.Text = value;
			}
		}

		/// <summary>
		/// True, wenn Parameter in Pane enthalten sind, sonst false;
		/// </summary>
		public virtual bool Active
		{
			get
			{
				// Stops at the first non-null entry, and an empty list or a list of only nulls
				// gives false.
				bool charge = false;
				foreach (ContentParameter current in this.mContentParameters)
				{
					if (current != null)
					{
						charge = true;
						break;
					}
				}
				return charge;
			}
			set
			{
				this.mActive = value;
			}
		}

		private ManagerBase mDialogManager;

		/// <summary>The manager (the model) of the connected device.</summary>
		public virtual ManagerBase Manager
		{
			get { return mDialogManager; }
			set { mDialogManager = value; }
		}

		public DialogBase()
		{
			this.InitializeComponent();
		}

		[Description("Set the language for a pane."), ReadOnly(true), Browsable(false)]
		public virtual void SetLanguage()
		{
			// Replaces the designer text with the localized OK string.
			this.buttonOK.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("OK");
		}

		/// <summary>
		/// Returns the Value of the Bottum of the control that is the last
		/// </summary>
		protected virtual int GetLargestBottomValue(System.Windows.Forms.Control container)
		{
			int nLargestValue = 0;
			foreach (System.Windows.Forms.Control current in container.Controls)
			{
                // Skips the title and OK panels so only content controls count. With content
                // bottoms of 40 and 120 the result is 120, and with no content controls it is 0.
                if (current != this.panelBaseTitle && current != this.panelOK && current.Bottom > nLargestValue)
				{
					nLargestValue = current.Bottom;
				}
			}
			return nLargestValue;
		}

		/// <summary>
		/// Returns the Value of the right side of the control that is the last
		/// </summary>
		protected virtual int GetLargestRightValue(System.Windows.Forms.Control container)
		{
			int nLargestValue = 0;
			foreach (System.Windows.Forms.Control current in container.Controls)
			{
                // Same filtering as GetLargestBottomValue, but it takes the largest Right.
                if (current != this.panelBaseTitle && current != this.panelOK && current.Right > nLargestValue)
				{
					nLargestValue = current.Right;
				}
			}
			return nLargestValue;
		}

		protected int GetTitleBottom()
		{
			// With the designer height of 32 and docking at the top, this is 32 until the panel is
			// resized.
			return this.panelBaseTitle.Bottom;
		}

		protected virtual void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The button's own DialogResult of Cancel is applied before this handler runs, so
			// setting OK here makes the dialog close with OK. The button is both AcceptButton and
			// CancelButton, so Enter and Escape also end up here.
			this.DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// Does nothing in the base dialog, and derived dialogs override it, as with Copy and
        /// Paste.
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), ReadOnly(true), Browsable(false)]
		public virtual void Cut()
		{
		}

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public virtual void Copy()
		{
		}

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public virtual void Paste()
		{
		}

		protected void UnInitDialogBase()
		{
			// After clearing, Active reports false.
			if(mContentParameters != null)
			{
                mContentParameters.Clear();
			}
		}

	}
}
