/*
 * Provides an editor for a data formatting string. The user picks tokens from three owner-drawn
 * lists (General, Validation, Verification) and inserts them into a read-only text box. Outside
 * pop-up mode, the encoded form of that text is written to a text parameter under the symbology's
 * setup path. Init binds the control to a setup, a symbology prefix and a manager, fetches the
 * related parameters, subscribes to their changes and to read results, sets which tabs show, and
 * ends in SetLanguage, which fills the lists. UnInit removes those subscriptions, so the two calls
 * are meant to be paired. Read results drive the bold marks in the Validation list, and parameter
 * values drive the bold marks in the Verification list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Data;

using BribeRel.SetupTool.UI;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Implements IPopUpEditingControl so the same control works inline in a pane or inside a
    /// pop-up dialog. popUpMode decides whether each edit is written straight to the parameter, or
    /// only read back through GetStringRepresentationOfValue after the dialog closes.
    /// </summary>
    public class DataFormattingTextEditor : System.Windows.Forms.UserControl, Cognex.GalnoRia.DataMan.UIBase.IPopUpEditingControl
    {

        /// <summary>
        /// Set by Init and used for device details, feature keys, parameter lookup and expression
        /// evaluation. SetLanguage, the button logic and the insert logic dereference it without a
        /// null check, so Init must run before any of them.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;
        // True only if control is being displayed inside PopUpEditorForm control
        private bool popUpMode = false;

        /// <summary>
        /// Backing delegate for the EditorClosed event; ShowEditor invokes it only when the dialog
        /// returns OK.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.EditorClosedEventHandler EditorClosedEvent;

        // Data Formatting Parameter
        private Cognex.GalnoRia.DataMan.DataObjects.SetupTree mSetup;
        /// <summary>
        /// Built in Init from the symbology prefix followed by the code parsing path; for example
        /// "/QR" gives "/QR/Code parsing/Data formatting".
        /// </summary>
        private string dataFormattingPathId;
        /// <summary>
        /// Holds the encoded formatting string. It is null when the setup tree has no such path,
        /// and then Init hides the whole group box. The edit handlers write to it outside pop-up
        /// mode with no null check of their own.
        /// </summary>
        private TextParameter dataFormattingParameter = null;

        // Code Quality Settings Parameters
        private BooleanParameter codeQualityEnabledParameter = null;
        /// <summary>
        /// Read by isCodeQuality, where a Value of 2 turns code-quality bolding off even when code
        /// quality is enabled.
        /// </summary>
        private EnumerationParameter codeQualityModeParameter = null;
        /// <summary>
        /// Its ValueDescription picks which standard-specific verification group is drawn bold.
        /// </summary>
        private EnumerationParameter codeQualityVerifyMethodParameter = null;
        /// <summary>
        /// Together with the code quality enabled flag, decides whether the cq_PCM_Tokens items are
        /// drawn bold.
        /// </summary>
        private BooleanParameter processControlMetricsParameter = null;
        /// <summary>
        /// Only its presence is checked: when non-null, the 1D barcode title uses the plain label
        /// even without the feature key.
        /// </summary>
        private EnumerationParameter masterSlaveModeParameter;

        // Parameters that are subscribed - this includes dataFormattingParameter
        protected ArrayList mContentParameters = new ArrayList();

        /// <summary>
        /// Designer-created controls follow. All three list views are owner-drawn and textBoxData
        /// is read-only, so the text changes only through the handlers in this class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelData;
        private System.Windows.Forms.TabControl tabControlFields;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private DoubleBufferedListView listViewGeneral;
        private System.Windows.Forms.ColumnHeader itemsGeneral;
        private System.Windows.Forms.TabPage tabPageValidation;
        private DoubleBufferedListView listViewValidation;
        private System.Windows.Forms.ColumnHeader itemsValidation;
        private System.Windows.Forms.TabPage tabPageVerification;
        private DoubleBufferedListView listViewVerification;
        private System.Windows.Forms.ColumnHeader itemsVerification;
        private System.Windows.Forms.Panel panelDataButtons;
        private System.Windows.Forms.TextBox textBoxData;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonSubString;

        // this can be one of 1D barcode/Data Matrix/QR/DotCode/Universal
        private string symbology_ = "";

        // variables for 'SubStringDialog' dialog box
        private FormSubString subStringDialog = new FormSubString();

        // validation identifiers are checked so that the items in the Validation ListView can be rendered in bold
        const int numValidationIdentifiers = 10;
        /// <summary>
        /// Rows are identifier kinds set by CheckValidationFields: 0 from the DI lists, 1 from the
        /// AI lists and 2 from the TEI lists. Columns are Validation list positions: 0 to 2 for
        /// enterprise ID, serial number and part number, 3 for the concatenated UID, and 4 to 9 for
        /// six fixed element IDs. listViewValidation_DrawItem reads it back, together with the
        /// per-setup validation types captured in the array below at the same read.
        /// </summary>
        private bool[,] wasValidationIdentifierRead = new bool[3, numValidationIdentifiers];
        // Data Validation Structure
        private DataFormatting.IDSpecificValidationType[] thenValidationTypeEnabled = new DataFormatting.IDSpecificValidationType[4];

        // Paths for the Code Quality Settings subsettings
        private string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";
        /// <summary>
        /// Unlike the data formatting and decoder paths, these code quality and protocol paths are
        /// absolute and are never prefixed with the symbology.
        /// </summary>
        private string codeQualityModePathId = "/Code Quality Settings/Code Quality Mode";
        private string codeQualityVerifyMethodPathId = "/Code Quality Settings/Metric Selection Settings/Verify Method";
        private string processControlMetricsPathId = "/Code Quality Settings/Process Control Metrics";
        private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";

        // Setup Settings for varios QR Parameters
        private BribeRel.SetupTool.UI.QRCodeParameters qrParams = new BribeRel.SetupTool.UI.QRCodeParameters();

        // Decoder Settings
        private EnumerationParameter decoderCodeQualityParameter = null;
        /// <summary>
        /// This starting value is replaced in Init by the symbology prefix plus the same path, for
        /// example "/1D Barcode/Decoder/Code quality".
        /// </summary>
        private string decoderCodeQualityPathId = "/Decoder/Code quality";

        // Local lists of tokens

        internal static string[] cq_VerificatorOnly_Tokens = { "ve_sg",  "ve_sg_15415", "ve_lminv", "ve_lming" };
        /// <summary>
        /// The token groups are used in two places. SetLanguage adds them to the Verification list,
        /// and listViewVerification_DrawItem looks each item's Tag up in them to decide bold.
        /// AddItemToListView skips tokens already present, so a token shared by two groups, such as
        /// "ve_mod" here and in pcm_AIMDPM_Tokens, gets a single row.
        /// </summary>
        internal static string[] cq_CCV_AIMDPM_Tokens = { "ve_mod", "ve_fpd", "ve_scv", "ve_scg", "ve_anv", "ve_ang", "ve_uecv",
            "ve_uecg", "ve_gnv", "ve_gng", "ve_rd", "ve_dfang", "ve_post", "ve_angt", "ve_dist" };
        /// <summary>
        /// Drawn bold under code quality only when the verify method description reads "ISO/IEC
        /// 15415".
        /// </summary>
        internal static string[] cq_ISOIEC_15415_Tokens = { "ve_mod_15415", "ve_fpd_15415", "ve_scv_15415", "ve_scg_15415", "ve_anv_15415", "ve_ang_15415", "ve_uecv_15415",
            "ve_uecg_15415", "ve_gnv_15415", "ve_gng_15415", "ve_rd_15415", "ve_extrfg" };
        /// <summary>
        /// Added only for one specific device ID; drawn bold only for the "AS9132-LaserEtch" verify
        /// method.
        /// </summary>
        internal static string[] cq_AS9132_LaserEtch_Tokens = { "ve_sg_le", "ve_scv_le", "ve_scg_le", "ve_cfxv_le", "ve_cfxg_le", "ve_cfyv_le", "ve_cfyg_le", "ve_aodv", "ve_aodg" };
            /// <summary>
            /// Shares "ve_aodv" and "ve_aodg" with the laser etch group. The drawing chain tests
            /// the laser etch group first, so those two items follow that group's rule.
            /// </summary>
            internal static string[] cq_AS9132_DotPeen_Tokens = { "ve_sg_dp", "ve_fsofv_dp", "ve_fsofg_dp", "ve_fpfv_dp", "ve_fpfg_dp", "ve_aodv", "ve_aodg" };
            /// <summary>
            /// Bold whenever process control metrics and code quality are both enabled, whatever
            /// the code quality mode.
            /// </summary>
            internal static string[] cq_PCM_Tokens = { "ve_pg_vert", "ve_pg_hori" };
        /// <summary>
        /// Listed only when the decoder code quality parameter exists; bold when its description is
        /// "AIM-DPM" and the code quality rules above did not apply.
        /// </summary>
        internal static string[] pcm_AIMDPM_Tokens = { "ve_modv", "ve_mod", "ve_fpdv", "ve_fpd", "ve_scv", "ve_scg", "ve_anv", "ve_ang", "ve_uecv", "ve_uecg", "ve_gnv", "ve_gng", "ve_pgv_aim", "ve_pgg_aim" };
        /// <summary>
        /// Listed only with the decoder code quality parameter; bold when its description is
        /// "ISO/IEC 15415".
        /// </summary>
        internal static string[] pcm_ISOIEC_15415_Tokens = { "ve_modv_15415", "ve_mod_15415", "ve_fpdv_15415", "ve_fpd_15415", "ve_scv_15415", "ve_scg_15415", "ve_anv_15415", "ve_ang_15415", "ve_uecv_15415", "ve_uecg_15415", "ve_gnv_15415", "ve_gng_15415", "ve_pgv_15415", "ve_pgg_15415", "ve_extrfv", "ve_extrfg" };
        /// <summary>
        /// Listed for QR setups that have the decoder parameter; bold when decoder code quality
        /// reads "QR Metrics".
        /// </summary>
        internal static string[] qr_Metrics_Tokens = { "ve_scv_QR", "ve_scg_QR", "ve_anv_QR", "ve_ang_QR", "ve_pgv_QR", "ve_pgg_QR", "ve_uecv_QR", "ve_uecg_QR" };
        /// <summary>
        /// Listed for 1D setups that have the decoder parameter; bold when decoder code quality
        /// reads "1D readability".
        /// </summary>
        internal static string[] barcode_Metrics_Tokens = { "ve_scv_1D", "ve_scg_1D", "ve_pgv_1D", "ve_pgg_1D", "ve_lminv_1D", "ve_lming_1D", "ve_ecv_1D", "ve_ecg_1D", "ve_ssig_1D", "ve_msiv_1D", "ve_msig_1D" };

        /// <summary>
        /// Only builds the child controls. The editor is not usable until Init, or Initialize in
        /// pop-up use, binds it to a setup.
        /// </summary>
        public DataFormattingTextEditor()
        {
            InitializeComponent();
        }


        #region IPopUpEditingControl implementation

        /// <summary>
        /// Hosts this control in the shared pop-up container; editorUI is not used. Listeners are
        /// told only on OK, and they then read the result through GetStringRepresentationOfValue.
        /// </summary>
        public void ShowEditor(string caption, IWin32Window owner, Control editorUI)
        {
            if (PopUpEditingControlContainerDialog.ShowEditor(caption, owner, this) == DialogResult.OK)
            {
                if (EditorClosedEvent != null)
                    EditorClosedEvent();
            }
        }

        /// <summary>
        /// Returns the localized text as shown, not the encoded form that inline mode writes to the
        /// parameter.
        /// </summary>
        public string GetStringRepresentationOfValue()
        {
            return this.textBoxData.Text;
        }

        /// <summary>
        /// Expects the order setup tree, symbology prefix, manager. A missing slot throws an index
        /// exception, and an argument of the wrong type becomes null through "as", so a bad first
        /// argument ends in Init's ArgumentNullException. Passes true for popUpMode, so edits stay
        /// in the text box.
        /// </summary>
        public void Initialize(params object[] initializationParameters)
        {
            this.Init(initializationParameters[0] as Cognex.GalnoRia.DataMan.DataObjects.SetupTree, initializationParameters[1] as string, initializationParameters[2] as ManagerBase, true);
        }

        /// <summary>
        /// Returns the control itself so the container can host it.
        /// </summary>
        public Control Editor
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Wraps each handler in a new delegate. Removal still finds the match because delegate
        /// equality compares target and method.
        /// </summary>
        public event EditorClosedEventHandler EditorClosed
        {
            add
            {
                EditorClosedEvent += new EditorClosedEventHandler(value);
            }
            remove
            {
                EditorClosedEvent -= new EditorClosedEventHandler(value);
            }
        }

        #endregion

        /// <summary>
        /// True when code quality is enabled, the mode and verify method parameters exist, and the
        /// mode value is not 2. listViewVerification_DrawItem then bolds tokens by verify method.
        /// </summary>
        private bool isCodeQuality()
        {
            return (this.codeQualityModeParameter != null) && (this.codeQualityModeParameter.Value != 2) &&
                (this.codeQualityVerifyMethodParameter != null) && (this.codeQualityEnabledParameter != null) &&
                (this.codeQualityEnabledParameter.Value);
        }

        /// <summary>
        /// True when both process control metrics and code quality are enabled; unlike
        /// isCodeQuality, the mode is not checked.
        /// </summary>
        private bool isCodeQualityMetrics()
        {
            return (this.processControlMetricsParameter != null) && processControlMetricsParameter.Value && (this.codeQualityEnabledParameter != null) && this.codeQualityEnabledParameter.Value;
        }

        /// <summary>
        /// True when the symbology's decoder code quality parameter exists and is set to anything
        /// other than "None".
        /// </summary>
        private bool isMetrics()
        {
            return (this.decoderCodeQualityParameter != null) && (this.decoderCodeQualityParameter.ValueDescription != "None");
        }

        // Search for a list view item that has the specified token in its tag, if any
        private static System.Windows.Forms.ListViewItem
            ListViewItemFromToken(System.Windows.Forms.ListView listView, string token)
        {
            // Casts every Tag to string, so a null Tag makes Equals throw. The Validation list
            // meets this because its tagged va_ rows are added before its untagged app-ID rows.
            foreach (ListViewItem item in listView.Items)
            {
                if (((string)item.Tag).Equals(token))
                {
                    return item;
                }
            }
            // Null means the token has not been added yet.
            return null;
        }

        // Add new data string element to the list view, if it's not there already
        private static void
            AddItemToListView(System.Windows.Forms.ListView listView, string token)
        {
            // Duplicate guard: a token already in the list is not added a second time.
            if (ListViewItemFromToken(listView, token) == null)
            {
                // The visible label is the localized resource for the token wrapped in '<' and
                // '>', the same form the text box shows and AddListViewItem inserts. The raw token
                // goes into Tag for lookups and bold rules.
                ListViewItem item = listView.Items.Add("<" + UIResources.GetString(token) + ">");
                item.Tag = token;
            }
        }

        // Add new data string elements to the list view, if it's not there already
        private static void
            AddItemsToListView(System.Windows.Forms.ListView listView, string[] tokens)
        {
            // The order of the array becomes the order of the rows.
            foreach (string token in tokens)
            {
                AddItemToListView(listView, token);
            }
        }

        // We need to go to each listview item and set the new label based on the corresponding token
        public void SetLanguage()
        {
            // Sets the control title from the symbology prefix; any other prefix leaves Text
            // unchanged.
            switch (symbology_)
            {
                case "/Decoder":
                    this.Text = UIResources.GetString("tbUniversal");
                    break;
                case "/Data Matrix":
                    this.Text = UIResources.GetString("gbDataMatrix");
                    break;
                case "/QR":
                    // The QR title comes from the QR parameters helper, which Init initializes
                    // only for QR and DotCode setups.
                    this.Text = qrParams.GetLabelForCurrentSetup();
                    break;
                case "/DotCode":
                    this.Text = UIResources.GetString("gbDotCode");
                    break;
                case "/1D Barcode":
                    // Uses the plain 1D title when the feature key is present or the master/slave
                    // mode parameter exists, otherwise the stacked variant.
                    if (mManager.HasFeatureKeys(FeatureKey.bcrFeature) || this.masterSlaveModeParameter != null)
                        this.Text = UIResources.GetString("gb1DBarcode");
                    else
                        this.Text = UIResources.GetString("gb1DBarcodeStacked");
                    break;
            }

            // Runs before the lists are refilled, ahead of the reads of DataFormatting tables
            // below.
            DataFormatting.InitializeHashtables();

            #region General tab page

            // General tab page - Iterate and modify the text for each listview item
            listViewGeneral.Items.Clear();
            // Each list is cleared and refilled, so a repeat call rebuilds every label in the
            // current language. The order of these calls is the row order.
            AddItemToListView(listViewGeneral, "SubString");
            AddItemToListView(listViewGeneral, "FullString");
            AddItemToListView(listViewGeneral, "DecodeTime");
            AddItemToListView(listViewGeneral, "TriggerTime");
            AddItemToListView(listViewGeneral, "Symbology");
            AddItemToListView(listViewGeneral, "CRLF");
            AddItemToListView(listViewGeneral, "TAB2");
            AddItemToListView(listViewGeneral, "SP");

            AddItemToListView(listViewGeneral, "isym_id");
            AddItemToListView(listViewGeneral, "mosi");
            AddItemToListView(listViewGeneral, "ipos");
            AddItemToListView(listViewGeneral, "ictr");
            AddItemToListView(listViewGeneral, "iang");
            AddItemToListView(listViewGeneral, "icontrast");
            AddItemToListView(listViewGeneral, "iuec");
            AddItemToListView(listViewGeneral, "istr");
            AddItemToListView(listViewGeneral, "isym_size");
            AddItemToListView(listViewGeneral, "sr_val_pass");
            AddItemToListView(listViewGeneral, "sr_val_fail");

            // Optional rows depend on device capability and feature keys; "irsi" and "itfl" are
            // appended only when supported.
            if (this.mManager.DeviceDetails.Supports(ApplicationFeature.TimeToDecode))
                AddItemToListView(listViewGeneral, "irsi");
            if (this.mManager.HasFeatureKeys(FeatureKey.fileStorage))
                AddItemToListView(listViewGeneral, "itfl");

            AddItemToListView(listViewGeneral, "igen");

            // Fixed-mount devices get five more rows at the end.
            if (this.mManager.DeviceDetails.MountType == DataManDeviceDetails.DeviceMountType.FixedMount)
            {
                AddItemToListView(listViewGeneral, "sr_good");
                AddItemToListView(listViewGeneral, "sr_bad");
                AddItemToListView(listViewGeneral, "st_total");
                AddItemToListView(listViewGeneral, "st_missed");
                AddItemToListView(listViewGeneral, "st_index");
            }

            #endregion

            #region Validation tab page

            // Validation tab page - Iterate and modify the text for each listview item
            listViewValidation.Items.Clear();
            // The four va_ rows come first, and only for Decoder and Data Matrix setups.
            // listViewValidation_DrawItem relies on this and shifts item indexes by 4 when these
            // rows are missing.
            if (symbology_.Contains("Decoder") || symbology_.Contains("Data Matrix"))
            {
                AddItemToListView(listViewValidation, "va_eid");
                AddItemToListView(listViewValidation, "va_sn");
                AddItemToListView(listViewValidation, "va_pn");
                AddItemToListView(listViewValidation, "va_uii");
            }
            // These rows get localized text but no Tag. Each row's index, plus 4 when the va_ rows
            // are absent, is used as a column of wasValidationIdentifierRead;
            // CheckValidationFields fills columns 4 to 9.
            foreach (string appId in DataFormatting.appIds)
            {
                listViewValidation.Items.Add(DataFormatting.localizedAppIds[appId]);
            }

            #endregion

            #region Verification tab page

            // Verification tab page - Iterate and modify the text for each listview item
            listViewVerification.Items.Clear();
            // For Decoder and Data Matrix the groups are appended in this order. The
            // verificator-only group needs device code-quality support, and the ISO/IEC 15415
            // group needs that support or the decoder parameter.
            if (symbology_.Contains("Decoder") || symbology_.Contains("Data Matrix"))
            {
                if (this.mManager.DeviceDetails.Supports(ApplicationFeature.CodeQuality))
                    AddItemsToListView(listViewVerification, cq_VerificatorOnly_Tokens);
                AddItemsToListView(listViewVerification, cq_CCV_AIMDPM_Tokens);
                AddItemsToListView(listViewVerification, cq_PCM_Tokens);
                if (this.mManager.DeviceDetails.Supports(ApplicationFeature.CodeQuality) || (this.decoderCodeQualityParameter != null))
                    AddItemsToListView(listViewVerification, cq_ISOIEC_15415_Tokens);

                if (this.mManager.DeviceID == DeviceID.DMCU)
                {
                    AddItemsToListView(listViewVerification, cq_AS9132_LaserEtch_Tokens);
                    AddItemsToListView(listViewVerification, cq_AS9132_DotPeen_Tokens);
                }

                // The process control groups share several tokens with the groups above, so only
                // their new tokens add rows.
                if (this.decoderCodeQualityParameter != null)
                {
                    AddItemsToListView(listViewVerification, pcm_AIMDPM_Tokens);
                    AddItemsToListView(listViewVerification, pcm_ISOIEC_15415_Tokens);
                }
            }
            else if (symbology_.Contains("Decoder") || symbology_.Contains("QR"))
            {
                // Reached for QR prefixes; a "Decoder" prefix has already taken the first branch.
                if (this.decoderCodeQualityParameter != null)
                {
                    AddItemsToListView(listViewVerification, qr_Metrics_Tokens);
                }
            }
            else if (symbology_.Contains("Decoder") || symbology_.Contains("1D"))
            {
                // Reached for 1D prefixes; without the decoder parameter the Verification list
                // stays empty.
                if (this.decoderCodeQualityParameter != null)
                {
                    AddItemsToListView(listViewVerification, barcode_Metrics_Tokens);
                }
            }

            #endregion

            this.groupBoxData.Text = UIResources.GetString("gbData");
            this.tabPageGeneral.Text = this.tabPageGeneral.Name = UIResources.GetString("tpGeneral");
            this.tabPageValidation.Text = this.tabPageValidation.Name = UIResources.GetString("tpValidation");

            // The title depends on whether the code quality enabled parameter exists, not on its
            // value; the change handlers below choose by value. With neither condition met, the
            // tab keeps its previous title.
            if (this.codeQualityEnabledParameter != null)
            {
                this.tabPageVerification.Text = this.tabPageVerification.Name = UIResources.GetString("tpMQA");
            }
            else if ((this.decoderCodeQualityParameter != null) && (this.decoderCodeQualityParameter.ValueDescription != "None"))
            {
                this.tabPageVerification.Text = this.tabPageVerification.Name = UIResources.GetString("tpProcessControlMetrics");
            }

            this.buttonSubString.Text = UIResources.GetString("btnSubStringRange");
            this.buttonAdd.Text = UIResources.GetString("btnAdd");
            this.buttonRemove.Text = UIResources.GetString("btnRemove");

            // refresh the 'ascii string' in the textBox
            textBoxData.Clear();
            // Rebuilds the text from the stored encoded value so token labels also switch
            // language. A whitespace-only value leaves the box empty.
            if ((this.dataFormattingParameter != null) && this.dataFormattingParameter.Value.Trim().Length != 0)
                textBoxData.Text = DataFormatting.LocalizedFromEncodedFormatting(this.dataFormattingParameter.Value);

            // call SetLanguage() method on contained objects
            // subStringDialog has labels which need to be refreshed as well
            subStringDialog.SetLanguage();
        }

        /// <summary>
        /// Returns the live list that Init fills, not a copy.
        /// </summary>
        public ArrayList GetParameters()
        {
            return this.mContentParameters;
        }

        /// <summary>
        /// Binds the control and returns true; only a null setup tree throws. Every call adds its
        /// handlers again, so a second call should come after UnInit.
        /// </summary>
        public bool Init(SetupTree setupTree, string symbology, ManagerBase manager, bool popUpMode)
        {
            if (setupTree == null)
                throw new ArgumentNullException("setupTree");

            this.mSetup = setupTree;
            this.symbology_ = symbology;
            this.mManager = manager;
            this.popUpMode = popUpMode;
            // Both per-symbology paths are rebuilt from the prefix; for example "/Data Matrix"
            // gives "/Data Matrix/Decoder/Code quality".
            this.decoderCodeQualityPathId = symbology + "/Decoder/Code quality";
            this.dataFormattingPathId = symbology + "/Code parsing/Data formatting";

            DataFormatting.InitializeHashtables();
            // Emptied before refilling so the list holds only this setup's parameters.
            this.mContentParameters.Clear();

            // disable both the validation and verification list views for DM150
            this.listViewValidation.Enabled = this.listViewVerification.Enabled =
                (this.mManager.DeviceID != Data.DeviceID.DM150);

            /* Data Formatting Parameter */
            this.dataFormattingParameter = (TextParameter)((ParameterTree)setupTree).ContentDataObject(dataFormattingPathId);
            // Unlike the others, the data formatting parameter is read from the given setup tree;
            // the rest come from the manager's current parameters.
            if (this.dataFormattingParameter == null)
            {
                this.groupBoxData.Visible = false;
            }
            else
            {
                // Keeps the displayed text in step with changes to the parameter made elsewhere.
                this.mContentParameters.Add(dataFormattingParameter);
                this.dataFormattingParameter.ValueChanged += new ParameterValueChangedHandler(dataFormattingParameter_ValueChanged);
                this.groupBoxData.Visible = true;

                this.textBoxData.Clear();                
                // A whitespace-only value leaves the box empty instead of being decoded.
                if (dataFormattingParameter.Value.Trim().Length != 0)
                    this.textBoxData.Text = DataFormatting.LocalizedFromEncodedFormatting(this.dataFormattingParameter.Value);
                // A positive Length caps the text box; 0 or less leaves MaxLength as it was.
                if (this.dataFormattingParameter.Length > 0)
                    this.textBoxData.MaxLength = this.dataFormattingParameter.Length;

                // allow control interaction
                this.buttonSubString.Visible = true;
            }

            // Fetched without a null check or subscription; only its Value is read, during
            // drawing.
            this.processControlMetricsParameter = (BooleanParameter)this.mManager.CurrentParameter(this.processControlMetricsPathId);
            this.decoderCodeQualityParameter = (EnumerationParameter)this.mManager.CurrentParameter(this.decoderCodeQualityPathId);
            if (this.decoderCodeQualityParameter != null)
            {
                this.mContentParameters.Add(this.decoderCodeQualityParameter);
                // A change of decoder code quality reruns tab visibility and the tab title through
                // processControlMetricsParameter_ValueChanged.
                this.decoderCodeQualityParameter.ValueChanged += new ParameterValueChangedHandler(processControlMetricsParameter_ValueChanged);
            }

            /* Code Quality Settings Parameters */
            this.codeQualityEnabledParameter = (BooleanParameter)this.mManager.CurrentParameter(this.codeQualityEnabledPathId);
            if (this.codeQualityEnabledParameter != null)
            {
                this.mContentParameters.Add(this.codeQualityEnabledParameter);
                // Turning code quality on or off repaints the Verification list and retitles its
                // tab.
                this.codeQualityEnabledParameter.ValueChanged += new ParameterValueChangedHandler(codeQualityEnabledParameter_ValueChanged);
            }

            // Selects the first tab before pages are added or removed below.
            this.tabControlFields.SelectedIndex = 0;

            this.codeQualityModeParameter = (EnumerationParameter)mManager.CurrentParameter(this.codeQualityModePathId);
            this.codeQualityVerifyMethodParameter = (EnumerationParameter)mManager.CurrentParameter(this.codeQualityVerifyMethodPathId);
            masterSlaveModeParameter = (EnumerationParameter)mManager.CurrentParameter(masterSlaveModePathId);

            // A new helper is created on every Init, but only QR and DotCode setups initialize it;
            // UnInit calls UnInit on it in every case.
            this.qrParams = new QRCodeParameters();
            if (this.symbology_.Contains("QR") || this.symbology_.Contains("DotCode"))
            {
                this.qrParams.Init(this.mManager);
                // QR and DotCode setups have no Validation tab. Other symbologies get it back at
                // position 1, between General and Verification.
                if (this.tabControlFields.Contains(this.tabPageValidation))
                    this.tabControlFields.Controls.Remove(this.tabPageValidation);
            }
            else if (!this.tabControlFields.Contains(this.tabPageValidation))
            {
                this.tabControlFields.TabPages.Insert(1, this.tabPageValidation);
            }

            // Runs after all parameters are fetched, since visibility depends on the code quality
            // and decoder parameters.
            SetTabPageVerificationVisibility();
            SetButtonEnable();

            // Both read events update the bold marks in the Validation list through
            // CheckValidationFields.
            this.mManager.FormattingTestArrived +=
                new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
            this.mManager.CodeReadArrived += new Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);

            // Runs once mContentParameters is complete and applies the Show and State expressions
            // once.
            SubscribeDependentParams();

            // Last step, because SetLanguage needs mManager, the parameters and symbology_ set
            // above.
            SetLanguage();

            return true;
        }

        /// <summary>
        /// Undoes Init's subscriptions through the stored fields; the arguments are not used.
        /// Always returns true.
        /// </summary>
        public bool UnInit(SetupTree setupTree, string symbology, ManagerBase manager)
        {
            // remove all the event handlers
            if (this.dataFormattingParameter != null)
            {
                this.dataFormattingParameter.ValueChanged -= new ParameterValueChangedHandler(this.dataFormattingParameter_ValueChanged);
            }
            if (this.decoderCodeQualityParameter != null)
            {
                this.decoderCodeQualityParameter.ValueChanged -= new ParameterValueChangedHandler(this.processControlMetricsParameter_ValueChanged);
            }
            if (this.codeQualityEnabledParameter != null)
            {
                this.codeQualityEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(this.codeQualityEnabledParameter_ValueChanged);
            }
            // Guarded because a control that never went through Init has no manager.
            if (mManager != null)
            {
                mManager.FormattingTestArrived -=
                    new SetupToolBusinessLayer.CodeHandler(this.mManager_FormattingTestArrived);
                mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(this.mManager_CodeReadArrived);
            }

            // Called even when Init did not initialize the helper for this symbology.
            this.qrParams.UnInit(this.mManager);

            // Recomputes the dependency sets from the current expressions, so it detaches the same
            // handlers only if Show and State are unchanged since Init.
            UnSubscribeDependentParams();

            return true;
        }

        /// <summary>
        /// Shows the Verification tab when the code quality enabled parameter exists or decoder
        /// code quality is not "None". QR and 1D Barcode setups without a decoder parameter, and
        /// all DotCode setups, never show it. Returns the decision after adding or removing the
        /// page. Example: a QR setup with decoder quality "QR Metrics" shows it, while the same
        /// setup set to "None", with no code quality parameter, hides it.
        /// </summary>
        bool SetTabPageVerificationVisibility()
        {
            bool showTabControl = false;
            if ((this.codeQualityEnabledParameter != null) || ((this.decoderCodeQualityParameter != null) && (this.decoderCodeQualityParameter.ValueDescription != "None")))
            {
                showTabControl = true;
            }
            else
            {
                showTabControl = false;
            }
            if (symbology_.Contains("QR") && (this.decoderCodeQualityParameter == null) ||
                symbology_.Contains("1D Barcode") && (this.decoderCodeQualityParameter == null) ||
                symbology_.Contains("DotCode"))
            {
                showTabControl = false;
            }
            if (showTabControl)
            {
                // Controls.Add puts the page last, after Validation when that page is present.
                if (!this.tabControlFields.Contains(this.tabPageVerification))
                    this.tabControlFields.Controls.Add(tabPageVerification);
            }
            else
            {
                if (this.tabControlFields.Contains(this.tabPageVerification))
                    this.tabControlFields.Controls.Remove(tabPageVerification);
            }
            return showTabControl;
        }

        #region Clipboard functions

        /// <summary>
        /// Acts only while the control is visible and the text box has both focus and a selection.
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public void Cut()
        {
            if (!this.Visible)
                return;

            if (this.textBoxData.SelectionLength > 0 && this.textBoxData.Focused)
                this.textBoxData.Cut();
            return;
        }

        /// <summary>
        /// Same visibility, focus and selection conditions as Cut.
        /// </summary>
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), Browsable(false), ReadOnly(true)]
        public void Copy()
        {
            if (!this.Visible)
                return;

            if (this.textBoxData.SelectionLength > 0 && this.textBoxData.Focused)
                this.textBoxData.Copy();
            return;
        }

        /// <summary>
        /// Needs text on the clipboard and focus on the box; the selection may be empty.
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public void Paste()
        {
            if (!this.Visible)
                return;
            if ((System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text)) && this.textBoxData.Focused)
                this.textBoxData.Paste();
        }

        #endregion

        #region Parameter event handlers

        // subscribe show/state of all dependent parameters
        protected void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Applies the data formatting parameter's Show and State expressions to the text box.
            // Sender and arguments are ignored, which lets SubscribeDependentParams call it
            // directly to set the starting state.
            if (mManager == null)
                return;

            if (this.dataFormattingParameter != null)
            {
                // Show decides visibility and State decides whether the box is enabled, both
                // evaluated against the parameter itself.
                textBoxData.Visible = mManager.EvaluateExpression(dataFormattingParameter.Show, dataFormattingParameter);
                textBoxData.Enabled = mManager.EvaluateExpression(dataFormattingParameter.State, dataFormattingParameter);
            }
        }

        /// <summary>
        /// Refreshes the box whenever the parameter changes, including after this control's own
        /// writes.
        /// </summary>
        private void dataFormattingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxData.Text = DataFormatting.LocalizedFromEncodedFormatting(dataFormattingParameter.Value);
        }

        /// <summary>
        /// Attached to the decoder code quality parameter. It recomputes the Verification tab, then
        /// titles it for code quality when that is enabled, or for process control metrics when
        /// decoder quality is not "None".
        /// </summary>
        private void processControlMetricsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            SetTabPageVerificationVisibility();
            if ((this.codeQualityEnabledParameter != null) && this.codeQualityEnabledParameter.Value)
            {
                this.tabPageVerification.Text = this.tabPageVerification.Name = UIResources.GetString("tpMQA");
            }
            else if ((this.decoderCodeQualityParameter != null) && (this.decoderCodeQualityParameter.ValueDescription != "None"))
            {
                this.tabPageVerification.Text = this.tabPageVerification.Name = UIResources.GetString("tpProcessControlMetrics");
            }
        }

        /// <summary>
        /// Repaints the Verification list so bold marks follow the new enabled state, then picks
        /// the title by the same rule. Tab visibility is not recomputed here.
        /// </summary>
        private void codeQualityEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.listViewVerification.Refresh();

            if ((this.codeQualityEnabledParameter != null) && this.codeQualityEnabledParameter.Value)
            {
                this.tabPageVerification.Text = this.tabPageVerification.Name = UIResources.GetString("tpMQA");
            }
            else if ((this.decoderCodeQualityParameter != null) && (this.decoderCodeQualityParameter.ValueDescription != "None"))
            {
                this.tabPageVerification.Text = this.tabPageVerification.Name = UIResources.GetString("tpProcessControlMetrics");
            }
        }

        #endregion

        #region DMCC event handlers

        /// <summary>
        /// Formatting test results update the bold marks whatever their general status; only a null
        /// result is skipped.
        /// </summary>
        private void mManager_FormattingTestArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            if (e.Result == null)
            {
                return;
            }

            DataManReadResult result = e.Result;
            CheckValidationFields(result);  // show 'bold' items in the Validation listview
        }

        private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            try
            {
                DataManReadResult result = e.Result;
                // Results whose general status is not CommandExecuted leave the marks as they
                // were.
                if (result.GeneralStatus != DataManResultAvailability.CommandExecuted)
                {
                    return;
                }

                CheckValidationFields(result);  // show 'bold' items in the Validation listview
            }
            catch (ObjectDisposedException ex)
            {
                // Logged at critical level; the application is then asked to exit.
                Debug.print(this, Debug.print_level.critical, ex);
                Application.Exit();
            }
        }

        #endregion

        #region UI event handlers

        /// <summary>
        /// Repaints on becoming visible so marks recorded while hidden appear.
        /// CheckValidationFields skips its repaint while the control is hidden.
        /// </summary>
        private void DataFormattingSettings_VisibleChanged(object sender, EventArgs e)
        {
            // only when visible, the item has to go through the list of boolen variables checking for 'showing' state
            if (this.Visible)
            {
                listViewValidation.Refresh();
            }
        }

        /// <summary>
        /// Each list view has one column. All three are set to the General list's client width, so
        /// they share that width even while another tab is showing.
        /// </summary>
        private void DataFormattingSettings_Layout(object sender, LayoutEventArgs e)
        {
            int newWidth = this.listViewGeneral.ClientSize.Width;
            foreach (ColumnHeader columnHeader in this.listViewGeneral.Columns)
            {
                columnHeader.Width = newWidth;
            }
            foreach (ColumnHeader columnHeader in this.listViewValidation.Columns)
            {
                columnHeader.Width = newWidth;
            }
            foreach (ColumnHeader columnHeader in this.listViewVerification.Columns)
            {
                columnHeader.Width = newWidth;
            }
        }

        #region Drag-Drop event handlers
        private void textBoxData_DragDrop(object sender, DragEventArgs e)
        {
            // Only string data is accepted. The dropped text itself is not inserted: after moving
            // the caret, AddListViewItem inserts the item selected in the current tab's list.
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                MoveCursorToNearestInsertionPoint(new Point(e.X, e.Y));

                // add the format element, i.e. useful in cases where even Double Click does not work
                AddListViewItem();
            }
        }

        /// <summary>
        /// Snaps a drop point to a token boundary. If the point hits a '&gt;' it moves just past
        /// it, then walks left until the previous character is '&gt;' or the start is reached.
        /// Example: in "&lt;A&gt;&lt;B&gt;", a drop on 'B' at index 4 ends at 3, between the
        /// tokens, and a drop on the final '&gt;' at index 5 ends at 6, the end.
        /// </summary>
        private void MoveCursorToNearestInsertionPoint(Point screenPoint)
        {
            // Takes the same lock on the text box object as the other caret-editing methods.
            lock (this.textBoxData)
            {
                Point clientPoint = textBoxData.PointToClient(screenPoint);
                int charIndex = textBoxData.GetCharIndexFromPosition(clientPoint);

                // when inserting between '<' and '>', move to '>'
                if (charIndex >= 0 && charIndex < textBoxData.Text.Length && (textBoxData.Text[charIndex] == '>'))
                    charIndex++;

                // compute valid location for caret
                while (charIndex > 0 && (textBoxData.Text[charIndex - 1] != '>'))
                {
                    charIndex--;
                }

                textBoxData.SelectionStart = charIndex;
            }
        }

        /// <summary>
        /// Shows the copy cursor for any data; DragDrop then ignores payloads that are not strings.
        /// </summary>
        private void textBoxData_DragEnter(object sender, DragEventArgs e)
        {
            // indicates that over ALL textBoxData user control, the mouse cursor will be a_copy_cursor image
            e.Effect = DragDropEffects.Copy;
        }
        #endregion

        /// <summary>
        /// A double click inserts the selected item at the caret. A single press on an item starts
        /// a copy drag carrying its label, and a press on empty space does nothing. An empty list
        /// returns at once.
        /// </summary>
        private void listViewGeneral_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listViewGeneral.Items.Count == 0) return;
            if (e.Clicks == 2)
            {
                AddListViewItem();
                return;
            }

            ListViewItem item = this.listViewGeneral.GetItemAt(e.X, e.Y);
            string text = "";
            if (item != null)
            {
                SetButtonEnable();
                text = item.Text;
            }
            else
            {
                return;
            }

            // Repaints so the selection is drawn before DoDragDrop blocks until the drag ends.
            this.listViewGeneral.Refresh(); // Trigger DrawItem event
            this.listViewGeneral.DoDragDrop(text, DragDropEffects.Copy);

        }

        /// <summary>
        /// Opens the range dialog. On OK, the current text is re-encoded and stored outside pop-up
        /// mode; on any other result, the previous range text is restored. The range only affects
        /// SubString tokens inserted afterwards through AddListViewItem.
        /// </summary>
        private void buttonSubString_Click(object sender, System.EventArgs e)
        {
            // ShowDialog always returns at least once irrespective of
            // whether (OK/OtherValues) is clicked on/chosen
            string oldSubString = subStringDialog.SubStringText;
            DialogResult dialogResult = subStringDialog.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                if (!popUpMode)
                    this.dataFormattingParameter.Value = DataFormatting.EncodedFromLocalizedFormatting(textBoxData.Text);
            }
            else
            {
                // retain the OLD SubString
                // (in addition to 'Cancel', this would also unintentionally return for
                // non-VALUE returns - due to possible thrown Exceptions)
                subStringDialog.SubStringText = oldSubString;
            }
        }

        /// <summary>
        /// Enter writes the encoded text to the parameter outside pop-up mode; the box is
        /// read-only, so nothing is typed into it.
        /// </summary>
        private void textBoxData_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // when user (from textBoxData) presses 'Enter' make sure ch alignment order is:
            // ch <-- N (caret) <-- N+1 (textBoxData) <-- N+2 (dataFormattingParameter) <-- N+3 (controls[i])
            if (e.KeyCode == Keys.Return)
            {
                if (!popUpMode)
                    this.dataFormattingParameter.Value = DataFormatting.EncodedFromLocalizedFormatting(textBoxData.Text);
            }
        }

        /// <summary>
        /// Add and Remove are thin wrappers; whether they are enabled comes from SetButtonEnable.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            AddListViewItem();
        }

        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            RemoveListViewItem();
        }

        /// <summary>
        /// After a click or drag in the box, widens the selection to whole tokens and updates the
        /// buttons.
        /// </summary>
        private void textBoxData_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MarkCompleteTokens();
            SetButtonEnable();
        }

        /// <summary>
        /// Selects the whole text, so Remove then clears every token.
        /// </summary>
        private void textBoxData_DoubleClick(System.Object sender, System.EventArgs e)
        {
            textBoxData.SelectAll();
        }

        /// <summary>
        /// Because the box is read-only, Delete and Backspace change nothing by themselves; this
        /// handler removes whole tokens instead. Shift with no selection only updates the buttons,
        /// and Shift with a selection widens it to whole tokens.
        /// </summary>
        private void textBoxData_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // shift key (to select data comfortably)
            if (e.KeyCode == Keys.ShiftKey)
            {
                if (textBoxData.SelectionLength == 0)
                {
                    SetButtonEnable();
                    return;
                }
                MarkCompleteTokens();
            }
            // delete key
            else if (e.KeyCode == Keys.Delete)
            {
                lock (this.textBoxData)
                {
                    // Delete with a selection removes it. Without one, a caret that is not before
                    // a '>' is stepped forward one character, so the token on its right is
                    // selected and removed. Example: a caret at 3 in "<A><B>" moves to 4, and
                    // "<B>" is selected and removed. A caret just before a '>' stays put and
                    // deletes the token it is in.
                    if (textBoxData.SelectionLength > 0)
                    {
                        RemoveListViewItem();
                    }
                    else if (textBoxData.SelectionStart < this.textBoxData.Text.Length)
                    {
                        // Special case: if the selection start is already within an element,
                        // then do not skip it on delete
                        if (textBoxData.Text[textBoxData.SelectionStart] != '>')
                        {
                            textBoxData.SelectionStart = textBoxData.SelectionStart + 1;
                        }
                        MarkCompleteTokens();
                        RemoveListViewItem();
                    }
                }
            }
            // backspace
            else if (e.KeyCode == Keys.Back)
            {
                lock (this.textBoxData)
                {
                    // Backspace mirrors Delete to the left: the caret steps back one character
                    // unless the previous character is '<'. Example: a caret at 6 in "<A><B>"
                    // moves to 5, and "<B>" is selected and removed, leaving "<A>".
                    if (textBoxData.SelectionLength > 0)
                    {
                        RemoveListViewItem();
                    }
                    else if (textBoxData.SelectionStart > 0)
                    {
                        // Special case: if the selection start is already within an element,
                        // then do not skip it on bsp
                        if (textBoxData.Text[textBoxData.SelectionStart - 1] != '<')
                        {
                            textBoxData.SelectionStart = textBoxData.SelectionStart - 1;
                        }
                        MarkCompleteTokens();
                        RemoveListViewItem();
                    }
                }
            }
            // Runs after every key, so the Remove button tracks the selection left by the steps
            // above.
            SetButtonEnable();
        }

        /// <summary>
        /// Owner draw paints the background and focus, then draws the label in an 8-point bold
        /// sans-serif font. The text is gray when the list is disabled, white when the item is
        /// selected in an enabled list, and the window text color otherwise.
        /// </summary>
        private void listViewGeneral_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (e.Item.Index < 0)
                return;

            // Sets item colors so that DrawBackground uses the highlight colors for the selected
            // row.
            e.Item.ForeColor = e.Item.Selected ? SystemColors.HighlightText : SystemColors.WindowText;
            e.Item.BackColor = e.Item.Selected ? SystemColors.Highlight : SystemColors.Window;

            e.DrawBackground();
            e.DrawFocusRectangle();

            Color textBrushColour = Color.FromKnownColor(KnownColor.WindowText);

            if (this.listViewGeneral.Enabled && !e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.WindowText);
            }
            else if (!this.listViewGeneral.Enabled && !e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.GrayText);
            }
            else if (!this.listViewGeneral.Enabled && e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.GrayText);
            }
            else if (this.listViewGeneral.Enabled && e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.White);
            }

            // overwite the system drawn text with our own version
            e.Graphics.DrawString(listViewGeneral.Items[e.Item.Index].Text,
                new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold), new SolidBrush(textBrushColour), e.Bounds);
        }

        /// <summary>
        /// Same press, double-click and drag behavior as the General list.
        /// </summary>
        private void listViewValidation_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listViewValidation.Items.Count == 0) return;

            if (e.Clicks == 2)
            {
                AddListViewItem();
                return;
            }

            ListViewItem item = this.listViewValidation.GetItemAt(e.X, e.Y);
            string text = "";
            if (item != null)
            {
                SetButtonEnable();
                text = item.Text;
            }
            else
            {
                return;
            }

            this.listViewValidation.Refresh();
            this.listViewValidation.DoDragDrop(text, DragDropEffects.Copy);
        }

        /// <summary>
        /// Draws a Validation item bold when, for a setup in range, the validation type now in
        /// effect equals the one captured at the last read, and that type marks an identifier kind
        /// that was read at this item's column.
        /// </summary>
        private void listViewValidation_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (e.Item.Index < 0)
                return;

            e.Item.ForeColor = e.Item.Selected ? SystemColors.HighlightText : SystemColors.WindowText;
            e.Item.BackColor = e.Item.Selected ? SystemColors.Highlight : SystemColors.Window;

            e.DrawBackground();
            e.DrawFocusRectangle();

            // The item index becomes a column of wasValidationIdentifierRead. Without the four va_
            // rows, that is for any prefix other than Decoder or Data Matrix, it is shifted by 4.
            // For a QR setup, row 0 therefore maps to column 4, which element ID "01" sets.
            FontStyle boldNormal = FontStyle.Regular;

            // which listview item index corresponds to the itemId symbology token
            int itemIndex = (symbology_.Contains("Decoder") || symbology_.Contains("Data Matrix")) ? e.Item.Index : e.Item.Index + 4;

            // array of validation types for each setup
            DataFormatting.IDSpecificValidationType[] thenValidationTypeEnabled = null;

            // Check whether any of the 4 setups have Data Validation/specific-validation-type enabled
            CheckValidationTypes(out thenValidationTypeEnabled);

            // Selects the setups to check: all four for a Decoder prefix, otherwise only the one
            // whose position in DataFormatting.symbologyTypeNames matches the prefix. If that
            // position is not a defined DataFormatting.SymbologyGroup value, the method returns
            // before drawing the label.
            int firstIndex, lastIndex;
            if (symbology_.Contains("Decoder"))
            {
                firstIndex = 0;
                lastIndex = 4;
            }
            else
            {
                firstIndex = Array.IndexOf(DataFormatting.symbologyTypeNames, symbology_);
                lastIndex = firstIndex + 1;

                if (!Enum.IsDefined(typeof(DataFormatting.SymbologyGroup), firstIndex))
                    return;
            }

            for (int symTypeLoopIndex = firstIndex; symTypeLoopIndex < lastIndex; symTypeLoopIndex++)
            {
                // The local array holds the types now in effect, and
                // this.thenValidationTypeEnabled holds those captured by CheckValidationFields at
                // the last read. A setup counts only when both agree, so a validation setting
                // changed after the read removes the bold.
                bool thenValidationTypeEnabled_equals = thenValidationTypeEnabled[symTypeLoopIndex] == this.thenValidationTypeEnabled[symTypeLoopIndex];
                if (thenValidationTypeEnabled_equals)
                {
                    DataFormatting.IDSpecificValidationType type = thenValidationTypeEnabled[symTypeLoopIndex];

                    for (int validationIdentifierIndex = 0;
                        validationIdentifierIndex < 3;
                        validationIdentifierIndex++)
                    {
                        // markBold says, per validation type, which of the three identifier kinds
                        // count. Bold needs one such kind to have been read at this column.
                        // Example: if a type's markBold entry is true for kind 1, a read
                        // containing element "21" makes column 8 bold.
                        bool boldMarking = DataFormatting.markBold[(int)type, validationIdentifierIndex];
                        bool proofOfIdentifierType = wasValidationIdentifierRead[validationIdentifierIndex, itemIndex];
                        if (boldMarking)
                        {
                            if (proofOfIdentifierType)
                                boldNormal = FontStyle.Bold;
                        }
                    }
                }
            }
            // Same color rules as the General list; only the font style differs.
            Color textBrushColour = Color.FromKnownColor(KnownColor.WindowText);

            if (this.listViewValidation.Enabled && !e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.WindowText);
            }
            else if (!this.listViewValidation.Enabled && !e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.GrayText);
            }
            else if (!this.listViewValidation.Enabled && e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.GrayText);
            }
            else if (this.listViewValidation.Enabled && e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.White);
            }

            // overwite the system drawn text with our own version
            e.Graphics.DrawString(listViewValidation.Items[e.Item.Index].Text,
                new Font(FontFamily.GenericSansSerif, 8, boldNormal), new SolidBrush(textBrushColour), e.Bounds);
        }

        /// <summary>
        /// Chooses bold by the group holding the item's Tag. Under isCodeQuality, the
        /// verificator-only and AIM DPM groups are always bold and the standard groups are bold
        /// when the verify method matches. Under process control metrics, cq_PCM_Tokens are bold.
        /// The decoder code quality setting is consulted only if neither of these applied.
        /// </summary>
        private void listViewVerification_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (e.Item.Index < 0)
                return;

            e.Item.ForeColor = e.Item.Selected ? SystemColors.HighlightText : SystemColors.WindowText;
            e.Item.BackColor = e.Item.Selected ? SystemColors.Highlight : SystemColors.Window;

            e.DrawBackground();
            e.DrawFocusRectangle();

            // Default appearance
            FontStyle fontSetting = FontStyle.Regular;

            // Check if the code quality is enabled and assign highlight style
            bool isCodeQualityDone = false;
            if (isCodeQuality() == true)
            {
                isCodeQualityDone = true;
                // The chain stops at the first group containing the Tag, so a token listed in two
                // groups follows the earlier group's rule.
                if (Array.IndexOf(cq_VerificatorOnly_Tokens, e.Item.Tag) >= 0)
                {
                    fontSetting = FontStyle.Bold;
                }
                else if (Array.IndexOf(cq_CCV_AIMDPM_Tokens, e.Item.Tag) >= 0)
                {
                    fontSetting = FontStyle.Bold;
                }
                else if (Array.IndexOf(cq_ISOIEC_15415_Tokens, e.Item.Tag) >= 0)
                {
                    if (codeQualityVerifyMethodParameter.ValueDescription.Equals("ISO/IEC 15415"))
                        fontSetting = FontStyle.Bold;
                }
                else if (Array.IndexOf(cq_AS9132_LaserEtch_Tokens, e.Item.Tag) >= 0)
                {
                    if (codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-LaserEtch"))
                        fontSetting = FontStyle.Bold;
                }
                else if (Array.IndexOf(cq_AS9132_DotPeen_Tokens, e.Item.Tag) >= 0)
                {
                    if (codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-DotPeen"))
                        fontSetting = FontStyle.Bold;
                }
            }

            if (this.isCodeQualityMetrics())
            {
                // Only a cq_PCM_Tokens match counts as done here, so other items can still be
                // bolded by the decoder setting below.
                if (Array.IndexOf(cq_PCM_Tokens, e.Item.Tag) >= 0)
                {
                    isCodeQualityDone = true;
                    fontSetting = FontStyle.Bold;
                }
            }

            // Decoder metrics apply only when the code-quality checks above did not. The
            // description picks a single group, and any other description leaves the font regular.
            if (!isCodeQualityDone && isMetrics())
            {
                if (this.decoderCodeQualityParameter.ValueDescription == "AIM-DPM")
                {
                    if (Array.IndexOf(pcm_AIMDPM_Tokens, e.Item.Tag) >= 0)
                        fontSetting = FontStyle.Bold;
                }
                else if (this.decoderCodeQualityParameter.ValueDescription == "ISO/IEC 15415")
                {
                    if (Array.IndexOf(pcm_ISOIEC_15415_Tokens, e.Item.Tag) >= 0)
                        fontSetting = FontStyle.Bold;
                }
                else if (this.decoderCodeQualityParameter.ValueDescription == "QR Metrics")
                {
                    if (Array.IndexOf(qr_Metrics_Tokens, e.Item.Tag) >= 0)
                        fontSetting = FontStyle.Bold;
                }
                else if (this.decoderCodeQualityParameter.ValueDescription == "1D readability")
                {
                    if (Array.IndexOf(barcode_Metrics_Tokens, e.Item.Tag) >= 0)
                        fontSetting = FontStyle.Bold;
                }
            }

            // Same color rules as the other two lists.
            Color textBrushColour = Color.FromKnownColor(KnownColor.WindowText);

            if (this.listViewVerification.Enabled && !e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.WindowText);
            }
            else if (!this.listViewVerification.Enabled && !e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.GrayText);
            }
            else if (!this.listViewVerification.Enabled && e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.GrayText);
            }
            else if (this.listViewVerification.Enabled && e.Item.Selected)
            {
                textBrushColour = Color.FromKnownColor(KnownColor.White);
            }

            // overwite the system drawn text with our own version
            e.Graphics.DrawString(listViewVerification.Items[e.Item.Index].Text,
                new Font(FontFamily.GenericSansSerif, 8, fontSetting), new SolidBrush(textBrushColour), e.Bounds);
        }

        /// <summary>
        /// Same press, double-click and drag behavior as the General list.
        /// </summary>
        private void listViewVerification_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.listViewVerification.Items.Count == 0) return;

            if (e.Clicks == 2)
            {
                AddListViewItem();
                return;
            }

            ListViewItem item = this.listViewVerification.GetItemAt(e.X, e.Y);
            string text = "";
            if (item != null)
            {
                SetButtonEnable();
                text = item.Text;
            }
            else
            {
                return;
            }

            this.listViewVerification.Refresh();
            this.listViewVerification.DoDragDrop(text, DragDropEffects.Copy);
        }

        /// <summary>
        /// Selection changes update the buttons and repaint, since owner drawing takes its colors
        /// from the selection.
        /// </summary>
        private void listViewGeneral_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetButtonEnable();
            listViewGeneral.Refresh();
        }

        private void listViewValidation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetButtonEnable();
            this.listViewValidation.Refresh();  // since bold characters are supported
        }

        private void listViewVerification_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetButtonEnable();
            this.listViewVerification.Refresh(); // since bold characters are supported
        }

        /// <summary>
        /// Switching tabs changes CurrentListView, so the Add and sub-string buttons are
        /// re-evaluated.
        /// </summary>
        private void tabControlFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetButtonEnable();
        }
        #endregion

        // Subscribe to the expressions that are put on data formatting items
        protected void SubscribeDependentParams()
        {
            // For each content parameter, collects the parameters named in its Show and State
            // expressions. The HashSet union keeps one entry per parameter, so a single content
            // parameter subscribes each dependency once. The same handler is attached to every
            // dependency.
            foreach (ContentParameter parameter in this.mContentParameters)
            {
                if (parameter != null)
                {
                    HashSet<ContentParameter> paramsToSubscribeUnique = mManager.ExpressionDependsOn(parameter.Show, parameter); // params this parameter depends upon
                    paramsToSubscribeUnique.UnionWith(mManager.ExpressionDependsOn(parameter.State, parameter));

                    foreach (ContentParameter param in paramsToSubscribeUnique)
                    {
                        if (param != null)
                            param.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }
            // Applies the expressions once now, before any dependency changes.
            paramToSubscribe_ValueChanged(this, new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Mirror of SubscribeDependentParams: it detaches the handler from the parameters that the
        /// expressions name at the time of the call.
        /// </summary>
        protected void UnSubscribeDependentParams()
        {
            foreach (ContentParameter parameter in this.mContentParameters)
            {
                if (parameter != null)
                {
                    HashSet<ContentParameter> paramsToSubscribeUnique = mManager.ExpressionDependsOn(parameter.Show, parameter); // params this parameter depends upon
                    paramsToSubscribeUnique.UnionWith(mManager.ExpressionDependsOn(parameter.State, parameter));

                    foreach (ContentParameter param in paramsToSubscribeUnique)
                    {
                        if (param != null)
                            param.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// For each of the four setups in DataFormatting.symbologyTypeNames, finds the enabled
        /// validation type. The six sub-paths are tried as types 1 to 6, and the last enabled one
        /// wins. Types 2 and 3 share the ISO validation flag and also need the ISO validation type
        /// description to be "ISO 15434" or "ISO 15434 + ISO 15418" respectively. Example: DoD UID
        /// and GS1 both on gives type 4.
        /// </summary>
        private void CheckValidationTypes(out DataFormatting.IDSpecificValidationType[] isValidationTypeEnabled)
        {
            // base this on the position of symbology tokens in the global tokens hashtable
            isValidationTypeEnabled = new DataFormatting.IDSpecificValidationType[4];

            // Six sub-paths, one for each type from 1 to 6. The second and third are the same ISO
            // flag, told apart by the ISO validation type below.
            string[] isSpecificValidationTokenNames = new string[] { "/Data Validation/DoD UID", "/Data Validation/ISO validation", "/Data Validation/ISO validation", "/Data Validation/GS1 validation", "/Data Validation/Match String Validation/Enabled", "/Data Validation/Pattern match" };
            for (int indexIntoisValidationTokenNames = 0; indexIntoisValidationTokenNames < 4; indexIntoisValidationTokenNames++)
            {
                isValidationTypeEnabled[indexIntoisValidationTokenNames] = DataFormatting.IDSpecificValidationType.None; // do not display any boldness in listview items

                // Built from the setup name in DataFormatting.symbologyTypeNames followed by the
                // ISO validation type path, and read once per setup.
                string dataValidationEnumParamName = DataFormatting.symbologyTypeNames[indexIntoisValidationTokenNames] + "/Data Validation/ISO validation type";
                // Without a loaded setup it returns at once, leaving the later setups at the
                // enum's default value.
                if (this.mManager == null || this.mManager.SetupContainer == null || this.mManager.SetupContainer.MainSetup == null || this.mManager.SetupContainer.MainSetup.ContentDataObjectsIsNull)
                {
                    return;
                }
                EnumerationParameter dataValidationEnumValue = (EnumerationParameter)mManager.CurrentParameter(dataValidationEnumParamName);

                // tokenNameIndex runs from 1 to 6 so it can be cast straight to the validation
                // type, while the name array is indexed at tokenNameIndex - 1.
                for (int tokenNameIndex = 1; tokenNameIndex < 7; tokenNameIndex++)
                {
                    string isSpecificValidationParamName = DataFormatting.symbologyTypeNames[indexIntoisValidationTokenNames] + isSpecificValidationTokenNames[tokenNameIndex - 1];
                    BooleanParameter isSpecificValidationParamBCR = (BooleanParameter)mManager.CurrentParameter(isSpecificValidationParamName);
                    // A missing flag or one set to false leaves the type found so far.
                    if (isSpecificValidationParamBCR != null && isSpecificValidationParamBCR.Value == true)
                    {
                        // if DataValidation.type corresponds to an ISO element string instead of ISO/GS1 element string then pick the corresponding index instead
                        if (tokenNameIndex == 2 || tokenNameIndex == 3) // DataFormatting.ISO and DataFormatting.ISOGS1 indices are 2 and 3 respectively
                        {
                            if (dataValidationEnumValue != null && ((tokenNameIndex == 2 && dataValidationEnumValue.ValueDescription == "ISO 15434") || (tokenNameIndex == 3 && dataValidationEnumValue.ValueDescription == "ISO 15434 + ISO 15418")))
                                isValidationTypeEnabled[indexIntoisValidationTokenNames] = (DataFormatting.IDSpecificValidationType)tokenNameIndex;
                        }
                        else
                        {
                            isValidationTypeEnabled[indexIntoisValidationTokenNames] = (DataFormatting.IDSpecificValidationType)tokenNameIndex;
                        }
                    }
                }
            }
        }

        // This code is invoked on every received key based on whether one, more or ALL validation ID types are present in this program for this symbology 
        private void CheckValidationFields(DataManReadResult res)
        {
            // initialize validation ID AND ID type array
            Array.Clear(this.wasValidationIdentifierRead, 0, this.wasValidationIdentifierRead.Length);

            // The marks are rebuilt on every result: they are cleared first and then set only when
            // validation passed. Each data element's ID is the text before its first space, so "21
            // ABC123" gives "21".
            if (res.ValidationStatus == DataManResultAvailability.Passed)
            {
                string elementId;
                foreach (string dataElement in res.DataElements)
                {
                    elementId = dataElement.Split(' ')[0];

                    // The AI lists set row 1, the DI lists row 0 and the TEI lists row 2; column 0
                    // is the enterprise ID.
                    foreach (string enterpriseID_AI in DataFormatting.enterpriseID_AIs)
                    {
                        if (elementId.Equals(enterpriseID_AI))
                        {
                            this.wasValidationIdentifierRead[1, 0] = true;
                        }
                    }
                    foreach (string enterpriseID_DI in DataFormatting.enterpriseID_DIs)
                    {
                        if (elementId.Equals(enterpriseID_DI))
                        {
                            this.wasValidationIdentifierRead[0, 0] = true;
                        }
                    }
                    foreach (string enterpriseID_TEI in DataFormatting.enterpriseID_TEIs)
                    {
                        if (elementId.Equals(enterpriseID_TEI))
                        {
                            this.wasValidationIdentifierRead[2, 0] = true;
                        }
                    }

                    // Column 1 is the serial number, with the same row layout.
                    foreach (string serialNumber_AI in DataFormatting.serialNumber_AIs)
                    {
                        if (elementId.Equals(serialNumber_AI))
                        {
                            this.wasValidationIdentifierRead[1, 1] = true;
                        }
                    }
                    foreach (string serialNumber_DI in DataFormatting.serialNumber_DIs)
                    {
                        if (elementId.Equals(serialNumber_DI))
                        {
                            this.wasValidationIdentifierRead[0, 1] = true;
                        }
                    }
                    foreach (string serialNumber_TEI in DataFormatting.serialNumber_TEIs)
                    {
                        if (elementId.Equals(serialNumber_TEI))
                        {
                            this.wasValidationIdentifierRead[2, 1] = true;
                        }
                    }

                    // Column 2 is the part number, with the same row layout.
                    foreach (string partNumber_AI in DataFormatting.partNumber_AIs)
                    {
                        if (elementId.Equals(partNumber_AI))
                        {
                            this.wasValidationIdentifierRead[1, 2] = true;
                        }
                    }
                    foreach (string partNumber_DI in DataFormatting.partNumber_DIs)
                    {
                        if (elementId.Equals(partNumber_DI))
                        {
                            this.wasValidationIdentifierRead[0, 2] = true;
                        }
                    }
                    foreach (string partNumber_TEI in DataFormatting.partNumber_TEIs)
                    {
                        if (elementId.Equals(partNumber_TEI))
                        {
                            this.wasValidationIdentifierRead[2, 2] = true;
                        }
                    }

                    // Six fixed IDs mark row 1, columns 4 to 9, in the order listed. These columns
                    // line up with the Validation rows that follow the va_ rows.
                    if (elementId.Equals("01"))
                        this.wasValidationIdentifierRead[1, 4] = true;
                    else if (elementId.Equals("02"))
                        this.wasValidationIdentifierRead[1, 5] = true;
                    else if (elementId.Equals("10"))
                        this.wasValidationIdentifierRead[1, 6] = true;
                    else if (elementId.Equals("17"))
                        this.wasValidationIdentifierRead[1, 7] = true;
                    else if (elementId.Equals("21"))
                        this.wasValidationIdentifierRead[1, 8] = true;
                    else if (elementId.Equals("37"))
                        this.wasValidationIdentifierRead[1, 9] = true;
                }

                // A non-empty concatenated UID marks row 2, column 3, which lines up with the
                // fourth va_ row.
                if (res.ConcatenatedUID != "")
                    this.wasValidationIdentifierRead[2, 3] = true;
            }

            // Check whether any of the 4 setups have Data Validation/specific-validation-type enabled
            CheckValidationTypes(out this.thenValidationTypeEnabled);

            // show item in bold *BUT* only if the same thenValidationTypeEnabled and issued formattedTest DMCC command are same for a particular symbology
            // (method: 'CheckValidationTypes' sets thenValidationTypeEnabled)
            if (this.Visible)
                listViewValidation.Refresh();
        }

        #region GUI Methods

        /// <summary>
        /// Maps the selected tab to its list. Any other tab, or no selection, falls back to
        /// General, so the result is never null.
        /// </summary>
        private ListView CurrentListView()
        {
            ListView listView = null;
            if (tabControlFields.SelectedTab == tabPageVerification)
            {
                listView = listViewVerification;
            }
            else if (tabControlFields.SelectedTab == tabPageValidation)
            {
                listView = listViewValidation;
            }
            else
            {
                listView = listViewGeneral;
            }
            return listView;
        }

        /// <summary>
        /// True when the first selected item in the current list is the SubString row, compared by
        /// its localized label. For the device ID on which Init disables the other lists, only the
        /// General list counts.
        /// </summary>
        private bool IsSubStringSelected()
        {
            ListView listView = CurrentListView();
            if (listView != null)
            {
                bool offlineMode = (this.mManager.DeviceID == DeviceID.DM150);
                if (offlineMode == true && listView != listViewGeneral)
                {
                    return false;
                }
                if (((ListView.SelectedListViewItemCollection)listView.SelectedItems).Count > 0)
                {
                    string tokenName = ((ListView.SelectedListViewItemCollection)listView.SelectedItems)[0].Text;
                    if (tokenName.Equals("<" + UIResources.GetString("SubString") + ">"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Add needs a selected item in the current list, Remove needs a selection in the text box,
        /// and the sub-string button follows IsSubStringSelected.
        /// </summary>
        private void SetButtonEnable()
        {
            ListView listView = CurrentListView();
            // Enable sub string button
            buttonSubString.Enabled = IsSubStringSelected();
            // Enable Insert and Delete buttons
            ListView.SelectedListViewItemCollection items = ((ListView.SelectedListViewItemCollection)listView.SelectedItems);
            buttonAdd.Enabled = ((listView != null) && items.Count > 0 && (items[0].Index >= 0));
            buttonRemove.Enabled = (this.textBoxData.SelectionLength > 0);
        }

        /// <summary>
        /// Inserts the first selected item's label at the caret, moves the caret past it and clears
        /// the selection. Outside pop-up mode, the whole text is then encoded and stored.
        /// </summary>
        private void AddListViewItem()
        {
            ListView listView = CurrentListView();
            if (listView != null)
            {
                // For the restricted device ID, only General items can be inserted; other lists
                // just refresh the buttons.
                bool offlineMode = (this.mManager.DeviceID == DeviceID.DM150);
                if (offlineMode == true && listView != listViewGeneral)
                {
                    SetButtonEnable();
                    return;
                }

                lock (this.textBoxData)
                {
                    ListView.SelectedListViewItemCollection items = ((ListView.SelectedListViewItemCollection)listView.SelectedItems);
                    if (items.Count > 0)
                    {
                        int selectionStart = this.textBoxData.SelectionStart;
                        string tokenName = items[0].Text;
                        if (tokenName.Equals("<" + UIResources.GetString("SubString") + ">"))
                        {
                            // A SubString row needs a range. With an empty range an error is shown
                            // and nothing is inserted.
                            if (this.subStringDialog.SubStringText.Equals(""))
                            {
                                MessageBox.Show(this, UIResources.GetString("EmptySubstringError"), UIResources.GetString("Error"));
                                SetButtonEnable();
                                return;
                            }
                            // The label becomes the SubString label, a colon and the range, inside
                            // angle brackets.
                            tokenName = "<" + UIResources.GetString("SubString") + ":" + this.subStringDialog.SubStringText + ">";
                        }
                        // Inserts at the caret, so any selected text stays in place rather than
                        // being replaced.
                        textBoxData.Text = textBoxData.Text.Insert(selectionStart, tokenName);
                        textBoxData.SelectionStart = selectionStart + tokenName.Length;
                        textBoxData.SelectionLength = 0;

                        if (!popUpMode)
                            this.dataFormattingParameter.Value = DataFormatting.EncodedFromLocalizedFormatting(textBoxData.Text);
                    }
                }
            }
            SetButtonEnable();
        }

        /// <summary>
        /// Removes the selected text and, outside pop-up mode, stores the new encoded text. The
        /// caret then goes one past the old start, kept between 0 and the last character, and
        /// MarkCompleteTokens selects the token there. Example: removing "&lt;A&gt;" from
        /// "&lt;A&gt;&lt;B&gt;" leaves "&lt;B&gt;"; the caret goes to 1 and "&lt;B&gt;" becomes
        /// selected. With no selection, only the buttons are updated.
        /// </summary>
        private void RemoveListViewItem()
        {
            int old_selectionPt, old_selectionLength;
            lock (this.textBoxData)
            {
                old_selectionPt = textBoxData.SelectionStart;
                old_selectionLength = textBoxData.SelectionLength;
                if (old_selectionLength > 0)
                {
                    // The selection is collapsed first; the removal then uses the saved start and
                    // length.
                    textBoxData.SelectionStart = 0;
                    textBoxData.SelectionLength = 0;
                    textBoxData.Text = textBoxData.Text.Remove(old_selectionPt, old_selectionLength);

                    if (!popUpMode)
                        this.dataFormattingParameter.Value = DataFormatting.EncodedFromLocalizedFormatting(textBoxData.Text);

                    // Allow the caret to be repositioned after the selected item 
                    textBoxData.SelectionStart = Math.Max(0, Math.Min(textBoxData.Text.Length - 1, old_selectionPt + 1));
                    MarkCompleteTokens();
                }
            }

            SetButtonEnable();
        }

        /// <summary>
        /// Grows the selection outward to whole tokens. The start moves left to the nearest '&lt;'
        /// or to 0, and the end moves right until the character before it is '&gt;' or the text
        /// ends. Example: in "&lt;A&gt;&lt;B&gt;" with the caret at 4, the start goes to 3 and the
        /// length to 3, selecting "&lt;B&gt;".
        /// </summary>
        private void MarkCompleteTokens()
        {
            // Make sure that tokens are always marked as selected in their ENTIRETY]
            lock (this.textBoxData)
            {
                int new_pt, new_length;

                new_pt = textBoxData.SelectionStart;
                new_length = textBoxData.SelectionLength;

                // A caret at or past the end is left alone, which also covers empty text.
                if (new_pt >= this.textBoxData.Text.Length)
                    return;

                // Expand from left and from right until encountering '<' and '>' respectively
                while (new_pt > 0 && (textBoxData.Text[new_pt] != '<'))
                {
                    new_pt--;
                    new_length++;
                }
                // The test looks at the character just before the end, so an end that already sits
                // right after a '>' stops at once.
                while (new_pt + new_length > 0 && new_pt + new_length < textBoxData.Text.Length && textBoxData.Text[new_pt + new_length - 1] != '>')
                {
                    new_length++;
                }

                textBoxData.SelectionStart = new_pt;
                textBoxData.SelectionLength = new_length;
            }

            return;
        }

        /// <summary>
        /// Clears only the displayed text; the parameter keeps its value.
        /// </summary>
        public void Clear()
        {
            this.textBoxData.Clear();
        }

        /// <summary>
        /// Returns null when the setup tree had no data formatting path.
        /// </summary>
        public Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter GetDataFormattingParameter()
        {
            return this.dataFormattingParameter;
        }
        #endregion

        #region Designer stuff
        /// <summary>
        /// Disposes the designer container; the handlers added in Init are removed only by UnInit.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the data group fills the control, with the tab control above a panel
        /// holding the sub-string button, Add, Remove and the read-only text box. All three list
        /// views use owner draw, single selection and a headerless details view, and the text box
        /// accepts drops.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelData = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlFields = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.listViewGeneral = new Cognex.GalnoRia.DataMan.UI.Panes.DoubleBufferedListView();
            this.itemsGeneral = new System.Windows.Forms.ColumnHeader();
            this.tabPageValidation = new System.Windows.Forms.TabPage();
            this.listViewValidation = new Cognex.GalnoRia.DataMan.UI.Panes.DoubleBufferedListView();
            this.itemsValidation = new System.Windows.Forms.ColumnHeader();
            this.tabPageVerification = new System.Windows.Forms.TabPage();
            this.listViewVerification = new Cognex.GalnoRia.DataMan.UI.Panes.DoubleBufferedListView();
            this.itemsVerification = new System.Windows.Forms.ColumnHeader();
            this.panelDataButtons = new System.Windows.Forms.Panel();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonSubString = new System.Windows.Forms.Button();
            this.groupBoxData.SuspendLayout();
            this.tableLayoutPanelData.SuspendLayout();
            this.tabControlFields.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageValidation.SuspendLayout();
            this.tabPageVerification.SuspendLayout();
            this.panelDataButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.tableLayoutPanelData);
            this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxData.Location = new System.Drawing.Point(0, 0);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.Size = new System.Drawing.Size(406, 240);
            this.groupBoxData.TabIndex = 12;
            this.groupBoxData.TabStop = false;
            this.groupBoxData.Text = "Data";
            // 
            // tableLayoutPanelData
            // 
            this.tableLayoutPanelData.ColumnCount = 1;
            this.tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelData.Controls.Add(this.tabControlFields, 0, 0);
            this.tableLayoutPanelData.Controls.Add(this.panelDataButtons, 0, 1);
            this.tableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelData.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelData.Name = "tableLayoutPanelData";
            this.tableLayoutPanelData.RowCount = 2;
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelData.Size = new System.Drawing.Size(400, 221);
            this.tableLayoutPanelData.TabIndex = 9;
            // 
            // tabControlFields
            // 
            this.tabControlFields.Controls.Add(this.tabPageGeneral);
            this.tabControlFields.Controls.Add(this.tabPageValidation);
            this.tabControlFields.Controls.Add(this.tabPageVerification);
            this.tabControlFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlFields.Location = new System.Drawing.Point(3, 3);
            this.tabControlFields.Name = "tabControlFields";
            this.tabControlFields.SelectedIndex = 0;
            this.tabControlFields.Size = new System.Drawing.Size(394, 136);
            this.tabControlFields.TabIndex = 2;
            this.tabControlFields.SelectedIndexChanged += new System.EventHandler(this.tabControlFields_SelectedIndexChanged);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.listViewGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(386, 110);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // listViewGeneral
            // 
            this.listViewGeneral.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemsGeneral});
            this.listViewGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewGeneral.FullRowSelect = true;
            this.listViewGeneral.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewGeneral.HideSelection = false;
            this.listViewGeneral.Location = new System.Drawing.Point(0, 0);
            this.listViewGeneral.MultiSelect = false;
            this.listViewGeneral.Name = "listViewGeneral";
            this.listViewGeneral.OwnerDraw = true;
            this.listViewGeneral.ShowGroups = false;
            this.listViewGeneral.Size = new System.Drawing.Size(386, 110);
            this.listViewGeneral.TabIndex = 3;
            this.listViewGeneral.UseCompatibleStateImageBehavior = false;
            this.listViewGeneral.View = System.Windows.Forms.View.Details;
            this.listViewGeneral.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewGeneral_DrawItem);
            this.listViewGeneral.SelectedIndexChanged += new System.EventHandler(this.listViewGeneral_SelectedIndexChanged);
            this.listViewGeneral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewGeneral_MouseDown);
            // 
            // tabPageValidation
            // 
            this.tabPageValidation.Controls.Add(this.listViewValidation);
            this.tabPageValidation.Location = new System.Drawing.Point(4, 22);
            this.tabPageValidation.Name = "tabPageValidation";
            this.tabPageValidation.Size = new System.Drawing.Size(386, 110);
            this.tabPageValidation.TabIndex = 1;
            // 
            // listViewValidation
            // 
            this.listViewValidation.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemsValidation});
            this.listViewValidation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewValidation.FullRowSelect = true;
            this.listViewValidation.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewValidation.HideSelection = false;
            this.listViewValidation.Location = new System.Drawing.Point(0, 0);
            this.listViewValidation.MultiSelect = false;
            this.listViewValidation.Name = "listViewValidation";
            this.listViewValidation.OwnerDraw = true;
            this.listViewValidation.ShowGroups = false;
            this.listViewValidation.Size = new System.Drawing.Size(386, 110);
            this.listViewValidation.TabIndex = 0;
            this.listViewValidation.UseCompatibleStateImageBehavior = false;
            this.listViewValidation.View = System.Windows.Forms.View.Details;
            this.listViewValidation.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewValidation_DrawItem);
            this.listViewValidation.SelectedIndexChanged += new System.EventHandler(this.listViewValidation_SelectedIndexChanged);
            this.listViewValidation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewValidation_MouseDown);
            // 
            // tabPageVerification
            // 
            this.tabPageVerification.Controls.Add(this.listViewVerification);
            this.tabPageVerification.Location = new System.Drawing.Point(4, 22);
            this.tabPageVerification.Name = "tabPageVerification";
            this.tabPageVerification.Size = new System.Drawing.Size(386, 110);
            this.tabPageVerification.TabIndex = 2;
            // 
            // listViewVerification
            // 
            this.listViewVerification.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemsVerification});
            this.listViewVerification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewVerification.FullRowSelect = true;
            this.listViewVerification.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewVerification.HideSelection = false;
            this.listViewVerification.Location = new System.Drawing.Point(0, 0);
            this.listViewVerification.MultiSelect = false;
            this.listViewVerification.Name = "listViewVerification";
            this.listViewVerification.OwnerDraw = true;
            this.listViewVerification.ShowGroups = false;
            this.listViewVerification.Size = new System.Drawing.Size(386, 110);
            this.listViewVerification.TabIndex = 0;
            this.listViewVerification.UseCompatibleStateImageBehavior = false;
            this.listViewVerification.View = System.Windows.Forms.View.Details;
            this.listViewVerification.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewVerification_DrawItem);
            this.listViewVerification.SelectedIndexChanged += new System.EventHandler(this.listViewVerification_SelectedIndexChanged);
            this.listViewVerification.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewVerification_MouseDown);
            // 
            // panelDataButtons
            // 
            this.panelDataButtons.Controls.Add(this.textBoxData);
            this.panelDataButtons.Controls.Add(this.buttonRemove);
            this.panelDataButtons.Controls.Add(this.buttonAdd);
            this.panelDataButtons.Controls.Add(this.buttonSubString);
            this.panelDataButtons.Location = new System.Drawing.Point(3, 145);
            this.panelDataButtons.Name = "panelDataButtons";
            this.panelDataButtons.Size = new System.Drawing.Size(394, 73);
            this.panelDataButtons.TabIndex = 8;
            // 
            // textBoxData
            // 
            this.textBoxData.AllowDrop = true;
            this.textBoxData.HideSelection = false;
            this.textBoxData.Location = new System.Drawing.Point(12, 50);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.ReadOnly = true;
            this.textBoxData.Size = new System.Drawing.Size(376, 20);
            this.textBoxData.TabIndex = 7;
            this.textBoxData.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxData_DragDrop);
            this.textBoxData.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxData_DragEnter);
            this.textBoxData.DoubleClick += new System.EventHandler(this.textBoxData_DoubleClick);
            this.textBoxData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyDown);
            this.textBoxData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyUp);
            this.textBoxData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxData_MouseUp);
            // 
            // buttonRemove
            // 
            this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRemove.Location = new System.Drawing.Point(231, 24);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 6;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAdd.Location = new System.Drawing.Point(68, 24);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonSubString
            // 
            this.buttonSubString.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSubString.Location = new System.Drawing.Point(68, 0);
            this.buttonSubString.Name = "buttonSubString";
            this.buttonSubString.Size = new System.Drawing.Size(238, 23);
            this.buttonSubString.TabIndex = 4;
            this.buttonSubString.Text = "Set sub-string range";
            this.buttonSubString.Click += new System.EventHandler(this.buttonSubString_Click);
            // 
            // DataFormattingTextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxData);
            this.Name = "DataFormattingTextPopUpEditor";
            this.Size = new System.Drawing.Size(406, 240);
            this.VisibleChanged += new System.EventHandler(this.DataFormattingSettings_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DataFormattingSettings_Layout);
            this.groupBoxData.ResumeLayout(false);
            this.tableLayoutPanelData.ResumeLayout(false);
            this.tabControlFields.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageValidation.ResumeLayout(false);
            this.tabPageVerification.ResumeLayout(false);
            this.panelDataButtons.ResumeLayout(false);
            this.panelDataButtons.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
