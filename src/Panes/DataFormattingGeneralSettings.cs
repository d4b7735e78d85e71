/*
 * Implements a WinForms user control that edits one symbology's output formatting: leading text, a
 * tokenized data field, trailing text, CR/LF, delimiters and an enable switch, each bound to a
 * parameter looked up by path in a setup tree. Init resolves those parameters and hooks their
 * ValueChanged events so outside changes refresh the controls, then calls SetLanguage, which fills
 * three token lists and renders the stored data field for display; UnInit detaches the parameter
 * handlers. The data box is read-only and is edited as whole tokens: list entries are inserted at
 * the caret, and UpdateManual turns the shown localized tokens back into device tags and stores
 * them, while TranslateDataformattingValue does the reverse. Read and test results from the
 * manager record which validation identifiers appeared, and the owner-drawn lists combine that
 * record with the current validation and code quality settings to draw some entries in bold.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.UI;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Editor pane for the Data Formatting general settings.
	/// </summary>
	public class DataFormattingGeneralSettings : System.Windows.Forms.UserControl
	{
		// currently set parameters that need refreshing 
		System.Collections.ArrayList mContentParameters = new System.Collections.ArrayList();

		/// <summary>
		/// Holds one list per token category on separate tab pages; only the list on the selected
		/// page reports Visible, and AddListBoxItem uses that to decide which list an insert comes
		/// from.
		/// </summary>
		private System.Windows.Forms.TabControl tabControlFields;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.ListBox listBoxGeneral;
		private System.Windows.Forms.Button buttonSubString;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Each path id pairs with the parameter field after it. Init builds the path from the
		/// symbology argument and looks the parameter up in the passed setup tree, leaving the
		/// field null when the setup lacks that path; a null parameter hides its controls instead
		/// of failing.
		/// </summary>
		private string codeParsingModePathId;
		private EnumerationParameter codeParsingModeParameter;
		private string standardParsingPathId;
		private BooleanParameter standardParsingParameter;
		private string advancedParsingPathId;
		private BooleanParameter advancedParsingParameter;
		private string dataFormattingPathId;
		private TextParameter dataFormattingParameter;
		private string headerPathId;
		private TextParameter headerParameter;
		private string trailerPathId;
		private TextParameter trailerParameter;
		private string crlfPathId;
		private BooleanParameter crlfParameter;
		private string delimiterPathId;
		private EnumerationParameter delimiterParameter;
		/// <summary>
		/// Unlike the symbology parameters above, these five are looked up in the manager's main
		/// setup by fixed paths declared near the end of the class, so they do not depend on the
		/// symbology argument given to Init.
		/// </summary>
		private BooleanParameter codeQualityEnabledParameter;
		private EnumerationParameter codeQualityModeParameter;
		private EnumerationParameter codeQualityVerifyMethodParameter;
		private BooleanParameter pcmParameter;
		private EnumerationParameter multicodeDelimiterParameter;

		private System.Windows.Forms.GroupBox groupBoxFormattingEnabled;
		private System.Windows.Forms.CheckBox checkBoxFormattingEnabled;
		private System.Windows.Forms.Panel panelData;
		private System.Windows.Forms.Panel panelLeadingText;
		private System.Windows.Forms.GroupBox groupBoxLeadingText;
		private System.Windows.Forms.TextBox textBoxLeadingText;
		private System.Windows.Forms.GroupBox groupBoxData;
		private System.Windows.Forms.Panel panelTrailingText;
		private System.Windows.Forms.GroupBox groupBoxTrailingText;
		private System.Windows.Forms.TextBox textBoxTrailingText;
		private System.Windows.Forms.CheckBox checkBoxCRLF;
		private System.Windows.Forms.TextBox textBoxData;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Panel panelPSREInfo;
		private System.Windows.Forms.GroupBox groupBoxPSREInfo;
		private System.Windows.Forms.Label labelPSREInfo;
		private System.Windows.Forms.TabPage tabPageValidation;
		private System.Windows.Forms.ListBox listBoxValidation;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.GroupBox groupBoxOptions;
		private System.Windows.Forms.Label labelDelimiter;
		private System.Windows.Forms.ComboBox comboBoxDelimiter;
		private System.Windows.Forms.Button buttonTest;
		private System.Windows.Forms.TextBox textBoxTest;
		private System.Windows.Forms.TabPage tabPageVerification;
		private System.Windows.Forms.ListBox listBoxVerification;
		private System.Windows.Forms.Label labelMulticodeDelimiter;
		private System.Windows.Forms.ComboBox comboBoxMulticodeDelimiter;
		private System.Windows.Forms.CheckBox checkBoxAdvancedFormattingEnabled;

		private SetupTree mSetup;
		/// <summary>
		/// Set first in Init and used by nearly every handler; paramToSubscribe_ValueChanged
		/// returns early while it is still null.
		/// </summary>
		private ManagerBase mManager;
		private bool mAdvanced;

		/// <summary>
		/// A single dialog instance lives as long as the pane, so the last range the user accepted
		/// stays in SubStringText and is reused by every later sub-string insert until it is
		/// changed.
		/// </summary>
		private FormSubString subStringDialog = new FormSubString();

		public DataFormattingGeneralSettings()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Sets the display language to the user interface language selected. 
		/// </summary>		
		public void SetLanguage() {
			// Determine the type of the decoder
			bool idmSeries	= (mManager.IsDeviceIDOneOf(DeviceID.DM8500));
			// These device family flags decide which optional entries are added below, which in
			// turn shifts how many items each list holds.
			bool dmrSeries = (mManager.IsDeviceIDOneOf(DeviceID.DMR));
            bool premiumSeries = (mManager.IsDeviceIDOneOf(DeviceID.SR1100));
            bool industrialSeries = mManager.IsDeviceIDOneOf(DeviceID.DMSeriesFamily);

            // Rebuilt on every call because the localized app id tags come from the current UI
            // language; the validation list fill and the data field translation further down both
            // read these tables, so this step must come first.
            InitializeHashtables();

            //Fill listboxes

            //////////////////////////////////
            // Fill Supported Field list box
            //////////////////////////////////
            listBoxGeneral.Items.Clear();

            // Each entry is the resource text wrapped in angle brackets, the same string
            // TranslateDataformattingValue produces and UpdateManual searches for, so an inserted
            // entry can later be turned back into its device tag. The sub-string entry is the
            // exception: AddListBoxItem expands it with a range before inserting.
            listBoxGeneral.Items.Add("<" + UIResources.GetString("SubString") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("FullString") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("DecodeTime") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("TriggerTime") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("Symbology") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("CRLF") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("TAB2") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("SP") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("isym_id") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("mosi") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("ipos") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("iang") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("icontrast") + ">");
            listBoxGeneral.Items.Add("<" + UIResources.GetString("iuec") + ">");
            // Adds five entries after the fourteen common ones, so general list positions differ
            // between devices; no code in this class depends on general list positions.
            if ((idmSeries) || (dmrSeries)) // these fields are only present in the IDMs
            {
                listBoxGeneral.Items.Add("<" + UIResources.GetString("sr_good") + ">");
                listBoxGeneral.Items.Add("<" + UIResources.GetString("sr_bad") + ">");
                listBoxGeneral.Items.Add("<" + UIResources.GetString("st_total") + ">");
                listBoxGeneral.Items.Add("<" + UIResources.GetString("st_missed") + ">");
                listBoxGeneral.Items.Add("<" + UIResources.GetString("st_index") + ">");
            }

            //////////////////////////////////
            // Fill Validation list box
            //////////////////////////////////
            listBoxValidation.Items.Clear();

            // These four entries plus the six app id entries give ten items whose positions 0 to 9
            // equal the ValidationIdentifier values EnterpriseId through AI37.
            // listBoxValidation_DrawItem relies on that match when it uses the item index as the
            // column into wasValidationIdentifierRead.
            listBoxValidation.Items.Add("<" + UIResources.GetString("va_eid") + ">");
            listBoxValidation.Items.Add("<" + UIResources.GetString("va_sn") + ">");
            listBoxValidation.Items.Add("<" + UIResources.GetString("va_pn") + ">");
            listBoxValidation.Items.Add("<" + UIResources.GetString("va_uii") + ">");
            // appIds is ordered 01, 02, 10, 17, 21, 37, the same order as AI01 to AI37 in
            // ValidationIdentifier, which keeps positions 4 to 9 aligned with the enum.
            foreach (string appId in appIds)
            {
                listBoxValidation.Items.Add(localizedFromAppId[appId]);
            }

            //////////////////////////////////
            // Fill MQA list box
            //////////////////////////////////
            listBoxVerification.Items.Clear();

            // The order here fixes the indexes that listBoxVerification_DrawItem tests: positions
            // 0 to 19 are these twenty common entries, with 15 and 16 being the ve_pg pair and 17
            // to 19 the last three.
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_lminv") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_lming") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_mod") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpd") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scv") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scg") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_anv") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_ang") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecv") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecg") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gnv") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gng") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_rd") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_dfang") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_pg_vert") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_pg_hori") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_post") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_angt") + ">");
            listBoxVerification.Items.Add("<" + UIResources.GetString("ve_dist") + ">");

            // These thirteen entries take positions 20 to 32; the drawing code bolds them when the
            // verify method description is "ISO/IEC 15415".
            if ((idmSeries) || (premiumSeries) || (industrialSeries)) // these fields are only present in the IDMs and Premiums 
            {
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_mod_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpd_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scv_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scg_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_anv_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_ang_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecv_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_uecg_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gnv_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_gng_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_rd_15415") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_extrfg") + ">");
            }
            // Since idmSeries also satisfies the previous condition, these entries always follow
            // the thirteen above: the seven _le entries take positions 33 to 39, the five _dp
            // entries 40 to 44, and ve_aodv and ve_aodg 45 and 46, matching the LaserEtch, DotPeen
            // and shared ranges in listBoxVerification_DrawItem.
            if (idmSeries) // these fields are only present in the IDMs
            {
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg_le") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scv_le") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_scg_le") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfxv_le") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfxg_le") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfyv_le") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_cfyg_le") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_sg_dp") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fsofv_dp") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fsofg_dp") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpfv_dp") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_fpfg_dp") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_aodv") + ">");
                listBoxVerification.Items.Add("<" + UIResources.GetString("ve_aodg") + ">");
            }

            // set all the strings
            checkBoxFormattingEnabled.Text = UIResources.GetString("cbFormattingEnabled");
            groupBoxLeadingText.Text = UIResources.GetString("gbLeadingText");
            groupBoxData.Text = UIResources.GetString("gbData");
            tabPageGeneral.Text = UIResources.GetString("tpGeneral");
            tabPageValidation.Text = UIResources.GetString("tpValidation");
            tabPageVerification.Text = UIResources.GetString("tpMQA");
            buttonSubString.Text = UIResources.GetString("btnSubStringRange");
            buttonAdd.Text = UIResources.GetString("btnAdd");
            buttonRemove.Text = UIResources.GetString("btnRemove");
            groupBoxTrailingText.Text = UIResources.GetString("gbTrailingText");
            checkBoxCRLF.Text = UIResources.GetString("cbCRLF");
            // This label sits in the PSRE info panel, which Init and
            // codeParsingModeParameter_ValueChanged show only when the parsing mode is Advanced.
            labelPSREInfo.Text = UIResources.GetString("PSREWarning");
            groupBoxOptions.Text = UIResources.GetString("gbOptions");
            labelDelimiter.Text = UIResources.GetString("lblDelimiter");
            buttonTest.Text = UIResources.GetString("btnTest");
            checkBoxAdvancedFormattingEnabled.Text = UIResources.GetString("cbAdvancedFormattingEnabled");
            labelMulticodeDelimiter.Text = UIResources.GetString("cbMulticodeDelimiter");

            // Re-renders the stored data field so its tokens appear in the language just loaded; a
            // missing parameter or a blank stored value leaves the box empty.
            textBoxData.Clear();
            // fill the data field textbox if there is data formatting defined.
            if ((dataFormattingParameter != null) && (dataFormattingParameter.Value.Trim().Length != 0))
            {
                textBoxData.Text = TranslateDataformattingValue(dataFormattingParameter.Value);
            }

            if (delimiterParameter != null)
            {
                // Combo items are localized, so both combos are refilled on a language change;
                // each is skipped when its parameter is absent, in which case Init has already
                // hidden it.
                PaneUtils.InitEnumerationCombo(comboBoxDelimiter, delimiterParameter);
            }

            if (multicodeDelimiterParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxMulticodeDelimiter, multicodeDelimiterParameter);
            }

            // The sub-string dialog keeps its own strings and is switched to the new language
            // together with the pane.
            subStringDialog.SetLanguage();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelData = new System.Windows.Forms.Panel();
			this.groupBoxData = new System.Windows.Forms.GroupBox();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.tabControlFields = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.listBoxGeneral = new System.Windows.Forms.ListBox();
			this.tabPageValidation = new System.Windows.Forms.TabPage();
			this.listBoxValidation = new System.Windows.Forms.ListBox();
			this.tabPageVerification = new System.Windows.Forms.TabPage();
			this.listBoxVerification = new System.Windows.Forms.ListBox();
			this.textBoxData = new System.Windows.Forms.TextBox();
			this.buttonSubString = new System.Windows.Forms.Button();
			this.groupBoxFormattingEnabled = new System.Windows.Forms.GroupBox();
			this.panelPSREInfo = new System.Windows.Forms.Panel();
			this.groupBoxPSREInfo = new System.Windows.Forms.GroupBox();
			this.labelPSREInfo = new System.Windows.Forms.Label();
			this.panelLeadingText = new System.Windows.Forms.Panel();
			this.groupBoxLeadingText = new System.Windows.Forms.GroupBox();
			this.textBoxLeadingText = new System.Windows.Forms.TextBox();
			this.checkBoxFormattingEnabled = new System.Windows.Forms.CheckBox();
			this.panelTrailingText = new System.Windows.Forms.Panel();
			this.groupBoxTrailingText = new System.Windows.Forms.GroupBox();
			this.checkBoxCRLF = new System.Windows.Forms.CheckBox();
			this.textBoxTrailingText = new System.Windows.Forms.TextBox();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.labelMulticodeDelimiter = new System.Windows.Forms.Label();
			this.comboBoxMulticodeDelimiter = new System.Windows.Forms.ComboBox();
			this.textBoxTest = new System.Windows.Forms.TextBox();
			this.buttonTest = new System.Windows.Forms.Button();
			this.comboBoxDelimiter = new System.Windows.Forms.ComboBox();
			this.labelDelimiter = new System.Windows.Forms.Label();
			this.checkBoxAdvancedFormattingEnabled = new System.Windows.Forms.CheckBox();
			this.panelData.SuspendLayout();
			this.groupBoxData.SuspendLayout();
			this.tabControlFields.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageValidation.SuspendLayout();
			this.tabPageVerification.SuspendLayout();
			this.groupBoxFormattingEnabled.SuspendLayout();
			this.panelPSREInfo.SuspendLayout();
			this.groupBoxPSREInfo.SuspendLayout();
			this.panelLeadingText.SuspendLayout();
			this.groupBoxLeadingText.SuspendLayout();
			this.panelTrailingText.SuspendLayout();
			this.groupBoxTrailingText.SuspendLayout();
			this.panelOptions.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelData
			// 
			this.panelData.Controls.Add(this.groupBoxData);
			this.panelData.Location = new System.Drawing.Point(24, 64);
			this.panelData.Name = "panelData";
			this.panelData.Size = new System.Drawing.Size(408, 246);
			this.panelData.TabIndex = 8;
			// 
			// groupBoxData
			// 
			this.groupBoxData.Controls.Add(this.buttonRemove);
			this.groupBoxData.Controls.Add(this.buttonAdd);
			this.groupBoxData.Controls.Add(this.tabControlFields);
			this.groupBoxData.Controls.Add(this.textBoxData);
			this.groupBoxData.Controls.Add(this.buttonSubString);
			this.groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxData.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxData.Location = new System.Drawing.Point(0, 0);
			this.groupBoxData.Name = "groupBoxData";
			this.groupBoxData.Size = new System.Drawing.Size(408, 246);
			this.groupBoxData.TabIndex = 11;
			this.groupBoxData.TabStop = false;
			this.groupBoxData.Text = "Data";
			// 
			// buttonRemove
			// 
			this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRemove.Location = new System.Drawing.Point(249, 191);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 6;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdd.Location = new System.Drawing.Point(84, 191);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 5;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// tabControlFields
			// 
			this.tabControlFields.Controls.Add(this.tabPageGeneral);
			this.tabControlFields.Controls.Add(this.tabPageValidation);
			this.tabControlFields.Controls.Add(this.tabPageVerification);
			this.tabControlFields.Location = new System.Drawing.Point(8, 16);
			this.tabControlFields.Name = "tabControlFields";
			this.tabControlFields.SelectedIndex = 0;
			this.tabControlFields.Size = new System.Drawing.Size(384, 144);
			this.tabControlFields.TabIndex = 2;
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.listBoxGeneral);
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Size = new System.Drawing.Size(376, 118);
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "General";
			// 
			// listBoxGeneral
			// 
			this.listBoxGeneral.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.listBoxGeneral.Location = new System.Drawing.Point(0, 0);
			this.listBoxGeneral.Name = "listBoxGeneral";
			this.listBoxGeneral.Size = new System.Drawing.Size(376, 121);
			this.listBoxGeneral.TabIndex = 3;
			this.listBoxGeneral.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxGeneral_DrawItem);
			this.listBoxGeneral.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxGeneral_MeasureItem);
			this.listBoxGeneral.SelectedIndexChanged += new System.EventHandler(this.listBoxGeneral_SelectedIndexChanged);
			this.listBoxGeneral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxGeneral_MouseDown);
			// 
			// tabPageValidation
			// 
			this.tabPageValidation.Controls.Add(this.listBoxValidation);
			this.tabPageValidation.Location = new System.Drawing.Point(4, 22);
			this.tabPageValidation.Name = "tabPageValidation";
			this.tabPageValidation.Size = new System.Drawing.Size(376, 118);
			this.tabPageValidation.TabIndex = 1;
			// 
			// listBoxValidation
			// 
			this.listBoxValidation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.listBoxValidation.Location = new System.Drawing.Point(0, 0);
			this.listBoxValidation.Name = "listBoxValidation";
			this.listBoxValidation.Size = new System.Drawing.Size(376, 121);
			this.listBoxValidation.TabIndex = 0;
			this.listBoxValidation.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxValidation_DrawItem);
			this.listBoxValidation.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxValidation_MeasureItem);
			this.listBoxValidation.SelectedIndexChanged += new System.EventHandler(this.listBoxValidation_SelectedIndexChanged);
			this.listBoxValidation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxValidation_MouseDown);
			// 
			// tabPageVerification
			// 
			this.tabPageVerification.Controls.Add(this.listBoxVerification);
			this.tabPageVerification.Location = new System.Drawing.Point(4, 22);
			this.tabPageVerification.Name = "tabPageVerification";
			this.tabPageVerification.Size = new System.Drawing.Size(376, 118);
			this.tabPageVerification.TabIndex = 2;
			// 
			// listBoxVerification
			// 
			this.listBoxVerification.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.listBoxVerification.Location = new System.Drawing.Point(0, 0);
			this.listBoxVerification.Name = "listBoxVerification";
			this.listBoxVerification.Size = new System.Drawing.Size(376, 121);
			this.listBoxVerification.TabIndex = 0;
			this.listBoxVerification.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxVerification_DrawItem);
			this.listBoxVerification.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.listBoxVerification_MeasureItem);
			this.listBoxVerification.SelectedIndexChanged += new System.EventHandler(this.listBoxVerification_SelectedIndexChanged);
			this.listBoxVerification.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxVerification_MouseDown);
			// 
			// textBoxData
			// 
			this.textBoxData.AllowDrop = true;
			this.textBoxData.Location = new System.Drawing.Point(16, 220);
			this.textBoxData.Name = "textBoxData";
			this.textBoxData.ReadOnly = true;
			this.textBoxData.Size = new System.Drawing.Size(376, 20);
			this.textBoxData.TabIndex = 7;
			this.textBoxData.DoubleClick += new System.EventHandler(this.textBoxData_DoubleClick);
			this.textBoxData.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxData_DragDrop);
			this.textBoxData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyDown);
			this.textBoxData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxData_KeyUp);
			this.textBoxData.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBoxData_MouseUp);
			this.textBoxData.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxData_DragEnter);
			// 
			// buttonSubString
			// 
			this.buttonSubString.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSubString.Location = new System.Drawing.Point(84, 162);
			this.buttonSubString.Name = "buttonSubString";
			this.buttonSubString.Size = new System.Drawing.Size(240, 23);
			this.buttonSubString.TabIndex = 4;
			this.buttonSubString.Text = "Set sub-string range";
			this.buttonSubString.Click += new System.EventHandler(this.buttonSubString_Click);
			// 
			// groupBoxFormattingEnabled
			// 
			this.groupBoxFormattingEnabled.Controls.Add(this.panelPSREInfo);
			this.groupBoxFormattingEnabled.Controls.Add(this.panelLeadingText);
			this.groupBoxFormattingEnabled.Controls.Add(this.checkBoxFormattingEnabled);
			this.groupBoxFormattingEnabled.Controls.Add(this.panelData);
			this.groupBoxFormattingEnabled.Controls.Add(this.panelTrailingText);
			this.groupBoxFormattingEnabled.Controls.Add(this.panelOptions);
			this.groupBoxFormattingEnabled.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxFormattingEnabled.Location = new System.Drawing.Point(4, 3);
			this.groupBoxFormattingEnabled.Name = "groupBoxFormattingEnabled";
			this.groupBoxFormattingEnabled.Size = new System.Drawing.Size(456, 496);
			this.groupBoxFormattingEnabled.TabIndex = 10;
			this.groupBoxFormattingEnabled.TabStop = false;
			// 
			// panelPSREInfo
			// 
			this.panelPSREInfo.Controls.Add(this.groupBoxPSREInfo);
			this.panelPSREInfo.Location = new System.Drawing.Point(24, 24);
			this.panelPSREInfo.Name = "panelPSREInfo";
			this.panelPSREInfo.Size = new System.Drawing.Size(408, 100);
			this.panelPSREInfo.TabIndex = 11;
			this.panelPSREInfo.Visible = false;
			// 
			// groupBoxPSREInfo
			// 
			this.groupBoxPSREInfo.Controls.Add(this.labelPSREInfo);
			this.groupBoxPSREInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBoxPSREInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxPSREInfo.Location = new System.Drawing.Point(0, 0);
			this.groupBoxPSREInfo.Name = "groupBoxPSREInfo";
			this.groupBoxPSREInfo.Size = new System.Drawing.Size(408, 100);
			this.groupBoxPSREInfo.TabIndex = 0;
			this.groupBoxPSREInfo.TabStop = false;
			// 
			// labelPSREInfo
			// 
			this.labelPSREInfo.Location = new System.Drawing.Point(3, 16);
			this.labelPSREInfo.Name = "labelPSREInfo";
			this.labelPSREInfo.Size = new System.Drawing.Size(402, 81);
			this.labelPSREInfo.TabIndex = 0;
			this.labelPSREInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelLeadingText
			// 
			this.panelLeadingText.Controls.Add(this.groupBoxLeadingText);
			this.panelLeadingText.Location = new System.Drawing.Point(24, 16);
			this.panelLeadingText.Name = "panelLeadingText";
			this.panelLeadingText.Size = new System.Drawing.Size(408, 48);
			this.panelLeadingText.TabIndex = 9;
			// 
			// groupBoxLeadingText
			// 
			this.groupBoxLeadingText.Controls.Add(this.textBoxLeadingText);
			this.groupBoxLeadingText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxLeadingText.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxLeadingText.Location = new System.Drawing.Point(0, 0);
			this.groupBoxLeadingText.Name = "groupBoxLeadingText";
			this.groupBoxLeadingText.Size = new System.Drawing.Size(408, 48);
			this.groupBoxLeadingText.TabIndex = 10;
			this.groupBoxLeadingText.TabStop = false;
			this.groupBoxLeadingText.Text = "Leading Text";
			// 
			// textBoxLeadingText
			// 
			this.textBoxLeadingText.Location = new System.Drawing.Point(16, 16);
			this.textBoxLeadingText.Name = "textBoxLeadingText";
			this.textBoxLeadingText.Size = new System.Drawing.Size(372, 20);
			this.textBoxLeadingText.TabIndex = 1;
			this.textBoxLeadingText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLeadingText_KeyDown);
			this.textBoxLeadingText.Leave += new System.EventHandler(this.textBoxLeadingText_Leave);
			// 
			// checkBoxFormattingEnabled
			// 
			this.checkBoxFormattingEnabled.AutoSize = true;
			this.checkBoxFormattingEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxFormattingEnabled.Location = new System.Drawing.Point(8, -2);
			this.checkBoxFormattingEnabled.Name = "checkBoxFormattingEnabled";
			this.checkBoxFormattingEnabled.Size = new System.Drawing.Size(123, 18);
			this.checkBoxFormattingEnabled.TabIndex = 0;
			this.checkBoxFormattingEnabled.Text = "Formatting Enabled";
			this.checkBoxFormattingEnabled.CheckedChanged += new System.EventHandler(this.checkBoxFormattingEnabled_CheckedChanged);
			// 
			// panelTrailingText
			// 
			this.panelTrailingText.Controls.Add(this.groupBoxTrailingText);
			this.panelTrailingText.Location = new System.Drawing.Point(24, 310);
			this.panelTrailingText.Name = "panelTrailingText";
			this.panelTrailingText.Size = new System.Drawing.Size(408, 72);
			this.panelTrailingText.TabIndex = 10;
			// 
			// groupBoxTrailingText
			// 
			this.groupBoxTrailingText.Controls.Add(this.checkBoxCRLF);
			this.groupBoxTrailingText.Controls.Add(this.textBoxTrailingText);
			this.groupBoxTrailingText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTrailingText.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxTrailingText.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTrailingText.Name = "groupBoxTrailingText";
			this.groupBoxTrailingText.Size = new System.Drawing.Size(408, 72);
			this.groupBoxTrailingText.TabIndex = 12;
			this.groupBoxTrailingText.TabStop = false;
			this.groupBoxTrailingText.Text = "Trailing Text";
			// 
			// checkBoxCRLF
			// 
			this.checkBoxCRLF.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxCRLF.Location = new System.Drawing.Point(16, 40);
			this.checkBoxCRLF.Name = "checkBoxCRLF";
			this.checkBoxCRLF.Size = new System.Drawing.Size(104, 24);
			this.checkBoxCRLF.TabIndex = 9;
			this.checkBoxCRLF.Text = "CR/LF";
			this.checkBoxCRLF.CheckedChanged += new System.EventHandler(this.checkBoxCRLF_CheckedChanged);
			// 
			// textBoxTrailingText
			// 
			this.textBoxTrailingText.Location = new System.Drawing.Point(16, 16);
			this.textBoxTrailingText.Name = "textBoxTrailingText";
			this.textBoxTrailingText.Size = new System.Drawing.Size(372, 20);
			this.textBoxTrailingText.TabIndex = 8;
			this.textBoxTrailingText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTrailingText_KeyDown);
			this.textBoxTrailingText.Leave += new System.EventHandler(this.textBoxTrailingText_Leave);
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.groupBoxOptions);
			this.panelOptions.Location = new System.Drawing.Point(24, 388);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(408, 92);
			this.panelOptions.TabIndex = 11;
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Controls.Add(this.labelMulticodeDelimiter);
			this.groupBoxOptions.Controls.Add(this.comboBoxMulticodeDelimiter);
			this.groupBoxOptions.Controls.Add(this.textBoxTest);
			this.groupBoxOptions.Controls.Add(this.buttonTest);
			this.groupBoxOptions.Controls.Add(this.comboBoxDelimiter);
			this.groupBoxOptions.Controls.Add(this.labelDelimiter);
			this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxOptions.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBoxOptions.Location = new System.Drawing.Point(0, 0);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(408, 92);
			this.groupBoxOptions.TabIndex = 0;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "groupBoxOptions";
			// 
			// labelMulticodeDelimiter
			// 
			this.labelMulticodeDelimiter.AutoSize = true;
			this.labelMulticodeDelimiter.Location = new System.Drawing.Point(40, 41);
			this.labelMulticodeDelimiter.Name = "labelMulticodeDelimiter";
			this.labelMulticodeDelimiter.Size = new System.Drawing.Size(35, 13);
			this.labelMulticodeDelimiter.TabIndex = 5;
			this.labelMulticodeDelimiter.Text = "label1";
			// 
			// comboBoxMulticodeDelimiter
			// 
			this.comboBoxMulticodeDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMulticodeDelimiter.FormattingEnabled = true;
			this.comboBoxMulticodeDelimiter.Location = new System.Drawing.Point(160, 38);
			this.comboBoxMulticodeDelimiter.Name = "comboBoxMulticodeDelimiter";
			this.comboBoxMulticodeDelimiter.Size = new System.Drawing.Size(121, 21);
			this.comboBoxMulticodeDelimiter.TabIndex = 4;
			this.comboBoxMulticodeDelimiter.SelectedIndexChanged += new System.EventHandler(this.comboBoxMulticodeDelimiter_SelectedIndexChanged);
			// 
			// textBoxTest
			// 
			this.textBoxTest.Location = new System.Drawing.Point(160, 65);
			this.textBoxTest.Name = "textBoxTest";
			this.textBoxTest.ReadOnly = true;
			this.textBoxTest.Size = new System.Drawing.Size(232, 20);
			this.textBoxTest.TabIndex = 3;
			// 
			// buttonTest
			// 
			this.buttonTest.Enabled = false;
			this.buttonTest.Location = new System.Drawing.Point(43, 63);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(75, 23);
			this.buttonTest.TabIndex = 2;
			this.buttonTest.Text = "button1";
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// comboBoxDelimiter
			// 
			this.comboBoxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDelimiter.Location = new System.Drawing.Point(160, 11);
			this.comboBoxDelimiter.Name = "comboBoxDelimiter";
			this.comboBoxDelimiter.Size = new System.Drawing.Size(121, 21);
			this.comboBoxDelimiter.TabIndex = 1;
			this.comboBoxDelimiter.SelectedIndexChanged += new System.EventHandler(this.comboBoxDelimiter_SelectedIndexChanged);
			// 
			// labelDelimiter
			// 
			this.labelDelimiter.Location = new System.Drawing.Point(40, 16);
			this.labelDelimiter.Name = "labelDelimiter";
			this.labelDelimiter.Size = new System.Drawing.Size(100, 23);
			this.labelDelimiter.TabIndex = 0;
			this.labelDelimiter.Text = "label1";
			// 
			// checkBoxAdvancedFormattingEnabled
			// 
			this.checkBoxAdvancedFormattingEnabled.Location = new System.Drawing.Point(8, 503);
			this.checkBoxAdvancedFormattingEnabled.Name = "checkBoxAdvancedFormattingEnabled";
			this.checkBoxAdvancedFormattingEnabled.Size = new System.Drawing.Size(400, 24);
			this.checkBoxAdvancedFormattingEnabled.TabIndex = 11;
			this.checkBoxAdvancedFormattingEnabled.Text = "advanced formatting";
			this.checkBoxAdvancedFormattingEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedFormattingEnabled_CheckedChanged);
			// 
			// DataFormattingGeneralSettings
			// 
			this.Controls.Add(this.checkBoxAdvancedFormattingEnabled);
			this.Controls.Add(this.groupBoxFormattingEnabled);
			this.Name = "DataFormattingGeneralSettings";
			this.Size = new System.Drawing.Size(464, 529);
			this.VisibleChanged += new System.EventHandler(this.DataFormattingGeneralSettings_VisibleChanged);
			this.panelData.ResumeLayout(false);
			this.groupBoxData.ResumeLayout(false);
			this.groupBoxData.PerformLayout();
			this.tabControlFields.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageValidation.ResumeLayout(false);
			this.tabPageVerification.ResumeLayout(false);
			this.groupBoxFormattingEnabled.ResumeLayout(false);
			this.groupBoxFormattingEnabled.PerformLayout();
			this.panelPSREInfo.ResumeLayout(false);
			this.groupBoxPSREInfo.ResumeLayout(false);
			this.panelLeadingText.ResumeLayout(false);
			this.groupBoxLeadingText.ResumeLayout(false);
			this.groupBoxLeadingText.PerformLayout();
			this.panelTrailingText.ResumeLayout(false);
			this.groupBoxTrailingText.ResumeLayout(false);
			this.groupBoxTrailingText.PerformLayout();
			this.panelOptions.ResumeLayout(false);
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public methods
		/// <summary>
		/// Initialize the ContentView with the given setupTree.
		/// </summary>
		/// <param name="setupTree">The representation of the setup that is being displayed.</param>
		/// <returns> true if able to initialize from the given setup; false if not initialized.</returns>		
		public bool Init(SetupTree setupTree, string symbology, ManagerBase manager)
		{
            // Assigned before the argument check, so a null setupTree leaves mManager updated
            // while every parameter field keeps its value from the previous Init.
            mManager = manager;

            if (setupTree == null)
			{
				// This happens when there is data in the setup that was 
				// captured fro a future version of the decoder and 
				// we do not know what it means, so we cannot display it.
				throw new ArgumentNullException("setupTree");
			}
			
			symbology_ = symbology;
			
            // Every per-symbology path is the symbology argument followed by a fixed suffix, so
            // the same pane serves each symbology subtree in the setup; the code quality and
            // multicode delimiter paths used later are absolute instead.
            codeParsingModePathId = symbology + "/Code parsing/Mode";
            standardParsingPathId = symbology + "/Code parsing/Standard parsing";
            advancedParsingPathId = symbology + "/Code parsing/Advanced parsing";
			dataFormattingPathId = symbology + "/Code parsing/Data formatting";
			headerPathId = symbology + "/Code parsing/Header";
			trailerPathId = symbology + "/Code parsing/Trailer";
			crlfPathId = symbology + "/Code parsing/CRLF";
			delimiterPathId = symbology + "/Code parsing/Delimiter";

			mSetup = setupTree;
            
            // Must run before the data field is translated a few lines below, because
            // TranslateDataformattingValue reads localizedFromAppId.
            InitializeHashtables();

            // Emptied so a repeated Init does not keep parameters from an earlier symbology; it is
            // refilled below with every lookup result, nulls included, and then drives
            // SubscribeDependentParams and, at UnInit, UnSubscribeDependentParams.
            mContentParameters.Clear();

        	// Disable code quality pane if DL search mode is on
        	listBoxValidation.Enabled = listBoxVerification.Enabled = !(mManager.DeviceID == DeviceID.DLSearch);

            // PROD2144 formatting applies to the data field of each reader. because there
            // are at least 3 symbologies per reader, we need to get these parameters as 
            // they exist in the setup.
            dataFormattingParameter = (TextParameter)setupTree.ContentDataObjects[dataFormattingPathId];
			mContentParameters.Add(dataFormattingParameter);
			if (dataFormattingParameter == null)
			{
				panelData.Visible = false;
				Debug.print(this, Debug.Levels.BRIEF, "data formatting parameter not present in Setup");
			}
			else
			{
				panelData.Visible = true;
				textBoxData.Clear();
				// fill the data field textbox if there is data formatting defined
				if (dataFormattingParameter.Value.Trim().Length != 0)
				{
					textBoxData.Text = TranslateDataformattingValue(dataFormattingParameter.Value);
				}
				buttonSubString.Visible = true;
				// From here on, each time the parameter raises ValueChanged, including for the
				// writes UpdateManual makes, dataFormattingParameter_ValueChanged re-renders the
				// box from the stored value.
				dataFormattingParameter.ValueChanged += new ParameterValueChangedHandler(dataFormattingParameter_ValueChanged);
			}

			headerParameter = (TextParameter)setupTree.ContentDataObjects[headerPathId];
			mContentParameters.Add(headerParameter);
			if (headerParameter == null)
			{
				panelLeadingText.Visible = false;
				Debug.print(this, Debug.Levels.BRIEF, "header parameter not present in Setup");
			}
			else
			{
				panelLeadingText.Visible = true;
				// Header and trailer text is shown verbatim with no token translation; the boxes
				// write it back on Enter or when they lose focus.
				textBoxLeadingText.Text = headerParameter.Value;
				headerParameter.ValueChanged += new ParameterValueChangedHandler(headerParameter_ValueChanged);
			}

			trailerParameter = (TextParameter)setupTree.ContentDataObjects[trailerPathId];
			mContentParameters.Add(trailerParameter);
			if (trailerParameter == null)
			{
				panelTrailingText.Visible = false;
				Debug.print(this, Debug.Levels.BRIEF, "trailer parameter not present in Setup");
			}
			else
			{
				panelTrailingText.Visible = true;
				textBoxTrailingText.Text = trailerParameter.Value;
				trailerParameter.ValueChanged += new ParameterValueChangedHandler(trailerParameter_ValueChanged);
			}
			
			crlfParameter = (BooleanParameter)setupTree.ContentDataObjects[crlfPathId];
			mContentParameters.Add(crlfParameter);
			if (crlfParameter == null)
			{
				checkBoxCRLF.Visible = false;
				Debug.print(this, Debug.Levels.BRIEF, "crlf parameter not present in Setup");
			}
			else
			{
				checkBoxCRLF.Visible = true;
				// Setting Checked raises CheckedChanged only when the state differs, and
				// checkBoxCRLF_CheckedChanged then writes the same value back to crlfParameter.
				checkBoxCRLF.Checked = crlfParameter.Value;
				crlfParameter.ValueChanged += new ParameterValueChangedHandler(crlfParameter_ValueChanged);
			}

			advancedParsingParameter = (BooleanParameter)setupTree.ContentDataObjects[advancedParsingPathId];
			mContentParameters.Add(advancedParsingParameter);
			if (advancedParsingParameter == null)
			{
				checkBoxAdvancedFormattingEnabled.Visible = false;
				Debug.print(this, Debug.Levels.BRIEF, "advancedParsingParameter not present in Setup");
			}
			else
			{
				checkBoxAdvancedFormattingEnabled.Visible = true;
				// As with CR/LF, a changed check state raises
				// checkBoxAdvancedFormattingEnabled_CheckedChanged, which writes the same value
				// back to the parameter.
				checkBoxAdvancedFormattingEnabled.Checked = advancedParsingParameter.Value;
				advancedParsingParameter.ValueChanged += new ParameterValueChangedHandler(advancedParsingParameter_ValueChanged);
			}

			delimiterParameter = (EnumerationParameter)setupTree.ContentDataObjects[delimiterPathId];
			mContentParameters.Add(delimiterParameter);
			if (delimiterParameter == null)
			{
				panelOptions.Visible = false;
				Debug.print(this, Debug.Levels.BRIEF, "delimiter parameter not present in Setup");
			}
			else
			{
				panelOptions.Visible = true;
				// The combo is filled from the parameter; its SelectedIndexChanged handler
				// converts the chosen localized item back to the parameter's integer value.
				PaneUtils.InitEnumerationCombo(comboBoxDelimiter, delimiterParameter);
				delimiterParameter.ValueChanged += new ParameterValueChangedHandler(delimiterParameter_ValueChanged);
			}

            // Both parsing switches are looked up; when both exist, the mode enumeration branch
            // below is taken and the boolean switch is not subscribed to.
            codeParsingModeParameter = (EnumerationParameter)setupTree.ContentDataObjects[codeParsingModePathId];
            mContentParameters.Add(codeParsingModeParameter);
            standardParsingParameter = (BooleanParameter)setupTree.ContentDataObjects[standardParsingPathId];
            mContentParameters.Add(standardParsingParameter);

            // With neither switch present the whole control is hidden, but the remaining lookups
            // and subscriptions below still run.
            if ((codeParsingModeParameter == null) && (standardParsingParameter == null))
			{
				// there is no data formatting tab, eliminate it from the window
				this.Visible = false;
				checkBoxFormattingEnabled.Visible = false;
				Debug.print(this, Debug.Levels.BRIEF, "code parsing mode parameter not present in Setup!!");
			}

			if (codeParsingModeParameter != null)
			{
				// there is a new matching data formatting parameter
				this.Visible = true;
                checkBoxFormattingEnabled.Visible = true;

                // Every mode other than OFF, Advanced included, counts as enabled. Assigning
                // Checked can raise checkBoxFormattingEnabled_CheckedChanged, which writes OFF
                // when unchecking and otherwise leaves a non-OFF mode as it is.
                if (codeParsingModeParameter.ValueDescription == "OFF")
					checkBoxFormattingEnabled.Checked = false;
				else
					checkBoxFormattingEnabled.Checked = true;

                // Advanced mode replaces the four editing panels with the PSRE info panel; in any
                // other mode each panel is shown only if its parameter was found.
                if (codeParsingModeParameter.ValueDescription == "Advanced")
				{
					panelLeadingText.Visible = false;
					panelData.Visible = false;
					panelTrailingText.Visible = false;
					panelOptions.Visible = false;
					panelPSREInfo.Visible = true;
				}
				else
				{
					panelLeadingText.Visible = (headerParameter != null);
					panelData.Visible = (dataFormattingParameter != null);
					panelTrailingText.Visible = (trailerParameter != null);
					panelOptions.Visible = (delimiterParameter != null);
					panelPSREInfo.Visible = false;
				}

				// While formatting is off the panels stay visible but disabled, so the stored
				// values remain readable.
				panelData.Enabled = checkBoxFormattingEnabled.Checked;
				panelLeadingText.Enabled = checkBoxFormattingEnabled.Checked;
				panelTrailingText.Enabled = checkBoxFormattingEnabled.Checked;
				panelOptions.Enabled = checkBoxFormattingEnabled.Checked;

                codeParsingModeParameter.ValueChanged += new ParameterValueChangedHandler(codeParsingModeParameter_ValueChanged);
            }
			else if (standardParsingParameter != null)
            {
                this.Visible = true;
                checkBoxFormattingEnabled.Visible = true;
                checkBoxFormattingEnabled.Checked = standardParsingParameter.Value;

                panelLeadingText.Visible = (headerParameter != null);
                panelData.Visible = (dataFormattingParameter != null);
                panelTrailingText.Visible = (trailerParameter != null);
                panelOptions.Visible = (delimiterParameter != null);
                panelPSREInfo.Visible = false;

                panelData.Enabled = checkBoxFormattingEnabled.Checked;
                panelLeadingText.Enabled = checkBoxFormattingEnabled.Checked;
                panelTrailingText.Enabled = checkBoxFormattingEnabled.Checked;
                panelOptions.Enabled = checkBoxFormattingEnabled.Checked;

                standardParsingParameter.ValueChanged += new ParameterValueChangedHandler(standardParsingParameter_ValueChanged);
			}
			// Read only by listBoxVerification_DrawItem, where it bolds positions 15 and 16.
			pcmParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[pcmPathId];

			codeQualityEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeQualityEnabledPathId];
            // The verification tab exists only when the main setup has a code quality enable
            // switch; the Contains checks keep repeated Init calls from adding the page twice or
            // removing a page that is already gone.
            if (codeQualityEnabledParameter != null)  // There exists code quality params
            {
                if (!tabControlFields.Contains(tabPageVerification))
                {
                    tabControlFields.Controls.Add(tabPageVerification);
                }
                codeQualityEnabledParameter.ValueChanged += new ParameterValueChangedHandler(codeQualityEnabledParameter_ValueChanged);
            }
            else
            {
                if (tabControlFields.Contains(tabPageVerification))
                    tabControlFields.Controls.Remove(tabPageVerification);
            }
            
            // Added to mContentParameters so its Show and State dependencies are watched too,
            // although paramToSubscribe_ValueChanged sets no control from this parameter.
            multicodeDelimiterParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[multicodeDelimiterPathId];
            mContentParameters.Add(multicodeDelimiterParameter);
            
            if (multicodeDelimiterParameter == null)
			{
                comboBoxMulticodeDelimiter.Visible = false;
                labelMulticodeDelimiter.Visible = false;
            }
			else  // The parameter exists in this setup
			{
                comboBoxMulticodeDelimiter.Visible = true;
                labelMulticodeDelimiter.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxMulticodeDelimiter, multicodeDelimiterParameter);
                multicodeDelimiterParameter.ValueChanged += new ParameterValueChangedHandler(multicodeDelimiterParameter_ValueChanged);
            }

            // Returns to the first tab, which also makes listBoxGeneral the list that
            // AddListBoxItem reads from.
            tabControlFields.SelectedIndex = 0;
            // Mode and verify method are read only when drawing verification entries; if either is
            // missing, the settings-based bolding there is skipped.
            codeQualityModeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeQualityModePathId];
			codeQualityVerifyMethodParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[codeQualityVerifyMethodPathId];

			// Each Init call attaches these two handlers to the manager; read and test results
			// then drive the Test button and the validation highlighting.
			mManager.FormattingTestArrived += new SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
			mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
            // Must follow the filling of mContentParameters; the method ends with one direct call
            // to the handler, so control visibility and enablement are correct before the first
            // dependency changes.
            SubscribeDependentParams();
            // Runs last because it translates dataFormattingParameter and fills the combos from
            // delimiterParameter and multicodeDelimiterParameter, which are only assigned above.
            SetLanguage();
            return true;
		}


        /// <summary>
        /// Save any modified data should also be done here
        /// called when the tree node is deselected
        /// </summary>
        /// <param name="setupTree"></param>
        /// <param name="symbology"></param>
        /// <returns></returns>
        public bool UnInit(SetupTree setupTree, string symbology, ManagerBase manager)
        {
            // don't show the test button
            buttonTest.Enabled = false;

            // Each removal builds a new delegate; delegates compare equal by target and method, so
            // this detaches the handler that Init attached to the same parameter.
            if (dataFormattingParameter != null)
            {
                dataFormattingParameter.ValueChanged -= new ParameterValueChangedHandler(dataFormattingParameter_ValueChanged);
            }

            if (headerParameter != null)
            {
                headerParameter.ValueChanged -= new ParameterValueChangedHandler(headerParameter_ValueChanged);
            }

            if (trailerParameter != null)
            {
                trailerParameter.ValueChanged -= new ParameterValueChangedHandler(trailerParameter_ValueChanged);
            }

            if (crlfParameter != null)
            {
                crlfParameter.ValueChanged -= new ParameterValueChangedHandler(crlfParameter_ValueChanged);
            }

            if (this.codeParsingModeParameter != null)
            {
                this.codeParsingModeParameter.ValueChanged -= new ParameterValueChangedHandler(codeParsingModeParameter_ValueChanged);
            }

            if (this.standardParsingParameter != null)
            {
                this.standardParsingParameter.ValueChanged -= new ParameterValueChangedHandler(standardParsingParameter_ValueChanged);
            }

            if (delimiterParameter != null)
            {
                delimiterParameter.ValueChanged -= new ParameterValueChangedHandler(delimiterParameter_ValueChanged);
            }

            if (advancedParsingParameter != null)
            {
                advancedParsingParameter.ValueChanged -= new ParameterValueChangedHandler(advancedParsingParameter_ValueChanged);
            }

            if (codeQualityEnabledParameter != null)
            {
                codeQualityEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(codeQualityEnabledParameter_ValueChanged);
            }
            
            // Recomputes the dependency sets from the mContentParameters of the last Init, so it
            // has to run before another Init clears and refills that list.
            UnSubscribeDependentParams();

            return true;
        }

        /// <summary>
        /// Iterate through the parameters we are currently displaying and subscribe to any changes in the parameters that might affect visibility etc.
        /// </summary>
        private void SubscribeDependentParams()
        {
            // Skips null entries. The manager adds into dependentParams every parameter that the
            // Show or State expression refers to, and each occurrence gets
            // paramToSubscribe_ValueChanged attached once, so a parameter that appears several
            // times fires the handler that many times per change.
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    ContentParameterCollection dependentParams = new ContentParameterCollection();
                    // Both calls add into one collection, so one pass over it covers the
                    // visibility and the enable rules of this parameter.
                    mManager.ExpressionDependsOn(param.Show, param, dependentParams);
                    mManager.ExpressionDependsOn(param.State, param, dependentParams);
                    foreach (ContentParameter cp in dependentParams.ToArray())
                    {
                        if (cp != null)
                            cp.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
                
            }

            // one extra call so our stuff is initialized
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Unsubscribe from all the parameter objects.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            // Walks the same parameters and expressions as SubscribeDependentParams and removes
            // one handler per occurrence, which mirrors the subscription only while those
            // expressions are unchanged since Init.
            foreach (ContentParameter param in mContentParameters)
            {
                if (param != null)
                {
                    ContentParameterCollection dependentParams = new ContentParameterCollection();
                    mManager.ExpressionDependsOn(param.Show, param, dependentParams);
                    mManager.ExpressionDependsOn(param.State, param, dependentParams);
                    foreach (ContentParameter cp in dependentParams.ToArray())
                    {
                        if (cp != null)
                            cp.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }
        }
		#endregion

        #region Properties

        [Category("Appearance"), Description("This is the Image of the pane as it shold appear in the applications menu")]
        public bool Advanced
        {
            get
            {
                return mAdvanced;
            }
            set
            {
                mAdvanced = value;
            }
        }
        #endregion // Properties


        #region Public Command methods
        /// <summary>
        /// Cut from the copy buffer.
        /// </summary>
        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
             "It is analgous to the Model from the MVC pattern.")]
        public void Cut()
        {
            // Acts on whichever text box has focus and a non-empty selection, and does nothing
            // while the control is hidden; text cut from the header or trailer box reaches its
            // parameter only on Enter or Leave.
            if( !Visible )
                return;
            if( textBoxLeadingText.SelectionLength > 0 && textBoxLeadingText.Focused )
                textBoxLeadingText.Cut();
            if( textBoxTrailingText.SelectionLength > 0 && textBoxTrailingText.Focused )
                textBoxTrailingText.Cut();
            if( textBoxData.SelectionLength >0 && textBoxData.Focused )
                textBoxData.Cut();
        }

        /// <summary>
        /// Copy to the copy buffer.
        /// </summary>
        [ReadOnly(true), Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
                  "It is analgous to the Model from the MVC pattern.")]    
		public void Copy()
		{
            // pass along the copy command to the visible panel
            if (!Visible)
                return;
            // Only the focused box with a selection is copied; the read-only test result box is
            // included so a formatting test result can be copied out.
            if (textBoxLeadingText.SelectionLength > 0 && textBoxLeadingText.Focused)
			    textBoxLeadingText.Copy();
            if (textBoxTrailingText.SelectionLength > 0 && textBoxTrailingText.Focused)
			    textBoxTrailingText.Copy();
            if (textBoxData.SelectionLength > 0 && textBoxData.Focused)
			    textBoxData.Copy();
            if (textBoxTest.SelectionLength > 0 && textBoxTest.Focused)
                textBoxTest.Copy();
            // A drop-down list combo has no text selection, so its displayed item text is copied
            // instead; the second argument keeps the data on the clipboard after the application
            // exits.
            if (comboBoxDelimiter.Focused)
                Clipboard.SetDataObject(comboBoxDelimiter.Text, true);
            if (comboBoxMulticodeDelimiter.Focused)
                Clipboard.SetDataObject(comboBoxMulticodeDelimiter.Text, true);
		}

		/// <summary>
		/// Paste from the copy buffer.
		/// </summary>
		[Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
                    "It is analgous to the Model from the MVC pattern.")]    
		public void Paste()
		{
			// pass along the paste command to the visible panel
			if( !Visible )
				return;
			// Pastes only when the clipboard holds text, into whichever box has focus; text pasted
			// into the header or trailer box reaches the parameter on Enter or Leave, as typed
			// text does.
			if( Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) )
			{
				if( textBoxData.Focused )
					textBoxData.Paste();
				if( textBoxLeadingText.Focused )
					textBoxLeadingText.Paste();
				if( textBoxTrailingText.Focused )
					textBoxTrailingText.Paste();
            }
		}
        #endregion // Public Command methods

        #region Private Methods

        /// <summary>
        /// Transform an AppId formatted string into one that can be displayed to the user.
        /// </summary>
        /// <param name="appId">The application identifier for which to create a localized key string.</param>
        /// <returns>A string containing the localized representation of the AppId.</returns>
        private string resourceKeyFromAppId(string appId)
        {
            // Builds the resource key by dropping every character found in "va_i<>" from the tag
            // and keeping the rest after the "gs1_AI" prefix. For "<va_ai01>" only 0 and 1 remain,
            // giving "gs1_AI01".
            string result = "gs1_AI";

            foreach (char c in appId)
            {
                if ("va_i<>".IndexOf(c) < 0)
                    result = result + c;
            }

            return result;
        }

        /// <summary>
        /// Make two hashtables out of the AppIds:
        /// 1) Translates from tags to localized representation, 
        /// 2) Inverse hashtable, translates localized representation to AppId tag
        /// </summary>
        private void InitializeHashtables()
        {
            // Both tables are cleared first because Hashtable.Add throws on a key already present,
            // and this runs on every SetLanguage and Init call.
            appIdFromLocalized.Clear();
            localizedFromAppId.Clear();
            foreach (string appId in appIds)
            {
                string localizedKey = resourceKeyFromAppId(appId);
                // The concatenation yields a string for each of the six app ids, so each gets an
                // entry in both tables; if two resource texts were identical, the second Add into
                // appIdFromLocalized would throw ArgumentException.
                string localizedTag = "<" + UIResources.GetString(localizedKey) + ">";
                if (localizedTag != null)
                {
                    appIdFromLocalized.Add(localizedTag, appId);
                    localizedFromAppId.Add(appId, localizedTag);
                }
            }
        }

        /// <summary>
        /// Takes a string assumed to already be formatted into DataMan data formatting style
        /// and replaces tags corresponding to app Ids with their respective localized equivalents.
        /// </summary>
        /// <param name="input">A string containing the data formatting string which has app Ids in the program's language.</param>
        /// <returns>A new string containing the app Ids in DataMan notations</returns>
        private string ConvertAppIdsToLocalized(string input)
        {
            string result = (string)input.Clone();

            // Matches tags made of "<va_ai" followed by characters other than v, a, i, underscore
            // and angle brackets, such as "<va_ai01>"; each known match is replaced everywhere in
            // the string by its localized tag, and unknown ones stay as stored.
            MatchCollection matches = Regex.Matches(result, "<va_ai[^vai_<>]+>");
            foreach (Match m in matches)
            {
                // The pattern has no groups or quantified groups, so each match carries exactly
                // one capture, the whole match.
                foreach (Capture c in m.Captures)
                {
                    string appId = c.Value;
                    string localized = (string)localizedFromAppId[appId];
                    if (localized != null)
                    {
                        // Escaped because the tag is used as a pattern; Regex.Replace rewrites
                        // every occurrence, so a tag appearing twice is fully handled on its first
                        // match and the second finds nothing left to replace.
                        string regex_appId = Regex.Escape(appId);
                        result = Regex.Replace(result, regex_appId, localized);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Takes a string assumed to already be formatted into program's language formatting style
        /// and replaces tags corresponding to app Ids with matching DataMan tags.
        /// </summary>
        /// <param name="input">A string containing the data formatting string which has app Ids in the DataMan language.</param>
        /// <returns>A new string containing the app Ids in user's language</returns>
        private string ConvertLocalizedToAppIds(string input)
        {
            string result = (string)input.Clone();

            // Scans every bracketed token; only those found in appIdFromLocalized are changed, and
            // all other localized tokens pass through for the replacement chain in UpdateManual.
            MatchCollection matches = Regex.Matches(result, "<[^<>]+>");
            foreach (Match m in matches)
            {
                foreach (Capture c in m.Captures)
                {
                    string localized = c.Value;
                    string appId = (string)appIdFromLocalized[localized];
                    if (appId != null)
                    {
                        result = Regex.Replace(result, Regex.Escape(localized), appId);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts stored device notation into the localized text shown in textBoxData: app id
        /// tags first, then each known device tag becomes "&lt;", its resource text and "&gt;",
        /// while unknown tags stay as stored. The chain also covers tags such as sr_con_bad and
        /// se_0 that no list offers, so stored values using them still display translated.
        /// UpdateManual is the inverse.
        /// </summary>
        private string TranslateDataformattingValue(string input)
        {
            string result = (string)input.Clone();

            result = ConvertAppIdsToLocalized(result);

            // The bare "<r>" must be replaced before the sub-string pattern below: "<r.+?>" can
            // run past a lone "<r>" because the dot also matches '>', so in "<r><itdc>" it would
            // capture "><itdc" as a range.
            if (Regex.Match(result, "<r>").Success)
            {
                result = Regex.Replace(result, "<r>", "<" + UIResources.GetString("FullString") + ">");
            }
            if (Regex.Match(result, "<r.+?>").Success)
            {
                // Whatever follows the r is kept as $1, so "<rX>" becomes the localized SubString
                // text, a colon and X; UpdateManual reverses this with its "(.*?)" capture.
                result = Regex.Replace(result, @"<r(.+?)>", "<" + UIResources.GetString("SubString") + ":$1>");
            }
            // Each Match test only guards its Replace; Replace on a string without the tag would
            // return it unchanged.
            if (Regex.Match(result, "<itdc>").Success)
            {
                result = Regex.Replace(result, "<itdc>", "<" + UIResources.GetString("DecodeTime") + ">");
            }
            if (Regex.Match(result, "<ittr>").Success)
            {
                result = Regex.Replace(result, "<ittr>", "<" + UIResources.GetString("TriggerTime") + ">");
            }
            if (Regex.Match(result, "<isym>").Success)
            {
                result = Regex.Replace(result, "<isym>", "<" + UIResources.GetString("Symbology") + ">");
            }
            // In these verbatim patterns the doubled backslash is a regex escape for one
            // backslash, so they match the literal stored text "<t\040>", "<t\r\n>" and "<t\t>",
            // written as backslash sequences rather than as control characters.
            if (Regex.Match(result, @"<t\\040>").Success)
            {
                result = Regex.Replace(result, @"<t\\040>", "<" + UIResources.GetString("SP") + ">");
            }
            if (Regex.Match(result, @"<t\\r\\n>").Success)
            {
                result = Regex.Replace(result, @"<t\\r\\n>", "<" + UIResources.GetString("CRLF") + ">");
            }
            if (Regex.Match(result, @"<t\\t>").Success)
            {
                result = Regex.Replace(result, @"<t\\t>", "<" + UIResources.GetString("TAB2") + ">");
            }
            // No clash with the earlier "<isym>" step, which needs '>' right after "isym" and so
            // cannot match inside "<isym_id>".
            if (Regex.Match(result, "<isym_id>").Success)
            {
                result = Regex.Replace(result, "<isym_id>", "<" + UIResources.GetString("isym_id") + ">");
            }
            if (Regex.Match(result, "<imosi>").Success)
            {
                result = Regex.Replace(result, "<imosi>", "<" + UIResources.GetString("mosi") + ">");
            }
            if (Regex.Match(result, "<ipos>").Success)
            {
                result = Regex.Replace(result, "<ipos>", "<" + UIResources.GetString("ipos") + ">");
            }
            if (Regex.Match(result, "<iang>").Success)
            {
                result = Regex.Replace(result, "<iang>", "<" + UIResources.GetString("iang") + ">");
            }
            if (Regex.Match(result, "<icontrast>").Success)
            {
                result = Regex.Replace(result, "<icontrast>", "<" + UIResources.GetString("icontrast") + ">");
            }
            if (Regex.Match(result, "<iuec>").Success)
            {
                result = Regex.Replace(result, "<iuec>", "<" + UIResources.GetString("iuec") + ">");
            }
            if (Regex.Match(result, "<sr_good>").Success)
            {
                result = Regex.Replace(result, "<sr_good>", "<" + UIResources.GetString("sr_good") + ">");
            }
            if (Regex.Match(result, "<sr_bad>").Success)
            {
                result = Regex.Replace(result, "<sr_bad>", "<" + UIResources.GetString("sr_bad") + ">");
            }
            if (Regex.Match(result, "<st_total>").Success)
            {
                result = Regex.Replace(result, "<st_total>", "<" + UIResources.GetString("st_total") + ">");
            }
            if (Regex.Match(result, "<st_missed>").Success)
            {
                result = Regex.Replace(result, "<st_missed>", "<" + UIResources.GetString("st_missed") + ">");
            }
            if (Regex.Match(result, "<st_index>").Success)
            {
                result = Regex.Replace(result, "<st_index>", "<" + UIResources.GetString("st_index") + ">");
            }
            if (Regex.Match(result, "<sr_con_bad>").Success)
            {
                result = Regex.Replace(result, "<sr_con_bad>", "<" + UIResources.GetString("sr_con_bad") + ">");
            }
            if (Regex.Match(result, "<se_0>").Success)
            {
                result = Regex.Replace(result, "<se_0>", "<" + UIResources.GetString("se_0") + ">");
            }
            if (Regex.Match(result, "<va_eid>").Success)
            {
                result = Regex.Replace(result, "<va_eid>", "<" + UIResources.GetString("va_eid") + ">");
            }
            if (Regex.Match(result, "<va_sn>").Success)
            {
                result = Regex.Replace(result, "<va_sn>", "<" + UIResources.GetString("va_sn") + ">");
            }
            if (Regex.Match(result, "<va_pn>").Success)
            {
                result = Regex.Replace(result, "<va_pn>", "<" + UIResources.GetString("va_pn") + ">");
            }
            if (Regex.Match(result, "<va_uii>").Success)
            {
                result = Regex.Replace(result, "<va_uii>", "<" + UIResources.GetString("va_uii") + ">");
            }
            if (Regex.Match(result, "<ve_sg>").Success)
            {
                result = Regex.Replace(result, "<ve_sg>", "<" + UIResources.GetString("ve_sg") + ">");
            }
            if (Regex.Match(result, "<ve_lminv>").Success)
            {
                result = Regex.Replace(result, "<ve_lminv>", "<" + UIResources.GetString("ve_lminv") + ">");
            }
            if (Regex.Match(result, "<ve_lming>").Success)
            {
                result = Regex.Replace(result, "<ve_lming>", "<" + UIResources.GetString("ve_lming") + ">");
            }
            if (Regex.Match(result, "<ve_mod>").Success)
            {
                result = Regex.Replace(result, "<ve_mod>", "<" + UIResources.GetString("ve_mod") + ">");
            }
            if (Regex.Match(result, "<ve_fpd>").Success)
            {
                result = Regex.Replace(result, "<ve_fpd>", "<" + UIResources.GetString("ve_fpd") + ">");
            }
            if (Regex.Match(result, "<ve_scv>").Success)
            {
                result = Regex.Replace(result, "<ve_scv>", "<" + UIResources.GetString("ve_scv") + ">");
            }
            if (Regex.Match(result, "<ve_scg>").Success)
            {
                result = Regex.Replace(result, "<ve_scg>", "<" + UIResources.GetString("ve_scg") + ">");
            }
            if (Regex.Match(result, "<ve_anv>").Success)
            {
                result = Regex.Replace(result, "<ve_anv>", "<" + UIResources.GetString("ve_anv") + ">");
            }
            if (Regex.Match(result, "<ve_ang>").Success)
            {
                result = Regex.Replace(result, "<ve_ang>", "<" + UIResources.GetString("ve_ang") + ">");
            }
            if (Regex.Match(result, "<ve_uecv>").Success)
            {
                result = Regex.Replace(result, "<ve_uecv>", "<" + UIResources.GetString("ve_uecv") + ">");
            }
            if (Regex.Match(result, "<ve_uecg>").Success)
            {
                result = Regex.Replace(result, "<ve_uecg>", "<" + UIResources.GetString("ve_uecg") + ">");
            }
            if (Regex.Match(result, "<ve_gnv>").Success)
            {
                result = Regex.Replace(result, "<ve_gnv>", "<" + UIResources.GetString("ve_gnv") + ">");
            }
            if (Regex.Match(result, "<ve_gng>").Success)
            {
                result = Regex.Replace(result, "<ve_gng>", "<" + UIResources.GetString("ve_gng") + ">");
            }
            if (Regex.Match(result, "<ve_rd>").Success)
            {
                result = Regex.Replace(result, "<ve_rd>", "<" + UIResources.GetString("ve_rd") + ">");
            }
            if (Regex.Match(result, "<ve_dfang>").Success)
            {
                result = Regex.Replace(result, "<ve_dfang>", "<" + UIResources.GetString("ve_dfang") + ">");
            }
            // The stored tags ve_cgv_mils and ve_cgh_mils are displayed with the ve_pg_vert and
            // ve_pg_hori resource texts, the keys the verification list uses; UpdateManual maps
            // those texts back to the stored tags.
            if (Regex.Match(result, "<ve_cgv_mils>").Success)
            {
                result = Regex.Replace(result, "<ve_cgv_mils>", "<" + UIResources.GetString("ve_pg_vert") + ">");
            }
            if (Regex.Match(result, "<ve_cgh_mils>").Success)
            {
                result = Regex.Replace(result, "<ve_cgh_mils>", "<" + UIResources.GetString("ve_pg_hori") + ">");
            }
            if (Regex.Match(result, "<ve_post>").Success)
            {
                result = Regex.Replace(result, "<ve_post>", "<" + UIResources.GetString("ve_post") + ">");
            }
            if (Regex.Match(result, "<ve_angt>").Success)
            {
                result = Regex.Replace(result, "<ve_angt>", "<" + UIResources.GetString("ve_angt") + ">");
            }
            if (Regex.Match(result, "<ve_dist>").Success)
            {
                result = Regex.Replace(result, "<ve_dist>", "<" + UIResources.GetString("ve_dist") + ">");
            }
            if (Regex.Match(result, "<ve_sg_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_sg_15415>", "<" + UIResources.GetString("ve_sg_15415") + ">");
            }
            if (Regex.Match(result, "<ve_mod_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_mod_15415>", "<" + UIResources.GetString("ve_mod_15415") + ">");
            }
            if (Regex.Match(result, "<ve_fpd_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_fpd_15415>", "<" + UIResources.GetString("ve_fpd_15415") + ">");
            }
            if (Regex.Match(result, "<ve_scv_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_scv_15415>", "<" + UIResources.GetString("ve_scv_15415") + ">");
            }
            if (Regex.Match(result, "<ve_scg_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_scg_15415>", "<" + UIResources.GetString("ve_scg_15415") + ">");
            }
            if (Regex.Match(result, "<ve_anv_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_anv_15415>", "<" + UIResources.GetString("ve_anv_15415") + ">");
            }
            if (Regex.Match(result, "<ve_ang_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_ang_15415>", "<" + UIResources.GetString("ve_ang_15415") + ">");
            }
            if (Regex.Match(result, "<ve_uecv_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_uecv_15415>", "<" + UIResources.GetString("ve_uecv_15415") + ">");
            }
            if (Regex.Match(result, "<ve_uecg_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_uecg_15415>", "<" + UIResources.GetString("ve_uecg_15415") + ">");
            }
            if (Regex.Match(result, "<ve_gnv_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_gnv_15415>", "<" + UIResources.GetString("ve_gnv_15415") + ">");
            }
            if (Regex.Match(result, "<ve_gng_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_gng_15415>", "<" + UIResources.GetString("ve_gng_15415") + ">");
            }
            if (Regex.Match(result, "<ve_rd_15415>").Success)
            {
                result = Regex.Replace(result, "<ve_rd_15415>", "<" + UIResources.GetString("ve_rd_15415") + ">");
            }
            if (Regex.Match(result, "<ve_extrfg>").Success)
            {
                result = Regex.Replace(result, "<ve_extrfg>", "<" + UIResources.GetString("ve_extrfg") + ">");
            }
            if (Regex.Match(result, "<ve_sg_le>").Success)
            {
                result = Regex.Replace(result, "<ve_sg_le>", "<" + UIResources.GetString("ve_sg_le") + ">");
            }
            if (Regex.Match(result, "<ve_scv_le>").Success)
            {
                result = Regex.Replace(result, "<ve_scv_le>", "<" + UIResources.GetString("ve_scv_le") + ">");
            }
            if (Regex.Match(result, "<ve_scg_le>").Success)
            {
                result = Regex.Replace(result, "<ve_scg_le>", "<" + UIResources.GetString("ve_scg_le") + ">");
            }
            if (Regex.Match(result, "<ve_cfxv_le>").Success)
            {
                result = Regex.Replace(result, "<ve_cfxv_le>", "<" + UIResources.GetString("ve_cfxv_le") + ">");
            }
            if (Regex.Match(result, "<ve_cfxg_le>").Success)
            {
                result = Regex.Replace(result, "<ve_cfxg_le>", "<" + UIResources.GetString("ve_cfxg_le") + ">");
            }
            if (Regex.Match(result, "<ve_cfyv_le>").Success)
            {
                result = Regex.Replace(result, "<ve_cfyv_le>", "<" + UIResources.GetString("ve_cfyv_le") + ">");
            }
            if (Regex.Match(result, "<ve_cfyg_le>").Success)
            {
                result = Regex.Replace(result, "<ve_cfyg_le>", "<" + UIResources.GetString("ve_cfyg_le") + ">");
            }
            if (Regex.Match(result, "<ve_sg_dp>").Success)
            {
                result = Regex.Replace(result, "<ve_sg_dp>", "<" + UIResources.GetString("ve_sg_dp") + ">");
            }
            if (Regex.Match(result, "<ve_fsofv_dp>").Success)
            {
                result = Regex.Replace(result, "<ve_fsofv_dp>", "<" + UIResources.GetString("ve_fsofv_dp") + ">");
            }
            if (Regex.Match(result, "<ve_fsofg_dp>").Success)
            {
                result = Regex.Replace(result, "<ve_fsofg_dp>", "<" + UIResources.GetString("ve_fsofg_dp") + ">");
            }
            if (Regex.Match(result, "<ve_fpfv_dp>").Success)
            {
                result = Regex.Replace(result, "<ve_fpfv_dp>", "<" + UIResources.GetString("ve_fpfv_dp") + ">");
            }
            if (Regex.Match(result, "<ve_fpfg_dp>").Success)
            {
                result = Regex.Replace(result, "<ve_fpfg_dp>", "<" + UIResources.GetString("ve_fpfg_dp") + ">");
            }
            if (Regex.Match(result, "<ve_aodv>").Success)
            {
                result = Regex.Replace(result, "<ve_aodv>", "<" + UIResources.GetString("ve_aodv") + ">");
            }
            if (Regex.Match(result, "<ve_aodg>").Success)
            {
                result = Regex.Replace(result, "<ve_aodg>", "<" + UIResources.GetString("ve_aodg") + ">");
            }

            return result;
        }

        /// <summary>
        /// Converts the localized text in textBoxData back to device notation and stores it in
        /// dataFormattingParameter, the only place in this class that writes that parameter. App
        /// ids are converted first by ConvertLocalizedToAppIds, then each bracketed resource text
        /// is replaced by its device tag. It requires dataFormattingParameter to exist; Init hides
        /// the data panel when it does not.
        /// </summary>
        private void UpdateManual()
        {
            string dataField = (string)textBoxData.Text.Clone();

            dataField = ConvertLocalizedToAppIds(dataField);

            if (Regex.Match(dataField, "<" + UIResources.GetString("FullString") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("FullString") + ">", "<r>");
            }
            // Sub-string tokens carry their range after a colon; the lazy capture stops at the
            // first '>', so "<SubString text:X>" becomes "<rX>".
            if (Regex.Match(dataField, "<" + UIResources.GetString("SubString") + @":.*?>").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("SubString") + @":(.*?)>", "<r$1>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("DecodeTime") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("DecodeTime") + ">", "<itdc>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("Symbology") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("Symbology") + ">", "<isym>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("SP") + ">").Success)
            {
                // In a replacement string only $ is special and backslashes are copied literally,
                // so this writes backslash, 0, 4, 0 inside the tag, the same text
                // TranslateDataformattingValue recognises.
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("SP") + ">", @"<t\040>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("CRLF") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("CRLF") + ">", @"<t\r\n>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("TAB2") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("TAB2") + ">", @"<t\t>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("TriggerTime") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("TriggerTime") + ">", "<ittr>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("isym_id") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("isym_id") + ">", "<isym_id>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("mosi") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("mosi") + ">", "<imosi>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ipos") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ipos") + ">", "<ipos>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("iang") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("iang") + ">", "<iang>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("icontrast") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("icontrast") + ">", "<icontrast>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("iuec") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("iuec") + ">", "<iuec>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("sr_good") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("sr_good") + ">", "<sr_good>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("sr_bad") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("sr_bad") + ">", "<sr_bad>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("st_total") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("st_total") + ">", "<st_total>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("st_missed") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("st_missed") + ">", "<st_missed>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("st_index") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("st_index") + ">", "<st_index>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("sr_con_bad") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("sr_con_bad") + ">", "<sr_con_bad>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("se_0") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("se_0") + ">", "<se_0>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("va_eid") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("va_eid") + ">", "<va_eid>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("va_sn") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("va_sn") + ">", "<va_sn>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("va_pn") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("va_pn") + ">", "<va_pn>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("va_uii") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("va_uii") + ">", "<va_uii>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_sg") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_sg") + ">", "<ve_sg>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_lminv") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_lminv") + ">", "<ve_lminv>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_lming") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_lming") + ">", "<ve_lming>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_mod") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_mod") + ">", "<ve_mod>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_fpd") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_fpd") + ">", "<ve_fpd>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_scv") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_scv") + ">", "<ve_scv>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_scg") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_scg") + ">", "<ve_scg>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_anv") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_anv") + ">", "<ve_anv>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_ang") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_ang") + ">", "<ve_ang>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_uecv") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_uecv") + ">", "<ve_uecv>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_uecg") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_uecg") + ">", "<ve_uecg>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_gnv") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_gnv") + ">", "<ve_gnv>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_gng") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_gng") + ">", "<ve_gng>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_rd") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_rd") + ">", "<ve_rd>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_dfang") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_dfang") + ">", "<ve_dfang>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_pg_vert") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_pg_vert") + ">", "<ve_cgv_mils>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_pg_hori") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_pg_hori") + ">", "<ve_cgh_mils>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_post") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_post") + ">", "<ve_post>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_angt") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_angt") + ">", "<ve_angt>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_dist") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_dist") + ">", "<ve_dist>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_sg_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_sg_15415") + ">", "<ve_sg_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_mod_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_mod_15415") + ">", "<ve_mod_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_fpd_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_fpd_15415") + ">", "<ve_fpd_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_scv_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_scv_15415") + ">", "<ve_scv_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_scg_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_scg_15415") + ">", "<ve_scg_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_anv_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_anv_15415") + ">", "<ve_anv_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_ang_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_ang_15415") + ">", "<ve_ang_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_uecv_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_uecv_15415") + ">", "<ve_uecv_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_uecg_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_uecg_15415") + ">", "<ve_uecg_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_gnv_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_gnv_15415") + ">", "<ve_gnv_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_gng_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_gng_15415") + ">", "<ve_gng_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_rd_15415") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_rd_15415") + ">", "<ve_rd_15415>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_extrfg") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_extrfg") + ">", "<ve_extrfg>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_sg_le") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_sg_le") + ">", "<ve_sg_le>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_scv_le") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_scv_le") + ">", "<ve_scv_le>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_scg_le") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_scg_le") + ">", "<ve_scg_le>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_cfxv_le") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_cfxv_le") + ">", "<ve_cfxv_le>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_cfxg_le") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_cfxg_le") + ">", "<ve_cfxg_le>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_cfyv_le") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_cfyv_le") + ">", "<ve_cfyv_le>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_cfyg_le") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_cfyg_le") + ">", "<ve_cfyg_le>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_sg_dp") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_sg_dp") + ">", "<ve_sg_dp>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_fsofv_dp") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_fsofv_dp") + ">", "<ve_fsofv_dp>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_fsofg_dp") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_fsofg_dp") + ">", "<ve_fsofg_dp>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_fpfv_dp") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_fpfv_dp") + ">", "<ve_fpfv_dp>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_fpfg_dp") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_fpfg_dp") + ">", "<ve_fpfg_dp>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_aodv") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_aodv") + ">", "<ve_aodv>");
            }
            if (Regex.Match(dataField, "<" + UIResources.GetString("ve_aodg") + ">").Success)
            {
                dataField = Regex.Replace(dataField, "<" + UIResources.GetString("ve_aodg") + ">", "<ve_aodg>");
            }

            // If the parameter raises ValueChanged here, its handler re-renders the box from this
            // stored string, so what the user sees is always the translated stored value.
            dataFormattingParameter.Value = dataField;

        }

        /// <summary>
        /// Re-evaluates each present parameter's Show and State expressions through the manager,
        /// with Show driving Visible and State driving Enabled of its controls. It is called once
        /// at the end of SubscribeDependentParams and again whenever a parameter those expressions
        /// depend on changes.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null) // No setup loaded, so nothing to do
                return;

            if (this.codeParsingModeParameter != null)
            {
                groupBoxFormattingEnabled.Visible = mManager.EvaluateExpression(codeParsingModeParameter.Show, codeParsingModeParameter);
                groupBoxFormattingEnabled.Enabled = mManager.EvaluateExpression(codeParsingModeParameter.State, codeParsingModeParameter);
            }
            
            // Runs after the mode block, so when both parsing parameters exist, the standard
            // parsing expressions decide the group box's final state.
            if (this.standardParsingParameter != null)
            {
                groupBoxFormattingEnabled.Visible = mManager.EvaluateExpression(standardParsingParameter.Show, standardParsingParameter);
                groupBoxFormattingEnabled.Enabled = mManager.EvaluateExpression(standardParsingParameter.State, standardParsingParameter);
            }

            if (headerParameter != null)
            {
                textBoxLeadingText.Visible = mManager.EvaluateExpression(headerParameter.Show, headerParameter);
                textBoxLeadingText.Enabled = mManager.EvaluateExpression(headerParameter.State, headerParameter); 
            }
           
            if (dataFormattingParameter != null)
            {
                textBoxData.Visible = mManager.EvaluateExpression(dataFormattingParameter.Show, dataFormattingParameter);
                textBoxData.Enabled = mManager.EvaluateExpression(dataFormattingParameter.State, dataFormattingParameter); 
            }

            if (trailerParameter != null)
            {
                textBoxTrailingText.Visible = mManager.EvaluateExpression(trailerParameter.Show, trailerParameter);
                textBoxTrailingText.Enabled = mManager.EvaluateExpression(trailerParameter.State, trailerParameter);
            }
           
            if (crlfParameter != null)
            {
                checkBoxCRLF.Visible = mManager.EvaluateExpression(crlfParameter.Show, crlfParameter);
                checkBoxCRLF.Enabled = mManager.EvaluateExpression(crlfParameter.State, crlfParameter); 
            }

            if (delimiterParameter != null)
            {
                // Label and combo share both results so they appear and gray out together.
                labelDelimiter.Visible = comboBoxDelimiter.Visible = mManager.EvaluateExpression(delimiterParameter.Show, delimiterParameter);
                labelDelimiter.Enabled = comboBoxDelimiter.Enabled = mManager.EvaluateExpression(delimiterParameter.State, delimiterParameter); 
            }

            if (advancedParsingParameter != null)
            {
                checkBoxAdvancedFormattingEnabled.Visible = mManager.EvaluateExpression(advancedParsingParameter.Show, advancedParsingParameter);
                checkBoxAdvancedFormattingEnabled.Enabled = mManager.EvaluateExpression(advancedParsingParameter.State, advancedParsingParameter);
            }
        }

        private void multicodeDelimiterParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Maps the stored integer back to its localized item; a changed selection raises
            // SelectedIndexChanged, whose handler writes the same value back.
            comboBoxMulticodeDelimiter.SelectedItem = multicodeDelimiterParameter.Val2ItemLocalized[multicodeDelimiterParameter.Value];
        }

        /// <summary>
        /// Repeats Init's handling of the mode so a change made elsewhere updates the check box,
        /// the panel visibility and the panel enablement the same way.
        /// </summary>
        private void codeParsingModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (codeParsingModeParameter.ValueDescription == "OFF")
                checkBoxFormattingEnabled.Checked = false;
            else
                checkBoxFormattingEnabled.Checked = true;

            if (codeParsingModeParameter.ValueDescription == "Advanced")
            {
                panelLeadingText.Visible = false;
                panelData.Visible = false;
                panelTrailingText.Visible = false;
                panelOptions.Visible = false;
                panelPSREInfo.Visible = true;
            }
            else
            {
                panelLeadingText.Visible = (headerParameter != null);
                panelData.Visible = (dataFormattingParameter != null);
                panelTrailingText.Visible = (trailerParameter != null);
                panelOptions.Visible = (delimiterParameter != null);
                panelPSREInfo.Visible = false;
            }
            
            panelData.Enabled = checkBoxFormattingEnabled.Checked;
            panelLeadingText.Enabled = checkBoxFormattingEnabled.Checked;
            panelTrailingText.Enabled = checkBoxFormattingEnabled.Checked;
            panelOptions.Enabled = checkBoxFormattingEnabled.Checked;
        }

        private void dataFormattingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Replaces whatever the box shows with the translated stored value, so after
            // UpdateManual writes the parameter the box reflects exactly what was stored.
            textBoxData.Text = TranslateDataformattingValue(dataFormattingParameter.Value);
        }

        private void headerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Overwrites the box text, so text typed but not yet committed is lost when the
            // parameter changes elsewhere; the trailer handler below behaves the same.
            textBoxLeadingText.Text = headerParameter.Value;
        }

        private void trailerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxTrailingText.Text = trailerParameter.Value;
        }

        private void crlfParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxCRLF.Checked = crlfParameter.Value;
        }

        private void delimiterParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxDelimiter.SelectedItem = delimiterParameter.Val2ItemLocalized[delimiterParameter.Value];

        }

        private void standardParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Boolean switch path: the check box follows the parameter, then the four panels
            // follow the check box.
            checkBoxFormattingEnabled.Checked = standardParsingParameter.Value;
            panelData.Enabled = checkBoxFormattingEnabled.Checked;
            panelLeadingText.Enabled = checkBoxFormattingEnabled.Checked;
            panelTrailingText.Enabled = checkBoxFormattingEnabled.Checked;
            panelOptions.Enabled = checkBoxFormattingEnabled.Checked;            
        }

        private void advancedParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxAdvancedFormattingEnabled.Checked = advancedParsingParameter.Value;
        }

        private void codeQualityEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The code quality switch takes part in the verification bolding rules, so the list is
            // redrawn with the new setting.
            listBoxVerification.Refresh();
        }

        // visible changed to update the grayed status of the items in the validation listbox that change depending on which id field is selected
        private void DataFormattingGeneralSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Redraws only when the pane becomes visible, so the bolding picks up validation
                // settings changed while the pane was hidden.
                listBoxValidation.Refresh();
            }
        }

        #endregion // Private Methods

        private void comboBoxMulticodeDelimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the localized item back to the integer value through ItemLocalizedToVal; it
            // also runs when the selection is set from code, then writing back the value that was
            // just shown.
            multicodeDelimiterParameter.Value = (int)multicodeDelimiterParameter.ItemLocalizedToVal[comboBoxMulticodeDelimiter.SelectedItem];
        }

        private void textBoxData_DragDrop(object sender, DragEventArgs e)
        {
            // Only text drops are accepted. The caret is moved to the token boundary nearest the
            // drop point, and AddListBoxItem then inserts the entry currently selected in the
            // visible list rather than reading the dropped string.
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                MoveCursorToNearestInsertionPoint(new Point(e.X, e.Y));
                AddListBoxItem();
            }
        }

        private void textBoxData_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the box is offered Copy; the data type is checked only on drop.
            e.Effect = DragDropEffects.Copy;
        }

        private void listBoxGeneral_MouseDown(object sender, MouseEventArgs e)
        {
            // A double click inserts the selected entry at the caret; a single click on an item
            // starts a copy drag of its text, and a click below the last item gets
            // ListBox.NoMatches (-1) from IndexFromPoint and does nothing.
            if (listBoxGeneral.Items.Count == 0)
                return;

            if (e.Clicks == 2)
            {
                AddListBoxItem();
                return;
            }

            // Determine if click is on an item and, if so, fetch the string.
            int index = listBoxGeneral.IndexFromPoint(e.X, e.Y);
            String item = "";
            if (index < listBoxGeneral.Items.Count && index >= 0)
                item = listBoxGeneral.Items[index].ToString();
            else
                return;

            // Redraws before the drag starts so the owner-drawn selection colors are current while
            // DoDragDrop runs until the drop or cancel.
            listBoxGeneral.Refresh();

            // Start drag-and-drop.
            listBoxGeneral.DoDragDrop(item, DragDropEffects.Copy);
        }

        private void buttonSubString_Click(object sender, EventArgs e)
        {
            // On OK the current box text is re-encoded and stored; on Cancel the saved range is
            // restored so an abandoned edit is not used by the next sub-string insert. Sub-string
            // tokens already in the box keep their old range either way.
            string previousSubStr = subStringDialog.SubStringText;

            DialogResult result = subStringDialog.ShowDialog(this);

            if (result == DialogResult.OK)
                UpdateManual();
            else
                subStringDialog.SubStringText = previousSubStr;
        }

        private void textBoxData_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter re-encodes the box text and stores it in the parameter.
            if (e.KeyCode == Keys.Return)
            {
                UpdateManual();
            }
        }

        // the user selected check box, change the parameters accordingly
        private void checkBoxFormattingEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking sets the mode to OFF when that item exists; checking changes only a mode
            // that is OFF, to Simple when available, so Advanced or another active mode is kept.
            // Without a mode enumeration the boolean switch takes the check state directly.
            if (this.codeParsingModeParameter != null)
            {
                if ((!checkBoxFormattingEnabled.Checked)
                    && (codeParsingModeParameter.Items2Val.Contains("OFF")))
                    codeParsingModeParameter.Value = (int)codeParsingModeParameter.Items2Val["OFF"];
                else
                {
                    if (codeParsingModeParameter.ValueDescription == "OFF"
                        && codeParsingModeParameter.Items2Val.Contains("Simple"))
                        codeParsingModeParameter.Value = (int)codeParsingModeParameter.Items2Val["Simple"];
                }
            }
            else if (this.standardParsingParameter != null)
            {
                standardParsingParameter.Value = checkBoxFormattingEnabled.Checked;
            }
        }

        private void checkBoxCRLF_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of Checked, including those made by Init and
            // crlfParameter_ValueChanged, which then write back the value just read.
            crlfParameter.Value = checkBoxCRLF.Checked;
        }

        private void textBoxLeadingText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Header text is committed on Enter here and on Leave below; the trailer box
                // follows the same pair of rules.
                headerParameter.Value = textBoxLeadingText.Text;
            }
        }

        private void textBoxTrailingText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                trailerParameter.Value = textBoxTrailingText.Text;
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            AddListBoxItem();
        }

        /// <summary>
        /// Moves the caret to the start of the token under a screen point, or after it when the
        /// point is on its closing '&gt;'. In "&lt;a&gt;&lt;bc&gt;", a point over 'c' (index 5)
        /// walks back to index 3, the start of "&lt;bc&gt;"; a point over the last '&gt;' (index 6)
        /// moves to 7, after the token.
        /// </summary>
        private void MoveCursorToNearestInsertionPoint(Point screenPoint)
        {
            lock (textBoxData)
            {
                // Drag events give screen coordinates, so the point is converted to the box's
                // client coordinates before the character lookup.
                Point point = textBoxData.PointToClient(screenPoint);
                int index = textBoxData.GetCharIndexFromPosition(point);
                if (index >= 0 && index < textBoxData.Text.Length && textBoxData.Text[index] == '>')
                    index++;
                while (index > 0 && textBoxData.Text[index - 1] != '>')
                {
                    index--;
                }
                textBoxData.SelectionStart = index;
            }
        }

        /// <summary>
        /// Inserts the selected entry of the visible list at the caret and stores the result
        /// through UpdateManual; with no selection nothing happens.
        /// </summary>
        private void AddListBoxItem()
        {
            // Get selected items tag.
            ListBox parentListBox;
            if (listBoxGeneral.Visible)
                parentListBox = listBoxGeneral;
            else if (listBoxValidation.Visible)
                parentListBox = listBoxValidation;
            else
                parentListBox = listBoxVerification;

            // In DLSearch mode only general entries may be inserted, matching Init disabling the
            // validation and verification lists for that device.
            bool nativeMode = !(mManager.DeviceID == DeviceID.DLSearch);
            if (!nativeMode && parentListBox != listBoxGeneral)
                return;

            // Callers here are UI event handlers on one thread, and Monitor locks are reentrant,
            // so the nested locks taken by KeyUp, MarkCompleteTokens and RemoveListBoxItem do not
            // block each other.
            lock (textBoxData)
            {
                int index = parentListBox.SelectedIndex;
                if (index >= 0 && index < parentListBox.Items.Count)
                {
                    // Insert at cursor.
                    int pos = textBoxData.SelectionStart;

                    String item = (String)parentListBox.Items[index];

                    // Ask for sub-string range.
                    if (item.Equals("<" + UIResources.GetString("SubString") + ">"))
                    {
                        // An empty range is refused with an error message and nothing is inserted;
                        // a non-empty one is appended after a colon, giving the form UpdateManual
                        // turns into "<r" plus the range.
                        if (subStringDialog.SubStringText.Equals(""))
                        {
                            MessageBox.Show(this,
                                UIResources.GetString("EmptySubstringError"),
                                UIResources.GetString("Error"));
                            return;
                        }
                        item = "<" + UIResources.GetString("SubString") +  ":" +
                            subStringDialog.SubStringText + ">";
                    }

                    textBoxData.Text = textBoxData.Text.Insert(pos, item);
                    // The caret is placed just after the inserted token so consecutive inserts
                    // follow each other.
                    textBoxData.SelectionStart = pos + item.Length;
                    textBoxData.SelectionLength = 0;

                    // Put the DataMan formatted data formatting into the data parameter
                    UpdateManual();		
                }
            }
        }

        /// <summary>
        /// Deletes the selected span and stores the result; with nothing selected it does nothing.
        /// The Delete and Backspace paths widen the selection to whole tokens first, while the
        /// Remove button uses the selection as it is, which MouseUp has normally already widened.
        /// </summary>
        private void RemoveListBoxItem()
        {
            lock (textBoxData)
            {
                int pos = textBoxData.SelectionStart;
                int len = textBoxData.SelectionLength;
                if (len > 0)
                {
                    // Remove selection.
                    textBoxData.Text = textBoxData.Text.Remove(pos, len);
                    textBoxData.SelectionStart = pos;
                    textBoxData.SelectionLength = 0;

                    // Put the DataMan formatted data formatting into the data parameter
                    UpdateManual();	
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            RemoveListBoxItem();
        }

        private void textBoxTrailingText_Leave(object sender, EventArgs e)
        {
            trailerParameter.Value =  textBoxTrailingText.Text;
        }

        private void textBoxLeadingText_Leave(object sender, EventArgs e)
        {
            headerParameter.Value = textBoxLeadingText.Text;
        }

        private void textBoxData_MouseUp(object sender, MouseEventArgs e)
        {
            MarkCompleteTokens();
        }

        /// <summary>
        /// Widens the current selection to cover whole tokens, first backward to the opening
        /// '&lt;', then forward until the last selected character is '&gt;'.
        /// </summary>
        private void MarkCompleteTokens()
        {
            lock (textBoxData)
            {
                int pos = textBoxData.SelectionStart;
                int len = textBoxData.SelectionLength;
                // A caret at the very end has no token to its right, so the selection is left as
                // it is.
                if (pos >= textBoxData.Text.Length)
                    return;

                // Walks back to the opening '<' and widens the selection to cover it. With no '<'
                // at or before pos, it stops at the start of the text.
                while (pos > 0 && textBoxData.Text[pos] != '<')
                {
                    // Walking back also lengthens the selection so its end stays in place; with no
                    // '<' at or before pos the walk stops at the start of the text.
                    pos--;
                    len++;
                }

                // Grows len until the selection's last character is '>' or the end of the text
                // stops it. In "<a><bc><d>" with a caret at 4, the walk back gives pos 3 and len
                // 1, and this loop ends with len 4, selecting "<bc>".
                for (; ((pos + len) > 0) && ((pos + len) <= (textBoxData.Text.Length - 1)); len++)
                {
                    if (textBoxData.Text[pos + len - 1] == '>')
                        break;
                }

                textBoxData.SelectionStart = pos;
                textBoxData.SelectionLength = len;
            }
        }

        private void textBoxData_DoubleClick(object sender, EventArgs e)
        {
            // A double click selects the whole field so Remove or Delete clears it in one step.
            textBoxData.SelectAll();
        }

        private void textBoxData_KeyUp(object sender, KeyEventArgs e)
        {            
            // The box is read-only, so Delete and Backspace do not edit it themselves; this
            // handler removes whole tokens instead. Releasing Shift after a keyboard selection
            // widens it to whole tokens.
            if (e.KeyCode == Keys.ShiftKey)
            {
                if (textBoxData.SelectionLength == 0)
                        return;

                MarkCompleteTokens();
            }

            else if (e.KeyCode == Keys.Delete)
            {
                lock (textBoxData)
                {
                    // Delete selection or next token.
                    if (textBoxData.SelectionLength > 0)
                        RemoveListBoxItem();
                    else if (textBoxData.SelectionStart < textBoxData.Text.Length)
                    {
                        // With the caret on a '<', MarkCompleteTokens alone would stop at once
                        // with len 0, so the caret first moves one right. In "<a><bc>" a caret at
                        // 3 moves to 4, the walk back gives pos 3, and "<bc>" is selected and
                        // removed.
                        if (textBoxData.Text[textBoxData.SelectionStart] != '>')
                            textBoxData.SelectionStart += 1;
                        MarkCompleteTokens();
                        RemoveListBoxItem();
                    }
                }
            }
            else if (e.KeyCode == Keys.Back)
            {
                lock (textBoxData)
                {
                    // Delete selection or previous token.
                    if (textBoxData.SelectionLength > 0)
                        RemoveListBoxItem();
                    else if (textBoxData.SelectionStart > 0)
                    {
                        // The caret steps back into the previous token unless the character before
                        // it is '<'. In "<a><bc>" a caret at 3 moves to 2, the selection widens to
                        // "<a>", and that token is removed.
                        if (textBoxData.Text[textBoxData.SelectionStart - 1] != '<')
                            textBoxData.SelectionStart -= 1;
                        MarkCompleteTokens();
                        RemoveListBoxItem();
                    }
                }
            }
        }

		/// <summary>
		/// Owner-drawn so every general entry is bold; text is WindowText when enabled, GrayText
		/// when disabled and White when enabled and selected, over the background DrawBackground
		/// paints. An index of -1, as for an empty list, is skipped.
		/// </summary>
		private void listBoxGeneral_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Draw the background of the ListBox control for each item.
            if (e.Index < 0)
                return;
			e.DrawBackground();
            e.DrawFocusRectangle();
            if (listBoxGeneral.Enabled && (e.Index != listBoxGeneral.SelectedIndex))
                e.Graphics.DrawString(listBoxGeneral.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold),
                    new SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), e.Bounds);
            else if (!listBoxGeneral.Enabled && (e.Index != listBoxGeneral.SelectedIndex))
                e.Graphics.DrawString(listBoxGeneral.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold),
                    new SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            else if (!listBoxGeneral.Enabled && (e.Index == listBoxGeneral.SelectedIndex))
                e.Graphics.DrawString(listBoxGeneral.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold),
                    new SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            else if (listBoxGeneral.Enabled && (e.Index == listBoxGeneral.SelectedIndex))
                e.Graphics.DrawString(listBoxGeneral.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold),
                    new SolidBrush(Color.FromKnownColor(KnownColor.White)), e.Bounds);
		}

		private void listBoxGeneral_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			// Every entry gets a fixed 14-pixel row, although OwnerDrawVariable still asks for
			// each item.
			e.ItemHeight = 14;
		}

        private void listBoxValidation_MouseDown(object sender, MouseEventArgs e)
        {
            // Same click and drag behavior as the general list, for validation entries.
            if (listBoxValidation.Items.Count == 0)
                return;

            if (e.Clicks == 2)
            {
                AddListBoxItem();
                return;
            }

            // Determine if click is on an item and, if so, fetch the string.
            int index = listBoxValidation.IndexFromPoint(e.X, e.Y);
            String item = "";
            if (index < listBoxValidation.Items.Count && index >= 0)
                item = listBoxValidation.Items[index].ToString();
            else
                return;

            listBoxValidation.Refresh();

            // Start drag-and-drop.
            listBoxValidation.DoDragDrop(item, DragDropEffects.Copy);
        }

        private void listBoxValidation_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draw the background of the ListBox control for each item.
            if (e.Index < 0)
                return;
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Define the default font style of the items as regular.
            FontStyle style = FontStyle.Regular;
            // The item position doubles as the ValidationIdentifier value, because SetLanguage
            // adds the ten validation entries in enum order.
            int printedTagIndex = e.Index;
            // find out which validation type we have active
            IDSpecificValidationType[] thenValidationTypeEnabledNow;
            // Gets the validation type active now for each symbology group, to compare with the
            // snapshot taken at the last read.
            CheckValidationTypes(out thenValidationTypeEnabledNow);

            for (int symbologyType = 0; symbologyType < (int)SymbologyGroup.NumSymbologyGroups; symbologyType++)
            {
                // A group whose validation type changed since the last read contributes no bold;
                // two None values count as equal, but the None row of markBold is all false.
                bool sameValidationType = thenValidationTypeEnabledNow[symbologyType] == thenValidationTypeEnabled[symbologyType];

                if (sameValidationType) // can't print a changed validation style, because it might have changed between the capture and now
                {
                    // find out what formula to use to style the current line
                    IDSpecificValidationType currentValidationType = thenValidationTypeEnabledNow[symbologyType];

                    for (int groupIndex = 0; groupIndex < (int)IDGroup.NumIDGroups; groupIndex++)
                    {
                        // markBold has one row per IDSpecificValidationType value and one column
                        // per IDGroup (DI, AI, TEI). With GS1 active, row 4 marks only AI, so a
                        // last read containing the element "21 123" bolds position 1 (va_sn) and
                        // position 8 (the AI21 entry). Once bold, an entry stays bold for this
                        // draw.
                        bool boldValueForValidationLineItem = markBold[(int)currentValidationType, groupIndex];
                        bool wasValidationFieldBoldAtReadTime = wasValidationIdentifierRead[groupIndex, printedTagIndex];
                        if (boldValueForValidationLineItem && wasValidationFieldBoldAtReadTime) // tag exists in the last read result - toggle bold
                            style = FontStyle.Bold;
                    }
                }
            }

            if (listBoxValidation.Enabled  && (e.Index != listBoxValidation.SelectedIndex))
                e.Graphics.DrawString(listBoxValidation.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style), 
                    new SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), e.Bounds);
            else if (!listBoxValidation.Enabled  && (e.Index != listBoxValidation.SelectedIndex))
                e.Graphics.DrawString(listBoxValidation.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style), 
                    new SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            else if (!listBoxValidation.Enabled && (e.Index == listBoxValidation.SelectedIndex))
                e.Graphics.DrawString(listBoxValidation.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style), 
                    new SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            else if (listBoxValidation.Enabled && (e.Index == listBoxValidation.SelectedIndex))
                e.Graphics.DrawString(listBoxValidation.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style), 
                    new SolidBrush(Color.FromKnownColor(KnownColor.White)), e.Bounds);
        }

        private void listBoxValidation_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 14;
        }

        private void comboBoxDelimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the chosen localized item back to the parameter's integer value.
            delimiterParameter.Value = (int)delimiterParameter.ItemLocalizedToVal[comboBoxDelimiter.SelectedItem];
        }

        // see if there is anything to test
        private void mManager_FormattingTestArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            // there was a comm error, don't do anything.
            if (e.Result == null)
            {
                return;
            }
            // A null result is skipped; otherwise the formatted string is shown and the validation
            // flags are rebuilt from the same result.
            textBoxTest.Text = e.Result.CodeString;
            DataManReadResult res = e.Result;
            CheckValidationFields(res);
            return;
        }

        // process the code arrival, call UI updates from here
        private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            try
            {
                DataManReadResult res = e.Result;

                // Only reads with RESULT_OK status count; other reads leave the Test button and
                // the flags as they were.
                if (res.GeneralStatus != DataManResultAvailability.RESULT_OK)
                {
                    return;
                }

                // The Test button stays disabled until the first good read after Init, and UnInit
                // disables it again.
                buttonTest.Enabled = true;
                CheckValidationFields(res);
            }
            catch (ObjectDisposedException ode)
            {
                // usually happens during unexpected ui shutdown (timing issue) should be re-thought
                Debug.print(this, Debug.Levels.EXCEPTION, ode);
                // After logging, a disposed control during a read ends the whole application.
                Application.Exit();
            }
        }

        // CheckValidationData - translate the string validation setup into the enums needed for this pane
        // it would be more efficient to do this with our own data structure, but there are other panes using the same data
        // so we're saving from having to code this multiple times
        // see also - UpdateValidationData() in OtherCommunicationSettings.cs
        private void CheckValidationTypes(out IDSpecificValidationType[] isValidationTypeEnabled)
        {
            // Produces one validation type per symbology group, None when nothing matches. Paths
            // are the group name from symbologyTypeNames followed by an entry of boolParams.
            isValidationTypeEnabled = new IDSpecificValidationType[(int)SymbologyGroup.NumSymbologyGroups];

            // Entry i belongs to validation type i + 1: DoD, ISO15434, ISO15434_ISO15418, GS1,
            // MSV, PatternMatch. The two ISO types share the same switch and are told apart by the
            // ISO validation type description.
            string[] boolParams = new string[]
            {"/Data Validation/DoD UID",
             "/Data Validation/ISO validation",
             "/Data Validation/ISO validation",
             "/Data Validation/GS1 validation",
             "/Data Validation/Match String Validation/Enabled",
             "/Data Validation/Pattern match"
            };
            
            for (int symbologyType = 0; symbologyType < (int)SymbologyGroup.NumSymbologyGroups; symbologyType++)
            {
                isValidationTypeEnabled[symbologyType] = IDSpecificValidationType.None;

                string isoValidationPath = symbologyTypeNames[symbologyType] + "/Data Validation/ISO validation type";

                // Without a loaded setup the method returns from inside the loop; the remaining
                // groups keep the array default, which is None.
                if (mManager == null || mManager.SetupContainer == null || mManager.SetupContainer.MainSetup == null || mManager.SetupContainer.MainSetup.ContentDataObjects == null)
                {
                    return;
                }
                EnumerationParameter isoValidationTypeEnumerationParam = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[isoValidationPath];

                // Types are checked in ascending order and each enabled one overwrites the result,
                // so the highest-numbered enabled type wins; with DoD and GS1 both on, the group
                // reports GS1.
                for (int validationType = 1; validationType < (int)IDSpecificValidationType.NumValidationTypes; validationType++)
                {
                    // locate the parameter on the current PC
                    string boolParamPath = symbologyTypeNames[symbologyType] + boolParams[validationType - 1];
                    BooleanParameter validationTypeNow = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[boolParamPath];
                    if (validationTypeNow != null)
                    {
                        if (validationTypeNow.Value)  // if this parameter is turned on
                        {
                            // For the two ISO types the shared switch alone is not enough: the ISO
                            // type description must also be "ISO 15434" for type 2 or "ISO 15434 +
                            // ISO 15418" for type 3.
                            if (validationType == 2 || validationType == (int)IDSpecificValidationType.ISO15434_ISO15418) // this parameter combines the ISO validation type and the two boolean params
                            {
                                if (isoValidationTypeEnumerationParam != null && (((validationType == 2) && isoValidationTypeEnumerationParam.ValueDescription == "ISO 15434") || ((validationType == (int)IDSpecificValidationType.ISO15434_ISO15418) && isoValidationTypeEnumerationParam.ValueDescription == "ISO 15434 + ISO 15418")))
                                {
                                    isValidationTypeEnabled[symbologyType] = (IDSpecificValidationType)validationType;
                                }
                            }
                            else
                                isValidationTypeEnabled[symbologyType] = (IDSpecificValidationType)validationType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds wasValidationIdentifierRead from a read or test result and then snapshots the
        /// current validation types into thenValidationTypeEnabled, so later draws can tell whether
        /// the settings changed since this result.
        /// </summary>
        private void CheckValidationFields(DataManReadResult res)
        {
            // clear the flags - the test/read failed
            Array.Clear(wasValidationIdentifierRead, 0, wasValidationIdentifierRead.Length);

            // flag tags in validation listbox as color coded
            // tags are colored if  they exist in the validation identifiers between the two tags.
            if (res.ValidationStatus == DataManResultAvailability.RESULT_MATCH)
            {
                // Flags are set only when validation matched; every data element is tested by
                // plain prefix against each identifier list, and one element can set several
                // flags, so "SPL 123" sets both the TEI enterprise id flag and, through the "S"
                // prefix, the TEI serial number flag.
                foreach (String s in res.DataElements)
                {
                    foreach (String t in enterpriseID_AIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.EnterpriseId] = true;
                        }
                    }

                    foreach (String t in enterpriseID_DIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.DI, (int)ValidationIdentifier.EnterpriseId] = true;
                        }
                    }

                    foreach (String t in enterpriseID_TEIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.TEI, (int)ValidationIdentifier.EnterpriseId] = true;
                        }
                    }

                    foreach (String t in serialNumber_AIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.SerialNumber] = true;
                        }
                    }

                    foreach (String t in serialNumber_DIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.DI, (int)ValidationIdentifier.SerialNumber] = true;
                        }
                    }

                    foreach (String t in serialNumber_TEIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.TEI, (int)ValidationIdentifier.SerialNumber] = true;
                        }
                    }

                    foreach (String t in partNumber_AIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.PartNumber] = true;
                        }
                    }

                    foreach (String t in partNumber_DIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.DI, (int)ValidationIdentifier.PartNumber] = true;
                        }
                    }

                    foreach (String t in partNumber_TEIs)
                    {
                        if (s.StartsWith(t))
                        {
                            wasValidationIdentifierRead[(int)IDGroup.TEI, (int)ValidationIdentifier.PartNumber] = true;
                        }
                    }

                    // These six checks need a space after the two digits and set at most one AI
                    // flag per element; "10 X" sets AI10 here and PartNumber above through
                    // partNumber_AIs.
                    if (s.StartsWith("01 ") == true)
                        wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.AI01] = true;
                    else
                        if (s.StartsWith("02 ") == true)
                        wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.AI02] = true;
                    else
                        if (s.StartsWith("10 ") == true)
                        wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.AI10] = true;
                    else
                        if (s.StartsWith("17 ") == true)
                        wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.AI17] = true;
                    else
                        if (s.StartsWith("21 ") == true)
                        wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.AI21] = true;
                    else
                        if (s.StartsWith("37 ") == true)
                        wasValidationIdentifierRead[(int)IDGroup.AI, (int)ValidationIdentifier.AI37] = true;                    
                } // end foreach

                // unique item identifier is only an ISO 15434 formatted string
                if (res.ConcatenatedUID != "")
                    wasValidationIdentifierRead[(int)IDGroup.TEI, (int)ValidationIdentifier.UniqueItemId] = true; 
              } // end if validation match success

            // we now have color coding data in the wasValidationIdentifierRead array
            CheckValidationTypes(out thenValidationTypeEnabled); 

            // if the validation parameters have changed, create a snapshot that we can use to compare with any future changes to the parameters
            if (this.Visible)
            {
                // Redrawn only while visible; VisibleChanged redraws when the pane is shown again.
                listBoxValidation.Refresh();
            }
        }

        /// <summary>
        /// Clears the previous result and starts the formatting test; the answer comes back through
        /// mManager_FormattingTestArrived, which fills textBoxTest.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            // clear the field and string
            textBoxTest.Text = "";
            // send the formatting test to the unit
            mManager.GetFormattingTestWorker(true).StartWorker();
        }

        /// <summary>
        /// Picks bold from the current code quality settings and the entry position, so the
        /// position ranges here depend on the order SetLanguage adds entries.
        /// </summary>
        private void listBoxVerification_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();
            FontStyle style = FontStyle.Regular;

            //This section of code detemines if a tage is printed in bold
            if ((codeQualityModeParameter != null) && (!codeQualityModeParameter.ValueDescription.Equals("Calibrate System")) && (codeQualityVerifyMethodParameter != null) && (codeQualityEnabledParameter != null) && (codeQualityEnabledParameter.Value)) // Tags bold based on the current code quality settings
            {
                // Settings-based bolding applies only when mode and verify method exist, code
                // quality is enabled and the mode is not "Calibrate System". Positions 0 to 14 are
                // all bold for the "Contract Compliant Verification" mode, and only the
                // CheckIfEntryIsGrade positions for "Mark Quality Assesement", both with the
                // "AIM-DPM Contract Compliant" method.
                if (e.Index < 15)
                {
                    if ((codeQualityModeParameter.ValueDescription.Equals("Contract Compliant Verification")) && (codeQualityVerifyMethodParameter.ValueDescription.Equals("AIM-DPM Contract Compliant")))
                        style = FontStyle.Bold;
                    else
                        if ((codeQualityModeParameter.ValueDescription.Equals("Mark Quality Assesement")) && (codeQualityVerifyMethodParameter.ValueDescription.Equals("AIM-DPM Contract Compliant")))
                            style = CheckIfEntryIsGrade(e.Index);
                }
                else
                    if (e.Index > 16 && e.Index < 20)
                    style = FontStyle.Bold;
                else
                {
                    // Positions 17 to 19 were handled just above and are bold whenever the outer
                    // condition holds; positions 15 and 16 match none of these ranges and are
                    // bolded only by the process control rule after this block.
                    if (e.Index > 19 && e.Index < 33)
                    {
                        if (codeQualityVerifyMethodParameter.ValueDescription.Equals("ISO/IEC 15415")) // For Bold
                            style = FontStyle.Bold;
                    }
                    else
                    {
                        // Positions 33 to 39 are the _le entries, bold for the LaserEtch method.
                        if (e.Index > 32 && e.Index < 40)
                        {
                            if (codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-LaserEtch")) // For Bold
                                style = FontStyle.Bold;
                        }
                        else
                        {
                            // Positions 40 to 44 are the _dp entries, bold for the DotPeen method.
                            if (e.Index > 39 && e.Index < 45)
                            {
                                if (codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-DotPeen")) // For Bold
                                    style = FontStyle.Bold;
                            }
                            else
                            {
                                // Positions 45 and 46, ve_aodv and ve_aodg, are bold for either
                                // AS9132 method.
                                if (e.Index > 44 && e.Index < 47)
                                {
                                    if (codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-DotPeen") || codeQualityVerifyMethodParameter.ValueDescription.Equals("AS9132-LaserEtch")) // For Bold
                                        style = FontStyle.Bold;
                                }
                            }
                        }
                    }
                }
            }
            // Independent of the block above: with process control metrics and code quality
            // enabled, positions 15 and 16 (the ve_pg pair) are bold.
            if ((pcmParameter != null) && (pcmParameter.Value) && (codeQualityEnabledParameter != null) && (codeQualityEnabledParameter.Value) && e.Index >= 15 && e.Index <= 16)
                style = FontStyle.Bold;
            if (listBoxVerification.Enabled && (e.Index != listBoxVerification.SelectedIndex))
                e.Graphics.DrawString(listBoxVerification.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style),
                    new SolidBrush(Color.FromKnownColor(KnownColor.WindowText)), e.Bounds);
            else if (!listBoxVerification.Enabled && (e.Index != listBoxVerification.SelectedIndex))
                e.Graphics.DrawString(listBoxVerification.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style),
                    new SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            else if (!listBoxVerification.Enabled && (e.Index == listBoxVerification.SelectedIndex))
                e.Graphics.DrawString(listBoxVerification.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style),
                    new SolidBrush(Color.FromKnownColor(KnownColor.GrayText)), e.Bounds);
            else if (listBoxVerification.Enabled && (e.Index == listBoxVerification.SelectedIndex))
                e.Graphics.DrawString(listBoxVerification.Items[e.Index].ToString(), new Font(FontFamily.GenericSansSerif, 8, style),
                    new SolidBrush(Color.FromKnownColor(KnownColor.White)), e.Bounds);
        }

        /// <summary>
        /// Checks if required parameter is bold or not, returns grade
        /// </summary>
        /// <param name="index">Index of the entry in the verification list</param>
        /// <returns>Bold if grade of that parameter needs to be included in report</returns>
        private FontStyle CheckIfEntryIsGrade(int index)
        {
            // The listed positions are ve_sg, ve_lming, ve_mod, ve_fpd, ve_scg, ve_ang, ve_uecg,
            // ve_gng, ve_rd and ve_dfang in SetLanguage's order; every other position is Regular.
            switch (index)
            {
                case 0:
                case 2:
                case 3:
                case 4:
                case 6:
                case 8:
                case 10:
                case 12:
                case 13:
                case 14:
                    return FontStyle.Bold;
                default:
                    return FontStyle.Regular;

            }
        }

        private void listBoxVerification_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 14;
        }

        private void listBoxVerification_MouseDown(object sender, MouseEventArgs e)
        {
            // Same click and drag behavior as the general list, for verification entries.
            if (listBoxVerification.Items.Count == 0)
                return;

            if (e.Clicks == 2)
            {
                AddListBoxItem();
                return;
            }

            // Determine if click is on an item and, if so, fetch the string.
            int index = listBoxVerification.IndexFromPoint(e.X, e.Y);
            String item = "";
            if (index < listBoxVerification.Items.Count && index >= 0)
                item = listBoxVerification.Items[index].ToString();
            else
                return;

            listBoxVerification.Refresh();

            // Start drag-and-drop.
            listBoxVerification.DoDragDrop(item, DragDropEffects.Copy);
        }

        private void listBoxGeneral_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each list is redrawn on a selection change so the owner-drawn selected and
            // unselected colors update.
            listBoxGeneral.Refresh();
        }

        private void listBoxValidation_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBoxValidation.Refresh();
        }

        private void listBoxVerification_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBoxVerification.Refresh();
        }

        private void checkBoxAdvancedFormattingEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the check state to the advanced parsing parameter, including when Init or the
            // parameter's own handler set Checked.
            advancedParsingParameter.Value = checkBoxAdvancedFormattingEnabled.Checked;
        }

        #region ISetupWindowContainer Members

        /// <summary>
        /// This routine is called when the primary connection closes which causes a 
        /// SetupContainer Clear to happen. When this occurs, all panes will initiate their Init method, so this
        /// routine severs any Data relationsips and clear any edit boxes, etc.
        /// </summary>
        public void Clear()
        {
            // Only the test result box is reset; parameter links are left for the next Init and
            // UnInit.
            textBoxTest.Text = "";
        }

        #endregion

        #region private collection initializations

        // these constraints are reflected in markBold()
        // table indicating how to apply bold to a validation line item
        static bool[,] markBold = new bool[,] 
    {   {false, false, false},
        {true,  false, true},
        {true,  true,  false},
        {true,  true,  true},
        {false, true,  false},
        {false, false, false},
        {false, false, false}
    };

        /// <summary>
        /// Order matches SymbologyGroup (DataMatrix, QR, Barcode); each name prefixes the
        /// validation paths read by CheckValidationTypes.
        /// </summary>
        static string[] symbologyTypeNames = { "/Data Matrix", "/QR", "/1D Barcode" };

        /// <summary>
        /// Prefix lists that CheckValidationFields tests with StartsWith against each data element
        /// of a validated read, grouped by identifier kind and by IDGroup column.
        /// </summary>
        static string[] enterpriseID_AIs       = { "95" };
        static string[] enterpriseID_DIs       = { "7L", "17V", "12V", "3V", "18V" };
        static string[] enterpriseID_TEIs      = { "CAG", "MFR", "SPL", "DUN", "EUC" };

        static string[] serialNumber_AIs       = { "21" };
        static string[] serialNumber_DIs       = { "1T" };
        static string[] serialNumber_TEIs      = { "SER", "UCN", "S", "SEQ" };

        /// <summary>
        /// Includes "01", so an element starting with "01 " marks both PartNumber and AI01 in the
        /// AI column.
        /// </summary>
        static string[] partNumber_AIs         = { "10", "01" };
        static string[] partNumber_DIs         = { "1P" };
        static string[] partNumber_TEIs        = { "LOT", "BII", "LTN", "PNO" };

        /// <summary>
        /// The six app id tags in the stored formatting string; InitializeHashtables derives their
        /// resource keys, and their order fixes validation list positions 4 to 9.
        /// </summary>
        static string[] appIds                 = { "<va_ai01>", "<va_ai02>", "<va_ai10>", 
                                            "<va_ai17>", "<va_ai21>", "<va_ai37>" };
        
        /// <summary>
        /// Enumerations describing the type of identifier validation support reported 
        /// in tooltip data parsing.  DoD value is 1 based so that it matches the current
        /// parameter out of 0
        /// </summary>
        enum IDGroup { DI, AI, TEI, NumIDGroups };

        /// <summary>
        /// Value order matters: CheckValidationTypes maps values 1 to 6 onto its path list, and
        /// markBold uses the value as its row index.
        /// </summary>
        enum IDSpecificValidationType { None, DoD, ISO15434, ISO15434_ISO15418, GS1, MSV, PatternMatch, NumValidationTypes};

        /// <summary>
        /// NumSymbologyGroups sizes the per-group arrays and loops, and must equal the length of
        /// symbologyTypeNames.
        /// </summary>
        enum SymbologyGroup { DataMatrix, QR, Barcode, NumSymbologyGroups };

        /// <summary>
        /// Values 0 to 9 equal the validation list positions, and NumValidationIdentifierEnums
        /// sizes the second dimension of wasValidationIdentifierRead.
        /// </summary>
        enum ValidationIdentifier { EnterpriseId, SerialNumber, PartNumber, UniqueItemId,
                                    AI01, AI02, AI10, AI17, AI21, AI37,
                                    NumValidationIdentifierEnums };

        private string symbology_ = "";

        /// <summary>
        /// Filled by InitializeHashtables: this table maps each localized tag back to its app id
        /// tag, and the next one maps the other way; both are sized for the six app ids.
        /// </summary>
        Hashtable appIdFromLocalized = new Hashtable(appIds.Length);
        Hashtable localizedFromAppId = new Hashtable(appIds.Length);

        // for each symbology, check the known validation types, using the CheckValidationTypes() method.
        bool[,] wasValidationIdentifierRead = new bool[(int)IDGroup.NumIDGroups, (int)ValidationIdentifier.NumValidationIdentifierEnums];
        
        // reflects the state of the selected settings at the time of reading a result
        IDSpecificValidationType[] thenValidationTypeEnabled = new IDSpecificValidationType[(int)SymbologyGroup.NumSymbologyGroups];

        // the Code quality parameters were moved. 
        string codeQualityEnabledPathId = @"/Code Quality Settings/Enabled"; // Code Quality settings still in Settings.xml

        /// <summary>
        /// Absolute paths in the manager's main setup, independent of the symbology given to Init.
        /// </summary>
        string codeQualityModePathId = @"/Code Quality Settings/Code Quality Mode"; // Code Quality settings still in Settings.xml

        string codeQualityVerifyMethodPathId = @"/Code Quality Settings/Metric Selection Settings/Verify Method"; // Code Quality settings still in Settings.xml

        string pcmPathId = "/Code Quality Settings/Process Control Metrics";

		/// <summary>
		/// Also looked up in the main setup rather than under the symbology prefix, so the
		/// multicode delimiter combo shows the same setting for every symbology.
		/// </summary>
		string multicodeDelimiterPathId = "/Decoder/Code parsing/Multicode delimiter";

		#endregion

	}
}
