/*
 * Shows the code image a device returned and prints it on one page. The caller sets DoBackupCodes,
 * Manager and ConfigCodeImage, then calls SetText so the title matches the kind of code. That
 * title then also names the print job and heads the printed page. Print lets the user pick a
 * printer, and document_PrintPage draws the heading, with the device line when the manager is
 * connected, above the image scaled to fit the margins.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Shows the configuration code (or the device backup code) image the device returned and
	/// prints it, headed by the device's name and address.
	/// </summary>
	public class PrintConfigurationCodeDialog : Form
	{
		#region Fields

		private bool mDoBackupCodes;
		private ManagerBase mManager;
		private System.ComponentModel.IContainer components = null;
		private PictureBox pictureBoxCode;
		private Button buttonPrint;
		private Button buttonClose;

		#endregion

		#region Constructors

		public PrintConfigurationCodeDialog()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>True for the device backup code, false for the configuration code.</summary>
		public bool DoBackupCodes
		{
			get { return mDoBackupCodes; }
			set { mDoBackupCodes = value; }
		}

		/// <summary>The manager of the device whose code is shown.</summary>
		public ManagerBase Manager
		{
			get { return mManager; }
			set { mManager = value; }
		}

		/// <summary>The code image the device returned.</summary>
		public Image ConfigCodeImage
		{
			get { return pictureBoxCode.Image; }
			set { pictureBoxCode.Image = value; }
		}

		#endregion

		#region Public methods

		/// <summary>Sets the texts for the kind of code chosen by DoBackupCodes.</summary>
		public void SetText()
		{
			// The constructor sets no texts, so SetText must be called once DoBackupCodes is
			// known; otherwise the title and buttons keep their empty designer texts.
			Text = UIResources.GetString(mDoBackupCodes ? "PrintDeviceBackupCodeDialogName" : "PrintConfigurationCodeDialogName");
			buttonPrint.Text = UIResources.GetString("btnPrint");
			buttonClose.Text = UIResources.GetString("ProgressDialogCancelButtonCloseText");
		}

		#endregion

		#region Private methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			// document_PrintPage reads the image's size, so without an image the printer dialog is
			// not even shown.
			if (ConfigCodeImage == null)
				return;
			// The document and the dialog are both disposed when this block ends, after Print has
			// returned.
			using (PrintDocument document = new PrintDocument())
			using (PrintDialog printDialog = new PrintDialog())
			{
				document.DocumentName = Text;
				document.PrintPage += new PrintPageEventHandler(document_PrintPage);
				printDialog.Document = document;
				printDialog.UseEXDialog = true;
				if (printDialog.ShowDialog(this) == DialogResult.OK)
				{
					document.Print();
				}
			}
		}

		/// <summary>Prints the heading and the code, scaled down to the page's margins if needed.</summary>
		private void document_PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle bounds = e.MarginBounds;
			string heading = Text;
			// The device line is added only while the manager is connected. Trailing spaces and
			// dashes are trimmed from the title-bar string so the heading does not end in a
			// dangling separator.
			if (mManager != null && mManager.Connected)
			{
				heading += Environment.NewLine + mManager.CreateTitleBarStringFromDeviceInfo().TrimEnd(' ', '-');
			}
			// The height is that of the heading wrapped to the margin width, plus 10 units of
			// space before the image.
			int headingHeight = (int)e.Graphics.MeasureString(heading, Font, bounds.Width).Height + 10;
			e.Graphics.DrawString(heading, Font, Brushes.Black, new RectangleF(bounds.Left, bounds.Top, bounds.Width, headingHeight));

			Image image = ConfigCodeImage;
			// Scale is capped at 1, so a small image prints at its own size. For example, with
			// margins 650 wide and 900 high, a heading of 40 and an image of 1300 by 500: the
			// width ratio is 0.5 and the height ratio is 860/500 = 1.72, so the scale is 0.5 and
			// the image is drawn 650 by 250.
			float scale = Math.Min(1f, Math.Min((float)bounds.Width / image.Width, (float)(bounds.Height - headingHeight) / image.Height));
			e.Graphics.DrawImage(image, bounds.Left, bounds.Top + headingHeight, image.Width * scale, image.Height * scale);
			// Heading and image always fit on one page.
			e.HasMorePages = false;
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.pictureBoxCode = new System.Windows.Forms.PictureBox();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCode)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxCode
			// 
			this.pictureBoxCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxCode.BackColor = System.Drawing.Color.White;
			this.pictureBoxCode.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxCode.Name = "pictureBoxCode";
			this.pictureBoxCode.Size = new System.Drawing.Size(360, 300);
			this.pictureBoxCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxCode.TabIndex = 0;
			this.pictureBoxCode.TabStop = false;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPrint.Location = new System.Drawing.Point(216, 322);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(75, 23);
			this.buttonPrint.TabIndex = 1;
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(297, 322);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// PrintConfigurationCodeDialog
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(384, 357);
			this.Controls.Add(this.pictureBoxCode);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.buttonClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintConfigurationCodeDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCode)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
