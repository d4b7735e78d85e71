/*
 * Drives the data formatting settings page. It shows five symbology rows (universal, data matrix,
 * QR, DotCode, 1D), each pairing a standard and a perl-style checkbox with device parameters
 * looked up by path, plus two radio buttons that pick basic or script-based formatting. Assigning
 * a manager that has a setup container runs Init, which resolves the parameters, shows or hides
 * rows by feature keys, binds the checkboxes both ways and subscribes to manager events; assigning
 * null runs UnInit, which removes those subscriptions. Control handlers write parameter values and
 * parameter ValueChanged handlers push values back into the controls, so the two stay in step.
 * Link labels raise DialogChanged or PaneChanged to open a dialog tab or the scripting pane, and
 * the test button starts a formatting test whose result arrives through a manager event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class DataFormattingPane : PaneBase
    {
        /// <summary>
        /// Set only through the Manager property and read by Init, UnInit, SetLanguage and the
        /// event handlers; SetLanguage uses it without a null check, so a manager must be assigned
        /// first.
        /// </summary>
        private ManagerBase mManager;
        /// <summary>
        /// The standard links open this dialog and the perl-style links open the PSRE dialog below;
        /// PaneChanged subscribers are attached to both.
        /// </summary>
        private StandardDataFormattingDialog standardDialog;
        private PSREDialog psreDialog;
        /// <summary>
        /// The same two dialogs as an array, handed to AddDialogs and InitDialogs.
        /// </summary>
        private PaneDialogBase[] mPaneDialogs;

        /// <summary>
        /// Row controls are kept as parallel arrays in the order of symbologyPathId, so index i
        /// names one row everywhere: 0 universal, 1 data matrix, 2 QR, 3 DotCode, 4 1D.
        /// </summary>
        private Label[] labelGroup;
        private CheckBox[] checkBoxGroupStandard;
        private CheckBox[] checkBoxGroupPerlStyle;
        private LinkLabel[] linkLabelGroupStandard;
        private LinkLabel[] linkLabelGroupPerlStyle;

        /// <summary>
        /// Per-row parameters with the same indexing; a null entry means no parameter is bound for
        /// that row, and every loop checks for null before use.
        /// </summary>
        private EnumerationParameter[] codeParsingModeParameter;
        private BooleanParameter[] standardParsingParameter;
        private BooleanParameter[] advancedParsingParameter;
        /// <summary>
        /// Chooses basic or script-based formatting; when the device lacks it, both radio buttons
        /// and the script link are hidden.
        /// </summary>
        private EnumerationParameter dataFormattingTypeParameter;
        /// <summary>
        /// Only ever tested for null: if it is present, rows show as if the data matrix and barcode
        /// feature keys were held.
        /// </summary>
        private EnumerationParameter masterSlaveModeParameter;

        /// <summary>
        /// Row prefixes; their order fixes the meaning of every index in the arrays above, and
        /// indexFromPathId tries them in this order.
        /// </summary>
        private string[] symbologyPathId = new string[] { "/Decoder", "/Data Matrix", "/QR", "/DotCode", "/1D Barcode" };
        /// <summary>
        /// Supplies the QR row label text; Init replaces it with a fresh instance bound to the
        /// manager and UnInit releases it.
        /// </summary>
        private BribeRel.SetupTool.UI.QRCodeParameters qrParams = new BribeRel.SetupTool.UI.QRCodeParameters();
        /// <summary>
        /// Templates filled by String.Format with a row prefix, so "/QR" gives "/QR/Code
        /// parsing/Mode".
        /// </summary>
        private string codeParsingModePathId = "{0}/Code parsing/Mode";
        private string standardParsingPathId = "{0}/Code parsing/Standard parsing";
        private string advancedParsingPathId = "{0}/Code parsing/Advanced parsing";
        private string dataFormattingTypePathId = "/Decoder/Code parsing/Parsing type";
        private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";

        /// <summary>
        /// Builds the controls, registers the two dialogs and gathers the row controls into arrays;
        /// no parameters are read until a manager is assigned.
        /// </summary>
        public DataFormattingPane(IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            InitializeComponent();
            // SetLanguage reapplies these same resource strings on a language change.
            this.Text = this.TitleText = UIResources.GetString("DataFormattingPaneName");
            this.Name = UIResources.GetString("DataFormattingPaneNameEnglish");
            this.Dialogs = new Dictionary<string, PaneDialogBase>();
            this.DialogNamesOrdered = new List<String>();

            this.standardDialog = new StandardDataFormattingDialog();
            this.psreDialog = new PSREDialog();
            mPaneDialogs = new PaneDialogBase[] { standardDialog, psreDialog };
            this.AddDialogs(mPaneDialogs);


            // These arrays must be built after InitializeComponent, which creates the controls
            // they reference.
            this.labelGroup = new Label[] { this.labelUniversal, this.labelDataMatrix, this.labelQRCode, this.labelDotCode, this.label1DStackedPostal };
            this.checkBoxGroupStandard = new CheckBox[] { this.checkBoxUniversalStandard, this.checkBoxDataMatrixStandard, this.checkBoxQRCodeStandard, this.checkBoxDotCodeStandard, this.checkBox1DStackedPostalStandard };
            this.checkBoxGroupPerlStyle = new CheckBox[] { this.checkBoxUniversalPerlStyle, this.checkBoxDataMatrixPerlStyle, this.checkBoxQRCodePerlStyle, this.checkBoxDotCodePerlStyle, this.checkBox1DStackedPostalPerlStyle };
            this.linkLabelGroupStandard = new LinkLabel[] { this.linkLabelUniversalStandard, this.linkLabelDataMatrixStandard, this.linkLabelQRCodeStandard, this.linkLabelDotCodeStandard, this.linkLabel1DStackedPostalStandard };
            this.linkLabelGroupPerlStyle = new LinkLabel[] { this.linkLabelUniversalPerlStyle, this.linkLabelDataMatrixPerlStyle, this.linkLabelQRCodePerlStyle, this.linkLabelDotCodePerlStyle, this.linkLabel1DStackedPostalPerlStyle };

            // Sized to the five rows and filled by Init.
            this.codeParsingModeParameter = new EnumerationParameter[this.symbologyPathId.Length];
            this.standardParsingParameter = new BooleanParameter[this.symbologyPathId.Length];
            this.advancedParsingParameter = new BooleanParameter[this.symbologyPathId.Length];
        }

        /// <summary>
        /// Reapplies every localized string, including the formatting type enumeration's items, the
        /// row and link texts, and the dialogs' texts.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = this.TitleText = UIResources.GetString("DataFormattingPaneName");
            this.Name = UIResources.GetString("DataFormattingPaneNameEnglish");

            if (dataFormattingTypeParameter != null)
            {
                PaneUtils.InitEnumeration(this.dataFormattingTypeParameter);
            }

            this.radioButtonBasic.Text = UIResources.GetString("BasicFormatting");
            this.linkLabelScriptFormatting.Text = UIResources.GetString("ScriptBasedFormatting");

            this.labelUniversal.Text = UIResources.GetString("tbUniversal");
            this.labelDataMatrix.Text = UIResources.GetString("gbDataMatrix");
            // The QR label comes from qrParams rather than from resources, so it follows the
            // current setup.
            this.labelQRCode.Text = qrParams.GetLabelForCurrentSetup();
            this.labelDotCode.Text = UIResources.GetString("gbDotCode");
            // A PRIME key or a master/slave mode parameter selects the plain 1D label; otherwise
            // the stacked variant is used.
            if (mManager.HasFeatureKeys(FeatureKey.PRIME) || (masterSlaveModeParameter != null))
            {
                this.label1DStackedPostal.Text = UIResources.GetString("gb1DBarcode");
            }
            else
            {
                this.label1DStackedPostal.Text = UIResources.GetString("gb1DBarcodeStacked");
            }

            this.linkLabelUniversalStandard.Text = this.linkLabelDataMatrixStandard.Text = this.linkLabelQRCodeStandard.Text = this.linkLabelDotCodeStandard.Text = this.linkLabel1DStackedPostalStandard.Text = UIResources.GetString("cbStandard");
            this.linkLabelUniversalPerlStyle.Text = this.linkLabelDataMatrixPerlStyle.Text = this.linkLabelQRCodePerlStyle.Text = this.linkLabelDotCodePerlStyle.Text = this.linkLabel1DStackedPostalPerlStyle.Text = UIResources.GetString("cbPerlStyle");

            this.buttonTest.Text = UIResources.GetString("btnTestDataFormatting");


            // Reinitializes the dialogs; Init makes the same call with false.
            this.InitDialogs(mPaneDialogs, this.mManager, true);
        }


        /// <summary>
        /// Binds the pane to the manager's current setup. The table view is cleared and given its
        /// header first, then the type parameter and each row add their nodes in display order, and
        /// the radio buttons are synced only after all parameters are read.
        /// </summary>
        private void Init()
        {
            InitDialogs(mPaneDialogs, this.mManager, false);

            SetupTree setupTree = mManager.SetupContainer.MainSetup;

            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 0));

            // A null result means the device has no parsing type, so the basic/script choice is
            // hidden and UpdateDataFormattingClassRadioButtons falls back to basic.
            this.dataFormattingTypeParameter = (EnumerationParameter)this.mManager.CurrentParameter(this.dataFormattingTypePathId);
            if (this.dataFormattingTypeParameter == null)
            {
                radioButtonBasic.Visible = radioButtonScript.Visible = linkLabelScriptFormatting.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.dataFormattingTypeParameter);
                AddTableViewNode(new TableViewEnumerationNode(this, this.dataFormattingTypeParameter));

                PaneUtils.InitEnumeration(this.dataFormattingTypeParameter);
                // Even when the parameter exists, the choice is shown only if the device publicly
                // supports parsing scripts.
                radioButtonBasic.Visible = radioButtonScript.Visible = linkLabelScriptFormatting.Visible = mManager.DeviceDetails.PubliclySupportedScripts.Contains(ScriptType.parsing);
                if (this.dataFormattingTypeParameter.ValueDescription == "Script-Based Formatting")
                {
                    radioButtonScript.Checked = true;
                }
                this.dataFormattingTypeParameter.ValueChanged += new ParameterValueChangedHandler(dataFormattingTypeParameter_ValueChanged);
            }

            // Read from the setup tree rather than through CurrentParameter; only whether it is
            // present matters below.
            this.masterSlaveModeParameter = (EnumerationParameter)setupTree.ContentDataObject(this.masterSlaveModePathId);

            // For example, a device with no DATA_MATRIX key but with a master/slave mode parameter
            // still shows the DM and QR rows; DotCode has no such fallback.
            this.panelDM.Visible = this.panelQR.Visible = this.mManager.HasFeatureKeys(FeatureKey.DATA_MATRIX) || (masterSlaveModeParameter != null);
            this.panelDotCode.Visible = this.mManager.HasFeatureKeys(FeatureKey.DOTCODE);
            this.panel1D.Visible = this.mManager.HasFeatureKeys(FeatureKey.BARCODE) || (masterSlaveModeParameter != null);
            this.panelUniversal.Visible = true;

            this.qrParams = new BribeRel.SetupTool.UI.QRCodeParameters();
            this.qrParams.Init(mManager);

            for (int i = 0; i < symbologyPathId.Length; ++i)
            {
                string pathId = this.symbologyPathId[i];
                Label       label = this.labelGroup[i];
                CheckBox    standard = this.checkBoxGroupStandard[i];
                CheckBox    perltyle = this.checkBoxGroupPerlStyle[i];
                LinkLabel   linkStandard = this.linkLabelGroupStandard[i];
                LinkLabel   linkPerltyle = this.linkLabelGroupPerlStyle[i];

                // Rows whose feature is missing are skipped with continue, so they get no header
                // node, parameter lookup or subscription in this pass; the universal row is never
                // skipped.
                switch (pathId)	// to see if this symbol should be visible in setup tool
                {
                case "/Decoder":
                    break;
                case "/Data Matrix":
                case "/QR":
                    if (!this.mManager.HasFeatureKeys(FeatureKey.DATA_MATRIX) && (masterSlaveModeParameter == null))
                    {
                        continue;
                    }
                    break;
                case "/DotCode":
                    if (!this.mManager.HasFeatureKeys(FeatureKey.DOTCODE))
                    {
                        continue;
                    }
                    break;
                case "/1D Barcode":
                    if (!this.mManager.HasFeatureKeys(FeatureKey.BARCODE) && (masterSlaveModeParameter == null))
                    {
                        continue;
                    }
                    break;
                }

                // The row label heads the row's nodes at level 1, under the pane header.
                AddTableViewNode(new TableViewHeaderNode(label, 1));
                this.codeParsingModeParameter[i] = (EnumerationParameter)this.mManager.CurrentParameter(String.Format(this.codeParsingModePathId, pathId));
                this.standardParsingParameter[i] = (BooleanParameter)this.mManager.CurrentParameter(String.Format(this.standardParsingPathId, pathId));
                // The enumeration mode takes precedence: the boolean is subscribed only when no
                // mode parameter exists, so at most one of them drives the standard checkbox.
                if (this.codeParsingModeParameter[i] == null && this.standardParsingParameter[i] == null)
                {
                    standard.Visible = linkStandard.Visible = false;
                }
                else if (this.codeParsingModeParameter[i] != null)
                {
                    mContentParameters.Add(this.codeParsingModeParameter[i]);
                    this.AddTableViewNode(new TableViewEnumerationNode(linkPerltyle, this.codeParsingModeParameter[i]));
                    standard.Visible = linkStandard.Visible = true;
                    // Any mode other than OFF counts as enabled, so Simple shows as checked.
                    // Setting Checked raises the checkbox handler, which leaves the parameter
                    // unchanged because it already matches.
                    standard.Checked = this.codeParsingModeParameter[i].ValueDescription != "OFF";
                    this.codeParsingModeParameter[i].ValueChanged += new ParameterValueChangedHandler(this.codeParsingModeParameter_ValueChanged);
                }
                else if (this.standardParsingParameter[i] != null)
                {
                    this.mContentParameters.Add(this.standardParsingParameter[i]);
                    this.AddTableViewNode(new TableViewBooleanNode(linkStandard, this.standardParsingParameter[i]));
                    standard.Visible = linkStandard.Visible = true;
                    standard.Checked = this.standardParsingParameter[i].Value;
                    this.standardParsingParameter[i].ValueChanged += new ParameterValueChangedHandler(this.standardParsingParameter_ValueChanged);
                }
                // The perl-style checkbox is bound independently of the standard one.
                this.advancedParsingParameter[i] = (BooleanParameter)this.mManager.CurrentParameter(String.Format(this.advancedParsingPathId, pathId));
                if (this.advancedParsingParameter[i] == null)
                {
                    perltyle.Visible = linkPerltyle.Visible = false;
                }
                else
                {
                    this.mContentParameters.Add(this.advancedParsingParameter[i]);
                    this.AddTableViewNode(new TableViewBooleanNode(linkPerltyle, this.advancedParsingParameter[i]));
                    perltyle.Visible = linkPerltyle.Visible = true;
                    perltyle.Checked = this.advancedParsingParameter[i].Value;
                    this.advancedParsingParameter[i].ValueChanged += new ParameterValueChangedHandler(this.advancedParsingParameter_ValueChanged);
                }
            }

            // Runs after the loop so that the basic panel's enabled state reflects the type
            // parameter.
            UpdateDataFormattingClassRadioButtons();

            // Subscribed once per Init; UnInit removes both handlers.
            mManager.FormattingTestArrived += new SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
            mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);

            this.textBoxTest.Text = "";
            buttonTest.Text = UIResources.GetString("btnTestDataFormatting");

            // Runs last, once every parameter that paramToSubscribe_ValueChanged reads has been
            // resolved.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Undoes Init while the manager is still set: the Manager setter calls this before
        /// clearing the field, so qrParams.UnInit and the event removals can still reach the
        /// manager.
        /// </summary>
        private void UnInit()
        {
            // The test button stays disabled until a new read echo arrives after the next Init.
            this.buttonTest.Enabled = false;

            // Each removal builds a delegate from the same method that Init added. Removing a
            // handler that was never added, such as the boolean's when the mode parameter drove
            // the row, does nothing.
            for (int i = 0; i < symbologyPathId.Length; ++i)
            {
                if (this.codeParsingModeParameter[i] != null)
                {
                    this.codeParsingModeParameter[i].ValueChanged -= new ParameterValueChangedHandler(this.codeParsingModeParameter_ValueChanged);
                }
                if (this.standardParsingParameter[i] != null)
                {
                    this.standardParsingParameter[i].ValueChanged -= new ParameterValueChangedHandler(this.standardParsingParameter_ValueChanged);
                }
                if (this.advancedParsingParameter[i] != null)
                {
                    this.advancedParsingParameter[i].ValueChanged -= new ParameterValueChangedHandler(this.advancedParsingParameter_ValueChanged);
                }
            }
            if (this.dataFormattingTypeParameter != null)
            {
                this.dataFormattingTypeParameter.ValueChanged -= new ParameterValueChangedHandler(this.dataFormattingTypeParameter_ValueChanged);
            }

            if (this.mManager != null)
            {
                mManager.FormattingTestArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
                mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
            }

            this.qrParams.UnInit(mManager);

            this.UnSubscribeDependentParams();

            // Table nodes and the base pane state are cleared last, after every handler is gone.
            ClearTableViewNodes();

            this.UnInitPaneBase();
        }

        /// <summary>
        /// Copies the type parameter onto the radio buttons and enables the basic panel only for
        /// basic formatting; without a type parameter the pane always acts as basic. Called after
        /// every parsing parameter change as well as after type changes.
        /// </summary>
        private void UpdateDataFormattingClassRadioButtons()
        {
            if (this.dataFormattingTypeParameter != null)
            {
                if (this.dataFormattingTypeParameter.ValueDescription == "Script-Based Formatting")
                {
                    // Setting Checked can raise the radio handlers, which write the matching type
                    // value back to the parameter.
                    radioButtonScript.Checked = true;
                    panelBasicFormatting.Enabled = false;
                }
                else
                {
                    radioButtonBasic.Checked = true;
                    panelBasicFormatting.Enabled = true;
                }
            }
            else
            {
                this.radioButtonBasic.Checked = true;
                this.panelBasicFormatting.Enabled = true;
            }
        }


        #region PaneBase Members

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Modem from teh MVC pattern.")]
        public override ManagerBase Manager
        {
            // Assigning a manager runs Init only if it already has a setup container; assigning
            // null runs UnInit only if a manager was set, so repeated nulls do nothing.
            get { return mManager; }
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

        [Browsable(true)]
        [Category("Layout")]
        [Description("This is the dockstyle that the pane was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        /// <summary>
        /// Forwards the reset to both dialogs.
        /// </summary>
        public override void ResetGui()
        {
            if (this.standardDialog != null) { this.standardDialog.ResetGui(); }
            if (this.psreDialog != null) { this.psreDialog.ResetGui(); }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            // Returns early when the pane is hidden or any dialog is showing; past these checks
            // nothing else happens.
            if (!this.Visible) { return; }
            if (Dialogs != null)
            {
                foreach (PaneDialogBase dialog in Dialogs.Values)
                {
                    if (dialog.Visible)
                        return;
                }
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!this.Visible) { return; }
            if (Dialogs != null)
            {
                foreach (PaneDialogBase dialog in Dialogs.Values)
                {
                    if (dialog.Visible)
                        return;
                }
            }
            // Copies only when the test box has focus and a selection, such as part of a
            // formatting test result.
            if (this.textBoxTest.SelectionLength > 0 && this.textBoxTest.Focused)
            {
                this.textBoxTest.Copy();
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            // Same guards as Cut, and nothing follows them; the only text box here is read-only.
            if (!this.Visible) { return; }
            if (Dialogs != null)
            {
                foreach (PaneDialogBase dialog in Dialogs.Values)
                {
                    if (dialog.Visible)
                        return;
                }
            }
        }


        #endregion

        #region event delegation

        /// <summary>
        /// Re-evaluates each row's Show and State expressions when a dependent parameter changes.
        /// When a row has both the mode and the boolean parameter, the boolean's results are
        /// applied last and win. The row label stays visible if any of its three parameters exists.
        /// </summary>
        override protected void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }

            for (int i = 0; i < symbologyPathId.Length; ++i)
            {
                Label       label = this.labelGroup[i];
                CheckBox    standard = this.checkBoxGroupStandard[i];
                CheckBox    perltyle = this.checkBoxGroupPerlStyle[i];
                LinkLabel   linkStandard = this.linkLabelGroupStandard[i];
                LinkLabel   linkPerltyle = this.linkLabelGroupPerlStyle[i];
                if (this.codeParsingModeParameter[i] != null)
                {
                    standard.Visible = linkStandard.Visible = mManager.EvaluateExpression(this.codeParsingModeParameter[i].Show, this.codeParsingModeParameter[i]);
                    standard.Enabled = linkStandard.Enabled = mManager.EvaluateExpression(this.codeParsingModeParameter[i].State, this.codeParsingModeParameter[i]);
                }
                if (this.standardParsingParameter[i] != null)
                {
                    standard.Visible = linkStandard.Visible = mManager.EvaluateExpression(this.standardParsingParameter[i].Show, this.standardParsingParameter[i]);
                    standard.Enabled = linkStandard.Enabled = mManager.EvaluateExpression(this.standardParsingParameter[i].State, this.standardParsingParameter[i]);
                }
                if (this.advancedParsingParameter[i] != null)
                {
                    perltyle.Visible = linkPerltyle.Visible = mManager.EvaluateExpression(this.advancedParsingParameter[i].Show, this.advancedParsingParameter[i]);
                    perltyle.Enabled = linkPerltyle.Enabled = mManager.EvaluateExpression(this.advancedParsingParameter[i].State, this.advancedParsingParameter[i]);
                }
                label.Visible = (
                    (this.codeParsingModeParameter[i] != null) ||
                    (this.standardParsingParameter[i] != null) ||
                    (this.advancedParsingParameter[i] != null));
            }

            // The script choice is both shown and enabled only when the device supports parsing
            // scripts.
            bool isVisible = mManager.DeviceDetails.PubliclySupportedScripts.Contains(ScriptType.parsing);
            this.radioButtonScript.Visible = this.linkLabelScriptFormatting.Visible = isVisible;
            this.radioButtonScript.Enabled = this.linkLabelScriptFormatting.Enabled = isVisible;
        }

        /// <summary>
        /// Shows the formatted string from a test started by buttonTest_Click; a null result leaves
        /// the box as the click cleared it.
        /// </summary>
        private void mManager_FormattingTestArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {

            if (e.Result == null) return;
            this.textBoxTest.Text = e.Result.CodeString;
        }

        /// <summary>
        /// Enables the test button once a new read echo is available and ignores every other
        /// status. An ObjectDisposedException is logged and then ends the application through
        /// Application.Exit.
        /// </summary>
        private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            try
            {
                DataManReadResult result = e.Result;
                if (result.GeneralStatus != DataManResultAvailability.NEW_READECHO_AVAILABLE)
                    return;

                this.buttonTest.Enabled = true;
            }
            catch (ObjectDisposedException ex)
            {
                Debug.print(this, 3, ex);
                System.Windows.Forms.Application.Exit();	// kill the whole application
            }
        }

        /// <summary>
        /// Maps a parameter back to its row by path prefix, trying prefixes in array order so the
        /// first match wins; for example, "/QR/Code parsing/Mode" gives 2. A sender that is not a
        /// parameter, or a path with no matching prefix, throws ArgumentOutOfRangeException.
        /// </summary>
        private int indexFromPathId(object sender)
        {
            if (sender is ContentParameter)
            {
                ContentParameter parameter = sender as ContentParameter;
                for (int i = 0; i < this.symbologyPathId.Length; ++i)
                {
                    if (parameter.ParameterPathIdentifier.StartsWith(this.symbologyPathId[i]))
                    {
                        return i;
                    }
                }
            }
            throw new ArgumentOutOfRangeException();
        }

        #region Standard Parameters

        /// <summary>
        /// Keeps the standard checkbox in step with the mode, checking it for any value other than
        /// OFF. Once the checkbox and the parameter agree, the write-back through the checkbox
        /// handler changes nothing.
        /// </summary>
        private void codeParsingModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int i = this.indexFromPathId(sender);
            this.checkBoxGroupStandard[i].Checked = (this.codeParsingModeParameter[i].ValueDescription != "OFF");
            this.UpdateDataFormattingClassRadioButtons();
        }

        /// <summary>
        /// Boolean counterpart of the mode handler: the checkbox copies the parameter value
        /// directly.
        /// </summary>
        private void standardParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int i = this.indexFromPathId(sender);
            this.checkBoxGroupStandard[i].Checked = this.standardParsingParameter[i].Value;
            this.UpdateDataFormattingClassRadioButtons();
        }

        /// <summary>
        /// Same pattern for the perl-style checkbox of the row.
        /// </summary>
        private void advancedParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            int i = this.indexFromPathId(sender);
            this.checkBoxGroupPerlStyle[i].Checked = this.advancedParsingParameter[i].Value;
            this.UpdateDataFormattingClassRadioButtons();
        }

        /// <summary>
        /// Any type change, whether made from this pane or elsewhere, resyncs the radio buttons and
        /// the basic panel.
        /// </summary>
        private void dataFormattingTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateDataFormattingClassRadioButtons();
        }

        #endregion

        #endregion

        /// <summary>
        /// Asks the host to open the named dialog at the given tab; nothing happens when there are
        /// no subscribers.
        /// </summary>
        protected void OnDialogChanged(PaneDialogBaseEventArgs e)
        {
            if (this.DialogChanged != null)
            {
                this.DialogChanged.Invoke(this, e);
            }
        }

        /// <summary>
        /// Raises only the pane's own backing event; the dialogs raise theirs separately to the
        /// same subscribers.
        /// </summary>
        protected void OnPaneChanged(PaneBaseEventArgs e)
        {
            if (this._PaneChanged != null)
            {
                this._PaneChanged.Invoke(this, e);
            }
        }

        public event DialogChangedHandler DialogChanged;

        private event PaneChangedHandler _PaneChanged;

        /// <summary>
        /// Hides the base event and attaches each subscriber to both dialogs as well, so a pane
        /// change requested by either dialog reaches the same handler. Removal mirrors this.
        /// </summary>
        public new event PaneChangedHandler PaneChanged
        {
            add
            {
                this._PaneChanged += value;
                if (this.standardDialog != null)
                {
                    this.standardDialog.PaneChanged += value;
                }
                if (this.psreDialog != null)
                {
                    this.psreDialog.PaneChanged += value;
                }
            }
            remove
            {
                this._PaneChanged -= value;
                if (this.standardDialog != null)
                {
                    this.standardDialog.PaneChanged -= value;
                }
                if (this.psreDialog != null)
                {
                    this.psreDialog.PaneChanged -= value;
                }
            }
        }


        #region Top Level Parameters

        /// <summary>
        /// Writes the basic value by looking up the localized BasicFormatting text in the
        /// parameter's localized item map, so that map and the resource string must agree. It also
        /// runs when the button becomes unchecked, and that is what disables the basic panel when
        /// script is chosen, because radio buttons in the same group box uncheck each other.
        /// </summary>
        private void radioButtonBasic_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonBasic.Checked)
            {
                if (this.dataFormattingTypeParameter != null)
                {
                    this.dataFormattingTypeParameter.Value = (int)this.dataFormattingTypeParameter.ItemLocalizedToVal[UIResources.GetString("BasicFormatting")];
                }
            }
            this.panelBasicFormatting.Enabled = radioButtonBasic.Checked;
        }

        /// <summary>
        /// Only writes the type value; the panel is disabled by radioButtonBasic_CheckedChanged as
        /// basic becomes unchecked.
        /// </summary>
        private void radioButtonScript_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonScript.Checked)
            {
                if (this.dataFormattingTypeParameter != null)
                {
                    this.dataFormattingTypeParameter.Value = (int)this.dataFormattingTypeParameter.ItemLocalizedToVal[UIResources.GetString("ScriptBasedFormatting")];
                }
            }
        }
        #endregion

        #region Top Level Parameters

        /// <summary>
        /// Finds the row whose standard checkbox raised the event by reference comparison; any
        /// other sender throws.
        /// </summary>
        private int indexFromStandardCheckBox(object sender)
        {
            if (sender is CheckBox)
            {
                CheckBox checkBox = sender as CheckBox;
                for (int i = 0; i < symbologyPathId.Length; ++i)
                {
                    if (checkBox == this.checkBoxGroupStandard[i])
                    {
                        return i;
                    }
                }
            }
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Unchecking sets the mode to OFF when the enumeration has that item. Otherwise, if the
        /// mode is currently OFF and offers Simple, it becomes Simple: checking a row set to OFF
        /// picks Simple, while a row already on another mode keeps it. Rows without a mode
        /// parameter write the boolean directly, and rows with neither parameter do nothing.
        /// </summary>
        private void checkBoxFormattingEnabled_CheckedChanged(object sender, EventArgs e)
        {
            int i = this.indexFromStandardCheckBox(sender);
            CheckBox checkBoxFormattingEnabled = (sender as CheckBox);
            if (this.codeParsingModeParameter[i] != null)
            {
                if (!checkBoxFormattingEnabled.Checked && this.codeParsingModeParameter[i].Items2Val.Contains("OFF"))
                {
                    this.codeParsingModeParameter[i].Value = (int)this.codeParsingModeParameter[i].Items2Val["OFF"];
                }
                else if (this.codeParsingModeParameter[i].ValueDescription == "OFF" && this.codeParsingModeParameter[i].Items2Val.Contains("Simple"))
                {
                    this.codeParsingModeParameter[i].Value = (int)this.codeParsingModeParameter[i].Items2Val["Simple"];
                }
            }
            else if (this.standardParsingParameter[i] != null)
            {
                this.standardParsingParameter[i].Value = checkBoxFormattingEnabled.Checked;
            }
        }

        private int indexFromPerlStyleCheckBox(object sender)
        {
            if (sender is CheckBox)
            {
                CheckBox checkBox = sender as CheckBox;
                for (int i = 0; i < symbologyPathId.Length; ++i)
                {
                    if (checkBox == this.checkBoxGroupPerlStyle[i])
                    {
                        return i;
                    }
                }
            }
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Writes the row's perl-style boolean and expects that row's advanced parameter to exist.
        /// </summary>
        private void checkBoxAdvancedFormattingEnabled_CheckedChanged(object sender, EventArgs e)
        {
            int i = this.indexFromPerlStyleCheckBox(sender);
            CheckBox checkBoxAdvancedFormattingEnabled = (sender as CheckBox);
            this.advancedParsingParameter[i].Value = checkBoxAdvancedFormattingEnabled.Checked;
        }
        #endregion

        #region Dialog Link Events

        /// <summary>
        /// Each standard link opens the standard dialog on its row's tab; the perl-style links
        /// below do the same with the PSRE dialog.
        /// </summary>
        private void linkLabelUniversalStandard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("StandardDataFormattingDialogName"),
                "tabPageUniversal"));
        }
        private void linkLabelDataMatrixStandard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("StandardDataFormattingDialogName"),
                "tabPageDataMatrix"));
        }
        private void linkLabelQRCodeStandard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("StandardDataFormattingDialogName"),
                "tabPageQRCode"));
        }
        private void linkLabelDotCodeStandard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("StandardDataFormattingDialogName"),
                "tabPageDotCode"));
        }
        private void linkLabel1DStackedPostalStandard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("StandardDataFormattingDialogName"),
                "tabPageBarcode"));
        }

        private void linkLabelUniversalPerlStyle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("PSREDialogName"),
                "tabPageUniversal"));
        }
        private void linkLabelDataMatrixPerlStyle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                 UIResources.GetString("PSREDialogName"),
                 "tabPageDataMatrix"));
        }
        private void linkLabelQRCodePerlStyle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("PSREDialogName"),
                "tabPageQRCode"));
        }
        private void linkLabelDotCodePerlStyle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("PSREDialogName"),
                "tabPageDotCode"));
        }
        private void linkLabel1DStackedPostalPerlStyle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnDialogChanged(new PaneDialogBaseEventArgs(
                UIResources.GetString("PSREDialogName"),
                "tabPageBarcode"));
        }

        /// <summary>
        /// Switches to the scripting pane's data formatting tab instead of opening one of this
        /// pane's dialogs.
        /// </summary>
        private void linkLabelScriptFormatting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnPaneChanged(new PaneBaseEventArgs(PaneManager.ScriptingPane, "tabPageDataFormatting"));
        }
        #endregion

        /// <summary>
        /// Clears the previous result, then starts the manager's formatting test worker; the result
        /// comes back through mManager_FormattingTestArrived. The button is enabled only after
        /// mManager_CodeReadArrived sees a new read echo.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            this.textBoxTest.Text = "";
            this.mManager.GetFormattingTestWorker(true).StartWorker();
        }

    }
}
