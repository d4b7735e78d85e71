/*
 * Builds a settings tab for one symbology's code parsing: a choice between basic and
 * regular-expression formatting, a match pattern, an output string, a discard-unmatched-data
 * option, and a test area. Init looks up each parameter under the symbology's "Code parsing" path,
 * hides the controls whose parameter is absent, fills the others, and subscribes to parameter and
 * manager events; UnInit removes those subscriptions, so each Init should be paired with an UnInit
 * before the next one. Edits flow one way through the control handlers into the parameters, and
 * parameter ValueChanged events flow back into the controls. paramToSubscribe_ValueChanged
 * re-evaluates each parameter's Show and State expressions to set visibility and enabled state.
 * The test button turns on after a successful code read, and the formatted result comes back
 * through the manager's FormattingTestArrived event.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Utils;
using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using BribeRel.SetupTool.UI;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Takes mManager, mContentParameters and the table view node helpers from PaneTabPageBase, and
    /// overrides its language, clipboard and dependent-parameter hooks.
    /// </summary>
    public class PSREContainer : PaneTabPageBase
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.RadioButton radioButtonBasic;
        private System.Windows.Forms.RadioButton radioButtonPSRE;
        private GroupBox groupBoxPSRE;
        private FlowLayoutPanel flowLayoutPanelPSRE;
        private Panel panelMatchPattern;
        private Label labelMatchPattern;
        private TextBox textBoxMatchPattern;
        private Panel panelOutputString;
        private Label labelOutputString;
        private TextBox textBoxSubstitutePattern;
        private CheckBox checkBoxDiscardUnmatchedData;
        private Panel panelFormatting;
        private GroupBox groupBoxTest;
        private Button buttonTest;
        private TextBox textBoxTest;
        private Panel panelTest;
        /// <summary>
        /// Symbology path prefix passed to Init, such as "/QR"; SetLanguage uses it to choose the
        /// tab caption.
        /// </summary>
        private string symbology_ = "";
        private SetupTree mSetup;
        /// <summary>
        /// Designer bounds of groupBoxPSRE, used to restore the layout after an earlier Init
        /// stretched the group box over the hidden radio buttons.
        /// </summary>
        private Rectangle originalGroupBoxBounds;
        private string codeParsingModePathId;
        private EnumerationParameter codeParsingModeParameter;
        /// <summary>
        /// Absolute path, unlike the other path ids, which Init builds from the symbology.
        /// </summary>
        string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";
        private string matchPatternPathId;
        /// <summary>
        /// Fallback path for the match pattern, used when the "Match pattern" parameter does not
        /// exist.
        /// </summary>
        private string regexpPathId;
        private TextParameter matchPatternParameter;
        private string substitutePatternPathId;
        private TextParameter substitutePatternParameter;
        private string discardUnmatchedDataPathId;
        private BooleanParameter discardUnmatchedDataParameter;
        private EnumerationParameter masterSlaveModeParameter;
        /// <summary>
        /// Replaced on every Init, and only initialised for symbologies containing "QR".
        /// </summary>
        QRCodeParameters qrParams = new QRCodeParameters();

        /// <summary>
        /// The bounds are captured after InitializeComponent so they hold the designer layout, not
        /// a layout Init has changed.
        /// </summary>
        public PSREContainer()
        {
            InitializeComponent();
            originalGroupBoxBounds = this.groupBoxPSRE.Bounds; // save original bounds to fix it
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. buttonTest starts disabled and is enabled only by
        /// mManager_CodeReadArrived. flowLayoutPanelPSRE grows and shrinks with its visible
        /// children, and its SizeChanged handler resizes the enclosing panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelTest = new System.Windows.Forms.Panel();
            this.groupBoxTest = new System.Windows.Forms.GroupBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.textBoxTest = new System.Windows.Forms.TextBox();
            this.panelFormatting = new System.Windows.Forms.Panel();
            this.groupBoxPSRE = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelPSRE = new System.Windows.Forms.FlowLayoutPanel();
            this.panelMatchPattern = new System.Windows.Forms.Panel();
            this.labelMatchPattern = new System.Windows.Forms.Label();
            this.textBoxMatchPattern = new System.Windows.Forms.TextBox();
            this.panelOutputString = new System.Windows.Forms.Panel();
            this.labelOutputString = new System.Windows.Forms.Label();
            this.textBoxSubstitutePattern = new System.Windows.Forms.TextBox();
            this.checkBoxDiscardUnmatchedData = new System.Windows.Forms.CheckBox();
            this.radioButtonPSRE = new System.Windows.Forms.RadioButton();
            this.radioButtonBasic = new System.Windows.Forms.RadioButton();
            this.panelBack.SuspendLayout();
            this.panelTest.SuspendLayout();
            this.groupBoxTest.SuspendLayout();
            this.panelFormatting.SuspendLayout();
            this.groupBoxPSRE.SuspendLayout();
            this.flowLayoutPanelPSRE.SuspendLayout();
            this.panelMatchPattern.SuspendLayout();
            this.panelOutputString.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelTest);
            this.panelBack.Controls.Add(this.panelFormatting);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 334);
            this.panelBack.TabIndex = 0;
            // 
            // panelTest
            // 
            this.panelTest.Controls.Add(this.groupBoxTest);
            this.panelTest.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTest.Location = new System.Drawing.Point(0, 208);
            this.panelTest.Name = "panelTest";
            this.panelTest.Padding = new System.Windows.Forms.Padding(3);
            this.panelTest.Size = new System.Drawing.Size(464, 126);
            this.panelTest.TabIndex = 5;
            // 
            // groupBoxTest
            // 
            this.groupBoxTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTest.Controls.Add(this.buttonTest);
            this.groupBoxTest.Controls.Add(this.textBoxTest);
            this.groupBoxTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTest.Location = new System.Drawing.Point(3, 3);
            this.groupBoxTest.Name = "groupBoxTest";
            this.groupBoxTest.Size = new System.Drawing.Size(458, 120);
            this.groupBoxTest.TabIndex = 3;
            this.groupBoxTest.TabStop = false;
            // 
            // buttonTest
            // 
            this.buttonTest.Enabled = false;
            this.buttonTest.Location = new System.Drawing.Point(34, 30);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Text = "test";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // textBoxTest
            // 
            this.textBoxTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTest.Location = new System.Drawing.Point(126, 32);
            this.textBoxTest.Multiline = true;
            this.textBoxTest.Name = "textBoxTest";
            this.textBoxTest.ReadOnly = true;
            this.textBoxTest.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTest.Size = new System.Drawing.Size(298, 60);
            this.textBoxTest.TabIndex = 5;
            // 
            // panelFormatting
            // 
            this.panelFormatting.Controls.Add(this.groupBoxPSRE);
            this.panelFormatting.Controls.Add(this.radioButtonPSRE);
            this.panelFormatting.Controls.Add(this.radioButtonBasic);
            this.panelFormatting.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFormatting.Location = new System.Drawing.Point(0, 0);
            this.panelFormatting.Name = "panelFormatting";
            this.panelFormatting.Padding = new System.Windows.Forms.Padding(3);
            this.panelFormatting.Size = new System.Drawing.Size(464, 208);
            this.panelFormatting.TabIndex = 4;
            // 
            // groupBoxPSRE
            // 
            this.groupBoxPSRE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPSRE.Controls.Add(this.flowLayoutPanelPSRE);
            this.groupBoxPSRE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPSRE.Location = new System.Drawing.Point(35, 43);
            this.groupBoxPSRE.Name = "groupBoxPSRE";
            this.groupBoxPSRE.Size = new System.Drawing.Size(426, 165);
            this.groupBoxPSRE.TabIndex = 0;
            this.groupBoxPSRE.TabStop = false;
            this.groupBoxPSRE.Text = "Use regular expression formatting";
            // 
            // flowLayoutPanelPSRE
            // 
            this.flowLayoutPanelPSRE.AutoSize = true;
            this.flowLayoutPanelPSRE.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelPSRE.Controls.Add(this.panelMatchPattern);
            this.flowLayoutPanelPSRE.Controls.Add(this.panelOutputString);
            this.flowLayoutPanelPSRE.Controls.Add(this.checkBoxDiscardUnmatchedData);
            this.flowLayoutPanelPSRE.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelPSRE.Location = new System.Drawing.Point(13, 26);
            this.flowLayoutPanelPSRE.Name = "flowLayoutPanelPSRE";
            this.flowLayoutPanelPSRE.Size = new System.Drawing.Size(404, 136);
            this.flowLayoutPanelPSRE.TabIndex = 6;
            this.flowLayoutPanelPSRE.SizeChanged += new System.EventHandler(this.flowLayoutPanelPSRE_SizeChanged);
            // 
            // panelMatchPattern
            // 
            this.panelMatchPattern.Controls.Add(this.labelMatchPattern);
            this.panelMatchPattern.Controls.Add(this.textBoxMatchPattern);
            this.panelMatchPattern.Location = new System.Drawing.Point(3, 3);
            this.panelMatchPattern.Name = "panelMatchPattern";
            this.panelMatchPattern.Size = new System.Drawing.Size(398, 43);
            this.panelMatchPattern.TabIndex = 7;
            // 
            // labelMatchPattern
            // 
            this.labelMatchPattern.Location = new Point(0, 0);
            this.labelMatchPattern.Name = "labelMatchPattern";
            this.labelMatchPattern.Size = new System.Drawing.Size(256, 23);
            this.labelMatchPattern.TabIndex = 0;
            this.labelMatchPattern.Text = "match pattern";
            // 
            // textBoxMatchPattern
            // 
            this.textBoxMatchPattern.Location = new System.Drawing.Point(0, 24);
            this.textBoxMatchPattern.Name = "textBoxMatchPattern";
            this.textBoxMatchPattern.Size = new System.Drawing.Size(398, 20);
            this.textBoxMatchPattern.TabIndex = 3;
            this.textBoxMatchPattern.KeyDown += new KeyEventHandler(this.textBoxMatchPattern_KeyDown);
            this.textBoxMatchPattern.Leave += new System.EventHandler(this.textBoxMatchPattern_Leave);
            // 
            // panelOutputString
            // 
            this.panelOutputString.Controls.Add(this.labelOutputString);
            this.panelOutputString.Controls.Add(this.textBoxSubstitutePattern);
            this.panelOutputString.Location = new System.Drawing.Point(3, 52);
            this.panelOutputString.Name = "panelOutputString";
            this.panelOutputString.Size = new System.Drawing.Size(398, 43);
            this.panelOutputString.TabIndex = 7;
            // 
            // labelOutputString
            // 
            this.labelOutputString.Location = new Point(0, 0);
            this.labelOutputString.Name = "labelOutputString";
            this.labelOutputString.Size = new System.Drawing.Size(256, 23);
            this.labelOutputString.TabIndex = 1;
            this.labelOutputString.Text = "output string";
            // 
            // textBoxSubstitutePattern
            // 
            this.textBoxSubstitutePattern.Location = new System.Drawing.Point(0, 24);
            this.textBoxSubstitutePattern.Name = "textBoxSubstitutePattern";
            this.textBoxSubstitutePattern.Size = new System.Drawing.Size(398, 20);
            this.textBoxSubstitutePattern.TabIndex = 4;
            this.textBoxSubstitutePattern.KeyDown += new KeyEventHandler(this.textBoxSubstitutePattern_KeyDown);
            this.textBoxSubstitutePattern.Leave += new System.EventHandler(this.textBoxSubstitutePattern_Leave);
            // 
            // checkBoxDiscardUnmatchedData
            // 
            this.checkBoxDiscardUnmatchedData.Location = new System.Drawing.Point(3, 101);
            this.checkBoxDiscardUnmatchedData.Name = "checkBoxDiscardUnmatchedData";
            this.checkBoxDiscardUnmatchedData.Size = new System.Drawing.Size(398, 32);
            this.checkBoxDiscardUnmatchedData.TabIndex = 5;
            this.checkBoxDiscardUnmatchedData.Text = "discard unmatched data";
            this.checkBoxDiscardUnmatchedData.CheckedChanged += new System.EventHandler(this.checkBoxDiscardUnmatchedData_CheckedChanged);
            // 
            // radioButtonPSRE
            // 
            this.radioButtonPSRE.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonPSRE.Location = new System.Drawing.Point(8, 40);
            this.radioButtonPSRE.Name = "radioButtonPSRE";
            this.radioButtonPSRE.Size = new System.Drawing.Size(16, 16);
            this.radioButtonPSRE.TabIndex = 2;
            this.radioButtonPSRE.CheckedChanged += new System.EventHandler(this.radioButtonPSRE_CheckedChanged);
            // 
            // radioButtonBasic
            // 
            this.radioButtonBasic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonBasic.Location = new System.Drawing.Point(8, 8);
            this.radioButtonBasic.Name = "radioButtonBasic";
            this.radioButtonBasic.Size = new System.Drawing.Size(312, 16);
            this.radioButtonBasic.TabIndex = 1;
            this.radioButtonBasic.Text = "      Use basic formatting";
            this.radioButtonBasic.CheckedChanged += new System.EventHandler(this.radioButtonBasic_CheckedChanged);
            // 
            // PSREContainer
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "PSREContainer";
            this.Size = new System.Drawing.Size(464, 334);
            this.VisibleChanged += new System.EventHandler(this.PSREContainer_VisibleChanged);
            this.panelBack.ResumeLayout(false);
            this.panelTest.ResumeLayout(false);
            this.groupBoxTest.ResumeLayout(false);
            this.groupBoxTest.PerformLayout();
            this.panelFormatting.ResumeLayout(false);
            this.groupBoxPSRE.ResumeLayout(false);
            this.groupBoxPSRE.PerformLayout();
            this.flowLayoutPanelPSRE.ResumeLayout(false);
            this.panelMatchPattern.ResumeLayout(false);
            this.panelMatchPattern.PerformLayout();
            this.panelOutputString.ResumeLayout(false);
            this.panelOutputString.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Sets the tab caption from symbology_, then the control texts from resources. A symbology
        /// not listed keeps its current caption.
        /// </summary>
        public override void SetLanguage()
        {
            switch (symbology_)
            {
                case "/Data Matrix":
                    Text = UIResources.GetString("gbDataMatrix");
                    break;
                case "/QR":
                    Text = qrParams.GetLabelForCurrentSetup();
                    break;
                case "/DotCode":
                    Text = UIResources.GetString("gbDotCode");
                    break;
                case "/1D Barcode":
                    // The stacked 1D caption is used only when the reader has no PDF417 feature
                    // key and no master/slave mode parameter. masterSlaveModeParameter is read in
                    // Init, so the caption depends on Init having run.
                    if(mManager.HasFeatureKeys(FeatureKey.PDF417) || masterSlaveModeParameter != null)
                    {
                        Text = UIResources.GetString("gb1DBarcode");
                    }
                    else
                    {
                        Text = UIResources.GetString("gb1DBarcodeStacked");
                    }
                    break;
                case "/Decoder":
                    Text = UIResources.GetString("tbUniversal");
                    break;
            }
            // The leading spaces keep the same padding as the designer text.
            radioButtonBasic.Text = "      " + UIResources.GetString("rbBasicFormatting");
            groupBoxPSRE.Text = UIResources.GetString("rbPSREFormatting");
            labelMatchPattern.Text = UIResources.GetString("lblMatchPattern");
            labelOutputString.Text = UIResources.GetString("lblOutputString");
            checkBoxDiscardUnmatchedData.Text = UIResources.GetString("cbDiscardUnmatchedData");
            buttonTest.Text = UIResources.GetString("btnTest");
        }


        /// <summary>
        /// Returns the list Init fills with the parameters found for this symbology, in the order
        /// mode, match pattern, substitute pattern, discard flag.
        /// </summary>
        public ArrayList GetParameters()
        {
            return mContentParameters;
        }

        public void Clear()
        {
            textBoxTest.Text = "";
        }

        /// <summary>
        /// Binds the pane to one symbology. For example, the symbology "/QR" gives the path
        /// "/QR/Code parsing/Mode". Each parameter found is added to mContentParameters and, apart
        /// from the substitute pattern, to the table view, then copied into its control and
        /// subscribed to. Any parameter missing hides its control. Always returns true.
        /// </summary>
        public bool Init(SetupTree setup, string symbology, ManagerBase manager)
        {
            symbology_ = symbology;
            mManager = manager;
            qrParams = new QRCodeParameters();
            if (symbology.Contains("QR"))
            {
                qrParams.Init(mManager);
            }
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 2));

            // save pathIds
            codeParsingModePathId = symbology + "/Code parsing/Mode";
            matchPatternPathId = symbology + "/Code parsing/Match pattern";
            regexpPathId = symbology + "/Code parsing/Regexp";
            substitutePatternPathId = symbology + "/Code parsing/Substitute pattern";
            discardUnmatchedDataPathId = symbology + "/Code parsing/Discard unmatched data";
            mSetup = setup;

            // PSRE mode
            codeParsingModeParameter = (EnumerationParameter)((ParameterTree)setup).ContentDataObject(codeParsingModePathId);
            // Without a mode parameter the radio buttons are hidden, and the group box is moved to
            // (3,3) and sized to panelFormatting less 3 pixels of padding on each side (464x208
            // becomes 458x202).
            if (codeParsingModeParameter == null)
            {
                // hide PSRE related radiobuttons
                radioButtonBasic.Visible = false;
                radioButtonPSRE.Visible = false;
                this.groupBoxPSRE.Location = new System.Drawing.Point(3, 3);
                this.groupBoxPSRE.Size = panelFormatting.Size - new System.Drawing.Size(6, 6);
            }
            else
            {
                mContentParameters.Add(codeParsingModeParameter);
                AddTableViewNode(new TableViewEnumerationNode(radioButtonPSRE, codeParsingModeParameter));
                radioButtonBasic.Visible = true;
                radioButtonPSRE.Visible = true;
                this.groupBoxPSRE.Bounds = originalGroupBoxBounds;
                // Only the enumeration text "Advanced" selects regular-expression formatting; any
                // other value selects basic.
                if (codeParsingModeParameter.ValueDescription == "Advanced")
                {
                    this.radioButtonPSRE.Checked = true;
                    this.radioButtonBasic.Checked = false;
                }
                else
                {
                    this.radioButtonBasic.Checked = true;
                    this.radioButtonPSRE.Checked = false;
                }
                // update radiobuttons if user selected other mode in grid
                codeParsingModeParameter.ValueChanged += new ParameterValueChangedHandler(this.codeParsingModeParameter_ValueChanged);
            }

            // setup matchPattern
            matchPatternParameter = (TextParameter)((ParameterTree)setup).ContentDataObject(matchPatternPathId);
            if (matchPatternParameter == null)
            {
                // fall back to the regexp parameter
                matchPatternParameter = (TextParameter)((ParameterTree)setup).ContentDataObject(regexpPathId);
            }
            if (matchPatternParameter == null)
            {
                panelMatchPattern.Visible = false;
            }
            else
            {
                mContentParameters.Add(matchPatternParameter);
                AddTableViewNode(new TableViewTextNode(this.labelMatchPattern, matchPatternParameter));
                panelMatchPattern.Visible = true;
                this.textBoxMatchPattern.Text = matchPatternParameter.Value;
                // A length of zero or less leaves the TextBox's default MaxLength unchanged.
                if (matchPatternParameter.Length > 0)
                {
                    this.textBoxMatchPattern.MaxLength = matchPatternParameter.Length;
                }
                matchPatternParameter.ValueChanged += new ParameterValueChangedHandler(this.matchPatternParameter_ValueChanged);
            }

            // setup substitutePattern
            substitutePatternParameter = (TextParameter)((ParameterTree)setup).ContentDataObject(substitutePatternPathId);
            if (substitutePatternParameter == null)
            {
                panelOutputString.Visible = false;
            }
            else
            {
                // Added to the parameter list but given no table view node, unlike the other three
                // parameters.
                mContentParameters.Add(substitutePatternParameter);
                panelOutputString.Visible = true;
                this.textBoxSubstitutePattern.Text = substitutePatternParameter.Value;
                if (substitutePatternParameter.Length > 0)
                {
                    this.textBoxSubstitutePattern.MaxLength = substitutePatternParameter.Length;
                }
                substitutePatternParameter.ValueChanged += new ParameterValueChangedHandler(this.substitutePatternParameter_ValueChanged);
            }

            // setup discardUnmatchedData
            discardUnmatchedDataParameter = (BooleanParameter)((ParameterTree)setup).ContentDataObject(discardUnmatchedDataPathId);
            if (discardUnmatchedDataParameter == null)
            {
                checkBoxDiscardUnmatchedData.Visible = false;
            }
            else
            {
                mContentParameters.Add(discardUnmatchedDataParameter);
                AddTableViewNode(new TableViewBooleanNode(checkBoxDiscardUnmatchedData,
                    discardUnmatchedDataParameter));
                checkBoxDiscardUnmatchedData.Visible = true;
                this.checkBoxDiscardUnmatchedData.Checked = discardUnmatchedDataParameter.Value;
                discardUnmatchedDataParameter.ValueChanged += new ParameterValueChangedHandler(this.discardUnmatchedDataParameter_ValueChanged);
            }

            // MasterSlaveMode
            masterSlaveModeParameter = (EnumerationParameter)mManager.CurrentParameter(masterSlaveModePathId);

            // These subscriptions are added on every Init and removed in UnInit.
            mManager.FormattingTestArrived += new SetupToolBusinessLayer.CodeHandler(this.mManager_FormattingTestArrived);
            mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(this.mManager_CodeReadArrived);

            // Subscribes to the parameters whose changes trigger paramToSubscribe_ValueChanged.
            SubscribeDependentParams();
            return true;
        }

        /// <summary>
        /// Reverses Init. Removal with newly created delegates works because delegates that have
        /// the same target and method compare equal. The test button is disabled again, so a new
        /// successful read is needed before testing.
        /// </summary>
        public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
        {
            if (codeParsingModeParameter != null)
            {
                codeParsingModeParameter.ValueChanged -= new ParameterValueChangedHandler(this.codeParsingModeParameter_ValueChanged);
            }
            if (matchPatternParameter != null)
            {
                matchPatternParameter.ValueChanged -= new ParameterValueChangedHandler(this.matchPatternParameter_ValueChanged);
            }
            if (substitutePatternParameter != null)
            {
                substitutePatternParameter.ValueChanged -= new ParameterValueChangedHandler(this.substitutePatternParameter_ValueChanged);
            }
            if (discardUnmatchedDataParameter != null)
            {
                discardUnmatchedDataParameter.ValueChanged -= new ParameterValueChangedHandler(this.discardUnmatchedDataParameter_ValueChanged);
            }

            if (mManager != null)
            {
                mManager.FormattingTestArrived -= new SetupToolBusinessLayer.CodeHandler(this.mManager_FormattingTestArrived);
                mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(this.mManager_CodeReadArrived);
            }
            qrParams.UnInit(mManager);
            UnSubscribeDependentParams();

            ClearTableViewNodes();
            UnInitPaneTabPageBase();
            buttonTest.Enabled = false;
            return true;
        }

        /// <summary>
        /// Copies the text box contents into the parameters, for edits not yet committed by Enter
        /// or by leaving the box.
        /// </summary>
        public void EnsureTransmitParams()
        {
            if (matchPatternParameter != null)
            {
                matchPatternParameter.Value = textBoxMatchPattern.Text;
            }
            if (substitutePatternParameter != null)
            {
                substitutePatternParameter.Value = textBoxSubstitutePattern.Text;
            }
        }

        /// <summary>
        /// Parameter changes are not mirrored into the radio buttons while the pane is hidden, so
        /// on becoming visible it resynchronises them and re-evaluates visibility and enabled
        /// state.
        /// </summary>
        private void PSREContainer_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && codeParsingModeParameter != null)
            {
                if (codeParsingModeParameter.ValueDescription == "Advanced")
                {
                    this.radioButtonPSRE.Checked = true;
                    this.radioButtonBasic.Checked = false;
                }
                else
                {
                    this.radioButtonBasic.Checked = true;
                    this.radioButtonPSRE.Checked = false;
                }
                // enable/disable unavailable controls
                paramToSubscribe_ValueChanged(this, 
                    new ParameterValueChangedEventArgs(false));
            }
        }

        #region Copy-Paste Methods
        /// <summary>
        /// Acts only when the pane is visible and one of the two editable boxes has focus and a
        /// selection.
        /// </summary>
        public override void Cut()
        {
            if (!Visible)
                return;

            if (textBoxMatchPattern.SelectionLength > 0 &&
                textBoxMatchPattern.Focused)
                textBoxMatchPattern.Cut();
            if (textBoxSubstitutePattern.SelectionLength > 0 &&
                textBoxSubstitutePattern.Focused)
                textBoxSubstitutePattern.Cut();
        }

        /// <summary>
        /// Also copies from the read-only test result box.
        /// </summary>
        public override void Copy()
        {
            if (!Visible)
                return;

            if (textBoxMatchPattern.SelectionLength > 0 &&
                textBoxMatchPattern.Focused)
                textBoxMatchPattern.Copy();
            if (textBoxSubstitutePattern.SelectionLength > 0 &&
                textBoxSubstitutePattern.Focused)
                textBoxSubstitutePattern.Copy();
            if (textBoxTest.SelectionLength > 0 &&
                textBoxTest.Focused)
                textBoxTest.Copy();
        }

        /// <summary>
        /// Pastes only when the clipboard holds text and one of the editable boxes has focus.
        /// </summary>
        public override void Paste()
        {
            if (!Visible)
                return;

            IDataObject data = Clipboard.GetDataObject();

            if (data.GetDataPresent(DataFormats.Text))
            {
                if (textBoxMatchPattern.Focused)
                    textBoxMatchPattern.Paste();
                if (textBoxSubstitutePattern.Focused)
                    textBoxSubstitutePattern.Paste();
            }
        }
        #endregion

        /// <summary>
        /// Returns early before Init has set mManager. panelTest follows the match pattern's
        /// expressions, so testing is hidden or disabled together with the pattern box.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            // hide/show the PSRE-radiobuttons
            if (codeParsingModeParameter != null)
            {
                radioButtonPSRE.Visible = radioButtonBasic.Visible =
                    mManager.EvaluateExpression(codeParsingModeParameter.Show, codeParsingModeParameter);
                radioButtonPSRE.Enabled = radioButtonBasic.Enabled =
                    mManager.EvaluateExpression(codeParsingModeParameter.State, codeParsingModeParameter);
            }
            // hide/show the matchPattern textbox and enable test button
            if (matchPatternParameter != null)
            {
                panelMatchPattern.Visible = panelTest.Visible =
                    mManager.EvaluateExpression(matchPatternParameter.Show, matchPatternParameter);
                panelMatchPattern.Enabled = panelTest.Enabled =
                    mManager.EvaluateExpression(matchPatternParameter.State, matchPatternParameter);
            }

            // hide/show the substitutePattern textbox
            if (substitutePatternParameter != null)
            {
                panelOutputString.Visible =
                    mManager.EvaluateExpression(substitutePatternParameter.Show, substitutePatternParameter);
                panelOutputString.Enabled =
                    mManager.EvaluateExpression(substitutePatternParameter.State, substitutePatternParameter);
            }

            // hide/show the discardUnmatchedData checkbox
            if (discardUnmatchedDataParameter != null)
            {
                checkBoxDiscardUnmatchedData.Visible =
                    mManager.EvaluateExpression(discardUnmatchedDataParameter.Show, discardUnmatchedDataParameter);
                checkBoxDiscardUnmatchedData.Enabled =
                    mManager.EvaluateExpression(discardUnmatchedDataParameter.State, discardUnmatchedDataParameter);
            }
        }

        /// <summary>
        /// Skipped while hidden; PSREContainer_VisibleChanged applies the current mode when the
        /// pane is shown again.
        /// </summary>
        private void codeParsingModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (Visible)
            {
                if (codeParsingModeParameter.ValueDescription == "Advanced")
                {
                    this.radioButtonPSRE.Checked = true;
                    this.radioButtonBasic.Checked = false;
                }
                else
                {
                    this.radioButtonBasic.Checked = true;
                    this.radioButtonPSRE.Checked = false;
                }
            }
        }

        private void matchPatternParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Text from code raises neither KeyDown nor Leave, so this does not write the
            // value back.
            textBoxMatchPattern.Text = matchPatternParameter.Value;
        }

        private void substitutePatternParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxSubstitutePattern.Text = substitutePatternParameter.Value;
        }

        private void discardUnmatchedDataParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The CheckBox raises CheckedChanged only when the state actually changes, so the
            // write back through checkBoxDiscardUnmatchedData_CheckedChanged stops after one round
            // trip.
            checkBoxDiscardUnmatchedData.Checked = discardUnmatchedDataParameter.Value;
        }

        /// <summary>
        /// Shows the formatted string produced by the test that buttonTest_Click started; an event
        /// without a result leaves the box as it was.
        /// </summary>
        private void mManager_FormattingTestArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            if (e.Result == null)
                return;

            textBoxTest.Text = e.Result.CodeString;
        }

        /// <summary>
        /// Enables the test button after the first read whose general status is OK; other statuses
        /// leave it as it is.
        /// </summary>
        private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            try
            {
                DataManReadResult res = (DataManReadResult)e.Result;
                if (res.GeneralStatus != DataManResultAvailability.OK)
                    return;

                buttonTest.Enabled = true;
            }
            catch (ObjectDisposedException ex)
            {
                // A disposed object during a read is logged, and then the application exits.
                Debug.print(this, 3, ex);
                Application.Exit();
            }
        }

        /// <summary>
        /// Chains heights with a 3 pixel margin. With the designer layout, the flow panel bottom of
        /// 26+136=162 gives a group box height of 165, its bottom of 43+165=208 gives
        /// panelFormatting 211, and the pane becomes 211+126=337 high.
        /// </summary>
        private void flowLayoutPanelPSRE_SizeChanged(object sender, EventArgs e)
        {
            this.groupBoxPSRE.Height = this.flowLayoutPanelPSRE.Bottom + 3;
            this.panelFormatting.Height = this.groupBoxPSRE.Bottom + 3;
            Height = this.panelFormatting.Height + this.panelTest.Height;
        }

        /// <summary>
        /// Both radio handlers decide only from radioButtonPSRE. When it is checked, the mode
        /// becomes the "Advanced" value. Otherwise, if the mode is "Advanced", it becomes "OFF".
        /// Each step runs only if the enumeration has that item.
        /// </summary>
        private void radioButtonPSRE_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPSRE.Checked && codeParsingModeParameter.Items2Val.Contains("Advanced"))
                codeParsingModeParameter.Value = (int)codeParsingModeParameter.Items2Val["Advanced"];
            else if (codeParsingModeParameter.ValueDescription == "Advanced" &&
                     codeParsingModeParameter.Items2Val.Contains("OFF"))
                codeParsingModeParameter.Value = (int)codeParsingModeParameter.Items2Val["OFF"];
            // Keeps the two buttons mutually exclusive explicitly. The assignment raises the other
            // handler only when it changes the state.
            radioButtonBasic.Checked = !radioButtonPSRE.Checked;
        }

        /// <summary>
        /// Same mapping as radioButtonPSRE_CheckedChanged, so the result is the same whichever
        /// button raised the event.
        /// </summary>
        private void radioButtonBasic_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPSRE.Checked && codeParsingModeParameter.Items2Val.Contains("Advanced"))
                codeParsingModeParameter.Value = (int)codeParsingModeParameter.Items2Val["Advanced"];
            else if (codeParsingModeParameter.ValueDescription == "Advanced" &&
                     codeParsingModeParameter.Items2Val.Contains("OFF"))
                codeParsingModeParameter.Value = (int)codeParsingModeParameter.Items2Val["OFF"];
            radioButtonPSRE.Checked = !radioButtonBasic.Checked;
        }

        private void textBoxMatchPattern_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the pattern at once. Handled stops the key from being processed
            // further by the control.
            if (e.KeyCode == Keys.Return)
            {
                matchPatternParameter.Value = textBoxMatchPattern.Text;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Leaving the box commits any edit, so changes are not lost without pressing Enter.
        /// </summary>
        private void textBoxMatchPattern_Leave(object sender, EventArgs e)
        {
            matchPatternParameter.Value = textBoxMatchPattern.Text;
        }

        private void textBoxSubstitutePattern_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Same commit on Enter as the match pattern box.
                substitutePatternParameter.Value = textBoxSubstitutePattern.Text;
                e.Handled = true;
            }
        }

        private void textBoxSubstitutePattern_Leave(object sender, EventArgs e)
        {
            // Same commit on Leave as the match pattern box.
            substitutePatternParameter.Value = textBoxSubstitutePattern.Text;
        }

        private void checkBoxDiscardUnmatchedData_CheckedChanged(object sender, EventArgs e)
        {
            // Writes on every state change, including changes made by
            // discardUnmatchedDataParameter_ValueChanged.
            discardUnmatchedDataParameter.Value = checkBoxDiscardUnmatchedData.Checked;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            // Clears the previous result so that only the new test output is shown when
            // FormattingTestArrived fires.
            textBoxTest.Text = "";
            mManager.GetFormattingTestWorker(true).StartWorker();
        }
    }
}
