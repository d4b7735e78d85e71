/*
 * Hosts a JavaScript editor pane for one device script type (data formatting, FTP image-name
 * generation or result filter), built on a syntax editor with code completion and code snippets.
 * Init builds the parser from the device's definition XML and loads the snippets that match the
 * script type. It then binds the setup parameters found by path, subscribes to manager events and
 * loads the current script. UnInit undoes those subscriptions, and the Manager setter calls one or
 * the other. Edits mark the editor Modified, and the script is pushed to the reader through the
 * manager only while it fits the byte limit: when the editor loses focus, before a manual trigger,
 * on Test and after a file load. Test output and read status come back through manager events.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Security;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using QWhale.Editor;
using QWhale.Syntax;
using QWhale.Syntax.Lexer;
using QWhale.Syntax.CodeCompletion;
using QWhale.Syntax.Parsers;

using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Properties;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// One instance edits one script type at a time. The type is fixed by the scriptType passed to
    /// Init, and the Manager setter reuses it together with the stored pane-change handler.
    /// </summary>
    public class ScriptDataFormattingDialog : PaneDialogBase
    {
        /// <summary>
        /// Selects which script this pane edits, filters the loaded snippets, and picks the info
        /// text and link target. It is set only by Init.
        /// </summary>
        private ScriptType scriptType;
        private ManagerBase mManager = null;
        /// <summary>
        /// Maximum script size in UTF-8 bytes, read from the size-limit parameter in Init. It stays
        /// 0 when that parameter is missing or its value does not parse, and then every non-empty
        /// script counts as too long.
        /// </summary>
        private int ScriptSizeLimit;
        /// <summary>
        /// Limits the too-long message box to one showing per edit. The content-change handler
        /// clears it, so the next write attempt after an edit can warn again.
        /// </summary>
        private bool ScriptTooBigMessageShown;
        private EnumerationParameter dataFormattingTypeParameter = null;
        private BooleanParameter useScriptBaseFtpImageNameFormattingParameter = null;
        private TextParameter scriptErrorMessageParameter = null;
        private bool _inited = false;
        /// <summary>
        /// Prefixes for the line and column labels. SetLanguage replaces them with localized text
        /// plus a trailing space.
        /// </summary>
        private string sEditorLine = "Ln";
        private string sEditorColumn = "Col";

        /// <summary>
        /// Setup parameter paths looked up through the manager in Init. Any lookup may return null,
        /// and each use below checks for that.
        /// </summary>
        private string scriptSizeLimitPathId = "/Decoder/Code parsing/Script size limit";
        private string dataFormattingTypePathId = "/Decoder/Code parsing/Parsing type";
        private string useScriptBaseFtpImageNameFormattingPathId = "/Image lift/FTP/Use Script-Based Formatting";
        private string scriptErrorMessagePathId = "/Decoder/Code parsing/Script error message";
        private bool _testingPaneVisible = true;
        /// <summary>
        /// Maps each snippet title to its display path. It is filled in Init from the device
        /// snippets that pass the filter, and RefreshCodeSnippetsMenuItems looks snippets up here
        /// by title to group them into submenus.
        /// </summary>
        private Dictionary<string, SnippetInfo> snippetInfo = new Dictionary<string, SnippetInfo>();

        private IContainer components;
        private HelpProvider helpProvider1;
        private Panel panelBack;
        private SplitContainer splitContainerInfo;
        private SplitContainer splitContainerTestBottom;
        private SplitContainer splitContainerCode;
        private GroupBox groupBoxTest;
        private Button buttonTest;
        private TextBox textBoxTest;
        private RichTextBox richTextBoxMessages;
        private SplitContainer splitContainerLineCol;
        private Label labelStatus;
        private Label labelColumn;
        private Label labelLine;
        private ContextMenuStrip contextMenuScriptEditor;
        private ToolStripMenuItem insertSnippetContextMenuItem;
        private ToolStripMenuItem undoContextMenuItem;
        private ToolStripMenuItem redoContextMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem cutContextMenuItem;
        private ToolStripMenuItem copyContextMenuItem;
        private ToolStripMenuItem pasteContextMenuItem;
        private ToolStripMenuItem deleteContextMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem selectAllContextMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private Panel panel1;
        private SyntaxEdit syntaxEditQuantumWhale;
        private Panel panelToolStrip;
        private ToolStrip toolStripScriptEditor;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton tsbInsertSnippet;
        private ToolStripButton tsbCompleteWord;
        private ContextMenuStrip contextMenuSnippets;
        private ToolStripMenuItem dummyItemDoNotRemoveToolStripMenuItem;
        private ToolStripMenuItem toolStripCompleteWord;
        private TableLayoutPanel tableLayoutPanelInfo;
        private Label labelInfoSecondary;
        private LinkLabel linkLabelInfo;
        private PictureBox pictureBoxInfo;
        private Label labelInfo;

        /// <summary>
        /// Set true at the end of Init and false at the end of UnInit.
        /// </summary>
        public bool Inited
        {
            get { return _inited; }
            internal set { _inited = value; }
        }

        /// <summary>
        /// Setting this to false collapses the bottom split panel that holds the Test button and
        /// its output box.
        /// </summary>
        public bool TestingPaneVisible
        {
            get { return _testingPaneVisible; }
            internal set
            {
                _testingPaneVisible = value;
                splitContainerTestBottom.Panel2Collapsed = !_testingPaneVisible;
            }
        }

        /// <summary>
        /// Raw definition XML that must be set before Init. Init builds the parser and snippets
        /// from it and skips both when it is null or empty.
        /// </summary>
        private string DeviceJavaScriptDefinitions;
        public void SetDeviceJavaScriptDefinitions(string deviceJavaScriptDefinitions)
        {
            DeviceJavaScriptDefinitions = deviceJavaScriptDefinitions;
        }

        /// <summary>
        /// Created anew by each InitScriptParser call. Init assigns it as the editor's lexer even
        /// when no definitions were set, and in that case it keeps its previous value.
        /// </summary>
        private CognexJSParser javaScriptParser;

        #region PaneDialogBase implementation
        /// <summary>
        /// Assigning a manager that has a setup container runs Init again with the stored
        /// scriptType and pane-change handler, so Init must have run once for these values to mean
        /// anything. Assigning null runs UnInit, but only if a manager was set.
        /// </summary>
        public override ManagerBase Manager
        {
            get { return mManager; }
            set
            {
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                        Init(value, scriptType, _paneChangedHandler);
                }
                else
                    if (mManager != null)
                    {
                        UnInit();
                        mManager = null;
                    }
            }
        }
        public override DockStyle RecommendedDockStyle { get { return DockStyle.None; } }
        #endregion

        /// <summary>
        /// Pane-navigation callback stored by Init. While it is null, clicking the info link does
        /// nothing.
        /// </summary>
        private PaneChangedHandler _paneChangedHandler;

        /// <summary>
        /// Key data of the previous KeyDown, used to detect the two-key Ctrl+K, W chord.
        /// </summary>
        private uint PrevKeyData = 0;


        /// <summary>
        /// Size and icon setup runs here, before Init. The drag-and-drop handlers are attached in
        /// code rather than in InitializeComponent.
        /// </summary>
        public ScriptDataFormattingDialog()
        {
            InitializeComponent();

            splitContainerInfo.Panel2MinSize = 181;

            pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            // The system information icon can be wider than 16 pixels, so it is redrawn into a
            // 16x16 bitmap with bicubic scaling. Icons 16 pixels wide or smaller are kept as they
            // are.
            if (pictureBoxInfo.Image.Size.Width > 16)
            {
                Bitmap b = new Bitmap(16, 16);
                Rectangle r = new Rectangle(0, 0, b.Width, b.Height);
                using (Graphics graph = Graphics.FromImage(b))
                {
                    graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graph.DrawImage(pictureBoxInfo.Image, r);
                    pictureBoxInfo.Image = b;
                }
            }

            syntaxEditQuantumWhale.AllowDrop = true;
            syntaxEditQuantumWhale.DragEnter += new DragEventHandler(syntaxEditQuantumWhale_DragEnter);
            syntaxEditQuantumWhale.DragOver += new DragEventHandler(syntaxEditQuantumWhale_DragOver);
            syntaxEditQuantumWhale.DragDrop += new DragEventHandler(syntaxEditQuantumWhale_DragDrop);
        }

        /// <summary>
        /// Splits a localized message on &lt;link&gt; and &lt;/link&gt;. Only exactly one link,
        /// which gives three parts, shows the link label and the trailing label: "Turn on
        /// &lt;link&gt;Script mode&lt;/link&gt; first." gives "Turn on ", "Script mode" and "
        /// first.". Any other number of tags puts the whole string, tags included, into labelInfo
        /// and hides the other two labels.
        /// </summary>
        public void SetLinkLabels(string inputString)
        {
            string[] parts = inputString.Split(new string[] { "<link>", "</link>" }, StringSplitOptions.None);
            if (parts.Length == 3)
            {
                linkLabelInfo.Visible = true;
                labelInfoSecondary.Visible = true;
                this.labelInfo.Text = parts[0];
                this.linkLabelInfo.Text = parts[1];
                this.labelInfoSecondary.Text = parts[2];
            }
            else
            {
                linkLabelInfo.Visible = false;
                labelInfoSecondary.Visible = false;
                this.labelInfo.Text = inputString;
            }
        }

        /// <summary>
        /// Reapplies all localized texts. The editor position is zero-based, so one is added to
        /// show line and column from 1. ResultFilter gets no info text.
        /// </summary>
        public override void SetLanguage()
        {
            if (dataFormattingTypeParameter != null)
                PaneUtils.InitEnumeration(dataFormattingTypeParameter);
            switch (scriptType)
            {
                case ScriptType.DataFormatting:
                    SetLinkLabels(UIResources.GetString("lblScriptFormattingDisabledWarning"));
                    break;
                case ScriptType.FTPNameGeneration:
                    SetLinkLabels(UIResources.GetString("lblFTPNameGenerationSciptWarning"));
                    break;
                case ScriptType.ResultFilter:
                    break;
            }

            sEditorLine = UIResources.GetString("lblEditorLine") + " ";
            sEditorColumn = UIResources.GetString("lblEditorColumn") + " ";

            labelLine.Text = sEditorLine + (syntaxEditQuantumWhale.Position.Y + 1).ToString();
            labelColumn.Text = sEditorColumn + (syntaxEditQuantumWhale.Position.X + 1).ToString();

            tsbCompleteWord.ToolTipText = UIResources.GetString("sbfCompleteWord");
            tsbInsertSnippet.ToolTipText = UIResources.GetString("sbfInsertSnippet");

            copyToolStripButton.ToolTipText = UIResources.GetString("MenuButtonItemCopy");
            cutToolStripButton.ToolTipText = UIResources.GetString("MenuButtonItemCut");
            pasteToolStripButton.ToolTipText = UIResources.GetString("MenuButtonItemPaste");

            copyContextMenuItem.Text = UIResources.GetString("MenuButtonItemCopy");
            cutContextMenuItem.Text = UIResources.GetString("MenuButtonItemCut");
            pasteContextMenuItem.Text = UIResources.GetString("MenuButtonItemPaste");
            deleteContextMenuItem.Text = UIResources.GetString("ToolStripMenuItemDelete");
            undoContextMenuItem.Text = UIResources.GetString("contextMenuItemUndo");
            redoContextMenuItem.Text = UIResources.GetString("contextMenuItemRedo");
            selectAllContextMenuItem.Text = UIResources.GetString("contextMenuItemSelectAll");
            insertSnippetContextMenuItem.Text = UIResources.GetString("sbfInsertSnippet");
            toolStripCompleteWord.Text = UIResources.GetString("sbfCompleteWord");
            tsbCompleteWord.Text = UIResources.GetString("sbfCompleteWord");
            tsbInsertSnippet.Text = UIResources.GetString("sbfInsertSnippet");

            buttonTest.Text = UIResources.GetString("btnTestScriptBasedFormatting");
        }

        /// <summary>
        /// Order matters here. The parser must exist before snippets are loaded into it and before
        /// it becomes the lexer, parameters must be bound before UpdateInfo reads them, and Inited
        /// is set last.
        /// </summary>
        public void Init(ManagerBase manager, ScriptType scriptType, PaneChangedHandler paneChangedHandler)
        {
            mManager = manager;
            this.scriptType = scriptType;
            // Cleared so that a repeated Init does not fail on titles added by an earlier call.
            snippetInfo.Clear();
            _paneChangedHandler = paneChangedHandler;

            SetTitleVisible(false);
            if (!string.IsNullOrEmpty(DeviceJavaScriptDefinitions))
            {
                InitScriptParser(DeviceJavaScriptDefinitions);
                try
                {
                    XmlDocument deviceSnippetDocumentCollection = new XmlDocument();
                    // External entity resolution is turned off for this XML, as it is for the XML
                    // parsed in InitScriptParser and InitScriptParserRepository.
                    deviceSnippetDocumentCollection.XmlResolver = null;
                    deviceSnippetDocumentCollection.LoadXml(DeviceJavaScriptDefinitions);
                    if (deviceSnippetDocumentCollection.DocumentElement.Name == "CodeSnippetCollection")
                    {
                        XmlNodeList deviceSnippets = deviceSnippetDocumentCollection.DocumentElement.SelectNodes("CodeSnippets/Snippet");
                        // The clone keeps the root element and its attributes, but its content is
                        // emptied. The rebuilt document therefore holds only the filtered
                        // snippets, under a fresh CodeSnippets element.
                        XmlDocument codeSnippetDocumentCollection = deviceSnippetDocumentCollection.Clone() as XmlDocument;
                        codeSnippetDocumentCollection.DocumentElement.InnerXml = "";
                        XmlNode codeSnippetsCollection = codeSnippetDocumentCollection.CreateElement("CodeSnippets");
                        codeSnippetDocumentCollection.DocumentElement.AppendChild(codeSnippetsCollection);

                        int numberOfAddedSnippet = 0;
                        foreach (XmlNode snippetNode in deviceSnippets)
                        {
                            XmlElement snippetElement = snippetNode as XmlElement;
                            bool use = true;

                            // A snippet with no ScriptType header is kept for every script type,
                            // and one with a ScriptType is kept only when it equals this pane's
                            // type name. Snippets without a title are always dropped, since the
                            // title is the key in snippetInfo.
                            XmlNode scriptTypeNode = snippetElement.SelectSingleNode("Header/ScriptType");
                            if (scriptTypeNode != null)
                                use = (scriptTypeNode.InnerText == this.scriptType.ToString());

                            XmlElement titleElement = snippetElement.SelectSingleNode("Header/Title") as XmlElement;
                            XmlElement displayPathElement = snippetElement.SelectSingleNode("Header/DisplayPath") as XmlElement;
                            string title = titleElement == null ? null : titleElement.InnerText;
                            string displayPath = displayPathElement == null ? null : displayPathElement.InnerText;

                            if (string.IsNullOrEmpty(title))
                                use = false;

                            if (use)
                            {
                                XmlNode snippetNodeImported = codeSnippetsCollection.OwnerDocument.ImportNode(snippetNode, true);
                                codeSnippetsCollection.AppendChild(snippetNodeImported);
                                // A duplicate title makes Add throw. The catch below logs it, and
                                // no snippets reach the parser, because loading happens only after
                                // the loop.
                                snippetInfo.Add(title, new SnippetInfo(title, displayPath == null ? "" : displayPath));
                                numberOfAddedSnippet++;
                            }
                        }

                        // The filtered document is serialized and loaded into the parser's snippet
                        // collection through a UTF-8 memory stream. Nothing is loaded when no
                        // snippet passed the filter.
                        if (numberOfAddedSnippet > 0)
                        {
                            string xmlData = codeSnippetDocumentCollection.OuterXml;
                            using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlData)))
                                javaScriptParser.CodeSnippets.LoadStream(memoryStream);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.print(this, 3, string.Format("Code snippet loading failed for {0}: {1}", this.scriptType.ToString(), ex.Message));
                }
            }

            // The same parser drives both syntax highlighting and the completion hint popup.
            syntaxEditQuantumWhale.Lexer = javaScriptParser;
            syntaxEditQuantumWhale.CodeCompletionHint.Lexer = javaScriptParser;

            // The content parameter list and the table view nodes are rebuilt on each Init,
            // starting with a header node.
            mContentParameters.Clear();
            XmlElement mainSetup = mManager.SetupContainer.MainSetup;

            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            try
            {
                // Reset first, so that a missing parameter, or a value that UInt32.Parse rejects,
                // leaves the limit at 0.
                ScriptSizeLimit = 0;
                ContentParameter scriptSizeLimitParameter;
                scriptSizeLimitParameter = mManager.CurrentParameter(scriptSizeLimitPathId);
                if (scriptSizeLimitParameter != null)
                    ScriptSizeLimit = (int)UInt32.Parse(scriptSizeLimitParameter.ValueString);
            }
            catch (Exception) { }

            // The cast assumes the parameter at this path is an enumeration. Each parameter bound
            // here is added to mContentParameters and gets a ValueChanged handler that UnInit
            // removes.
            dataFormattingTypeParameter = (EnumerationParameter)mManager.CurrentParameter(dataFormattingTypePathId);
            if (dataFormattingTypeParameter != null)
            {
                mContentParameters.Add(dataFormattingTypeParameter);
                dataFormattingTypeParameter.ValueChanged += this.dataFormattingTypeParameter_ValueChanged;
            }

            useScriptBaseFtpImageNameFormattingParameter = (BooleanParameter)mManager.CurrentParameter(useScriptBaseFtpImageNameFormattingPathId);
            if (useScriptBaseFtpImageNameFormattingParameter != null)
            {
                mContentParameters.Add(useScriptBaseFtpImageNameFormattingParameter);
                useScriptBaseFtpImageNameFormattingParameter.ValueChanged += this.useScriptBaseFtpImageNameFormattingParameter_ValueChanged;
            }

            scriptErrorMessageParameter = (TextParameter)mManager.CurrentParameter(scriptErrorMessagePathId);
            if (scriptErrorMessageParameter != null)
            {
                mContentParameters.Add(scriptErrorMessageParameter);
                // The error box starts with the current error text and then follows each change of
                // that parameter.
                richTextBoxMessages.Text = scriptErrorMessageParameter.ValueString;
                scriptErrorMessageParameter.ValueChanged += this.scriptErrorMessageParameter_ValueChanged;
            }

            // These four manager subscriptions are removed again in UnInit.
            mManager.FormattingTestArrived += new SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
            mManager.CodeReadArrived += new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
            mManager.ScriptChanged += new SetupToolBusinessLayer.ScriptChangedHandler(mManager_ScriptChanged);
            mManager.OnBeforeManualTrigger += new ManagerBase.BeforeManualTriggerHandler(mManager_OnBeforeManualTrigger);

            // Only script types the device supports are loaded. Without device read-back, the
            // script comes from the setup container's cache. With read-back, the legacy script is
            // requested only when the parsing-type parameter exists, and the editor is then marked
            // unmodified with empty undo history.
            if (mManager.DeviceDetails.SupportedScripts.Contains(this.scriptType))
            {
                if (!mManager.DeviceDetails.Supports(ApplicationFeature.ScriptReadFromDevice))
                {
                    SetScriptText(mManager.SetupContainer.Scripts.GetScript(this.scriptType));
                }
                else
                {
                    if (dataFormattingTypeParameter != null)
                    {
                        mManager.GetLegacyDataFormattingScript();
                        syntaxEditQuantumWhale.Modified = false;
                        syntaxEditQuantumWhale.Source.ClearRedo();
                        syntaxEditQuantumWhale.Source.ClearUndo();
                    }
                }
            }

            SubscribeDependentParams();
            UpdateInfo();
            Inited = true;
        }

        /// <summary>
        /// Reverses Init. It clears the test output and snippet map, removes every handler Init
        /// added, and disables Test until the next read with data. Removing with a new delegate
        /// works because delegates for the same method and target compare equal.
        /// </summary>
        public void UnInit()
        {
            buttonTest.Enabled = false;
            richTextBoxMessages.Clear();
            textBoxTest.Clear();
            snippetInfo.Clear();

            if (dataFormattingTypeParameter != null)
                dataFormattingTypeParameter.ValueChanged -= this.dataFormattingTypeParameter_ValueChanged;

            if (useScriptBaseFtpImageNameFormattingParameter != null)
                useScriptBaseFtpImageNameFormattingParameter.ValueChanged -= this.useScriptBaseFtpImageNameFormattingParameter_ValueChanged;

            if (scriptErrorMessageParameter != null)
                scriptErrorMessageParameter.ValueChanged -= this.scriptErrorMessageParameter_ValueChanged;

            if (mManager != null)
            {
                mManager.FormattingTestArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_FormattingTestArrived);
                mManager.CodeReadArrived -= new SetupToolBusinessLayer.CodeHandler(mManager_CodeReadArrived);
                mManager.ScriptChanged -= new SetupToolBusinessLayer.ScriptChangedHandler(mManager_ScriptChanged);
                mManager.OnBeforeManualTrigger -= new ManagerBase.BeforeManualTriggerHandler(mManager_OnBeforeManualTrigger);
            }

            UnSubscribeDependentParams();
            ClearTableViewNodes();
            Inited = false;
        }

        /// <summary>
        /// Editing is allowed exactly when the code split container is enabled, which UpdateInfo
        /// controls. Cut, Paste and drag-and-drop check this.
        /// </summary>
        public bool GetUserScriptSettingEnabled()
        {
            return splitContainerCode.Enabled;
        }

        /// <summary>
        /// Counts UTF-8 bytes, not characters. With a limit of 100, a script of 60 ASCII characters
        /// plus 10 two-byte characters uses 80 bytes and leaves 20. A negative result means the
        /// script is over the limit.
        /// </summary>
        private int CalcScriptBytesLeft(string script)
        {
            int currentScriptByteSize = UTF8Encoding.UTF8.GetByteCount(script);
            int bytesLeft = ScriptSizeLimit - currentScriptByteSize;
            return bytesLeft;
        }

        private int CalcScriptBytesLeft()
        {
            return CalcScriptBytesLeft(syntaxEditQuantumWhale.Text);
        }

        private void UpdateScriptBytesLeftLabel()
        {
            string scriptBytesText = "";
            int bytesLeft = CalcScriptBytesLeft();

            // Worked cases: 3096 bytes left shows "3 kbytes left" through integer division by
            // 1024, and 2047 left stays in bytes. -5 shows 5 bytes over, and -1, 0 and 1 each get
            // their own wording.
            if (bytesLeft < -1)
                scriptBytesText = string.Format("Too long script ({0} bytes over)", -bytesLeft);
            else if (bytesLeft == -1)
                scriptBytesText = string.Format("Too long script (1 byte over)");
            else if (bytesLeft == 0)
                scriptBytesText = string.Format("No bytes left");
            else if (bytesLeft == 1)
                scriptBytesText = string.Format("1 byte left");
            else if (bytesLeft >= 2048)
                scriptBytesText = string.Format("{0} kbytes left", bytesLeft / 1024);
            else
                scriptBytesText = string.Format("{0} bytes left", bytesLeft);

            labelStatus.Text = scriptBytesText;
        }

        /// <summary>
        /// Returns focus to the editor after toolbar or menu actions, so typing continues there,
        /// and refreshes the size label.
        /// </summary>
        private void AfterScriptTextChanged()
        {
            syntaxEditQuantumWhale.Focus();
            UpdateScriptBytesLeftLabel();
        }

        private void InsertScriptText(string scriptText)
        {
            syntaxEditQuantumWhale.InsertBlock(scriptText);
            AfterScriptTextChanged();
        }

        /// <summary>
        /// Replaces the text only when it differs. It then marks the editor unmodified and empties
        /// undo and redo, so a script from the device or the cache is not written back on the next
        /// leave or trigger and cannot be undone to the earlier content.
        /// </summary>
        private void SetScriptText(string scriptText)
        {
            if (syntaxEditQuantumWhale.Text.CompareTo(scriptText) != 0)
            {
                syntaxEditQuantumWhale.ResetText();
                InsertScriptText(scriptText);
            }
            syntaxEditQuantumWhale.Modified = false;
            syntaxEditQuantumWhale.Source.ClearRedo();
            syntaxEditQuantumWhale.Source.ClearUndo();

            syntaxEditQuantumWhale.ResetBorderColor();
            syntaxEditQuantumWhale.ResetBorderStyle();
            syntaxEditQuantumWhale.ResetModified();
            syntaxEditQuantumWhale.ResetNavigateOptions();
        }

        /// <summary>
        /// NotNecessary means nothing was sent because the editor had no unsaved edits.
        /// </summary>
        private enum WriteScriptToReaderResult
        {
            NotNecessary = 0,
            Succeed,
            Failed
        } ;

        /// <summary>
        /// Sends the editor text through the manager only when Modified is set. On an OK result the
        /// flag is cleared and the manager is told that parameters changed. Otherwise ErrMsg
        /// carries the response content.
        /// </summary>
        private WriteScriptToReaderResult WriteScriptToReader(out string ErrMsg)
        {
            ErrMsg = "";
            if (!syntaxEditQuantumWhale.Modified)
                return WriteScriptToReaderResult.NotNecessary;

            HttpPutCodeResult reason;
            mManager.PutDataFormattingScript(scriptType, syntaxEditQuantumWhale.Text, out reason);

            if (reason.Reason == HttpPutCodeResult.Result.ResultOk)
            {
                syntaxEditQuantumWhale.Modified = false;
                mManager.AnyParameterChanges = true;
                return WriteScriptToReaderResult.Succeed;
            }
            ErrMsg = reason.Content;
            return WriteScriptToReaderResult.Failed;
        }

        private void ShowScriptTooBigMessage()
        {
            MessageBox.Show(this, "The script is not written to the reader, because it is too long.\r\nPlease make it shorter, otherwise it will be lost when you disconnect from the device.", UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Combines the size check and the write. An over-limit script is never sent, and the user
        /// is warned once per edit; a failed write shows the device's message. It returns true when
        /// the script fits and was either written or had no edits, and buttonTest_Click uses that
        /// result to start a test run.
        /// </summary>
        private bool WriteScriptToReaderWithErrMsg()
        {
            int bytesLeft = CalcScriptBytesLeft();
            if (bytesLeft < 0)
            {
                if (!ScriptTooBigMessageShown)
                {
                    ScriptTooBigMessageShown = true;
                    ShowScriptTooBigMessage();
                }
                return false;
            }

            string ErrMsg;
            if (WriteScriptToReader(out ErrMsg) == WriteScriptToReaderResult.Failed)
            {
                MessageBox.Show(this, string.Format("Could not write script to the reader.\r\nDetailed error message: {0}", ErrMsg), UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decides whether the editor can be used. For DataFormatting that is when the parsing
        /// type's description is "Script-Based Formatting", for FTPNameGeneration when the
        /// script-based naming flag is true, and for ResultFilter always. When it can, the info bar
        /// collapses and the editor area is enabled; otherwise the warning bar shows and the editor
        /// area is disabled. A missing parameter leaves editing off.
        /// </summary>
        private void UpdateInfo()
        {
            bool isScriptDisabled = false;

            switch (scriptType)
            {
                case ScriptType.DataFormatting:
                    if (dataFormattingTypeParameter != null)
                        isScriptDisabled = (dataFormattingTypeParameter.ValueDescription == "Script-Based Formatting");
                    break;

                case ScriptType.FTPNameGeneration:
                    if (useScriptBaseFtpImageNameFormattingParameter != null)
                        isScriptDisabled = useScriptBaseFtpImageNameFormattingParameter.Value;
                    break;

                case ScriptType.ResultFilter:
                    isScriptDisabled = true;
                    break;
            }

            splitContainerInfo.Panel1Collapsed = isScriptDisabled;
            splitContainerCode.Enabled = isScriptDisabled;
        }

        #region Parameter event handlers

        /// <summary>
        /// Shows and enables the whole pane by evaluating the parsing-type parameter's Show and
        /// State expressions whenever a dependent parameter changes. Without that parameter the
        /// pane is left as it is.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            if (dataFormattingTypeParameter != null)
            {
                panelBack.Visible = mManager.EvaluateExpression(dataFormattingTypeParameter.Show, dataFormattingTypeParameter);
                panelBack.Enabled = mManager.EvaluateExpression(dataFormattingTypeParameter.State, dataFormattingTypeParameter);
            }
        }

        private void dataFormattingTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateInfo();
        }

        private void useScriptBaseFtpImageNameFormattingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateInfo();
        }

        private void scriptErrorMessageParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (scriptErrorMessageParameter != null)
                richTextBoxMessages.Text = scriptErrorMessageParameter.ValueString;
        }

        /// <summary>
        /// Fills the test output box with the formatted string. A null result leaves the box as
        /// buttonTest_Click cleared it.
        /// </summary>
        private void mManager_FormattingTestArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            if (e.Result == null)
                return;

            textBoxTest.Text = e.Result.CodeString;
        }

        /// <summary>
        /// Test becomes enabled only after the device reports a read with data available, and stays
        /// enabled until UnInit. An ObjectDisposedException in this handler ends the application.
        /// </summary>
        private void mManager_CodeReadArrived(object sender, SetupToolBusinessLayer.CodeReadEventArgs e)
        {
            try
            {
                DataManReadResult result = e.Result;
                if (result.GeneralStatus != DataManResultAvailability.DataAvailable)
                    return;

                buttonTest.Enabled = true;
            }
            catch (ObjectDisposedException ex)
            {
                Debug.print(this, 3, ex);
                Application.Exit();
            }
        }

        /// <summary>
        /// Manager events can arrive off the UI thread, so the call is marshalled with Invoke
        /// before any control is touched. Only a change for this pane's script type is stored in
        /// the setup container's cache and shown.
        /// </summary>
        private void mManager_ScriptChanged(object sender, SetupToolBusinessLayer.ScriptChangedEventArgs e)
        {
            if (InvokeRequired)
                Invoke(new SetupToolBusinessLayer.ScriptChangedHandler(mManager_ScriptChanged), new object[] { sender, e });
            else
            {
                if (scriptType == e.Type)
                {
                    mManager.SetupContainer.Scripts.SetScript(e.Type, e.Script);
                    SetScriptText(e.Script);
                }
            }
        }

        /// <summary>
        /// Pushes pending edits before a manual trigger. The result of the write is not passed back
        /// to the trigger.
        /// </summary>
        private void mManager_OnBeforeManualTrigger(TriggerState triggerState)
        {
            WriteScriptToReaderWithErrMsg();
        }

        /// <summary>
        /// Clears old output, then starts the test worker only if the write step returned true. The
        /// output arrives later through mManager_FormattingTestArrived.
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            textBoxTest.Clear();

            if (WriteScriptToReaderWithErrMsg())
                mManager.GetFormattingTestWorker(true).StartWorker();
        }
        #endregion

        #region syntaxEditQuantumWhale event handlers
        /// <summary>
        /// Selection changes update the 1-based line and column labels. Content changes set
        /// Modified, which is what makes WriteScriptToReader send the script; they also refresh the
        /// byte count and re-arm the too-long warning.
        /// </summary>
        private void syntaxEditQuantumWhale_SourceStateChanged(object sender, NotifyEventArgs e)
        {
            if (e.State.Contains(TextSource.NotifyState.SelectionChanged))
            {
                Point cursorPosition = syntaxEditQuantumWhale.Position;
                labelLine.Text = sEditorLine + (cursorPosition.Y + 1).ToString();
                labelColumn.Text = sEditorColumn + (cursorPosition.X + 1).ToString();
            }

            if (e.State.Contains(TextSource.NotifyState.ContentChanged))
            {
                syntaxEditQuantumWhale.Modified = true;
                UpdateScriptBytesLeftLabel();
                ScriptTooBigMessageShown = false;
            }
        }
        #endregion

        #region LoadScriptFile / SaveScriptFile
        /// <summary>
        /// Loads a file into the editor, clears undo history and at once tries to write the script
        /// to the reader. The write happens only if the insertion set Modified through the
        /// content-change handler. An over-limit file stays in the editor but is not sent.
        /// </summary>
        public void LoadScriptFile(string scriptFilePath)
        {
            textBoxTest.Clear();
            syntaxEditQuantumWhale.ResetText();

            syntaxEditQuantumWhale.InsertFromFile(scriptFilePath);

            syntaxEditQuantumWhale.Source.ClearRedo();
            syntaxEditQuantumWhale.Source.ClearUndo();
            WriteScriptToReaderWithErrMsg();
        }

        /// <summary>
        /// Writes the editor text with StreamWriter's default UTF-8 encoding, replacing any
        /// existing file. Open or write errors propagate to the caller.
        /// </summary>
        public void SaveScriptFile(string path)
        {
            using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write))
            {
                if (fs == null)
                    Debug.print(this, 3, "Error: Cannot open file <" + path + ">");

                using (StreamWriter sw = new StreamWriter(fs))
                {
                    if (sw == null)
                        Debug.print(this, 3, "Error: Cannot create stream writer for javascript");

                    if (sw != null)
                        sw.Write(syntaxEditQuantumWhale.Text);
                }
            }
        }
        #endregion

        #region Drag-drop
        private delegate void ProcessDragDropDelegate(object obj);

        private void ProcessDragDrop(object obj)
        {
            InternalProcessDragDrop(obj, true);
        }

        private bool CanProcessDragDrop(object obj)
        {
            return InternalProcessDragDrop(obj, false);
        }

        /// <summary>
        /// Shared check-and-load. Only a drop of exactly one file whose extension is exactly ".js"
        /// or ".txt" is accepted; the switch compares ordinally, so ".JS" is refused. With
        /// doProcess false it only reports acceptance, and with true it also loads the file.
        /// </summary>
        private bool InternalProcessDragDrop(object obj, bool doProcess)
        {
            if (obj is string[])
            {
                string[] files = obj as string[];
                if (files.Length != 1)
                    return false;

                foreach (string file in files)
                {
                    string extension = System.IO.Path.GetExtension(file);
                    switch (extension)
                    {
                        case ".js":
                        case ".txt":
                            {
                                if (doProcess)
                                    LoadScriptFile(file);
                                return true;
                            }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A drop effect is offered only for an acceptable file while editing is allowed. DragOver
        /// repeats the same test.
        /// </summary>
        private void syntaxEditQuantumWhale_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && CanProcessDragDrop(e.Data.GetData(DataFormats.FileDrop)) && GetUserScriptSettingEnabled())
                e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
        }

        private void syntaxEditQuantumWhale_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && CanProcessDragDrop(e.Data.GetData(DataFormats.FileDrop)) && GetUserScriptSettingEnabled())
                e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
        }

        /// <summary>
        /// Loading is deferred with BeginInvoke so the drag operation completes before the file is
        /// read and written to the reader. ProcessDragDrop repeats the file checks, so an
        /// unacceptable drop does nothing.
        /// </summary>
        private void syntaxEditQuantumWhale_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && GetUserScriptSettingEnabled())
                this.BeginInvoke(new ProcessDragDropDelegate(this.ProcessDragDrop), e.Data.GetData(DataFormats.FileDrop));
        }
        #endregion

        #region Context menu
        /// <summary>
        /// Rebuilds the shared snippet drop-down each time it opens, replacing the designer's
        /// placeholder item. Snippets with a display path go into one submenu per distinct path,
        /// created on first use; the rest go at top level. Each entry shows title and description,
        /// and its Tag holds the shortcut for InsertSnippetMenuItem_Click.
        /// </summary>
        private void RefreshCodeSnippetsMenuItems()
        {
            var insertSnippetCollection = insertSnippetContextMenuItem.DropDown.Items;
            insertSnippetCollection.Clear();
            Dictionary<string, ToolStripMenuItem> categories = new System.Collections.Generic.Dictionary<string, ToolStripMenuItem>();
            foreach (QWhale.Syntax.CodeCompletion.ICodeCompletionProviderItem codeCompletionProviderItem in syntaxEditQuantumWhale.Lexer.CodeSnippets)
            {
                CodeSnippet snippet = codeCompletionProviderItem as CodeSnippet;
                ToolStripMenuItem itemToAddTo = null;
                string displayPath = null;

                if (snippetInfo[snippet.Header.Title] != null)
                    displayPath = snippetInfo[snippet.Header.Title].DisplayPath;
                if (!string.IsNullOrEmpty(displayPath))
                {
                    if (categories.ContainsKey(displayPath))
                        itemToAddTo = categories[displayPath];
                    if (itemToAddTo == null)
                    {
                        itemToAddTo = new ToolStripMenuItem(displayPath);
                        insertSnippetCollection.Add(itemToAddTo);
                        categories.Add(displayPath, itemToAddTo);
                    }
                }

                string contentString = string.Format("{0} ({1})", snippet.Header.Title, snippet.Header.Description);
                ToolStripItem insertionMenuItem = null;
                if (itemToAddTo == null)
                    insertionMenuItem = insertSnippetCollection.Add(contentString, null, InsertSnippetMenuItem_Click);
                else
                    insertionMenuItem = itemToAddTo.DropDownItems.Add(contentString, null, InsertSnippetMenuItem_Click);

                insertionMenuItem.Tag = snippet.Header.Shortcut;
            }
        }

        private void ShowCodeSnippetsPopup()
        {
            syntaxEditQuantumWhale.CodeSnippets();
        }

        private void undoContextMenuItem_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void redoContextMenuItem_Click(object sender, EventArgs e)
        {
            Redo();
        }

        private void cutContextMenuItem_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void copyContextMenuItem_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void pasteContextMenuItem_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void deleteContextMenuItem_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void selectAllContextMenuItem_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void toolStripDropDownButton1_DropDownOpening(object sender, EventArgs e)
        {
            RefreshCodeSnippetsMenuItems();
        }

        private void insertSnippetContextMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            RefreshCodeSnippetsMenuItems();
        }

        /// <summary>
        /// Undo and redo items are enabled from the editor's current history each time the menu
        /// opens.
        /// </summary>
        private void contextMenuScriptEditor_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            undoContextMenuItem.Enabled = syntaxEditQuantumWhale.Source.CanUndo();
            redoContextMenuItem.Enabled = syntaxEditQuantumWhale.Source.CanRedo();
        }

        /// <summary>
        /// Finds the first loaded snippet with the clicked item's shortcut and inserts its code at
        /// the caret. An item without a string Tag is ignored.
        /// </summary>
        private void InsertSnippetMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            string snippetShortcut = menuItem == null ? null : menuItem.Tag as string;
            if (snippetShortcut == null)
                return;

            CodeSnippet snippet;
            foreach (ICodeCompletionProviderItem codeCompletionProviderItem in syntaxEditQuantumWhale.Lexer.CodeSnippets)
            {
                snippet = codeCompletionProviderItem as CodeSnippet;
                if (snippet.Header.Shortcut == snippetShortcut)
                {
                    InsertScriptText(snippet.Code.Code);
                    break;
                }
            }
        }

        #endregion

        #region Code completion
        /// <summary>
        /// Returns the length of the case-insensitive common prefix, bounded by the shorter string.
        /// "pa" against "parseint" gives 2, against "push" gives 1, and an empty string gives 0.
        /// </summary>
        private static int GetNumMatchingChars(string str1, string str2)
        {
            int numMatchingChars = 0;
            for (int i = 0; i < str1.Length && i < str2.Length; i++)
            {
                if (Char.ToLowerInvariant(str1[i]) != Char.ToLowerInvariant(str2[i]))
                    return numMatchingChars;
                numMatchingChars++;
            }
            return numMatchingChars;
        }


        /// <summary>
        /// Filters and preselects the completion list. Items whose description, up to any
        /// "&lt;br&gt;", is in CSharpInternalsSet are removed, and i steps back so the item that
        /// shifts into place is not skipped. The typed text is read only for class completion; for
        /// other kinds it stays empty.
        /// </summary>
        private void syntaxEditQuantumWhale_NeedCodeCompletion(object sender, CodeCompletionArgs e)
        {
            SyntaxEdit syntaxEdit = sender as SyntaxEdit;
            if (syntaxEdit == null)
                return;

            if (e.Provider != null)
            {
                string atCursor = "";
                try
                {
                    if (e.CompletionType == CodeCompletionType.Class)
                        atCursor = syntaxEditQuantumWhale.GetTextAtCursor();
                }
                catch
                {
                }
                string atCursorLowered = atCursor.ToLowerInvariant();

                int maxNumMatchingChars = 0;
                int maxMatchingCharsIdx = -1;
                int numFullyMatchingItems = 0;
                for (int i = 0; i < e.Provider.Descriptions.Length; i++)
                {
                    string descrip = e.Provider.Descriptions[i];
                    int brIndex = descrip.IndexOf("<br>");
                    string withoutMethodBody = (brIndex >= 0) ? descrip.Substring(0, brIndex) : descrip;

                    if (CSharpInternalsSet.Contains(withoutMethodBody))
                    {
                        e.Provider.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        // Finding that item which matches the most letters at the beginning
                        string compareTo = e.Provider.GetName(i).ToLowerInvariant();
                        int numMatchingChars = GetNumMatchingChars(atCursorLowered, compareTo);

                        // Count the fully matching items
                        if (numMatchingChars == atCursorLowered.Length)
                        {
                            numFullyMatchingItems++;
                        }

                        if (maxNumMatchingChars < numMatchingChars)
                        {
                            maxNumMatchingChars = numMatchingChars;
                            maxMatchingCharsIdx = i;
                        }
                    }
                }

                // Set proper item selected
                e.SelIndex = (numFullyMatchingItems == 1 && maxMatchingCharsIdx >= 0) ? maxMatchingCharsIdx : -1;
                // Worked cases: typed "pa" against parseInt, parseFloat and push gives two full
                // matches, so nothing is chosen outright and the provider highlights parseInt, the
                // first item with the longest prefix. Typed "pu" gives one full match, so push is
                // chosen. With empty text every item fully matches, but the best index stays -1,
                // so nothing is chosen.
                if (e.SelIndex >= 0)
                    e.Provider.SelIndex = -1;
                else
                    e.Provider.SelIndex = maxMatchingCharsIdx;

                // Special handling for Class provider - we don't show provides completions for the known global objects
                if (e.CompletionType == CodeCompletionType.Class)
                {
                    try
                    {
                        // If the text at the cursor names a function whose origin is the one used
                        // for the device definitions in InitScriptParser, the popup is suppressed.
                        // Any lookup error leaves the popup shown.
                        CognexJSRepository jsr = this.javaScriptParser.CognexCompletionRepository;
                        CognexJSRepository.FunctionInfo fi = jsr.GetFunctionInfo(atCursor);
                        if (fi != null)
                        {
                            // We found the globally known object we are completing - do not show any completion proposal
                            if (fi.Origin == CognexJSRepository.JSTypeOrigin.Cognex)
                            {
                                e.NeedShow = false;
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            e.NeedShow = true;
        }

        /// <summary>
        /// Resets the completion repository, then applies the local definitions file. It returns
        /// false only when the file does not exist. A file that exists but fails to load or lacks
        /// CognexPrototypes ends in an exception rewrapped with a warning prefix, which
        /// InitScriptParser reports instead of trying its fallback.
        /// </summary>
        private bool InitScriptParserRepository(string LocalJSDefinitionFileName)
        {
            try
            {
                CognexJSRepository jsr = this.javaScriptParser.CognexCompletionRepository;
                jsr.InitRepository();

                // init local definitions
                if (!File.Exists(LocalJSDefinitionFileName))
                    return false;

                XmlDocument localJSDefinitions = new XmlDocument();
                localJSDefinitions.XmlResolver = null;
                localJSDefinitions.Load(LocalJSDefinitionFileName);
                XmlNode cognexPrototypesNode = localJSDefinitions.SelectSingleNode("/CodeSnippetCollection/CognexPrototypes");
                if (cognexPrototypesNode == null)
                    throw new Exception(String.Format("Invalid scripting definitions found in local definitions file (<CognexPrototypes> not found in '{0}')", LocalJSDefinitionFileName));

                jsr.ApplyDefinitions(cognexPrototypesNode, CognexJSRepository.JSTypeOrigin.JSEngine);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Warning: local javascript definitions could not be inited: {0}", ex.Message));
            }

            return true;
        }

        /// <summary>
        /// Builds a new parser and fills its completion repository in two layers. First come the
        /// local engine definitions for the version named by the device's javaScriptEngineVersion
        /// attribute, then the device's own prototypes. Any failure shows a warning box and returns
        /// false, leaving javaScriptParser in whatever state it reached.
        /// </summary>
        private bool InitScriptParser(string definitions)
        {
            try
            {
                // - initialize parser
                javaScriptParser = new CognexJSParser();

                javaScriptParser.DefaultState = 0;
                javaScriptParser.Options = (SyntaxOptions)3535;
                ComponentResourceManager resources = new ComponentResourceManager(typeof(ScriptDataFormattingDialog));
                // The highlighting scheme is read from this control's component resources.
                javaScriptParser.XmlScheme = resources.GetString("javaScriptParser.XmlScheme");

                //       - load device-specific (Cognex extension) objects, functions, fields and properties
                XmlDocument deviceSnippetDocument = new XmlDocument();
                deviceSnippetDocument.XmlResolver = null;
                deviceSnippetDocument.LoadXml(definitions);
                XmlNode cognexPrototypesNode = deviceSnippetDocument.SelectSingleNode("/CodeSnippetCollection/CognexPrototypes");
                if (cognexPrototypesNode == null)
                    throw new Exception("Invalid scripting definitions arrived from firmware (<CognexPrototypes> not found)");

                // get JavaScript engine version reported by the firmware
                string appDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                string jsVersionReportedByFirmware = null;
                try
                {
                    // A missing attribute throws on the null node and is swallowed. Missing or
                    // empty text falls back to version "1.8.5".
                    jsVersionReportedByFirmware = cognexPrototypesNode.Attributes["javaScriptEngineVersion"].Value;
                }
                catch { }
                if (String.IsNullOrEmpty(jsVersionReportedByFirmware))
                    jsVersionReportedByFirmware = "1.8.5";

                bool engineInitialized = false;

                // Get the JS definition file that has been requested by firmware
                string LocalJSDefinitionFileName = CognexJSRepository.GetJSDefinitionFileName(appDir, jsVersionReportedByFirmware);
                if (InitScriptParserRepository(LocalJSDefinitionFileName))
                    engineInitialized = true;

                // When no file exists for the reported version, the "1.8.5" file is tried. If that
                // is also missing, only the device prototypes are applied.
                if (!engineInitialized)
                {
                    // fallback on 1.8.5 by default
                    string LocalJSDefinitionFileName_names = CognexJSRepository.GetJSDefinitionFileName(appDir, "1.8.5");
                    if (InitScriptParserRepository(LocalJSDefinitionFileName_names))
                        engineInitialized = true;
                }

                // Applied after the engine definitions. The origin given here is the one the
                // completion handler checks to suppress class completion.
                javaScriptParser.CognexCompletionRepository.ApplyDefinitions(cognexPrototypesNode, CognexJSRepository.JSTypeOrigin.Cognex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Could not initialize script system properly.\r\nDetails: {0}", ex.Message), UIResources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Descriptions of the four System.Object members, in the provider's text format.
        /// Completion items whose description matches one of these are removed from the list.
        /// </summary>
        private static HashSet<string> CSharpInternalsSet = new HashSet<string>()
        {
            "public virtual Equals (obj : Object) : Boolean",
            "public virtual GetHashCode () : Int32",
            "public GetType () : Type",
            "public virtual ToString () : String"
        };
        #endregion


        #region Cut/Copy/Paste/Delete - exposed to Edit menu
        /// <summary>
        /// Cut and Paste require a visible pane, allowed editing and a focused editor. Cut also
        /// needs a non-empty selection.
        /// </summary>
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analogous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Cut()
        {
            if (!this.Visible || !GetUserScriptSettingEnabled())
                return;

            if (syntaxEditQuantumWhale.Selection.SelectionLength > 0 && syntaxEditQuantumWhale.Focused)
                syntaxEditQuantumWhale.Selection.Cut();
        }

        /// <summary>
        /// Copy works even while editing is not allowed. It copies from whichever of the editor or
        /// the test output box has focus and a selection.
        /// </summary>
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analogous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Copy()
        {
            if (!this.Visible)
                return;

            if (syntaxEditQuantumWhale.Selection.SelectionLength > 0 && syntaxEditQuantumWhale.Focused)
                syntaxEditQuantumWhale.Selection.Copy();
            if (textBoxTest.SelectionLength > 0 && textBoxTest.Focused)
                textBoxTest.Copy();
        }

        /// <summary>
        /// Only text clipboard content is pasted, and focus returns to the editor afterwards.
        /// </summary>
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analogous to the Model from the MVC pattern.")]
        [ReadOnly(true)]
        public override void Paste()
        {
            if (!this.Visible || !GetUserScriptSettingEnabled())
                return;

            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && syntaxEditQuantumWhale.Focused)
            {
                syntaxEditQuantumWhale.Selection.Paste();
                AfterScriptTextChanged();
            }
        }

        /// <summary>
        /// Undo and Redo run without any visibility or focus check and refocus the editor
        /// afterwards.
        /// </summary>
        public override void Undo()
        {
            syntaxEditQuantumWhale.Source.Undo();
            AfterScriptTextChanged();
        }

        public override void Redo()
        {
            syntaxEditQuantumWhale.Source.Redo();
            AfterScriptTextChanged();
        }

        /// <summary>
        /// Delete and SelectAll act only on a focused editor in a visible pane. They do not check
        /// GetUserScriptSettingEnabled as Cut and Paste do.
        /// </summary>
        public override void Delete()
        {
            if (!this.Visible)
                return;

            if (syntaxEditQuantumWhale.Focused)
            {
                syntaxEditQuantumWhale.Selection.Delete();
                AfterScriptTextChanged();
            }
        }

        public override void SelectAll()
        {
            if (!this.Visible)
                return;

            if (syntaxEditQuantumWhale.Focused)
                syntaxEditQuantumWhale.Selection.SelectAll();
        }
        #endregion

        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            Cut();
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            Copy();
        }

        private void pasteToolStripButton_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void tsbCompleteWord_Click(object sender, EventArgs e)
        {
            syntaxEditQuantumWhale.CompleteWord();
        }

        /// <summary>
        /// Leaving the editor is one of the points where pending edits are written to the reader.
        /// </summary>
        private void syntaxEditQuantumWhale_Leave(object sender, EventArgs e)
        {
            WriteScriptToReaderWithErrMsg();
        }

        /// <summary>
        /// Recognizes Ctrl+K followed by W or Ctrl+W as Complete Word. Any other key in between
        /// breaks the chord, because every key press overwrites PrevKeyData.
        /// </summary>
        private void syntaxEditQuantumWhale_KeyDown(object sender, KeyEventArgs e)
        {
            const uint CtrlK_W = (uint)(Keys.K | Keys.Control);
            if (PrevKeyData == CtrlK_W)
            {
                if (e.KeyData == Keys.W || e.KeyData == (Keys.W | Keys.Control))
                {
                    syntaxEditQuantumWhale.CompleteWord();
                    e.SuppressKeyPress = true;
                }
            }

            PrevKeyData = (uint)e.KeyData;
        }

        /// <summary>
        /// Navigates through the handler given to Init: to the data formatting pane, or to the FTP
        /// tab of the image record pane. ResultFilter has no target.
        /// </summary>
        private void linkLabelInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_paneChangedHandler != null)
            {
                switch (scriptType)
                {
                    case ScriptType.ResultFilter:
                        break;

                    case ScriptType.DataFormatting:
                        _paneChangedHandler(this, new PaneBaseEventArgs(PaneManager.DataFormattingPane, ""));
                        break;

                    case ScriptType.FTPNameGeneration:
                        _paneChangedHandler(this, new PaneBaseEventArgs(PaneManager.ImageRecordPlaybackPane, "tabPageFTPImage"));
                        break;
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the editor and both context
        /// menus, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Nesting from the outside in: panelBack holds splitContainerInfo, with the info bar on
        /// top. Below it, splitContainerTestBottom splits the editor area from the fixed-height
        /// test group, and splitContainerCode splits the editor from the error box. The snippet
        /// drop-down is shared by the toolbar button and the context menu item, and its placeholder
        /// item is replaced on the first open.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelBack = new Panel();
            this.splitContainerInfo = new SplitContainer();
            this.tableLayoutPanelInfo = new TableLayoutPanel();
            this.labelInfoSecondary = new Label();
            this.linkLabelInfo = new LinkLabel();
            this.pictureBoxInfo = new PictureBox();
            this.labelInfo = new Label();
            this.splitContainerTestBottom = new SplitContainer();
            this.splitContainerCode = new SplitContainer();
            this.splitContainerLineCol = new SplitContainer();
            this.panel1 = new Panel();
            this.syntaxEditQuantumWhale = new SyntaxEdit(this.components);
            this.contextMenuScriptEditor = new ContextMenuStrip(this.components);
            this.undoContextMenuItem = new ToolStripMenuItem();
            this.redoContextMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.cutContextMenuItem = new ToolStripMenuItem();
            this.copyContextMenuItem = new ToolStripMenuItem();
            this.pasteContextMenuItem = new ToolStripMenuItem();
            this.deleteContextMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.selectAllContextMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.toolStripCompleteWord = new ToolStripMenuItem();
            this.insertSnippetContextMenuItem = new ToolStripMenuItem();
            this.contextMenuSnippets = new ContextMenuStrip(this.components);
            this.dummyItemDoNotRemoveToolStripMenuItem = new ToolStripMenuItem();
            this.panelToolStrip = new Panel();
            this.toolStripScriptEditor = new ToolStrip();
            this.cutToolStripButton = new ToolStripButton();
            this.copyToolStripButton = new ToolStripButton();
            this.pasteToolStripButton = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbCompleteWord = new ToolStripButton();
            this.tsbInsertSnippet = new ToolStripDropDownButton();
            this.labelStatus = new Label();
            this.labelLine = new Label();
            this.labelColumn = new Label();
            this.richTextBoxMessages = new RichTextBox();
            this.groupBoxTest = new GroupBox();
            this.buttonTest = new Button();
            this.textBoxTest = new TextBox();
            this.helpProvider1 = new HelpProvider();
            this.panelBaseTitle.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.splitContainerInfo.Panel1.SuspendLayout();
            this.splitContainerInfo.Panel2.SuspendLayout();
            this.splitContainerInfo.SuspendLayout();
            this.tableLayoutPanelInfo.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.splitContainerTestBottom.Panel1.SuspendLayout();
            this.splitContainerTestBottom.Panel2.SuspendLayout();
            this.splitContainerTestBottom.SuspendLayout();
            this.splitContainerCode.Panel1.SuspendLayout();
            this.splitContainerCode.Panel2.SuspendLayout();
            this.splitContainerCode.SuspendLayout();
            this.splitContainerLineCol.Panel1.SuspendLayout();
            this.splitContainerLineCol.Panel2.SuspendLayout();
            this.splitContainerLineCol.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuScriptEditor.SuspendLayout();
            this.contextMenuSnippets.SuspendLayout();
            this.panelToolStrip.SuspendLayout();
            this.toolStripScriptEditor.SuspendLayout();
            this.groupBoxTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBaseTitle
            // 
            this.panelBaseTitle.Size = new Size(488, 32);
            // 
            // labelTitle
            // 
            this.labelTitle.Size = new Size(488, 32);
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.splitContainerInfo);
            this.panelBack.Dock = DockStyle.Fill;
            this.panelBack.Location = new Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Padding = new Padding(3, 6, 3, 3);
            this.panelBack.Size = new Size(488, 564);
            this.panelBack.TabIndex = 2;
            // 
            // splitContainerInfo
            // 
            this.splitContainerInfo.Dock = DockStyle.Fill;
            this.splitContainerInfo.IsSplitterFixed = true;
            this.splitContainerInfo.Location = new Point(3, 6);
            this.splitContainerInfo.Name = "splitContainerInfo";
            this.splitContainerInfo.Orientation = Orientation.Horizontal;
            this.splitContainerInfo.Panel1.Controls.Add(this.tableLayoutPanelInfo);
            this.splitContainerInfo.Panel2.Controls.Add(this.splitContainerTestBottom);
            this.splitContainerInfo.Size = new Size(482, 555);
            this.splitContainerInfo.SplitterDistance = 25;
            this.splitContainerInfo.TabIndex = 53;
            // 
            // tableLayoutPanelInfo
            // 
            this.tableLayoutPanelInfo.AutoSize = true;
            this.tableLayoutPanelInfo.ColumnCount = 4;
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInfo.Controls.Add(this.labelInfoSecondary, 3, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.linkLabelInfo, 2, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.pictureBoxInfo, 0, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.labelInfo, 1, 0);
            this.tableLayoutPanelInfo.Dock = DockStyle.Fill;
            this.tableLayoutPanelInfo.Location = new Point(0, 0);
            this.tableLayoutPanelInfo.Margin = new Padding(0);
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            this.tableLayoutPanelInfo.RowCount = 1;
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelInfo.Size = new Size(482, 25);
            this.tableLayoutPanelInfo.TabIndex = 52;
            // 
            // labelInfoSecondary
            // 
            this.labelInfoSecondary.AutoSize = true;
            this.labelInfoSecondary.Dock = DockStyle.Fill;
            this.labelInfoSecondary.Location = new Point(160, 0);
            this.labelInfoSecondary.Margin = new Padding(0);
            this.labelInfoSecondary.Name = "labelInfoSecondary";
            this.labelInfoSecondary.Size = new Size(322, 25);
            this.labelInfoSecondary.TabIndex = 9;
            this.labelInfoSecondary.Text = "warning message";
            this.labelInfoSecondary.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // linkLabelInfo
            // 
            this.linkLabelInfo.AutoSize = true;
            this.linkLabelInfo.Dock = DockStyle.Fill;
            this.linkLabelInfo.Location = new Point(111, 0);
            this.linkLabelInfo.Margin = new Padding(0);
            this.linkLabelInfo.Name = "linkLabelInfo";
            this.linkLabelInfo.Size = new Size(49, 25);
            this.linkLabelInfo.TabIndex = 8;
            this.linkLabelInfo.TabStop = true;
            this.linkLabelInfo.Text = "linkLabel";
            this.linkLabelInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.linkLabelInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelInfo_LinkClicked);
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.Dock = DockStyle.Fill;
            this.pictureBoxInfo.ErrorImage = null;
            this.pictureBoxInfo.InitialImage = null;
            this.pictureBoxInfo.Location = new Point(3, 3);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new Size(16, 19);
            this.pictureBoxInfo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxInfo.TabIndex = 4;
            this.pictureBoxInfo.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Dock = DockStyle.Fill;
            this.labelInfo.Location = new Point(22, 0);
            this.labelInfo.Margin = new Padding(0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(89, 25);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.TabStop = true;
            this.labelInfo.Text = "warning message";
            this.labelInfo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // splitContainerTestBottom
            // 
            this.splitContainerTestBottom.Dock = DockStyle.Fill;
            this.splitContainerTestBottom.FixedPanel = FixedPanel.Panel2;
            this.splitContainerTestBottom.Location = new Point(0, 0);
            this.splitContainerTestBottom.Name = "splitContainerTestBottom";
            this.splitContainerTestBottom.Orientation = Orientation.Horizontal;
            this.splitContainerTestBottom.Panel1.Controls.Add(this.splitContainerCode);
            this.splitContainerTestBottom.Panel2.Controls.Add(this.groupBoxTest);
            this.splitContainerTestBottom.Size = new Size(482, 526);
            this.splitContainerTestBottom.SplitterDistance = 400;
            this.splitContainerTestBottom.TabIndex = 0;
            // 
            // splitContainerCode
            // 
            this.splitContainerCode.Dock = DockStyle.Fill;
            this.splitContainerCode.Location = new Point(0, 0);
            this.splitContainerCode.Name = "splitContainerCode";
            this.splitContainerCode.Orientation = Orientation.Horizontal;
            this.splitContainerCode.Panel1.Controls.Add(this.splitContainerLineCol);
            this.splitContainerCode.Panel2.Controls.Add(this.richTextBoxMessages);
            this.splitContainerCode.Size = new Size(482, 400);
            this.splitContainerCode.SplitterDistance = 347;
            this.splitContainerCode.TabIndex = 0;
            // 
            // splitContainerLineCol
            // 
            this.splitContainerLineCol.Dock = DockStyle.Fill;
            this.splitContainerLineCol.FixedPanel = FixedPanel.Panel2;
            this.splitContainerLineCol.IsSplitterFixed = true;
            this.splitContainerLineCol.Location = new Point(0, 0);
            this.splitContainerLineCol.Name = "splitContainerLineCol";
            this.splitContainerLineCol.Orientation = Orientation.Horizontal;
            this.splitContainerLineCol.Panel1.Controls.Add(this.panel1);
            this.splitContainerLineCol.Panel1.Controls.Add(this.panelToolStrip);
            this.splitContainerLineCol.Panel2.Controls.Add(this.labelStatus);
            this.splitContainerLineCol.Panel2.Controls.Add(this.labelLine);
            this.splitContainerLineCol.Panel2.Controls.Add(this.labelColumn);
            this.splitContainerLineCol.Panel2MinSize = 13;
            this.splitContainerLineCol.Size = new Size(482, 347);
            this.splitContainerLineCol.SplitterDistance = 333;
            this.splitContainerLineCol.SplitterWidth = 1;
            this.splitContainerLineCol.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.syntaxEditQuantumWhale);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(482, 308);
            this.panel1.TabIndex = 4;
            // 
            // syntaxEditQuantumWhale
            // 
            this.syntaxEditQuantumWhale.BackColor = SystemColors.Window;
            this.syntaxEditQuantumWhale.ContextMenuStrip = this.contextMenuScriptEditor;
            this.syntaxEditQuantumWhale.Cursor = Cursors.IBeam;
            this.syntaxEditQuantumWhale.Dock = DockStyle.Fill;
            this.syntaxEditQuantumWhale.Font = new Font("Courier New", 10F);
            this.syntaxEditQuantumWhale.Location = new Point(0, 0);
            this.syntaxEditQuantumWhale.Name = "syntaxEditQuantumWhale";
            this.syntaxEditQuantumWhale.SearchGlobal = false;
            this.syntaxEditQuantumWhale.Size = new Size(482, 308);
            this.syntaxEditQuantumWhale.TabIndex = 2;
            this.syntaxEditQuantumWhale.Text = "";
            this.syntaxEditQuantumWhale.UseDefaultMenu = false;
            this.syntaxEditQuantumWhale.SourceStateChanged += new NotifyEvent(this.syntaxEditQuantumWhale_SourceStateChanged);
            this.syntaxEditQuantumWhale.NeedCodeCompletion += new CodeCompletionEvent(this.syntaxEditQuantumWhale_NeedCodeCompletion);
            this.syntaxEditQuantumWhale.KeyDown += new KeyEventHandler(this.syntaxEditQuantumWhale_KeyDown);
            this.syntaxEditQuantumWhale.Leave += new EventHandler(this.syntaxEditQuantumWhale_Leave);
            // 
            // contextMenuScriptEditor
            // 
            this.contextMenuScriptEditor.Items.AddRange(new ToolStripItem[] {
            this.undoContextMenuItem,
            this.redoContextMenuItem,
            this.toolStripMenuItem1,
            this.cutContextMenuItem,
            this.copyContextMenuItem,
            this.pasteContextMenuItem,
            this.deleteContextMenuItem,
            this.toolStripMenuItem2,
            this.selectAllContextMenuItem,
            this.toolStripMenuItem3,
            this.toolStripCompleteWord,
            this.insertSnippetContextMenuItem});
            this.contextMenuScriptEditor.Name = "contextMenuScriptEditor";
            this.contextMenuScriptEditor.Size = new Size(226, 220);
            this.contextMenuScriptEditor.Opening += new CancelEventHandler(this.contextMenuScriptEditor_Opening);
            // 
            // undoContextMenuItem
            // 
            this.undoContextMenuItem.Name = "undoContextMenuItem";
            this.undoContextMenuItem.Size = new Size(225, 22);
            this.undoContextMenuItem.Text = "Undo";
            this.undoContextMenuItem.Click += new EventHandler(this.undoContextMenuItem_Click);
            // 
            // redoContextMenuItem
            // 
            this.redoContextMenuItem.Name = "redoContextMenuItem";
            this.redoContextMenuItem.Size = new Size(225, 22);
            this.redoContextMenuItem.Text = "Redo";
            this.redoContextMenuItem.Click += new EventHandler(this.redoContextMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(222, 6);
            // 
            // cutContextMenuItem
            // 
            this.cutContextMenuItem.Name = "cutContextMenuItem";
            this.cutContextMenuItem.Size = new Size(225, 22);
            this.cutContextMenuItem.Text = "Cut";
            this.cutContextMenuItem.Click += new EventHandler(this.cutContextMenuItem_Click);
            // 
            // copyContextMenuItem
            // 
            this.copyContextMenuItem.Name = "copyContextMenuItem";
            this.copyContextMenuItem.Size = new Size(225, 22);
            this.copyContextMenuItem.Text = "Copy";
            this.copyContextMenuItem.Click += new EventHandler(this.copyContextMenuItem_Click);
            // 
            // pasteContextMenuItem
            // 
            this.pasteContextMenuItem.Name = "pasteContextMenuItem";
            this.pasteContextMenuItem.Size = new Size(225, 22);
            this.pasteContextMenuItem.Text = "Paste";
            this.pasteContextMenuItem.Click += new EventHandler(this.pasteContextMenuItem_Click);
            // 
            // deleteContextMenuItem
            // 
            this.deleteContextMenuItem.Name = "deleteContextMenuItem";
            this.deleteContextMenuItem.Size = new Size(225, 22);
            this.deleteContextMenuItem.Text = "Delete";
            this.deleteContextMenuItem.Click += new EventHandler(this.deleteContextMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(222, 6);
            // 
            // selectAllContextMenuItem
            // 
            this.selectAllContextMenuItem.Name = "selectAllContextMenuItem";
            this.selectAllContextMenuItem.Size = new Size(225, 22);
            this.selectAllContextMenuItem.Text = "SelectAll";
            this.selectAllContextMenuItem.Click += new EventHandler(this.selectAllContextMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(222, 6);
            // 
            // toolStripCompleteWord
            // 
            this.toolStripCompleteWord.Name = "toolStripCompleteWord";
            this.toolStripCompleteWord.ShortcutKeyDisplayString = "Ctrl+K, W";
            this.toolStripCompleteWord.Size = new Size(225, 22);
            this.toolStripCompleteWord.Text = "Complete Word...";
            this.toolStripCompleteWord.Click += new EventHandler(this.tsbCompleteWord_Click);
            // 
            // insertSnippetContextMenuItem
            // 
            this.insertSnippetContextMenuItem.DropDown = this.contextMenuSnippets;
            this.insertSnippetContextMenuItem.Name = "insertSnippetContextMenuItem";
            this.insertSnippetContextMenuItem.ShortcutKeyDisplayString = "Ctrl+K, X";
            this.insertSnippetContextMenuItem.Size = new Size(225, 22);
            this.insertSnippetContextMenuItem.Text = "Insert Snippet...";
            this.insertSnippetContextMenuItem.DropDownOpening += new EventHandler(this.insertSnippetContextMenuItem_DropDownOpening);
            // 
            // contextMenuSnippets
            // 
            this.contextMenuSnippets.Items.AddRange(new ToolStripItem[] {
            this.dummyItemDoNotRemoveToolStripMenuItem});
            this.contextMenuSnippets.Name = "contextMenuSnippets";
            this.contextMenuSnippets.OwnerItem = this.tsbInsertSnippet;
            this.contextMenuSnippets.Size = new Size(244, 26);
            // 
            // dummyItemDoNotRemoveToolStripMenuItem
            // 
            this.dummyItemDoNotRemoveToolStripMenuItem.Name = "dummyItemDoNotRemoveToolStripMenuItem";
            this.dummyItemDoNotRemoveToolStripMenuItem.Size = new Size(243, 22);
            this.dummyItemDoNotRemoveToolStripMenuItem.Text = "<dummy item, do not remove>";
            // 
            // panelToolStrip
            // 
            this.panelToolStrip.AutoSize = true;
            this.panelToolStrip.Controls.Add(this.toolStripScriptEditor);
            this.panelToolStrip.Dock = DockStyle.Top;
            this.panelToolStrip.Location = new Point(0, 0);
            this.panelToolStrip.Name = "panelToolStrip";
            this.panelToolStrip.Size = new Size(482, 25);
            this.panelToolStrip.TabIndex = 3;
            // 
            // toolStripScriptEditor
            // 
            this.toolStripScriptEditor.CanOverflow = false;
            this.toolStripScriptEditor.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripScriptEditor.Items.AddRange(new ToolStripItem[] {
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator1,
            this.tsbCompleteWord,
            this.tsbInsertSnippet});
            this.toolStripScriptEditor.Location = new Point(0, 0);
            this.toolStripScriptEditor.Name = "toolStripScriptEditor";
            this.toolStripScriptEditor.Size = new Size(482, 25);
            this.toolStripScriptEditor.TabIndex = 3;
            this.toolStripScriptEditor.Text = "toolStrip1";
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Image = Properties.Resources.cut;
            this.cutToolStripButton.ImageAlign = ContentAlignment.TopLeft;
            this.cutToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.cutToolStripButton.ImageTransparentColor = Color.Transparent;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new Size(23, 22);
            this.cutToolStripButton.Text = "C&ut";
            this.cutToolStripButton.Click += new EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = Properties.Resources.copy;
            this.copyToolStripButton.ImageAlign = ContentAlignment.TopLeft;
            this.copyToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.copyToolStripButton.ImageTransparentColor = Color.Transparent;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new EventHandler(this.copyToolStripButton_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Image = Properties.Resources.paste;
            this.pasteToolStripButton.ImageAlign = ContentAlignment.TopLeft;
            this.pasteToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.pasteToolStripButton.ImageTransparentColor = Color.Transparent;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new Size(23, 22);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new EventHandler(this.pasteToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbCompleteWord
            // 
            this.tsbCompleteWord.Image = Properties.Resources.completeWord;
            this.tsbCompleteWord.ImageAlign = ContentAlignment.TopLeft;
            this.tsbCompleteWord.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbCompleteWord.ImageTransparentColor = Color.Transparent;
            this.tsbCompleteWord.Margin = new Padding(2, 1, 0, 2);
            this.tsbCompleteWord.Name = "tsbCompleteWord";
            this.tsbCompleteWord.Size = new Size(111, 22);
            this.tsbCompleteWord.Text = "Complete Word";
            this.tsbCompleteWord.ToolTipText = "Complete Word";
            this.tsbCompleteWord.Click += new EventHandler(this.tsbCompleteWord_Click);
            // 
            // tsbInsertSnippet
            // 
            this.tsbInsertSnippet.DropDown = this.contextMenuSnippets;
            this.tsbInsertSnippet.Image = Properties.Resources.insertSnippet;
            this.tsbInsertSnippet.ImageAlign = ContentAlignment.TopLeft;
            this.tsbInsertSnippet.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbInsertSnippet.ImageTransparentColor = Color.Transparent;
            this.tsbInsertSnippet.Margin = new Padding(2, 1, 0, 2);
            this.tsbInsertSnippet.Name = "tsbInsertSnippet";
            this.tsbInsertSnippet.Size = new Size(108, 22);
            this.tsbInsertSnippet.Text = "Insert Snippet";
            this.tsbInsertSnippet.DropDownOpening += new EventHandler(this.toolStripDropDownButton1_DropDownOpening);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Dock = DockStyle.Right;
            this.labelStatus.Location = new Point(272, 0);
            this.labelStatus.MinimumSize = new Size(70, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(70, 13);
            this.labelStatus.TabIndex = 2;
            // 
            // labelLine
            // 
            this.labelLine.Dock = DockStyle.Right;
            this.labelLine.Location = new Point(342, 0);
            this.labelLine.MinimumSize = new Size(0, 17);
            this.labelLine.Name = "labelLine";
            this.labelLine.Size = new Size(70, 17);
            this.labelLine.TabIndex = 0;
            this.labelLine.Text = "Ln 1";
            // 
            // labelColumn
            // 
            this.labelColumn.Dock = DockStyle.Right;
            this.labelColumn.Location = new Point(412, 0);
            this.labelColumn.Name = "labelColumn";
            this.labelColumn.Size = new Size(70, 13);
            this.labelColumn.TabIndex = 1;
            this.labelColumn.Text = "Col 1";
            // 
            // richTextBoxMessages
            // 
            this.richTextBoxMessages.Dock = DockStyle.Fill;
            this.richTextBoxMessages.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxMessages.Location = new Point(0, 0);
            this.richTextBoxMessages.Name = "richTextBoxMessages";
            this.richTextBoxMessages.ReadOnly = true;
            this.richTextBoxMessages.Size = new Size(482, 49);
            this.richTextBoxMessages.TabIndex = 0;
            this.richTextBoxMessages.Text = "";
            // 
            // groupBoxTest
            // 
            this.groupBoxTest.Controls.Add(this.buttonTest);
            this.groupBoxTest.Controls.Add(this.textBoxTest);
            this.groupBoxTest.Dock = DockStyle.Fill;
            this.groupBoxTest.ForeColor = SystemColors.ControlText;
            this.groupBoxTest.Location = new Point(0, 0);
            this.groupBoxTest.Name = "groupBoxTest";
            this.groupBoxTest.Size = new Size(482, 122);
            this.groupBoxTest.TabIndex = 2;
            this.groupBoxTest.TabStop = false;
            // 
            // buttonTest
            // 
            this.buttonTest.Enabled = false;
            this.buttonTest.Location = new Point(22, 24);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new Size(75, 23);
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Text = "Test";
            this.buttonTest.Click += new EventHandler(this.buttonTest_Click);
            // 
            // textBoxTest
            // 
            this.textBoxTest.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxTest.Location = new Point(119, 20);
            this.textBoxTest.Multiline = true;
            this.textBoxTest.Name = "textBoxTest";
            this.textBoxTest.ReadOnly = true;
            this.textBoxTest.ScrollBars = ScrollBars.Both;
            this.textBoxTest.Size = new Size(350, 89);
            this.textBoxTest.TabIndex = 5;
            // 
            // ScriptDataFormattingDialog
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "ScriptDataFormattingDialog";
            this.Size = new Size(488, 596);
            this.Controls.SetChildIndex(this.panelBaseTitle, 0);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBaseTitle.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.splitContainerInfo.Panel1.ResumeLayout(false);
            this.splitContainerInfo.Panel1.PerformLayout();
            this.splitContainerInfo.Panel2.ResumeLayout(false);
            this.splitContainerInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.splitContainerTestBottom.Panel1.ResumeLayout(false);
            this.splitContainerTestBottom.Panel2.ResumeLayout(false);
            this.splitContainerTestBottom.ResumeLayout(false);
            this.splitContainerCode.Panel1.ResumeLayout(false);
            this.splitContainerCode.Panel2.ResumeLayout(false);
            this.splitContainerCode.ResumeLayout(false);
            this.splitContainerLineCol.Panel1.ResumeLayout(false);
            this.splitContainerLineCol.Panel1.PerformLayout();
            this.splitContainerLineCol.Panel2.ResumeLayout(false);
            this.splitContainerLineCol.Panel2.PerformLayout();
            this.splitContainerLineCol.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuScriptEditor.ResumeLayout(false);
            this.contextMenuSnippets.ResumeLayout(false);
            this.panelToolStrip.ResumeLayout(false);
            this.panelToolStrip.PerformLayout();
            this.toolStripScriptEditor.ResumeLayout(false);
            this.toolStripScriptEditor.PerformLayout();
            this.groupBoxTest.ResumeLayout(false);
            this.groupBoxTest.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
