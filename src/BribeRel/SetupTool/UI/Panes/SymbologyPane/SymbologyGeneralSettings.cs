/*
 * Binds a device's symbology enable settings to a Windows Forms tab page of check boxes grouped as
 * 2D, 1D, stacked and postal codes, plus an IDMax/IDQuick radio pair. Init fetches each setting
 * from the manager by path; a missing one hides its control, a present one is registered, given a
 * table view node, copied into its control and watched through ValueChanged. Edits then flow both
 * ways: check box handlers write the parameter, while parameter handlers write the check box back.
 * The initializing flag silences check box handlers during seeding, and UnInit detaches what Init
 * attached, so Init must come first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UI.Panes;

namespace BribeRel.SetupTool.UI.Panes.SymbologyPane {
    /// <summary>
    /// Tab page holding one check box per symbology. Parameters found by path are kept in fields so
    /// the check box handlers, the parameter handlers and UnInit all act on the same objects Init
    /// found. The QR-family settings (QR, MaxiCode, Aztec, DotCode) are not kept in fields; they
    /// are fetched from qrParams on each use.
    /// </summary>
    public class SymbologyGeneralSettings : PaneTabPageBase {

        #region Member

        #region Paths and parameter

        /// <summary>
        /// Path strings passed to mManager.CurrentParameter in Init. Each lookup is cast with 'as',
        /// so a null result or an object of another type leaves the matching field null, which Init
        /// treats as not supported and hides the control.
        /// </summary>
        string dataMatrixEnabledPathId = @"/Decoder/Data Matrix";
        BooleanParameter dataMatrixEnabledParameter;

        /// <summary>
        /// Helper that supplies the QR, MaxiCode, Aztec and DotCode parameters through
        /// GetParametersForCurrentSetup. Init replaces this instance with a new one and initialises
        /// it with the manager.
        /// </summary>
        QRCodeParameters qrParams = new QRCodeParameters();

        /// <summary>
        /// Algorithm selection, read as an enumeration whose item names are checked for IDMax and
        /// IDQuick. It stays null when the device check in Init skips it.
        /// </summary>
        string usageTypePathId = "/Decoder/Algorithm";
        EnumerationParameter usageTypeParameter;

        /// <summary>
        /// Per-symbology enable switches for the 1D group. Each has a check box, a CheckedChanged
        /// handler that writes the parameter, and a ValueChanged handler that writes the check box
        /// back.
        /// </summary>
        string code128EnabledPathId = @"/1D Barcode/Decoder/Code 128/Enabled";
        BooleanParameter code128EnabledParameter;
        string code39EnabledPathId = @"/1D Barcode/Decoder/Code 39/Enabled";
        BooleanParameter code39EnabledParameter;
        string interleaved2of5EnabledPathId = @"/1D Barcode/Decoder/Interleaved 2 of 5/Enabled";
        BooleanParameter interleaved2of5EnabledParameter;
        string pharmacodeEnabledPathId = @"/1D Barcode/Decoder/Pharmacode/Enabled";
        BooleanParameter pharmacodeEnabledParameter;
        string upcCodeEnabledPathId = @"/1D Barcode/Decoder/UPC/EAN/Enabled";
        BooleanParameter upcCodeEnabledParameter;
        string code93EnabledPathId = @"/1D Barcode/Decoder/Code 93/Enabled";
        BooleanParameter code93EnabledParameter;
        string codabarEnabledPathId = @"/1D Barcode/Decoder/Codabar/Enabled";
        BooleanParameter codabarEnabledParameter;
        string msiEnabledPathId = @"/1D Barcode/Decoder/MSI/Enabled";
        BooleanParameter msiEnabledParameter;

        /// <summary>
        /// Stacked-code switches. Their paths sit under the same 1D Barcode decoder tree as the
        /// linear codes, and their check boxes also feed TurnOn1DThread.
        /// </summary>
        string pdf417EnabledPathId = @"/1D Barcode/Decoder/PDF417/Enabled";
        BooleanParameter pdf417EnabledParameter;
        string microPDF417EnabledPathId = @"/1D Barcode/Decoder/Micro PDF417/Enabled";
        BooleanParameter microPDF417EnabledParameter;
        string rssEnabledPathId = @"/1D Barcode/Decoder/RSS/Enabled";
        BooleanParameter rssEnabledParameter;
        string eanUccCompositeEnabledPathId = @"/1D Barcode/Decoder/EAN.UCC Composite/Enabled";
        BooleanParameter eanUccCompositeEnabledParameter;

        /// <summary>
        /// Postal switches. Postnet and Planet appear directly in the postal group, while the four
        /// 4 State paths below feed the nested 4-state box.
        /// </summary>
        string postnetEnabledPathId = @"/1D Barcode/Decoder/POSTNET/Enabled";
        BooleanParameter postnetEnabledParameter;
        string planetEnabledPathId = @"/1D Barcode/Decoder/PLANET/Enabled";
        BooleanParameter planetEnabledParameter;
        string japanPostEnabledPathId = @"/1D Barcode/Decoder/4 State/Japan Post";
        BooleanParameter japanPostEnabledParameter;
        string australiaPostEnabledPathId = @"/1D Barcode/Decoder/4 State/Australia Post";
        BooleanParameter australiaPostEnabledParameter;
        string upuEnabledPathId = @"/1D Barcode/Decoder/4 State/UPU";
        BooleanParameter upuEnabledParameter;
        /// <summary>
        /// Bound to checkBoxIntelligentMailBarcode, not to a control named after this path.
        /// </summary>
        string uspsOneCodeEnabledPathId = @"/1D Barcode/Decoder/4 State/USPS OneCode";
        BooleanParameter uspsOneCodeEnabledParameter;

        /// <summary>
        /// Autodiscrimination switch. Init and every check box handler set it true whenever it
        /// exists, and nothing on this page sets it false.
        /// </summary>
        string autoDiscriminationPathId = @"/Decoder/Autodiscrimination";
        BooleanParameter autoDiscriminationParameter;

        /// <summary>
        /// Licence list text. Init and its ValueChanged handler search it for DPM_IDMax to enable
        /// or disable the algorithm box.
        /// </summary>
        string enabledLicensesPathId = @"/Info/Software/Enabled licenses";
        DisplayParameter enabledLicensesParameter;

        /// <summary>
        /// Master 1D switch, never shown as a control. TurnOn1DThread derives its value from the
        /// 1D, stacked and postal check boxes.
        /// </summary>
        string oneDBarcodeEnabledPathId = @"/Decoder/1D Barcode";
        BooleanParameter oneDBarcodeEnabledParameter;

        /// <summary>
        /// Vericode enable switch. Unlike the other check boxes, its visibility comes from the
        /// licence parameter below rather than from its own presence.
        /// </summary>
        string vericodeEnablePathId = @"/Decoder/Vericode";
        BooleanParameter vericodeEnabledParameter;
        /// <summary>
        /// Licence flag for Vericode. Its Value alone decides checkBoxVericode.Visible, both in
        /// Init and in its ValueChanged handler.
        /// </summary>
        string vericodeIsLicenseValidPathId = "/Vericode/Is License Valid";
        BooleanParameter vericodeIsLicenseValidParameter;

        #endregion // Paths and parameter

        /// <summary>
        /// True only while Init seeds control state. Every check box CheckedChanged handler returns
        /// at once while it is set, so seeding Checked neither writes values back nor forces
        /// autodiscrimination.
        /// </summary>
        bool initializing;

        /// <summary>
        /// Designer container that owns the context menu; it is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Panel panelBack;
        private Panel panelPostal;
        private GroupBox groupBoxPostal;
        private Panel panel4StateCode;
        private GroupBox groupBox4StateCode;
        private CheckBox checkBoxAustraliaPost;
        private CheckBox checkBoxJapanPost;
        /// <summary>
        /// Shows and edits the USPS OneCode parameter.
        /// </summary>
        private CheckBox checkBoxIntelligentMailBarcode;
        private CheckBox checkBoxUPU;
        private CheckBox checkBoxPostnet;
        private CheckBox checkBoxPlanet;
        private Panel panelStacked;
        private GroupBox groupBoxStacked;
        private CheckBox checkBoxEANUCCComposite;
        private CheckBox checkBoxPDF417;
        private CheckBox checkBoxMicroPDF417;
        /// <summary>
        /// Shows and edits the RSS parameter.
        /// </summary>
        private CheckBox checkBoxDataBar;
        private Panel panel2D;
        private GroupBox groupBox2D;
        private Panel panelAlgorithm;
        private GroupBox groupBoxAlgorithm;
        /// <summary>
        /// IDQuick and IDMax share groupBoxAlgorithm, so checking one clears the other, and both
        /// are wired to radioButtonAlgorithm_CheckedChanged.
        /// </summary>
        private RadioButton radioButtonIDQuick;
        private RadioButton radioButtonIDMax;
        private CheckBox checkBoxDataMatrix;
        private CheckBox checkBoxQRCode;
        private CheckBox checkBoxMaxiCode;
        private Panel panel1D;
        private GroupBox groupBox1D;
        private CheckBox checkBoxPharmacode;
        private CheckBox checkBoxCode128;
        private CheckBox checkBoxCode39;
        private CheckBox checkBoxInterleaved2of5;
        private CheckBox checkBoxUPCCode;
        private CheckBox checkBoxCode93;
        private CheckBox checkBoxCodabar;
        /// <summary>
        /// Sits in the additional 2D table. Its visibility follows the Vericode licence flag.
        /// </summary>
        private CheckBox checkBoxVericode;
        /// <summary>
        /// Page context menu with a single Disable All item, bound to Ctrl+D, which calls
        /// DisableAllSymbologies.
        /// </summary>
        private ContextMenuStrip contextMenuStripDisableAll;
        private ToolStripMenuItem disableAllToolStripMenuItem;
        private FlowLayoutPanel flowLayoutPanelPostal;
        private FlowLayoutPanel flowLayoutPanel4StateCode;
        private FlowLayoutPanel flowLayoutPanelStacked;
        private FlowLayoutPanel flowLayoutPanel1D;
        private FlowLayoutPanel flowLayoutPanel2D;
        /// <summary>
        /// Left cell of the 2D table, holding the Data Matrix and QR check boxes and the algorithm
        /// panel.
        /// </summary>
        private GroupBox gbIdQuickAndMax;
        private CheckBox checkBoxAztecCode;
        private CheckBox checkBoxDotCode;
        private CheckBox checkBoxMSI;
        private TableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Right cell of the 2D table, holding MaxiCode, Aztec, Vericode and DotCode. Init hides it
        /// unless one of those is present or the Vericode licence is valid.
        /// </summary>
        private GroupBox groupBoxAdditoinal2D;
        private TableLayoutPanel tableLayoutPanel2dGroup;

        #endregion // Member

        #region Public Methods

        /// <summary>
        /// Builds the designer controls only. No parameters are bound until Init runs.
        /// </summary>
        public SymbologyGeneralSettings() {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer placeholder captions with localised strings looked up by resource
        /// key. It touches only control text, so it does not depend on whether Init has run.
        /// </summary>
        public override void SetLanguage() {

            Text = UIResources.GetString("tcSymbologyGeneral");
            checkBoxDataMatrix.Text = UIResources.GetString("gbDataMatrix");
            checkBoxQRCode.Text = UIResources.GetString("gbQR");
            checkBoxMaxiCode.Text = UIResources.GetString("gbMaxiCode");
            checkBoxDotCode.Text = UIResources.GetString("gbDotCode");
            checkBoxVericode.Text = UIResources.GetString("VericodeTradeMark");
            checkBoxAztecCode.Text = UIResources.GetString("gbAztecCode");
            groupBoxAlgorithm.Text = UIResources.GetString("gbAlgorithm");
            radioButtonIDMax.Text = UIResources.GetString("rbIDMax");
            radioButtonIDQuick.Text = UIResources.GetString("rbIDQuick");
            checkBoxCode128.Text = UIResources.GetString("gb128");
            checkBoxCode39.Text = UIResources.GetString("gb39");
            checkBoxInterleaved2of5.Text = UIResources.GetString("gb2of5");
            checkBoxPharmacode.Text = UIResources.GetString("cbPharmacode");
            checkBoxUPCCode.Text = UIResources.GetString("gbUPC");
            checkBoxCode93.Text = UIResources.GetString("gb93");
            checkBoxCodabar.Text = UIResources.GetString("gbCodabar");
            checkBoxMSI.Text = UIResources.GetString("cbMSI");
            groupBoxStacked.Text = UIResources.GetString("gbStacked");
            checkBoxPDF417.Text = UIResources.GetString("cbPDF417");
            checkBoxMicroPDF417.Text = UIResources.GetString("cbMicroPDF417");
            checkBoxDataBar.Text = UIResources.GetString("cbDatabar");
            checkBoxEANUCCComposite.Text = UIResources.GetString("cbEANUCCComposite");
            groupBoxPostal.Text = UIResources.GetString("gbPostal");
            checkBoxPostnet.Text = UIResources.GetString("cbPostnet");
            checkBoxPlanet.Text = UIResources.GetString("cbPlanet");
            groupBox4StateCode.Text = UIResources.GetString("gb4StateCode");
            checkBoxJapanPost.Text = UIResources.GetString("cbJapanPost");
            checkBoxAustraliaPost.Text = UIResources.GetString("cbAustraliaPost");
            checkBoxUPU.Text = UIResources.GetString("cbUPU");
            checkBoxIntelligentMailBarcode.Text = UIResources.GetString("cbIntelligentMailBarcode");
            disableAllToolStripMenuItem.Text = UIResources.GetString("MenuButtonItemDisableAllSymbologies");           
        }

        /// <summary>
        /// Looks up every symbology parameter from parentManager and shapes the page to the device.
        /// Each group fetches its parameters and adds a header node if any exist. Each parameter
        /// then has its control hidden if it is null; otherwise it is registered, gets a row node,
        /// is copied into the control and is subscribed. A per-group flag records whether anything
        /// was shown and sets the group panel's visibility. Each call adds handlers again, so it
        /// must be balanced by UnInit before it is repeated.
        /// </summary>
        public void Init(ManagerBase parentManager) {

            mManager = parentManager;
            // A fresh list is made on every call, so it only lists the parameters this Init finds.
            mContentParameters = new System.Collections.ArrayList();

            mContentParameters.Clear();
            // Table view nodes are rebuilt from scratch. The page header goes first, and group
            // headers and rows follow in the order they are added below, so moving a block changes
            // the row order.
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // Set before any Checked assignment so the CheckedChanged handlers stay silent during
            // seeding. It is cleared near the end, before autodiscrimination and the master 1D
            // switch are written.
            initializing = true;

            // Looked up once per Init. It is forced true at the end of Init and again on each
            // check box edit.
            autoDiscriminationParameter = mManager.CurrentParameter(autoDiscriminationPathId) as BooleanParameter;

            #region 2D Barcode

            // Set when any 2D control is shown. It decides panel2D.Visible after the Vericode
            // checks.
            bool twoD = false;

            dataMatrixEnabledParameter = mManager.CurrentParameter(dataMatrixEnabledPathId) as BooleanParameter;
            vericodeEnabledParameter = mManager.CurrentParameter(vericodeEnablePathId) as BooleanParameter;
            vericodeIsLicenseValidParameter = mManager.CurrentParameter(vericodeIsLicenseValidPathId) as BooleanParameter;

            usageTypeParameter = null;
            // When FirmwareBugHacks.ForceHideTimeout returns true for this device ID, the
            // algorithm parameter is not fetched, so it stays null and panelAlgorithm is hidden
            // below.
            if(!FirmwareBugHacks.ForceHideTimeout(mManager.DeviceID.ToString()))
                usageTypeParameter = mManager.CurrentParameter(usageTypePathId) as EnumerationParameter;

            // A new helper is created on every Init and initialised with the current manager. The
            // QR-family parameters below come from its current-setup set.
            qrParams = new QRCodeParameters();
            qrParams.Init(mManager);

            // The 2D header node is added before any 2D row so the rows fall under it. Whether QR
            // is present is asked of the helper rather than of the individual QR-family
            // parameters.
            if ((dataMatrixEnabledParameter != null) || qrParams.IsQrPresent() ||
                    (vericodeIsLicenseValidParameter != null) || (usageTypeParameter != null))
                AddTableViewNode(new TableViewHeaderNode(groupBox2D, 2, true));

            // Null means the device has no Data Matrix switch, so the box is hidden and nothing is
            // registered. Otherwise the same sequence of register, add node, seed and subscribe is
            // used by every check box below.
            if (dataMatrixEnabledParameter == null)
                checkBoxDataMatrix.Visible = false;
            else {
                mContentParameters.Add(dataMatrixEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxDataMatrix, dataMatrixEnabledParameter));

                twoD = true;
                checkBoxDataMatrix.Visible = true;
                // Seeding Checked raises CheckedChanged, which returns early because initializing
                // is true.
                checkBoxDataMatrix.Checked = dataMatrixEnabledParameter.Value;

                // Keeps the box in step with later changes made to the parameter from outside this
                // page.
                dataMatrixEnabledParameter.ValueChanged += new ParameterValueChangedHandler(dataMatrixEnabledParameter_ValueChanged);
            }

            // 2D extended settings

            QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();

            // QR, MaxiCode, Aztec and DotCode come from the set returned here. The handlers and
            // UnInit call GetParametersForCurrentSetup again rather than keeping this local.
            if (qrCodeReadSetupParameters.qrCodeEnabledParameter == null)
                checkBoxQRCode.Visible = false;
            else {
                mContentParameters.Add(qrCodeReadSetupParameters.qrCodeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(
                      checkBoxQRCode, qrCodeReadSetupParameters.qrCodeEnabledParameter));

                twoD = true;
                checkBoxQRCode.Visible = true;
                checkBoxQRCode.Checked = qrCodeReadSetupParameters.qrCodeEnabledParameter.Value;

                qrCodeReadSetupParameters.qrCodeEnabledParameter.ValueChanged 
                    += new ParameterValueChangedHandler(qrCodeEnabledParameter_ValueChanged);
            }

            // panelAlgorithm follows the parameter's presence. The inner group box also depends on
            // device capability and the licence list below.
            if (usageTypeParameter == null)
                panelAlgorithm.Visible = false;
            else {
                mContentParameters.Add(usageTypeParameter);

                twoD = true;
                panelAlgorithm.Visible = true;
                // Each radio button appears only if the enumeration offers that item name. For
                // example, a list with only IDMax hides the IDQuick button.
                radioButtonIDMax.Visible = usageTypeParameter.Items2Val.Contains("IDMax");
                radioButtonIDQuick.Visible = usageTypeParameter.Items2Val.Contains("IDQuick");
                // Selects the button that matches the current item name. Any other description
                // clears both buttons, so no choice is shown.
                switch(usageTypeParameter.ValueDescription) {
                    case "IDMax":
                        radioButtonIDMax.Checked = true;
                        break;
                    case "IDQuick":
                        radioButtonIDQuick.Checked = true;
                        break;
                    default:
                        radioButtonIDMax.Checked = radioButtonIDQuick.Checked = false;
                        break;
                }

                // The algorithm box is shown, and given a table view node, only when the device
                // reports the Data Matrix algorithm as selectable and the manager has the
                // DataMatrixDouble feature key. panelAlgorithm itself stays visible either way.
                bool visible = (mManager.DeviceDetails.IsDataMatrixAlgorithmSelectable &&
                                mManager.HasFeatureKeys(FeatureKey.DataMatrixDouble));
                groupBoxAlgorithm.Visible = visible;
                if(visible) {
                    AddTableViewNode(new TableViewEnumerationNode(groupBoxAlgorithm,
                            usageTypeParameter, new String[] { "IDMax", "IDQuick" }));
                }

                // Subscribed even when the group box is hidden, so the radio buttons still track
                // the parameter.
                usageTypeParameter.ValueChanged += new ParameterValueChangedHandler(usageTypeParameter_ValueChanged);
            }

            // 2D extended settings series 2
            groupBoxAdditoinal2D.Visible = false;

            // The additional 2D box starts hidden. It is shown by the first of MaxiCode, Aztec,
            // DotCode or a valid Vericode licence that is present.
            if (qrCodeReadSetupParameters.maxiCodeEnabledParameter == null)
                checkBoxMaxiCode.Visible = false;
            else {
                mContentParameters.Add(qrCodeReadSetupParameters.maxiCodeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(
                      checkBoxMaxiCode, qrCodeReadSetupParameters.maxiCodeEnabledParameter));

                twoD = true;
                checkBoxMaxiCode.Visible = true;
                checkBoxMaxiCode.Checked = qrCodeReadSetupParameters.maxiCodeEnabledParameter.Value;

                qrCodeReadSetupParameters.maxiCodeEnabledParameter.ValueChanged
                    += new ParameterValueChangedHandler(maxiCodeEnabledParameter_ValueChanged);

                groupBoxAdditoinal2D.Visible = true;
            }

            if (qrCodeReadSetupParameters.aztecCodeEnabledParameter == null)
                checkBoxAztecCode.Visible = false;
            else {
                mContentParameters.Add(qrCodeReadSetupParameters.aztecCodeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(
                      checkBoxAztecCode, qrCodeReadSetupParameters.aztecCodeEnabledParameter));

                twoD = true;
                checkBoxAztecCode.Visible = true;
                checkBoxAztecCode.Checked = qrCodeReadSetupParameters.aztecCodeEnabledParameter.Value;

                qrCodeReadSetupParameters.aztecCodeEnabledParameter.ValueChanged
                    += new ParameterValueChangedHandler(aztecCodeEnabledParameter_ValueChanged);

                groupBoxAdditoinal2D.Visible = true;
            }

            if (qrCodeReadSetupParameters.dotCodeEnabledParameter == null)
                checkBoxDotCode.Visible = false;
            else
            {
                mContentParameters.Add(qrCodeReadSetupParameters.dotCodeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(
                      checkBoxDotCode, qrCodeReadSetupParameters.dotCodeEnabledParameter));

                twoD = true;
                checkBoxDotCode.Visible = true;
                checkBoxDotCode.Checked = qrCodeReadSetupParameters.dotCodeEnabledParameter.Value;

                qrCodeReadSetupParameters.dotCodeEnabledParameter.ValueChanged
                    += new ParameterValueChangedHandler(dotCodeEnabledParameter_ValueChanged);

                groupBoxAdditoinal2D.Visible = true;
            }


            // This block registers and seeds the Vericode box but does not set Visible or twoD.
            // The licence block that follows runs afterwards and so decides the final visibility.
            if(vericodeEnabledParameter == null)
                checkBoxVericode.Visible = false;
            else {
                mContentParameters.Add(vericodeEnabledParameter);
                AddTableViewNode(new TableViewVericodeEnabledDependentBooleanNode(checkBoxVericode, vericodeEnabledParameter));

                checkBoxVericode.Checked = vericodeEnabledParameter.Value;

                vericodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(vericodeEnabledParameter_ValueChanged);
            }

            // A missing licence flag hides the box; otherwise Visible mirrors the flag. For
            // example, a flag reading false hides the box even when the enable switch exists. A
            // flag reading true also makes the 2D panel and the additional 2D box visible.
            if (vericodeIsLicenseValidParameter == null)
                checkBoxVericode.Visible = false;
            else {
                if (vericodeIsLicenseValidParameter.Value)
                    twoD = true;

                checkBoxVericode.Visible = vericodeIsLicenseValidParameter.Value;

                vericodeIsLicenseValidParameter.ValueChanged += new ParameterValueChangedHandler(vericodeIsLicenseValidParameter_ValueChanged);
                if (vericodeIsLicenseValidParameter.Value)
                    groupBoxAdditoinal2D.Visible = true;
            }

            // The licence list only sets the algorithm box's Enabled state. A null parameter
            // leaves Enabled at its designer value.
            enabledLicensesParameter = mManager.CurrentParameter(enabledLicensesPathId) as DisplayParameter;
            if (enabledLicensesParameter != null) {
                // Matches DPM_IDMax only where it is not directly preceded by '(' and not directly
                // followed by ')'. For example, if it is the only occurrence, 'DPM_IDMax' enables
                // the box, while '(DPM_IDMax)', '(DPM_IDMax' and 'DPM_IDMax)' disable it.
                Match m = Regex.Match(enabledLicensesParameter.Value, @"(?<!\()DPM_IDMax(?!\))");
                if (m.Success)
                    groupBoxAlgorithm.Enabled = true;
                else
                    groupBoxAlgorithm.Enabled = false;

                enabledLicensesParameter.ValueChanged += new ParameterValueChangedHandler(enabledLicensesParameter_ValueChanged);
            }

            // Hidden when no 2D control was shown. The Vericode enable switch on its own does not
            // count.
            panel2D.Visible = twoD;

            #endregion // 2D Barcode

            #region 1D Barcode

            // The eight linear codes follow the same pattern, and oneD decides panel1D.Visible.
            bool oneD = false;

            // Fetched here but never registered or shown. Only TurnOn1DThread writes it.
            oneDBarcodeEnabledParameter = mManager.CurrentParameter(oneDBarcodeEnabledPathId) as BooleanParameter;
            code128EnabledParameter = mManager.CurrentParameter(code128EnabledPathId) as BooleanParameter;
            code39EnabledParameter = mManager.CurrentParameter(code39EnabledPathId) as BooleanParameter;
            interleaved2of5EnabledParameter = mManager.CurrentParameter(interleaved2of5EnabledPathId) as BooleanParameter;
            pharmacodeEnabledParameter = mManager.CurrentParameter(pharmacodeEnabledPathId) as BooleanParameter;
            upcCodeEnabledParameter = mManager.CurrentParameter(upcCodeEnabledPathId) as BooleanParameter;
            code93EnabledParameter = mManager.CurrentParameter(code93EnabledPathId) as BooleanParameter;
            codabarEnabledParameter = mManager.CurrentParameter(codabarEnabledPathId) as BooleanParameter;
            msiEnabledParameter = mManager.CurrentParameter(msiEnabledPathId) as BooleanParameter;

            // The 1D header node is added only when at least one linear-code parameter exists, and
            // it goes ahead of its rows.
            if ((code128EnabledParameter != null) || (code39EnabledParameter != null) ||
                    (interleaved2of5EnabledParameter != null) || (pharmacodeEnabledParameter != null) ||
                    (upcCodeEnabledParameter != null) || (code93EnabledParameter != null) ||
                    (codabarEnabledParameter != null) || (msiEnabledParameter != null))
                AddTableViewNode(new TableViewHeaderNode(groupBox1D, 2, true));

            if (code128EnabledParameter == null)
                checkBoxCode128.Visible = false;
            else {
                mContentParameters.Add(code128EnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxCode128, code128EnabledParameter));

                oneD = true;
                checkBoxCode128.Visible = true;
                checkBoxCode128.Checked = code128EnabledParameter.Value;

                code128EnabledParameter.ValueChanged += new ParameterValueChangedHandler(code128EnabledParameter_ValueChanged);
            }

            if (code39EnabledParameter == null)
                checkBoxCode39.Visible = false;
            else {
                mContentParameters.Add(code39EnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxCode39, code39EnabledParameter));

                oneD = true;
                checkBoxCode39.Visible = true;
                checkBoxCode39.Checked = code39EnabledParameter.Value;

                code39EnabledParameter.ValueChanged += new ParameterValueChangedHandler(code39EnabledParameter_ValueChanged);
            }

            if (interleaved2of5EnabledParameter == null)
                checkBoxInterleaved2of5.Visible = false;
            else {
                mContentParameters.Add(interleaved2of5EnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxInterleaved2of5, interleaved2of5EnabledParameter));

                oneD = true;
                checkBoxInterleaved2of5.Visible = true;
                checkBoxInterleaved2of5.Checked = interleaved2of5EnabledParameter.Value;

                interleaved2of5EnabledParameter.ValueChanged += new ParameterValueChangedHandler(interleaved2of5EnabledParameter_ValueChanged);
            }

            if (pharmacodeEnabledParameter == null)
                checkBoxPharmacode.Visible = false;
            else {
                mContentParameters.Add(pharmacodeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxPharmacode, pharmacodeEnabledParameter));

                oneD = true;
                checkBoxPharmacode.Visible = true;
                checkBoxPharmacode.Checked = pharmacodeEnabledParameter.Value;

                pharmacodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(pharmacodeEnabledParameter_ValueChanged);
            }

            if (upcCodeEnabledParameter == null)
                checkBoxUPCCode.Visible = false;
            else {
                mContentParameters.Add(upcCodeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxUPCCode, upcCodeEnabledParameter));

                oneD = true;
                checkBoxUPCCode.Visible = true;
                checkBoxUPCCode.Checked = upcCodeEnabledParameter.Value;

                upcCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(upcCodeEnabledParameter_ValueChanged);
            }

            if (code93EnabledParameter == null)
                checkBoxCode93.Visible = false;
            else {
                mContentParameters.Add(code93EnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxCode93, code93EnabledParameter));

                oneD = true;
                checkBoxCode93.Visible = true;
                checkBoxCode93.Checked = code93EnabledParameter.Value;

                code93EnabledParameter.ValueChanged += new ParameterValueChangedHandler(code93EnabledParameter_ValueChanged);
            }

            if (codabarEnabledParameter == null)
                checkBoxCodabar.Visible = false;
            else {
                mContentParameters.Add(codabarEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxCodabar, codabarEnabledParameter));

                oneD = true;
                checkBoxCodabar.Visible = true;
                checkBoxCodabar.Checked = codabarEnabledParameter.Value;

                codabarEnabledParameter.ValueChanged += new ParameterValueChangedHandler(codabarEnabledParameter_ValueChanged);
            }

            if (msiEnabledParameter == null)
                checkBoxMSI.Visible = false;
            else {
                mContentParameters.Add(msiEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxMSI, msiEnabledParameter));

                oneD = true;
                checkBoxMSI.Visible = true;
                checkBoxMSI.Checked = msiEnabledParameter.Value;

                msiEnabledParameter.ValueChanged += new ParameterValueChangedHandler(msiEnabledParameter_ValueChanged);
            }

            panel1D.Visible = oneD;

            #endregion // 1D Barcode

            #region Stacked

            // The four stacked codes follow the same pattern, and stacked decides
            // panelStacked.Visible.
            bool stacked = false;

            pdf417EnabledParameter = mManager.CurrentParameter(pdf417EnabledPathId) as BooleanParameter;
            microPDF417EnabledParameter = mManager.CurrentParameter(microPDF417EnabledPathId) as BooleanParameter;
            rssEnabledParameter = mManager.CurrentParameter(rssEnabledPathId) as BooleanParameter;
            eanUccCompositeEnabledParameter = mManager.CurrentParameter(eanUccCompositeEnabledPathId) as BooleanParameter;

            // The stacked header node precedes the stacked rows and appears only if one of the
            // four parameters exists.
            if ((pdf417EnabledParameter != null) || (microPDF417EnabledParameter != null) ||
                    (rssEnabledParameter != null) || (eanUccCompositeEnabledParameter != null))
                AddTableViewNode(new TableViewHeaderNode(groupBoxStacked, 2, true));

            if (pdf417EnabledParameter == null)
                checkBoxPDF417.Visible = false;
            else {
                mContentParameters.Add(pdf417EnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxPDF417, pdf417EnabledParameter));

                stacked = true;
                checkBoxPDF417.Visible = true;
                checkBoxPDF417.Checked = pdf417EnabledParameter.Value;

                pdf417EnabledParameter.ValueChanged += new ParameterValueChangedHandler(pdf417EnabledParameter_ValueChanged);
            }

            if (microPDF417EnabledParameter == null)
                checkBoxMicroPDF417.Visible = false;
            else {
                mContentParameters.Add(microPDF417EnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxMicroPDF417, microPDF417EnabledParameter));

                stacked = true;
                checkBoxMicroPDF417.Visible = true;
                checkBoxMicroPDF417.Checked = microPDF417EnabledParameter.Value;

                microPDF417EnabledParameter.ValueChanged += new ParameterValueChangedHandler(microPDF417EnabledParameter_ValueChanged);
            }

            if (rssEnabledParameter == null)
                checkBoxDataBar.Visible = false;
            else {
                mContentParameters.Add(rssEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxDataBar, rssEnabledParameter));

                stacked = true;
                checkBoxDataBar.Visible = true;
                checkBoxDataBar.Checked = rssEnabledParameter.Value;

                rssEnabledParameter.ValueChanged += new ParameterValueChangedHandler(rssEnabledParameter_ValueChanged);
            }

            if (eanUccCompositeEnabledParameter == null)
                checkBoxEANUCCComposite.Visible = false;
            else {
                mContentParameters.Add(eanUccCompositeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxEANUCCComposite, eanUccCompositeEnabledParameter));

                stacked = true;
                checkBoxEANUCCComposite.Visible = true;
                checkBoxEANUCCComposite.Checked = eanUccCompositeEnabledParameter.Value;

                eanUccCompositeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(eanUccCompositeEnabledParameter_ValueChanged);
            }

            panelStacked.Visible = stacked;

            #endregion // Stacked

            #region Postal

            // postal covers all six postal parameters, while is4State below covers only the four
            // 4-state ones.
            bool postal = false;

            postnetEnabledParameter = mManager.CurrentParameter(postnetEnabledPathId) as BooleanParameter;
            planetEnabledParameter = mManager.CurrentParameter(planetEnabledPathId) as BooleanParameter;
            japanPostEnabledParameter = mManager.CurrentParameter(japanPostEnabledPathId) as BooleanParameter;
            australiaPostEnabledParameter = mManager.CurrentParameter(australiaPostEnabledPathId) as BooleanParameter;
            upuEnabledParameter = mManager.CurrentParameter(upuEnabledPathId) as BooleanParameter;
            uspsOneCodeEnabledParameter = mManager.CurrentParameter(uspsOneCodeEnabledPathId) as BooleanParameter;

            // The postal header node is added ahead of all six postal rows, including the 4-state
            // ones.
            if ((postnetEnabledParameter != null) || (planetEnabledParameter != null) ||
                    (japanPostEnabledParameter != null) || (australiaPostEnabledParameter != null) ||
                    (upuEnabledParameter != null) || (uspsOneCodeEnabledParameter != null))
                AddTableViewNode(new TableViewHeaderNode(groupBoxPostal, 2, true));

            if (postnetEnabledParameter == null)
                checkBoxPostnet.Visible = false;
            else {
                mContentParameters.Add(postnetEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxPostnet, postnetEnabledParameter));

                postal = true;
                checkBoxPostnet.Visible = true;
                checkBoxPostnet.Checked = postnetEnabledParameter.Value;

                postnetEnabledParameter.ValueChanged += new ParameterValueChangedHandler(postnetEnabledParameter_ValueChanged);
            }

            if (planetEnabledParameter == null)
                checkBoxPlanet.Visible = false;
            else {
                mContentParameters.Add(planetEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxPlanet, planetEnabledParameter));

                postal = true;
                checkBoxPlanet.Visible = true;
                checkBoxPlanet.Checked = planetEnabledParameter.Value;

                planetEnabledParameter.ValueChanged += new ParameterValueChangedHandler(planetEnabledParameter_ValueChanged);
            }

            // Tracks only Japan Post, Australia Post, UPU and USPS OneCode, and decides the nested
            // 4-state panel.
            bool is4State = false;

            if (japanPostEnabledParameter == null)
                checkBoxJapanPost.Visible = false;
            else {
                mContentParameters.Add(japanPostEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxJapanPost, japanPostEnabledParameter));

                is4State = true;
                postal = true;
                checkBoxJapanPost.Visible = true;
                checkBoxJapanPost.Checked = japanPostEnabledParameter.Value;

                japanPostEnabledParameter.ValueChanged += new ParameterValueChangedHandler(japanPostEnabledParameter_ValueChanged);
            }

            if (australiaPostEnabledParameter == null)
                checkBoxAustraliaPost.Visible = false;
            else {
                mContentParameters.Add(australiaPostEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxAustraliaPost, australiaPostEnabledParameter));

                is4State = true;
                postal = true;
                checkBoxAustraliaPost.Visible = true;
                checkBoxAustraliaPost.Checked = australiaPostEnabledParameter.Value;

                australiaPostEnabledParameter.ValueChanged += new ParameterValueChangedHandler(australiaPostEnabledParameter_ValueChanged);
            }

            if (upuEnabledParameter == null)
                checkBoxUPU.Visible = false;
            else {
                mContentParameters.Add(upuEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxUPU, upuEnabledParameter));

                is4State = true;
                postal = true;
                checkBoxUPU.Visible = true;
                checkBoxUPU.Checked = upuEnabledParameter.Value;

                upuEnabledParameter.ValueChanged += new ParameterValueChangedHandler(upuEnabledParameter_ValueChanged);
            }

            if (uspsOneCodeEnabledParameter == null)
                checkBoxIntelligentMailBarcode.Visible = false;
            else {
                mContentParameters.Add(uspsOneCodeEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxIntelligentMailBarcode, uspsOneCodeEnabledParameter));

                is4State = true;
                postal = true;
                checkBoxIntelligentMailBarcode.Visible = true;
                checkBoxIntelligentMailBarcode.Checked = uspsOneCodeEnabledParameter.Value;

                uspsOneCodeEnabledParameter.ValueChanged += new ParameterValueChangedHandler(uspsOneCodeEnabledParameter_ValueChanged);
            }

            // For example, a device with only Postnet shows the postal panel with the 4-state box
            // hidden, while one with only UPU shows both.
            panel4StateCode.Visible = is4State;
            panelPostal.Visible = postal;

            #endregion // Postal

            // Copies the back panel's size onto the page after every group's visibility has been
            // settled.
            Size = panelBack.Size;

            // From here on, check box edits write to their parameters.
            initializing = false;

            // Forced true on every Init when present, whatever its previous value.
            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            // Recomputes the master 1D switch from the freshly seeded boxes. For example, a device
            // with only Code 39 enabled gets true, and one with every 1D, stacked and postal
            // switch off gets false.
            TurnOn1DThread();
            // Hands over to the base class's dependent-parameter subscription. UnInit undoes it
            // with UnSubscribeDependentParams.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Reverses Init by detaching every ValueChanged handler Init could have attached. It then
        /// shuts down the QR helper, the dependent subscriptions, the table view nodes and the base
        /// page, in that order. Each detach is guarded by a null check because Init left absent
        /// parameters null.
        /// </summary>
        public void UnInit(ManagerBase parentManager) {

            // Stored again so that qrParams.UnInit receives the manager passed here.
            mManager = parentManager;

            // Removing a newly built delegate works because delegate removal matches by target and
            // method, not by delegate instance.
            if (dataMatrixEnabledParameter != null)
                dataMatrixEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(dataMatrixEnabledParameter_ValueChanged);

            // Must return the same QR-family objects Init subscribed to; detaching from a
            // different set would leave the earlier handlers attached.
            QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();

            if (qrCodeReadSetupParameters.qrCodeEnabledParameter != null) {
                qrCodeReadSetupParameters.qrCodeEnabledParameter.ValueChanged 
                    -= new ParameterValueChangedHandler(qrCodeEnabledParameter_ValueChanged);
            }
            if (qrCodeReadSetupParameters.maxiCodeEnabledParameter != null) {
                qrCodeReadSetupParameters.maxiCodeEnabledParameter.ValueChanged
                    -= new ParameterValueChangedHandler(maxiCodeEnabledParameter_ValueChanged);
            }
            if (qrCodeReadSetupParameters.aztecCodeEnabledParameter != null) {
                qrCodeReadSetupParameters.aztecCodeEnabledParameter.ValueChanged
                    -= new ParameterValueChangedHandler(aztecCodeEnabledParameter_ValueChanged);
            }
            if (qrCodeReadSetupParameters.dotCodeEnabledParameter != null) {
                qrCodeReadSetupParameters.dotCodeEnabledParameter.ValueChanged
                    -= new ParameterValueChangedHandler(dotCodeEnabledParameter_ValueChanged);
            }

            if (vericodeEnabledParameter != null)
                vericodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(vericodeEnabledParameter_ValueChanged);
            if (vericodeIsLicenseValidParameter != null)
                vericodeIsLicenseValidParameter.ValueChanged -= new ParameterValueChangedHandler(vericodeIsLicenseValidParameter_ValueChanged);
            if (usageTypeParameter != null)
                usageTypeParameter.ValueChanged -= new ParameterValueChangedHandler(usageTypeParameter_ValueChanged);

            if (code128EnabledParameter != null)
                code128EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(code128EnabledParameter_ValueChanged);
            if (code39EnabledParameter != null)
                code39EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(code39EnabledParameter_ValueChanged);
            if (interleaved2of5EnabledParameter != null)
                interleaved2of5EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(interleaved2of5EnabledParameter_ValueChanged);
            if (pharmacodeEnabledParameter != null)
                pharmacodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(pharmacodeEnabledParameter_ValueChanged);
            if (upcCodeEnabledParameter != null)
                upcCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(upcCodeEnabledParameter_ValueChanged);
            if (code93EnabledParameter != null)
                code93EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(code93EnabledParameter_ValueChanged);
            if (codabarEnabledParameter != null)
                codabarEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(codabarEnabledParameter_ValueChanged);
            if (msiEnabledParameter != null)
                msiEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(msiEnabledParameter_ValueChanged);

            if (pdf417EnabledParameter != null)
                pdf417EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(pdf417EnabledParameter_ValueChanged);
            if (microPDF417EnabledParameter != null)
                microPDF417EnabledParameter.ValueChanged -= new ParameterValueChangedHandler(microPDF417EnabledParameter_ValueChanged);
            if (rssEnabledParameter != null)
                rssEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(rssEnabledParameter_ValueChanged);
            if (eanUccCompositeEnabledParameter != null)
                eanUccCompositeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(eanUccCompositeEnabledParameter_ValueChanged);

            if (postnetEnabledParameter != null)
                postnetEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(postnetEnabledParameter_ValueChanged);
            if (planetEnabledParameter != null)
                planetEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(planetEnabledParameter_ValueChanged);
            if (japanPostEnabledParameter != null)
                japanPostEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(japanPostEnabledParameter_ValueChanged);
            if (australiaPostEnabledParameter != null)
                australiaPostEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(australiaPostEnabledParameter_ValueChanged);
            if (upuEnabledParameter != null)
                upuEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(upuEnabledParameter_ValueChanged);
            if (uspsOneCodeEnabledParameter != null)
                uspsOneCodeEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(uspsOneCodeEnabledParameter_ValueChanged);

            // The helper is shut down only after the QR-family handlers have been detached from
            // the parameters it supplied.
            qrParams.UnInit(mManager);

            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        /// <summary>
        /// Clears every symbology box, whether visible or not. Each box that actually changes
        /// raises CheckedChanged, which writes false to its parameter and forces autodiscrimination
        /// on. For the 1D, stacked and postal boxes it also recomputes the master switch; the last
        /// of those handlers sees every box clear and writes false. Boxes already clear raise
        /// nothing. The algorithm radio buttons are left alone.
        /// </summary>
        public void DisableAllSymbologies() {

            checkBoxDataMatrix.Checked = false;
            checkBoxQRCode.Checked = false;
            checkBoxMaxiCode.Checked = false;
            // Vericode is cleared even when the licence flag hides it. Its handler still writes
            // the enable switch if that exists.
            checkBoxVericode.Checked = false;
            checkBoxDotCode.Checked = false;
            checkBoxAztecCode.Checked = false;
            checkBoxCode128.Checked = false;
            checkBoxCode39.Checked = false;
            checkBoxInterleaved2of5.Checked = false;
            checkBoxPharmacode.Checked = false;
            checkBoxUPCCode.Checked = false;
            checkBoxCode93.Checked = false;
            checkBoxCodabar.Checked = false;
            checkBoxMSI.Checked = false;
            checkBoxPDF417.Checked = false;
            checkBoxMicroPDF417.Checked = false;
            checkBoxDataBar.Checked = false;
            checkBoxEANUCCComposite.Checked = false;
            checkBoxPostnet.Checked = false;
            checkBoxPlanet.Checked = false;
            checkBoxJapanPost.Checked = false;
            checkBoxAustraliaPost.Checked = false;
            checkBoxUPU.Checked = false;
            checkBoxIntelligentMailBarcode.Checked = false;
        }

        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Override of the base page's change hook. For every present parameter, it evaluates the
        /// Show expression into the control's Visible and the State expression into Enabled, each
        /// through mManager.EvaluateExpression. It writes no parameter values. Vericode gets only
        /// Enabled, because its visibility belongs to the licence flag. It ends by queueing Update
        /// through BeginInvoke.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            // Without a manager there is nothing to evaluate the expressions against, so nothing
            // changes.
            if (mManager == null)
                return;

            #region 2D Barcode

            if (dataMatrixEnabledParameter != null) {
                checkBoxDataMatrix.Visible = mManager.EvaluateExpression(dataMatrixEnabledParameter.Show, dataMatrixEnabledParameter);
                checkBoxDataMatrix.Enabled = mManager.EvaluateExpression(dataMatrixEnabledParameter.State, dataMatrixEnabledParameter);
            }

            // Fetched again so the evaluation uses the helper's current set.
            QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();

            if (qrCodeReadSetupParameters.qrCodeEnabledParameter != null) {
                checkBoxQRCode.Visible = mManager.EvaluateExpression(qrCodeReadSetupParameters.qrCodeEnabledParameter.Show, qrCodeReadSetupParameters.qrCodeEnabledParameter);
                checkBoxQRCode.Enabled = mManager.EvaluateExpression(qrCodeReadSetupParameters.qrCodeEnabledParameter.State, qrCodeReadSetupParameters.qrCodeEnabledParameter);
            }
            if (qrCodeReadSetupParameters.maxiCodeEnabledParameter != null) {
                checkBoxMaxiCode.Visible = mManager.EvaluateExpression(qrCodeReadSetupParameters.maxiCodeEnabledParameter.Show, qrCodeReadSetupParameters.maxiCodeEnabledParameter);
                checkBoxMaxiCode.Enabled = mManager.EvaluateExpression(qrCodeReadSetupParameters.maxiCodeEnabledParameter.State, qrCodeReadSetupParameters.maxiCodeEnabledParameter);
            }
            if (qrCodeReadSetupParameters.aztecCodeEnabledParameter != null) {
                checkBoxAztecCode.Visible = mManager.EvaluateExpression(qrCodeReadSetupParameters.aztecCodeEnabledParameter.Show, qrCodeReadSetupParameters.aztecCodeEnabledParameter);
                checkBoxAztecCode.Enabled = mManager.EvaluateExpression(qrCodeReadSetupParameters.aztecCodeEnabledParameter.State, qrCodeReadSetupParameters.aztecCodeEnabledParameter);
            }
            if (qrCodeReadSetupParameters.dotCodeEnabledParameter != null) {
                checkBoxDotCode.Visible = mManager.EvaluateExpression(qrCodeReadSetupParameters.dotCodeEnabledParameter.Show, qrCodeReadSetupParameters.dotCodeEnabledParameter);
                checkBoxDotCode.Enabled = mManager.EvaluateExpression(qrCodeReadSetupParameters.dotCodeEnabledParameter.State, qrCodeReadSetupParameters.dotCodeEnabledParameter);
            }

            if (vericodeEnabledParameter != null) {                
                checkBoxVericode.Enabled = mManager.EvaluateExpression(vericodeEnabledParameter.State, vericodeEnabledParameter);
            }

            // Drives the whole algorithm panel, not the individual radio buttons.
            if (usageTypeParameter != null) {
                panelAlgorithm.Visible = mManager.EvaluateExpression(usageTypeParameter.Show, usageTypeParameter);
                panelAlgorithm.Enabled = mManager.EvaluateExpression(usageTypeParameter.State, usageTypeParameter);
            }

            #endregion // 2D Barcode

            #region 1D Barcode

            if (code128EnabledParameter != null) {
                checkBoxCode128.Visible = mManager.EvaluateExpression(code128EnabledParameter.Show, code128EnabledParameter);
                checkBoxCode128.Enabled = mManager.EvaluateExpression(code128EnabledParameter.State, code128EnabledParameter);
            }
            if (code39EnabledParameter != null) {
                checkBoxCode39.Visible = mManager.EvaluateExpression(code39EnabledParameter.Show, code39EnabledParameter);
                checkBoxCode39.Enabled = mManager.EvaluateExpression(code39EnabledParameter.State, code39EnabledParameter);
            }
            if (interleaved2of5EnabledParameter != null) {
                checkBoxInterleaved2of5.Visible = mManager.EvaluateExpression(interleaved2of5EnabledParameter.Show, interleaved2of5EnabledParameter);
                checkBoxInterleaved2of5.Enabled = mManager.EvaluateExpression(interleaved2of5EnabledParameter.State, interleaved2of5EnabledParameter);
            }
            if (pharmacodeEnabledParameter != null) {
                checkBoxPharmacode.Visible = mManager.EvaluateExpression(pharmacodeEnabledParameter.Show, pharmacodeEnabledParameter);
                checkBoxPharmacode.Enabled = mManager.EvaluateExpression(pharmacodeEnabledParameter.State, pharmacodeEnabledParameter);
            }
            if (upcCodeEnabledParameter != null) {
                checkBoxUPCCode.Visible = mManager.EvaluateExpression(upcCodeEnabledParameter.Show, upcCodeEnabledParameter);
                checkBoxUPCCode.Enabled = mManager.EvaluateExpression(upcCodeEnabledParameter.State, upcCodeEnabledParameter);
            }
            if (code93EnabledParameter != null) {
                checkBoxCode93.Visible = mManager.EvaluateExpression(code93EnabledParameter.Show, code93EnabledParameter);
                checkBoxCode93.Enabled = mManager.EvaluateExpression(code93EnabledParameter.State, code93EnabledParameter);
            }
            if (codabarEnabledParameter != null) {
                checkBoxCodabar.Visible = mManager.EvaluateExpression(codabarEnabledParameter.Show, codabarEnabledParameter);
                checkBoxCodabar.Enabled = mManager.EvaluateExpression(codabarEnabledParameter.State, codabarEnabledParameter);
            }
            if (msiEnabledParameter != null) {
                checkBoxMSI.Visible = mManager.EvaluateExpression(msiEnabledParameter.Show, msiEnabledParameter);
                checkBoxMSI.Enabled = mManager.EvaluateExpression(msiEnabledParameter.State, msiEnabledParameter);
            }

            #endregion // 1D Barcode

            #region Stacked

            if (pdf417EnabledParameter != null) {
                checkBoxPDF417.Visible = mManager.EvaluateExpression(pdf417EnabledParameter.Show, pdf417EnabledParameter);
                checkBoxPDF417.Enabled = mManager.EvaluateExpression(pdf417EnabledParameter.State, pdf417EnabledParameter);
            }
            if (microPDF417EnabledParameter != null) {
                checkBoxMicroPDF417.Visible = mManager.EvaluateExpression(microPDF417EnabledParameter.Show, microPDF417EnabledParameter);
                checkBoxMicroPDF417.Enabled = mManager.EvaluateExpression(microPDF417EnabledParameter.State, microPDF417EnabledParameter);
            }
            if (rssEnabledParameter != null) {
                checkBoxDataBar.Visible = mManager.EvaluateExpression(rssEnabledParameter.Show, rssEnabledParameter);
                checkBoxDataBar.Enabled = mManager.EvaluateExpression(rssEnabledParameter.State, rssEnabledParameter);
            }
            if (eanUccCompositeEnabledParameter != null) {
                checkBoxEANUCCComposite.Visible = mManager.EvaluateExpression(eanUccCompositeEnabledParameter.Show, eanUccCompositeEnabledParameter);
                checkBoxEANUCCComposite.Enabled = mManager.EvaluateExpression(eanUccCompositeEnabledParameter.State, eanUccCompositeEnabledParameter);
            }

            #endregion // Stacked

            #region Postal
           
            if (postnetEnabledParameter != null) {
                checkBoxPostnet.Visible = mManager.EvaluateExpression(postnetEnabledParameter.Show, postnetEnabledParameter);
                checkBoxPostnet.Enabled = mManager.EvaluateExpression(postnetEnabledParameter.State, postnetEnabledParameter);
            }
            if (planetEnabledParameter != null) {
                checkBoxPlanet.Visible = mManager.EvaluateExpression(planetEnabledParameter.Show, planetEnabledParameter);
                checkBoxPlanet.Enabled = mManager.EvaluateExpression(planetEnabledParameter.State, planetEnabledParameter);
            }

            if (japanPostEnabledParameter != null) {                
                checkBoxJapanPost.Visible = mManager.EvaluateExpression(japanPostEnabledParameter.Show, japanPostEnabledParameter);
                checkBoxJapanPost.Enabled = mManager.EvaluateExpression(japanPostEnabledParameter.State, japanPostEnabledParameter);
            }

            if (australiaPostEnabledParameter != null) {
                checkBoxAustraliaPost.Visible = mManager.EvaluateExpression(australiaPostEnabledParameter.Show, australiaPostEnabledParameter);
                checkBoxAustraliaPost.Enabled = mManager.EvaluateExpression(australiaPostEnabledParameter.State, australiaPostEnabledParameter);
            }

            if (upuEnabledParameter != null) {                
                checkBoxUPU.Visible = mManager.EvaluateExpression(upuEnabledParameter.Show, upuEnabledParameter);
                checkBoxUPU.Enabled = mManager.EvaluateExpression(upuEnabledParameter.State, upuEnabledParameter);
            }

            if (uspsOneCodeEnabledParameter != null) {
                checkBoxIntelligentMailBarcode.Visible = mManager.EvaluateExpression(uspsOneCodeEnabledParameter.Show, uspsOneCodeEnabledParameter);
                checkBoxIntelligentMailBarcode.Enabled = mManager.EvaluateExpression(uspsOneCodeEnabledParameter.State, uspsOneCodeEnabledParameter);
            }

            #endregion

            // BeginInvoke queues Update on the control's UI thread and returns without waiting, so
            // the refresh happens after this handler finishes.
            BeginInvoke(new Action(Update));
        }

        #region 2D Barcode

        /// <summary>
        /// Pattern shared by every symbology check box handler: ignore seeding, force
        /// autodiscrimination on, then copy Checked into the parameter. The 2D handlers do not call
        /// TurnOn1DThread, so 2D boxes never affect the master 1D switch.
        /// </summary>
        void checkBoxDataMatrix_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            // Writing the parameter may raise its ValueChanged, whose handler sets Checked to the
            // same value. An unchanged Checked raises no further CheckedChanged, so the round trip
            // stops there.
            if (dataMatrixEnabledParameter != null)
                dataMatrixEnabledParameter.Value = checkBoxDataMatrix.Checked;
        }

        /// <summary>
        /// The QR parameter is taken from the helper's current set each time and skipped if that
        /// set has none.
        /// </summary>
        void checkBoxQRCode_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
            if (qrCodeReadSetupParameters.qrCodeEnabledParameter != null)
                qrCodeReadSetupParameters.qrCodeEnabledParameter.Value = checkBoxQRCode.Checked;
        }

        /// <summary>
        /// Same as the QR handler, for MaxiCode.
        /// </summary>
        void checkBoxMaxiCode_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
            if (qrCodeReadSetupParameters.maxiCodeEnabledParameter != null)
                qrCodeReadSetupParameters.maxiCodeEnabledParameter.Value = checkBoxMaxiCode.Checked;
        }

        /// <summary>
        /// Same as the QR handler, for DotCode.
        /// </summary>
        void checkBoxDotCode_CheckedChanged(object sender, EventArgs e)
        {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
            if (qrCodeReadSetupParameters.dotCodeEnabledParameter != null)
                qrCodeReadSetupParameters.dotCodeEnabledParameter.Value = checkBoxDotCode.Checked;
        }

        /// <summary>
        /// Writes the enable switch even though the box's visibility is governed by the licence
        /// flag.
        /// </summary>
        void checkBoxVericode_CheckedChanged(object sender, EventArgs e) {
            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (vericodeEnabledParameter != null)
                vericodeEnabledParameter.Value = checkBoxVericode.Checked;
        }

        /// <summary>
        /// Same as the QR handler, for Aztec.
        /// </summary>
        void checkBoxAztecCode_CheckedChanged(object sender, System.EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
            if (qrCodeReadSetupParameters.aztecCodeEnabledParameter != null)
                qrCodeReadSetupParameters.aztecCodeEnabledParameter.Value = checkBoxAztecCode.Checked;
        }

        #endregion // 2D Barcode

        #region Algorithm

        /// <summary>
        /// Writes the chosen algorithm into usageTypeParameter, using the value Items2Val holds for
        /// the item name, cast to Int32. It ignores sender and reads both buttons' current state.
        /// IDMax wins if both read as checked, and nothing is written when neither is checked or
        /// the name is missing. It does not consult initializing, so the Checked assignments in
        /// Init and in usageTypeParameter_ValueChanged also reach it.
        /// </summary>
        void radioButtonAlgorithm_CheckedChanged(object sender, EventArgs e) {

            if (radioButtonIDMax.Checked && usageTypeParameter.Items2Val.Contains("IDMax")) {
                usageTypeParameter.Value = (Int32)usageTypeParameter.Items2Val["IDMax"];
                return;
            }
            if (radioButtonIDQuick.Checked && usageTypeParameter.Items2Val.Contains("IDQuick"))
                usageTypeParameter.Value = (Int32)usageTypeParameter.Items2Val["IDQuick"];
        }

        #endregion // Algorithm

        #region 1D Barcode

        /// <summary>
        /// Linear, stacked and postal handlers end with a TurnOn1DThread call so the master 1D
        /// switch follows the boxes.
        /// </summary>
        void checkBoxCode128_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (code128EnabledParameter != null)
                code128EnabledParameter.Value = checkBoxCode128.Checked;

            // Runs after the parameter write. For example, clearing Code 128 while Codabar stays
            // checked leaves the master switch true.
            TurnOn1DThread();
        }

        void checkBoxCode39_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (code39EnabledParameter != null)
                code39EnabledParameter.Value = checkBoxCode39.Checked;

            TurnOn1DThread();
        }

        void checkBoxInterleaved2of5_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (interleaved2of5EnabledParameter != null)
                interleaved2of5EnabledParameter.Value = checkBoxInterleaved2of5.Checked;

            TurnOn1DThread();
        }

        void checkBoxPharmacode_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (pharmacodeEnabledParameter != null)
                pharmacodeEnabledParameter.Value = checkBoxPharmacode.Checked;

            TurnOn1DThread();
        }

        void checkBoxUPCCode_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (upcCodeEnabledParameter != null)
                upcCodeEnabledParameter.Value = checkBoxUPCCode.Checked;

            TurnOn1DThread();
        }

        void checkBoxCode93_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (code93EnabledParameter != null)
                code93EnabledParameter.Value = checkBoxCode93.Checked;

            TurnOn1DThread();
        }

        void checkBoxCodabar_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (codabarEnabledParameter != null)
                codabarEnabledParameter.Value = checkBoxCodabar.Checked;

            TurnOn1DThread();
        }

        void checkBoxMSI_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (msiEnabledParameter != null)
                msiEnabledParameter.Value = checkBoxMSI.Checked;

            TurnOn1DThread();
        }

        /// <summary>
        /// Sets the master 1D switch to the OR of the eight linear, four stacked and six postal
        /// check boxes; the 2D boxes play no part. It reads Checked rather than the parameters, so
        /// a box hidden because its parameter is absent counts with whatever Checked it holds. Does
        /// nothing when the device has no master switch.
        /// </summary>
        void TurnOn1DThread() {
            // Example: if only PDF417 is checked the result is true, and if all eighteen are clear
            // it is false.
            if (oneDBarcodeEnabledParameter != null)
                oneDBarcodeEnabledParameter.Value = (checkBoxCode128.Checked || checkBoxCode39.Checked ||
                    checkBoxInterleaved2of5.Checked || checkBoxPharmacode.Checked || checkBoxUPCCode.Checked || checkBoxCode93.Checked ||
                    checkBoxCodabar.Checked || checkBoxMSI.Checked || checkBoxPDF417.Checked || checkBoxMicroPDF417.Checked ||
                    checkBoxDataBar.Checked || checkBoxEANUCCComposite.Checked ||
                    checkBoxPostnet.Checked || checkBoxPlanet.Checked || checkBoxJapanPost.Checked || checkBoxAustraliaPost.Checked ||
                    checkBoxUPU.Checked || checkBoxIntelligentMailBarcode.Checked);
        }

        #endregion // 1D Barcode

        #region Stacked

        /// <summary>
        /// Stacked handlers follow the linear pattern, including the final recompute of the master
        /// switch.
        /// </summary>
        void checkBoxPDF417_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (pdf417EnabledParameter != null)
                pdf417EnabledParameter.Value = checkBoxPDF417.Checked;

            TurnOn1DThread();
        }

        void checkBoxMicroPDF417_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (microPDF417EnabledParameter != null)
                microPDF417EnabledParameter.Value = checkBoxMicroPDF417.Checked;

            TurnOn1DThread();
        }

        /// <summary>
        /// Handler for the DataBar box, which writes the RSS parameter.
        /// </summary>
        void checkBoxRSS_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (rssEnabledParameter != null)
                rssEnabledParameter.Value = checkBoxDataBar.Checked;

            TurnOn1DThread();
        }

        void checkBoxEANUCCComposite_CheckedChanged(object sender, EventArgs e)
        {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (eanUccCompositeEnabledParameter != null)
                eanUccCompositeEnabledParameter.Value = checkBoxEANUCCComposite.Checked;

            TurnOn1DThread();
        }

        #endregion // Stacked

        #region Postal

        /// <summary>
        /// Postal handlers follow the linear pattern, so checking any postal box also sets the
        /// master 1D switch true.
        /// </summary>
        void checkBoxPostnet_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (postnetEnabledParameter != null)
                postnetEnabledParameter.Value = checkBoxPostnet.Checked;

            TurnOn1DThread();
        }

        void checkBoxPlanet_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (planetEnabledParameter != null)
                planetEnabledParameter.Value = checkBoxPlanet.Checked;

            TurnOn1DThread();
        }

        void checkBoxJapanPost_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (japanPostEnabledParameter != null)
                japanPostEnabledParameter.Value = checkBoxJapanPost.Checked;

            TurnOn1DThread();
        }

        void checkBoxAustraliaPost_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (australiaPostEnabledParameter != null)
                australiaPostEnabledParameter.Value = checkBoxAustraliaPost.Checked;

            TurnOn1DThread();
        }

        void checkBoxUPU_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (upuEnabledParameter != null)
                upuEnabledParameter.Value = checkBoxUPU.Checked;

            TurnOn1DThread();
        }

        /// <summary>
        /// Handler for checkBoxIntelligentMailBarcode, which writes the USPS OneCode parameter.
        /// </summary>
        void checkBoxUSPSOneCode_CheckedChanged(object sender, EventArgs e) {

            if (initializing)
                return;

            if (autoDiscriminationParameter != null)
                autoDiscriminationParameter.Value = true;

            if (uspsOneCodeEnabledParameter != null)
                uspsOneCodeEnabledParameter.Value = checkBoxIntelligentMailBarcode.Checked;

            TurnOn1DThread();
        }

        #endregion // Postal

        #region Parameter Changed

        #region 2D Barcode

        /// <summary>
        /// Parameter-to-box direction: mirrors the new value into the box unless the page is
        /// disposed. If the box changes and Init is not running, its CheckedChanged handler writes
        /// the same value back and forces autodiscrimination on.
        /// </summary>
        void dataMatrixEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxDataMatrix.Checked = dataMatrixEnabledParameter.Value;
        }

        /// <summary>
        /// Re-reads the QR parameter from the helper's current set rather than using sender.
        /// </summary>
        void qrCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed) {
                QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
                checkBoxQRCode.Checked = qrCodeReadSetupParameters.qrCodeEnabledParameter.Value;
            }
        }

        void maxiCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed) {
                QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
                checkBoxMaxiCode.Checked = qrCodeReadSetupParameters.maxiCodeEnabledParameter.Value;
            }
        }

        void aztecCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed) {
                QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
                checkBoxAztecCode.Checked = qrCodeReadSetupParameters.aztecCodeEnabledParameter.Value;
            }
        }

        void dotCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {

            if (!IsDisposed) {
                QRCodeReadSetupParameters qrCodeReadSetupParameters = qrParams.GetParametersForCurrentSetup();
                checkBoxDotCode.Checked = qrCodeReadSetupParameters.dotCodeEnabledParameter.Value;
            }
        }

        /// <summary>
        /// Mirrors the enable switch only. Visibility is left to the licence flag.
        /// </summary>
        void vericodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxVericode.Checked = vericodeEnabledParameter.Value;
        }

        /// <summary>
        /// Only checkBoxVericode.Visible follows the licence flag here. The 2D panel and the
        /// additional 2D box keep what Init decided.
        /// </summary>
        void vericodeIsLicenseValidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed) {
                checkBoxVericode.Visible = vericodeIsLicenseValidParameter.Value;
            }
        }

        /// <summary>
        /// Uses the same mapping from item name to radio button as Init. Checking a button here
        /// also runs radioButtonAlgorithm_CheckedChanged, which writes the corresponding value back
        /// into the parameter.
        /// </summary>
        void usageTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {


            switch(usageTypeParameter.ValueDescription) {
                case "IDMax":
                    radioButtonIDMax.Checked = true;
                    break;
                case "IDQuick":
                    radioButtonIDQuick.Checked = true;
                    break;
                default:
                    radioButtonIDMax.Checked = radioButtonIDQuick.Checked = false;
                    break;
            }
        }

        #endregion // 2D Barcode

        #region 1D Barcode

        /// <summary>
        /// 1D mirrors. They do not recompute the master switch themselves; that happens through the
        /// check box handler when Checked actually changes.
        /// </summary>
        void code128EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxCode128.Checked = code128EnabledParameter.Value;
        }

        void code39EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxCode39.Checked = code39EnabledParameter.Value;
        }

        void interleaved2of5EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxInterleaved2of5.Checked = interleaved2of5EnabledParameter.Value;
        }

        void pharmacodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxPharmacode.Checked = pharmacodeEnabledParameter.Value;
        }

        void upcCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxUPCCode.Checked = upcCodeEnabledParameter.Value;
        }

        void code93EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxCode93.Checked = code93EnabledParameter.Value;
        }

        void codabarEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxCodabar.Checked = codabarEnabledParameter.Value;
        }

        void msiEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxMSI.Checked = msiEnabledParameter.Value;
        }

        #endregion // 1D Barcode

        #region Stacked

        /// <summary>
        /// Stacked mirrors, with the same disposal check and round trip as the others.
        /// </summary>
        void pdf417EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxPDF417.Checked = pdf417EnabledParameter.Value;
        }

        void microPDF417EnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxMicroPDF417.Checked = microPDF417EnabledParameter.Value;
        }

        void rssEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxDataBar.Checked = rssEnabledParameter.Value;
        }

        void eanUccCompositeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxEANUCCComposite.Checked = eanUccCompositeEnabledParameter.Value;
        }

        #endregion // Stacked

        #region Postal

        /// <summary>
        /// Postal mirrors, with the same disposal check and round trip as the others.
        /// </summary>
        void postnetEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxPostnet.Checked = postnetEnabledParameter.Value;
        }

        void planetEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxPlanet.Checked = planetEnabledParameter.Value;
        }

        void japanPostEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxJapanPost.Checked = japanPostEnabledParameter.Value;
        }

        void australiaPostEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxAustraliaPost.Checked = australiaPostEnabledParameter.Value;
        }

        void upuEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxUPU.Checked = upuEnabledParameter.Value;
        }

        void uspsOneCodeEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {

            if (!IsDisposed)
                checkBoxIntelligentMailBarcode.Checked = uspsOneCodeEnabledParameter.Value;
        }

        #endregion // Postal

        /// <summary>
        /// Re-applies the DPM_IDMax test from Init whenever the licence list changes, so the
        /// algorithm box can become enabled or disabled while the page is open.
        /// </summary>
        void enabledLicensesParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            Match m = Regex.Match(enabledLicensesParameter.Value, @"(?<!\()DPM_IDMax(?!\))");
            if (m.Success)
                groupBoxAlgorithm.Enabled = true;
            else
                groupBoxAlgorithm.Enabled = false;
        }

        #endregion // Parameter Changed

        /// <summary>
        /// Context menu entry, bound to Ctrl+D, that clears every symbology box.
        /// </summary>
        private void disableAllToolStripMenuItem_Click(object sender, EventArgs e) {
            DisableAllSymbologies();
        }

        #endregion // Private Methods

        #region Windows Generated Code

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base control's
        /// own disposal.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. A back panel holds four top-docked group panels, positioned with
        /// 2D at the top, then 1D, stacked and postal. Every check box's CheckedChanged is wired
        /// here, the two radio buttons share one handler, and the page's ContextMenuStrip is the
        /// Disable All menu. The placeholder captions set here are replaced by SetLanguage.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripDisableAll = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.disableAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelPostal = new System.Windows.Forms.Panel();
            this.groupBoxPostal = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelPostal = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxPostnet = new System.Windows.Forms.CheckBox();
            this.checkBoxPlanet = new System.Windows.Forms.CheckBox();
            this.panel4StateCode = new System.Windows.Forms.Panel();
            this.groupBox4StateCode = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel4StateCode = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxJapanPost = new System.Windows.Forms.CheckBox();
            this.checkBoxAustraliaPost = new System.Windows.Forms.CheckBox();
            this.checkBoxUPU = new System.Windows.Forms.CheckBox();
            this.checkBoxIntelligentMailBarcode = new System.Windows.Forms.CheckBox();
            this.panelStacked = new System.Windows.Forms.Panel();
            this.groupBoxStacked = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelStacked = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxPDF417 = new System.Windows.Forms.CheckBox();
            this.checkBoxMicroPDF417 = new System.Windows.Forms.CheckBox();
            this.checkBoxDataBar = new System.Windows.Forms.CheckBox();
            this.checkBoxEANUCCComposite = new System.Windows.Forms.CheckBox();
            this.panel1D = new System.Windows.Forms.Panel();
            this.groupBox1D = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1D = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxCode128 = new System.Windows.Forms.CheckBox();
            this.checkBoxCode39 = new System.Windows.Forms.CheckBox();
            this.checkBoxInterleaved2of5 = new System.Windows.Forms.CheckBox();
            this.checkBoxPharmacode = new System.Windows.Forms.CheckBox();
            this.checkBoxUPCCode = new System.Windows.Forms.CheckBox();
            this.checkBoxCode93 = new System.Windows.Forms.CheckBox();
            this.checkBoxCodabar = new System.Windows.Forms.CheckBox();
            this.checkBoxMSI = new System.Windows.Forms.CheckBox();
            this.panel2D = new System.Windows.Forms.Panel();
            this.groupBox2D = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2dGroup = new System.Windows.Forms.TableLayoutPanel();
            this.gbIdQuickAndMax = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2D = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxDataMatrix = new System.Windows.Forms.CheckBox();
            this.checkBoxQRCode = new System.Windows.Forms.CheckBox();
            this.panelAlgorithm = new System.Windows.Forms.Panel();
            this.groupBoxAlgorithm = new System.Windows.Forms.GroupBox();
            this.radioButtonIDQuick = new System.Windows.Forms.RadioButton();
            this.radioButtonIDMax = new System.Windows.Forms.RadioButton();
            this.groupBoxAdditoinal2D = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxDotCode = new System.Windows.Forms.CheckBox();
            this.checkBoxAztecCode = new System.Windows.Forms.CheckBox();
            this.checkBoxVericode = new System.Windows.Forms.CheckBox();
            this.checkBoxMaxiCode = new System.Windows.Forms.CheckBox();
            this.contextMenuStripDisableAll.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.panelPostal.SuspendLayout();
            this.groupBoxPostal.SuspendLayout();
            this.flowLayoutPanelPostal.SuspendLayout();
            this.panel4StateCode.SuspendLayout();
            this.groupBox4StateCode.SuspendLayout();
            this.flowLayoutPanel4StateCode.SuspendLayout();
            this.panelStacked.SuspendLayout();
            this.groupBoxStacked.SuspendLayout();
            this.flowLayoutPanelStacked.SuspendLayout();
            this.panel1D.SuspendLayout();
            this.groupBox1D.SuspendLayout();
            this.flowLayoutPanel1D.SuspendLayout();
            this.panel2D.SuspendLayout();
            this.groupBox2D.SuspendLayout();
            this.tableLayoutPanel2dGroup.SuspendLayout();
            this.gbIdQuickAndMax.SuspendLayout();
            this.flowLayoutPanel2D.SuspendLayout();
            this.panelAlgorithm.SuspendLayout();
            this.groupBoxAlgorithm.SuspendLayout();
            this.groupBoxAdditoinal2D.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripDisableAll
            // 
            this.contextMenuStripDisableAll.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.disableAllToolStripMenuItem});
            this.contextMenuStripDisableAll.Name = "contextMenuStrip1";
            this.contextMenuStripDisableAll.ShowImageMargin = false;
            this.contextMenuStripDisableAll.Size = new System.Drawing.Size(218, 26);
            // 
            // disableAllToolStripMenuItem
            // 
            this.disableAllToolStripMenuItem.Name = "disableAllToolStripMenuItem";
            this.disableAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.disableAllToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.disableAllToolStripMenuItem.Text = "Disable All Symbologies";
            this.disableAllToolStripMenuItem.Click += new System.EventHandler(this.disableAllToolStripMenuItem_Click);
            // 
            // panelBack
            // 
            this.panelBack.AutoSize = true;
            this.panelBack.Controls.Add(this.panelPostal);
            this.panelBack.Controls.Add(this.panelStacked);
            this.panelBack.Controls.Add(this.panel1D);
            this.panelBack.Controls.Add(this.panel2D);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(437, 530);
            this.panelBack.TabIndex = 14;
            // 
            // panelPostal
            // 
            this.panelPostal.Controls.Add(this.groupBoxPostal);
            this.panelPostal.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPostal.Location = new System.Drawing.Point(0, 367);
            this.panelPostal.Name = "panelPostal";
            this.panelPostal.Size = new System.Drawing.Size(437, 153);
            this.panelPostal.TabIndex = 16;
            // 
            // groupBoxPostal
            // 
            this.groupBoxPostal.Controls.Add(this.flowLayoutPanelPostal);
            this.groupBoxPostal.Controls.Add(this.panel4StateCode);
            this.groupBoxPostal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPostal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPostal.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPostal.Name = "groupBoxPostal";
            this.groupBoxPostal.Size = new System.Drawing.Size(437, 153);
            this.groupBoxPostal.TabIndex = 0;
            this.groupBoxPostal.TabStop = false;
            this.groupBoxPostal.Text = "Postal";
            // 
            // flowLayoutPanelPostal
            // 
            this.flowLayoutPanelPostal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelPostal.Controls.Add(this.checkBoxPostnet);
            this.flowLayoutPanelPostal.Controls.Add(this.checkBoxPlanet);
            this.flowLayoutPanelPostal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelPostal.Location = new System.Drawing.Point(24, 16);
            this.flowLayoutPanelPostal.Name = "flowLayoutPanelPostal";
            this.flowLayoutPanelPostal.Size = new System.Drawing.Size(170, 54);
            this.flowLayoutPanelPostal.TabIndex = 25;
            // 
            // checkBoxPostnet
            // 
            this.checkBoxPostnet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPostnet.Location = new System.Drawing.Point(0, 0);
            this.checkBoxPostnet.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxPostnet.Name = "checkBoxPostnet";
            this.checkBoxPostnet.Size = new System.Drawing.Size(128, 24);
            this.checkBoxPostnet.TabIndex = 3;
            this.checkBoxPostnet.Text = "postnet";
            this.checkBoxPostnet.CheckedChanged += new System.EventHandler(this.checkBoxPostnet_CheckedChanged);
            // 
            // checkBoxPlanet
            // 
            this.checkBoxPlanet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPlanet.Location = new System.Drawing.Point(0, 27);
            this.checkBoxPlanet.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxPlanet.Name = "checkBoxPlanet";
            this.checkBoxPlanet.Size = new System.Drawing.Size(128, 24);
            this.checkBoxPlanet.TabIndex = 5;
            this.checkBoxPlanet.Text = "planet";
            this.checkBoxPlanet.CheckedChanged += new System.EventHandler(this.checkBoxPlanet_CheckedChanged);
            // 
            // panel4StateCode
            // 
            this.panel4StateCode.Controls.Add(this.groupBox4StateCode);
            this.panel4StateCode.Location = new System.Drawing.Point(230, 12);
            this.panel4StateCode.Name = "panel4StateCode";
            this.panel4StateCode.Size = new System.Drawing.Size(194, 136);
            this.panel4StateCode.TabIndex = 24;
            // 
            // groupBox4StateCode
            // 
            this.groupBox4StateCode.Controls.Add(this.flowLayoutPanel4StateCode);
            this.groupBox4StateCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4StateCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox4StateCode.Location = new System.Drawing.Point(0, 0);
            this.groupBox4StateCode.Name = "groupBox4StateCode";
            this.groupBox4StateCode.Size = new System.Drawing.Size(194, 136);
            this.groupBox4StateCode.TabIndex = 12;
            this.groupBox4StateCode.TabStop = false;
            this.groupBox4StateCode.Text = "4";
            // 
            // flowLayoutPanel4StateCode
            // 
            this.flowLayoutPanel4StateCode.AutoSize = true;
            this.flowLayoutPanel4StateCode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel4StateCode.Controls.Add(this.checkBoxJapanPost);
            this.flowLayoutPanel4StateCode.Controls.Add(this.checkBoxAustraliaPost);
            this.flowLayoutPanel4StateCode.Controls.Add(this.checkBoxUPU);
            this.flowLayoutPanel4StateCode.Controls.Add(this.checkBoxIntelligentMailBarcode);
            this.flowLayoutPanel4StateCode.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel4StateCode.Location = new System.Drawing.Point(24, 16);
            this.flowLayoutPanel4StateCode.Name = "flowLayoutPanel4StateCode";
            this.flowLayoutPanel4StateCode.Size = new System.Drawing.Size(146, 116);
            this.flowLayoutPanel4StateCode.TabIndex = 24;
            // 
            // checkBoxJapanPost
            // 
            this.checkBoxJapanPost.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxJapanPost.Location = new System.Drawing.Point(0, 0);
            this.checkBoxJapanPost.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxJapanPost.Name = "checkBoxJapanPost";
            this.checkBoxJapanPost.Size = new System.Drawing.Size(146, 26);
            this.checkBoxJapanPost.TabIndex = 4;
            this.checkBoxJapanPost.Text = "japan";
            this.checkBoxJapanPost.CheckedChanged += new System.EventHandler(this.checkBoxJapanPost_CheckedChanged);
            // 
            // checkBoxAustraliaPost
            // 
            this.checkBoxAustraliaPost.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAustraliaPost.Location = new System.Drawing.Point(0, 29);
            this.checkBoxAustraliaPost.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxAustraliaPost.Name = "checkBoxAustraliaPost";
            this.checkBoxAustraliaPost.Size = new System.Drawing.Size(146, 26);
            this.checkBoxAustraliaPost.TabIndex = 6;
            this.checkBoxAustraliaPost.Text = "australian";
            this.checkBoxAustraliaPost.CheckedChanged += new System.EventHandler(this.checkBoxAustraliaPost_CheckedChanged);
            // 
            // checkBoxUPU
            // 
            this.checkBoxUPU.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxUPU.Location = new System.Drawing.Point(0, 58);
            this.checkBoxUPU.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxUPU.Name = "checkBoxUPU";
            this.checkBoxUPU.Size = new System.Drawing.Size(146, 26);
            this.checkBoxUPU.TabIndex = 7;
            this.checkBoxUPU.Text = "upu";
            this.checkBoxUPU.CheckedChanged += new System.EventHandler(this.checkBoxUPU_CheckedChanged);
            // 
            // checkBoxIntelligentMailBarcode
            // 
            this.checkBoxIntelligentMailBarcode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxIntelligentMailBarcode.Location = new System.Drawing.Point(0, 87);
            this.checkBoxIntelligentMailBarcode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxIntelligentMailBarcode.Name = "checkBoxIntelligentMailBarcode";
            this.checkBoxIntelligentMailBarcode.Size = new System.Drawing.Size(146, 26);
            this.checkBoxIntelligentMailBarcode.TabIndex = 23;
            this.checkBoxIntelligentMailBarcode.Text = "intelligentmailbarcode";
            this.checkBoxIntelligentMailBarcode.CheckedChanged += new System.EventHandler(this.checkBoxUSPSOneCode_CheckedChanged);
            // 
            // panelStacked
            // 
            this.panelStacked.Controls.Add(this.groupBoxStacked);
            this.panelStacked.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStacked.Location = new System.Drawing.Point(0, 275);
            this.panelStacked.Name = "panelStacked";
            this.panelStacked.Size = new System.Drawing.Size(437, 92);
            this.panelStacked.TabIndex = 15;
            // 
            // groupBoxStacked
            // 
            this.groupBoxStacked.Controls.Add(this.flowLayoutPanelStacked);
            this.groupBoxStacked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStacked.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxStacked.Location = new System.Drawing.Point(0, 0);
            this.groupBoxStacked.Name = "groupBoxStacked";
            this.groupBoxStacked.Size = new System.Drawing.Size(437, 92);
            this.groupBoxStacked.TabIndex = 0;
            this.groupBoxStacked.TabStop = false;
            this.groupBoxStacked.Text = "Stacked";
            // 
            // flowLayoutPanelStacked
            // 
            this.flowLayoutPanelStacked.Controls.Add(this.checkBoxPDF417);
            this.flowLayoutPanelStacked.Controls.Add(this.checkBoxMicroPDF417);
            this.flowLayoutPanelStacked.Controls.Add(this.checkBoxDataBar);
            this.flowLayoutPanelStacked.Controls.Add(this.checkBoxEANUCCComposite);
            this.flowLayoutPanelStacked.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelStacked.Location = new System.Drawing.Point(24, 16);
            this.flowLayoutPanelStacked.Name = "flowLayoutPanelStacked";
            this.flowLayoutPanelStacked.Size = new System.Drawing.Size(400, 67);
            this.flowLayoutPanelStacked.TabIndex = 7;
            // 
            // checkBoxPDF417
            // 
            this.checkBoxPDF417.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPDF417.Location = new System.Drawing.Point(0, 0);
            this.checkBoxPDF417.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxPDF417.Name = "checkBoxPDF417";
            this.checkBoxPDF417.Size = new System.Drawing.Size(185, 24);
            this.checkBoxPDF417.TabIndex = 3;
            this.checkBoxPDF417.Text = "pdf417";
            this.checkBoxPDF417.CheckedChanged += new System.EventHandler(this.checkBoxPDF417_CheckedChanged);
            // 
            // checkBoxMicroPDF417
            // 
            this.checkBoxMicroPDF417.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMicroPDF417.Location = new System.Drawing.Point(0, 27);
            this.checkBoxMicroPDF417.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxMicroPDF417.Name = "checkBoxMicroPDF417";
            this.checkBoxMicroPDF417.Size = new System.Drawing.Size(128, 24);
            this.checkBoxMicroPDF417.TabIndex = 5;
            this.checkBoxMicroPDF417.Text = "micropdf417";
            this.checkBoxMicroPDF417.CheckedChanged += new System.EventHandler(this.checkBoxMicroPDF417_CheckedChanged);
            // 
            // checkBoxDataBar
            // 
            this.checkBoxDataBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxDataBar.Location = new System.Drawing.Point(185, 0);
            this.checkBoxDataBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxDataBar.Name = "checkBoxDataBar";
            this.checkBoxDataBar.Size = new System.Drawing.Size(128, 24);
            this.checkBoxDataBar.TabIndex = 4;
            this.checkBoxDataBar.Text = "databar";
            this.checkBoxDataBar.CheckedChanged += new System.EventHandler(this.checkBoxRSS_CheckedChanged);
            // 
            // checkBoxEANUCCComposite
            // 
            this.checkBoxEANUCCComposite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxEANUCCComposite.Location = new System.Drawing.Point(185, 27);
            this.checkBoxEANUCCComposite.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxEANUCCComposite.Name = "checkBoxEANUCCComposite";
            this.checkBoxEANUCCComposite.Size = new System.Drawing.Size(128, 24);
            this.checkBoxEANUCCComposite.TabIndex = 6;
            this.checkBoxEANUCCComposite.Text = "eanucc";
            this.checkBoxEANUCCComposite.UseVisualStyleBackColor = true;
            this.checkBoxEANUCCComposite.CheckedChanged += new System.EventHandler(this.checkBoxEANUCCComposite_CheckedChanged);
            // 
            // panel1D
            // 
            this.panel1D.Controls.Add(this.groupBox1D);
            this.panel1D.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1D.Location = new System.Drawing.Point(0, 146);
            this.panel1D.Name = "panel1D";
            this.panel1D.Size = new System.Drawing.Size(437, 129);
            this.panel1D.TabIndex = 14;
            // 
            // groupBox1D
            // 
            this.groupBox1D.Controls.Add(this.flowLayoutPanel1D);
            this.groupBox1D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1D.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1D.Location = new System.Drawing.Point(0, 0);
            this.groupBox1D.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1D.Name = "groupBox1D";
            this.groupBox1D.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1D.Size = new System.Drawing.Size(437, 129);
            this.groupBox1D.TabIndex = 0;
            this.groupBox1D.TabStop = false;
            this.groupBox1D.Text = "1D";
            // 
            // flowLayoutPanel1D
            // 
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxCode128);
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxCode39);
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxInterleaved2of5);
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxPharmacode);
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxUPCCode);
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxCode93);
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxCodabar);
            this.flowLayoutPanel1D.Controls.Add(this.checkBoxMSI);
            this.flowLayoutPanel1D.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1D.Location = new System.Drawing.Point(24, 16);
            this.flowLayoutPanel1D.Name = "flowLayoutPanel1D";
            this.flowLayoutPanel1D.Size = new System.Drawing.Size(400, 108);
            this.flowLayoutPanel1D.TabIndex = 24;
            // 
            // checkBoxCode128
            // 
            this.checkBoxCode128.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCode128.Location = new System.Drawing.Point(0, 0);
            this.checkBoxCode128.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxCode128.Name = "checkBoxCode128";
            this.checkBoxCode128.Size = new System.Drawing.Size(128, 24);
            this.checkBoxCode128.TabIndex = 3;
            this.checkBoxCode128.Text = "code128";
            this.checkBoxCode128.CheckedChanged += new System.EventHandler(this.checkBoxCode128_CheckedChanged);
            // 
            // checkBoxCode39
            // 
            this.checkBoxCode39.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCode39.Location = new System.Drawing.Point(0, 27);
            this.checkBoxCode39.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxCode39.Name = "checkBoxCode39";
            this.checkBoxCode39.Size = new System.Drawing.Size(128, 24);
            this.checkBoxCode39.TabIndex = 5;
            this.checkBoxCode39.Text = "code39";
            this.checkBoxCode39.CheckedChanged += new System.EventHandler(this.checkBoxCode39_CheckedChanged);
            // 
            // checkBoxInterleaved2of5
            // 
            this.checkBoxInterleaved2of5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxInterleaved2of5.Location = new System.Drawing.Point(0, 54);
            this.checkBoxInterleaved2of5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxInterleaved2of5.Name = "checkBoxInterleaved2of5";
            this.checkBoxInterleaved2of5.Size = new System.Drawing.Size(185, 24);
            this.checkBoxInterleaved2of5.TabIndex = 7;
            this.checkBoxInterleaved2of5.Text = "interleaved2of5";
            this.checkBoxInterleaved2of5.CheckedChanged += new System.EventHandler(this.checkBoxInterleaved2of5_CheckedChanged);
            // 
            // checkBoxPharmacode
            // 
            this.checkBoxPharmacode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPharmacode.Location = new System.Drawing.Point(0, 81);
            this.checkBoxPharmacode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxPharmacode.Name = "checkBoxPharmacode";
            this.checkBoxPharmacode.Size = new System.Drawing.Size(128, 24);
            this.checkBoxPharmacode.TabIndex = 23;
            this.checkBoxPharmacode.Text = "pharmacode";
            this.checkBoxPharmacode.CheckedChanged += new System.EventHandler(this.checkBoxPharmacode_CheckedChanged);
            // 
            // checkBoxUPCCode
            // 
            this.checkBoxUPCCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxUPCCode.Location = new System.Drawing.Point(185, 0);
            this.checkBoxUPCCode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxUPCCode.Name = "checkBoxUPCCode";
            this.checkBoxUPCCode.Size = new System.Drawing.Size(128, 24);
            this.checkBoxUPCCode.TabIndex = 4;
            this.checkBoxUPCCode.Text = "upc";
            this.checkBoxUPCCode.CheckedChanged += new System.EventHandler(this.checkBoxUPCCode_CheckedChanged);
            // 
            // checkBoxCode93
            // 
            this.checkBoxCode93.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCode93.Location = new System.Drawing.Point(185, 27);
            this.checkBoxCode93.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxCode93.Name = "checkBoxCode93";
            this.checkBoxCode93.Size = new System.Drawing.Size(128, 24);
            this.checkBoxCode93.TabIndex = 6;
            this.checkBoxCode93.Text = "code93";
            this.checkBoxCode93.CheckedChanged += new System.EventHandler(this.checkBoxCode93_CheckedChanged);
            // 
            // checkBoxCodabar
            // 
            this.checkBoxCodabar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCodabar.Location = new System.Drawing.Point(185, 54);
            this.checkBoxCodabar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxCodabar.Name = "checkBoxCodabar";
            this.checkBoxCodabar.Size = new System.Drawing.Size(128, 24);
            this.checkBoxCodabar.TabIndex = 7;
            this.checkBoxCodabar.Text = "codabar";
            this.checkBoxCodabar.CheckedChanged += new System.EventHandler(this.checkBoxCodabar_CheckedChanged);
            // 
            // checkBoxMSI
            // 
            this.checkBoxMSI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMSI.Location = new System.Drawing.Point(185, 81);
            this.checkBoxMSI.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxMSI.Name = "checkBoxMSI";
            this.checkBoxMSI.Size = new System.Drawing.Size(128, 24);
            this.checkBoxMSI.TabIndex = 24;
            this.checkBoxMSI.Text = "msi";
            this.checkBoxMSI.CheckedChanged += new System.EventHandler(this.checkBoxMSI_CheckedChanged);
            // 
            // panel2D
            // 
            this.panel2D.Controls.Add(this.groupBox2D);
            this.panel2D.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2D.Location = new System.Drawing.Point(0, 0);
            this.panel2D.Name = "panel2D";
            this.panel2D.Size = new System.Drawing.Size(437, 146);
            this.panel2D.TabIndex = 14;
            // 
            // groupBox2D
            // 
            this.groupBox2D.Controls.Add(this.tableLayoutPanel2dGroup);
            this.groupBox2D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2D.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2D.Location = new System.Drawing.Point(0, 0);
            this.groupBox2D.Name = "groupBox2D";
            this.groupBox2D.Size = new System.Drawing.Size(437, 146);
            this.groupBox2D.TabIndex = 0;
            this.groupBox2D.TabStop = false;
            this.groupBox2D.Text = "2D";
            // 
            // tableLayoutPanel2dGroup
            // 
            this.tableLayoutPanel2dGroup.ColumnCount = 2;
            this.tableLayoutPanel2dGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2dGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2dGroup.Controls.Add(this.gbIdQuickAndMax, 0, 0);
            this.tableLayoutPanel2dGroup.Controls.Add(this.groupBoxAdditoinal2D, 1, 0);
            this.tableLayoutPanel2dGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2dGroup.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2dGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2dGroup.Name = "tableLayoutPanel2dGroup";
            this.tableLayoutPanel2dGroup.RowCount = 1;
            this.tableLayoutPanel2dGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2dGroup.Size = new System.Drawing.Size(431, 127);
            this.tableLayoutPanel2dGroup.TabIndex = 16;
            // 
            // gbIdQuickAndMax
            // 
            this.gbIdQuickAndMax.Controls.Add(this.flowLayoutPanel2D);
            this.gbIdQuickAndMax.Controls.Add(this.panelAlgorithm);
            this.gbIdQuickAndMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbIdQuickAndMax.Location = new System.Drawing.Point(3, 3);
            this.gbIdQuickAndMax.Name = "gbIdQuickAndMax";
            this.gbIdQuickAndMax.Size = new System.Drawing.Size(260, 121);
            this.gbIdQuickAndMax.TabIndex = 16;
            this.gbIdQuickAndMax.TabStop = false;
            // 
            // flowLayoutPanel2D
            // 
            this.flowLayoutPanel2D.AutoSize = true;
            this.flowLayoutPanel2D.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2D.Controls.Add(this.checkBoxDataMatrix);
            this.flowLayoutPanel2D.Controls.Add(this.checkBoxQRCode);
            this.flowLayoutPanel2D.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2D.Location = new System.Drawing.Point(18, 16);
            this.flowLayoutPanel2D.Name = "flowLayoutPanel2D";
            this.flowLayoutPanel2D.Size = new System.Drawing.Size(118, 54);
            this.flowLayoutPanel2D.TabIndex = 15;
            // 
            // checkBoxDataMatrix
            // 
            this.checkBoxDataMatrix.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxDataMatrix.Location = new System.Drawing.Point(0, 0);
            this.checkBoxDataMatrix.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxDataMatrix.Name = "checkBoxDataMatrix";
            this.checkBoxDataMatrix.Size = new System.Drawing.Size(115, 24);
            this.checkBoxDataMatrix.TabIndex = 1;
            this.checkBoxDataMatrix.Text = "datamatrix";
            this.checkBoxDataMatrix.CheckedChanged += new System.EventHandler(this.checkBoxDataMatrix_CheckedChanged);
            // 
            // checkBoxQRCode
            // 
            this.checkBoxQRCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxQRCode.Location = new System.Drawing.Point(0, 27);
            this.checkBoxQRCode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxQRCode.Name = "checkBoxQRCode";
            this.checkBoxQRCode.Size = new System.Drawing.Size(118, 24);
            this.checkBoxQRCode.TabIndex = 2;
            this.checkBoxQRCode.Text = "qr";
            this.checkBoxQRCode.CheckedChanged += new System.EventHandler(this.checkBoxQRCode_CheckedChanged);
            // 
            // panelAlgorithm
            // 
            this.panelAlgorithm.Controls.Add(this.groupBoxAlgorithm);
            this.panelAlgorithm.Location = new System.Drawing.Point(148, 13);
            this.panelAlgorithm.Name = "panelAlgorithm";
            this.panelAlgorithm.Size = new System.Drawing.Size(108, 72);
            this.panelAlgorithm.TabIndex = 13;
            // 
            // groupBoxAlgorithm
            // 
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonIDQuick);
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonIDMax);
            this.groupBoxAlgorithm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAlgorithm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxAlgorithm.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAlgorithm.Name = "groupBoxAlgorithm";
            this.groupBoxAlgorithm.Size = new System.Drawing.Size(108, 72);
            this.groupBoxAlgorithm.TabIndex = 12;
            this.groupBoxAlgorithm.TabStop = false;
            this.groupBoxAlgorithm.Text = "Algo";
            // 
            // radioButtonIDQuick
            // 
            this.radioButtonIDQuick.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonIDQuick.Location = new System.Drawing.Point(6, 40);
            this.radioButtonIDQuick.Name = "radioButtonIDQuick";
            this.radioButtonIDQuick.Size = new System.Drawing.Size(96, 24);
            this.radioButtonIDQuick.TabIndex = 1;
            this.radioButtonIDQuick.Text = "Quick";
            this.radioButtonIDQuick.CheckedChanged += new System.EventHandler(this.radioButtonAlgorithm_CheckedChanged);
            // 
            // radioButtonIDMax
            // 
            this.radioButtonIDMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonIDMax.Location = new System.Drawing.Point(6, 19);
            this.radioButtonIDMax.Name = "radioButtonIDMax";
            this.radioButtonIDMax.Size = new System.Drawing.Size(96, 24);
            this.radioButtonIDMax.TabIndex = 0;
            this.radioButtonIDMax.Text = "Max";
            this.radioButtonIDMax.CheckedChanged += new System.EventHandler(this.radioButtonAlgorithm_CheckedChanged);
            // 
            // groupBoxAdditoinal2D
            // 
            this.groupBoxAdditoinal2D.Controls.Add(this.tableLayoutPanel);
            this.groupBoxAdditoinal2D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAdditoinal2D.Location = new System.Drawing.Point(269, 3);
            this.groupBoxAdditoinal2D.Name = "groupBoxAdditoinal2D";
            this.groupBoxAdditoinal2D.Size = new System.Drawing.Size(159, 121);
            this.groupBoxAdditoinal2D.TabIndex = 19;
            this.groupBoxAdditoinal2D.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.checkBoxDotCode, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.checkBoxAztecCode, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxVericode, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxMaxiCode, 0, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(5, 13);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(128, 108);
            this.tableLayoutPanel.TabIndex = 18;
            // 
            // checkBoxDotCode
            // 
            this.checkBoxDotCode.Location = new System.Drawing.Point(0, 81);
            this.checkBoxDotCode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxDotCode.Name = "checkBoxDotCode";
            this.checkBoxDotCode.Size = new System.Drawing.Size(128, 24);
            this.checkBoxDotCode.TabIndex = 17;
            this.checkBoxDotCode.Text = "dotcode";
            this.checkBoxDotCode.UseVisualStyleBackColor = true;
            this.checkBoxDotCode.CheckedChanged += new System.EventHandler(this.checkBoxDotCode_CheckedChanged);
            // 
            // checkBoxAztecCode
            // 
            this.checkBoxAztecCode.Location = new System.Drawing.Point(0, 27);
            this.checkBoxAztecCode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxAztecCode.Name = "checkBoxAztecCode";
            this.checkBoxAztecCode.Size = new System.Drawing.Size(128, 24);
            this.checkBoxAztecCode.TabIndex = 16;
            this.checkBoxAztecCode.Text = "azteccode";
            this.checkBoxAztecCode.UseVisualStyleBackColor = true;
            this.checkBoxAztecCode.CheckedChanged += new System.EventHandler(this.checkBoxAztecCode_CheckedChanged);
            // 
            // checkBoxVericode
            // 
            this.checkBoxVericode.Location = new System.Drawing.Point(0, 54);
            this.checkBoxVericode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxVericode.Name = "checkBoxVericode";
            this.checkBoxVericode.Size = new System.Drawing.Size(128, 24);
            this.checkBoxVericode.TabIndex = 14;
            this.checkBoxVericode.Text = "vericode";
            this.checkBoxVericode.UseVisualStyleBackColor = true;
            this.checkBoxVericode.CheckedChanged += new System.EventHandler(this.checkBoxVericode_CheckedChanged);
            // 
            // checkBoxMaxiCode
            // 
            this.checkBoxMaxiCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMaxiCode.Location = new System.Drawing.Point(0, 0);
            this.checkBoxMaxiCode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.checkBoxMaxiCode.Name = "checkBoxMaxiCode";
            this.checkBoxMaxiCode.Size = new System.Drawing.Size(128, 24);
            this.checkBoxMaxiCode.TabIndex = 15;
            this.checkBoxMaxiCode.Text = "maxicode";
            this.checkBoxMaxiCode.UseVisualStyleBackColor = true;
            this.checkBoxMaxiCode.CheckedChanged += new System.EventHandler(this.checkBoxMaxiCode_CheckedChanged);
            // 
            // SymbologyGeneralSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStripDisableAll;
            this.Controls.Add(this.panelBack);
            this.Name = "SymbologyGeneralSettings";
            this.Size = new System.Drawing.Size(437, 530);
            this.contextMenuStripDisableAll.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.panelPostal.ResumeLayout(false);
            this.groupBoxPostal.ResumeLayout(false);
            this.flowLayoutPanelPostal.ResumeLayout(false);
            this.panel4StateCode.ResumeLayout(false);
            this.groupBox4StateCode.ResumeLayout(false);
            this.groupBox4StateCode.PerformLayout();
            this.flowLayoutPanel4StateCode.ResumeLayout(false);
            this.panelStacked.ResumeLayout(false);
            this.groupBoxStacked.ResumeLayout(false);
            this.flowLayoutPanelStacked.ResumeLayout(false);
            this.panel1D.ResumeLayout(false);
            this.groupBox1D.ResumeLayout(false);
            this.flowLayoutPanel1D.ResumeLayout(false);
            this.panel2D.ResumeLayout(false);
            this.groupBox2D.ResumeLayout(false);
            this.tableLayoutPanel2dGroup.ResumeLayout(false);
            this.gbIdQuickAndMax.ResumeLayout(false);
            this.gbIdQuickAndMax.PerformLayout();
            this.flowLayoutPanel2D.ResumeLayout(false);
            this.panelAlgorithm.ResumeLayout(false);
            this.groupBoxAlgorithm.ResumeLayout(false);
            this.groupBoxAdditoinal2D.ResumeLayout(false);
            this.groupBoxAdditoinal2D.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
