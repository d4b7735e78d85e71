/*
 * Edits a reader's stack of up to four decoder image filters (each a method plus up to three named
 * integer attributes), the per-symbology choice between the original and the filtered image, and
 * which symbology's image is kept on a no-read. Assigning Manager runs Init, which looks up every
 * parameter by path, registers the ones found as content parameters and table view nodes, and
 * subscribes to their ValueChanged events; UnInit removes those subscriptions. Control edits are
 * written into parameter values, and filter method changes go through FilterStackNormalizer.
 * Parameter change events flow back to rebuild the list box, the properties group and the radio
 * buttons. The list box's selected index is the filter slot that the properties controls, buttons
 * and handlers act on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Pane for configuring the decoder's image filter stack and the image each symbology uses.
    /// </summary>
    public class ImageFilteringDialog : PaneDialogBase
    {
        /// <summary>
        /// Caps the stack at four filters: the Add button is disabled once the list holds this many
        /// items, the filter combo is enabled only up to this count, and it sizes the no-read
        /// dictionary in Init.
        /// </summary>
        private const int MAXIMUM_SYMBOLOGY_COUNT = 4;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region private variables

        /// <summary>
        /// The path templates are filled by String.Format with 1-based numbers, where {0} is the
        /// filter slot (1 to 4) and {1} is the attribute (1 to 3). For example, slot index 0 with
        /// attribute index 2 becomes "/Decoder/Filter/Filter 1/Attribute 3".
        /// </summary>
        private string filterMethodPathId = "/Decoder/Filter/Filter {0}/Method";
        /// <summary>
        /// Filter arrays are indexed by slot 0 to 3 and, for the two-dimensional ones, by attribute
        /// 0 to 2. An entry stays null when the manager returns no parameter for its path.
        /// </summary>
        private EnumerationParameter[] filterMethodParameter = new EnumerationParameter[4];
        private string filterAttributePathId = "/Decoder/Filter/Filter {0}/Attribute {1}";
        private TextParameter[,] filterAttributeParameter = new TextParameter[4, 3];
        private string filterValuePathId = "/Decoder/Filter/Filter {0}/Value {1}";
        private IntegerParameter[,] filterValueParameter = new IntegerParameter[4, 3];
        private string filterDefaultValuePathId = "/Decoder/Filter/Filter {0}/Default Value {1}";
        private IntegerParameter[,] filterDefaultValueParameter = new IntegerParameter[4, 3];

        /// <summary>
        /// Input filter values per symbology: 0 selects the original image, and when the filtered
        /// radio is chosen this pane writes the result of LastActiveFilter.
        /// </summary>
        private string imageToUseDataMatrixPathId = "/Data Matrix/Decoder/Input filter";
        private string imageToUseQRCodePathId = "/QR/Decoder/Input filter";
        private string imageToUseDotCodePathId = "/DotCode/Decoder/Input filter";
        private string imageToUse1DBarcodePathId = "/1D Barcode/Decoder/Input filter";

        /// <summary>
        /// Boolean per symbology; the no-read combo handler sets the chosen one true and every
        /// other non-null one false.
        /// </summary>
        private string imageToUseBadReadDataMatrixPathId = "/Data Matrix/Decoder/Prefer image for bad read";
        private string imageToUseBadReadQRCodePathId = "/QR/Decoder/Prefer image for bad read";
        private string imageToUseBadReadDotCodePathId = "/DotCode/Decoder/Prefer image for bad read";
        private string imageToUseBadRead1DBarcodePathId = "/1D Barcode/Decoder/Prefer image for bad read";

        /// <summary>
        /// Together with the yield management feature key, the presence of this parameter decides
        /// between the gb1DBarcode and gb1DBarcodeStacked wording for 1D.
        /// </summary>
        private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";

        /// <summary>
        /// Its value gates stack editing: SetFilterModifierButtonStates disables add, remove and
        /// move when the mode is Trigger or Continuous.
        /// </summary>
        private string operationModePathId = "/Communication/Interfaces/Input/Operation mode";
        #endregion

        #region private controls

        private Panel panelBack;
        private Panel panelStackedFilters;
        private GroupBox groupBoxStackedFilters;
        private ComboBox comboBoxFilters;
        private System.Windows.Forms.Label labelParameter1;
        private System.Windows.Forms.Label labelParameter2;
        private System.Windows.Forms.Label labelParameter3;
        private CustomNumericUpDown numericUpDownParameter1;
        private CustomNumericUpDown numericUpDownParameter2;
        private CustomNumericUpDown numericUpDownParameter3;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Panel panelImageToUse;
        private System.Windows.Forms.GroupBox groupBoxImageToUse;
        private System.Windows.Forms.RadioButton radioButtonDMFiltered;
        private System.Windows.Forms.RadioButton radioButtonDMOriginal;
        private System.Windows.Forms.RadioButton radioButtonQRFiltered;
        private System.Windows.Forms.RadioButton radioButtonQROriginal;
        private System.Windows.Forms.RadioButton radioButton1DFiltered;
        private System.Windows.Forms.RadioButton radioButton1DOriginal;
        private System.Windows.Forms.Label labelNoReadImage;
        private System.Windows.Forms.Panel panelFilterStack;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Panel panelFilterProperties;
        private System.Windows.Forms.GroupBox groupBoxFilterProperties;
        private ListBox listBoxFilterStack;
        private ColumnHeader filters;
        private System.Windows.Forms.Label labelQR;
        private System.Windows.Forms.Label labelDM;
        private System.Windows.Forms.Label label1D;
        private Panel panelQR;
        private Panel panelDM;
        private System.Windows.Forms.Label labelFiltered;
        private System.Windows.Forms.Label labelOriginal;
        private Panel panel1D;
        private Panel panelDotCode;
        private System.Windows.Forms.RadioButton radioButtonDotCodeFiltered;
        private System.Windows.Forms.Label labelDotCode;
        private System.Windows.Forms.RadioButton radioButtonDotCodeOriginal;
        private System.Windows.Forms.Panel panelSymbologies;
        private ComboBox comboBoxNoReadImage;

        /// <summary>
        /// Each row is an attribute index 0 to 2; column 0 holds that row's Label and column 1 its
        /// CustomNumericUpDown, filled in the constructor.
        /// </summary>
        private Control[,] filterValueControl = new Control[3, 2];
        /// <summary>
        /// Labels indexed by [slot, attribute] that hold localized attribute names. They are
        /// created in the constructor and never added to Controls; only their Text changes.
        /// </summary>
        private Label[,] parameterNames = new Label[5, 3];
        /// <summary>
        /// Set through the Manager property. UpdateFilterStackUI, SetFilterModifierButtonStates and
        /// the show/state code call into it, so they depend on a manager having been assigned.
        /// </summary>
        private ManagerBase mManager = null;

        #endregion

        #region Parameters to scope

        /// <summary>
        /// Each of these is filled in Init and left null when the device lacks the path; a null one
        /// hides that symbology's panel and skips its handler wiring.
        /// </summary>
        private IntegerParameter imageToUseDataMatrixParamter = null;
        private IntegerParameter imageToUseQRCodeParameter = null;
        private IntegerParameter imageToUseDotCodeParameter = null;
        private IntegerParameter imageToUse1DBarcodeParameter = null;

        private BooleanParameter imageToUseBadReadDataMatrixParamter = null;
        private BooleanParameter imageToUseBadReadQRCodeParameter = null;
        private BooleanParameter imageToUseBadReadDotCodeParameter = null;
        private BooleanParameter imageToUseBadRead1DBarcodeParameter = null;

        private EnumerationParameter masterSlaveModeParameter = null;

        private EnumerationParameter operationModeParameter = null;

        #endregion

        // to keep track of filter order changes
        private FilterStackNormalizer _filterStackNormalizer;

        // lock to keep from processing modifications we initiate
        private NonreentrantLock imageToUseDataMatrixParamterLock = new NonreentrantLock();
        /// <summary>
        /// Each symbology has its own lock, so suppressing the echo of one symbology's radio write
        /// leaves the other symbologies' events untouched.
        /// </summary>
        private NonreentrantLock imageToUseQRCodeParameterLock = new NonreentrantLock();
        private NonreentrantLock imageToUseDotCodeParameterLock = new NonreentrantLock();
        private NonreentrantLock imageToUse1DBarcodeParameterLock = new NonreentrantLock();

        /// <summary>
        /// Wires the designer controls into the index arrays, builds the name label grid and sets
        /// the title text. No parameter is read until Manager is assigned.
        /// </summary>
        public ImageFilteringDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // init controls' arrays
            filterValueControl[0, 0] = this.labelParameter1;
            filterValueControl[0, 1] = this.numericUpDownParameter1;
            filterValueControl[1, 0] = this.labelParameter2;
            filterValueControl[1, 1] = this.numericUpDownParameter2;
            filterValueControl[2, 0] = this.labelParameter3;
            filterValueControl[2, 1] = this.numericUpDownParameter3;

            // Allocates a Label in every cell so later writes to parameterNames[slot,
            // attribute].Text never meet null; rows 0 to 3 line up with the filter slots.
            for (int i = 0; i < 5; i++) //filters and original image
            {
                for (int j = 0; j < 3; j++) //attributes
                {
                    parameterNames[i, j] = new System.Windows.Forms.Label();
                }
            }

            // These strings get localized in SetLanguage
            // But setting them here fixes tests that don't call SetLanguage,
            // even if we do set them later in SetLanguage.
            this.Text = this.TitleText = UIResources.GetString("ImageFilteringDialogName");
            // Name comes from a separate resource key from the displayed title, so it stays the
            // same whatever language is shown.
            this.Name = UIResources.GetString("ImageFilteringDialogNameEnglish");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Owned components are released only on explicit disposal. The finally block makes
                // base.Dispose run even if releasing them throws.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageFilteringDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelImageToUse = new System.Windows.Forms.Panel();
            this.groupBoxImageToUse = new System.Windows.Forms.GroupBox();
            this.panelSymbologies = new System.Windows.Forms.Panel();
            this.panel1D = new System.Windows.Forms.Panel();
            this.radioButton1DFiltered = new System.Windows.Forms.RadioButton();
            this.label1D = new System.Windows.Forms.Label();
            this.radioButton1DOriginal = new System.Windows.Forms.RadioButton();
            this.panelDotCode = new System.Windows.Forms.Panel();
            this.radioButtonDotCodeFiltered = new System.Windows.Forms.RadioButton();
            this.labelDotCode = new System.Windows.Forms.Label();
            this.radioButtonDotCodeOriginal = new System.Windows.Forms.RadioButton();
            this.panelQR = new System.Windows.Forms.Panel();
            this.radioButtonQRFiltered = new System.Windows.Forms.RadioButton();
            this.labelQR = new System.Windows.Forms.Label();
            this.radioButtonQROriginal = new System.Windows.Forms.RadioButton();
            this.panelDM = new System.Windows.Forms.Panel();
            this.radioButtonDMFiltered = new System.Windows.Forms.RadioButton();
            this.labelDM = new System.Windows.Forms.Label();
            this.radioButtonDMOriginal = new System.Windows.Forms.RadioButton();
            this.labelFiltered = new System.Windows.Forms.Label();
            this.labelOriginal = new System.Windows.Forms.Label();
            this.comboBoxNoReadImage = new System.Windows.Forms.ComboBox();
            this.labelNoReadImage = new System.Windows.Forms.Label();
            this.panelStackedFilters = new System.Windows.Forms.Panel();
            this.groupBoxStackedFilters = new System.Windows.Forms.GroupBox();
            this.groupBoxFilterProperties = new System.Windows.Forms.GroupBox();
            this.panelFilterProperties = new System.Windows.Forms.Panel();
            this.comboBoxFilters = new System.Windows.Forms.ComboBox();
            this.labelParameter1 = new System.Windows.Forms.Label();
            this.numericUpDownParameter1 = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelParameter2 = new System.Windows.Forms.Label();
            this.numericUpDownParameter2 = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelParameter3 = new System.Windows.Forms.Label();
            this.numericUpDownParameter3 = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panelFilterStack = new System.Windows.Forms.Panel();
            this.listBoxFilterStack = new System.Windows.Forms.ListBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.filters = new System.Windows.Forms.ColumnHeader();
            this.panelBack.SuspendLayout();
            this.panelImageToUse.SuspendLayout();
            this.groupBoxImageToUse.SuspendLayout();
            this.panelSymbologies.SuspendLayout();
            this.panel1D.SuspendLayout();
            this.panelDotCode.SuspendLayout();
            this.panelQR.SuspendLayout();
            this.panelDM.SuspendLayout();
            this.panelStackedFilters.SuspendLayout();
            this.groupBoxStackedFilters.SuspendLayout();
            this.groupBoxFilterProperties.SuspendLayout();
            this.panelFilterProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter3)).BeginInit();
            this.panelFilterStack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelImageToUse);
            this.panelBack.Controls.Add(this.panelStackedFilters);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(745, 669);
            this.panelBack.TabIndex = 2;
            // 
            // panelImageToUse
            // 
            this.panelImageToUse.Controls.Add(this.groupBoxImageToUse);
            this.panelImageToUse.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImageToUse.Location = new System.Drawing.Point(0, 160);
            this.panelImageToUse.Name = "panelImageToUse";
            this.panelImageToUse.Size = new System.Drawing.Size(745, 175);
            this.panelImageToUse.TabIndex = 3;
            // 
            // groupBoxImageToUse
            // 
            this.groupBoxImageToUse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxImageToUse.Controls.Add(this.panelSymbologies);
            this.groupBoxImageToUse.Controls.Add(this.labelFiltered);
            this.groupBoxImageToUse.Controls.Add(this.labelOriginal);
            this.groupBoxImageToUse.Controls.Add(this.comboBoxNoReadImage);
            this.groupBoxImageToUse.Controls.Add(this.labelNoReadImage);
            this.groupBoxImageToUse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxImageToUse.Location = new System.Drawing.Point(142, 6);
            this.groupBoxImageToUse.Name = "groupBoxImageToUse";
            this.groupBoxImageToUse.Size = new System.Drawing.Size(460, 166);
            this.groupBoxImageToUse.TabIndex = 3;
            this.groupBoxImageToUse.TabStop = false;
            this.groupBoxImageToUse.Text = "image to use";
            // 
            // panelSymbologies
            // 
            this.panelSymbologies.Controls.Add(this.panel1D);
            this.panelSymbologies.Controls.Add(this.panelDotCode);
            this.panelSymbologies.Controls.Add(this.panelQR);
            this.panelSymbologies.Controls.Add(this.panelDM);
            this.panelSymbologies.Location = new System.Drawing.Point(36, 35);
            this.panelSymbologies.Name = "panelSymbologies";
            this.panelSymbologies.Size = new System.Drawing.Size(380, 100);
            this.panelSymbologies.TabIndex = 20;
            // 
            // panel1D
            // 
            this.panel1D.AutoSize = true;
            this.panel1D.Controls.Add(this.radioButton1DFiltered);
            this.panel1D.Controls.Add(this.label1D);
            this.panel1D.Controls.Add(this.radioButton1DOriginal);
            this.panel1D.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1D.Location = new System.Drawing.Point(0, 54);
            this.panel1D.Name = "panel1D";
            this.panel1D.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panel1D.Size = new System.Drawing.Size(380, 18);
            this.panel1D.TabIndex = 16;
            // 
            // radioButton1DFiltered
            // 
            this.radioButton1DFiltered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButton1DFiltered.AutoSize = true;
            this.radioButton1DFiltered.Location = new System.Drawing.Point(300, 5);
            this.radioButton1DFiltered.Name = "radioButton1DFiltered";
            this.radioButton1DFiltered.Size = new System.Drawing.Size(14, 13);
            this.radioButton1DFiltered.TabIndex = 3;
            this.radioButton1DFiltered.TabStop = true;
            this.radioButton1DFiltered.UseVisualStyleBackColor = true;
            // 
            // label1D
            // 
            this.label1D.AutoSize = true;
            this.label1D.Location = new System.Drawing.Point(3, 5);
            this.label1D.Name = "label1D";
            this.label1D.Size = new System.Drawing.Size(21, 13);
            this.label1D.TabIndex = 13;
            this.label1D.Text = "1D";
            this.label1D.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButton1DOriginal
            // 
            this.radioButton1DOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButton1DOriginal.AutoSize = true;
            this.radioButton1DOriginal.Location = new System.Drawing.Point(216, 5);
            this.radioButton1DOriginal.Name = "radioButton1DOriginal";
            this.radioButton1DOriginal.Size = new System.Drawing.Size(14, 13);
            this.radioButton1DOriginal.TabIndex = 2;
            this.radioButton1DOriginal.TabStop = true;
            this.radioButton1DOriginal.UseVisualStyleBackColor = true;
            this.radioButton1DOriginal.CheckedChanged += new System.EventHandler(this.radioButton1DOriginal_CheckedChanged);
            // 
            // panelDotCode
            // 
            this.panelDotCode.AutoSize = true;
            this.panelDotCode.Controls.Add(this.radioButtonDotCodeFiltered);
            this.panelDotCode.Controls.Add(this.labelDotCode);
            this.panelDotCode.Controls.Add(this.radioButtonDotCodeOriginal);
            this.panelDotCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDotCode.Location = new System.Drawing.Point(0, 36);
            this.panelDotCode.Name = "panelDotCode";
            this.panelDotCode.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelDotCode.Size = new System.Drawing.Size(380, 18);
            this.panelDotCode.TabIndex = 19;
            // 
            // radioButtonDotCodeFiltered
            // 
            this.radioButtonDotCodeFiltered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButtonDotCodeFiltered.AutoSize = true;
            this.radioButtonDotCodeFiltered.Location = new System.Drawing.Point(300, 5);
            this.radioButtonDotCodeFiltered.Name = "radioButtonDotCodeFiltered";
            this.radioButtonDotCodeFiltered.Size = new System.Drawing.Size(14, 13);
            this.radioButtonDotCodeFiltered.TabIndex = 3;
            this.radioButtonDotCodeFiltered.TabStop = true;
            this.radioButtonDotCodeFiltered.UseVisualStyleBackColor = true;
            // 
            // labelDotCode
            // 
            this.labelDotCode.AutoSize = true;
            this.labelDotCode.Location = new System.Drawing.Point(3, 5);
            this.labelDotCode.Name = "labelDotCode";
            this.labelDotCode.Size = new System.Drawing.Size(49, 13);
            this.labelDotCode.TabIndex = 12;
            this.labelDotCode.Text = "DotCode";
            this.labelDotCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonDotCodeOriginal
            // 
            this.radioButtonDotCodeOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButtonDotCodeOriginal.AutoSize = true;
            this.radioButtonDotCodeOriginal.Location = new System.Drawing.Point(216, 5);
            this.radioButtonDotCodeOriginal.Name = "radioButtonDotCodeOriginal";
            this.radioButtonDotCodeOriginal.Size = new System.Drawing.Size(14, 13);
            this.radioButtonDotCodeOriginal.TabIndex = 2;
            this.radioButtonDotCodeOriginal.TabStop = true;
            this.radioButtonDotCodeOriginal.UseVisualStyleBackColor = true;
            this.radioButtonDotCodeOriginal.CheckedChanged += new System.EventHandler(this.radioButtonDotCodeOriginal_CheckedChanged);
            // 
            // panelQR
            // 
            this.panelQR.AutoSize = true;
            this.panelQR.Controls.Add(this.radioButtonQRFiltered);
            this.panelQR.Controls.Add(this.labelQR);
            this.panelQR.Controls.Add(this.radioButtonQROriginal);
            this.panelQR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelQR.Location = new System.Drawing.Point(0, 18);
            this.panelQR.Name = "panelQR";
            this.panelQR.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelQR.Size = new System.Drawing.Size(380, 18);
            this.panelQR.TabIndex = 15;
            // 
            // radioButtonQRFiltered
            // 
            this.radioButtonQRFiltered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButtonQRFiltered.AutoSize = true;
            this.radioButtonQRFiltered.Location = new System.Drawing.Point(300, 5);
            this.radioButtonQRFiltered.Name = "radioButtonQRFiltered";
            this.radioButtonQRFiltered.Size = new System.Drawing.Size(14, 13);
            this.radioButtonQRFiltered.TabIndex = 3;
            this.radioButtonQRFiltered.TabStop = true;
            this.radioButtonQRFiltered.UseVisualStyleBackColor = true;
            // 
            // labelQR
            // 
            this.labelQR.AutoSize = true;
            this.labelQR.Location = new System.Drawing.Point(3, 5);
            this.labelQR.Name = "labelQR";
            this.labelQR.Size = new System.Drawing.Size(23, 13);
            this.labelQR.TabIndex = 12;
            this.labelQR.Text = "QR";
            this.labelQR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonQROriginal
            // 
            this.radioButtonQROriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButtonQROriginal.AutoSize = true;
            this.radioButtonQROriginal.Location = new System.Drawing.Point(216, 5);
            this.radioButtonQROriginal.Name = "radioButtonQROriginal";
            this.radioButtonQROriginal.Size = new System.Drawing.Size(14, 13);
            this.radioButtonQROriginal.TabIndex = 2;
            this.radioButtonQROriginal.TabStop = true;
            this.radioButtonQROriginal.UseVisualStyleBackColor = true;
            this.radioButtonQROriginal.CheckedChanged += new System.EventHandler(this.radioButtonQROriginal_CheckedChanged);
            // 
            // panelDM
            // 
            this.panelDM.AutoSize = true;
            this.panelDM.Controls.Add(this.radioButtonDMFiltered);
            this.panelDM.Controls.Add(this.labelDM);
            this.panelDM.Controls.Add(this.radioButtonDMOriginal);
            this.panelDM.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDM.Location = new System.Drawing.Point(0, 0);
            this.panelDM.Name = "panelDM";
            this.panelDM.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.panelDM.Size = new System.Drawing.Size(380, 18);
            this.panelDM.TabIndex = 14;
            // 
            // radioButtonDMFiltered
            // 
            this.radioButtonDMFiltered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButtonDMFiltered.AutoSize = true;
            this.radioButtonDMFiltered.Location = new System.Drawing.Point(300, 5);
            this.radioButtonDMFiltered.Name = "radioButtonDMFiltered";
            this.radioButtonDMFiltered.Size = new System.Drawing.Size(14, 13);
            this.radioButtonDMFiltered.TabIndex = 1;
            this.radioButtonDMFiltered.TabStop = true;
            this.radioButtonDMFiltered.UseVisualStyleBackColor = true;
            // 
            // labelDM
            // 
            this.labelDM.AutoSize = true;
            this.labelDM.Location = new System.Drawing.Point(3, 5);
            this.labelDM.Name = "labelDM";
            this.labelDM.Size = new System.Drawing.Size(24, 13);
            this.labelDM.TabIndex = 11;
            this.labelDM.Text = "DM";
            this.labelDM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButtonDMOriginal
            // 
            this.radioButtonDMOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.radioButtonDMOriginal.AutoSize = true;
            this.radioButtonDMOriginal.Location = new System.Drawing.Point(216, 5);
            this.radioButtonDMOriginal.Name = "radioButtonDMOriginal";
            this.radioButtonDMOriginal.Size = new System.Drawing.Size(14, 13);
            this.radioButtonDMOriginal.TabIndex = 0;
            this.radioButtonDMOriginal.TabStop = true;
            this.radioButtonDMOriginal.UseVisualStyleBackColor = true;
            this.radioButtonDMOriginal.CheckedChanged += new System.EventHandler(this.radioButtonDMOriginal_CheckedChanged);
            // 
            // labelFiltered
            // 
            this.labelFiltered.Location = new System.Drawing.Point(313, 16);
            this.labelFiltered.Name = "labelFiltered";
            this.labelFiltered.Size = new System.Drawing.Size(60, 13);
            this.labelFiltered.TabIndex = 18;
            this.labelFiltered.Text = "filtered";
            this.labelFiltered.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelOriginal
            // 
            this.labelOriginal.Location = new System.Drawing.Point(229, 16);
            this.labelOriginal.Name = "labelOriginal";
            this.labelOriginal.Size = new System.Drawing.Size(60, 13);
            this.labelOriginal.TabIndex = 17;
            this.labelOriginal.Text = "original";
            this.labelOriginal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxNoReadImage
            // 
            this.comboBoxNoReadImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNoReadImage.FormattingEnabled = true;
            this.comboBoxNoReadImage.Location = new System.Drawing.Point(209, 135);
            this.comboBoxNoReadImage.Name = "comboBoxNoReadImage";
            this.comboBoxNoReadImage.Size = new System.Drawing.Size(164, 21);
            this.comboBoxNoReadImage.TabIndex = 10;
            this.comboBoxNoReadImage.SelectedIndexChanged += new System.EventHandler(this.comboBoxNoReadImage_SelectedIndexChanged);
            // 
            // labelNoReadImage
            // 
            this.labelNoReadImage.AutoSize = true;
            this.labelNoReadImage.Location = new System.Drawing.Point(81, 138);
            this.labelNoReadImage.Name = "labelNoReadImage";
            this.labelNoReadImage.Size = new System.Drawing.Size(74, 13);
            this.labelNoReadImage.TabIndex = 9;
            this.labelNoReadImage.Text = "no-read image";
            // 
            // panelStackedFilters
            // 
            this.panelStackedFilters.Controls.Add(this.groupBoxStackedFilters);
            this.panelStackedFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStackedFilters.Location = new System.Drawing.Point(0, 0);
            this.panelStackedFilters.Name = "panelStackedFilters";
            this.panelStackedFilters.Size = new System.Drawing.Size(745, 160);
            this.panelStackedFilters.TabIndex = 2;
            // 
            // groupBoxStackedFilters
            // 
            this.groupBoxStackedFilters.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxStackedFilters.Controls.Add(this.groupBoxFilterProperties);
            this.groupBoxStackedFilters.Controls.Add(this.panelFilterStack);
            this.groupBoxStackedFilters.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxStackedFilters.Location = new System.Drawing.Point(142, 0);
            this.groupBoxStackedFilters.Name = "groupBoxStackedFilters";
            this.groupBoxStackedFilters.Size = new System.Drawing.Size(460, 160);
            this.groupBoxStackedFilters.TabIndex = 1;
            this.groupBoxStackedFilters.TabStop = false;
            this.groupBoxStackedFilters.Text = "stacked filters";
            // 
            // groupBoxFilterProperties
            // 
            this.groupBoxFilterProperties.Controls.Add(this.panelFilterProperties);
            this.groupBoxFilterProperties.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFilterProperties.Location = new System.Drawing.Point(282, 16);
            this.groupBoxFilterProperties.Name = "groupBoxFilterProperties";
            this.groupBoxFilterProperties.Size = new System.Drawing.Size(168, 138);
            this.groupBoxFilterProperties.TabIndex = 17;
            this.groupBoxFilterProperties.TabStop = false;
            this.groupBoxFilterProperties.Text = "properties";
            // 
            // panelFilterProperties
            // 
            this.panelFilterProperties.Controls.Add(this.comboBoxFilters);
            this.panelFilterProperties.Controls.Add(this.labelParameter1);
            this.panelFilterProperties.Controls.Add(this.numericUpDownParameter1);
            this.panelFilterProperties.Controls.Add(this.labelParameter2);
            this.panelFilterProperties.Controls.Add(this.numericUpDownParameter2);
            this.panelFilterProperties.Controls.Add(this.labelParameter3);
            this.panelFilterProperties.Controls.Add(this.numericUpDownParameter3);
            this.panelFilterProperties.Location = new System.Drawing.Point(6, 19);
            this.panelFilterProperties.Name = "panelFilterProperties";
            this.panelFilterProperties.Size = new System.Drawing.Size(157, 108);
            this.panelFilterProperties.TabIndex = 15;
            // 
            // comboBoxFilters
            // 
            this.comboBoxFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilters.FormattingEnabled = true;
            this.comboBoxFilters.Location = new System.Drawing.Point(3, 2);
            this.comboBoxFilters.MaxDropDownItems = 9;
            this.comboBoxFilters.Name = "comboBoxFilters";
            this.comboBoxFilters.Size = new System.Drawing.Size(151, 21);
            this.comboBoxFilters.TabIndex = 0;
            this.comboBoxFilters.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilters_SelectedIndexChanged);
            // 
            // labelParameter1
            // 
            this.labelParameter1.AutoSize = true;
            this.labelParameter1.Location = new System.Drawing.Point(3, 31);
            this.labelParameter1.Name = "labelParameter1";
            this.labelParameter1.Size = new System.Drawing.Size(60, 13);
            this.labelParameter1.TabIndex = 5;
            this.labelParameter1.Text = "parameter1";
            // 
            // numericUpDownParameter1
            // 
            this.numericUpDownParameter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownParameter1.Location = new System.Drawing.Point(94, 29);
            this.numericUpDownParameter1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownParameter1.Name = "numericUpDownParameter1";
            this.numericUpDownParameter1.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownParameter1.TabIndex = 8;
            this.numericUpDownParameter1.Tag = "0";
            this.numericUpDownParameter1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownParameter_KeyDown);
            this.numericUpDownParameter1.Leave += new System.EventHandler(this.numericUpDownParameter_Leave);
            this.numericUpDownParameter1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownParameter_MouseUp);
            // 
            // labelParameter2
            // 
            this.labelParameter2.AutoSize = true;
            this.labelParameter2.Location = new System.Drawing.Point(3, 57);
            this.labelParameter2.Name = "labelParameter2";
            this.labelParameter2.Size = new System.Drawing.Size(60, 13);
            this.labelParameter2.TabIndex = 6;
            this.labelParameter2.Text = "parameter2";
            // 
            // numericUpDownParameter2
            // 
            this.numericUpDownParameter2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownParameter2.Location = new System.Drawing.Point(94, 55);
            this.numericUpDownParameter2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownParameter2.Name = "numericUpDownParameter2";
            this.numericUpDownParameter2.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownParameter2.TabIndex = 9;
            this.numericUpDownParameter2.Tag = "1";
            this.numericUpDownParameter2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownParameter_KeyDown);
            this.numericUpDownParameter2.Leave += new System.EventHandler(this.numericUpDownParameter_Leave);
            this.numericUpDownParameter2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownParameter_MouseUp);
            // 
            // labelParameter3
            // 
            this.labelParameter3.AutoSize = true;
            this.labelParameter3.Location = new System.Drawing.Point(3, 83);
            this.labelParameter3.Name = "labelParameter3";
            this.labelParameter3.Size = new System.Drawing.Size(60, 13);
            this.labelParameter3.TabIndex = 7;
            this.labelParameter3.Text = "parameter3";
            // 
            // numericUpDownParameter3
            // 
            this.numericUpDownParameter3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownParameter3.Location = new System.Drawing.Point(94, 81);
            this.numericUpDownParameter3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownParameter3.Name = "numericUpDownParameter3";
            this.numericUpDownParameter3.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownParameter3.TabIndex = 10;
            this.numericUpDownParameter3.Tag = "2";
            this.numericUpDownParameter3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownParameter_KeyDown);
            this.numericUpDownParameter3.Leave += new System.EventHandler(this.numericUpDownParameter_Leave);
            this.numericUpDownParameter3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownParameter_MouseUp);
            // 
            // panelFilterStack
            // 
            this.panelFilterStack.Controls.Add(this.listBoxFilterStack);
            this.panelFilterStack.Controls.Add(this.buttonAdd);
            this.panelFilterStack.Controls.Add(this.buttonMoveUp);
            this.panelFilterStack.Controls.Add(this.buttonMoveDown);
            this.panelFilterStack.Controls.Add(this.buttonRemove);
            this.panelFilterStack.Location = new System.Drawing.Point(6, 35);
            this.panelFilterStack.Name = "panelFilterStack";
            this.panelFilterStack.Size = new System.Drawing.Size(265, 108);
            this.panelFilterStack.TabIndex = 16;
            // 
            // listBoxFilterStack
            // 
            this.listBoxFilterStack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxFilterStack.Items.AddRange(new object[] {
            "Filter1",
            "Filter2",
            "Filter3",
            "Filter4"});
            this.listBoxFilterStack.Location = new System.Drawing.Point(3, 5);
            this.listBoxFilterStack.Name = "listBoxFilterStack";
            this.listBoxFilterStack.Size = new System.Drawing.Size(178, 56);
            this.listBoxFilterStack.TabIndex = 18;
            this.listBoxFilterStack.SelectedIndexChanged += new System.EventHandler(this.listBoxFilterStack_SelectedIndexChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(3, 84);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 21);
            this.buttonAdd.TabIndex = 17;
            this.buttonAdd.Text = "add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveUp.Location = new System.Drawing.Point(187, 3);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(75, 21);
            this.buttonMoveUp.TabIndex = 11;
            this.buttonMoveUp.Text = "up";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveDown.Location = new System.Drawing.Point(187, 42);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(75, 21);
            this.buttonMoveDown.TabIndex = 12;
            this.buttonMoveDown.Text = "down";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(106, 84);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 21);
            this.buttonRemove.TabIndex = 13;
            this.buttonRemove.Text = "remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // filters
            // 
            this.filters.Width = 150;
            //
            // Controls
            //
            this.Controls.Add(this.panelBack);
            this.Margin = new System.Windows.Forms.Padding(30, 3, 30, 3);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ImageFilteringDialog";
            this.Size = new System.Drawing.Size(745, 701);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelImageToUse.ResumeLayout(false);
            this.groupBoxImageToUse.ResumeLayout(false);
            this.groupBoxImageToUse.PerformLayout();
            this.panelSymbologies.ResumeLayout(false);
            this.panelSymbologies.PerformLayout();
            this.panel1D.ResumeLayout(false);
            this.panel1D.PerformLayout();
            this.panelDotCode.ResumeLayout(false);
            this.panelDotCode.PerformLayout();
            this.panelQR.ResumeLayout(false);
            this.panelQR.PerformLayout();
            this.panelDM.ResumeLayout(false);
            this.panelDM.PerformLayout();
            this.panelStackedFilters.ResumeLayout(false);
            this.groupBoxStackedFilters.ResumeLayout(false);
            this.groupBoxFilterProperties.ResumeLayout(false);
            this.panelFilterProperties.ResumeLayout(false);
            this.panelFilterProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameter3)).EndInit();
            this.panelFilterStack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region private methods

        // look up the localized text for a firmware string, keeping only its letters and digits as the key
        private static string GetUIResourcesString(string fromFirmware)
        {
            // Because the pattern allows zero-length matches, Matches also returns empty matches
            // at each non-alphanumeric position, and these add nothing. Joining the results
            // therefore strips every other character, so "Kernel size" becomes the key
            // "Kernelsize".
            Regex regex=new Regex(@"[A-Za-z0-9]*");
            // Null and empty input are returned as they are, without a resource lookup.
            if (fromFirmware == null || fromFirmware.Equals(""))
            {
                //Empty strings either cause an exception or return empty strings
                //Either way, returns an empty string.
                return fromFirmware;
            }
            MatchCollection matches = regex.Matches(fromFirmware);
            string matchesString = "";
            for (int i = 0; i < matches.Count; i++)
            {
                matchesString = matchesString + matches[i].Value;
            }
            // Only an exact stripped key "unused" is recapitalized, so it hits the same resource
            // as "Unused".
            if (matchesString == "unused")
            {
                matchesString = "Unused";
            }
            // If no resource exists for the stripped key, the firmware's own text is returned
            // unchanged rather than null.
            String newString = UIResources.GetString(matchesString);
            if(newString==null)
            { 
                newString = fromFirmware;
            }
            return newString;            
        }

        /// <summary>
        /// Pushes the selected slot's method, attribute names and values into the visible controls,
        /// and refreshes localization of the other slots' enumerations and the name labels for
        /// every slot.
        /// </summary>
        private void LocalizeFilter()
        {
            // SelectedIndex can be -1; then no slot matches, the visible controls keep their old
            // content, and only enumerations and off-screen names are refreshed.
            int filter = listBoxFilterStack.SelectedIndex;

            for (int filterIndex = 0; filterIndex < 4; filterIndex++)
            {
                // For the selected slot the combo is rebuilt from its enumeration and enabled.
                // Other slots only have their enumeration re-localized, since nothing on screen
                // shows them.
                if (filterMethodParameter[filterIndex] != null)    // filter parameters not available
                {
                    if (filterIndex == filter)
                    {
                        PaneUtils.InitEnumerationCombo(comboBoxFilters, filterMethodParameter[filter]);
                        comboBoxFilters.Enabled = true;
                    }
                    else
                        PaneUtils.InitEnumeration(filterMethodParameter[filterIndex]);
                }
                for (int attributeIndex = 0; attributeIndex < 3; attributeIndex++)
                {
                    if (filterAttributeParameter[filterIndex, attributeIndex] != null)
                    {
                        // The attribute name is run through the resource lookup, so a firmware
                        // name with a resource entry shows in the UI language.
                        String val = GetUIResourcesString(filterAttributeParameter[filterIndex, attributeIndex].ValueString);
                        if (filterIndex == filter)
                        {
                            filterValueControl[attributeIndex, 0].Text = val;
                        }
                        parameterNames[filterIndex, attributeIndex].Text = val;
                    }
                    if (filterValueParameter[filterIndex, attributeIndex] != null)
                    {
                        // The value is written to the numeric only for the selected slot; the
                        // parameter's int value is widened to decimal for the control.
                        if (filterIndex == filter)
                            ((CustomNumericUpDown)filterValueControl[attributeIndex, 1]).Value
                                = (decimal)filterValueParameter[filterIndex, attributeIndex].Value;
                    }
                }
            }
            // The show/state and button updates run last so they see the controls as just filled
            // for the new selection.
            SetPropertiesShowState();
            SetFilterModifierButtonStates();
        }

        #endregion

        #region public members

        /// <summary>
        /// Re-applies localized text to every static control, then rebuilds the filter list because
        /// its items embed localized method names.
        /// </summary>
        public override void SetLanguage () 
        {
            this.Text = this.TitleText = UIResources.GetString ("ImageFilteringDialogName");
            groupBoxStackedFilters.Text = UIResources.GetString("gbStackedFilters");
            groupBoxFilterProperties.Text = UIResources.GetString("gbFilterProperties");
            buttonAdd.Text = UIResources.GetString("btnAdd");
            buttonRemove.Text = UIResources.GetString("btnRemove");
            buttonMoveUp.Text = UIResources.GetString("btnMoveUp");
            buttonMoveDown.Text = UIResources.GetString("btnMoveDown");
            groupBoxImageToUse.Text = UIResources.GetString("gbImageToUse");
            labelOriginal.Text = UIResources.GetString("rbOriginal");
            labelFiltered.Text = UIResources.GetString("rbFiltered");
            labelDM.Text = UIResources.GetString("gbDataMatrix");
            // The QR row also covers MaxiCode and Aztec Code, so its label joins three resource
            // strings with " / ".
            labelQR.Text = UIResources.GetString("gbQR") + " / "
                + UIResources.GetString("gbMaxiCode") + " / "
                + UIResources.GetString("gbAztecCode");
            labelDotCode.Text = UIResources.GetString("gbDotCode");
            // The plain 1D wording is used when the yield management feature key is present or the
            // master/slave mode parameter was found; otherwise the stacked 1D wording is used.
            // Init applies the same rule to the no-read combo item.
            if((mManager != null && mManager.HasFeatureKeys(FeatureKey.YIELD_MANAGEMENT))
                || masterSlaveModeParameter != null )
                label1D.Text = UIResources.GetString("gb1DBarcode");
            else
                label1D.Text = UIResources.GetString("gb1DBarcodeStacked");
            labelNoReadImage.Text = UIResources.GetString("lblNoReadImage");
            //localize filter
            LocalizeFilter();
            // UpdateFilterStackUI runs after LocalizeFilter so list items are rebuilt with the
            // freshly localized method names.
            UpdateFilterStackUI();
        }

        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                // A non-null manager is stored first; Init runs only if its SetupContainer is
                // present, otherwise the pane keeps the manager but reads no parameters.
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                        Init();
                }
                else
                {
                    // Clearing the manager calls UnInit before dropping the reference so the event
                    // unsubscription still has the parameters to work with.
                    if (mManager != null)
                    {
                        UnInit();
                        mManager = null;
                    }
                };
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("True if any one ContentParameter is non-null.")]
        public override bool Active
        {
            set { base.Active = value; }
            // Without a manager the pane reports inactive. Otherwise it is active as soon as any
            // collected content parameter is non-null, and an empty list gives false.
            get
            {
                if (mManager == null)
                    return false;
                bool active = false;
                foreach (ContentParameter param in mContentParameters)
                {
                    if (param != null)
                    {
                        active = true;
                        break;
                    }
                }
                return active;
            }
        }

        [Browsable(true)]
        [Description("This is the dockstyle that the dialog was designed to have")]
        [Category("Layout")]
        public override DockStyle RecommendedDockStyle
        {
            get { return DockStyle.Fill; }
        }

        // update UI
        private void UpdateFilterStackUI()
        {
            // build the replacement items
            List<string> fsItems = new List<string>(4);

            // Rebuilds the list box from the slot parameters: each used slot becomes "Method (v1,
            // v2)", unused slots are dropped, then the selection, combo and buttons are restored.
            for (int i = 0; i < 4; ++i) // empty string for "unused"
                fsItems.Add(string.Empty);

            // Math.Max turns "no selection" (-1) into 0, so after a rebuild the first item is
            // selected when there was none before.
            int selectedIndex = Math.Max(0, listBoxFilterStack.SelectedIndex);

            // filter method
            for (int methodIndex = 0; methodIndex < 4; ++methodIndex)
            {
                // A missing slot ends the scan, matching Init, which stops fetching filters at the
                // first missing one.
                if (filterMethodParameter[methodIndex] == null)
                    break;
                // A method value of 0 marks the slot unused, and it keeps the empty string placed
                // for it above.
                if (filterMethodParameter[methodIndex].Value != 0)
                {
                    // The display name is the localized item that Val2ItemLocalized holds for the
                    // slot's current method value.
                    String method = (String)filterMethodParameter[methodIndex].Val2ItemLocalized[filterMethodParameter[methodIndex].Value];
                    String attributesString = "";
                    for (int attrIndex = 0; attrIndex < 3; ++attrIndex)
                    {
                        // An attribute value is listed only when its Show expression evaluates
                        // true for the manager, so hidden attributes do not appear in the item
                        // text.
                        if (filterValueParameter[methodIndex, attrIndex] != null &&
                            mManager.EvaluateExpression(filterValueParameter[methodIndex, attrIndex].Show,
                                filterValueParameter[methodIndex, attrIndex]))
                        {
                            if (attributesString.Length > 0)
                                attributesString += ", ";
                            attributesString = attributesString.Insert(attributesString.Length,
                                "" + filterValueParameter[methodIndex, attrIndex].ValueString);

                        }
                    }
                    // With method name "Blur" and shown values 5 and 7, the item is "Blur (5, 7)".
                    // With no shown values it is just "Blur".
                    string item = attributesString.Length > 0 ? method
                        + " (" + attributesString + ")" : method;
                    fsItems[methodIndex] = item;
                }
            }


            // udpate

            listBoxFilterStack.Items.Clear();

            // Empty entries are skipped, so list positions match slot indices only while the used
            // slots run contiguously from slot 0; the handlers use the list index directly as the
            // slot index.
            for (int i = 0; i < fsItems.Count; i++)
            {
                if (fsItems[i] != string.Empty)
                    listBoxFilterStack.Items.Add(fsItems[i]);
            }

            // reacquire the prior selection, if possible
            if (selectedIndex < listBoxFilterStack.Items.Count)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which runs LocalizeFilter for
                // the reselected slot.
                listBoxFilterStack.SelectedIndex = selectedIndex;
            }
            else if (listBoxFilterStack.Items.Count > 0)
            {
                // If the old selection is past the end it moves to the last item; a previous
                // selection of 3 with two items left selects index 1.
                listBoxFilterStack.SelectedIndex = listBoxFilterStack.Items.Count - 1;
            }

            int count = listBoxFilterStack.Items.Count;
            // With no filters at all the method combo is emptied and all three attribute rows are
            // hidden, because there is no slot to describe.
            if (count == 0)  // clear the combo
            {
                comboBoxFilters.Items.Clear();
                for (int i = 0; i < 3; ++i)
                {
                    filterValueControl[i, 0].Visible = filterValueControl[i, 1].Visible = false;
                }
            }
            // The method combo is enabled only while the list holds between one and four items.
            comboBoxFilters.Enabled = (count > 0) && !(count > MAXIMUM_SYMBOLOGY_COUNT);
            SetFilterModifierButtonStates();
            SetPropertiesShowState();
        }

        /// <summary>
        /// Computes enablement for add, remove, move up and move down from the operation mode, the
        /// item count, the selection and the method combo.
        /// </summary>
        private void SetFilterModifierButtonStates()
        {
            EnumerationParameter operationModePar
                = (EnumerationParameter)mManager.CurrentParameter(operationModePathId);
            // Editing is allowed only when the operation mode parameter exists and is neither
            // Trigger nor Continuous; a missing parameter disables all four buttons.
            bool mutable = operationModePar != null &&
                operationModePar.Value != ((int)OperationModes.Trigger) &&
                operationModePar.Value != ((int)OperationModes.Continuous);
            // Defect 27448 - when the last item is " " we don't want to add another " " item
            // or anything like remove or anything else
            int filterCount = listBoxFilterStack.Items.Count;
            int filterIndex = listBoxFilterStack.SelectedIndex;
            // A single space " " is the placeholder item that buttonAdd_Click inserts before a
            // method is chosen, and the move buttons stay disabled while it is selected.
            String filterItem = listBoxFilterStack.SelectedItem as String;

            // Add button enablement logic
            buttonAdd.Enabled = mutable && filterCount < MAXIMUM_SYMBOLOGY_COUNT && comboBoxFilters.SelectedIndex != 0;
            // remove button is always availabe if there is at least one item in the list
            buttonRemove.Enabled = mutable &&  (filterCount > 0);
            // up button is available in the list only if this is NOT the first item in the list,
            // and selected item is not " ", and available only if the mutable is true.

            // Move button enablement logic
            buttonMoveUp.Enabled = mutable && filterIndex > 0 && filterItem != " ";

            // down button is available only if the selected item is not " " and it's not the last item
            // in the list and mutable is true
            buttonMoveDown.Enabled = mutable && filterIndex >= 0 && (filterIndex < filterCount - 1) && filterItem != " ";
        }
        #endregion

        #region private methods
        #endregion

        #region protected methods

        #region Common stack dialog protected methods
        #region Overridden or New methods
        /// <summary>
        /// Rebuilds all parameter state from the manager: filter slots, image-to-use panels, the
        /// no-read combo, the operation mode subscription and dependent parameter subscriptions, in
        /// that order.
        /// </summary>
        public void Init()
        {
            // remove previous
            mContentParameters.Clear();
            // Clearing first keeps a repeated Init from duplicating content parameters and table
            // view nodes.
            ClearTableViewNodes();

            AddTableViewNode(new TableViewHeaderNode(this, 1));

            //normalizes filter stack after modifications (insertions, removal)
            _filterStackNormalizer = new FilterStackNormalizer(mManager);

            String paramID;

            // filter methods
            for (int filterIndex = 0; filterIndex < 4; filterIndex++)
            {
                // The slot index is shifted to 1-based, so filterIndex 0 queries
                // "/Decoder/Filter/Filter 1/Method".
                paramID = String.Format(filterMethodPathId, filterIndex + 1);
                filterMethodParameter[filterIndex]
                    = (EnumerationParameter)mManager.CurrentParameter(paramID);
                if (filterMethodParameter[filterIndex] == null)
                    break;      // stop trying to get more filters if this request fails - rest of filters must also fail
                mContentParameters.Add(filterMethodParameter[filterIndex]);
                // The normalizer's SetFilterMethodNormalized is handed to the table view node, so
                // method edits made there go through the same call as edits made in the combo.
                AddTableViewNode(new TableViewFilterMethodNode(groupBoxStackedFilters, filterMethodParameter[filterIndex], _filterStackNormalizer.SetFilterMethodNormalized));
                PaneUtils.InitEnumeration(filterMethodParameter[filterIndex]);
                filterMethodParameter[filterIndex].ValueChanged += filterMethodParameter_ValueChanged;

                // filter attributes
                AddTableViewNode(new TableViewHeaderNode(3));
                for (int attributeIndex = 0; attributeIndex < 3; attributeIndex++)
                {
                    paramID = String.Format(filterAttributePathId,
                        filterIndex + 1, attributeIndex + 1);
                    filterAttributeParameter[filterIndex, attributeIndex]
                        = (TextParameter)mManager.CurrentParameter(paramID);
                    if (filterAttributeParameter[filterIndex, attributeIndex] != null)
                    {
                        mContentParameters.Add(filterAttributeParameter[filterIndex, attributeIndex]);
                        // The hidden name label is filled before the attribute's event
                        // subscription, so it already holds the current name when the first change
                        // arrives.
                        parameterNames[filterIndex, attributeIndex].Text = GetUIResourcesString(filterAttributeParameter[filterIndex, attributeIndex].ValueString);
                        filterAttributeParameter[filterIndex, attributeIndex].ValueChanged += filterAttributeParameter_ValueChanged;
                    }

                    paramID = String.Format(filterValuePathId,
                        filterIndex + 1, attributeIndex + 1);
                    filterValueParameter[filterIndex, attributeIndex]
                        = (IntegerParameter)mManager.CurrentParameter(paramID);

                    // The default value parameter is fetched for every attribute but is used only
                    // when the value parameter exists, as input to its table view node.
                    paramID = String.Format(filterDefaultValuePathId,
                        filterIndex + 1, attributeIndex + 1);
                    filterDefaultValueParameter[filterIndex, attributeIndex]
                        = (IntegerParameter)mManager.CurrentParameter(paramID);

                    // Only attributes that have a value parameter get a table view node and a
                    // change subscription; a lone attribute name still feeds the labels.
                    if (filterValueParameter[filterIndex, attributeIndex] != null)
                    {
                        mContentParameters.Add(filterValueParameter[filterIndex, attributeIndex]);
                        AddTableViewNode(new TableViewFilterParameterNode(null,
                            filterValueParameter[filterIndex, attributeIndex],
                            filterDefaultValueParameter[filterIndex, attributeIndex],
                            filterAttributeParameter[filterIndex, attributeIndex],
                            delegate(TextParameter param)
                            {
                                // The node displays the attribute name through the same resource
                                // lookup the labels use.
                                return GetUIResourcesString(param.ValueString);
                            }));
                        filterValueParameter[filterIndex, attributeIndex].ValueChanged += filterValueParameter_ValueChanged;
                    }
                }
                AddTableViewNode(new TableViewHeaderNode(2));
            }

            // Without a first filter slot both group boxes are hidden and Init returns.
            // Image-to-use, no-read, operation mode and dependent subscriptions are then never set
            // up, and their fields keep their previous values.
            if (filterMethodParameter[0] == null)
            {
                groupBoxStackedFilters.Visible = groupBoxImageToUse.Visible = false;
                return;
            }
            else
            {
                groupBoxStackedFilters.Visible = groupBoxImageToUse.Visible = true;
                // Building the list here also sets the button and properties state. Selecting
                // index 0 afterwards makes the first filter the one shown in the properties group.
                UpdateFilterStackUI();

                if (listBoxFilterStack.Items.Count > 0)
                    listBoxFilterStack.SelectedIndex = 0;
            }

            // image to use
            AddTableViewNode(new TableViewHeaderNode(groupBoxImageToUse, 2, true));
            imageToUseDataMatrixParamter
                = (IntegerParameter)mManager.CurrentParameter(imageToUseDataMatrixPathId);
            if (imageToUseDataMatrixParamter == null)
                panelDM.Visible = false;
            else
            {
                mContentParameters.Add(imageToUseDataMatrixParamter);

                //create string to display dictionary collection
                Dictionary<int, Control> displayStringValues = new Dictionary<int, Control>();
                // Maps parameter values 0 and 1 to the labels the table view shows for original
                // and filtered.
                displayStringValues.Add(0, labelOriginal);
                displayStringValues.Add(1, labelFiltered);
                AddTableViewNode(new TableViewImageToUseNode(labelDM, imageToUseDataMatrixParamter, displayStringValues));

                panelDM.Visible = true;
                // Setting Checked raises the Original radio's CheckedChanged, which writes the
                // parameter back from the radio state: 0 for original, otherwise LastActiveFilter.
                // The ValueChanged handler is attached only after this.
                radioButtonDMOriginal.Checked = imageToUseDataMatrixParamter.Value == 0;
                radioButtonDMFiltered.Checked = !radioButtonDMOriginal.Checked;
                imageToUseDataMatrixParamter.ValueChanged += imageToUseDataMatrixParamter_ValueChanged;
            }

            imageToUseQRCodeParameter
                = (IntegerParameter)mManager.CurrentParameter(imageToUseQRCodePathId);
            if (imageToUseQRCodeParameter == null)
                panelQR.Visible = false;
            else
            {
                mContentParameters.Add(imageToUseQRCodeParameter);
                Dictionary<int, Control> displayStringValues = new Dictionary<int, Control>();
                displayStringValues.Add(0, labelOriginal);
                displayStringValues.Add(1, labelFiltered);
                AddTableViewNode(new TableViewImageToUseNode(labelQR, imageToUseQRCodeParameter, displayStringValues));
                panelQR.Visible = true;
                radioButtonQROriginal.Checked = imageToUseQRCodeParameter.Value == 0;
                radioButtonQRFiltered.Checked = !radioButtonQROriginal.Checked;
                imageToUseQRCodeParameter.ValueChanged += imageToUseQRCodeParameter_ValueChanged;
            }

            imageToUseDotCodeParameter
                = (IntegerParameter)mManager.CurrentParameter(imageToUseDotCodePathId);
            if (imageToUseDotCodeParameter == null)
                panelDotCode.Visible = false;
            else
            {
                mContentParameters.Add(imageToUseDotCodeParameter);

                Dictionary<int, Control> displayStringValues = new Dictionary<int, Control>();
                displayStringValues.Add(0, labelOriginal);
                displayStringValues.Add(1, labelFiltered);
                AddTableViewNode(new TableViewImageToUseNode(labelDotCode, imageToUseDotCodeParameter, displayStringValues));
                panelDotCode.Visible = true;
                radioButtonDotCodeOriginal.Checked = imageToUseDotCodeParameter.Value == 0;
                radioButtonDotCodeFiltered.Checked = !radioButtonDotCodeOriginal.Checked;
                imageToUseDotCodeParameter.ValueChanged += imageToUseDotCodeParameter_ValueChanged;
            }

            imageToUse1DBarcodeParameter
                = (IntegerParameter)mManager.CurrentParameter(imageToUse1DBarcodePathId);
            if (imageToUse1DBarcodeParameter == null)
                panel1D.Visible = false;
            else
            {
                mContentParameters.Add(imageToUse1DBarcodeParameter);

                Dictionary<int, Control> displayStringValues = new Dictionary<int, Control>();
                displayStringValues.Add(0, labelOriginal);
                displayStringValues.Add(1, labelFiltered);
                AddTableViewNode(new TableViewImageToUseNode(label1D, imageToUse1DBarcodeParameter, displayStringValues));

                panel1D.Visible = true;
                radioButton1DOriginal.Checked = imageToUse1DBarcodeParameter.Value == 0;
                radioButton1DFiltered.Checked = !radioButton1DOriginal.Checked;
                imageToUse1DBarcodeParameter.ValueChanged += imageToUse1DBarcodeParameter_ValueChanged;
            }

            AddTableViewNode(new TableViewHeaderNode(2));
            #region NO_READ_IMAGE_COMBO_BOX

            // The combo is repopulated on every Init so its items match the bad-read parameters
            // the current device exposes.
            comboBoxNoReadImage.Items.Clear();

            // Build the items that will be in the combobox.
            NoReadImageComboItem onAccessNoReadImageAll = new NoReadImageComboItem(NoReadImageComboItem.Symbology.Any,
                        "cbAny");
            // "Any" is always the first item; it is paired with a null parameter, and selecting it
            // clears every bad-read flag.
            comboBoxNoReadImage.Items.Add(onAccessNoReadImageAll);

            // Use a dictionary to track the param associated with each item in the combobox.
            Dictionary<Control, BooleanParameter> comboboxItemNoReadImageDico
                 = new Dictionary<Control, BooleanParameter>(MAXIMUM_SYMBOLOGY_COUNT); // Can't use Control as a key as it's not inmutable, hence we use this underlying label...            
#pragma warning disable 219
            Label onAccessNoReadImageLabelAll = new System.Windows.Forms.Label();
#pragma warning restore 219
            onAccessNoReadImageLabelAll.Text = onAccessNoReadImageAll.ToString();
            // The dictionary lets the table view node find the parameter behind each combo entry,
            // using a label that holds the item's text as the key.
            comboboxItemNoReadImageDico.Add(onAccessNoReadImageLabelAll, null);

            // Get all param
            imageToUseBadReadDataMatrixParamter
                = (BooleanParameter)mManager.CurrentParameter(imageToUseBadReadDataMatrixPathId);
            if (imageToUseBadReadDataMatrixParamter != null)
            {
                mContentParameters.Add(imageToUseBadReadDataMatrixParamter);

                NoReadImageComboItem onAccessNoReadImageDM = new NoReadImageComboItem(NoReadImageComboItem.Symbology.DataMatrix,
                        "gbDataMatrix");
                // Items are added in Data Matrix, QR, DotCode, 1D order, and only for symbologies
                // whose bad-read parameter exists.
                comboBoxNoReadImage.Items.Add(onAccessNoReadImageDM);
#pragma warning disable 219
                Label onAccessNoReadImageLabelDM = new System.Windows.Forms.Label();
#pragma warning restore 219
                onAccessNoReadImageLabelDM.Text = onAccessNoReadImageDM.ToString();
                comboboxItemNoReadImageDico.Add(onAccessNoReadImageLabelDM, imageToUseBadReadDataMatrixParamter);

                // Register change event
                imageToUseBadReadDataMatrixParamter.ValueChanged += imageToUseBadReadDataMatrixParamter_ValueChanged;
            }

            imageToUseBadReadQRCodeParameter
                = (BooleanParameter)mManager.CurrentParameter(imageToUseBadReadQRCodePathId);
            if (imageToUseBadReadQRCodeParameter != null)
            {
                mContentParameters.Add(imageToUseBadReadQRCodeParameter);

                NoReadImageComboItem onAccessNoReadImageQR = new NoReadImageComboItem(NoReadImageComboItem.Symbology.QR,
                    "gbQR");
                comboBoxNoReadImage.Items.Add(onAccessNoReadImageQR);
#pragma warning disable 219
                Label onAccessNoReadImageLabelQR = new System.Windows.Forms.Label();
#pragma warning restore 219
                onAccessNoReadImageLabelQR.Text = onAccessNoReadImageQR.ToString();
                comboboxItemNoReadImageDico.Add(onAccessNoReadImageLabelQR, imageToUseBadReadQRCodeParameter);

                // Register change event
                imageToUseBadReadQRCodeParameter.ValueChanged += imageToUseBadReadQRCodeParameter_ValueChanged;
            }

            imageToUseBadReadDotCodeParameter
                = (BooleanParameter)mManager.CurrentParameter(imageToUseBadReadDotCodePathId);
            if (imageToUseBadReadDotCodeParameter != null)
            {
                mContentParameters.Add(imageToUseBadReadDotCodeParameter);

                NoReadImageComboItem onAccessNoReadImageDotCode = new NoReadImageComboItem(NoReadImageComboItem.Symbology.DotCode,
                    "gbDotCode");
                comboBoxNoReadImage.Items.Add(onAccessNoReadImageDotCode);
#pragma warning disable 219
                Label onAccessNoReadImageLabelDotCode = new System.Windows.Forms.Label();
#pragma warning restore 219
                onAccessNoReadImageLabelDotCode.Text = onAccessNoReadImageDotCode.ToString();
                comboboxItemNoReadImageDico.Add(onAccessNoReadImageLabelDotCode, imageToUseBadReadDotCodeParameter);

                // Register change event
                imageToUseBadReadDotCodeParameter.ValueChanged += imageToUseBadReadDotCodeParameter_ValueChanged;
            }

            imageToUseBadRead1DBarcodeParameter
                = (BooleanParameter)mManager.CurrentParameter(imageToUseBadRead1DBarcodePathId);
            if (imageToUseBadRead1DBarcodeParameter != null)
            {                
                mContentParameters.Add(imageToUseBadRead1DBarcodeParameter);
#pragma warning disable 219
                Label onAccessNoReadImageLabel1D = new System.Windows.Forms.Label();
#pragma warning restore 219

                // Same wording rule as SetLanguage: the plain 1D label with the yield management
                // feature key or a master/slave mode parameter, the stacked wording otherwise.
                if((mManager != null && mManager.HasFeatureKeys(FeatureKey.YIELD_MANAGEMENT))
                    || masterSlaveModeParameter != null )
                {
                    NoReadImageComboItem onAccessNoReadImage1D = new NoReadImageComboItem(NoReadImageComboItem.Symbology.OneD,
                        "gb1DBarcode");
                    comboBoxNoReadImage.Items.Add(onAccessNoReadImage1D);
                    onAccessNoReadImageLabel1D.Text = onAccessNoReadImage1D.ToString();
                }
                else
                {
                    NoReadImageComboItem onAccessNoReadImage1DStacked1D = new NoReadImageComboItem(NoReadImageComboItem.Symbology.OneD,
                        "gb1DBarcodeStacked");
                    comboBoxNoReadImage.Items.Add(onAccessNoReadImage1DStacked1D);
                    onAccessNoReadImageLabel1D.Text = onAccessNoReadImage1DStacked1D.ToString();
                }
                comboboxItemNoReadImageDico.Add(onAccessNoReadImageLabel1D,
                    imageToUseBadRead1DBarcodeParameter);

                // Register change event
                imageToUseBadRead1DBarcodeParameter.ValueChanged += imageToUseBadRead1DBarcodeParameter_ValueChanged;
            }            

            // udpate visibility
            this.labelNoReadImage.Visible = this.comboBoxNoReadImage.Visible = 
                imageToUseBadReadDataMatrixParamter != null ||
                imageToUseBadReadQRCodeParameter != null ||
                imageToUseBadReadDotCodeParameter != null ||
                imageToUseBadRead1DBarcodeParameter != null;

            // Track visibility & active changed
            AddTableViewNode(new TableViewComplexEnumerationNode(labelNoReadImage, comboboxItemNoReadImageDico));
            #endregion NO_READ_IMAGE_COMBO_BOX

            // Fetched after the no-read combo is built; SetLanguage later reads it when choosing
            // the 1D label.
            masterSlaveModeParameter
                = (EnumerationParameter)mManager.CurrentParameter(masterSlaveModePathId);

            // operation mode
            operationModeParameter
                = (EnumerationParameter)mManager.CurrentParameter(operationModePathId);
            // Subscribing keeps the button enablement in step when the operation mode changes
            // elsewhere.
            if (operationModeParameter != null)
                operationModeParameter.ValueChanged += operationModeParameter_ValueChanged;

            // The combo selection is synced from the current flags before dependent parameters are
            // subscribed for show/state updates.
            SetImageToUseBadReadComboSelection();
            SubscribeDependentParams();
        }

        /// <summary>
        /// Reverses the subscriptions made by Init, then drops dependent subscriptions and table
        /// view nodes. Init clears the content parameter list itself on its next run.
        /// </summary>
        public void UnInit()
        {
            // remove event handlers
            for (int filterIndex = 0; filterIndex < 4; filterIndex++)
            {
                // Null checks skip slots and symbologies that Init never filled, including slots
                // after the first missing filter.
                if (filterMethodParameter[filterIndex] != null)
                    filterMethodParameter[filterIndex].ValueChanged 
                        -= filterMethodParameter_ValueChanged;
                for (int attributeIndex = 0; attributeIndex < 3; attributeIndex++)
                {
                    if (filterAttributeParameter[filterIndex, attributeIndex] != null)
                        filterAttributeParameter[filterIndex, attributeIndex].ValueChanged
                            -= filterAttributeParameter_ValueChanged;
                    if (filterValueParameter[filterIndex, attributeIndex] != null)
                        filterValueParameter[filterIndex, attributeIndex].ValueChanged
                            -= filterValueParameter_ValueChanged;
                }
            }

            if (imageToUseDataMatrixParamter != null)
                imageToUseDataMatrixParamter.ValueChanged -= imageToUseDataMatrixParamter_ValueChanged;

            if (imageToUseQRCodeParameter != null)
                imageToUseQRCodeParameter.ValueChanged -= imageToUseQRCodeParameter_ValueChanged;

            if (imageToUseDotCodeParameter != null)
                imageToUseDotCodeParameter.ValueChanged -= imageToUseDotCodeParameter_ValueChanged;

            if (imageToUse1DBarcodeParameter != null)
                imageToUse1DBarcodeParameter.ValueChanged -= imageToUse1DBarcodeParameter_ValueChanged;

            if (imageToUseBadReadDataMatrixParamter != null)
                imageToUseBadReadDataMatrixParamter.ValueChanged -= imageToUseBadReadDataMatrixParamter_ValueChanged;

            if (imageToUseBadReadQRCodeParameter != null)
                imageToUseBadReadQRCodeParameter.ValueChanged -= imageToUseBadReadQRCodeParameter_ValueChanged;

            if (imageToUseBadReadDotCodeParameter != null)
                imageToUseBadReadDotCodeParameter.ValueChanged -= imageToUseBadReadDotCodeParameter_ValueChanged;

            if (imageToUseBadRead1DBarcodeParameter != null)
                imageToUseBadRead1DBarcodeParameter.ValueChanged -= imageToUseBadRead1DBarcodeParameter_ValueChanged;

            if (operationModeParameter != null)
                operationModeParameter.ValueChanged -= operationModeParameter_ValueChanged;

            UnSubscribeDependentParams();
            ClearTableViewNodes();
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Cut()
        {
            // Cut acts only while the pane is visible and only on a parameter numeric that has
            // focus and a non-empty text selection.
            if (!this.Visible)
                return;

            if (numericUpDownParameter1.SelectionLength > 0 && numericUpDownParameter1.Focused)
            {
                numericUpDownParameter1.Cut();
            }
            if (numericUpDownParameter2.SelectionLength > 0 && numericUpDownParameter2.Focused)
            {
                numericUpDownParameter2.Cut();
            }
            if (numericUpDownParameter3.SelectionLength > 0 && numericUpDownParameter3.Focused)
            {
                numericUpDownParameter3.Cut();
            }
        }

        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Copy()
        {
            if (!this.Visible)
                return;
            // Copies the visible text of the focused list or combo box; the numerics copy only
            // their selected text.
            if (listBoxFilterStack.Focused && listBoxFilterStack.SelectedIndex >= 0)
                Clipboard.SetDataObject(listBoxFilterStack.Text, true);
            if (comboBoxFilters.Focused)
                Clipboard.SetDataObject(comboBoxFilters.Text, true);
            if (comboBoxNoReadImage.Focused)
                Clipboard.SetDataObject(comboBoxNoReadImage.Text, true);

            if (numericUpDownParameter1.SelectionLength > 0 && numericUpDownParameter1.Focused)
            {
                numericUpDownParameter1.Copy();
            }
            if (numericUpDownParameter2.SelectionLength > 0 && numericUpDownParameter2.Focused)
            {
                numericUpDownParameter2.Copy();
            }
            if (numericUpDownParameter3.SelectionLength > 0 && numericUpDownParameter3.Focused)
            {
                numericUpDownParameter3.Copy();
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Paste()
        {
            if (!this.Visible)
                return;
            // Pasting happens only when the clipboard holds text, and only into whichever
            // parameter numeric has focus.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (numericUpDownParameter1.Focused)
                {
                    numericUpDownParameter1.Paste();
                }
                if (numericUpDownParameter2.Focused)
                {
                    numericUpDownParameter2.Paste();
                }
                if (numericUpDownParameter3.Focused)
                {
                    numericUpDownParameter3.Paste();
                }
            }
        }
        #endregion
        #endregion

        #endregion        

        #region event handlers 

        /// <summary>
        /// For the selected slot, shows and enables the properties group and each attribute row
        /// from the parameters' Show and State expressions; with no selection nothing changes.
        /// </summary>
        private void SetPropertiesShowState()
        {
            int filterIndex = listBoxFilterStack.SelectedIndex;
            if (filterIndex >= 0)
            {
                // toggle visibility and state of the attribute controls
                if (filterMethodParameter[filterIndex] != null)
                {
                    // The whole properties group follows the method parameter: Show drives Visible
                    // and State drives Enabled.
                    groupBoxFilterProperties.Visible
                        = mManager.EvaluateExpression(filterMethodParameter[filterIndex].Show,
                            filterMethodParameter[filterIndex]);
                    groupBoxFilterProperties.Enabled
                        = mManager.EvaluateExpression(filterMethodParameter[filterIndex].State,
                            filterMethodParameter[filterIndex]);
                }

                for (int i = 0; i < 3; ++i)
                {
                    if (filterValueParameter[filterIndex, i] != null)
                    {
                        // Label and numeric for an attribute always share visibility and
                        // enablement, taken from that attribute's value parameter.
                        filterValueControl[i, 0].Visible = filterValueControl[i, 1].Visible
                            = mManager.EvaluateExpression(filterValueParameter[filterIndex, i].Show,
                            filterValueParameter[filterIndex, i]);

                        filterValueControl[i, 0].Enabled = filterValueControl[i, 1].Enabled
                            = mManager.EvaluateExpression(filterValueParameter[filterIndex, i].State,
                            filterValueParameter[filterIndex, i]);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when any subscribed dependent parameter changes, and re-evaluates Show and State
        /// for the properties group, each image-to-use panel and the no-read controls.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            // Events that arrive after the manager has been cleared are ignored, since every
            // expression is evaluated through it.
            if (mManager == null)
                return;

            SetPropertiesShowState();

            if (imageToUseDataMatrixParamter != null)
            {
                panelDM.Visible
                    = mManager.EvaluateExpression(imageToUseDataMatrixParamter.Show,
                        imageToUseDataMatrixParamter);
                panelDM.Enabled
                    = mManager.EvaluateExpression(imageToUseDataMatrixParamter.State,
                        imageToUseDataMatrixParamter);
            }
            if (imageToUseQRCodeParameter != null)
            {
                panelQR.Visible
                    = mManager.EvaluateExpression(imageToUseQRCodeParameter.Show,
                        imageToUseQRCodeParameter);
                panelQR.Enabled
                    = mManager.EvaluateExpression(imageToUseQRCodeParameter.State,
                        imageToUseQRCodeParameter);
            }
            if (imageToUseDotCodeParameter != null)
            {
                panelDotCode.Visible
                    = mManager.EvaluateExpression(imageToUseDotCodeParameter.Show,
                        imageToUseDotCodeParameter);
                panelDotCode.Enabled
                    = mManager.EvaluateExpression(imageToUseDotCodeParameter.State,
                        imageToUseDotCodeParameter);
            }
            if (imageToUse1DBarcodeParameter != null)
            {
                panel1D.Visible
                    = mManager.EvaluateExpression(imageToUse1DBarcodeParameter.Show,
                        imageToUse1DBarcodeParameter);
                panel1D.Enabled
                    = mManager.EvaluateExpression(imageToUse1DBarcodeParameter.State,
                        imageToUse1DBarcodeParameter);
            }

            // The no-read label and combo are shown if any existing bad-read parameter is shown,
            // and enabled if any is enabled; with none present both stay false.
            bool isVisible = false;
            bool isEnabled = false;
            if (imageToUseBadReadDataMatrixParamter != null)
            {
                isVisible = isVisible || mManager.EvaluateExpression(imageToUseBadReadDataMatrixParamter.Show,
                        imageToUseBadReadDataMatrixParamter);
                isEnabled = isEnabled || mManager.EvaluateExpression(imageToUseBadReadDataMatrixParamter.State,
                        imageToUseBadReadDataMatrixParamter);

            }
            if (imageToUseBadReadQRCodeParameter != null)
            {
                isVisible = isVisible || mManager.EvaluateExpression(imageToUseBadReadQRCodeParameter.Show,
                        imageToUseBadReadQRCodeParameter);
                isEnabled = isEnabled || mManager.EvaluateExpression(imageToUseBadReadQRCodeParameter.State,
                        imageToUseBadReadQRCodeParameter);
            }
            if (imageToUseBadReadDotCodeParameter != null)
            {
                isVisible = isVisible || mManager.EvaluateExpression(imageToUseBadReadDotCodeParameter.Show,
                        imageToUseBadReadDotCodeParameter);
                isEnabled = isEnabled || mManager.EvaluateExpression(imageToUseBadReadDotCodeParameter.State,
                        imageToUseBadReadDotCodeParameter);
            }

            if (imageToUseBadRead1DBarcodeParameter != null)
            {
                isVisible = isVisible || mManager.EvaluateExpression(imageToUseBadRead1DBarcodeParameter.Show,
                        imageToUseBadRead1DBarcodeParameter);
                isEnabled = isEnabled || mManager.EvaluateExpression(imageToUseBadRead1DBarcodeParameter.State,
                        imageToUseBadRead1DBarcodeParameter);
            }

            this.labelNoReadImage.Visible = this.comboBoxNoReadImage.Visible = isVisible;
            this.labelNoReadImage.Enabled = this.comboBoxNoReadImage.Enabled = isEnabled;
        }

        /// <summary>
        /// Finds which slot owns a method, attribute or value parameter. Value parameter [2, 1]
        /// gives 2; an unknown parameter gives 0.
        /// </summary>
        private int filterIndexFromParameter(ContentParameter parameter)
        {
            int filterIndex = 0;
            for (int i = 0; i < 4; ++i)
            {
                if (parameter == filterMethodParameter[i])
                {
                    filterIndex = i;
                    break;
                }
                for (int n = 0; n < 3; ++n)
                {
                    if (parameter == filterAttributeParameter[i, n])
                    {
                        filterIndex = i;
                        // Setting i to 4 and breaking the inner loop also ends the outer loop once
                        // a match is found.
                        i = 4;
                        break;
                    }
                    if (parameter == filterValueParameter[i, n])
                    {
                        filterIndex = i;
                        i = 4;
                        break;
                    }

                }
            }
            return filterIndex;
        }

        /// <summary>
        /// Returns the attribute column of an attribute or value parameter; value parameter [2, 1]
        /// gives 1, and an unknown parameter gives 0.
        /// </summary>
        private int attributeIndexFromParameter(ContentParameter parameter)
        {
            int attributeIndex = 0;
            for (int i = 0; i < 4; ++i)
            {
                for (int n = 0; n < 3; ++n)
                {
                    if (parameter == filterAttributeParameter[i, n])
                    {
                        attributeIndex = n;
                        i = 4;
                        break;
                    }
                    if (parameter == filterValueParameter[i, n])
                    {
                        attributeIndex = n;
                        i = 4;
                        break;
                    }

                }
            }
            return attributeIndex;
        }

        private void filterMethodParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            EnumerationParameter parameter
                = sender as EnumerationParameter;
            int filterIndex = filterIndexFromParameter(parameter);
            int selectedItem = listBoxFilterStack.SelectedIndex;
            // The method combo is refreshed only when the changed slot is the one on screen; the
            // list is always rebuilt.
            if (selectedItem == filterIndex && parameter != null)
                PaneUtils.InitEnumerationCombo(comboBoxFilters,
                    filterMethodParameter[filterIndex]);

            UpdateFilterStackUI();

            // update image to use params
            int defactualFilter = LastActiveFilter();
            // Filtered symbologies are re-pointed at the new stack depth. With methods [3, 1, 0,
            // 0] and Data Matrix on filtered, its value becomes 2; original stays 0.
            if (imageToUseDataMatrixParamter != null)
                imageToUseDataMatrixParamter.Value =
                   radioButtonDMOriginal.Checked ? 0 : defactualFilter;
            if (imageToUseQRCodeParameter != null)
                imageToUseQRCodeParameter.Value =
                    radioButtonQROriginal.Checked ? 0 : defactualFilter;
            if (imageToUseDotCodeParameter != null)
                imageToUseDotCodeParameter.Value =
                    radioButtonDotCodeOriginal.Checked ? 0 : defactualFilter;
            if (imageToUse1DBarcodeParameter != null)
                imageToUse1DBarcodeParameter.Value =
                    radioButton1DOriginal.Checked ? 0 : defactualFilter;
        }

        private void filterAttributeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            TextParameter parameter
                = sender as TextParameter;
            int filterIndex = filterIndexFromParameter(parameter);
            int attributeIndex = attributeIndexFromParameter(parameter);
            int selectedItem = listBoxFilterStack.SelectedIndex;
            // update label for attribute in parameters group
            if (selectedItem == filterIndex && parameter != null)
            {
                // The visible label changes only for the selected slot, while the hidden name
                // label for that slot and attribute is updated in every case.
                filterValueControl[attributeIndex, 0].Text = GetUIResourcesString(parameter.ValueString);
            }
            // if attribute becomes "unused" update labels for filter and parameters
            // in add/remove group
            parameterNames[filterIndex, attributeIndex].Text = GetUIResourcesString(parameter.ValueString);
            // The list is rebuilt because an attribute change can alter which values appear in the
            // item text.
            UpdateFilterStackUI();
        }

        private void filterValueParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            IntegerParameter parameter
                = sender as IntegerParameter;
            int filterIndex = filterIndexFromParameter(parameter);
            int attributeIndex = attributeIndexFromParameter(parameter);
            int selectedItem = listBoxFilterStack.SelectedIndex;
            // The numeric is synced only when the changed value belongs to the slot on screen.
            if (selectedItem == filterIndex && parameter != null)
            {
                CustomNumericUpDown control
                    = filterValueControl[attributeIndex, 1] as CustomNumericUpDown;
                if (control != null)
                    control.Value = parameter.Value;
            }
            // Rebuilding the list refreshes the values shown in brackets after the method name.
            UpdateFilterStackUI();
        }

        private void imageToUseDataMatrixParamter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            // When this change comes from the radio handler, which already holds the same lock,
            // TryLock does not acquire it and the radios are left alone; otherwise they are synced
            // from the value.
            using (NonreentrantLock.NonreentrantLocker lck = 
                imageToUseDataMatrixParamterLock.TryLock())
            {
                if (lck.Acquired)
                {
                    // Any non-zero value counts as filtered, so Original is checked only for
                    // exactly 0.
                    radioButtonDMOriginal.Checked = imageToUseDataMatrixParamter.Value == 0;
                    radioButtonDMFiltered.Checked = !radioButtonDMOriginal.Checked;
                }
            }
        }

        private void imageToUseQRCodeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker lck =
                imageToUseQRCodeParameterLock.TryLock())
            {
                if (lck.Acquired)
                {
                    radioButtonQROriginal.Checked = imageToUseQRCodeParameter.Value == 0;
                    radioButtonQRFiltered.Checked = !radioButtonQROriginal.Checked;
                }
            }
        }

        private void imageToUseDotCodeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker lck =
                imageToUseDotCodeParameterLock.TryLock())
            {
                // DotCode also checks the parameter for null before reading it.
                if (lck.Acquired && imageToUseDotCodeParameter != null)
                {
                    radioButtonDotCodeOriginal.Checked = imageToUseDotCodeParameter.Value == 0;
                    radioButtonDotCodeFiltered.Checked = !radioButtonDotCodeOriginal.Checked;
                }
            }
        }

        private void imageToUse1DBarcodeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker lck =
                imageToUse1DBarcodeParameterLock.TryLock())
            {
                if (lck.Acquired)
                {
                    radioButton1DOriginal.Checked = imageToUse1DBarcodeParameter.Value == 0;
                    radioButton1DFiltered.Checked = !radioButton1DOriginal.Checked;
                }
            }
        }

        /// <summary>
        /// All four bad-read handlers recompute the combo selection, because one flag changing can
        /// change which single symbology, if any, is selected.
        /// </summary>
        private void imageToUseBadReadDataMatrixParamter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            SetImageToUseBadReadComboSelection();
        }

        private void imageToUseBadReadQRCodeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            SetImageToUseBadReadComboSelection();
        }

        private void imageToUseBadReadDotCodeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            SetImageToUseBadReadComboSelection();
        }

        private void imageToUseBadRead1DBarcodeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            SetImageToUseBadReadComboSelection();
        }

        private void operationModeParameter_ValueChanged(
            object sender, ParameterValueChangedEventArgs e)
        {
            // Re-evaluates the add, remove and move buttons against the new operation mode.
            SetFilterModifierButtonStates();
        }

        private void listBoxFilterStack_SelectedIndexChanged(
            object sender, EventArgs e)
        {
            // A new selection re-fills the properties controls and recomputes button state through
            // LocalizeFilter.
            LocalizeFilter();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Adds a " " placeholder that has no parameter behind it; the slot gets a real method
            // only when one is picked in the combo.
            listBoxFilterStack.Items.Add(" ");
            int filterCount = listBoxFilterStack.Items.Count;
            int filterIndex = filterCount - 1;
            // Selecting the placeholder runs LocalizeFilter for that slot index, and focus then
            // moves to the combo so the method can be picked directly.
            listBoxFilterStack.SelectedIndex = filterIndex;
            SetFilterModifierButtonStates();
            comboBoxFilters.Focus();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            int filterIndex = listBoxFilterStack.SelectedIndex;
            if (filterIndex >= 0)
            {
                // A placeholder is removed from the list directly, since it has no method to
                // clear, and the selection is clamped to the new last item.
                if (((String)listBoxFilterStack.Items[filterIndex]).Equals(" "))
                {
                    listBoxFilterStack.Items.RemoveAt(filterIndex);
                    if ((filterIndex>=listBoxFilterStack.Items.Count) && (listBoxFilterStack.Items.Count > 0))
                    {
                        listBoxFilterStack.SelectedIndex = listBoxFilterStack.Items.Count - 1;
                    }
                }
                // The slot's method is set to 0 (unused) through the normalizer with a 1-based
                // position, so removing list index 1 clears filter 2.
                _filterStackNormalizer.SetFilterMethodNormalized(filterIndex + 1, 0, filterMethodParameter[filterIndex]);
                UpdateFilterStackUI();
            }
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            int filterIndex = listBoxFilterStack.SelectedIndex;
            if (filterIndex >= 0)
            {
                if (filterIndex > 0)
                {
                    // SwapFilterMethods receives 1-based positions; selected index 2 swaps filters
                    // 2 and 3, then the selection follows the moved filter to index 1.
                    _filterStackNormalizer.SwapFilterMethods(filterIndex, filterIndex + 1,
                        filterMethodParameter[filterIndex].ParameterTree);
                    filterIndex--;
                }
                if (filterIndex < listBoxFilterStack.Items.Count)
                    listBoxFilterStack.SelectedIndex = filterIndex;
                UpdateFilterStackUI();
            }
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            int filterIndex = listBoxFilterStack.SelectedIndex;
            if (filterIndex >= 0)
            {
                // Slot index 3 is the last filter, so only indices 0 to 2 can move down; index 1
                // swaps filters 2 and 3.
                if (filterIndex < 3)
                {
                    _filterStackNormalizer.SwapFilterMethods(filterIndex + 1, filterIndex + 2,
                        filterMethodParameter[filterIndex].ParameterTree);
                    filterIndex++;
                }
                if (filterIndex < listBoxFilterStack.Items.Count)
                    listBoxFilterStack.SelectedIndex = filterIndex;
                UpdateFilterStackUI();
            }
        }

        private void comboBoxFilters_SelectedIndexChanged(
            object sender, EventArgs e)
        {
            int filterIndex = listBoxFilterStack.SelectedIndex;
            if ((filterIndex >= 0) && (filterIndex >= 0))
            {
                // Maps the chosen localized text back to its method value via ItemLocalizedToVal,
                // then writes it to the selected slot through the normalizer.
                int newFilterValue = (int)filterMethodParameter[filterIndex].ItemLocalizedToVal[comboBoxFilters.SelectedItem];
                _filterStackNormalizer.SetFilterMethodNormalized(filterIndex + 1, newFilterValue, filterMethodParameter[filterIndex]);
            }
        }

        private void assignParam(object sender)
        {
            CustomNumericUpDown numeric =
                sender as CustomNumericUpDown;
            if (numeric != null)
            {
                // The Tag values "0", "1" and "2" set in InitializeComponent identify which
                // attribute row the numeric edits.
                int parameterIndex = Convert.ToInt32(numeric.Tag);
                if (parameterIndex >= 0 && parameterIndex <= 2)
                {
                    int filterIndex = listBoxFilterStack.SelectedIndex;
                    // Only a selected slot with a value parameter is written. Convert.ToInt32 of
                    // the decimal rounds to the nearest integer, with halves going to the even
                    // neighbour.
                    if (filterIndex >= 0 &&
                        filterValueParameter[filterIndex, parameterIndex] != null)
                        filterValueParameter[filterIndex, parameterIndex].Value 
                            = Convert.ToInt32(numeric.Value);
                }
            }
        }

        /// <summary>
        /// Enter commits the numeric immediately; otherwise the value is committed on leaving the
        /// control or on a mouse release, such as clicking the spin arrows.
        /// </summary>
        private void numericUpDownParameter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                assignParam(sender);
            }
        }

        private void numericUpDownParameter_Leave(object sender, EventArgs e)
        {
            assignParam(sender);
        }

        private void numericUpDownParameter_MouseUp(object sender, MouseEventArgs e)
        {
            assignParam(sender);
        }

        /// <summary>
        /// Returns the index of the first unused slot, which equals the number of leading used
        /// filters. Methods [3, 1, 0, 0] give 2; four used filters give 4.
        /// </summary>
        private int LastActiveFilter()
        {
            for (int i = 0; i < 4; ++i)
            {
                if (filterMethodParameter[i].Value == 0) //unused
                {
                    return i;
                }
            }
            return 4;
        }

        /// <summary>
        /// Only Original radios have handlers: checking the Filtered radio in the same panel
        /// unchecks Original and raises this event. The lock keeps the resulting ValueChanged from
        /// rewriting the radios.
        /// </summary>
        private void radioButtonDMOriginal_CheckedChanged(object sender, EventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker lck =
                imageToUseDataMatrixParamterLock.TryLock())
            {
                if (lck.Acquired)
                    imageToUseDataMatrixParamter.Value =
                        radioButtonDMOriginal.Checked ? 0 : LastActiveFilter();
            }
        }

        private void radioButtonQROriginal_CheckedChanged(object sender, EventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker lck =
                imageToUseQRCodeParameterLock.TryLock())
            {
                if (lck.Acquired)
                    imageToUseQRCodeParameter.Value =
                    radioButtonQROriginal.Checked ? 0 : LastActiveFilter();
            }
        }

        private void radioButtonDotCodeOriginal_CheckedChanged(object sender, EventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker lck =
                imageToUseDotCodeParameterLock.TryLock())
            {
                if (lck.Acquired && imageToUseDotCodeParameter != null)
                    imageToUseDotCodeParameter.Value =
                    radioButtonDotCodeOriginal.Checked ? 0 : LastActiveFilter();
            }
        }

        private void radioButton1DOriginal_CheckedChanged(object sender, EventArgs e)
        {
            using (NonreentrantLock.NonreentrantLocker lck =
                imageToUse1DBarcodeParameterLock.TryLock())
            {
                if (lck.Acquired)
                    imageToUse1DBarcodeParameter.Value =
                    radioButton1DOriginal.Checked ? 0 : LastActiveFilter();
            }
        }

        private void comboBoxNoReadImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get selected parameter
            BooleanParameter booleanParam = null;
            // The selected item's symbology picks which bad-read parameter to set; the Any item
            // matches no case and leaves booleanParam null.
            switch ((comboBoxNoReadImage.SelectedItem as NoReadImageComboItem).SymbologyType)
            {
                case NoReadImageComboItem.Symbology.DataMatrix:
                    booleanParam = imageToUseBadReadDataMatrixParamter;
                    break;
                case NoReadImageComboItem.Symbology.QR:
                    booleanParam = imageToUseBadReadQRCodeParameter;
                    break;
                case NoReadImageComboItem.Symbology.DotCode:
                    booleanParam = imageToUseBadReadDotCodeParameter;
                    break;
                case NoReadImageComboItem.Symbology.OneD:
                    booleanParam = imageToUseBadRead1DBarcodeParameter;
                    break;
                default:
                    break;
            }

            // Udpdate backend
            if (booleanParam != null)
                booleanParam.Value = true;
            // Every other existing bad-read flag is cleared, so at most one stays true; choosing
            // Any clears all of them.
            if (booleanParam != imageToUseBadReadDataMatrixParamter && imageToUseBadReadDataMatrixParamter != null)
                imageToUseBadReadDataMatrixParamter.Value = false;
            if (booleanParam != imageToUseBadReadQRCodeParameter && imageToUseBadReadQRCodeParameter != null)
                imageToUseBadReadQRCodeParameter.Value = false;
            if (booleanParam != imageToUseBadReadDotCodeParameter && imageToUseBadReadDotCodeParameter != null)
                imageToUseBadReadDotCodeParameter.Value = false;
            if (booleanParam != imageToUseBadRead1DBarcodeParameter && imageToUseBadRead1DBarcodeParameter != null)
                imageToUseBadRead1DBarcodeParameter.Value = false;
        }

        /// <summary>
        /// Selects the combo item for the one bad-read flag that is true, or Any when none is. If
        /// two or more are true it returns early and leaves the selection unchanged.
        /// </summary>
        private void SetImageToUseBadReadComboSelection()
        {
            NoReadImageComboItem.Symbology selectedSymbology = NoReadImageComboItem.Symbology.Any;

            if (imageToUseBadReadDataMatrixParamter != null &&
                imageToUseBadReadDataMatrixParamter.Value)
            {
                // Reaching here with a symbology already chosen means a second flag is true, so
                // the method returns without touching the combo.
                if (selectedSymbology != NoReadImageComboItem.Symbology.Any)
                    return;

                selectedSymbology = NoReadImageComboItem.Symbology.DataMatrix;
            }

            if (imageToUseBadReadQRCodeParameter != null &&
                imageToUseBadReadQRCodeParameter.Value)
            {
                if (selectedSymbology != NoReadImageComboItem.Symbology.Any)
                    return;

                selectedSymbology = NoReadImageComboItem.Symbology.QR;
            }

            if (imageToUseBadReadDotCodeParameter != null &&
                imageToUseBadReadDotCodeParameter.Value)
            {
                if (selectedSymbology != NoReadImageComboItem.Symbology.Any)
                    return;

                selectedSymbology = NoReadImageComboItem.Symbology.DotCode;
            }

            if (imageToUseBadRead1DBarcodeParameter != null &&
                imageToUseBadRead1DBarcodeParameter.Value)
            {
                if (selectedSymbology != NoReadImageComboItem.Symbology.Any)
                    return;

                selectedSymbology = NoReadImageComboItem.Symbology.OneD;
            }

            // Items are matched by symbology type, and the first match is selected, which raises
            // SelectedIndexChanged.
            foreach (object item in comboBoxNoReadImage.Items)
            {
                NoReadImageComboItem noReadImagecomboItem = item as NoReadImageComboItem;
                if (noReadImagecomboItem.SymbologyType == selectedSymbology)
                {
                    comboBoxNoReadImage.SelectedItem = item;
                    return;
                }
            }

            comboBoxNoReadImage.SelectedItem = NoReadImageComboItem.Symbology.Any;            
        }
        #endregion        
    }
}
