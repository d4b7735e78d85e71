/*
 * Implements the Data Validation settings page for one symbology, where the user picks a single
 * validation mode and the page keeps the device's boolean parameters in step with that choice.
 * Init builds each parameter path from the symbology prefix and hides any mode whose parameter is
 * absent. It checks the radio button whose parameter is true, moves the supported buttons into
 * consecutive slots, subscribes to parameter changes and starts a background worker. Checking a
 * button shows its sub-pane and restarts a 200 ms timer. When the timer ticks it signals the
 * worker, which on the UI thread sets the new mode's parameter true and the previous one false,
 * and the parameter handlers then re-check the matching button. RadioButtons, ValidationParameters
 * and the Validation enum share one index order, and UnInit clears mManager before signalling the
 * worker so that its loop ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;

using BribeRel.SetupTool.UI;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Tab page whose radio group drives five boolean validation parameters as one exclusive
    /// choice, plus a failure-action enumeration and an append-CRLF flag that are edited
    /// independently.
    /// </summary>
    public class ValidationSettings : PaneTabPageBase
    {
        /// <summary>
        /// Designer container; Dispose disposes it, but no control created in InitializeComponent
        /// is added to it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelType;
        private System.Windows.Forms.GroupBox groupBoxType;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.RadioButton radioButtonDod;
        private System.Windows.Forms.RadioButton radioButtonIso;
        private System.Windows.Forms.RadioButton radioButtonGs1;
        private System.Windows.Forms.RadioButton radioButtonMSV;
        private System.Windows.Forms.RadioButton radioButtonPattern;
        /// <summary>
        /// Hosts the five validation sub-panes stacked on top of each other at nearly the same
        /// location, so the visible one depends entirely on which radio button is checked.
        /// </summary>
        private System.Windows.Forms.Panel panelSettings;

        /// <summary>
        /// Docked to the bottom of panelBack; paramToSubscribe_ValueChanged shows or enables this
        /// whole panel from the failure-action parameter's Show and State expressions.
        /// </summary>
        private System.Windows.Forms.Panel panelFailureAction;
        private System.Windows.Forms.GroupBox groupBoxFailureAction;
        private System.Windows.Forms.ComboBox comboBoxFailureAction;
        private System.Windows.Forms.CheckBox checkBoxAppendCRLF;

        /// <summary>
        /// Must equal the number of Validation members and the length of RadioButtons and
        /// ValidationParameters, because UpdateDisplayThread indexes RadioButtons from 0 to this
        /// value minus one.
        /// </summary>
        private const int numValidationTypes = 6;

        /// <summary>
        /// Sub-panes with their own parameters; each gets Init only when its enabling parameter
        /// exists, and its Visible flag follows the matching radio button's Checked state.
        /// </summary>
        DoDUIDSettings DoDUIDSettings;
        ISOSettings IsoSettings;
        Gs1Settings Gs1Settings;
        MatchStringSettings MsvSettings;
        PatternMatchingSettings PatternMatchingSettings;

        /// <summary>
        /// Full setup-tree paths built in Init as the symbology prefix plus a fixed suffix, and the
        /// parameters resolved from them; a null parameter means the device does not offer that
        /// option.
        /// </summary>
        private string dodUidPathId;
        private BooleanParameter dodUidParameter;
        private string isoPathId;
        private BooleanParameter isoParameter;
        private string gs1PathId;
        private BooleanParameter gs1Parameter;
        private string msvPathId;
        private BooleanParameter msvParameter;
        private string patternMatchPathId;
        private BooleanParameter patternMatchParameter;
        private string failureActionPathId;
        private EnumerationParameter failureActionParameter;
        private string appendCrlfPathId;
        private BooleanParameter appendCrlfParameter;
        /// <summary>
        /// Resolved from an absolute path that is not prefixed with the symbology; SetLanguage uses
        /// its presence to choose the 1D Barcode title.
        /// </summary>
        private EnumerationParameter masterSlaveModeParameter;
        private string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";
        /// <summary>
        /// Parallel to RadioButtons and indexed by Validation; slot 0 is null because "None" has no
        /// parameter, and unsupported modes hold null too.
        /// </summary>
        private List<BooleanParameter> ValidationParameters;
        private List<RadioButton> RadioButtons;
        /// <summary>
        /// Designer Top values of the six buttons in enum order, captured once so Init can reassign
        /// them as compact slots however many modes are supported.
        /// </summary>
        private List<int> radioButtonTops;
        /// <summary>
        /// Signalled by the rest timer to ask the worker for one pass, and by UnInit to let the
        /// worker observe the null mManager and stop.
        /// </summary>
        private AutoResetEvent doUpdateDisplay;
        /// <summary>
        /// Debounce timer that is recreated on every selection, so only a selection that has stayed
        /// unchanged for its interval reaches the worker.
        /// </summary>
        private System.Windows.Forms.Timer RadioButtonAtRestTimer;
        /// <summary>
        /// Member order matches RadioButtons and ValidationParameters; UpdateDisplayThread casts a
        /// list index straight to this enum and back.
        /// </summary>
        private enum Validation { None, Dod, Iso, Gs1, Msv, Pattern };
        /// <summary>
        /// The mode last written to the parameters (or loaded from them in Init); the worker writes
        /// only when the checked button differs from it, and uses it to find the parameter to
        /// clear.
        /// </summary>
        private Validation lastSelection;
        private Thread displayThread;
        /// <summary>
        /// Replaced with a new instance on each Init and initialised only for the "/QR" symbology;
        /// SetLanguage takes the QR page title from it.
        /// </summary>
        QRCodeParameters qrParams = new QRCodeParameters();

        private SetupTree mSetup;
        /// <summary>
        /// Empty until Init runs, so SetLanguage falls through to the default case and leaves the
        /// title unchanged before the first Init.
        /// </summary>
        private string symbology_ = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Cognex.GalnoRia.DataMan.UI.Panes.ValidationSettings"/> class.
        /// </summary>
        public ValidationSettings()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Reads the tops while they still hold designer positions; Init later overwrites Top,
            // and reading from this list keeps repeated Init calls from compounding earlier moves.
            radioButtonTops = new List<int>(numValidationTypes);
            radioButtonTops.Add(radioButtonNone.Top);
            radioButtonTops.Add(radioButtonDod.Top);
            radioButtonTops.Add(radioButtonIso.Top);
            radioButtonTops.Add(radioButtonGs1.Top);
            radioButtonTops.Add(radioButtonMSV.Top);
            radioButtonTops.Add(radioButtonPattern.Top);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed, and only on the explicit Dispose path, not
            // from a finalizer.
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
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelType = new System.Windows.Forms.Panel();
            this.groupBoxType = new System.Windows.Forms.GroupBox();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.DoDUIDSettings = new DoDUIDSettings();
            this.IsoSettings = new Cognex.GalnoRia.DataMan.UI.Panes.ISOSettings();
            this.Gs1Settings = new Cognex.GalnoRia.DataMan.UI.Panes.Gs1Settings();
            this.MsvSettings = new Cognex.GalnoRia.DataMan.UI.Panes.MatchStringSettings();
            this.PatternMatchingSettings = new Cognex.GalnoRia.DataMan.UI.Panes.PatternMatchingSettings();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonDod = new System.Windows.Forms.RadioButton();
            this.radioButtonIso = new System.Windows.Forms.RadioButton();
            this.radioButtonGs1 = new System.Windows.Forms.RadioButton();
            this.radioButtonMSV = new System.Windows.Forms.RadioButton();
            this.radioButtonPattern = new System.Windows.Forms.RadioButton();
            this.panelFailureAction = new System.Windows.Forms.Panel();
            this.groupBoxFailureAction = new System.Windows.Forms.GroupBox();
            this.checkBoxAppendCRLF = new System.Windows.Forms.CheckBox();
            this.comboBoxFailureAction = new System.Windows.Forms.ComboBox();
            this.panelBack.SuspendLayout();
            this.panelType.SuspendLayout();
            this.groupBoxType.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.panelFailureAction.SuspendLayout();
            this.groupBoxFailureAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelType);
            this.panelBack.Controls.Add(this.panelFailureAction);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 504);
            this.panelBack.TabIndex = 0;
            // 
            // panelType
            // 
            this.panelType.Controls.Add(this.groupBoxType);
            this.panelType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelType.Location = new System.Drawing.Point(0, 0);
            this.panelType.Name = "panelType";
            this.panelType.Size = new System.Drawing.Size(464, 404);
            this.panelType.TabIndex = 1;
            // 
            // groupBoxType
            // 
            this.groupBoxType.Controls.Add(this.panelSettings);
            this.groupBoxType.Controls.Add(this.radioButtonNone);
            this.groupBoxType.Controls.Add(this.radioButtonDod);
            this.groupBoxType.Controls.Add(this.radioButtonIso);
            this.groupBoxType.Controls.Add(this.radioButtonGs1);
            this.groupBoxType.Controls.Add(this.radioButtonMSV);
            this.groupBoxType.Controls.Add(this.radioButtonPattern);
            this.groupBoxType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxType.Name = "groupBoxType";
            this.groupBoxType.Size = new System.Drawing.Size(464, 404);
            this.groupBoxType.TabIndex = 0;
            this.groupBoxType.TabStop = false;
            // 
            // panelSettings
            // 
            this.panelSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSettings.Controls.Add(this.DoDUIDSettings);
            this.panelSettings.Controls.Add(this.IsoSettings);
            this.panelSettings.Controls.Add(this.Gs1Settings);
            this.panelSettings.Controls.Add(this.MsvSettings);
            this.panelSettings.Controls.Add(this.PatternMatchingSettings);
            this.panelSettings.Location = new System.Drawing.Point(10, 178);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(444, 202);
            this.panelSettings.TabIndex = 2;
            // 
            // DoDUIDSettings
            // 
            this.DoDUIDSettings.Location = new System.Drawing.Point(2, 2);
            this.DoDUIDSettings.Name = "DoDUIDSettings";
            this.DoDUIDSettings.Size = new System.Drawing.Size(436, 194);
            this.DoDUIDSettings.TabIndex = 0;
            // 
            // IsoSettings
            // 
            this.IsoSettings.Location = new System.Drawing.Point(2, 2);
            this.IsoSettings.Name = "IsoSettings";
            this.IsoSettings.Size = new System.Drawing.Size(436, 194);
            this.IsoSettings.TabIndex = 0;
            // 
            // Gs1Settings
            // 
            this.Gs1Settings.Location = new System.Drawing.Point(2, 2);
            this.Gs1Settings.Name = "Gs1Settings";
            this.Gs1Settings.Size = new System.Drawing.Size(436, 194);
            this.Gs1Settings.TabIndex = 0;
            // 
            // MsvSettings
            // 
            this.MsvSettings.Location = new System.Drawing.Point(2, 2);
            this.MsvSettings.Name = "MsvSettings";
            this.MsvSettings.Size = new System.Drawing.Size(436, 194);
            this.MsvSettings.TabIndex = 0;
            // 
            // PatternMatchingSettings
            // 
            this.PatternMatchingSettings.Location = new System.Drawing.Point(0, 0);
            this.PatternMatchingSettings.Name = "PatternMatchingSettings";
            this.PatternMatchingSettings.Size = new System.Drawing.Size(436, 194);
            this.PatternMatchingSettings.TabIndex = 0;
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonNone.Location = new System.Drawing.Point(24, 24);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(352, 24);
            this.radioButtonNone.TabIndex = 2;
            this.radioButtonNone.Text = "No Validation";
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // radioButtonDod
            // 
            this.radioButtonDod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonDod.Location = new System.Drawing.Point(24, 48);
            this.radioButtonDod.Name = "radioButtonDod";
            this.radioButtonDod.Size = new System.Drawing.Size(352, 24);
            this.radioButtonDod.TabIndex = 3;
            this.radioButtonDod.Text = "DoD UID:";
            this.radioButtonDod.CheckedChanged += new System.EventHandler(this.radioButtonDod_CheckedChanged);
            // 
            // radioButtonIso
            // 
            this.radioButtonIso.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonIso.Location = new System.Drawing.Point(24, 72);
            this.radioButtonIso.Name = "radioButtonIso";
            this.radioButtonIso.Size = new System.Drawing.Size(352, 24);
            this.radioButtonIso.TabIndex = 4;
            this.radioButtonIso.Text = "ISO 15434 Standard";
            this.radioButtonIso.CheckedChanged += new System.EventHandler(this.radioButtonIso15434_CheckedChanged);
            // 
            // radioButtonGs1
            // 
            this.radioButtonGs1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonGs1.Location = new System.Drawing.Point(24, 96);
            this.radioButtonGs1.Name = "radioButtonGs1";
            this.radioButtonGs1.Size = new System.Drawing.Size(352, 24);
            this.radioButtonGs1.TabIndex = 5;
            this.radioButtonGs1.Text = "GS1 Validation";
            this.radioButtonGs1.CheckedChanged += new System.EventHandler(this.radioButtonGs1_CheckedChanged);
            // 
            // radioButtonMSV
            // 
            this.radioButtonMSV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonMSV.Location = new System.Drawing.Point(24, 120);
            this.radioButtonMSV.Name = "radioButtonMSV";
            this.radioButtonMSV.Size = new System.Drawing.Size(352, 24);
            this.radioButtonMSV.TabIndex = 6;
            this.radioButtonMSV.Text = "Match String Validation";
            this.radioButtonMSV.CheckedChanged += new System.EventHandler(this.radioButtonMSV_CheckedChanged);
            // 
            // radioButtonPattern
            // 
            this.radioButtonPattern.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPattern.Location = new System.Drawing.Point(24, 144);
            this.radioButtonPattern.Name = "radioButtonPattern";
            this.radioButtonPattern.Size = new System.Drawing.Size(352, 24);
            this.radioButtonPattern.TabIndex = 7;
            this.radioButtonPattern.Text = "Valid If Matches The Following Pattern:";
            this.radioButtonPattern.CheckedChanged += new System.EventHandler(this.radioButtonPattern_CheckedChanged);
            // 
            // panelFailureAction
            // 
            this.panelFailureAction.Controls.Add(this.groupBoxFailureAction);
            this.panelFailureAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFailureAction.Location = new System.Drawing.Point(0, 416);
            this.panelFailureAction.Name = "panelFailureAction";
            this.panelFailureAction.Size = new System.Drawing.Size(464, 88);
            this.panelFailureAction.TabIndex = 0;
            // 
            // groupBoxFailureAction
            // 
            this.groupBoxFailureAction.Controls.Add(this.checkBoxAppendCRLF);
            this.groupBoxFailureAction.Controls.Add(this.comboBoxFailureAction);
            this.groupBoxFailureAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFailureAction.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFailureAction.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFailureAction.Name = "groupBoxFailureAction";
            this.groupBoxFailureAction.Size = new System.Drawing.Size(464, 88);
            this.groupBoxFailureAction.TabIndex = 1;
            this.groupBoxFailureAction.TabStop = false;
            this.groupBoxFailureAction.Text = "Action on Validation Failure";
            // 
            // checkBoxAppendCRLF
            // 
            this.checkBoxAppendCRLF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAppendCRLF.Location = new System.Drawing.Point(29, 56);
            this.checkBoxAppendCRLF.Name = "checkBoxAppendCRLF";
            this.checkBoxAppendCRLF.Size = new System.Drawing.Size(344, 24);
            this.checkBoxAppendCRLF.TabIndex = 1;
            this.checkBoxAppendCRLF.Text = "append crlf";
            this.checkBoxAppendCRLF.CheckedChanged += new System.EventHandler(this.checkBoxAppendCRLF_CheckedChanged);
            // 
            // comboBoxFailureAction
            // 
            this.comboBoxFailureAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFailureAction.Location = new System.Drawing.Point(29, 24);
            this.comboBoxFailureAction.Name = "comboBoxFailureAction";
            this.comboBoxFailureAction.Size = new System.Drawing.Size(406, 21);
            this.comboBoxFailureAction.TabIndex = 0;
            this.comboBoxFailureAction.SelectedIndexChanged += new System.EventHandler(this.comboBoxFailureAction_SelectedIndexChanged);
            // 
            // ValidationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelBack);
            this.Name = "ValidationSettings";
            this.Size = new System.Drawing.Size(464, 504);
            this.panelBack.ResumeLayout(false);
            this.panelType.ResumeLayout(false);
            this.groupBoxType.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.panelFailureAction.ResumeLayout(false);
            this.groupBoxFailureAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets the language in runtime.
        /// </summary>
        public override void SetLanguage()
        {
            // Picks the page title from the symbology given to Init; the cases mirror Init's title
            // switch, except that QR asks qrParams for a label that depends on the current setup.
            switch (symbology_)
            {
                case "/Data Matrix":
                    this.Text = UIResources.GetString("gbDataMatrix");
                    break;
                case "/QR":
                    this.Text = qrParams.GetLabelForCurrentSetup();
                    break;
                case "/DotCode":
                    this.Text = UIResources.GetString("gbDotCode");
                    break;
                case "/1D Barcode":
                    // A null manager also selects the plain 1D title, so the page can be labelled
                    // before any device connection exists.
                    if ((mManager == null) ||
                        (mManager.HasFeatureKeys(FeatureKey.MasterSlave)) ||
                        (masterSlaveModeParameter != null))
                    {
                        // either MasterSlave FeatureKey is installed OR device supports MasterSlave.
                        // So the Stacked Barcode capability is supported.
                        this.Text = UIResources.GetString("gb1DBarcode");
                    }
                    else
                    {
                        // master slave mode is not supported.
                        this.Text = UIResources.GetString("gb1DBarcodeStacked");
                    }
                    break;
                // Any other symbology keeps whatever title it already has.
                default:
                    break;
            }

            radioButtonNone.Text = UIResources.GetString("rbNoValidation");
            radioButtonDod.Text = UIResources.GetString("rbDoDUID");
            radioButtonIso.Text = UIResources.GetString("rbIso");
            radioButtonGs1.Text = UIResources.GetString("rbGS1");
            radioButtonMSV.Text = UIResources.GetString("gbMatchStringValidation");
            radioButtonPattern.Text = UIResources.GetString("rbValidateOnMatchPattern");
            groupBoxFailureAction.Text = UIResources.GetString("gbActionOnValidationFailure");
            checkBoxAppendCRLF.Text = UIResources.GetString("cbAppendCrlf");

            // Refills the combo so its items show the localized names; skipped before Init has
            // resolved the parameter.
            if(failureActionParameter != null)
                PaneUtils.InitEnumerationCombo(comboBoxFailureAction, failureActionParameter);

            
            // Each sub-pane relocalizes its own controls.
            if (DoDUIDSettings != null)
                DoDUIDSettings.SetLanguage();

            if (IsoSettings != null)
                IsoSettings.SetLanguage();

            if (Gs1Settings != null)
                Gs1Settings.SetLanguage();

            if (MsvSettings != null)
                MsvSettings.SetLanguage();

            if (PatternMatchingSettings != null)
                PatternMatchingSettings.SetLanguage();
        }

        /// <summary>
        /// Starts with the base nodes that Init registered (header, mode chooser, failure action,
        /// CRLF), then appends each sub-pane's nodes when its radio button is Enabled. Enabled
        /// comes from the parameter's State expression in paramToSubscribe_ValueChanged, so a
        /// mode's details appear even when that mode is not the one checked.
        /// </summary>
        public override List<TableViewNode> GetTableViewNodes()
        {
            List<TableViewNode> viewNodes = new List<TableViewNode>();
            viewNodes.AddRange(base.GetTableViewNodes());

            if (DoDUIDSettings != null && radioButtonDod.Enabled)
            {
                viewNodes.AddRange(DoDUIDSettings.GetTableViewNodes());
            }

            if (IsoSettings != null && radioButtonIso.Enabled)
            {
                viewNodes.AddRange(IsoSettings.GetTableViewNodes());
            }

            if (Gs1Settings != null && radioButtonGs1.Enabled)
            {
                viewNodes.AddRange(Gs1Settings.GetTableViewNodes());
            }

            if (MsvSettings != null && radioButtonMSV.Enabled)
            {
                viewNodes.AddRange(MsvSettings.GetTableViewNodes());
            }

            if (PatternMatchingSettings != null && radioButtonPattern.Enabled)
            {
                viewNodes.AddRange(PatternMatchingSettings.GetTableViewNodes());
            }
            return viewNodes;
        }

        /// <summary>
        /// Returns the current (possibly localized) caption of the first checked button in enum
        /// order, or an empty string when none is checked, which is the state before Init.
        /// </summary>
        public string GetSelectedRadioButtonString()
        {
            if (radioButtonNone.Checked)
            {
                return radioButtonNone.Text;
            }
            else if (radioButtonDod.Checked)
            {
                return radioButtonDod.Text;
            }
            else if (radioButtonIso.Checked)
            {
                return radioButtonIso.Text;
            }
            else if (radioButtonGs1.Checked)
            {
                return radioButtonGs1.Text;
            }
            else if (radioButtonMSV.Checked)
            {
                return radioButtonMSV.Text;
            }
            else if (radioButtonPattern.Checked)
            {
                return radioButtonPattern.Text;
            }
            return "";
        }

        /// <summary>
        /// Ignored while the page is hidden; otherwise forwarded to the DoD, match-string and
        /// pattern sub-panes, which decide for themselves what to cut.
        /// </summary>
        public override void Cut()
        {
            if (!Visible)
                return;

            if (DoDUIDSettings != null)
                DoDUIDSettings.Cut();

            if (MsvSettings != null)
			    MsvSettings.Cut();

            if (PatternMatchingSettings != null)
                PatternMatchingSettings.Cut();
        }

        /// <summary>
        /// Same visibility guard as Cut, forwarded to the same three sub-panes.
        /// </summary>
        public override void Copy()
        {
            if (!Visible)
                return;

            if (DoDUIDSettings != null)
                DoDUIDSettings.Copy();
        
        	if (MsvSettings != null)
                MsvSettings.Copy();

            if (PatternMatchingSettings != null)
                PatternMatchingSettings.Copy();

            // The failure-action combo is a drop-down list, so its text is copied here directly;
            // passing true asks the clipboard to keep the data after the application exits.
            if (comboBoxFailureAction.Focused)
                Clipboard.SetDataObject(comboBoxFailureAction.Text, true);
        }

        public override void Paste()
        {
            if (!Visible)
                return;

            // Forwards only when the clipboard holds text, so the sub-panes never receive non-text
            // data.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (DoDUIDSettings != null)
                    DoDUIDSettings.Paste();

                if (MsvSettings != null)
                    MsvSettings.Paste();

                if (PatternMatchingSettings != null)
                    PatternMatchingSettings.Paste();
            }
        }

		/// <summary>
		/// Initializes the panel using the setup parameters.
		/// </summary>
        public bool Init(SetupTree setup, string symbology, ManagerBase manager)
        {
            // Stores the setup, symbology and manager for later calls; mManager also serves as the
            // worker thread's keep-running flag.
            mSetup = setup;
            symbology_ = symbology;
            mManager = manager;
            // A fresh QR helper on every Init; it is initialised only in the "/QR" case below, but
            // UnInit always calls UnInit on it.
            qrParams = new QRCodeParameters();
 
            switch (symbology_)
            {
                case "/Data Matrix":
                    Text = UIResources.GetString("gbDataMatrix");
                    break;
                case "/QR":
                    Text = UIResources.GetString("gbQR");
                    qrParams.Init(mManager);
                    break;
                case "/DotCode":
                    // Uses a literal title here, while SetLanguage looks the DotCode title up in
                    // the resources.
                    Text = "DotCode";
                    break;
                case "/1D Barcode":
                    if ((mManager == null) ||
                        (mManager.HasFeatureKeys(FeatureKey.MasterSlave)) ||
                        (masterSlaveModeParameter != null))
                    {
                        // either MasterSlave FeatureKey is installed OR device supports MasterSlave.
                        // So the Stacked Barcode capability is supported.
                        Text = UIResources.GetString("gb1DBarcode");
                    }
                    else
                    {
                        // master slave mode is not supported.
                        Text = UIResources.GetString("gb1DBarcodeStacked");
                    }
                    break;
                default:
                    break;
            }

            // Example: symbology "/QR" gives "/QR/Data Validation/DoD UID". The match-string path
            // instead points at an "Enabled" leaf beneath its own node.
            dodUidPathId = symbology + "/Data Validation/DoD UID";
            isoPathId = symbology + "/Data Validation/ISO validation";
            gs1PathId = symbology + "/Data Validation/GS1 validation";
            patternMatchPathId = symbology + "/Data Validation/Pattern match";
            failureActionPathId = symbology + "/Data Validation/Failure action";
            appendCrlfPathId = symbology + "/Data Validation/Append CRLF";
            msvPathId = symbology + "/Data Validation/Match String Validation/Enabled";
            // Reset to None and then overwritten by each parameter found true, in enum order, so
            // if several were true the last one (Pattern before MSV, and so on) wins.
            lastSelection = Validation.None;

            // Clears the content-parameter list and table nodes so that calling Init again
            // rebuilds them instead of adding duplicates.
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // Maps each selectable button to its parameter for the combined table-view node;
            // "None" maps to null, and a mode is added only if its State expression is true at
            // this moment.
            Dictionary<Control, BooleanParameter> radioButtonParameterDictionary = new Dictionary<Control, BooleanParameter>(numValidationTypes);
            radioButtonParameterDictionary.Add(radioButtonNone, null);

            dodUidParameter = (BooleanParameter)setup.ContentDataObject(dodUidPathId);
            // An absent parameter hides both the button and its sub-pane; the compaction loop
            // below then gives its slot to the next supported button.
            if (dodUidParameter == null)
            {
                radioButtonDod.Visible = false;
                if (DoDUIDSettings != null)
                {
                    DoDUIDSettings.Visible = false;
                }
            }
            else
            {
                mContentParameters.Add(dodUidParameter);
                // The State expression decides only whether the table view offers this mode; the
                // button itself is made visible regardless.
                if (mManager.EvaluateExpression(dodUidParameter.State, dodUidParameter))
                {
                    radioButtonParameterDictionary.Add(radioButtonDod, dodUidParameter);
                }
                radioButtonDod.Visible = true;
                if (DoDUIDSettings != null)
                    DoDUIDSettings.Visible = dodUidParameter.Value;

                // Checking a radio button unchecks its siblings in the group box and raises
                // CheckedChanged, which shows the sub-pane and starts the rest timer;
                // lastSelection is set below, so the later worker pass sees no difference and
                // writes nothing.
                radioButtonDod.Checked = dodUidParameter.Value;
                if (dodUidParameter.Value == true)
                {
                    this.lastSelection = Validation.Dod;
                }

                // Keeps the radio group in step with writes made elsewhere; UnInit removes it with
                // an equal delegate on the same method and target.
                dodUidParameter.ValueChanged += new ParameterValueChangedHandler(dodUidParameter_ValueChanged);
            }

            // ISO block; it follows the same rules as the DoD block above.
            isoParameter = (BooleanParameter)setup.ContentDataObject(isoPathId);
            if (isoParameter == null)
            {
                radioButtonIso.Visible = false;
                if (IsoSettings != null)
                {
                    IsoSettings.Visible = false;
                }
            }
            else
            {
                mContentParameters.Add(isoParameter);
                if (mManager.EvaluateExpression(isoParameter.State, isoParameter))
                {
                    radioButtonParameterDictionary.Add(radioButtonIso, isoParameter);
                }
                radioButtonIso.Visible = true;
                if (IsoSettings != null)
                    IsoSettings.Visible = isoParameter.Value;

                radioButtonIso.Checked = isoParameter.Value;
                if (isoParameter.Value == true)
                {
                    this.lastSelection = Validation.Iso;
                }

                isoParameter.ValueChanged += new ParameterValueChangedHandler(isoParameter_ValueChanged);
            }

            // GS1 block; same rules as the DoD block.
            gs1Parameter = (BooleanParameter)setup.ContentDataObject(gs1PathId);
            if (gs1Parameter == null)
            {
                radioButtonGs1.Visible = false;
                if (Gs1Settings != null)
                {
                    Gs1Settings.Visible = false;
                }
            }
            else
            {
                mContentParameters.Add(gs1Parameter);
                if (mManager.EvaluateExpression(gs1Parameter.State, gs1Parameter))
                {
                    radioButtonParameterDictionary.Add(radioButtonGs1, gs1Parameter);
                }
                radioButtonGs1.Visible = true;
                if (Gs1Settings != null)
                    Gs1Settings.Visible = gs1Parameter.Value;

                radioButtonGs1.Checked = gs1Parameter.Value;
                if (gs1Parameter.Value == true)
                {
                    this.lastSelection = Validation.Gs1;
                }

                gs1Parameter.ValueChanged += new ParameterValueChangedHandler(gs1Parameter_ValueChanged);

            }

            // Match-string block; same rules, with its parameter read from the "Enabled" leaf.
            msvParameter = (BooleanParameter)setup.ContentDataObject(msvPathId);
            if (msvParameter == null)
            {
                radioButtonMSV.Visible = false;
                if (MsvSettings != null)
                {
                    MsvSettings.Visible = false;
                }
            }
            else
            {
                mContentParameters.Add(msvParameter);
                if (mManager.EvaluateExpression(msvParameter.State, msvParameter))
                {
                    radioButtonParameterDictionary.Add(radioButtonMSV, msvParameter);
                }
                radioButtonMSV.Visible = true;
                if (MsvSettings != null)
                    MsvSettings.Visible = msvParameter.Value;

                radioButtonMSV.Checked = msvParameter.Value;
                if (msvParameter.Value == true)
                {
                    this.lastSelection = Validation.Msv;
                }

                msvParameter.ValueChanged += new ParameterValueChangedHandler(msvParameter_ValueChanged);
            }

            // Pattern block; last in order, so its true value wins lastSelection when several are
            // true.
            patternMatchParameter = (BooleanParameter)setup.ContentDataObject(patternMatchPathId);
            if (patternMatchParameter == null)
            {
                radioButtonPattern.Visible = false;
                if (PatternMatchingSettings != null)
                {
                    PatternMatchingSettings.Visible = false;
                }
            }
            else
            {
                mContentParameters.Add(patternMatchParameter);
                if (mManager.EvaluateExpression(patternMatchParameter.State, patternMatchParameter))
                {
                    radioButtonParameterDictionary.Add(radioButtonPattern, patternMatchParameter);
                }
                radioButtonPattern.Visible = true;
                if (PatternMatchingSettings != null)
                    PatternMatchingSettings.Visible = patternMatchParameter.Value;

                radioButtonPattern.Checked = patternMatchParameter.Value;
                if (patternMatchParameter.Value == true)
                {
                    this.lastSelection = Validation.Pattern;
                }

                patternMatchParameter.ValueChanged += new ParameterValueChangedHandler(patternMatchParameter_ValueChanged);
            }

            // The count includes "None", so the chooser node is added only when at least one real
            // mode is selectable. Example: only GS1 selectable gives 2 entries and adds the node;
            // no selectable mode gives 1 and no node.
            if (radioButtonParameterDictionary.Count > 1)
            {
                AddTableViewNode(new TableViewComplexEnumerationNode(this, radioButtonParameterDictionary));
            }

            // With no mode true, "None" is checked so that exactly one button is checked; its
            // handler hides every sub-pane, and because lastSelection is already None the worker
            // writes nothing.
            if (radioButtonDod.Checked == false &&
                radioButtonIso.Checked == false &&
                radioButtonGs1.Checked == false &&
                radioButtonMSV.Checked == false &&
                radioButtonPattern.Checked == false)
            {
                radioButtonNone.Checked = true;
            }

            // Only the combo is hidden here; the surrounding group box stays, and
            // paramToSubscribe_ValueChanged later drives the whole panel when the parameter
            // exists.
            failureActionParameter = (EnumerationParameter)setup.ContentDataObject(failureActionPathId);
            if (failureActionParameter == null)
            {
                comboBoxFailureAction.Visible = false;
            }
            else
            {
                mContentParameters.Add(failureActionParameter);
                AddTableViewNode(new TableViewEnumerationNode(groupBoxFailureAction, 
                    failureActionParameter));
                comboBoxFailureAction.Visible = true;
                // Fills the combo from the parameter; a later SelectedIndexChanged writes the
                // selected item back through ItemLocalizedToVal.
                PaneUtils.InitEnumerationCombo(comboBoxFailureAction, failureActionParameter);
                failureActionParameter.ValueChanged += new ParameterValueChangedHandler(failureActionParameter_ValueChanged);
            }

            // Append CRLF is a plain flag under the same prefix; its check box and parameter
            // update each other through the two ValueChanged handlers.
            appendCrlfParameter = (BooleanParameter)setup.ContentDataObject(appendCrlfPathId);
            if (appendCrlfParameter == null)
            {
                checkBoxAppendCRLF.Visible = false;
            }
            else
            {
                mContentParameters.Add(appendCrlfParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxAppendCRLF, 
                    appendCrlfParameter));
                checkBoxAppendCRLF.Visible = true;
                checkBoxAppendCRLF.Checked = appendCrlfParameter.Value;
                appendCrlfParameter.ValueChanged += new ParameterValueChangedHandler(appendCrlfParameter_ValueChanged);
            }

            // Looked up after the title switch above; its presence affects the 1D Barcode title
            // chosen by SetLanguage.
            masterSlaveModeParameter = (EnumerationParameter)setup.ContentDataObject(masterSlaveModePathId);

            SubscribeDependentParams();               // this makes sure we did subscribe to those we are dependent upon.

            // Sub-panes receive the same setup, symbology and manager, but only when their
            // enabling parameter exists.
            if (dodUidParameter != null)
                DoDUIDSettings.Init(setup, symbology, manager);

            if (isoParameter != null)
                IsoSettings.Init(setup, symbology, manager);

            if (gs1Parameter != null)
                Gs1Settings.Init(setup, symbology, manager);

            if (msvParameter != null)
                MsvSettings.Init(setup, symbology, manager);

            if (patternMatchParameter != null)
                PatternMatchingSettings.Init(setup, symbology, manager);

            // Rebuilt on each Init; the order of the Add calls must follow the Validation enum,
            // since both the worker and the compaction loop rely on shared indexes.
            ValidationParameters = new List<BooleanParameter>(numValidationTypes);
            RadioButtons = new List<RadioButton>(numValidationTypes);

            ValidationParameters.Add(null); // for "None"
            RadioButtons.Add(radioButtonNone);
            ValidationParameters.Add(dodUidParameter);
            RadioButtons.Add(radioButtonDod);
            ValidationParameters.Add(isoParameter);
            RadioButtons.Add(radioButtonIso);
            ValidationParameters.Add(gs1Parameter);
            RadioButtons.Add(radioButtonGs1);
            ValidationParameters.Add(msvParameter);
            RadioButtons.Add(radioButtonMSV);
            ValidationParameters.Add(patternMatchParameter);
            RadioButtons.Add(radioButtonPattern);

            // Position the supported radio buttons one after another, without gaps
            List<int>.Enumerator tops = radioButtonTops.GetEnumerator();
            // Walks buttons and parameters together, and each supported button (non-null
            // parameter, or "None") takes the next unused designer top. Example: with DoD and ISO
            // missing, None gets 24, GS1 48, MSV 72 and Pattern 96, while the hidden DoD and ISO
            // buttons keep their last Top.
            List<BooleanParameter>.Enumerator parameters = ValidationParameters.GetEnumerator();
            foreach (RadioButton button in RadioButtons)
            {
                if (parameters.MoveNext())
                {
                    if (parameters.Current != null || button == radioButtonNone)
                    {
                        if (tops.MoveNext())
                        {
                            button.Top = tops.Current;
                        }
                    }
                }
            }

            // Start a thread to listen for changes to the selection of the RadioButtons
            if (displayThread == null || displayThread.ThreadState != ThreadState.Running)
            {
                // The event starts non-signalled, so the new worker blocks until the first timer
                // tick; it is a background thread, so it does not keep the process alive.
                doUpdateDisplay = new AutoResetEvent(false);
                displayThread = new Thread(UpdateDisplayThread);
                displayThread.IsBackground = true;
                displayThread.Name = "Validation Pane Update";
                displayThread.Start();
            }

            // Always reports success; a missing parameter only hides its part of the page.
            return true;
        }

		/// <summary>
		/// Unregister for events from the mSetup parameters.
		/// </summary>
		public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
		{
            // Each removal creates a delegate equal to the one added in Init, so the original
            // subscription is detached.
            if (dodUidParameter != null)
            {
                dodUidParameter.ValueChanged -= new ParameterValueChangedHandler(dodUidParameter_ValueChanged);
            }

            if (isoParameter != null)
            {
                isoParameter.ValueChanged -= new ParameterValueChangedHandler(isoParameter_ValueChanged);
            }

            if (gs1Parameter != null)
            {
                gs1Parameter.ValueChanged -= new ParameterValueChangedHandler(gs1Parameter_ValueChanged);
            }

            if (msvParameter != null)
            {
                msvParameter.ValueChanged -= new ParameterValueChangedHandler(msvParameter_ValueChanged);
            }

            if (patternMatchParameter != null)
            {
                patternMatchParameter.ValueChanged -= new ParameterValueChangedHandler(patternMatchParameter_ValueChanged);
            }

            if (failureActionParameter != null)
            {
                failureActionParameter.ValueChanged -= new ParameterValueChangedHandler(failureActionParameter_ValueChanged);
            }

            if (appendCrlfParameter != null)
            {
                appendCrlfParameter.ValueChanged -= new ParameterValueChangedHandler(appendCrlfParameter_ValueChanged);
            }

            // Called whatever the symbology, although qrParams.Init ran only for "/QR".
            qrParams.UnInit(mManager); 
            UnSubscribeDependentParams();         // have to remove the param subscription since we are subscribed more than once and not
                                                  // necessarily to all of them when we do UnInit.
            ClearTableViewNodes();
            // Must come before the Set below: the worker re-checks mManager after WaitOne, sees
            // null, skips the Invoke and leaves its loop.
            mManager = null;

            // Kill the thread used to manage the radio buttons
            doUpdateDisplay.Set();

            // Base cleanup runs last, after the page's own subscriptions and worker have been
            // released.
            UnInitPaneTabPageBase();
            return true;

		}

        #region private methods

        /// <summary>
        /// Updates the visibility and enabled state of the controls when a subscribed parameter changes.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // After UnInit the manager is gone and expressions cannot be evaluated, so the page
            // keeps its current state.
            if (mManager == null)
                return;

            // when a parameter changes value, make the appropriate enable/disable selections
            if (dodUidParameter != null)
            {
                // Show drives Visible and State drives Enabled for every existing mode; Enabled
                // also decides whether GetTableViewNodes includes that mode's sub-pane nodes.
                radioButtonDod.Visible = mManager.EvaluateExpression(dodUidParameter.Show, dodUidParameter);
                radioButtonDod.Enabled = mManager.EvaluateExpression(dodUidParameter.State, dodUidParameter);
            }

            if (isoParameter != null)
            {
                radioButtonIso.Visible = mManager.EvaluateExpression(isoParameter.Show, isoParameter);
                radioButtonIso.Enabled = mManager.EvaluateExpression(isoParameter.State, isoParameter);
            }

            if (gs1Parameter != null)
            {
                radioButtonGs1.Visible = mManager.EvaluateExpression(gs1Parameter.Show, gs1Parameter);
                radioButtonGs1.Enabled = mManager.EvaluateExpression(gs1Parameter.State, gs1Parameter);
            }

            if (msvParameter != null)
            {
                radioButtonMSV.Visible = mManager.EvaluateExpression(msvParameter.Show, 
                        msvParameter);
                radioButtonMSV.Enabled = mManager.EvaluateExpression(msvParameter.State, 
                        msvParameter);
            }

            if (patternMatchParameter != null)
            {
                radioButtonPattern.Visible = mManager.EvaluateExpression(patternMatchParameter.Show, 
                        patternMatchParameter);
                radioButtonPattern.Enabled = mManager.EvaluateExpression(patternMatchParameter.State, 
                        patternMatchParameter);
            }

            if (failureActionParameter != null)
            {
                // Applies to the whole failure-action panel, so the CRLF check box inside it is
                // hidden or disabled together with the combo regardless of its own expressions
                // below.
                panelFailureAction.Visible = mManager.EvaluateExpression(failureActionParameter.Show, failureActionParameter);
                panelFailureAction.Enabled = mManager.EvaluateExpression(failureActionParameter.State, failureActionParameter);
            }

            if (appendCrlfParameter != null)
            {
                checkBoxAppendCRLF.Visible = mManager.EvaluateExpression(appendCrlfParameter.Show, appendCrlfParameter);
                checkBoxAppendCRLF.Enabled = mManager.EvaluateExpression(appendCrlfParameter.State, appendCrlfParameter);
            }
        }

        /// <summary>
        /// A parameter turning true checks its button; the group unchecks the previous one, the
        /// timer and worker then clear the previous mode's parameter. A parameter turning false
        /// selects "None" only when no other mode is still true, so a false that is part of
        /// switching modes changes nothing here.
        /// </summary>
        private void dodUidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Select radio button based on new setting
            if (dodUidParameter.Value)
            {
                radioButtonDod.Checked = true;
            }
            else if (!(dodUidParameter != null && dodUidParameter.Value) &&
                     !(isoParameter != null && isoParameter.Value) &&
                     !(gs1Parameter != null && gs1Parameter.Value) &&
                     !(msvParameter != null && msvParameter.Value) &&
                     !(patternMatchParameter != null && patternMatchParameter.Value))
            {
                // no validation is enabled, select radioButtonNone
                radioButtonNone.Checked = true;
            }
        }

        /// <summary>
        /// Same rule as the DoD handler, applied to the ISO parameter and button.
        /// </summary>
        private void isoParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Select radio button based on new setting
            if (isoParameter.Value)
            {
                radioButtonIso.Checked = true;
            }
            else if (!(dodUidParameter != null && dodUidParameter.Value) &&
                     !(isoParameter != null && isoParameter.Value) &&
                     !(gs1Parameter != null && gs1Parameter.Value) &&
                     !(msvParameter != null && msvParameter.Value) &&
                     !(patternMatchParameter != null && patternMatchParameter.Value))
            {
                // no validation is enabled, select radioButtonNone
                radioButtonNone.Checked = true;
            }
        }

        /// <summary>
        /// Same rule as the DoD handler, applied to the GS1 parameter and button.
        /// </summary>
        private void gs1Parameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Select radio button based on new setting
            if (gs1Parameter.Value)
            {
                radioButtonGs1.Checked = true;
            }
            else if (!(dodUidParameter != null && dodUidParameter.Value) &&
                     !(isoParameter != null && isoParameter.Value) &&
                     !(gs1Parameter != null && gs1Parameter.Value) &&
                     !(msvParameter != null && msvParameter.Value) &&
                     !(patternMatchParameter != null && patternMatchParameter.Value))
            {
                // no validation is enabled, select radioButtonNone
                radioButtonNone.Checked = true;
            }
        }

        /// <summary>
        /// Same rule as the DoD handler, applied to the match-string parameter and button.
        /// </summary>
        private void msvParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Select radio button based on new setting
            if (msvParameter.Value)
            {
                radioButtonMSV.Checked = true;
            }
            else if (!(dodUidParameter != null && dodUidParameter.Value) &&
                     !(isoParameter != null && isoParameter.Value) &&
                     !(gs1Parameter != null && gs1Parameter.Value) &&
                     !(msvParameter != null && msvParameter.Value) &&
                     !(patternMatchParameter != null && patternMatchParameter.Value))
            {
                // no validation is enabled, select radioButtonNone
                radioButtonNone.Checked = true;
            }
        }

        /// <summary>
        /// Same rule as the DoD handler, applied to the pattern parameter and button.
        /// </summary>
        private void patternMatchParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Select radio button based on new setting
            if (patternMatchParameter.Value)
            {
                radioButtonPattern.Checked = true;
            }
            else if (!(dodUidParameter != null && dodUidParameter.Value) &&
                     !(isoParameter != null && isoParameter.Value) &&
                     !(gs1Parameter != null && gs1Parameter.Value) &&
                     !(msvParameter != null && msvParameter.Value) &&
                     !(patternMatchParameter != null && patternMatchParameter.Value))
            {
                // no validation is enabled, select radioButtonNone
                radioButtonNone.Checked = true;
            }
        }

        private void failureActionParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Converts the numeric value to its localized item; setting SelectedItem raises
            // SelectedIndexChanged, which writes the same value back to the parameter.
            comboBoxFailureAction.SelectedItem = failureActionParameter.Val2ItemLocalized[
                    failureActionParameter.Value];
        }

        private void appendCrlfParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Changing Checked raises CheckedChanged, which writes the same value back to the
            // parameter.
            checkBoxAppendCRLF.Checked = appendCrlfParameter.Value;
        }

        /// <summary>
        /// Debounces selection changes. Example: moving through three buttons with the arrow keys
        /// 100 ms apart restarts the timer each time, so only one tick fires, 200 ms after the last
        /// move, and the worker writes once.
        /// </summary>
        private void ResetRadioButtonTimer()
        {
            // Interval is the delay before the display is updated after
            // a radio button is selected (in milliseconds)
            if (RadioButtonAtRestTimer != null)
                RadioButtonAtRestTimer.Stop();

            // A Windows Forms timer ticks on the UI thread, which is the thread that sets the
            // event.
            RadioButtonAtRestTimer = new System.Windows.Forms.Timer();
            RadioButtonAtRestTimer.Interval = 200;
            RadioButtonAtRestTimer.Tick += new EventHandler(RadioButtonAtRestTimer_Tick);
            RadioButtonAtRestTimer.Start();
        }

        private void RadioButtonAtRestTimer_Tick(object sender, EventArgs e)
        {
            // Stopped on the first tick so each selection triggers exactly one worker pass.
            RadioButtonAtRestTimer.Stop();
            // Null before the first Init starts the worker.
            if (doUpdateDisplay != null)
                doUpdateDisplay.Set();
        }

        /// <summary>
        /// Worker loop that turns the checked radio button into parameter writes. It wakes on
        /// doUpdateDisplay, which the rest timer sets after a selection settles, and which UnInit
        /// sets once more after clearing mManager so the loop sees null and ends. It reads
        /// RadioButton.Checked and writes the parameters on the UI thread through Invoke.
        /// </summary>
        private void UpdateDisplayThread()
        {
            while (mManager != null)
            {
                // The mManager check is repeated after waking because UnInit clears it just before
                // signalling.
                if (doUpdateDisplay.WaitOne() && mManager != null)
                {
                    // Clears any extra signal that arrived while the thread was waking, so one
                    // burst of ticks produces one pass.
                    doUpdateDisplay.Reset();
                    // Radio buttons and parameters are touched only on the UI thread; Invoke
                    // blocks the worker until the delegate has run.
                    Invoke((MethodInvoker)delegate {
                    Validation selected = Validation.None;
                    // Finds the first checked button by index; if none is checked, the selection
                    // stays None.
                    for (int i = 0; i < numValidationTypes; i++)
                    {
                        if (RadioButtons[i].Checked)
                        {
                            selected = (Validation)i;
                            break;
                        }
                    }
                    // Skips the write when nothing changed, such as after Init or after a
                    // parameter handler checked the button that is already recorded.
                    if (selected != this.lastSelection)
                    {
                        // Set the new selection
                        BooleanParameter newSelection = ValidationParameters[(int)selected];
                        // The new mode is set true before the old one is cleared. The false write
                        // then reaches a handler that sees another mode still true and leaves the
                        // radio group alone.
                        if (newSelection != null)
                        {
                            newSelection.Value = true;
                        }
                        BooleanParameter oldSelection = ValidationParameters[(int)lastSelection];
                        if (oldSelection != null)
                        {
                            oldSelection.Value = false;
                        }
                        // Recorded only after both writes, so the next pass clears the correct
                        // parameter.
                        this.lastSelection = selected;
                    }
                    });
                }
            }
        }

        /// <summary>
        /// Acts only when this button becomes checked, not when it is unchecked; it hides every
        /// sub-pane, because "None" has no settings.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNone.Checked)
            {
                ResetRadioButtonTimer();

                if (DoDUIDSettings != null)
                    DoDUIDSettings.Visible = false;

                if (IsoSettings != null)
                    IsoSettings.Visible = false;

                if (Gs1Settings != null)
                    Gs1Settings.Visible = false;

                if (MsvSettings != null)
                    MsvSettings.Visible = false;

                if (PatternMatchingSettings != null)
                    PatternMatchingSettings.Visible = false;
            }
        }

        /// <summary>
        /// Shows the settings panel while the matching radio button is checked.
        /// </summary>
        private void radioButtonDod_CheckedChanged(object sender, System.EventArgs e)
        {
            // The rest timer is restarted only on becoming checked; the sub-pane below follows
            // Checked in both directions, so it also hides on uncheck.
            if (radioButtonDod.Checked)
            {
                ResetRadioButtonTimer();
            }

            if (DoDUIDSettings != null)
                DoDUIDSettings.Visible = radioButtonDod.Checked;
        }

        /// <summary>
        /// Shows the settings panel while the matching radio button is checked.
        /// </summary>
        private void radioButtonIso15434_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the DoD handler: timer on check, sub-pane visibility follows
            // Checked.
            if (radioButtonIso.Checked)
            {
                ResetRadioButtonTimer();
            }

            if (IsoSettings != null)
                IsoSettings.Visible = radioButtonIso.Checked;
        }

        private void radioButtonGs1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the DoD handler, for GS1.
            if (radioButtonGs1.Checked)
            {
                ResetRadioButtonTimer();
            }

            if (Gs1Settings != null)
                Gs1Settings.Visible = radioButtonGs1.Checked;
        }
        
        private void radioButtonMSV_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the DoD handler, for match-string validation.
            if (radioButtonMSV.Checked)
            {
                ResetRadioButtonTimer();
            }

            if (MsvSettings != null)
                MsvSettings.Visible = radioButtonMSV.Checked;
        }

        private void radioButtonPattern_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same pattern as the DoD handler, for pattern matching.
            if (radioButtonPattern.Checked)
            {
                ResetRadioButtonTimer();
            }

            if (PatternMatchingSettings != null)
                PatternMatchingSettings.Visible = radioButtonPattern.Checked;
        }
        
        private void comboBoxFailureAction_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Maps the localized item back to its numeric value and writes it at once; unlike the
            // radio buttons, this change is not debounced.
            failureActionParameter.Value = (int)failureActionParameter.ItemLocalizedToVal[
                    comboBoxFailureAction.SelectedItem];
        }

        private void checkBoxAppendCRLF_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the flag immediately; it is independent of the validation mode selection.
            appendCrlfParameter.Value = checkBoxAppendCRLF.Checked;
        }
        #endregion private methods
    }
}
