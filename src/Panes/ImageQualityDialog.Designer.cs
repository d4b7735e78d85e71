using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class ImageQualityDialog : PaneDialogBase
    {
		private System.Windows.Forms.TrackBar trackBarImageQuality;
		private System.Windows.Forms.Label labelLowest;
		private System.Windows.Forms.Label labelHighest;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label labelImageQuality;
		private System.Windows.Forms.Label labelImageSize;
		private System.Windows.Forms.Label labelImageFormat;
		private System.Windows.Forms.ComboBox comboBoxImageSize;
		private System.Windows.Forms.ComboBox comboBoxImageFormat;
		private System.Windows.Forms.Panel panelImageFormat;
		private System.Windows.Forms.Panel panelImage;
		private System.Windows.Forms.GroupBox groupBoxImage;
		private System.Windows.Forms.Panel panelLiveDisplay;
		private System.Windows.Forms.GroupBox groupBoxLiveDisplay;
		private System.Windows.Forms.Label labelLiveDisplaySize;
		private System.Windows.Forms.TrackBar trackBarLiveDisplayQuality;
		private System.Windows.Forms.ComboBox comboBoxLiveDisplaySize;
		private System.Windows.Forms.Label labelLowest2;
		private System.Windows.Forms.Label labelHighest2;
		private System.Windows.Forms.Label labelLiveDisplayQuality;
		private System.Windows.Forms.GroupBox groupBoxImageToUse;
		private System.Windows.Forms.RadioButton radioButtonOriginal;
		private System.Windows.Forms.RadioButton radioButtonFiltered;
		private System.Windows.Forms.Panel panelImageSizeFmtQual;
		private System.Windows.Forms.Panel panelOverlayGraphics;
		private System.Windows.Forms.CheckBox checkBoxOverlayGraphics;
		private System.Windows.Forms.ToolTip toolTipImageQuality;
		private System.Windows.Forms.ToolTip toolTipLiveDisplayQuality;

		#region Konstante Values
		private string imageSizePathId						= "/Image size";
		private string imageFormatPathId					= "/Image format";
		private string imageQualityPathId					= "/Image quality";
		private string overlayGraphicsPathId				= "/Image Overlay";

		private string livestreamSizePathId					= "/Livestream size";
		private string livestreamQualityPathId				= "/Livestream quality";
		private string livestreamImageToUsePathId			= "/Livestream filter";
		private CheckBox checkboxLiveDisplayFilterForTableView	= new CheckBox();

		private string filterMethodPathId					= "/Decoder/Filter/Filter {0}/Method";
		#endregion


		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #region Variables

		private string									valueTreePath;
		private Icon									bufferedIcon;
		private Icon									bufferedIconGr;

		Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter			imageSizeParameter;
		Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter			imageFormatParameter;
		Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter				imageQualityParameter;
		Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter				overlayGraphicsParameter;

		Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter			livestreamSizeParameter;
		Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter				livestreamQualityParameter;
		Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter				livestreamImageToUseParameter;
		Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter[]			filterMethodParameter = new Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter[4];

		#endregion 


		#region Additional DisposeMethodes
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );

			
		}
		#endregion

		#region Designer generated code

		Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageQualityDialog));
			this.trackBarImageQuality = new System.Windows.Forms.TrackBar();
			this.labelLowest = new System.Windows.Forms.Label();
			this.labelHighest = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.trackBarLiveDisplayQuality = new System.Windows.Forms.TrackBar();
			this.labelLowest2 = new System.Windows.Forms.Label();
			this.labelHighest2 = new System.Windows.Forms.Label();
			this.labelImageQuality = new System.Windows.Forms.Label();
			this.labelImageSize = new System.Windows.Forms.Label();
			this.labelImageFormat = new System.Windows.Forms.Label();
			this.comboBoxImageFormat = new System.Windows.Forms.ComboBox();
			this.comboBoxImageSize = new System.Windows.Forms.ComboBox();
			this.panelImageFormat = new System.Windows.Forms.Panel();
			this.panelImage = new System.Windows.Forms.Panel();
			this.groupBoxImage = new System.Windows.Forms.GroupBox();
			this.panelOverlayGraphics = new System.Windows.Forms.Panel();
			this.checkBoxOverlayGraphics = new System.Windows.Forms.CheckBox();
			this.panelImageSizeFmtQual = new System.Windows.Forms.Panel();
			this.panelLiveDisplay = new System.Windows.Forms.Panel();
			this.groupBoxLiveDisplay = new System.Windows.Forms.GroupBox();
			this.groupBoxImageToUse = new System.Windows.Forms.GroupBox();
			this.radioButtonFiltered = new System.Windows.Forms.RadioButton();
			this.radioButtonOriginal = new System.Windows.Forms.RadioButton();
			this.labelLiveDisplaySize = new System.Windows.Forms.Label();
			this.comboBoxLiveDisplaySize = new System.Windows.Forms.ComboBox();
			this.labelLiveDisplayQuality = new System.Windows.Forms.Label();
			this.toolTipImageQuality = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipLiveDisplayQuality = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.trackBarImageQuality)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLiveDisplayQuality)).BeginInit();
			this.panelImageFormat.SuspendLayout();
			this.panelImage.SuspendLayout();
			this.groupBoxImage.SuspendLayout();
			this.panelOverlayGraphics.SuspendLayout();
			this.panelImageSizeFmtQual.SuspendLayout();
			this.panelLiveDisplay.SuspendLayout();
			this.groupBoxLiveDisplay.SuspendLayout();
			this.groupBoxImageToUse.SuspendLayout();
			this.SuspendLayout();
			// 
			// trackBarImageQuality
			// 
			this.helpProvider1.SetHelpString(this.trackBarImageQuality, "This is just a dummy text");
			this.trackBarImageQuality.Location = new System.Drawing.Point(104, 80);
			this.trackBarImageQuality.Name = "trackBarImageQuality";
			this.helpProvider1.SetShowHelp(this.trackBarImageQuality, true);
			this.trackBarImageQuality.Size = new System.Drawing.Size(347, 45);
			this.trackBarImageQuality.TabIndex = 4;
			this.trackBarImageQuality.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarImageQuality.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarImageQuality_KeyUp);
			this.trackBarImageQuality.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarImageQuality_MouseUp);
			// 
			// labelLowest
			// 
			this.helpProvider1.SetHelpString(this.labelLowest, "");
			this.labelLowest.Location = new System.Drawing.Point(104, 128);
			this.labelLowest.Name = "labelLowest";
			this.helpProvider1.SetShowHelp(this.labelLowest, false);
			this.labelLowest.Size = new System.Drawing.Size(162, 32);
			this.labelLowest.TabIndex = 3;
			this.labelLowest.Text = "Lowest (fast display)";
			this.labelLowest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHighest
			// 
			this.helpProvider1.SetHelpString(this.labelHighest, "");
			this.labelHighest.Location = new System.Drawing.Point(272, 128);
			this.labelHighest.Name = "labelHighest";
			this.helpProvider1.SetShowHelp(this.labelHighest, false);
			this.labelHighest.Size = new System.Drawing.Size(178, 32);
			this.labelHighest.TabIndex = 2;
			this.labelHighest.Text = "Highest (slow display)";
			this.labelHighest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// trackBarLiveDisplayQuality
			// 
			this.helpProvider1.SetHelpString(this.trackBarLiveDisplayQuality, "This is just a dummy text");
			this.trackBarLiveDisplayQuality.Location = new System.Drawing.Point(107, 64);
			this.trackBarLiveDisplayQuality.Name = "trackBarLiveDisplayQuality";
			this.helpProvider1.SetShowHelp(this.trackBarLiveDisplayQuality, true);
			this.trackBarLiveDisplayQuality.Size = new System.Drawing.Size(347, 45);
			this.trackBarLiveDisplayQuality.TabIndex = 4;
			this.trackBarLiveDisplayQuality.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarLiveDisplayQuality.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarLiveDisplayQuality_KeyUp);
			this.trackBarLiveDisplayQuality.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarLiveDisplayQuality_MouseUp);
			// 
			// labelLowest2
			// 
			this.helpProvider1.SetHelpString(this.labelLowest2, "");
			this.labelLowest2.Location = new System.Drawing.Point(107, 112);
			this.labelLowest2.Name = "labelLowest2";
			this.helpProvider1.SetShowHelp(this.labelLowest2, false);
			this.labelLowest2.Size = new System.Drawing.Size(162, 32);
			this.labelLowest2.TabIndex = 3;
			this.labelLowest2.Text = "Lowest (fast display)";
			this.labelLowest2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHighest2
			// 
			this.helpProvider1.SetHelpString(this.labelHighest2, "");
			this.labelHighest2.Location = new System.Drawing.Point(275, 112);
			this.labelHighest2.Name = "labelHighest2";
			this.helpProvider1.SetShowHelp(this.labelHighest2, false);
			this.labelHighest2.Size = new System.Drawing.Size(178, 32);
			this.labelHighest2.TabIndex = 2;
			this.labelHighest2.Text = "Highest (slow display)";
			this.labelHighest2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelImageQuality
			// 
			this.labelImageQuality.Location = new System.Drawing.Point(16, 80);
			this.labelImageQuality.Name = "labelImageQuality";
			this.labelImageQuality.Size = new System.Drawing.Size(88, 32);
			this.labelImageQuality.TabIndex = 5;
			this.labelImageQuality.Text = "quality";
			// 
			// labelImageSize
			// 
			this.labelImageSize.Location = new System.Drawing.Point(16, 12);
			this.labelImageSize.Name = "labelImageSize";
			this.labelImageSize.Size = new System.Drawing.Size(88, 32);
			this.labelImageSize.TabIndex = 6;
			this.labelImageSize.Text = "size";
			// 
			// labelImageFormat
			// 
			this.labelImageFormat.Location = new System.Drawing.Point(0, 0);
			this.labelImageFormat.Name = "labelImageFormat";
			this.labelImageFormat.Size = new System.Drawing.Size(88, 32);
			this.labelImageFormat.TabIndex = 7;
			this.labelImageFormat.Text = "format";
			// 
			// comboBoxImageFormat
			// 
			this.comboBoxImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxImageFormat.Location = new System.Drawing.Point(96, 0);
			this.comboBoxImageFormat.Name = "comboBoxImageFormat";
			this.comboBoxImageFormat.Size = new System.Drawing.Size(96, 21);
			this.comboBoxImageFormat.TabIndex = 8;
			this.comboBoxImageFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageFormat_SelectedIndexChanged);
			// 
			// comboBoxImageSize
			// 
			this.comboBoxImageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxImageSize.Location = new System.Drawing.Point(112, 12);
			this.comboBoxImageSize.Name = "comboBoxImageSize";
			this.comboBoxImageSize.Size = new System.Drawing.Size(96, 21);
			this.comboBoxImageSize.TabIndex = 9;
			this.comboBoxImageSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageSize_SelectedIndexChanged);
			// 
			// panelImageFormat
			// 
			this.panelImageFormat.Controls.Add(this.labelImageFormat);
			this.panelImageFormat.Controls.Add(this.comboBoxImageFormat);
			this.panelImageFormat.Location = new System.Drawing.Point(16, 44);
			this.panelImageFormat.Name = "panelImageFormat";
			this.panelImageFormat.Size = new System.Drawing.Size(192, 24);
			this.panelImageFormat.TabIndex = 10;
			// 
			// panelImage
			// 
			this.panelImage.Controls.Add(this.groupBoxImage);
			this.panelImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelImage.Location = new System.Drawing.Point(0, 32);
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size(464, 201);
			this.panelImage.TabIndex = 11;
			// 
			// groupBoxImage
			// 
			this.groupBoxImage.Controls.Add(this.panelOverlayGraphics);
			this.groupBoxImage.Controls.Add(this.panelImageSizeFmtQual);
			this.groupBoxImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxImage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxImage.Location = new System.Drawing.Point(0, 0);
			this.groupBoxImage.Name = "groupBoxImage";
			this.groupBoxImage.Size = new System.Drawing.Size(464, 201);
			this.groupBoxImage.TabIndex = 0;
			this.groupBoxImage.TabStop = false;
			this.groupBoxImage.Text = "image";
			// 
			// panelOverlayGraphics
			// 
			this.panelOverlayGraphics.Controls.Add(this.checkBoxOverlayGraphics);
			this.panelOverlayGraphics.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOverlayGraphics.Location = new System.Drawing.Point(3, 176);
			this.panelOverlayGraphics.Name = "panelOverlayGraphics";
			this.panelOverlayGraphics.Size = new System.Drawing.Size(458, 24);
			this.panelOverlayGraphics.TabIndex = 12;
			// 
			// checkBoxOverlayGraphics
			// 
			this.checkBoxOverlayGraphics.AutoSize = true;
			this.checkBoxOverlayGraphics.Location = new System.Drawing.Point(16, 4);
			this.checkBoxOverlayGraphics.Name = "checkBoxOverlayGraphics";
			this.checkBoxOverlayGraphics.Size = new System.Drawing.Size(103, 17);
			this.checkBoxOverlayGraphics.TabIndex = 0;
			this.checkBoxOverlayGraphics.Text = "overlay graphics";
			this.checkBoxOverlayGraphics.UseVisualStyleBackColor = true;
			this.checkBoxOverlayGraphics.CheckedChanged += new System.EventHandler(this.checkBoxOverlayGraphics_CheckedChanged);
			// 
			// panelImageSizeFmtQual
			// 
			this.panelImageSizeFmtQual.Controls.Add(this.labelImageSize);
			this.panelImageSizeFmtQual.Controls.Add(this.labelImageQuality);
			this.panelImageSizeFmtQual.Controls.Add(this.panelImageFormat);
			this.panelImageSizeFmtQual.Controls.Add(this.labelHighest);
			this.panelImageSizeFmtQual.Controls.Add(this.trackBarImageQuality);
			this.panelImageSizeFmtQual.Controls.Add(this.labelLowest);
			this.panelImageSizeFmtQual.Controls.Add(this.comboBoxImageSize);
			this.panelImageSizeFmtQual.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelImageSizeFmtQual.Location = new System.Drawing.Point(3, 16);
			this.panelImageSizeFmtQual.Name = "panelImageSizeFmtQual";
			this.panelImageSizeFmtQual.Size = new System.Drawing.Size(458, 160);
			this.panelImageSizeFmtQual.TabIndex = 11;
			// 
			// panelLiveDisplay
			// 
			this.panelLiveDisplay.Controls.Add(this.groupBoxLiveDisplay);
			this.panelLiveDisplay.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLiveDisplay.Location = new System.Drawing.Point(0, 233);
			this.panelLiveDisplay.Name = "panelLiveDisplay";
			this.panelLiveDisplay.Size = new System.Drawing.Size(464, 244);
			this.panelLiveDisplay.TabIndex = 12;
			// 
			// groupBoxLiveDisplay
			// 
			this.groupBoxLiveDisplay.Controls.Add(this.groupBoxImageToUse);
			this.groupBoxLiveDisplay.Controls.Add(this.labelHighest2);
			this.groupBoxLiveDisplay.Controls.Add(this.labelLowest2);
			this.groupBoxLiveDisplay.Controls.Add(this.labelLiveDisplaySize);
			this.groupBoxLiveDisplay.Controls.Add(this.trackBarLiveDisplayQuality);
			this.groupBoxLiveDisplay.Controls.Add(this.comboBoxLiveDisplaySize);
			this.groupBoxLiveDisplay.Controls.Add(this.labelLiveDisplayQuality);
			this.groupBoxLiveDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLiveDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxLiveDisplay.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLiveDisplay.Name = "groupBoxLiveDisplay";
			this.groupBoxLiveDisplay.Size = new System.Drawing.Size(464, 244);
			this.groupBoxLiveDisplay.TabIndex = 0;
			this.groupBoxLiveDisplay.TabStop = false;
			this.groupBoxLiveDisplay.Text = "live display";
			// 
			// groupBoxImageToUse
			// 
			this.groupBoxImageToUse.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.groupBoxImageToUse.Controls.Add(this.radioButtonFiltered);
			this.groupBoxImageToUse.Controls.Add(this.radioButtonOriginal);
			this.groupBoxImageToUse.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxImageToUse.Location = new System.Drawing.Point(57, 151);
			this.groupBoxImageToUse.Name = "groupBoxImageToUse";
			this.groupBoxImageToUse.Size = new System.Drawing.Size(351, 71);
			this.groupBoxImageToUse.TabIndex = 10;
			this.groupBoxImageToUse.TabStop = false;
			this.groupBoxImageToUse.Text = "image to use";
			// 
			// radioButtonFiltered
			// 
			this.radioButtonFiltered.AutoSize = true;
			this.radioButtonFiltered.Location = new System.Drawing.Point(58, 42);
			this.radioButtonFiltered.Name = "radioButtonFiltered";
			this.radioButtonFiltered.Size = new System.Drawing.Size(56, 17);
			this.radioButtonFiltered.TabIndex = 1;
			this.radioButtonFiltered.TabStop = true;
			this.radioButtonFiltered.Text = "filtered";
			this.radioButtonFiltered.UseVisualStyleBackColor = true;
			this.radioButtonFiltered.CheckedChanged += new System.EventHandler(this.radioButtonFiltered_CheckedChanged);
			// 
			// radioButtonOriginal
			// 
			this.radioButtonOriginal.AutoSize = true;
			this.radioButtonOriginal.Location = new System.Drawing.Point(58, 19);
			this.radioButtonOriginal.Name = "radioButtonOriginal";
			this.radioButtonOriginal.Size = new System.Drawing.Size(58, 17);
			this.radioButtonOriginal.TabIndex = 0;
			this.radioButtonOriginal.TabStop = true;
			this.radioButtonOriginal.Text = "original";
			this.radioButtonOriginal.UseVisualStyleBackColor = true;
			// 
			// labelLiveDisplaySize
			// 
			this.labelLiveDisplaySize.Location = new System.Drawing.Point(19, 28);
			this.labelLiveDisplaySize.Name = "labelLiveDisplaySize";
			this.labelLiveDisplaySize.Size = new System.Drawing.Size(88, 32);
			this.labelLiveDisplaySize.TabIndex = 6;
			this.labelLiveDisplaySize.Text = "size";
			// 
			// comboBoxLiveDisplaySize
			// 
			this.comboBoxLiveDisplaySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLiveDisplaySize.Location = new System.Drawing.Point(115, 28);
			this.comboBoxLiveDisplaySize.Name = "comboBoxLiveDisplaySize";
			this.comboBoxLiveDisplaySize.Size = new System.Drawing.Size(96, 21);
			this.comboBoxLiveDisplaySize.TabIndex = 9;
			this.comboBoxLiveDisplaySize.SelectedIndexChanged += new System.EventHandler(this.comboBoxLiveDisplaySize_SelectedIndexChanged);
			// 
			// labelLiveDisplayQuality
			// 
			this.labelLiveDisplayQuality.Location = new System.Drawing.Point(19, 64);
			this.labelLiveDisplayQuality.Name = "labelLiveDisplayQuality";
			this.labelLiveDisplayQuality.Size = new System.Drawing.Size(88, 32);
			this.labelLiveDisplayQuality.TabIndex = 5;
			this.labelLiveDisplayQuality.Text = "quality";
			// 
			// ImageQualityDialog
			// 
			this.Controls.Add(this.panelLiveDisplay);
			this.Controls.Add(this.panelImage);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ImageQualityDialog";
			this.Size = new System.Drawing.Size(464, 476);
			this.Controls.SetChildIndex(this.panelImage, 0);
			this.Controls.SetChildIndex(this.panelLiveDisplay, 0);
			((System.ComponentModel.ISupportInitialize)(this.trackBarImageQuality)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLiveDisplayQuality)).EndInit();
			this.panelImageFormat.ResumeLayout(false);
			this.panelImage.ResumeLayout(false);
			this.groupBoxImage.ResumeLayout(false);
			this.panelOverlayGraphics.ResumeLayout(false);
			this.panelOverlayGraphics.PerformLayout();
			this.panelImageSizeFmtQual.ResumeLayout(false);
			this.panelImageSizeFmtQual.PerformLayout();
			this.panelLiveDisplay.ResumeLayout(false);
			this.groupBoxLiveDisplay.ResumeLayout(false);
			this.groupBoxLiveDisplay.PerformLayout();
			this.groupBoxImageToUse.ResumeLayout(false);
			this.groupBoxImageToUse.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion


		public ImageQualityDialog(string path)
		{
			InitializeComponent();

			valueTreePath = path;

			if(valueTreePath == "/Graphic")
			{
				TitleText = this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ImageSettingsDialogName");
				this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ImageSettingsDialogNameEnglish");
			}
			else
			{
				TitleText = this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("dlgBufferedImageSettings");
				this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("dlgBufferedImageSettingsEnglish");
			}

			System.Reflection.Assembly oMyAssembly = System.Reflection.Assembly.GetExecutingAssembly();			
			if (oMyAssembly != null)
			{
				string[] sResIconFiles = {"buffered.ico", "bufferedgr.ico"};
				
				for(int i=0;i<sResIconFiles.Length;i++)
				{
					using (System.IO.Stream oMyStream = oMyAssembly.GetManifestResourceStream("Cognex.GalnoRia.DataMan.UI.Images.Icons.tasks." + sResIconFiles[i]))
					{
						if(oMyStream != null)
						{
							if(sResIconFiles[i].Equals(sResIconFiles[0]))
							{
								bufferedIcon = new System.Drawing.Icon(oMyStream);
							}
							else if(sResIconFiles[i].Equals(sResIconFiles[1]))
							{
								bufferedIconGr = new System.Drawing.Icon(oMyStream);
							}
						}
					}
				}
			}
		}


		public override void SetLanguage()
		{
			if(valueTreePath == "/Graphic")
				TitleText = this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ImageSettingsDialogName");
			else
				TitleText = this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("dlgBufferedImageSettings");

			groupBoxImage.Text						= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbDISImage");

			groupBoxLiveDisplay.Text				= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbDISLiveDisplay");

			labelLowest2.Text = labelLowest.Text	= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblLowest");
			labelHighest2.Text = labelHighest.Text	= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblHighest");

			labelImageSize.Text						= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblImageSize");
			labelImageFormat.Text					= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblImageFormat");
			labelImageQuality.Text					= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblImageQuality");
			checkBoxOverlayGraphics.Text			= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbOverlayGraphics");

			labelLiveDisplaySize.Text				= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblLiveDisplaySize");
			labelLiveDisplayQuality.Text			= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblLiveDisplayQuality");

			if (imageSizeParameter != null)
				PaneUtils.InitEnumerationCombo((ComboBox)comboBoxImageSize, imageSizeParameter);

			if (imageFormatParameter != null)
				PaneUtils.InitEnumerationCombo((ComboBox)comboBoxImageFormat, imageFormatParameter);

			if (livestreamSizeParameter != null)
				PaneUtils.InitEnumerationCombo((ComboBox)comboBoxLiveDisplaySize, livestreamSizeParameter);

			groupBoxImageToUse.Text					= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("gbImageToUse");
			radioButtonOriginal.Text				= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbOriginal");
			radioButtonFiltered.Text				= Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("rbFiltered");
			checkboxLiveDisplayFilterForTableView.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("UseFilteredImage");
		}

		#region Properties

		[
		Description("This is the dockstyle that the dialog was designed to have"),
		Browsable(true),
		Category("Layout")
		]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}
		[Description("This is the Image of the pane as it should appear in the applications menu"),Browsable(true),Category("Appearance")]
		public override Icon MenuItemIcon
		{
			get
			{
				if(valueTreePath == "/Image lift")
					return bufferedIcon;
				else
					return base.MenuItemIcon;
			}
		}

		[Browsable(true),Description("This is the Grey Image of the pane as it should appear in the applications menu"),Category("Appearance")]
		public override Icon MenuItemIconGr
		{
			get
			{
				if(valueTreePath == "/Image lift")
					return bufferedIconGr;
				else
					return base.MenuItemIconGr;
			}
		}

		#endregion 


		#region Methods

		/// <summary>
		/// Operations that need to happen when this dialog becomes active initially go here
		/// </summary>
		public void Init()
		{
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode((Control)this, 1));


			// image
			imageSizeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.CurrentParameter(valueTreePath + imageSizePathId);
			imageFormatParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.CurrentParameter(valueTreePath + imageFormatPathId);
			imageQualityParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(valueTreePath + imageQualityPathId);

			if (imageSizeParameter != null || imageFormatParameter!= null || imageQualityParameter!= null)
				AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode((Control)groupBoxImage, 2));


			if (imageSizeParameter == null)
			{
				labelImageSize.Visible = false;
				comboBoxImageSize.Visible = false;
			}
			else
			{
				mContentParameters.Add(imageSizeParameter);

				AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewEnumerationNode(this.labelImageSize, imageSizeParameter));

				labelImageSize.Visible = true;
				comboBoxImageSize.Visible = true;

				PaneUtils.InitEnumerationCombo((ComboBox)comboBoxImageSize, imageSizeParameter);

				imageSizeParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageSizeParameter_ValueChanged);
			}

			if (imageFormatParameter == null)
			{
				labelImageFormat.Visible = false;
				comboBoxImageFormat.Visible = false;
			}
			else
			{
				mContentParameters.Add(imageFormatParameter);

				AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewEnumerationNode(this.labelImageFormat, imageFormatParameter));

				labelImageFormat.Visible = true;
				comboBoxImageFormat.Visible = true;

				PaneUtils.InitEnumerationCombo((ComboBox)comboBoxImageFormat, imageFormatParameter);

				imageFormatParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageFormatParameter_ValueChanged);
			}

			if (imageQualityParameter == null)
			{
				labelImageQuality.Visible = false;
				labelLowest.Visible = false;
				labelHighest.Visible = false;
				trackBarImageQuality.Visible = false;
			}
			else
			{
				mContentParameters.Add(imageQualityParameter);

				AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewIntegerNode(this.labelImageQuality, imageQualityParameter));

				labelImageQuality.Visible = true;
				labelLowest.Visible = true;
				labelHighest.Visible = true;
				trackBarImageQuality.Visible = true;
				trackBarImageQuality.Minimum = imageQualityParameter.Min;
				trackBarImageQuality.Maximum = imageQualityParameter.Max;
				trackBarImageQuality.Value = imageQualityParameter.Value;
				SetToolTipImageQuality();

				imageQualityParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageQualityParameter_ValueChanged);
			}

			if ( mManager.CurrentParameter( "/Info/Software/Enabled licenses" ) != null && System.Text.RegularExpressions.Regex.IsMatch(mManager.CurrentParameter( "/Info/Software/Enabled licenses" ).ValueString, "ImageDownload") )
				panelImageFormat.Enabled = true;
			else
				panelImageFormat.Enabled = false;
			
			if (valueTreePath == "/Image lift")
				panelImageFormat.Enabled = true;

			//Overlay graphics
			overlayGraphicsParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)mManager.CurrentParameter(valueTreePath + overlayGraphicsPathId);

			if (overlayGraphicsParameter == null)
			{
				panelOverlayGraphics.Visible = false;		
			}
			else
			{
				mContentParameters.Add(overlayGraphicsParameter);

				AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewBooleanNode(this.checkBoxOverlayGraphics, overlayGraphicsParameter));

				panelOverlayGraphics.Visible = true;
				checkBoxOverlayGraphics.Checked = overlayGraphicsParameter.Value;

				overlayGraphicsParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(overlayGraphicsParameter_ValueChanged);
			}

			this.panelImage.Height = ((overlayGraphicsParameter != null) ? this.panelOverlayGraphics.Bottom : this.panelImageSizeFmtQual.Bottom) + 3;

			// live display

			bool bNotestablishSettings = true; // no settings found
			livestreamQualityParameter = null;
			livestreamSizeParameter = null;

			if (mManager.DeviceDetails.IsLiveStreamParametrizable)
			{
				livestreamQualityParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(valueTreePath + livestreamQualityPathId);
				livestreamSizeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.CurrentParameter(valueTreePath + livestreamSizePathId);

			}

			if (livestreamSizeParameter == null)
			{
				labelLiveDisplaySize.Visible = false;
				comboBoxLiveDisplaySize.Visible = false;
			}
			else
			{
				mContentParameters.Add(livestreamSizeParameter);

				labelLiveDisplaySize.Visible = true;
				comboBoxLiveDisplaySize.Visible = true;

				PaneUtils.InitEnumerationCombo((ComboBox)comboBoxLiveDisplaySize, livestreamSizeParameter);

				bNotestablishSettings = false;

				livestreamSizeParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(livestreamSizeParameter_ValueChanged);
			}

			if (livestreamQualityParameter == null)
			{
				labelLiveDisplayQuality.Visible = false;
				labelLowest2.Visible = false;
				labelHighest2.Visible = false;
				trackBarLiveDisplayQuality.Visible = false;
			}
			else
			{
				mContentParameters.Add(livestreamQualityParameter);

				labelLiveDisplayQuality.Visible = true;
				labelLowest2.Visible = true;
				labelHighest2.Visible = true;
				trackBarLiveDisplayQuality.Visible = true;
				trackBarLiveDisplayQuality.Minimum = livestreamQualityParameter.Min;
				trackBarLiveDisplayQuality.Maximum = livestreamQualityParameter.Max;
				trackBarLiveDisplayQuality.Value = livestreamQualityParameter.Value;
				SetToolTipLiveDisplayQuality();

				bNotestablishSettings = false;

				livestreamQualityParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(livestreamQualityParameter_ValueChanged);
			}

			panelLiveDisplay.Visible = !bNotestablishSettings;

			if (!bNotestablishSettings)
			{
				this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode((Control)groupBoxLiveDisplay, 2));

				if (livestreamSizeParameter != null)
					this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewEnumerationNode(this.labelLiveDisplaySize, livestreamSizeParameter));
				if (livestreamQualityParameter != null)
					this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewIntegerNode(this.labelLiveDisplayQuality, livestreamQualityParameter));

				if(valueTreePath == "/Graphic")
				{
					livestreamImageToUseParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.CurrentParameter(valueTreePath + livestreamImageToUsePathId);


					for ( int i = 0; i < 4; i++ )
					{
						filterMethodParameter[i] = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.CurrentParameter( String.Format( filterMethodPathId, i + 1 ) );
						if ( filterMethodParameter[i] == null )
							break;
						filterMethodParameter[i].ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(filterMethodParameter_ValueChanged);
					}
				}

				if (livestreamImageToUseParameter == null || filterMethodParameter[0] == null || filterMethodParameter[1] == null || filterMethodParameter[2] == null || filterMethodParameter[3] == null)
				{
					this.groupBoxImageToUse.Visible = false;

					this.panelLiveDisplay.Height = this.groupBoxImageToUse.Top;
				}
				else
				{
					mContentParameters.Add(livestreamImageToUseParameter);

					this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewFilterCheckboxIntegerNode(this.checkboxLiveDisplayFilterForTableView, livestreamImageToUseParameter));

					this.groupBoxImageToUse.Visible = true;

					this.panelLiveDisplay.Height = this.groupBoxImageToUse.Bottom + 22;

					radioButtonOriginal.Checked = (livestreamImageToUseParameter.Value == 0) ? true : false;
					radioButtonFiltered.Checked = !radioButtonOriginal.Checked;

					livestreamImageToUseParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(livestreamImageToUseParameter_ValueChanged);
				}

				this.Height = this.panelLiveDisplay.Bottom + 1;
			}

			SubscribeDependentParams();
		}

		void SetToolTipImageQuality()
		{
			toolTipImageQuality.SetToolTip(trackBarImageQuality, imageQualityParameter.Value.ToString());
		}

		void SetToolTipLiveDisplayQuality()
		{
			toolTipLiveDisplayQuality.SetToolTip(trackBarLiveDisplayQuality, livestreamQualityParameter.Value.ToString());
		}

		/// <summary>
		/// Operations that need to happen when this dialog becomes in-active go here
		/// </summary>
		public void UnInit()
		{
			if (imageSizeParameter != null)
				imageSizeParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageSizeParameter_ValueChanged);

			if (imageFormatParameter != null)
				imageFormatParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageFormatParameter_ValueChanged);

			if (imageQualityParameter != null)
				imageQualityParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(imageQualityParameter_ValueChanged);

			if (overlayGraphicsParameter != null)
				overlayGraphicsParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(overlayGraphicsParameter_ValueChanged);

			if (livestreamSizeParameter != null)
				livestreamSizeParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(livestreamSizeParameter_ValueChanged);

			if (livestreamQualityParameter != null)
				livestreamQualityParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(livestreamQualityParameter_ValueChanged);

			if (livestreamImageToUseParameter != null)
				livestreamImageToUseParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(livestreamImageToUseParameter_ValueChanged);

			for (int i = 0; i < 4; i++ )
			{
				if (filterMethodParameter[i] != null)
					filterMethodParameter[i].ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(filterMethodParameter_ValueChanged);
			}

			UnSubscribeDependentParams();
			ClearTableViewNodes();

		}

		#endregion


		#region Mediator methodes

		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		Browsable(false),
		ReadOnly(true)]
		public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
		{
			set
			{
				if (value != null)
				{
					mManager = value;
					if (mManager.SetupContainer != null)
						Init();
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
			get
			{
				return mManager;
			}
		}

		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		Browsable(false),
		ReadOnly(true)]
		public override void Cut()
		{
			if (this.Visible == false)
				return;
		}

		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		Browsable(false),
		ReadOnly(true)]
		public override void Copy()
		{
			if (this.Visible == false)
				return;

			if (comboBoxImageFormat.Focused)
				Clipboard.SetDataObject(comboBoxImageFormat.Text, true);

			if (comboBoxImageSize.Focused)
				Clipboard.SetDataObject(comboBoxImageSize.Text, true);

			if (comboBoxLiveDisplaySize.Focused)
				Clipboard.SetDataObject(comboBoxLiveDisplaySize.Text, true);
		}

		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
		Browsable(false),
		ReadOnly(true)]
		public override void Paste()
		{
			if (this.Visible == false)
				return;

			IDataObject data = Clipboard.GetDataObject();
			data.GetDataPresent(DataFormats.Text);
		}

		#endregion

		#region Other methodes

		private int LastActiveFilter()
		{
			for ( int i = 0; i < 4; i++ )
			{
				if ( filterMethodParameter[i].Value == 0 )
					return i;
			}

			return 4;
		}

		protected override void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			if(mManager == null)
				return;

			if (imageSizeParameter != null)
			{
				comboBoxImageSize.Visible = labelImageSize.Visible = mManager.EvaluateExpression(imageSizeParameter.Show, imageSizeParameter);
				comboBoxImageSize.Enabled = labelImageSize.Enabled = mManager.EvaluateExpression(imageSizeParameter.State, imageSizeParameter);
			}
			if (imageFormatParameter != null)
			{
				comboBoxImageFormat.Visible = labelImageFormat.Visible = mManager.EvaluateExpression(imageFormatParameter.Show, imageFormatParameter);
				comboBoxImageFormat.Enabled = labelImageFormat.Enabled = mManager.EvaluateExpression(imageFormatParameter.State, imageFormatParameter);
			}
			if (imageQualityParameter != null)
			{
				labelImageQuality.Visible = trackBarImageQuality.Visible = labelLowest.Visible = labelHighest.Visible = mManager.EvaluateExpression(imageQualityParameter.Show, imageQualityParameter);
				labelImageQuality.Enabled = trackBarImageQuality.Enabled = labelLowest.Enabled = labelHighest.Enabled = mManager.EvaluateExpression(imageQualityParameter.State, imageQualityParameter);
			}
			if (overlayGraphicsParameter != null)
			{
				panelOverlayGraphics.Visible = mManager.EvaluateExpression(overlayGraphicsParameter.Show, overlayGraphicsParameter);
				panelOverlayGraphics.Enabled = mManager.EvaluateExpression(overlayGraphicsParameter.State, overlayGraphicsParameter);
			}

			if (livestreamSizeParameter != null)
			{
				comboBoxLiveDisplaySize.Visible = labelLiveDisplaySize.Visible = mManager.EvaluateExpression(livestreamSizeParameter.Show, livestreamSizeParameter);
				comboBoxLiveDisplaySize.Enabled = labelLiveDisplaySize.Enabled = mManager.EvaluateExpression(livestreamSizeParameter.State, livestreamSizeParameter);
			}
			if (livestreamQualityParameter != null)
			{
				labelLiveDisplayQuality.Visible = trackBarLiveDisplayQuality.Visible = labelLowest2.Visible = labelHighest2.Visible = mManager.EvaluateExpression(livestreamQualityParameter.Show, livestreamQualityParameter);
				labelLiveDisplayQuality.Enabled = trackBarLiveDisplayQuality.Enabled = labelLowest2.Enabled = labelHighest2.Enabled = mManager.EvaluateExpression(livestreamQualityParameter.State, livestreamQualityParameter);
			}
			if (livestreamImageToUseParameter != null)
			{
				groupBoxImageToUse.Visible = mManager.EvaluateExpression(livestreamImageToUseParameter.Show, livestreamImageToUseParameter);
				groupBoxImageToUse.Enabled = mManager.EvaluateExpression(livestreamImageToUseParameter.State, livestreamImageToUseParameter);
			}
		}

		#endregion

		#region Event handlers

		private void imageSizeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			comboBoxImageSize.SelectedItem = imageSizeParameter.Val2ItemLocalized[imageSizeParameter.Value];
		}

		private void imageFormatParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			comboBoxImageFormat.SelectedItem = imageFormatParameter.Val2ItemLocalized[imageFormatParameter.Value];
		}

		private void imageQualityParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			trackBarImageQuality.Value = imageQualityParameter.Value;
		}

		private void overlayGraphicsParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			checkBoxOverlayGraphics.Checked = overlayGraphicsParameter.Value;
		}

		private void livestreamSizeParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			comboBoxLiveDisplaySize.SelectedItem = livestreamSizeParameter.Val2ItemLocalized[livestreamSizeParameter.Value];
		}

		private void livestreamQualityParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			trackBarLiveDisplayQuality.Value = livestreamQualityParameter.Value;
		}

		private void livestreamImageToUseParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			radioButtonOriginal.Checked = (livestreamImageToUseParameter.Value == 0) ? true : false;
			radioButtonFiltered.Checked = !radioButtonOriginal.Checked;
		}

		private void filterMethodParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
		{
			if ( radioButtonFiltered.Checked )
				livestreamImageToUseParameter.Value = LastActiveFilter();
		}

		private void comboBoxImageSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			imageSizeParameter.Value = (int)imageSizeParameter.ItemLocalizedToVal[comboBoxImageSize.SelectedItem];
		}

		private void comboBoxImageFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			imageFormatParameter.Value = (int)imageFormatParameter.ItemLocalizedToVal[comboBoxImageFormat.SelectedItem];
		}

		private void trackBarImageQuality_KeyUp(object sender, KeyEventArgs e)
		{
			imageQualityParameter.Value = trackBarImageQuality.Value;
			SetToolTipImageQuality();
		}

		private void trackBarImageQuality_MouseUp(object sender, MouseEventArgs e)
		{
			imageQualityParameter.Value = trackBarImageQuality.Value;
			SetToolTipImageQuality();
		}

		private void checkBoxOverlayGraphics_CheckedChanged(object sender, System.EventArgs e)
		{
			overlayGraphicsParameter.Value = checkBoxOverlayGraphics.Checked;
		}

		private void comboBoxLiveDisplaySize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			livestreamSizeParameter.Value = (int)livestreamSizeParameter.ItemLocalizedToVal[comboBoxLiveDisplaySize.SelectedItem];
		}

		private void trackBarLiveDisplayQuality_KeyUp(object sender, KeyEventArgs e)
		{
			livestreamQualityParameter.Value = trackBarLiveDisplayQuality.Value;
			SetToolTipLiveDisplayQuality();
		}

		private void trackBarLiveDisplayQuality_MouseUp(object sender, MouseEventArgs e)
		{
			livestreamQualityParameter.Value = trackBarLiveDisplayQuality.Value;
			SetToolTipLiveDisplayQuality();
		}

		private void radioButtonFiltered_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonFiltered.Checked)
			{
				int nActiveFilter = LastActiveFilter();
    	        livestreamImageToUseParameter.Value = nActiveFilter;
			}
			else
			{
        		livestreamImageToUseParameter.Value = 0;
			}
		}

		#endregion
	}
}
