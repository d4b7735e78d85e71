/*
 * A dockable pane that shows parsing settings on tabs, each tab hosting a PSREContainer bound to
 * one setup subtree: "/Data Matrix", "/QR", "/DotCode", "/1D Barcode" or "/Decoder". Assigning a
 * Manager that has a SetupContainer runs Init, which reads the advanced-parsing flags and the
 * parsing-type enumeration, rebuilds the visible tabs from feature keys and tree nodes, and binds
 * the containers; assigning null runs UnInit, which detaches handlers and clears the containers.
 * An information strip above the tabs is shown or hidden by UpdateInfo, which reruns on tab
 * changes and on value changes of the watched parameters. Clicking its link raises PaneChanged,
 * and Cut, Copy and Paste are forwarded to the containers while the pane is visible.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;

	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.Utils;
	using Cognex.GalnoRia.DataMan.Business;

	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UI.Resources;


	public class PSREDialog : PaneDialogBase
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// Order matters: index i here is index i of advancedParsingParameter and the tab that
		/// UpdateInfo checks for it: 0 Universal, 1 Data Matrix, 2 QR, 3 DotCode, 4 1D.
		/// </summary>
		private string[] symbologyPathId = {"/Decoder", "/Data Matrix", "/QR", "/DotCode", "/1D Barcode"};
		/// <summary>
		/// Format template; with "/QR" as the argument it yields "/QR/Code parsing/Advanced
		/// parsing".
		/// </summary>
		private string advancedParsingPathId = "{0}/Code parsing/Advanced parsing";
		private string dataFormattingTypePathId = "/Decoder/Code parsing/Parsing type";
		private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";
		private string dotCodeEnabledPathId = "/Decoder/DotCode";

		/// <summary>
		/// Null before the first bind and after an unbind; handlers that use it check for null
		/// first.
		/// </summary>
		private ManagerBase mManager = null;
		private HelpProvider helpProvider1;
		private Panel panelBack;
		private SplitContainer splitContainerInfo;
		private TabControl tabControlPSRE;
		private TabPage tabPageDataMatrix;
		private TabPage tabPageQRCode;
		private TabPage tabPageDotCode;
		private TabPage tabPageBarcode;
		private TabPage tabPageUniversal;
		private PSREContainer psreContainerDM;
		private PSREContainer psreContainer1D;
		private PSREContainer psreContainerQR;
		private PSREContainer psreContainerDotCode;
		private Panel panelInfo;
		private TableLayoutPanel tableLayoutPanelInfo;
		private Label labelInfoSecondary;
		private LinkLabel linkLabelInfo;
		private PictureBox pictureBoxInfo;
		private Label labelInfo;
		private PSREContainer psreContainerDecoder;
		/// <summary>
		/// Sized in the constructor to match symbologyPathId; an entry stays null when its path is
		/// not found in the current setup.
		/// </summary>
		private BooleanParameter[] advancedParsingParameter;
		private EnumerationParameter dataFormattingTypeParameter;
		private EnumerationParameter masterSlaveModeParameter;
		private BooleanParameter dotCodeEnabledParameter;
		public override ManagerBase Manager
		{
			get { return mManager; }
			// A non-null manager is stored, but Init runs only if it has a SetupContainer. Null
			// unbinds only when a manager was bound, and UnInit runs before the field is cleared
			// because UnInit passes mManager to the containers.
			set
			{
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
					{
						Init();
					}
				}
				else if (mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSREDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.splitContainerInfo = new System.Windows.Forms.SplitContainer();
			this.panelInfo = new System.Windows.Forms.Panel();
			this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
			this.labelInfoSecondary = new System.Windows.Forms.Label();
			this.linkLabelInfo = new System.Windows.Forms.LinkLabel();
			this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.tabControlPSRE = new System.Windows.Forms.TabControl();
			this.tabPageDataMatrix = new System.Windows.Forms.TabPage();
			this.psreContainerDM = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.tabPageQRCode = new System.Windows.Forms.TabPage();
			this.psreContainerQR = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.tabPageDotCode = new System.Windows.Forms.TabPage();
			this.psreContainerDotCode = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.tabPageBarcode = new System.Windows.Forms.TabPage();
			this.psreContainer1D = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.tabPageUniversal = new System.Windows.Forms.TabPage();
			this.psreContainerDecoder = new Cognex.GalnoRia.DataMan.UI.Panes.PSREContainer();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panelBaseTitle.SuspendLayout();
			this.panelBack.SuspendLayout();
			this.splitContainerInfo.Panel1.SuspendLayout();
			this.splitContainerInfo.Panel2.SuspendLayout();
			this.splitContainerInfo.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.tableLayoutPanelInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
			this.tabControlPSRE.SuspendLayout();
			this.tabPageDataMatrix.SuspendLayout();
			this.tabPageQRCode.SuspendLayout();
			this.tabPageDotCode.SuspendLayout();
			this.tabPageBarcode.SuspendLayout();
			this.tabPageUniversal.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBaseTitle
			// 
			this.panelBaseTitle.Size = new System.Drawing.Size(488, 32);
			// 
			// labelTitle
			// 
			this.labelTitle.Size = new System.Drawing.Size(488, 32);
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.splitContainerInfo);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(488, 405);
			this.panelBack.TabIndex = 2;
			// 
			// splitContainerInfo
			// 
			this.splitContainerInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitContainerInfo.IsSplitterFixed = true;
			this.splitContainerInfo.Location = new System.Drawing.Point(0, 0);
			this.splitContainerInfo.Name = "splitContainerInfo";
			this.splitContainerInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerInfo.Panel1.Controls.Add(this.panelInfo);
			this.splitContainerInfo.Panel2.Controls.Add(this.tabControlPSRE);
			this.splitContainerInfo.Size = new System.Drawing.Size(488, 402);
			this.splitContainerInfo.SplitterDistance = 25;
			this.splitContainerInfo.TabIndex = 52;
			// 
			// panelInfo
			// 
			this.panelInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.panelInfo.AutoSize = true;
			this.panelInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelInfo.Controls.Add(this.tableLayoutPanelInfo);
			this.panelInfo.Location = new System.Drawing.Point(3, -2);
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(249, 31);
			this.panelInfo.TabIndex = 51;
			// 
			// tableLayoutPanelInfo
			// 
			this.tableLayoutPanelInfo.AutoSize = true;
			this.tableLayoutPanelInfo.ColumnCount = 4;
			this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelInfo.Controls.Add(this.labelInfoSecondary, 3, 0);
			this.tableLayoutPanelInfo.Controls.Add(this.linkLabelInfo, 2, 0);
			this.tableLayoutPanelInfo.Controls.Add(this.pictureBoxInfo, 0, 0);
			this.tableLayoutPanelInfo.Controls.Add(this.labelInfo, 1, 0);
			this.tableLayoutPanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelInfo.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelInfo.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
			this.tableLayoutPanelInfo.RowCount = 1;
			this.tableLayoutPanelInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelInfo.Size = new System.Drawing.Size(249, 31);
			this.tableLayoutPanelInfo.TabIndex = 51;
			// 
			// labelInfoSecondary
			// 
			this.labelInfoSecondary.AutoSize = true;
			this.labelInfoSecondary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelInfoSecondary.Location = new System.Drawing.Point(160, 0);
			this.labelInfoSecondary.Margin = new System.Windows.Forms.Padding(0);
			this.labelInfoSecondary.Name = "labelInfoSecondary";
			this.labelInfoSecondary.Size = new System.Drawing.Size(89, 31);
			this.labelInfoSecondary.TabIndex = 9;
			this.labelInfoSecondary.Text = "warning message";
			this.labelInfoSecondary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabelInfo
			// 
			this.linkLabelInfo.AutoSize = true;
			this.linkLabelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkLabelInfo.Location = new System.Drawing.Point(111, 0);
			this.linkLabelInfo.Margin = new System.Windows.Forms.Padding(0);
			this.linkLabelInfo.Name = "linkLabelInfo";
			this.linkLabelInfo.Size = new System.Drawing.Size(49, 31);
			this.linkLabelInfo.TabIndex = 8;
			this.linkLabelInfo.TabStop = true;
			this.linkLabelInfo.Text = "linkLabel";
			this.linkLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabelInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabelInfo_LinkClicked);
			// 
			// pictureBoxInfo
			// 
			this.pictureBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxInfo.ErrorImage = null;
			this.pictureBoxInfo.InitialImage = null;
			this.pictureBoxInfo.Location = new System.Drawing.Point(3, 3);
			this.pictureBoxInfo.Name = "pictureBoxInfo";
			this.pictureBoxInfo.Size = new System.Drawing.Size(16, 25);
			this.pictureBoxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxInfo.TabIndex = 4;
			this.pictureBoxInfo.TabStop = false;
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelInfo.Location = new System.Drawing.Point(22, 0);
			this.labelInfo.Margin = new System.Windows.Forms.Padding(0);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(89, 31);
			this.labelInfo.TabIndex = 5;
			this.labelInfo.TabStop = true;
			this.labelInfo.Text = "warning message";
			this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControlPSRE
			// 
			this.tabControlPSRE.Controls.Add(this.tabPageDataMatrix);
			this.tabControlPSRE.Controls.Add(this.tabPageQRCode);
			this.tabControlPSRE.Controls.Add(this.tabPageDotCode);
			this.tabControlPSRE.Controls.Add(this.tabPageBarcode);
			this.tabControlPSRE.Controls.Add(this.tabPageUniversal);
			this.tabControlPSRE.Location = new System.Drawing.Point(6, 6);
			this.tabControlPSRE.Name = "tabControlPSRE";
			this.tabControlPSRE.SelectedIndex = 3;
			this.tabControlPSRE.Size = new System.Drawing.Size(479, 366);
			this.tabControlPSRE.TabIndex = 3;
			this.tabControlPSRE.SelectedIndexChanged += new System.EventHandler(tabControlPSRE_SelectedIndexChanged);
			// 
			// tabPageDataMatrix
			// 
			this.tabPageDataMatrix.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDataMatrix.Controls.Add(this.psreContainerDM);
			this.tabPageDataMatrix.Location = new System.Drawing.Point(4, 22);
			this.tabPageDataMatrix.Name = "tabPageDataMatrix";
			this.tabPageDataMatrix.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDataMatrix.Size = new System.Drawing.Size(471, 340);
			this.tabPageDataMatrix.TabIndex = 0;
			this.tabPageDataMatrix.Text = "Data Matrix";
			// 
			// psreContainerDM
			// 
			this.psreContainerDM.BackColor = System.Drawing.SystemColors.Control;
			this.psreContainerDM.Location = new System.Drawing.Point(3, 5);
			this.psreContainerDM.Name = "psreContainerDM";
			this.psreContainerDM.Size = new System.Drawing.Size(464, 334);
			this.psreContainerDM.TabIndex = 6;
			// 
			// tabPageQRCode
			// 
			this.tabPageQRCode.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageQRCode.Controls.Add(this.psreContainerQR);
			this.tabPageQRCode.Location = new System.Drawing.Point(4, 22);
			this.tabPageQRCode.Name = "tabPageQRCode";
			this.tabPageQRCode.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageQRCode.Size = new System.Drawing.Size(471, 340);
			this.tabPageQRCode.TabIndex = 1;
			this.tabPageQRCode.Text = "QR Code";
			// 
			// psreContainerQR
			// 
			this.psreContainerQR.BackColor = System.Drawing.SystemColors.Control;
			this.helpProvider1.SetHelpString(this.psreContainerQR, "");
			this.psreContainerQR.Location = new System.Drawing.Point(3, 5);
			this.psreContainerQR.Name = "psreContainerQR";
			this.helpProvider1.SetShowHelp(this.psreContainerQR, true);
			this.psreContainerQR.Size = new System.Drawing.Size(464, 334);
			this.psreContainerQR.TabIndex = 8;
			// 
			// tabPageDotCode
			// 
			this.tabPageDotCode.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDotCode.Controls.Add(this.psreContainerDotCode);
			this.tabPageDotCode.Location = new System.Drawing.Point(4, 22);
			this.tabPageDotCode.Name = "tabPageDotCode";
			this.tabPageDotCode.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDotCode.Size = new System.Drawing.Size(471, 340);
			this.tabPageDotCode.TabIndex = 1;
			this.tabPageDotCode.Text = "DotCode";
			// 
			// psreContainerDotCode
			// 
			this.psreContainerDotCode.BackColor = System.Drawing.SystemColors.Control;
			this.helpProvider1.SetHelpString(this.psreContainerDotCode, "This is just a dummy text");
			this.psreContainerDotCode.Location = new System.Drawing.Point(3, 5);
			this.psreContainerDotCode.Name = "psreContainerDotCode";
			this.helpProvider1.SetShowHelp(this.psreContainerDotCode, true);
			this.psreContainerDotCode.Size = new System.Drawing.Size(464, 334);
			this.psreContainerDotCode.TabIndex = 8;
			// 
			// tabPageBarcode
			// 
			this.tabPageBarcode.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageBarcode.Controls.Add(this.psreContainer1D);
			this.tabPageBarcode.Location = new System.Drawing.Point(4, 22);
			this.tabPageBarcode.Name = "tabPageBarcode";
			this.tabPageBarcode.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBarcode.Size = new System.Drawing.Size(471, 340);
			this.tabPageBarcode.TabIndex = 2;
			this.tabPageBarcode.Text = "1D/Stacked/Postal";
			// 
			// psreContainer1D
			// 
			this.psreContainer1D.BackColor = System.Drawing.SystemColors.Control;
			this.psreContainer1D.Location = new System.Drawing.Point(3, 5);
			this.psreContainer1D.Name = "psreContainer1D";
			this.psreContainer1D.Size = new System.Drawing.Size(464, 334);
			this.psreContainer1D.TabIndex = 7;
			// 
			// tabPageUniversal
			// 
			this.tabPageUniversal.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageUniversal.Controls.Add(this.psreContainerDecoder);
			this.tabPageUniversal.Location = new System.Drawing.Point(4, 22);
			this.tabPageUniversal.Name = "tabPageUniversal";
			this.tabPageUniversal.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageUniversal.Size = new System.Drawing.Size(471, 340);
			this.tabPageUniversal.TabIndex = 3;
			this.tabPageUniversal.Text = "Universal";
			// 
			// psreContainerDecoder
			// 
			this.psreContainerDecoder.BackColor = System.Drawing.SystemColors.Control;
			this.psreContainerDecoder.Location = new System.Drawing.Point(3, 5);
			this.psreContainerDecoder.Name = "psreContainerDecoder";
			this.psreContainerDecoder.Size = new System.Drawing.Size(464, 334);
			this.psreContainerDecoder.TabIndex = 9;
			// 
			// PSREDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "PSREDialog";
			this.Size = new System.Drawing.Size(488, 437);
			this.VisibleChanged += new System.EventHandler(this.PSREDialog_VisibleChanged);
			this.Controls.SetChildIndex(this.panelBaseTitle, 0);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBaseTitle.ResumeLayout(false);
			this.panelBack.ResumeLayout(false);
			this.splitContainerInfo.Panel1.ResumeLayout(false);
			this.splitContainerInfo.Panel1.PerformLayout();
			this.splitContainerInfo.Panel2.ResumeLayout(false);
			this.splitContainerInfo.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.panelInfo.PerformLayout();
			this.tableLayoutPanelInfo.ResumeLayout(false);
			this.tableLayoutPanelInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
			this.tabControlPSRE.ResumeLayout(false);
			this.tabPageDataMatrix.ResumeLayout(false);
			this.tabPageQRCode.ResumeLayout(false);
			this.tabPageDotCode.ResumeLayout(false);
			this.tabPageBarcode.ResumeLayout(false);
			this.tabPageUniversal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public PSREDialog()
		{
			InitializeComponent();

			// Tab names act as language-independent identifiers for SetCurrentTabPageByName, so
			// they are set explicitly after designer initialization.
			this.tabPageBarcode.Name = "tabPageBarcode";
			this.tabPageDataMatrix.Name = "tabPageDataMatrix";
			this.tabPageQRCode.Name = "tabPageQRCode";
			this.tabPageUniversal.Name = "tabPageUniversal";

			// Keeps the lower split panel holding the tabs at least 181 pixels high.
			this.splitContainerInfo.Panel2MinSize = 181;

			// The title comes from localized resources, while Name uses the English resource so it
			// stays the same in every language.
			this.Text = TitleText = UIResources.GetString("PSREDialogName");
			this.Name = UIResources.GetString("PSREDialogNameEnglish");

			// The system information icon can be larger than the 16-pixel picture box. A wider
			// image is redrawn into a 16x16 bitmap with bicubic interpolation and replaces the
			// original.
			this.pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
			if (this.pictureBoxInfo.Image.Size.Width > 16)
			{
				Bitmap bm16x16 = new Bitmap(16, 16);
				Rectangle rect = new Rectangle(0, 0, bm16x16.Width, bm16x16.Height);
				using (Graphics gr = Graphics.FromImage(bm16x16))
				{
					gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
					gr.DrawImage(this.pictureBoxInfo.Image, rect);
					this.pictureBoxInfo.Image = bm16x16;
				}
			}

			// One slot per symbology path, five in all, filled by Init.
			advancedParsingParameter = new BooleanParameter[symbologyPathId.Length];

			// Resizing the DM, 1D, QR or Decoder container resizes the tab control and the pane to
			// fit.
			this.psreContainerDM.SizeChanged += new System.EventHandler(psreContainer_SizeChanged);
			this.psreContainer1D.SizeChanged += new System.EventHandler(psreContainer_SizeChanged);
			this.psreContainerQR.SizeChanged += new System.EventHandler(psreContainer_SizeChanged);
			this.psreContainerDecoder.SizeChanged += new System.EventHandler(psreContainer_SizeChanged);
		}

		private void psreContainer_SizeChanged(object sender, EventArgs e)
		{
			if (sender is PSREContainer)
			{
				PSREContainer container = sender as PSREContainer;
				// The 32 pixels leave room for the tab headers. For example, a 334-pixel container
				// gives a 366-pixel tab control; with a 25-pixel Panel1 the pane becomes 25 + 366
				// + 42 = 433.
				this.tabControlPSRE.Height = container.Height + 32;
				this.Height = this.splitContainerInfo.Panel1.Height + this.tabControlPSRE.Height + 42; // 42 = panelBaseTitle 32 + 10 pixel for bordersnd planels
			}
		}


		/// <summary>
		/// Raised through OnPaneChanged; the info link uses it to request the data formatting pane.
		/// </summary>
		public event PaneChangedHandler PaneChanged;

		/// <summary>
		/// Sets the language of all GUI labels, strings, etc for this pane.
		/// </summary>
		public override void SetLanguage()
		{
			/*
			 The following features does not depend to the language and used as identification strings at several other places:
			 - this.Name (Pane name)
			 - tab names
			 */
			this.Text = TitleText = UIResources.GetString("PSREDialogName");
			this.Name = UIResources.GetString("PSREDialogNameEnglish");

			if (this.dataFormattingTypeParameter != null)
			{
				// Reinitializes the enumeration for the new language, but only when Init found the
				// parameter.
				PaneUtils.InitEnumeration(this.dataFormattingTypeParameter);
			}

			// Splits the warning text across the plain label, the link label and the trailing
			// label.
			CustomLinkControlUtils.SetupLinkLabels(UIResources.GetString("lblBasicFormattingDisabledWarning"), labelInfo, linkLabelInfo, labelInfoSecondary);

			this.psreContainerDM.SetLanguage();
			this.psreContainerQR.SetLanguage();
			this.psreContainerDotCode.SetLanguage();
			this.psreContainer1D.SetLanguage();
			this.psreContainerDecoder.SetLanguage();

			// Tab captions are copied from the containers, so they must be set after each
			// container's SetLanguage has run.
			this.tabPageDataMatrix.Text = this.psreContainerDM.Text;
			this.tabPageQRCode.Text = this.psreContainerQR.Text;
			this.tabPageDotCode.Text = this.psreContainerDotCode.Text;
			this.tabPageBarcode.Text = this.psreContainer1D.Text;
			this.tabPageUniversal.Text = this.psreContainerDecoder.Text;
		}


		/// <summary>
		/// This property provides a "RecommendedDockStyle" which is used to suggest a 
		/// desirable DockStyle parameter used when the panel is floated.  This is useful 
		/// because the setLocation routines calculate the new position from the top-left 
		/// corner instead of from any corner of the pane (for example, top-right) which 
		/// would then require repositioning by the PaneManager.  This is a situation which 
		/// we do not want to encourage "undockable" panes.
		/// </summary>
		[
			Description("This is the dockstyle that the dialog was designed to have"),
			Category("Layout"),
			Browsable(true)
		]
		public override DockStyle RecommendedDockStyle
		{
			// Returns None, so the pane suggests no docking when it is floated.
			get { return System.Windows.Forms.DockStyle.None; }
		}
		/// <summary>
		/// This property gives me the tabPage that is currently displayed in 
		/// the tabControl in this dialog.
		/// </summary>
		[
			Description("This is the set of tab pages displayed on this dialog"),
			Category("Appearance"),
			Browsable(true)
		]
		public override TabPage CurrentTabPage
		{
			get { return tabControlPSRE.SelectedTab; }
		}


		/// <summary>
		/// This function initializes the gui when the panel gets added to a new type Setup.
		/// In other words, it is called during session load and "New Setup..."
		/// </summary>
		public override void Reset()
		{
			// Also called at the end of UnInit, so unbinding leaves all five containers empty.
			this.psreContainerDM.Clear();
			this.psreContainerQR.Clear();
			this.psreContainer1D.Clear();
			this.psreContainerDotCode.Clear();
			this.psreContainerDecoder.Clear();
		}

		/// <summary>
		/// This routine basically just runs after setup template load
		/// and selects the Universal tab.
		/// </summary>
		public override void ResetGui()
		{
			// Returns to the Universal tab by name; if that tab is not present,
			// SetCurrentTabPageByName logs and returns false.
			if (this.tabPageUniversal != null)
			{
				SetCurrentTabPageByName(this.tabPageUniversal.Name);
			}
		}

		#region Private functions

		private void Init()
		{
			// Cleared first so that binding again does not duplicate parameters gathered by an
			// earlier Init.
			this.mContentParameters.Clear();

			SetupTree tree = this.mManager.SetupContainer.MainSetup;

			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			// Looks up each symbology's advanced-parsing flag; a missing path leaves the slot null
			// and attaches no handler.
			for (int iTab = 0; iTab < symbologyPathId.Length; iTab++)
			{
				string str = symbologyPathId[iTab];

				this.advancedParsingParameter[iTab] = (BooleanParameter)mManager.CurrentParameter(string.Format(advancedParsingPathId, str));
				if (this.advancedParsingParameter[iTab] != null)
				{
					this.mContentParameters.Add(this.advancedParsingParameter[iTab]);
					this.advancedParsingParameter[iTab].ValueChanged += new ParameterValueChangedHandler(advancedParsingParameter_ValueChanged);
				}
			}

			this.dataFormattingTypeParameter = (EnumerationParameter)mManager.CurrentParameter(dataFormattingTypePathId);
			if (this.dataFormattingTypeParameter != null)
			{
				this.mContentParameters.Add(this.dataFormattingTypeParameter);
				PaneUtils.InitEnumeration(this.dataFormattingTypeParameter);
				this.dataFormattingTypeParameter.ValueChanged += new ParameterValueChangedHandler(dataFormattingTypeParameter_ValueChanged);
			}

			// All tabs are removed and then re-added in a fixed order, so the visible set reflects
			// the current device.
			if (tabControlPSRE.Controls.Contains(this.tabPageDataMatrix)) { tabControlPSRE.Controls.Remove(this.tabPageDataMatrix); };
			if (tabControlPSRE.Controls.Contains(this.tabPageQRCode)) { tabControlPSRE.Controls.Remove(this.tabPageQRCode); };
			if (tabControlPSRE.Controls.Contains(this.tabPageDotCode)) { tabControlPSRE.Controls.Remove(this.tabPageDotCode); };
			if (tabControlPSRE.Controls.Contains(this.tabPageBarcode)) { tabControlPSRE.Controls.Remove(this.tabPageBarcode); };
			if (tabControlPSRE.Controls.Contains(this.tabPageUniversal)) { tabControlPSRE.Controls.Remove(this.tabPageUniversal); };

			// Read from the MainSetup tree; the presence of the master/slave node alone enables
			// the 2D and 1D tabs whatever the feature keys say.
			this.masterSlaveModeParameter = (EnumerationParameter)tree.ContentDataObject(masterSlaveModePathId);
			this.dotCodeEnabledParameter = (BooleanParameter)tree.ContentDataObject(dotCodeEnabledPathId);

			if (mManager.HasFeatureKeys(FeatureKey.PSRE_2D) || masterSlaveModeParameter != null)
			{
				tabControlPSRE.Controls.Add(this.tabPageDataMatrix);
				tabControlPSRE.Controls.Add(this.tabPageQRCode);
				// The DotCode tab appears only within the 2D branch and only when the DotCode node
				// exists in the tree.
				if (dotCodeEnabledParameter != null)
				{
					tabControlPSRE.Controls.Add(this.tabPageDotCode);
				}
			}
			if (mManager.HasFeatureKeys(FeatureKey.PSRE_1D) || masterSlaveModeParameter != null)
			{
				tabControlPSRE.Controls.Add(this.tabPageBarcode);
			}
			// Universal is always present and selected, so ResetGui and UpdateInfo always have a
			// tab to work with.
			tabControlPSRE.Controls.Add(this.tabPageUniversal);

			tabControlPSRE.SelectedTab = this.tabPageUniversal;

			// Every container is initialized and its parameters collected, even when its tab is
			// hidden.
			this.psreContainerDM.Init(tree, "/Data Matrix", mManager);
			this.mContentParameters.AddRange(this.psreContainerDM.GetParameters().ToArray());
			this.psreContainerQR.Init(tree, "/QR", mManager);
			this.mContentParameters.AddRange(this.psreContainerQR.GetParameters().ToArray());
			this.psreContainerDotCode.Init(tree, "/DotCode", mManager);
			this.mContentParameters.AddRange(this.psreContainerDotCode.GetParameters().ToArray());
			this.psreContainer1D.Init(tree, "/1D Barcode", mManager);
			this.mContentParameters.AddRange(this.psreContainer1D.GetParameters().ToArray());
			this.psreContainerDecoder.Init(tree, "/Decoder", mManager);
			this.mContentParameters.AddRange(this.psreContainerDecoder.GetParameters().ToArray());

			// Runs after the tabs and containers are set up, so the strip matches the selected
			// Universal tab.
			UpdateInfo();
		}

		private void UnInit()
		{
			for (int iTab = 0; iTab < symbologyPathId.Length; iTab++)
			{
				if (this.advancedParsingParameter[iTab] != null)
				{
					// Removal with a new delegate works because delegate equality compares target
					// and method.
					this.advancedParsingParameter[iTab].ValueChanged -= new ParameterValueChangedHandler(advancedParsingParameter_ValueChanged);
				}
			}

			if (this.dataFormattingTypeParameter != null)
			{
				this.dataFormattingTypeParameter.ValueChanged -= new ParameterValueChangedHandler(dataFormattingTypeParameter_ValueChanged);
			}

			// Containers are unbound with a null tree and the still-set manager.
			this.psreContainerDM.UnInit(null, "/Data Matrix", mManager);
			this.psreContainerQR.UnInit(null, "/QR", mManager);
			this.psreContainerDotCode.UnInit(null, "/DotCode", mManager);
			this.psreContainer1D.UnInit(null, "/1D Barcode", mManager);
			this.psreContainerDecoder.UnInit(null, "/Decoder", mManager);

			Reset();
		}


		protected void OnPaneChanged(PaneBaseEventArgs e)
		{
			if (PaneChanged != null)
				PaneChanged(this, e);
		}

		/// <summary>
		/// The strip is hidden only when the selected tab's advanced-parsing flag is true and the
		/// parsing type reads "Basic Formatting". For example, with Universal selected, flag 0 true
		/// and "Basic Formatting", the result is true and the strip is hidden; with "Advanced" it
		/// stays visible. If the parsing-type parameter is missing, the flag alone decides.
		/// </summary>
		private void UpdateInfo()
		{
			bool barCodeInfoDisabled = false;

			if (tabControlPSRE.SelectedTab == this.tabPageUniversal)
			{
				if (this.advancedParsingParameter[0] != null
					&& this.advancedParsingParameter[0].Value)
				{
					barCodeInfoDisabled = true;
				}
			}
			else if (tabControlPSRE.SelectedTab == this.tabPageDataMatrix)
			{
				if (this.advancedParsingParameter[1] != null
					&& this.advancedParsingParameter[1].Value)
				{
					barCodeInfoDisabled = true;
				}
			}
			else if (tabControlPSRE.SelectedTab == this.tabPageQRCode)
			{
				if (this.advancedParsingParameter[2] != null
					&& this.advancedParsingParameter[2].Value)
				{
					barCodeInfoDisabled = true;
				}
			}
			else if (tabControlPSRE.SelectedTab == this.tabPageDotCode)
			{
				if (this.advancedParsingParameter[3] != null
					&& this.advancedParsingParameter[3].Value)
				{
					barCodeInfoDisabled = true;
				}
			}
			else if (tabControlPSRE.SelectedTab == this.tabPageBarcode)
			{
				if (this.advancedParsingParameter[4] != null
					&& this.advancedParsingParameter[4].Value)
				{
					barCodeInfoDisabled = true;
				}
			}

			if (this.dataFormattingTypeParameter != null)
			{
				// Compares the displayed description text, not an enumeration value.
				barCodeInfoDisabled = barCodeInfoDisabled && (dataFormattingTypeParameter.ValueDescription == "Basic Formatting");
			}

			this.panelInfo.Visible = !barCodeInfoDisabled;
		}

		public override bool SetCurrentTabPageByName(string tabPageName)
		{
			// Searches only tabs currently in the control, so a tab removed by Init is not found.
			// The match is exact and case-sensitive.
			foreach (TabPage tabPage in tabControlPSRE.TabPages)
			{
				if (tabPage.Name.Equals(tabPageName))
				{
					tabControlPSRE.SelectTab(tabPage);
					return true;
				}
			}

			Debug.print(this, 1, string.Format("*** Error: could not select PSRE's tab page by name: {0}. No such tab exists.", tabPageName));
			return false;
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Ignored while the pane is hidden; otherwise each of the five containers is told to cut.
		/// </summary>
		[
			ReadOnly(true),
			Browsable(false),
			Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override void Cut()
		{
			if (!this.Visible) { return; };

			this.psreContainer1D.Cut();
			this.psreContainerDM.Cut();
			this.psreContainerQR.Cut();
			this.psreContainerDotCode.Cut();
			this.psreContainerDecoder.Cut();
		}

		[
			ReadOnly(true),
			Browsable(false),
			Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override void Copy()
		{
			// Same visibility guard as Cut.
			if (!this.Visible) { return; };

			this.psreContainer1D.Copy();
			this.psreContainerDM.Copy();
			this.psreContainerQR.Copy();
			this.psreContainerDotCode.Copy();
			this.psreContainer1D.Copy();
			this.psreContainerDecoder.Copy();
		}

		[
			ReadOnly(true),
			Browsable(false),
			Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
		]
		public override void Paste()
		{
			// Same visibility guard as Cut; then each of the five containers is told to paste.
			if (!this.Visible) { return; };

			this.psreContainer1D.Paste();
			this.psreContainerDM.Paste();
			this.psreContainerQR.Paste();
			this.psreContainerDotCode.Paste();
			this.psreContainerDecoder.Paste();
		}
		#endregion

		/// <summary>
		/// A change to any symbology's advanced-parsing flag re-evaluates the strip.
		/// </summary>
		private void advancedParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			UpdateInfo();
		}

		/// <summary>
		/// A change of parsing type re-evaluates the strip.
		/// </summary>
		private void dataFormattingTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			UpdateInfo();
		}

		private void PSREDialog_VisibleChanged(object sender, EventArgs e)
		{
			// When the pane is hidden, each container is asked to ensure its parameters are
			// transmitted.
			if (!Visible)
			{
				this.psreContainerDM.EnsureTransmitParams();
				this.psreContainerQR.EnsureTransmitParams();
				this.psreContainerDotCode.EnsureTransmitParams();
				this.psreContainer1D.EnsureTransmitParams();
				this.psreContainerDecoder.EnsureTransmitParams();
			}
		}

		private void tabControlPSRE_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateInfo();
			// Runs after UpdateInfo, and only while a manager is bound; mManager is null before the
			// first bind and after unbind.
			if (mManager != null)
				mManager.OnTabIndexChanged(this, e);
		}

		private void linkLabelInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Requests a switch to the data formatting pane, with an empty string as the second
			// argument.
			OnPaneChanged(new PaneBaseEventArgs(PaneManager.DataFormattingPane, string.Empty));
		}
	}
}
