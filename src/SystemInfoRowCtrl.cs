/*
 * Shows one row made of a read-only caption, loaded from a resource string, beside a read-only
 * value, and resizes the row to fit wrapped text. Setting CaptionWidth, RowCaptionResourceId or
 * RowValue triggers a layout pass. That pass asks each multiline text box for its line count and
 * sets heights from it.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.GalnoRia.DataMan.UI
{
	public class SystemInfoRowCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Win32 edit-control message that returns the number of lines, wrapped lines included.
		/// </summary>
		private const int EM_GETLINECOUNT = 0xba;
		[DllImport("USER32.DLL",CharSet=System.Runtime.InteropServices.CharSet.Auto)] 
			private static extern IntPtr SendMessage(IntPtr hWnd,int msg,IntPtr wParam,IntPtr lParam);

		private System.Windows.Forms.TextBox textBoxRowValue;
		private System.Windows.Forms.TextBox textBoxRowCaption;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SystemInfoRowCtrl()
		{
			InitializeComponent();
		}

		public int CaptionWidth
		{
			get {return textBoxRowCaption.Width;}
			set
			{
				textBoxRowCaption.Width = value;
				// Leaves a 5-pixel gap on each side of the value box: with caption left 4 and
				// width 180, the value starts at 189 and a 424-wide row gives it width 230.
				textBoxRowValue.Left = textBoxRowCaption.Left + textBoxRowCaption.Width + 5;
				textBoxRowValue.Width = this.Width - textBoxRowValue.Left - 5;
				PerformLayout();
			}
		}

		private string _rowCaptionResourceId;
		public string RowCaptionResourceId
		{
			get {return _rowCaptionResourceId;}
			set
			{
				_rowCaptionResourceId = value;
				textBoxRowCaption.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString(_rowCaptionResourceId);
				PerformLayout();
			}
		}

		public string RowValue
		{
			get {return textBoxRowValue.Text;}
			set
			{
				textBoxRowValue.Text = value;
				PerformLayout();
			}
		}

		public override void Refresh()
		{
			base.Refresh ();
			// Assigning the stored id again re-reads the caption from resources and lays out
			// again.
			RowCaptionResourceId = _rowCaptionResourceId;
		}
		
		private void SystemInfoRowCtrl_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			textBoxRowCaption.Height = GetRequiredHeight(textBoxRowCaption);
			textBoxRowValue.Height = GetRequiredHeight(textBoxRowValue);
			// The caption's top offset counts as a top margin, but no bottom margin is added.
			Height = Math.Max(textBoxRowCaption.Height, textBoxRowValue.Height) + textBoxRowCaption.Top;
		}

		private int GetRequiredHeight(TextBox ctrl)
		{
			// Reading Handle creates the window if it does not exist yet.
			int lineCount = (int)SendMessage(ctrl.Handle, EM_GETLINECOUNT, (IntPtr)0, (IntPtr)0);
			int fontHeight = ctrl.Font.Height;
			// For example, 3 lines at font height 13 give 39 pixels.
			return lineCount * fontHeight;
		}
		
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			textBoxRowValue = new TextBox();
			textBoxRowCaption = new TextBox();
			SuspendLayout();
			// 
			// textBoxRowValue
			// 
			textBoxRowValue.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			textBoxRowValue.BorderStyle = BorderStyle.None;
			textBoxRowValue.Location = new Point(190, 10);
			textBoxRowValue.Multiline = true;
			textBoxRowValue.Name = "textBoxRowValue";
			textBoxRowValue.ReadOnly = true;
			textBoxRowValue.Size = new Size(231, 20);
			textBoxRowValue.TabIndex = 1;
			textBoxRowValue.Text = "row value";
			// 
			// textBoxRowCaption
			// 
			textBoxRowCaption.BorderStyle = BorderStyle.None;
			textBoxRowCaption.Location = new Point(4, 10);
			textBoxRowCaption.Multiline = true;
			textBoxRowCaption.Name = "textBoxRowCaption";
			textBoxRowCaption.ReadOnly = true;
			textBoxRowCaption.Size = new Size(180, 20);
			textBoxRowCaption.TabIndex = 2;
			textBoxRowCaption.Text = "row caption";
			// 
			// SystemInfoRowCtrl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(textBoxRowCaption);
			Controls.Add(textBoxRowValue);
			Name = "SystemInfoRowCtrl";
			Size = new Size(424, 37);
			Layout += new LayoutEventHandler(SystemInfoRowCtrl_Layout);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
