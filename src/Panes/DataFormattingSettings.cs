/*
 * Binds one symbology's code-parsing settings to a Windows Forms pane: leading and trailing text,
 * a CR/LF flag, a delimiter, a multicode delimiter and an embedded formatting editor. Init builds
 * parameter paths from the symbology prefix and looks each parameter up. It fills the controls and
 * subscribes to each parameter's ValueChanged, so device-side changes refresh the controls, while
 * control events write user edits back to the same parameters. The manager's code-read and
 * formatting-test events drive the test button and the read-only result box, and both recompute
 * the validation flag tables. UnInit, called with the same objects, detaches every handler Init
 * attached.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

using BribeRel.SetupTool.UI;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// Tab page usable between Init and UnInit: the control and manager event handlers read the
  /// parameter fields and mManager that Init assigns.
  /// </summary>
  public class DataFormattingSettings : Cognex.GalnoRia.DataMan.UI.Panes.PaneTabPageBase
  {
    #region " Private Fields "
    /// <summary>
    /// Designer container, created in InitializeComponent and disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private GroupBox groupBoxFormattingEnabled;
    private GroupBox groupBoxLeadingText;
    private TextBox textBoxLeadingText;
    private GroupBox groupBoxTrailingText;
    private TextBox textBoxTrailingText;
    private CheckBox checkBoxCRLF;
    private GroupBox groupBoxOptions;
    private Label labelDelimiter;
    private ComboBox comboBoxDelimiter;
    private Button buttonTest;
    private TextBox textBoxTest;
    private Label labelMulticodeDelimiter;
    private ComboBox comboBoxMulticodeDelimiter;
    private TableLayoutPanel tableLayoutPanelOptions;
    private DataFormattingTextEditor dataFormattingTextPopUpEditor;
    private TableLayoutPanel tableLayoutPanelBack;

    /// <summary>
    /// Full setup-tree paths built in Init by appending a fixed suffix to the symbology prefix; for
    /// symbology "/QR" the header path becomes "/QR/Code parsing/Header".
    /// </summary>
    private String codeParsingModePathId;
    /// <summary>
    /// The mode and standard-parsing parameters are alternatives: Init binds the mode parameter
    /// when it exists and falls back to the boolean standard-parsing one only when it does not.
    /// </summary>
    private EnumerationParameter codeParsingModeParameter;
    private String standardParsingPathId;
    private BooleanParameter standardParsingParameter;
    private String headerPathId;
    private TextParameter headerParameter;
    private String trailerPathId;
    private TextParameter trailerParameter;
    private String crlfPathId;
    private BooleanParameter crlfParameter;
    private String delimiterPathId;
    private EnumerationParameter delimiterParameter;
    private String multicodeDelimiterPathId;
    private EnumerationParameter multicodeDelimiterParameter;
    /// <summary>
    /// Read in Init from a fixed path and used only to pick the 1D caption in SetLanguage; null
    /// when the manager has no such parameter.
    /// </summary>
    private EnumerationParameter masterSlaveModeParameter;

    /// <summary>
    /// Symbology prefix passed to Init; empty until then, so a SetLanguage call before Init matches
    /// no case and leaves Text unchanged.
    /// </summary>
    private String symbology_ = "";
    /// <summary>
    /// Flags for identifiers seen in the last validated read, filled by CheckValidationFields. Row
    /// 0 marks matches from the *_DIs lists, row 1 from the *_AIs lists and row 2 from the *_TEIs
    /// lists. Columns 0 to 2 are enterprise ID, serial number and part number, column 3 of row 2 is
    /// a non-empty concatenated UID, and columns 4 to 9 of row 1 are the element strings "01",
    /// "02", "10", "17", "21" and "37".
    /// </summary>
    private bool[,] wasValidationIdentifierRead = new bool[3, 10];
    /// <summary>
    /// One entry per symbology type index 0 to 3; CheckValidationTypes replaces it with a new array
    /// on every CheckValidationFields call.
    /// </summary>
    private DataFormatting.IDSpecificValidationType[] thenValidationTypeEnabled = new DataFormatting.IDSpecificValidationType[4];
    /// <summary>
    /// Released with the manager in UnInit.
    /// </summary>
    private QRCodeParameters qrParams = new QRCodeParameters();
    #endregion

    #region " Public Constructors "
    /// <summary>
    /// Builds the controls only; no parameter is bound until Init runs.
    /// </summary>
    public DataFormattingSettings()
    {
      InitializeComponent();
    }
    #endregion

    #region " Component Designer generated code "
    /// <summary>
    /// Disposes the designer container only on an explicit Dispose, not from the finalizer path,
    /// then lets the base class release the rest.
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
    /// Builds the control tree. The outer group box holds a one-column table whose rows are leading
    /// text, the formatting editor, trailing text with the CR/LF box, and the options table. The
    /// editor row is the only one sized at 100 percent, so it takes any spare height. The test
    /// button starts disabled and the test box is read-only; captions set here are replaced by
    /// SetLanguage.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.groupBoxFormattingEnabled = new GroupBox();
      this.tableLayoutPanelBack = new TableLayoutPanel();
      this.groupBoxLeadingText = new GroupBox();
      this.textBoxLeadingText = new TextBox();
      this.groupBoxTrailingText = new GroupBox();
      this.checkBoxCRLF = new CheckBox();
      this.textBoxTrailingText = new TextBox();
      this.groupBoxOptions = new GroupBox();
      this.tableLayoutPanelOptions = new TableLayoutPanel();
      this.labelDelimiter = new Label();
      this.comboBoxDelimiter = new ComboBox();
      this.textBoxTest = new TextBox();
      this.comboBoxMulticodeDelimiter = new ComboBox();
      this.labelMulticodeDelimiter = new Label();
      this.buttonTest = new Button();
      this.dataFormattingTextPopUpEditor = new DataFormattingTextEditor();
      this.groupBoxFormattingEnabled.SuspendLayout();
      this.tableLayoutPanelBack.SuspendLayout();
      this.groupBoxLeadingText.SuspendLayout();
      this.groupBoxTrailingText.SuspendLayout();
      this.groupBoxOptions.SuspendLayout();
      this.tableLayoutPanelOptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxFormattingEnabled
      // 
      this.groupBoxFormattingEnabled.Controls.Add(this.tableLayoutPanelBack);
      this.groupBoxFormattingEnabled.ForeColor = SystemColors.ControlText;
      this.groupBoxFormattingEnabled.Location = new Point(0, 0);
      this.groupBoxFormattingEnabled.Name = "groupBoxFormattingEnabled";
      this.groupBoxFormattingEnabled.Size = new Size(464, 496);
      this.groupBoxFormattingEnabled.TabIndex = 10;
      this.groupBoxFormattingEnabled.TabStop = false;
      // 
      // tableLayoutPanelBack
      // 
      this.tableLayoutPanelBack.ColumnCount = 1;
      this.tableLayoutPanelBack.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
      this.tableLayoutPanelBack.Controls.Add(this.groupBoxLeadingText, 0, 0);
      this.tableLayoutPanelBack.Controls.Add(this.groupBoxTrailingText, 0, 2);
      this.tableLayoutPanelBack.Controls.Add(this.groupBoxOptions, 0, 3);
      this.tableLayoutPanelBack.Controls.Add(this.dataFormattingTextPopUpEditor, 0, 1);
      this.tableLayoutPanelBack.Location = new Point(19, 10);
      this.tableLayoutPanelBack.Name = "tableLayoutPanelBack";
      this.tableLayoutPanelBack.RowCount = 4;
      this.tableLayoutPanelBack.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelBack.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.tableLayoutPanelBack.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelBack.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelBack.Size = new Size(412, 480);
      this.tableLayoutPanelBack.TabIndex = 12;
      // 
      // groupBoxLeadingText
      // 
      this.groupBoxLeadingText.Controls.Add(this.textBoxLeadingText);
      this.groupBoxLeadingText.Dock = DockStyle.Fill;
      this.groupBoxLeadingText.ForeColor = SystemColors.ControlText;
      this.groupBoxLeadingText.Location = new Point(3, 3);
      this.groupBoxLeadingText.Name = "groupBoxLeadingText";
      this.groupBoxLeadingText.Size = new Size(406, 48);
      this.groupBoxLeadingText.TabIndex = 10;
      this.groupBoxLeadingText.TabStop = false;
      this.groupBoxLeadingText.Text = "Leading Text";
      // 
      // textBoxLeadingText
      // 
      this.textBoxLeadingText.Location = new Point(16, 16);
      this.textBoxLeadingText.Name = "textBoxLeadingText";
      this.textBoxLeadingText.Size = new Size(372, 20);
      this.textBoxLeadingText.TabIndex = 1;
      this.textBoxLeadingText.KeyDown += new KeyEventHandler(this.textBoxLeadingText_KeyDown);
      this.textBoxLeadingText.Leave += new System.EventHandler(this.textBoxLeadingText_Leave);
      // 
      // groupBoxTrailingText
      // 
      this.groupBoxTrailingText.Controls.Add(this.checkBoxCRLF);
      this.groupBoxTrailingText.Controls.Add(this.textBoxTrailingText);
      this.groupBoxTrailingText.Dock = DockStyle.Fill;
      this.groupBoxTrailingText.ForeColor = SystemColors.ControlText;
      this.groupBoxTrailingText.Location = new Point(3, 303);
      this.groupBoxTrailingText.Name = "groupBoxTrailingText";
      this.groupBoxTrailingText.Size = new Size(406, 72);
      this.groupBoxTrailingText.TabIndex = 12;
      this.groupBoxTrailingText.TabStop = false;
      this.groupBoxTrailingText.Text = "Trailing Text";
      // 
      // checkBoxCRLF
      // 
      this.checkBoxCRLF.FlatStyle = FlatStyle.System;
      this.checkBoxCRLF.Location = new Point(16, 40);
      this.checkBoxCRLF.Name = "checkBoxCRLF";
      this.checkBoxCRLF.Size = new Size(104, 24);
      this.checkBoxCRLF.TabIndex = 9;
      this.checkBoxCRLF.Text = "CR/LF";
      this.checkBoxCRLF.CheckedChanged += new System.EventHandler(this.checkBoxCRLF_CheckedChanged);
      // 
      // textBoxTrailingText
      // 
      this.textBoxTrailingText.Location = new Point(16, 16);
      this.textBoxTrailingText.Name = "textBoxTrailingText";
      this.textBoxTrailingText.Size = new Size(372, 20);
      this.textBoxTrailingText.TabIndex = 8;
      this.textBoxTrailingText.KeyDown += new KeyEventHandler(this.textBoxTrailingText_KeyDown);
      this.textBoxTrailingText.Leave += new System.EventHandler(this.textBoxTrailingText_Leave);
      // 
      // groupBoxOptions
      // 
      this.groupBoxOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.groupBoxOptions.AutoSize = true;
      this.groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.groupBoxOptions.Controls.Add(this.tableLayoutPanelOptions);
      this.groupBoxOptions.ForeColor = SystemColors.ControlText;
      this.groupBoxOptions.Location = new Point(3, 381);
      this.groupBoxOptions.Name = "groupBoxOptions";
      this.groupBoxOptions.Size = new Size(406, 96);
      this.groupBoxOptions.TabIndex = 0;
      this.groupBoxOptions.TabStop = false;
      this.groupBoxOptions.Text = "output options";
      // 
      // tableLayoutPanelOptions
      // 
      this.tableLayoutPanelOptions.AutoSize = true;
      this.tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelOptions.ColumnCount = 2;
      this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
      this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanelOptions.Controls.Add(this.labelDelimiter, 0, 0);
      this.tableLayoutPanelOptions.Controls.Add(this.comboBoxDelimiter, 1, 0);
      this.tableLayoutPanelOptions.Controls.Add(this.textBoxTest, 1, 2);
      this.tableLayoutPanelOptions.Controls.Add(this.comboBoxMulticodeDelimiter, 1, 1);
      this.tableLayoutPanelOptions.Controls.Add(this.labelMulticodeDelimiter, 0, 1);
      this.tableLayoutPanelOptions.Controls.Add(this.buttonTest, 0, 2);
      this.tableLayoutPanelOptions.Dock = DockStyle.Fill;
      this.tableLayoutPanelOptions.Location = new Point(3, 16);
      this.tableLayoutPanelOptions.Margin = new Padding(0);
      this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
      this.tableLayoutPanelOptions.RowCount = 3;
      this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
      this.tableLayoutPanelOptions.Size = new Size(400, 77);
      this.tableLayoutPanelOptions.TabIndex = 6;
      // 
      // labelDelimiter
      // 
      this.labelDelimiter.Dock = DockStyle.Fill;
      this.labelDelimiter.Location = new Point(13, 0);
      this.labelDelimiter.Margin = new Padding(13, 0, 3, 0);
      this.labelDelimiter.Name = "labelDelimiter";
      this.labelDelimiter.Size = new Size(134, 27);
      this.labelDelimiter.TabIndex = 0;
      this.labelDelimiter.Text = "delimiter";
      this.labelDelimiter.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // comboBoxDelimiter
      // 
      this.comboBoxDelimiter.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxDelimiter.Location = new Point(153, 3);
      this.comboBoxDelimiter.Name = "comboBoxDelimiter";
      this.comboBoxDelimiter.Size = new Size(121, 21);
      this.comboBoxDelimiter.TabIndex = 1;
      this.comboBoxDelimiter.SelectedIndexChanged += new System.EventHandler(this.comboBoxDelimiter_SelectedIndexChanged);
      // 
      // textBoxTest
      // 
      this.textBoxTest.Location = new Point(153, 54);
      this.textBoxTest.Margin = new Padding(3, 0, 0, 0);
      this.textBoxTest.Name = "textBoxTest";
      this.textBoxTest.ReadOnly = true;
      this.textBoxTest.Size = new Size(232, 20);
      this.textBoxTest.TabIndex = 3;
      // 
      // comboBoxMulticodeDelimiter
      // 
      this.comboBoxMulticodeDelimiter.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxMulticodeDelimiter.FormattingEnabled = true;
      this.comboBoxMulticodeDelimiter.Location = new Point(153, 30);
      this.comboBoxMulticodeDelimiter.Name = "comboBoxMulticodeDelimiter";
      this.comboBoxMulticodeDelimiter.Size = new Size(121, 21);
      this.comboBoxMulticodeDelimiter.TabIndex = 4;
      this.comboBoxMulticodeDelimiter.SelectedIndexChanged += new System.EventHandler(this.comboBoxMulticodeDelimiter_SelectedIndexChanged);
      // 
      // labelMulticodeDelimiter
      // 
      this.labelMulticodeDelimiter.Dock = DockStyle.Fill;
      this.labelMulticodeDelimiter.Location = new Point(13, 27);
      this.labelMulticodeDelimiter.Margin = new Padding(13, 0, 3, 0);
      this.labelMulticodeDelimiter.Name = "labelMulticodeDelimiter";
      this.labelMulticodeDelimiter.Size = new Size(134, 27);
      this.labelMulticodeDelimiter.TabIndex = 5;
      this.labelMulticodeDelimiter.Text = "multicode delimiter";
      this.labelMulticodeDelimiter.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // buttonTest
      // 
      this.buttonTest.Enabled = false;
      this.buttonTest.Location = new Point(13, 54);
      this.buttonTest.Margin = new Padding(13, 0, 0, 0);
      this.buttonTest.Name = "buttonTest";
      this.buttonTest.Size = new Size(87, 23);
      this.buttonTest.TabIndex = 2;
      this.buttonTest.Text = "test";
      this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
      // 
      // dataFormattingTextPopUpEditor
      // 
      this.dataFormattingTextPopUpEditor.Location = new Point(3, 57);
      this.dataFormattingTextPopUpEditor.Name = "dataFormattingTextPopUpEditor";
      this.dataFormattingTextPopUpEditor.Size = new Size(406, 240);
      this.dataFormattingTextPopUpEditor.TabIndex = 13;
      // 
      // DataFormattingSettings
      // 
      this.Controls.Add(this.groupBoxFormattingEnabled);
      this.Name = "DataFormattingSettings";
      this.Size = new Size(464, 496);
      this.groupBoxFormattingEnabled.ResumeLayout(false);
      this.tableLayoutPanelBack.ResumeLayout(false);
      this.tableLayoutPanelBack.PerformLayout();
      this.groupBoxLeadingText.ResumeLayout(false);
      this.groupBoxLeadingText.PerformLayout();
      this.groupBoxTrailingText.ResumeLayout(false);
      this.groupBoxTrailingText.PerformLayout();
      this.groupBoxOptions.ResumeLayout(false);
      this.groupBoxOptions.PerformLayout();
      this.tableLayoutPanelOptions.ResumeLayout(false);
      this.tableLayoutPanelOptions.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    #region " Private Methods "
    /// <summary>
    /// Linear search for the item whose Tag equals token, using String.Equals; returns null when no
    /// item matches. Every item's Tag must be a String for the cast, and a null Tag throws on the
    /// Equals call.
    /// </summary>
    private static ListViewItem ListViewItemFromToken(ListView listView, String token)
    {
      foreach (ListViewItem item in listView.Items)
        if (((String)item.Tag).Equals(token))
          return item;
      return null;
    }

    /// <summary>
    /// Adds a token only once; a duplicate is ignored, so repeated calls keep one item per token.
    /// The caption is the localized resource string wrapped in angle brackets, so resource text
    /// Name shows as &lt;Name&gt;, while the raw token stays in Tag for later lookups.
    /// </summary>
    private static void AddItemToListView(ListView listView, String token)
    {
      if (ListViewItemFromToken(listView, token) == null)
      {
        ListViewItem item = listView.Items.Add("<" + UIResources.GetString(token) + ">");
        item.Tag = token;
      }
    }

    /// <summary>
    /// Adds the tokens in order; a token already present, or repeated within tokens, is skipped by
    /// AddItemToListView.
    /// </summary>
    private static void AddItemsToListView(ListView listView, String[] tokens)
    {
      foreach (String token in tokens)
      {
        AddItemToListView(listView, token);
      }
    }

    /// <summary>
    /// Refreshes every caption from resources. The tab title depends on symbology_: "/QR" joins
    /// three resource strings with slashes, and "/1D Barcode" picks one of two keys. Any other
    /// symbology leaves Text as it was.
    /// </summary>
    public override void SetLanguage()
    {
      switch (symbology_)
      {
        case "/Decoder":
            Text = UIResources.GetString("tbUniversal");
            break;
        case "/Data Matrix":
          Text = UIResources.GetString("gbDataMatrix");
          break;
        case "/QR":
          Text = UIResources.GetString("gbQR") + " / " + UIResources.GetString("gbMaxiCode") + " / " + UIResources.GetString("gbAztecCode");
          break;
        case "/DotCode":
          Text = UIResources.GetString("gbDotCode");
          break;
        case "/1D Barcode":
          // The shorter caption is chosen when the MultiCode feature key is present or a
          // master/slave mode parameter was found. Init sets both mManager and
          // masterSlaveModeParameter before it calls this method, so the check sees the current
          // lookup.
          if (mManager.HasFeatureKeys(FeatureKey.MultiCode) ||
            masterSlaveModeParameter != null)
            Text = UIResources.GetString("gb1DBarcode");
          else
            Text = UIResources.GetString("gb1DBarcodeStacked");
          break;
      };

      groupBoxLeadingText.Text = UIResources.GetString("gbLeadingText");
      groupBoxOptions.Text = UIResources.GetString("gbOutputOptions");
      groupBoxTrailingText.Text = UIResources.GetString("gbTrailingText");
      checkBoxCRLF.Text = UIResources.GetString("cbCRLF");
      labelDelimiter.Text = UIResources.GetString("lblDelimiter");
      buttonTest.Text = UIResources.GetString("btnTest");

      labelMulticodeDelimiter.Text = UIResources.GetString("cbMulticodeDelimiter");

      // Refilling the combo reloads its localized item strings in the new language; it is skipped
      // when Init found no parameter, so an unbound combo stays empty.
      if (delimiterParameter != null)
        PaneUtils.InitEnumerationCombo(comboBoxDelimiter, delimiterParameter);

      if (multicodeDelimiterParameter != null)
        PaneUtils.InitEnumerationCombo(comboBoxMulticodeDelimiter, multicodeDelimiterParameter);

      // The editor localizes its own captions.
      dataFormattingTextPopUpEditor.SetLanguage();
    }
    #endregion

    #region " Public Methods "

    /// <summary>
    /// Returns the base class's content list itself, as filled by the last Init. Its order is the
    /// mode or standard-parsing parameter, then header, trailer, CR/LF, delimiter and multicode
    /// delimiter, each only when found. Because the list is not copied, callers see a later Init
    /// clear and refill it.
    /// </summary>
    public ArrayList GetParameters()
    {
      return mContentParameters;
    }

    #region Initialization / termination
    /// <summary>
    /// Fixed path, not prefixed by the symbology, read from the manager's current parameters rather
    /// than from the setup tree.
    /// </summary>
    String masterSlaveModePathId = "/Communication/Protocols/MST/Mode";

    /// <summary>
    /// Binds the pane to the parameters under symbology. Throws ArgumentNullException for a null
    /// setupTree, and returns true when it completes. Paths and the manager are set first. The
    /// content list and table nodes are cleared so a repeated Init does not duplicate entries. Each
    /// control is filled before its ValueChanged handler is attached, and SetLanguage runs last,
    /// once every parameter is known.
    /// </summary>
    public bool Init(SetupTree setupTree, String symbology, ManagerBase manager)
    {
      if (setupTree == null) throw new ArgumentNullException("setupTree");

      symbology_ = symbology;
      mManager = manager;

      codeParsingModePathId = symbology + "/Code parsing/Mode";
      standardParsingPathId = symbology + "/Code parsing/Standard parsing";
      headerPathId = symbology + "/Code parsing/Header";
      trailerPathId = symbology + "/Code parsing/Trailer";
      crlfPathId = symbology + "/Code parsing/CRLF";
      delimiterPathId = symbology + "/Code parsing/Delimiter";
      multicodeDelimiterPathId = symbology + "/Code parsing/Multicode delimiter";

      // Prepares DataFormatting's shared tables; this runs on every Init, before the editor is
      // initialized.
      DataFormatting.InitializeHashtables();

      dataFormattingTextPopUpEditor.Init(setupTree, symbology, manager, false);

      // Cleared so a second Init on the same pane does not keep parameters from the previous
      // symbology.
      mContentParameters.Clear();

      ClearTableViewNodes();

      // Table view rows are added in the same order as the sections below: header, leading text,
      // formatting data, trailing text, CR/LF, delimiter, multicode delimiter.
      AddTableViewNode(new TableViewHeaderNode(this, 2));
      // show/hide data formatting
      codeParsingModeParameter = (EnumerationParameter)setupTree.ContentDataObject(codeParsingModePathId);

      standardParsingParameter = (BooleanParameter)setupTree.ContentDataObject(standardParsingPathId);

      if (codeParsingModeParameter != null)
      {
        mContentParameters.Add(codeParsingModeParameter);

        // Mode "Advanced" hides all four formatting sections and any other value shows them; "OFF"
        // keeps them visible but disabled. Each section's visibility is assigned again below
        // according to whether its own parameter exists, and the last assignment wins.
        if (codeParsingModeParameter.ValueDescription == "Advanced")
        {
          this.groupBoxLeadingText.Visible = false;
          this.dataFormattingTextPopUpEditor.Visible = false;
          this.groupBoxTrailingText.Visible = false;
          this.groupBoxOptions.Visible = false;
        }
        else
        {
          this.groupBoxLeadingText.Visible = true;
          this.dataFormattingTextPopUpEditor.Visible = true;
          this.groupBoxTrailingText.Visible = true;
          this.groupBoxOptions.Visible = true;
        }

        this.dataFormattingTextPopUpEditor.Enabled = !(codeParsingModeParameter.ValueDescription == "OFF");
        this.groupBoxLeadingText.Enabled = !(codeParsingModeParameter.ValueDescription == "OFF");
        this.groupBoxTrailingText.Enabled = !(codeParsingModeParameter.ValueDescription == "OFF");
        this.groupBoxOptions.Enabled = !(codeParsingModeParameter.ValueDescription == "OFF");


        codeParsingModeParameter.ValueChanged += new ParameterValueChangedHandler(codeParsingModeParameter_ValueChanged);
      }
      else
      if (standardParsingParameter != null)
      {
        // Used only when there is no mode parameter; the boolean enables or disables the four
        // sections, so false leaves them visible but greyed.
        mContentParameters.Add(standardParsingParameter);

        this.groupBoxLeadingText.Visible = true;
        this.dataFormattingTextPopUpEditor.Visible = true;
        this.groupBoxTrailingText.Visible = true;
        this.groupBoxOptions.Visible = true;

        this.dataFormattingTextPopUpEditor.Enabled = standardParsingParameter.Value;
        this.groupBoxLeadingText.Enabled = standardParsingParameter.Value;
        this.groupBoxTrailingText.Enabled = standardParsingParameter.Value;
        this.groupBoxOptions.Enabled = standardParsingParameter.Value;

        standardParsingParameter.ValueChanged += new ParameterValueChangedHandler(standardParsingParameter_ValueChanged);
      }

      // leading text

      headerParameter = (TextParameter)setupTree.ContentDataObject(headerPathId);

      if (headerParameter == null)
      {
        // hide groupbox
        this.groupBoxLeadingText.Visible = false;
      }
      else
      {
        // Leading text is shown and bound only when the header parameter exists; otherwise its
        // group box is hidden.
        mContentParameters.Add(headerParameter);

        AddTableViewNode(new TableViewTextNode(groupBoxLeadingText, headerParameter));

        this.groupBoxLeadingText.Visible = true;
        // The box is filled before ValueChanged is attached, and user edits are written back only
        // on Enter or when focus leaves the box.
        this.textBoxLeadingText.Text = headerParameter.Value;

        // A Length of zero or less keeps the TextBox's default limit; a positive Length, for
        // example 20, stops typing after 20 characters.
        if (headerParameter.Length > 0)
        {
          this.textBoxLeadingText.MaxLength = headerParameter.Length;
        }

        headerParameter.ValueChanged += new ParameterValueChangedHandler(headerParameter_ValueChanged);
      }

      // The editor owns its own formatting parameter. When it has one, the table node gets the two
      // converters between localized and encoded formatting strings, plus a separate
      // DataFormattingTextEditor instance.
      Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter param
        = dataFormattingTextPopUpEditor.GetDataFormattingParameter();

      if (param != null)
        AddTableViewNode(new TableViewDataFormattingDataNode(dataFormattingTextPopUpEditor,
          param,
          new TableViewDataFormattingDataNode.GetLocalizedFromEncodedFormattingDelegate(DataFormatting.LocalizedFromEncodedFormatting),
          new TableViewDataFormattingDataNode.GetEncodedFromLocalizedFormattingDelegate(DataFormatting.EncodedFromLocalizedFormatting), new DataFormattingTextEditor(), setupTree, symbology, manager));

      // trailing text

      trailerParameter = (TextParameter)setupTree.ContentDataObject(trailerPathId);

      if (trailerParameter == null)
      {
        // hide groupbox
        this.groupBoxTrailingText.Visible = false;
      }
      else
      {
        mContentParameters.Add(trailerParameter);

        AddTableViewNode(new TableViewTextNode(groupBoxTrailingText, trailerParameter));

        this.groupBoxTrailingText.Visible = true;
        this.textBoxTrailingText.Text = trailerParameter.Value;

        // Same limit rule as the leading text: only a positive Length sets MaxLength.
        if (trailerParameter.Length > 0)
        {
          this.textBoxTrailingText.MaxLength = trailerParameter.Length;
        }

        trailerParameter.ValueChanged += new ParameterValueChangedHandler(trailerParameter_ValueChanged);
      }

      // crlf

      crlfParameter = (BooleanParameter)setupTree.ContentDataObject(crlfPathId);

      // Only the check box is hidden; the trailing text group keeps its own visibility.
      if (crlfParameter == null)
      {
        this.checkBoxCRLF.Visible = false;
      }
      else
      {
        mContentParameters.Add(crlfParameter);

        AddTableViewNode(new TableViewBooleanNode(checkBoxCRLF, crlfParameter));

        this.checkBoxCRLF.Visible = true;
        this.checkBoxCRLF.Checked = crlfParameter.Value;

        crlfParameter.ValueChanged += new ParameterValueChangedHandler(crlfParameter_ValueChanged);
      }

      // delimiter

      delimiterParameter = (EnumerationParameter)setupTree.ContentDataObject(delimiterPathId);

      // Without a delimiter parameter the whole options group is hidden, together with the
      // multicode delimiter row and the test button and box.
      if (delimiterParameter == null)
      {
        // hide groupbox
        this.groupBoxOptions.Visible = false;
      }
      else
      {
        mContentParameters.Add(delimiterParameter);

        AddTableViewNode(new TableViewEnumerationNode(this.labelDelimiter, delimiterParameter));

        this.groupBoxOptions.Visible = true;

        // enumeration strings

        PaneUtils.InitEnumerationCombo(comboBoxDelimiter, delimiterParameter);

        delimiterParameter.ValueChanged += new ParameterValueChangedHandler(delimiterParameter_ValueChanged);
      }

      // multicode delimiter

      multicodeDelimiterParameter = (EnumerationParameter)mManager.CurrentParameter(multicodeDelimiterPathId);

      // Unlike the other parameters, this one comes from mManager.CurrentParameter, not from
      // setupTree.
      if (multicodeDelimiterParameter == null)
      {
        this.comboBoxMulticodeDelimiter.Visible = false;
        this.labelMulticodeDelimiter.Visible = false;
      }
      else
      {
        mContentParameters.Add(multicodeDelimiterParameter);

        AddTableViewNode(new TableViewEnumerationNode(this.labelMulticodeDelimiter, multicodeDelimiterParameter));

        this.comboBoxMulticodeDelimiter.Visible = true;
        this.labelMulticodeDelimiter.Visible = true;

        // enumeration strings

        PaneUtils.InitEnumerationCombo(comboBoxMulticodeDelimiter, multicodeDelimiterParameter);

        multicodeDelimiterParameter.ValueChanged += new ParameterValueChangedHandler(multicodeDelimiterParameter_ValueChanged);
      }

      // Visibility is then set from the symbology alone: only "/Decoder" shows the multicode row,
      // so "/QR" hides it even when the parameter exists.
      bool showMulticodeDelimiter = (symbology_ == "/Decoder");

      this.labelMulticodeDelimiter.Visible = showMulticodeDelimiter;
      this.comboBoxMulticodeDelimiter.Visible = showMulticodeDelimiter;

      masterSlaveModeParameter = (EnumerationParameter)mManager.CurrentParameter(masterSlaveModePathId);

      // A code read enables the test button, and a formatting test result fills the test box; both
      // recompute the validation flags. UnInit detaches both handlers.
      mManager.FormattingTestArrived += new Business.SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
      mManager.CodeReadArrived += new Business.SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
      
      SubscribeDependentParams();

      // Clears any result left from a previous binding.
      this.textBoxTest.Text = "";

      SetLanguage();

      // Fits the pane to the outer group box; with the designer height of 496 this gives 499.
      this.Height = groupBoxFormattingEnabled.Height + 3;

      return true;
    }

    #endregion

    #region Termination
    /// <summary>
    /// Reverses Init: the editor is released and the test button is disabled until the next code
    /// read. Each handler is removed only for a parameter Init found. Removal with a new delegate
    /// works because delegates to the same method and target compare equal. Returns true when it
    /// completes.
    /// </summary>
    public bool UnInit(SetupTree setupTree, String symbology, ManagerBase manager)
    {
      dataFormattingTextPopUpEditor.UnInit(setupTree, symbology, manager);

      buttonTest.Enabled = false;

      if (codeParsingModeParameter != null)
      {
        codeParsingModeParameter.ValueChanged -= new ParameterValueChangedHandler(codeParsingModeParameter_ValueChanged);
      }

      if (standardParsingParameter != null)
      {
        standardParsingParameter.ValueChanged -= new ParameterValueChangedHandler(standardParsingParameter_ValueChanged);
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

      if (delimiterParameter != null)
      {
        delimiterParameter.ValueChanged -= new ParameterValueChangedHandler(delimiterParameter_ValueChanged);
      }

      if (multicodeDelimiterParameter != null)
      {
        multicodeDelimiterParameter.ValueChanged -= new ParameterValueChangedHandler(multicodeDelimiterParameter_ValueChanged);
      }

      if (mManager != null)
      {
        mManager.FormattingTestArrived -= new Business.SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
        mManager.CodeReadArrived -= new Business.SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
      }

      qrParams.UnInit(mManager);

      UnSubscribeDependentParams();

      // Table nodes are cleared before the base class is uninitialized last.
      ClearTableViewNodes();

      UnInitPaneTabPageBase();

      return true;
    }
    #endregion
    #endregion

    /// <summary>
    /// Performs the cut operation on the text editors, if they are selected
    /// </summary>
    [ReadOnly(true), Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Cut()
    {
      // Does nothing while the pane is hidden. A text box is cut only when it has focus and a
      // non-empty selection; the editor is always asked and applies its own checks.
      if (Visible == false)
        return;

      if (textBoxLeadingText.SelectionLength > 0 && textBoxLeadingText.Focused)
        textBoxLeadingText.Cut();

      if (textBoxTrailingText.SelectionLength > 0 && textBoxTrailingText.Focused)
        textBoxTrailingText.Cut();

      dataFormattingTextPopUpEditor.Cut();
    }

    /// <summary>
    /// Performs the copy operation on the text editors, if they are selected
    /// </summary>
    [ReadOnly(true), Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Copy()
    {
      // Uses the same guards as Cut and also copies from the read-only test box. A focused
      // delimiter combo puts its displayed item text on the clipboard, and the true argument keeps
      // that data after the application exits.
      if (Visible == false)
        return;

      if (textBoxLeadingText.SelectionLength > 0 && textBoxLeadingText.Focused)
        textBoxLeadingText.Copy();

      if (textBoxTrailingText.SelectionLength > 0 && textBoxTrailingText.Focused)
        textBoxTrailingText.Copy();

      dataFormattingTextPopUpEditor.Copy();

      if (textBoxTest.SelectionLength > 0 && textBoxTest.Focused)
        textBoxTest.Copy();

      // delimiter combo box support
      if (comboBoxDelimiter.Focused)
        System.Windows.Forms.Clipboard.SetDataObject(comboBoxDelimiter.Text, true);
      
      // multicode delimiter combo box support
      if (comboBoxMulticodeDelimiter.Focused)
        System.Windows.Forms.Clipboard.SetDataObject(comboBoxMulticodeDelimiter.Text, true);
    }


    /// <summary>
    /// Performs the paste operation on the text editors, if they are selected
    /// </summary>
    [ReadOnly(true), Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Paste()
    {

      // Acts only while visible and only when the clipboard holds text, so a copied image is
      // ignored. The editor is always offered the paste; the two text boxes paste only when
      // focused, and the combos and the read-only test box are not pasted into.
      if (Visible == false)
        return;

      IDataObject dataObject = System.Windows.Forms.Clipboard.GetDataObject();

      if (dataObject.GetDataPresent(DataFormats.Text) == true)
      {
        this.dataFormattingTextPopUpEditor.Paste();

        if (this.textBoxLeadingText.Focused)
          this.textBoxLeadingText.Paste();

        if (this.textBoxTrailingText.Focused)
          this.textBoxTrailingText.Paste();
      }
    }

    #region Event Handlers (private methods)
    /// <summary>
    /// Handles the ValueChanged event from the paramToSubscribe
    /// </summary>
    /// <param name="sender">Object that raises the event</param>
    /// <param name="e">Provides data for the event</param>
    protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Re-evaluates each bound parameter's Show and State expressions through the manager and
      // applies them to its controls; it is a no-op until Init sets mManager. When both the mode
      // and standard-parsing parameters exist, the standard-parsing result is applied last and
      // decides the outer group box.
      if (mManager == null)
        return;

      if (codeParsingModeParameter != null)
      {
        this.groupBoxFormattingEnabled.Visible = mManager.EvaluateExpression(codeParsingModeParameter.Show, codeParsingModeParameter);
        this.groupBoxFormattingEnabled.Enabled = mManager.EvaluateExpression(codeParsingModeParameter.State, codeParsingModeParameter);
      }

      if (standardParsingParameter != null)
      {
        this.groupBoxFormattingEnabled.Visible = mManager.EvaluateExpression(standardParsingParameter.Show, standardParsingParameter);
        this.groupBoxFormattingEnabled.Enabled = mManager.EvaluateExpression(standardParsingParameter.State, standardParsingParameter);
      }

      if (headerParameter != null)
      {
        this.textBoxLeadingText.Visible = mManager.EvaluateExpression(headerParameter.Show, headerParameter);
        this.textBoxLeadingText.Enabled = mManager.EvaluateExpression(headerParameter.State, headerParameter);
      }

      if (trailerParameter != null)
      {
        this.textBoxTrailingText.Visible = mManager.EvaluateExpression(trailerParameter.Show, trailerParameter);
        this.textBoxTrailingText.Enabled = mManager.EvaluateExpression(trailerParameter.State, trailerParameter);
      }

      if (crlfParameter != null)
      {
        this.checkBoxCRLF.Visible = mManager.EvaluateExpression(crlfParameter.Show, crlfParameter);
        this.checkBoxCRLF.Enabled = mManager.EvaluateExpression(crlfParameter.State, crlfParameter);
      }

      if (delimiterParameter != null)
      {
        // One evaluation sets both the label and the combo, so they are always shown and enabled
        // together.
        this.labelDelimiter.Visible = this.comboBoxDelimiter.Visible = mManager.EvaluateExpression(delimiterParameter.Show, delimiterParameter);
        this.labelDelimiter.Enabled = this.comboBoxDelimiter.Enabled = mManager.EvaluateExpression(delimiterParameter.State, delimiterParameter);
      }

      if (multicodeDelimiterParameter != null)
      {
        this.labelMulticodeDelimiter.Visible = this.comboBoxMulticodeDelimiter.Visible = mManager.EvaluateExpression(multicodeDelimiterParameter.Show, multicodeDelimiterParameter);
        this.labelMulticodeDelimiter.Enabled = this.comboBoxMulticodeDelimiter.Enabled = mManager.EvaluateExpression(multicodeDelimiterParameter.State, multicodeDelimiterParameter);
      }
    }

    /// <summary>
    /// Maps the stored integer to its localized item. When this moves the selection,
    /// SelectedIndexChanged fires and comboBoxMulticodeDelimiter_SelectedIndexChanged writes the
    /// same value back.
    /// </summary>
    private void multicodeDelimiterParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.comboBoxMulticodeDelimiter.SelectedItem = multicodeDelimiterParameter.Val2ItemLocalized[multicodeDelimiterParameter.Value];
    }


    /// <summary>
    /// Applies the same mode rule as Init on every later change: "Advanced" hides the four sections
    /// and "OFF" disables them.
    /// </summary>
    private void codeParsingModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (codeParsingModeParameter.ValueDescription == "Advanced")
      {
        this.groupBoxLeadingText.Visible = false;
        this.dataFormattingTextPopUpEditor.Visible = false;
        this.groupBoxTrailingText.Visible = false;
        this.groupBoxOptions.Visible = false;
      }
      else
      {
        this.groupBoxLeadingText.Visible = true;
        this.dataFormattingTextPopUpEditor.Visible = true;
        this.groupBoxTrailingText.Visible = true;
        this.groupBoxOptions.Visible = true;
      }

      this.dataFormattingTextPopUpEditor.Enabled = (codeParsingModeParameter.ValueDescription == "OFF") ? false : true;
      this.groupBoxLeadingText.Enabled = (codeParsingModeParameter.ValueDescription == "OFF") ? false : true;
      this.groupBoxTrailingText.Enabled = (codeParsingModeParameter.ValueDescription == "OFF") ? false : true;
      this.groupBoxOptions.Enabled = (codeParsingModeParameter.ValueDescription == "OFF") ? false : true;
    }

    /// <summary>
    /// Pushes device-side header changes into the box; because the box writes back only on Enter or
    /// Leave, this replaces any uncommitted typing.
    /// </summary>
    private void headerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.textBoxLeadingText.Text = headerParameter.Value;
    }

    private void trailerParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.textBoxTrailingText.Text = trailerParameter.Value;
    }

    private void crlfParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.checkBoxCRLF.Checked = crlfParameter.Value;
    }

    private void delimiterParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Same mapping as the multicode delimiter; a changed selection triggers
      // comboBoxDelimiter_SelectedIndexChanged, which writes the value back.
      this.comboBoxDelimiter.SelectedItem = delimiterParameter.Val2ItemLocalized[delimiterParameter.Value];
    }

    /// <summary>
    /// Only the enabled state follows the boolean; visibility is left as it is.
    /// </summary>
    private void standardParsingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.dataFormattingTextPopUpEditor.Enabled = standardParsingParameter.Value;
      this.groupBoxLeadingText.Enabled = standardParsingParameter.Value;
      this.groupBoxTrailingText.Enabled = standardParsingParameter.Value;
      this.groupBoxOptions.Enabled = standardParsingParameter.Value;
    }

    /// <summary>
    /// Converts the selected localized string back to its integer through ItemLocalizedToVal; the
    /// unboxing cast needs the map to hold an int for the selected item.
    /// </summary>
    private void comboBoxMulticodeDelimiter_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      multicodeDelimiterParameter.Value = (int)multicodeDelimiterParameter.ItemLocalizedToVal[this.comboBoxMulticodeDelimiter.SelectedItem];
    }

    private void checkBoxCRLF_CheckedChanged(object sender, System.EventArgs e)
    {
      // Writes on every toggle, unlike the text boxes, which wait for Enter or Leave.
      crlfParameter.Value = this.checkBoxCRLF.Checked;
    }

    private void textBoxLeadingText_KeyDown(object sender, KeyEventArgs e)
    {
      // Commits on Enter, while other keys only edit the box; Leave also commits, so moving focus
      // away writes the value even without Enter.
      if (e.KeyCode == Keys.Return)
        headerParameter.Value = this.textBoxLeadingText.Text;
    }

    private void textBoxTrailingText_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
        trailerParameter.Value = this.textBoxTrailingText.Text;
    }

    private void textBoxTrailingText_Leave(object sender, System.EventArgs e)
    {
      // Runs on every focus loss, so the value is written even when the text is unchanged.
      trailerParameter.Value = this.textBoxTrailingText.Text;
    }

    private void textBoxLeadingText_Leave(object sender, System.EventArgs e)
    {
      headerParameter.Value = this.textBoxLeadingText.Text;
    }

    private void comboBoxDelimiter_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      delimiterParameter.Value = (int)delimiterParameter.ItemLocalizedToVal[this.comboBoxDelimiter.SelectedItem];
    }

    /// <summary>
    /// Handles a formatting test result. A null result is ignored and leaves the box as
    /// buttonTest_Click cleared it; otherwise the formatted code string is shown and the validation
    /// flags are recomputed from the same result.
    /// </summary>
    private void mManager_FormattingTestArrived(object sender, Business.SetupToolBusinessLayer.CodeReadEventArgs e)
    {
      if (e.Result == null)
        return;

      this.textBoxTest.Text = e.Result.CodeString;

      DataManReadResult res = e.Result;

      CheckValidationFields(res);
    }

    private void mManager_CodeReadArrived(object sender, Business.SetupToolBusinessLayer.CodeReadEventArgs e)
    {
      try
      {
        DataManReadResult res = e.Result;
        // Any status other than Available returns early, leaving the button state and the previous
        // flags as they are.
        if (res.GeneralStatus != DataManResultAvailability.Available)
          return;

        // The first available read enables the test button, which stays enabled until UnInit.
        this.buttonTest.Enabled = true;

        CheckValidationFields(res);
      }
      catch (ObjectDisposedException ex)
      {
        // An ObjectDisposedException is logged and the application then exits.
        Debug.print(this, 3, ex);
        Application.Exit();
      }
    }
    /// <summary>
    /// For each symbology type index 0 to 3, finds the validation kind enabled under that
    /// symbology's "/Data Validation" branch. Kinds j = 1 to 6 are checked in order, and a later
    /// enabled kind overwrites an earlier one: with GS1 validation (4) and pattern match (6) both
    /// on, the result is 6. Kinds 2 and 3 share the ISO validation flag and are told apart by the
    /// ISO validation type: "ISO 15434" gives 2, "ISO 15434 + ISO 15418" gives 3, and any other
    /// value keeps the previous result.
    /// </summary>
    private void CheckValidationTypes(out DataFormatting.IDSpecificValidationType[] isValidationTypeEnabled)
    {
      // A new array each call, so the out target receives a fresh array rather than an updated
      // one.
      isValidationTypeEnabled = new DataFormatting.IDSpecificValidationType[4];
      // Indexed by j - 1, so entry 0 is kind 1; entries 1 and 2 hold the same path for kinds 2 and
      // 3.
      string[] validationTypes = { "/Data Validation/DoD UID", "/Data Validation/ISO validation", "/Data Validation/ISO validation", "/Data Validation/GS1 validation", "/Data Validation/Match String Validation/Enabled", "/Data Validation/Pattern match" };

      for (int symType = 0; symType < 4; symType++)
      {
        isValidationTypeEnabled[symType] = DataFormatting.IDSpecificValidationType.None;
        string isoValidationTypePath = DataFormatting.symbologyTypeNames[symType] + "/Data Validation/ISO validation type";
        // Without a loaded main setup the method returns at once, after setting only the current
        // index to None; the later entries keep their array default.
        if (mManager == null || mManager.SetupContainer == null || mManager.SetupContainer.MainSetup == null || mManager.SetupContainer.MainSetup.ContentDataObjectsIsNull)
          return;

        EnumerationParameter isoValidationTypeParam = (EnumerationParameter)mManager.CurrentParameter(isoValidationTypePath);

        for (int j = 1; j < 7; j++)
        {
          string pathToValidationType = DataFormatting.symbologyTypeNames[symType] + validationTypes[j - 1];
          BooleanParameter isValidation = (BooleanParameter)mManager.CurrentParameter(pathToValidationType);
          if (isValidation != null)
          {
            if (isValidation.Value)
            {
              // This checks which ISO standard was applied, if any
              if ((j == 2) || j == 3)
              {
                if (isoValidationTypeParam != null)
                {
                  if (((j == 2) && (isoValidationTypeParam.ValueDescription == "ISO 15434")) ||
                    ((j == 3) && (isoValidationTypeParam.ValueDescription == "ISO 15434 + ISO 15418")))
                    isValidationTypeEnabled[symType] = (DataFormatting.IDSpecificValidationType)j;
                }
              }
              else
                isValidationTypeEnabled[symType] = (DataFormatting.IDSpecificValidationType)j;
            }
          }
        }
      }
    }

    /// <summary>
    /// Resets every flag first. Only for a result whose validation status is Validated, it marks
    /// which identifier groups appear among the data elements, so other results leave all flags
    /// false. It always ends by recomputing thenValidationTypeEnabled, whatever the status.
    /// </summary>
    private void CheckValidationFields(DataManReadResult res)
    {
      Array.Clear(wasValidationIdentifierRead, 0, wasValidationIdentifierRead.Length);

      if (res.ValidationStatus == DataManResultAvailability.Validated)
      {
        foreach (string dataTokenElement in res.DataElements)
        {
          // Only the first space-separated token is compared: "10 ABC123" gives "10", and an
          // element without a space is compared whole.
          String dataElement = dataTokenElement.Split(' ')[0];
          // Each list sets one cell. A match in several lists sets several cells, and repeated
          // matches only set the same flag again.
          foreach (string ai in DataFormatting.enterpriseID_AIs)
          {
            if (dataElement.Equals(ai))
            {
              wasValidationIdentifierRead[1, 0] = true;
            }
          }

          foreach (string di in DataFormatting.enterpriseID_DIs)
          {
            if (dataElement.Equals(di))
            {
              wasValidationIdentifierRead[0, 0] = true;
            }
          }

          foreach (string tei in DataFormatting.enterpriseID_TEIs)
          {
            if (dataElement.Equals(tei))
            {
              wasValidationIdentifierRead[2, 0] = true;
            }
          }

          foreach (string ai in DataFormatting.serialNumber_AIs)
          {
            if (dataElement.Equals(ai))
            {
              wasValidationIdentifierRead[1, 1] = true;
            }
          }

          foreach (string di in DataFormatting.serialNumber_DIs)
          {
            if (dataElement.Equals(di))
            {
              wasValidationIdentifierRead[0, 1] = true;
            }
          }

          foreach (string tei in DataFormatting.serialNumber_TEIs)
          {
            if (dataElement.Equals(tei))
            {
              wasValidationIdentifierRead[2, 1] = true;
            }
          }

          foreach (string ai in DataFormatting.partNumber_AIs)
          {
            if (dataElement.Equals(ai))
            {
              wasValidationIdentifierRead[1, 2] = true;
            }
          }

          foreach (string di in DataFormatting.partNumber_DIs)
          {
            if (dataElement.Equals(di))
            {
              wasValidationIdentifierRead[0, 2] = true;
            }
          }

          foreach (string tei in DataFormatting.partNumber_TEIs)
          {
            if (dataElement.Equals(tei))
            {
              wasValidationIdentifierRead[2, 2] = true;
            }
          }

          // The six fixed strings map to row 1, columns 4 to 9. The else-if chain sets at most one
          // of these per element, for example "17" sets [1, 7].
          if (dataElement.Equals("01"))
          {
            wasValidationIdentifierRead[1, 4] = true;
          }
          else if (dataElement.Equals("02"))
          {
            wasValidationIdentifierRead[1, 5] = true;
          }
          else if (dataElement.Equals("10"))
          {
            wasValidationIdentifierRead[1, 6] = true;
          }
          else if (dataElement.Equals("17"))
          {
            wasValidationIdentifierRead[1, 7] = true;
          }
          else if (dataElement.Equals("21"))
          {
            wasValidationIdentifierRead[1, 8] = true;
          }
          else if (dataElement.Equals("37"))
          {
            wasValidationIdentifierRead[1, 9] = true;
          }
        }

        // Set from the concatenated UID alone, independently of which data elements matched.
        if (res.ConcatenatedUID != "")
        {
          wasValidationIdentifierRead[2, 3] = true;
        }
      }

      CheckValidationTypes(out thenValidationTypeEnabled);
    }
    #endregion

    private void buttonTest_Click(object sender, System.EventArgs e)
    {
      // The box is filled again only when mManager_FormattingTestArrived receives a non-null
      // result.
      textBoxTest.Text = "";

      mManager.GetFormattingTestWorker(true).StartWorker();
    }

    /// <summary>
    /// Clears only the editor; the leading, trailing and test boxes keep their text.
    /// </summary>
    public void Clear()
    {
      dataFormattingTextPopUpEditor.Clear();
    }
  }
}
