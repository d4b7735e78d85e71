/*
 * Shows standard data formatting settings as a set of tabs (Data Matrix, QR Code, DotCode,
 * 1D/Stacked/Postal, Universal), each hosting a DataFormattingSettings control that is bound to
 * one path prefix in the setup tree. Assigning a non-null Manager that has a SetupContainer runs
 * Init. Init looks up the per-symbology code parsing parameters and subscribes to them. It
 * rebuilds the tab set from feature keys and setup contents, initializes every settings control
 * and gathers all their parameters into mContentParameters. Clearing the Manager runs UnInit,
 * which detaches those subscriptions. UpdateInfo decides whether the info panel with its link is
 * visible; it reruns on every subscribed parameter change and every tab change, and clicking the
 * link raises PaneChanged.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.Utils;

    /// <summary>
    /// A pane dialog that forwards language, reset and clipboard commands to its five settings
    /// controls and keeps the info panel in step with the parsing parameters.
    /// </summary>
    public class StandardDataFormattingDialog : PaneDialogBase
    {
        /// <summary>
        /// Assigned to Name in the constructor and SetLanguage, so Name stays this fixed English
        /// string while Text follows the current language.
        /// </summary>
        private const string StandardDataFormattingDialogNameEnglish = "Standard Formatting";
        private System.ComponentModel.Container components;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.TabControl tabControlDataFormatting;
        private System.Windows.Forms.TabPage tabPageDataMatrix;
        private DataFormattingSettings dataFormattingSettingsDataMatrix;
        private System.Windows.Forms.TabPage tabPageQRCode;
        private DataFormattingSettings dataFormattingSettingsQRCode;
        private System.Windows.Forms.TabPage tabPageBarcode;
        private DataFormattingSettings dataFormattingSettings1DBarcode;
        private System.Windows.Forms.TabPage tabPageUniversal;
        private DataFormattingSettings dataFormattingSettingsGeneral;
        private System.Windows.Forms.SplitContainer splitContainerInfo;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.TabPage tabPageDotCode;
        private DataFormattingSettings dataFormattingSettingsDotCode;
        private System.Windows.Forms.Label labelInfoSecondary;
        private System.Windows.Forms.LinkLabel linkLabelInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInfo;

        private ManagerBase mManager;

        /// <summary>
        /// The index order links each prefix to a tab in UpdateInfo: 0 is Universal ("/Decoder"), 1
        /// Data Matrix, 2 QR, 3 DotCode, 4 1D; its length of 5 also sizes the two parameter arrays.
        /// </summary>
        private string[] symbologyPathId = { "/Decoder", "/Data Matrix", "/QR", "/DotCode", "/1D Barcode" };
        /// <summary>
        /// A format template whose {0} takes a prefix from symbologyPathId; for example "/QR"
        /// yields "/QR/Code parsing/Mode".
        /// </summary>
        private string codeParsingModePathId = "{0}/Code parsing/Mode";
        private string standardParsingPathId = "{0}/Code parsing/Standard parsing";
        private string dataFormattingTypePathId = "/Decoder/Code parsing/Parsing type";
        /// <summary>
        /// Init only tests this parameter for null; if the setup contains it, the Data Matrix, QR
        /// and barcode tabs are added even without the matching feature keys.
        /// </summary>
        private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";
        private string dotCodeEnabledPathId = "/Decoder/DotCode";

        /// <summary>
        /// Parallel to symbologyPathId; an entry stays null when the manager returns no parameter
        /// for that prefix, and every reader checks for null first.
        /// </summary>
        private EnumerationParameter[] codeParsingModeParameter;
        private BooleanParameter[] standardParsingParameter;
        private EnumerationParameter dataFormattingTypeParameter;
        private EnumerationParameter masterSlaveModeParameter;
        private BooleanParameter dotCodeEnabledParameter;


        public StandardDataFormattingDialog()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // SetCurrentTabPageByName matches on Name, and ResetGui passes tabPageUniversal.Name,
            // so these values are what tab lookups by name compare against.
            tabPageDataMatrix.Name = "tabPageDataMatrix";
            tabPageUniversal.Name = "tabPageUniversal";
            tabPageQRCode.Name = "tabPageQRCode";
            tabPageBarcode.Name = "tabPageBarcode";
            splitContainerInfo.Panel2MinSize = 181;

            // Text and TitleText get the localized title, while Name keeps the English constant.
            this.Text = TitleText = UIResources.GetString("StandardDataFormattingDialogName");
            this.Name = StandardDataFormattingDialogNameEnglish;

            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            // A system icon wider than 16 pixels, for example 32x32, is drawn with bicubic
            // interpolation into a new 16x16 bitmap, which then replaces the picture box image.
            if (pictureBoxInfo.Image.Size.Width > 16)
            {
                // re-render the icon to be smaller (16x16)
                Bitmap bitmap = new Bitmap(16,16);
                Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(pictureBoxInfo.Image, rect);
                    pictureBoxInfo.Image = bitmap;
                }
            }

            // Allocated here, before any manager is assigned, so that UpdateInfo can index entries
            // 0 to 4 and find null rather than a missing array.
            codeParsingModeParameter = new EnumerationParameter[symbologyPathId.Length];
            standardParsingParameter = new BooleanParameter[symbologyPathId.Length];

            // A height change in any of the subscribed settings controls resizes the tab control
            // and the dialog to fit it.
            dataFormattingSettingsDataMatrix.SizeChanged += new EventHandler(dataFormattingSettings_SizeChanged);
            dataFormattingSettings1DBarcode.SizeChanged += new EventHandler(dataFormattingSettings_SizeChanged);
            dataFormattingSettingsQRCode.SizeChanged += new EventHandler(dataFormattingSettings_SizeChanged);
            dataFormattingSettingsGeneral.SizeChanged += new EventHandler(dataFormattingSettings_SizeChanged);
        }


        /// <summary>
        /// The height comes from whichever settings control raised the event. Example: a control
        /// 560 high makes the tab control 560 + 32 = 592, and with Panel1 at 25 the dialog becomes
        /// 25 + 592 + 42 = 659.
        /// </summary>
        private void dataFormattingSettings_SizeChanged(object sender, EventArgs e)
        {    
            if (sender is DataFormattingSettings)
            {
                DataFormattingSettings dataFormattingSettings = sender as DataFormattingSettings;

                tabControlDataFormatting.Height = dataFormattingSettings.Height + 32;
                
                this.Height = (splitContainerInfo.Panel1.Height + tabControlDataFormatting.Height + 42);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the null check covers
            // the case where no container was created.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardDataFormattingDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.splitContainerInfo = new System.Windows.Forms.SplitContainer();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.tableLayoutPanelInfo = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoSecondary = new System.Windows.Forms.Label();
            this.linkLabelInfo = new System.Windows.Forms.LinkLabel();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.tabControlDataFormatting = new System.Windows.Forms.TabControl();
            this.tabPageDataMatrix = new System.Windows.Forms.TabPage();
            this.dataFormattingSettingsDataMatrix = new Cognex.GalnoRia.DataMan.UI.Panes.DataFormattingSettings();
            this.tabPageQRCode = new System.Windows.Forms.TabPage();
            this.dataFormattingSettingsQRCode = new Cognex.GalnoRia.DataMan.UI.Panes.DataFormattingSettings();
            this.tabPageDotCode = new System.Windows.Forms.TabPage();
            this.dataFormattingSettingsDotCode = new Cognex.GalnoRia.DataMan.UI.Panes.DataFormattingSettings();
            this.tabPageBarcode = new System.Windows.Forms.TabPage();
            this.dataFormattingSettings1DBarcode = new Cognex.GalnoRia.DataMan.UI.Panes.DataFormattingSettings();
            this.tabPageUniversal = new System.Windows.Forms.TabPage();
            this.dataFormattingSettingsGeneral = new Cognex.GalnoRia.DataMan.UI.Panes.DataFormattingSettings();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBaseTitle.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.splitContainerInfo.Panel1.SuspendLayout();
            this.splitContainerInfo.Panel2.SuspendLayout();
            this.splitContainerInfo.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.tableLayoutPanelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.tabControlDataFormatting.SuspendLayout();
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
            this.panelBack.Size = new System.Drawing.Size(488, 593);
            this.panelBack.TabIndex = 2;
            // 
            // splitContainerInfo
            // 
            this.splitContainerInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainerInfo.IsSplitterFixed = true;
            this.splitContainerInfo.Location = new System.Drawing.Point(0, 0);
            this.splitContainerInfo.Name = "splitContainerInfo";
            this.splitContainerInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerInfo.Panel1
            // 
            this.splitContainerInfo.Panel1.Controls.Add(this.panelInfo);
            // 
            // splitContainerInfo.Panel2
            // 
            this.splitContainerInfo.Panel2.Controls.Add(this.tabControlDataFormatting);
            this.splitContainerInfo.Size = new System.Drawing.Size(488, 591);
            this.splitContainerInfo.SplitterDistance = 25;
            this.splitContainerInfo.TabIndex = 53;
            // 
            // panelInfo
            // 
            this.panelInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelInfo.AutoSize = true;
            this.panelInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelInfo.Controls.Add(this.tableLayoutPanelInfo);
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(249, 31);
            this.panelInfo.TabIndex = 50;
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
            this.linkLabelInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInfo_LinkClicked);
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
            // tabControlDataFormatting
            // 
            this.tabControlDataFormatting.Controls.Add(this.tabPageDataMatrix);
            this.tabControlDataFormatting.Controls.Add(this.tabPageQRCode);
            this.tabControlDataFormatting.Controls.Add(this.tabPageDotCode);
            this.tabControlDataFormatting.Controls.Add(this.tabPageBarcode);
            this.tabControlDataFormatting.Controls.Add(this.tabPageUniversal);
            this.tabControlDataFormatting.Location = new System.Drawing.Point(6, 6);
            this.tabControlDataFormatting.Name = "tabControlDataFormatting";
            this.tabControlDataFormatting.SelectedIndex = 3;
            this.tabControlDataFormatting.Size = new System.Drawing.Size(479, 555);
            this.tabControlDataFormatting.TabIndex = 5;
            this.tabControlDataFormatting.SelectedIndexChanged += new System.EventHandler(this.tabControlDataFormatting_SelectedIndexChanged);
            // 
            // tabPageDataMatrix
            // 
            this.tabPageDataMatrix.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDataMatrix.Controls.Add(this.dataFormattingSettingsDataMatrix);
            this.tabPageDataMatrix.Location = new System.Drawing.Point(4, 22);
            this.tabPageDataMatrix.Name = "tabPageDataMatrix";
            this.tabPageDataMatrix.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDataMatrix.Size = new System.Drawing.Size(471, 529);
            this.tabPageDataMatrix.TabIndex = 0;
            this.tabPageDataMatrix.Text = "Data Matrix";
            // 
            // dataFormattingSettingsDataMatrix
            // 
            this.dataFormattingSettingsDataMatrix.BackColor = System.Drawing.SystemColors.Control;
            this.dataFormattingSettingsDataMatrix.Location = new System.Drawing.Point(3, 5);
            this.dataFormattingSettingsDataMatrix.Name = "dataFormattingSettingsDataMatrix";
            this.dataFormattingSettingsDataMatrix.Size = new System.Drawing.Size(464, 560);
            this.dataFormattingSettingsDataMatrix.TabIndex = 0;
            // 
            // tabPageQRCode
            // 
            this.tabPageQRCode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageQRCode.Controls.Add(this.dataFormattingSettingsQRCode);
            this.tabPageQRCode.Location = new System.Drawing.Point(4, 22);
            this.tabPageQRCode.Name = "tabPageQRCode";
            this.tabPageQRCode.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageQRCode.Size = new System.Drawing.Size(471, 529);
            this.tabPageQRCode.TabIndex = 1;
            this.tabPageQRCode.Text = "QR Code";
            // 
            // dataFormattingSettingsQRCode
            // 
            this.dataFormattingSettingsQRCode.BackColor = System.Drawing.SystemColors.Control;
            this.dataFormattingSettingsQRCode.Location = new System.Drawing.Point(3, 5);
            this.dataFormattingSettingsQRCode.Name = "dataFormattingSettingsQRCode";
            this.dataFormattingSettingsQRCode.Size = new System.Drawing.Size(464, 560);
            this.dataFormattingSettingsQRCode.TabIndex = 1;
            // 
            // tabPageDotCode
            // 
            this.tabPageDotCode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDotCode.Controls.Add(this.dataFormattingSettingsDotCode);
            this.tabPageDotCode.Location = new System.Drawing.Point(4, 22);
            this.tabPageDotCode.Name = "tabPageDotCode";
            this.tabPageDotCode.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDotCode.Size = new System.Drawing.Size(471, 529);
            this.tabPageDotCode.TabIndex = 4;
            this.tabPageDotCode.Text = "DotCode";
            // 
            // dataFormattingSettingsDotCode
            // 
            this.dataFormattingSettingsDotCode.BackColor = System.Drawing.SystemColors.Control;
            this.dataFormattingSettingsDotCode.Location = new System.Drawing.Point(3, 5);
            this.dataFormattingSettingsDotCode.Name = "dataFormattingSettingsDotCode";
            this.dataFormattingSettingsDotCode.Size = new System.Drawing.Size(464, 560);
            this.dataFormattingSettingsDotCode.TabIndex = 2;
            // 
            // tabPageBarcode
            // 
            this.tabPageBarcode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageBarcode.Controls.Add(this.dataFormattingSettings1DBarcode);
            this.tabPageBarcode.Location = new System.Drawing.Point(4, 22);
            this.tabPageBarcode.Name = "tabPageBarcode";
            this.tabPageBarcode.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBarcode.Size = new System.Drawing.Size(471, 529);
            this.tabPageBarcode.TabIndex = 2;
            this.tabPageBarcode.Text = "1D/Stacked/Postal";
            // 
            // dataFormattingSettings1DBarcode
            // 
            this.dataFormattingSettings1DBarcode.BackColor = System.Drawing.SystemColors.Control;
            this.dataFormattingSettings1DBarcode.Location = new System.Drawing.Point(3, 5);
            this.dataFormattingSettings1DBarcode.Name = "dataFormattingSettings1DBarcode";
            this.dataFormattingSettings1DBarcode.Size = new System.Drawing.Size(464, 560);
            this.dataFormattingSettings1DBarcode.TabIndex = 2;
            // 
            // tabPageUniversal
            // 
            this.tabPageUniversal.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUniversal.Controls.Add(this.dataFormattingSettingsGeneral);
            this.tabPageUniversal.Location = new System.Drawing.Point(4, 22);
            this.tabPageUniversal.Name = "tabPageUniversal";
            this.tabPageUniversal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUniversal.Size = new System.Drawing.Size(471, 529);
            this.tabPageUniversal.TabIndex = 3;
            this.tabPageUniversal.Text = "Universal";
            // 
            // dataFormattingSettingsGeneral
            // 
            this.dataFormattingSettingsGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.dataFormattingSettingsGeneral.Location = new System.Drawing.Point(3, 5);
            this.dataFormattingSettingsGeneral.Name = "dataFormattingSettingsGeneral";
            this.dataFormattingSettingsGeneral.Size = new System.Drawing.Size(464, 529);
            this.dataFormattingSettingsGeneral.TabIndex = 0;
            // 
            // StandardDataFormattingDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "StandardDataFormattingDialog";
            this.Size = new System.Drawing.Size(488, 625);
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
            this.tabControlDataFormatting.ResumeLayout(false);
            this.tabPageDataMatrix.ResumeLayout(false);
            this.tabPageQRCode.ResumeLayout(false);
            this.tabPageDotCode.ResumeLayout(false);
            this.tabPageBarcode.ResumeLayout(false);
            this.tabPageUniversal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Backing delegate for PaneChanged; the explicit add and remove accessors combine handlers
        /// into this single field.
        /// </summary>
        private PaneChangedHandler paneChangedHandler;
        /// <summary>
        /// This event fires when another pane is requested to be shown from this dialog.
        /// </summary>
        public event PaneChangedHandler PaneChanged
        {
            add
            {
                paneChangedHandler += value;
            }
            remove
            {
                paneChangedHandler -= value;
            }
        }

        /// <summary>
        /// The order matters: each settings control refreshes its own language first, and only then
        /// is its Text copied onto its tab header.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = TitleText = UIResources.GetString("StandardDataFormattingDialogName");
            this.Name = StandardDataFormattingDialogNameEnglish;
            // Null until Init has found the parsing type parameter, so before a manager is set
            // there is no enumeration to refresh.
            if (dataFormattingTypeParameter != null)
            {
                PaneUtils.InitEnumeration(dataFormattingTypeParameter);
            }

            // Splits the localized warning text across the plain label, the link label and the
            // secondary label of the info panel.
            CustomLinkControlUtils.SetupLinkLabels(UIResources.GetString("lblBasicFormattingDisabledWarning"), labelInfo, linkLabelInfo, labelInfoSecondary);

            dataFormattingSettingsDataMatrix.SetLanguage();
            dataFormattingSettingsQRCode.SetLanguage();
            dataFormattingSettingsDotCode.SetLanguage();
            dataFormattingSettings1DBarcode.SetLanguage();
            dataFormattingSettingsGeneral.SetLanguage();
            
            tabPageDataMatrix.Text = dataFormattingSettingsDataMatrix.Text;
            tabPageQRCode.Text = dataFormattingSettingsQRCode.Text;            
            tabPageDotCode.Text = dataFormattingSettingsDotCode.Text;            
            tabPageBarcode.Text = dataFormattingSettings1DBarcode.Text;
            tabPageUniversal.Text = dataFormattingSettingsGeneral.Text;
        }

        /// <summary>
        /// With no subscribers the delegate is null and nothing is raised.
        /// </summary>
        protected void OnPaneChanged(PaneBaseEventArgs e)
        {
            if (paneChangedHandler != null)
            {
                paneChangedHandler(this, e);
            }
        }

        [Category("Layout"),
        Browsable(true),
        Description("This is the dockstyle that the dialog was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        [Category("Appearance"),
        Browsable(true),
        Description("This is the set of tab pages displayed on this dialog")]
        public override TabPage CurrentTabPage
        {
            get
            {
                return tabControlDataFormatting.SelectedTab;
            }
        }

        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }

            set
            {
                // A non-null manager is stored, but Init runs only when it already has a
                // SetupContainer, because Init reads MainSetup from it.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else
                {
                    // UnInit passes mManager to the settings controls, so it has to run before the
                    // field is set to null.
                    if (mManager != null)
                    {
                        UnInit();
                    }
                    mManager = null;
                }
            }
        }

        /// <summary>
        /// Clears each of the five settings controls, whether or not its tab is currently shown.
        /// </summary>
        public override void Reset()
        {
            dataFormattingSettings1DBarcode.Clear();
            dataFormattingSettingsDataMatrix.Clear();
            dataFormattingSettingsQRCode.Clear();
            dataFormattingSettingsDotCode.Clear();
            dataFormattingSettingsGeneral.Clear();
        }

        public override void ResetGui()
        {
            // SetCurrentTabPageByName searches only the tabs currently in the control; if the
            // Universal tab is absent it logs an error and returns false.
            if (tabPageUniversal != null)
            {
                SetCurrentTabPageByName(tabPageUniversal.Name);
            }
        }

        /// <summary>
        /// Rebuilds all parameter bindings and the tab set from the current manager; it relies on
        /// mManager and mManager.SetupContainer being non-null.
        /// </summary>
        private void Init()
        {
            // Emptied first so that calling Init again for a new manager does not leave the
            // previous parameters in the list.
            mContentParameters.Clear();

            Cognex.GalnoRia.DataMan.DataObjects.SetupTree setup = mManager.SetupContainer.MainSetup;

            // Data Formatting Tree View nodes
            this.ClearTableViewNodes();
            TableViewHeaderNode node = new TableViewHeaderNode(this, 1);
            this.AddTableViewNode(node);

            for (int i = 0; i < symbologyPathId.Length; i++)
            {
                string prefix = symbologyPathId[i];

                // A direct cast, so a parameter found under this path with another type throws
                // InvalidCastException; a missing one stays null.
                codeParsingModeParameter[i] = (EnumerationParameter)mManager.CurrentParameter(string.Format(codeParsingModePathId, prefix));
                standardParsingParameter[i] = (BooleanParameter)mManager.CurrentParameter(string.Format(standardParsingPathId, prefix));

                // When both parameters exist, only the mode parameter is added and subscribed. The
                // standard parsing parameter is still stored and read by UpdateInfo, but a change
                // to it alone does not rerun UpdateInfo.
                if (codeParsingModeParameter[i] != null || standardParsingParameter[i] != null)
                {
                    if (codeParsingModeParameter[i] != null)
                    {
                        mContentParameters.Add(codeParsingModeParameter[i]);
                        codeParsingModeParameter[i].ValueChanged += new ParameterValueChangedHandler(codeParsingModeParameter_ValueChanged);
                    }
                    else if (standardParsingParameter[i] != null)
                    {
                        mContentParameters.Add(standardParsingParameter[i]);
                        standardParsingParameter[i].ValueChanged += new ParameterValueChangedHandler(standardParsingParameter_ValueChanged);
                    }
                }
            }

            dataFormattingTypeParameter = (EnumerationParameter)mManager.CurrentParameter(dataFormattingTypePathId);
            if (dataFormattingTypeParameter != null)
            {
                mContentParameters.Add(dataFormattingTypeParameter);
                // Fills in the enumeration choices before the change handler is attached.
                PaneUtils.InitEnumeration(dataFormattingTypeParameter);
                dataFormattingTypeParameter.ValueChanged += new ParameterValueChangedHandler(dataFormattingTypeParameter_ValueChanged);
            }


            // Data Formatting Tabs
            if (tabControlDataFormatting.Controls.Contains(tabPageDataMatrix)) tabControlDataFormatting.Controls.Remove(tabPageDataMatrix);
            // Together with the removal just above, these empty the tab control so the tabs can be
            // added back below in a fixed order, whatever the previous manager left.
            if (tabControlDataFormatting.Controls.Contains(tabPageQRCode)) tabControlDataFormatting.Controls.Remove(tabPageQRCode);
            if (tabControlDataFormatting.Controls.Contains(tabPageDotCode)) tabControlDataFormatting.Controls.Remove(tabPageDotCode);
            if (tabControlDataFormatting.Controls.Contains(tabPageBarcode)) tabControlDataFormatting.Controls.Remove(tabPageBarcode);
            if (tabControlDataFormatting.Controls.Contains(tabPageUniversal)) tabControlDataFormatting.Controls.Remove(tabPageUniversal);


            masterSlaveModeParameter = (EnumerationParameter)setup.ContentDataObject(masterSlaveModePathId);
            dotCodeEnabledParameter = (BooleanParameter)setup.ContentDataObject(dotCodeEnabledPathId);

            // Data Matrix and QR appear with the IDMatrix feature key or a master/slave parameter;
            // DotCode also needs the "/Decoder/DotCode" entry in the setup. The resulting order is
            // Data Matrix, QR, DotCode, 1D, Universal.
            if (mManager.HasFeatureKeys(FeatureKey.IDMatrix) || masterSlaveModeParameter != null)
            {
                tabControlDataFormatting.Controls.Add(tabPageDataMatrix);
                tabControlDataFormatting.Controls.Add(tabPageQRCode);
                if (dotCodeEnabledParameter != null)
                {
                    tabControlDataFormatting.Controls.Add(tabPageDotCode);
                }
            }
            if (mManager.HasFeatureKeys(FeatureKey.Barcode1D) || masterSlaveModeParameter != null)
            {
                tabControlDataFormatting.Controls.Add(tabPageBarcode);
            }
            // Universal is always added and selected. If the selected index changes, this raises
            // SelectedIndexChanged, which reruns UpdateInfo and notifies the manager.
            tabControlDataFormatting.Controls.Add(tabPageUniversal);
            tabControlDataFormatting.SelectedTab = tabPageUniversal;

            // Every settings control is initialized and contributes its parameters, even when its
            // tab was left out above.
            dataFormattingSettingsDataMatrix.Init(setup, "/Data Matrix", mManager);
            mContentParameters.AddRange(dataFormattingSettingsDataMatrix.GetParameters().ToArray());
            
            dataFormattingSettingsQRCode.Init(setup, "/QR", mManager);
            mContentParameters.AddRange(dataFormattingSettingsQRCode.GetParameters().ToArray());
            
            dataFormattingSettingsDotCode.Init(setup, "/DotCode", mManager);
            mContentParameters.AddRange(dataFormattingSettingsDotCode.GetParameters().ToArray());
            
            dataFormattingSettings1DBarcode.Init(setup, "/1D Barcode", mManager);            
            mContentParameters.AddRange(dataFormattingSettings1DBarcode.GetParameters().ToArray());
            
            dataFormattingSettingsGeneral.Init(setup, "/Decoder", mManager);
            mContentParameters.AddRange(dataFormattingSettingsGeneral.GetParameters().ToArray());

            // Run once here because the tab set and parameters have just changed, and a tab change
            // event may not have fired.
            UpdateInfo();
        }

        /// <summary>
        /// Removal with a new delegate works because delegates compare equal by target and method,
        /// so each detaches the handler Init attached.
        /// </summary>
        private void UnInit()
        {
            for (int i = 0; i < symbologyPathId.Length; i++)
            {
                if (codeParsingModeParameter[i] != null)
                {
                    codeParsingModeParameter[i].ValueChanged -= new ParameterValueChangedHandler(codeParsingModeParameter_ValueChanged);
                }
                if (standardParsingParameter[i] != null)
                {
                    standardParsingParameter[i].ValueChanged -= new ParameterValueChangedHandler(standardParsingParameter_ValueChanged);
                }
            }

            if (dataFormattingTypeParameter != null)
            {
                dataFormattingTypeParameter.ValueChanged -= new ParameterValueChangedHandler(dataFormattingTypeParameter_ValueChanged);
            }

            // The settings controls are released with a null setup but with the same prefixes and
            // manager they were initialized with.
            dataFormattingSettingsDataMatrix.UnInit(null, "/Data Matrix", mManager);
            dataFormattingSettingsQRCode.UnInit(null, "/QR", mManager);
            dataFormattingSettingsDotCode.UnInit(null, "/DotCode", mManager);
            dataFormattingSettings1DBarcode.UnInit(null, "/1D Barcode", mManager);
            dataFormattingSettingsGeneral.UnInit(null, "/Decoder", mManager);
        }

        /// <summary>
        /// infoVisible becomes true when the selected tab's symbology has a mode whose
        /// ValueDescription is not "OFF", or a standard parsing value of true. The panel is then
        /// hidden, so it shows exactly when infoVisible is false.
        /// </summary>
        private void UpdateInfo()
        {
            bool infoVisible = false;
            if ((tabControlDataFormatting.SelectedTab == tabPageUniversal && 
                  ((codeParsingModeParameter[0] != null && codeParsingModeParameter[0].ValueDescription != "OFF") ||
                  (standardParsingParameter[0] != null && standardParsingParameter[0].Value)
                  )
                ) ||
                (tabControlDataFormatting.SelectedTab == tabPageDataMatrix &&
                  ((codeParsingModeParameter[1] != null && codeParsingModeParameter[1].ValueDescription != "OFF") ||
                  (standardParsingParameter[1] != null && standardParsingParameter[1].Value)
                  )
                ) ||
                (tabControlDataFormatting.SelectedTab == tabPageQRCode &&
                  ((codeParsingModeParameter[2] != null && codeParsingModeParameter[2].ValueDescription != "OFF") ||
                  (standardParsingParameter[2] != null && standardParsingParameter[2].Value)
                  )
                ) ||
                (tabControlDataFormatting.SelectedTab == tabPageDotCode &&
                  ((codeParsingModeParameter[3] != null && codeParsingModeParameter[3].ValueDescription != "OFF") ||
                  (standardParsingParameter[3] != null && standardParsingParameter[3].Value)
                  )
                ) ||
                (tabControlDataFormatting.SelectedTab == tabPageBarcode &&
                  ((codeParsingModeParameter[4] != null && codeParsingModeParameter[4].ValueDescription != "OFF") ||
                  (standardParsingParameter[4] != null && standardParsingParameter[4].Value)
                  )
                )
               )
            {
                infoVisible = true;
            }

            if (dataFormattingTypeParameter != null)
            {
                // When a parsing type parameter exists, infoVisible also needs it to read "Basic
                // Formatting". Example: Universal tab with mode "OFF", standard parsing false
                // gives false, so the panel shows. A mode other than "OFF" with "Basic Formatting"
                // gives true and hides it.
                infoVisible = infoVisible && dataFormattingTypeParameter.ValueDescription == "Basic Formatting";
            }

            panelInfo.Visible = !infoVisible;
        }


        [Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
        "It is analgous to the Model from the MVC pattern.")]
        [Browsable(false), ReadOnly(true)]
        public override void Cut()
        {
            // While the dialog is hidden the command is ignored; otherwise it goes to all five
            // settings controls in turn. Copy and Paste below follow the same pattern.
            if (!Visible)
            {
                return;
            }
            dataFormattingSettings1DBarcode.Cut();
            dataFormattingSettingsDataMatrix.Cut();
            dataFormattingSettingsQRCode.Cut();
            dataFormattingSettingsDotCode.Cut();
            dataFormattingSettingsGeneral.Cut();
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
        "It is analgous to the Model from the MVC pattern.")]
        [Browsable(false), ReadOnly(true)]
        public override void Copy()
        {
            if (!Visible)
            {
                return;
            }
            dataFormattingSettings1DBarcode.Copy();
            dataFormattingSettingsDataMatrix.Copy();
            dataFormattingSettingsQRCode.Copy();
            dataFormattingSettingsDotCode.Copy();
            dataFormattingSettingsGeneral.Copy();
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
        "It is analgous to the Model from the MVC pattern.")]
        [Browsable(false), ReadOnly(true)]
        public override void Paste()
        {
            if (!Visible)
            {
                return;
            }
            dataFormattingSettings1DBarcode.Paste();
            dataFormattingSettingsDataMatrix.Paste();
            dataFormattingSettingsQRCode.Paste();
            dataFormattingSettingsDotCode.Paste();
            dataFormattingSettingsGeneral.Paste();
        }

        /// <summary>
        /// Uses case-sensitive, culture-insensitive string equality on Name. Tabs removed by Init
        /// cannot be found.
        /// </summary>
        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            foreach (TabPage tabPage in tabControlDataFormatting.TabPages)
            {
                if (tabPage.Name.Equals(tabPageName))
                {
                    this.tabControlDataFormatting.SelectTab(tabPage);
                    return true;
                }
            }
            Debug.print(this, 1,
                "*** Error: could not select DataFormatting's tab page by name: " + tabPageName + ". No such tab exists.");
            return false;
        }

        /// <summary>
        /// Empty; this dialog reacts to parameter changes only through the three specific handlers
        /// below.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
        }

        private void codeParsingModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateInfo();
        }

        private void standardParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateInfo();
        }

        private void dataFormattingTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateInfo();
        }

        /// <summary>
        /// The info panel is updated even when no manager is assigned.
        /// </summary>
        private void tabControlDataFormatting_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateInfo();
            // A tab change while no manager is assigned is not forwarded.
            if (mManager != null)
            {
                mManager.OnTabIndexChanged(this, e);
            }
        }

        private void linkLabelInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Asks subscribers to switch to the data formatting pane, passing an empty string as
            // the second argument.
            OnPaneChanged(new PaneBaseEventArgs(PaneManager.DataFormattingPane, ""));
        }
    }
}
