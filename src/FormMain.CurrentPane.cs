/*
 * Switches the main window between its panes and pane dialogs, keeping toolbar buttons, colours,
 * visibility and the help panel in step, and also handles window layout, closing and files dropped
 * onto the window. SetCurrentPane and SetCurrentDialog share the currentPane and lastPane fields,
 * and SetCurrentPane is guarded by in_set_current_pane; both hide every other pane and end by
 * refreshing the right-hand panel, the layout and the save-image menu items. UpdateHelpPanel
 * builds a help page by running a cached XSL stylesheet over a cached XML file. Before the
 * transform it rewrites the stylesheet's variables with the pane, tab and device names. After it,
 * the page gets an inlined script and absolute image paths, is written to a temporary file and is
 * opened through HelpManager. Closing may be cancelled and finished later by an apply worker's
 * completion handler, and dropped files are first checked without action and then processed
 * according to their common type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml;

using TD.SandBar;

using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.DataObjects.Commands;
using DataManSystem = Cognex.GalnoRia.DataMan.UI.Panes;

namespace Cognex.GalnoRia.DataMan.UI
{
    public partial class FormMain : Form, IFileDragDestination
    {
        #region Event Handlers
        /// <summary>
        /// Forwards a pane's task progress to the GUI. The second argument is true only when the
        /// sender is a ResultsPane, and any exception is logged at verbose level instead of being
        /// raised.
        /// </summary>
        private void pane_ProgressChanged(object sender, TaskProgressArgs e)
        {
            try
            {
                // Senders that are not PaneBase instances are ignored, so no progress is shown for
                // them.
                DataManSystem.PaneBase senderPane = sender as DataManSystem.PaneBase;
                if (senderPane != null)
                {
                    // Every pane other than ResultsPane, including ConnectionPane and any other
                    // PaneBase, ends up with false here.
                    bool showRTF = false;
                    if (sender is DataManSystem.ResultsPane)
                    {
                        showRTF = true;
                    }
                    else if (sender is DataManSystem.ConnectionPane)
                    {
                        showRTF = false;
                    }
                    ShowProgressOnGui(e, showRTF);
                }
            }
            catch (Exception exc)
            {
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Common.DebugLevel.Verbose, exc);
            }
        }

        /// <summary>
        /// Turns a tab page's control name into the short tab name used by the help stylesheet, for
        /// example "tabPageGeneral" becomes "General". A name without the prefix is returned
        /// unchanged, and a null page gives an empty string.
        /// </summary>
        private static string TabNameFromTabPage(TabPage tabPage)
        {
            if ( null == tabPage )
                return "";

            string val = tabPage.Name;
            string tabPrefix = "tabPage";

            // remove the "tabPage" prefix from the tab name
            if ( val.StartsWith(tabPrefix) )
                val = val.Substring(tabPrefix.Length, val.Length-tabPrefix.Length);

            return val;
        }

        /// <summary>
        /// Finds the pane that owns a dialog by comparing the dialog's TitleText with the titles of
        /// every pane's dialogs. The first pane in panes.Values order with a matching title wins. A
        /// non-dialog argument, or a title that no pane has, gives null.
        /// </summary>
        private IPaneCommon ParentPane(IPaneCommon subpane)
        {
            string subpaneName;
            if (subpane is DataManSystem.PaneDialogBase)
            {
                subpaneName = subpane.TitleText;
                foreach(PaneBase pane in panes.Values)
                {
                    if (pane.Dialogs != null)
                    {
                        foreach (DataManSystem.PaneDialogBase dialog in pane.Dialogs.Values)
                        {
                            if (dialog.TitleText.Equals(subpaneName))
                            {
                                // We have a match
                                return pane;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Convenience overload that selects a tab page without selecting the matching tree view
        /// node.
        /// </summary>
        private void SetCurrentPane(DataManSystem.IPaneCommon currentPaneControl, string tabPageToSelect)
        {
            SetCurrentPane(currentPaneControl, false, tabPageToSelect);
        }

        /// <summary>
        /// Convenience overload with no tree view selection and no tab page change.
        /// </summary>
        private void SetCurrentPane(DataManSystem.IPaneCommon currentPaneControl)
        {
            SetCurrentPane(currentPaneControl, false, null);
        }

        /// <summary>
        /// Applies the settings a pane reports when it is activated. It can clear the advanced tree
        /// selection, it shows the Quick Setup button in highlight colours only while the active
        /// pane asks for it (Window colours otherwise), and it enables or disables the script menu
        /// items.
        /// </summary>
        private void ApplyGuiSettings(MainGuiSettings guiSettings)
        {
            if (guiSettings.DeselectAdvancedTreeNode)
            {
                treeViewAdvanced.SelectedNode = null;
            }
            if (guiSettings.ActivateQuickSetupSubPanel)
            {
                this.buttonQuickSetup.BackColor = SystemColors.Highlight;
                this.buttonQuickSetup.ForeColor = SystemColors.HighlightText;
                this.splitContainerTasks.Panel1.BackColor = SystemColors.MenuBar;
            }
            else
            {
                this.buttonQuickSetup.BackColor = SystemColors.Window;
                this.buttonQuickSetup.ForeColor = SystemColors.MenuText;
                this.splitContainerTasks.Panel1.BackColor = SystemColors.Window;
            }
            ApplyScriptingGuiSettings(guiSettings.EnableScriptFileOperations);
        }

        /// <summary>
        /// Both the open-script and save-script menu items always share one enabled state.
        /// </summary>
        private void ApplyScriptingGuiSettings(bool scriptFileOperationsEnabled)
        {
            this.menuButtonItemOpenScript.Enabled = this.menuButtonItemSaveScript.Enabled = scriptFileOperationsEnabled;
        }

        #endregion Event Handlers

        #region private methods
        /// <summary>
        /// Overload that keeps the current tab page of the pane being shown.
        /// </summary>
        void SetCurrentPane(DataManSystem.IPaneCommon currentPaneControl, bool selectTreeViewNode)
        {
            SetCurrentPane(currentPaneControl, selectTreeViewNode, null);
        }

        /// <summary>
        /// Makes one pane the only visible pane and updates the toolbar, help panel, tab page and
        /// right-hand panel for it. A dialog argument is passed on to SetCurrentDialog with its
        /// parent pane. If no pane in panes matches, all panes are hidden and currentPane keeps its
        /// old value.
        /// </summary>
        private void SetCurrentPane(DataManSystem.IPaneCommon currentPaneControl, bool selectTreeViewNode, string tabPageToSelect)
        {
            // Re-entrancy guard: a call made while a switch is already running, for example from
            // an event raised by the visibility changes below, returns at once. The finally block
            // clears the flag even on the early dialog return or an exception.
            if ( in_set_current_pane )
                return;

            in_set_current_pane = true;
            try
            {
                if (currentPaneControl is DataManSystem.PaneDialogBase)
                {
                    // Handle a dialog by finding its parent and bringing it to the fore
                    SetCurrentDialog(ParentPane(currentPaneControl), (DataManSystem.PaneDialogBase)currentPaneControl, null, selectTreeViewNode);
                    return;
                }

                // Layout is suspended while several panes change visibility, so panelMain lays out
                // once at ResumeLayout instead of after each change.
                panelMain.SuspendLayout();
                
                DataManSystem.PaneBase pane;

                MainGuiSettings guiSettings;

                // ReSharper disable LoopCanBeConvertedToQuery
                foreach (PaneBase key in panes.Values)
                // ReSharper restore LoopCanBeConvertedToQuery
                {
                    pane = (DataManSystem.PaneBase) key;

                    // Panes are compared by reference, so only the exact instance passed in is
                    // shown.
                    if (pane == currentPaneControl)
                    {
                        // lastPane keeps the previous current pane so the help panel check below
                        // can tell whether the title really changed.
                        lastPane = currentPane;
                        currentPane = pane;

                        // The pane is made visible before UpdateHelpPanel is called, because
                        // UpdateHelpPanel does nothing for a sender that is not visible.
                        pane.Visible = true;

                        // A fresh settings object is filled by the pane each time, so settings
                        // from the previously active pane do not carry over.
                        guiSettings = new MainGuiSettings();
                        currentPaneControl.GetMainGuiSettingsOnPaneActivation(guiSettings);
                        ApplyGuiSettings(guiSettings);

                        // Help is reloaded only when the title changes; selecting the same pane
                        // again keeps the current help page.
                        if (lastPane == null || currentPane == null ||
                            lastPane.TitleText != currentPane.TitleText)
                        {
                            string tabName = TabNameFromTabPage(pane.CurrentTabPage);
                            UpdateHelpPanel(pane.Name, pane.TitleText,
                                            tabName, pane.Visible);
                        }
                        // The Results and Quick Setup panes are recognised by their localized
                        // titles, so these comparisons depend on the pane titles matching the
                        // UIResources strings.
                        if (pane.TitleText != UIResources.GetString("ResultsPaneName") &&
                            pane.TitleText != UIResources.GetString("QuickSetupPaneName"))
                        {
                            // Disable toolbar functions that don't apply to results/quicksetup pane
                            this.buttonItemPixelToPixelMapping.Enabled = this.buttonItemZoomIn.Enabled = this.buttonItemZoomOut.Enabled = this.buttonItemFitImage.Enabled = false;
                        }
                        else
                        {
                            bool zoomInEnabled;
                            bool zoomOutEnabled;

                            // The zoom buttons follow the pane's own ZoomInEnabled and
                            // ZoomOutEnabled flags. Fit image, pixel mapping and image window are
                            // always enabled for these two panes.
                            if (pane.TitleText == UIResources.GetString("ResultsPaneName"))
                            {
                                // The right-hand result panel is shown for the Results pane only
                                // when the current state produces detailed results.
                                this.RightHandPanelResultVisible = DoesCurrentStateCreateDetailedResults();

                                ResultsPane resultsPane = pane as ResultsPane;
                                zoomInEnabled = resultsPane.ZoomInEnabled;
                                zoomOutEnabled = resultsPane.ZoomOutEnabled;
                            }
                            else
                            {
                                QuickSetupPane quickSetupPane = pane as QuickSetupPane;
                                zoomInEnabled = quickSetupPane.ZoomInEnabled;
                                zoomOutEnabled = quickSetupPane.ZoomOutEnabled;
                            }

                            // Enable toolbar functions if the results pane is displayed
                            this.buttonItemFitImage.Enabled = true;
                            this.buttonItemPixelToPixelMapping.Enabled = true;
                            this.buttonItemImageWindow.Enabled = true;
                            this.buttonItemZoomIn.Enabled = zoomInEnabled;
                            this.buttonItemZoomOut.Enabled = zoomOutEnabled;
                        }

                        // Tree selection happens after currentPane is set, so
                        // SelectTreeViewActualPane sees the new pane.
                        if (selectTreeViewNode)
                            SelectTreeViewActualPane();

                        // A null or empty tab name leaves the pane on its current tab.
                        if (tabPageToSelect != null && !string.IsNullOrEmpty(tabPageToSelect))
                        {
                            bool result = currentPane.SetCurrentTabPageByName(tabPageToSelect);
                        }

                        // Runs after any tab change so the right-hand panel reflects the final
                        // pane and tab.
                        RightHandPanelUpdate();
                    }
                    else
                        pane.Visible = false;
                 
                    // Every dialog of every pane is hidden, including those of the pane being
                    // shown, so only the pane itself remains visible in the main panel.
                    if (pane.Dialogs != null)
                    {
                        foreach (DataManSystem.PaneDialogBase dialog in pane.Dialogs.Values)
                        {
                            dialog.Visible = false;
                        }
                    }
                }

                // PerformLayout after ResumeLayout recomputes control positions with the new
                // visible pane.
                panelMain.ResumeLayout();
                PerformLayout();

                // The save-image menu items depend on which pane is current, so they are refreshed
                // after currentPane changes.
                SetSaveImageMenuItem();
                SetSaveBurstImagesMenuItem();
            }
            finally
            {
                // Always cleared, so a later call can switch panes again.
                in_set_current_pane = false;
            }
        }

        /// <summary>
        /// Shows one dialog in place of its parent pane. Every pane is hidden, the dialog whose
        /// TitleText matches intendedDialog is made visible and becomes currentPane, and matching
        /// dialogs may be moved to the named tab. GUI settings are taken from the parent pane, not
        /// from the dialog.
        /// </summary>
        void SetCurrentDialog(IPaneCommon currentPaneControl, PaneDialogBase intendedDialog, 
                              string tabPageName, bool selectTreeViewNode)
        {
            panelMain.SuspendLayout();

            // currentPaneControl is the parent pane here, so the Quick Setup colours and script
            // menu state follow the parent.
            MainGuiSettings guiSettings = new MainGuiSettings();
            currentPaneControl.GetMainGuiSettingsOnPaneActivation(guiSettings);
            ApplyGuiSettings(guiSettings);

            // Compares the new parent with currentPane before currentPane is replaced below, so it
            // detects moving into or out of the Quick Setup pane.
            if ( (currentPaneControl is DataManSystem.QuickSetupPane) != (currentPane is DataManSystem.QuickSetupPane) )
            {
                // Crude method - if we know that this DataManSystem.PaneDialogBase is a child of the QuickSetupPane, and we're currently
                // debinding/deinitializing the pane in the main panel, we need to get the user controls right.
                // A properly refreshed splitcontainer will allow the debinding/deinitializing to work as expected (and, analogously, the
                // initializing/binding...)
                splitContainerTasks.Refresh();
            }

            // ReSharper disable LoopCanBeConvertedToQuery
            foreach (PaneBase key in panes.Values)
            // ReSharper restore LoopCanBeConvertedToQuery
            {
                PaneBase pane = key;

                // The parent pane is hidden like every other pane; only its dialog is shown.
                if (pane == currentPaneControl)
                {
                    lastPane = currentPane;

                    // currentPane holds the dialog rather than a pane while a dialog is shown, so
                    // later title comparisons and menu refreshes work on the dialog.
                    currentPane = intendedDialog;

                    // The zoom and image toolbar buttons are turned off whenever a dialog is
                    // shown, whatever its parent is.
                    pane.Visible = false;

                    // Disable toolbar functions that don't apply to results pane
                    this.buttonItemPixelToPixelMapping.Enabled = this.buttonItemZoomIn.Enabled = 
                        this.buttonItemZoomOut.Enabled = this.buttonItemFitImage.Enabled = false;
                }
                else
                {
                    pane.Visible = false;
                }

                if (pane.Dialogs != null)
                {
                    foreach (PaneDialogBase dialog in pane.Dialogs.Values)
                    {
                        // Dialogs are matched by title, not by reference, so every dialog with the
                        // same title in any pane is made visible.
                        if (dialog.TitleText.Equals(intendedDialog.TitleText))
                        {
                            dialog.Visible = true;
                            // A null tab name keeps the dialog's current tab.
                            if (tabPageName != null) dialog.SetCurrentTabPageByName(tabPageName);
                        }
                        else
                        {
                            dialog.Visible = false;
                        }
                    }
                }
            }

            RightHandPanelUpdate();

            panelMain.ResumeLayout();
            PerformLayout();

            SetSaveImageMenuItem();
            SetSaveBurstImagesMenuItem();

            // This runs after the dialog has been made visible above, because UpdateHelpPanel
            // returns early for a sender that is not visible.
            if (lastPane == null || currentPane == null ||
                lastPane.TitleText != currentPane.TitleText)
            {
                string tabName = TabNameFromTabPage(intendedDialog.CurrentTabPage);
                UpdateHelpPanel(intendedDialog.Name, intendedDialog.TitleText,
                                tabName, intendedDialog.Visible);
            }

            // Selecting the tree node comes last so it sees the dialog as currentPane.
            if ( selectTreeViewNode )
                SelectTreeViewActualPane();
        }

        /// <summary>
        /// Replaces each apostrophe and each character above 127 with a decimal character reference
        /// and copies all other characters unchanged. For example "Café's" becomes
        /// "Caf&amp;#233;&amp;#39;s".
        /// </summary>
        private string HTMLEncodeSpecialChars(string text) 
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text) 
            {
                if (c == '\'' || c > 127)
                    sb.Append(String.Format("&#{0};", (int)c));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same encoding for a StringBuilder. A first pass counts the characters to encode; when
        /// there are none, the same instance is returned without copying.
        /// </summary>
        private StringBuilder HTMLEncodeSpecialChars(StringBuilder text) 
        {
            int charsToEncode = 0;

            for (int i = 0; i < text.Length; i++)
            {
                if ( text[i] == '\'' || text[i] > 127 )
                    charsToEncode++;
            }

            if ( charsToEncode < 1 )
                return text;

            // The capacity is only an estimate: "&#39;" adds four characters and "&#8211;" adds
            // six, and StringBuilder grows beyond its capacity when needed.
            StringBuilder sb = new StringBuilder(text.Length + (charsToEncode*5));
            for ( int i = 0; i < text.Length; i++ )
            {
                char c = text[i];

                if (c == '\'' || c > 127 )
                    sb.Append(String.Format("&#{0};", (int)c));
                else
                    sb.Append(c);
            }

            return sb;
        }

        /// <summary>
        /// Replaces four named HTML entities that plain XML does not define with their numeric
        /// references, for example "&amp;ndash;" becomes "&amp;#8211;", so the text can be parsed
        /// as XML.
        /// </summary>
        private string XmlFromHtml(string html) 
        {
            string[,] replacementStrings = new string[,]
            {
                {"&ndash;", "&#8211;"},
                {"&ldquo;", "&#8220;"},
                {"&rdquo;", "&#8221;"},
                {"&circ;",  "&#710;"}
            };

            for (int i = 0; i < replacementStrings.GetLength(0); i++)
                html = html.Replace(replacementStrings[i,0], replacementStrings[i,1]);
      
            return html;
        }

        /// <summary>
        /// Builds and shows the help page for a pane or dialog and tab. It returns at once for a
        /// sender that is not visible or when HelpManager is not running. Any failure while
        /// building the page is logged and the help panel keeps its previous page.
        /// </summary>
        private void UpdateHelpPanel(string paneName, string paneNameLocalized, string tabName, bool senderVisible)
        {
            if (!senderVisible)
                return;

            if ( !HelpManager.Running)
                return;

            // Backslashes in the startup path are turned into forward slashes, so "C:\App" gives
            // "C:/App/"; the path is later reused as a file URL prefix.
            string strStartupPath = Application.StartupPath + "/";
            strStartupPath = System.Text.RegularExpressions.Regex.Replace(strStartupPath,@"\\","/");

            string curLang = CurLanguage;
            string strHelpPath = strStartupPath + curLang + "/";

            // Falls back to the English help folder when no folder exists for the current
            // language.
            if ( !Directory.Exists(strHelpPath) ) 
                strHelpPath = strStartupPath + "en/";

            string sHelpFile = strHelpPath + paneName + ".html";

            try
            {
                string xmlFilename     = "DMST_QandA.xml";
                string xslFilename     = "DMST_QandA.xsl";
                string javaScriptFilename = "ExpCollapse.js";

                // When no device is connected, the help is built for DeviceID.UNKNOWN.
                DeviceID deviceID = Cognex.GalnoRia.DataMan.Data.DeviceID.UNKNOWN;
                if (Connected)
                {
                    deviceID = mManager.DeviceID;
                }
                string devName = Cognex.GalnoRia.DataMan.UIBase.DeviceUtils.GetDeviceNameForHelp(deviceID);

                // Check for new language
                if ( loadedHelpLanguage != curLang )
                {
                    // The XML, XSL and script are cached in fields across calls and are read again
                    // only after the language changes. loadedHelpLanguage is updated only once a
                    // page has been written, so a failed build clears the caches again on the next
                    // call.
                    xmlDoc = null;
                    xslDoc = null;
                    sJavaScript = null;
                }

                StringBuilder html = new StringBuilder();
                using (StringWriter sw = new StringWriter())
                {
                    try
                    {
                        if (xmlDoc == null)
                        {
                            // The XML file is parsed only once per language; a load error is
                            // logged and rethrown to the outer handler.
                            xmlDoc = new XPathDocument(strHelpPath + xmlFilename);
                        }
                    }
                    catch (Exception e)
                    {
                        Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 
                                             Common.DebugLevel.Verbose, 
                                             // ReSharper disable NonLocalizedString
                                             "Help error: Cannot open file <" + strHelpPath + xmlFilename + ">");
                        // ReSharper restore NonLocalizedString
                        throw new Exception(e.Message, e);
                    }

                    try    
                    {
                        if (xslDoc == null)
                        {
                            xslDoc = new XmlDocument();
                            // A null resolver stops the stylesheet load from resolving external
                            // resources.
                            xslDoc.XmlResolver = null;
                            xslDoc.Load(strHelpPath + xslFilename);
                        }
                    }
                    catch (Exception e) 
                    {
                        Cognex.GalnoRia.DataMan.Utils.Debug.print(this,
                                             // ReSharper disable NonLocalizedString
                                             Common.DebugLevel.Verbose,
                                             "Help error: Cannot open file <" + strHelpPath + xslFilename + ">");
                        // ReSharper restore NonLocalizedString
                        throw new Exception(e.Message, e);
                    }

                    string ns = "http://www.w3.org/1999/XSL/Transform";
                    XPathNavigator root = xslDoc.CreateNavigator();
                    // The navigator has to reach the xsl:stylesheet root before it can reach its
                    // variable children. The four variable elements must appear in the order pane,
                    // paneLocal, platform, tab, because each is found as the next variable
                    // sibling.
                    if (!root.MoveToChild("stylesheet", ns))
                        Cognex.GalnoRia.DataMan.Utils.Debug.print(this,
                                                                    Common.DebugLevel.Verbose,
                                                                    // ReSharper disable NonLocalizedString
                                                                    "Help error: Cannot move to child stylesheet");
                        // ReSharper restore NonLocalizedString

                    if (root.MoveToChild("variable", ns))
                        root.ReplaceSelf("<xsl:variable name=\"pane\" select=\"'" + paneName + "'\"/>");
                    else
                        Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Common.DebugLevel.Verbose, 
                                                                    "Help error: Cannot move to child variable pane");
                    // paneNameLocalized is wrapped in &quot; rather than apostrophes. A localized
                    // title containing an apostrophe therefore still gives a valid XPath string
                    // literal. A title containing a double quote would not.
                    if (root.MoveToNext("variable", ns))
                        root.ReplaceSelf("<xsl:variable name=\"paneLocal\" select=\"&quot;" + paneNameLocalized + "&quot;\"/>");
                    else
                        Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Common.DebugLevel.Verbose, 
                                                                    "Help error: Cannot move to child variable paneLocal");
                    // The device name from GetDeviceNameForHelp is placed inside apostrophes as an
                    // XPath string literal.
                    if (root.MoveToNext("variable", ns))
                        root.ReplaceSelf("<xsl:variable name=\"platform\" select=\"'" + devName + "'\"/>");
                    else
                        Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Common.DebugLevel.Verbose, 
                                                                    "Help error: Cannot move to next variable platform");
                    // The tab name from TabNameFromTabPage is placed the same way; an empty tab
                    // name gives an empty literal.
                    if (root.MoveToNext("variable", ns))
                        root.ReplaceSelf("<xsl:variable name=\"tab\" select=\"'" + tabName + "'\"/>");
                    else
                        Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Common.DebugLevel.Verbose, 
                                "Help error: Cannot move to next variable tab");

                    // ReplaceSelf edits the cached xslDoc in place. Each call overwrites the same
                    // four variable elements, and the transform is compiled from the edited
                    // document on every call.
                    XslCompiledTransform xslt = new XslCompiledTransform();

                    xslt.Load(xslDoc);
                    // The transform writes the page into the StringWriter with no arguments, so
                    // only the rewritten variables pass the pane context to the stylesheet.
                    xslt.Transform(xmlDoc, null, sw);

                    StringBuilder xmlText = new StringBuilder(sw.ToString());
                    // Non-ASCII characters and apostrophes in the transform output become numeric
                    // references, so the saved page does not depend on how its bytes are decoded.
                    html = HTMLEncodeSpecialChars(xmlText);
                }

                // The stylesheet output contains this placeholder heading, which is swapped for
                // the encoded localized pane title.
                string ppaneLocal = "<h1>paneLocal</h1>";
                string paneNameLocalizedEncoded = HTMLEncodeSpecialChars(paneNameLocalized);
                html = html.Replace(ppaneLocal, "<h1>" + paneNameLocalizedEncoded + "</h1>");

                // The script is read and patched only when it is not cached, so the patching below
                // runs once per language.
                if (sJavaScript == null)
                {
                    using (FileStream fs = File.Open(strHelpPath + javaScriptFilename, FileMode.Open, FileAccess.Read))
                    {
                        if ( fs == null )
                            Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 
                                                                        Common.DebugLevel.Verbose,
                                                                        // ReSharper disable NonLocalizedString
                                                                        "Help error: Cannot open file <" + strHelpPath + javaScriptFilename + ">");
                        // ReSharper restore NonLocalizedString
                        using (StreamReader srJS = new StreamReader(fs))
                        {
                            if (srJS == null)
                                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Common.DebugLevel.Verbose,
                                                                            // ReSharper disable NonLocalizedString
                                                                            "Help error: Cannot create stream reader for javascript");
                            // ReSharper restore NonLocalizedString
                            sJavaScript = srJS.ReadToEnd();
                        }
                    }

                    // Only the quoted text right after these two assignments is encoded. The
                    // leading run of characters above '~' (code 126) is converted to numeric
                    // references, and the scan stops at the first ASCII character such as the
                    // closing quote.
                    string[] displayStrings = new string[] { "L_COLLAPSE_TEXT=\"", "L_EXPAND_TEXT=\"" };

                    foreach (string disp in displayStrings)
                    {
                        int idx = sJavaScript.IndexOf(disp);
                        idx += disp.Length;
                        int idx2 = idx;

                        // If the text starts with an ASCII character, idx2 equals idx and the
                        // script is left unchanged.
                        while (sJavaScript[idx2] > '~') { idx2++; }
                        if (idx2 > idx)
                        {
                            string text = sJavaScript.Substring(idx, idx2 - idx);
                            string unicodeText = HTMLEncodeSpecialChars(text);

                            // The run is cut out and the encoded form inserted at the same index.
                            // For example, a three-character non-ASCII run is replaced by three
                            // "&#NNNN;" references.
                            sJavaScript = sJavaScript.Remove(idx, idx2 - idx);
                            sJavaScript = sJavaScript.Insert(idx, unicodeText);
                        }
                    }
                }

                // Inlines the script: a tag such as <script src="ExpCollapse.js"></script> becomes
                // <script>…code…</script>, so the temporary page does not need the script file
                // beside it.
                string sRemoveJS = "src=\"" + javaScriptFilename + "\">";
                html = html.Replace(sRemoveJS, ">" + sJavaScript);

                string fileSpace = "file:" + (strHelpPath.Length > 1 &&
                                              strHelpPath[1] == ':' ?
                                              "//localhost/" + strHelpPath.Substring(0, 1) + "|" + strHelpPath.Substring(2) :
                                              strHelpPath);

                System.Text.RegularExpressions.MatchCollection matches = 
                    System.Text.RegularExpressions.Regex.Matches(html.ToString(),
                                                                 "(images/[a-zA-Z0-9_]+(.gif|.jpg)|qanda.css)");

                // Inserts from the last match back to the first, so inserting text does not shift
                // the indices of matches still to be handled.
                for (int i = matches.Count - 1; i >= 0; --i)
                    html = html.Insert(matches[i].Index, fileSpace);

                html = html.Insert(0, "<html>");
                html = html.Insert(html.Length, "</html>");

                // The page goes to a new temporary file each time.
                sHelpFile = Path.GetTempFileName();

                // UTF-8 bytes are written directly; after the encoding above the page text is
                // mostly ASCII.
                byte[] htmlStringAsBytes = Encoding.UTF8.GetBytes(html.ToString());
                File.WriteAllBytes(sHelpFile, htmlStringAsBytes);

                loadedHelpLanguage = curLang;

                HelpManager.NavigateTo(sHelpFile);
            }
            catch (Exception e)
            {
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, Common.DebugLevel.Verbose, e);
            }

            return;
        }

        #endregion private methods

        #region protected methods
        #region public methods
        /// <summary>
        /// Reacts to a tab change in a pane or dialog by refreshing the script menu state and, when
        /// both a name and a title are known, the help page for the new tab. Senders that are
        /// neither PaneBase nor PaneDialogBase leave name and title empty, so help is not updated
        /// for them.
        /// </summary>
        private void Manager_TabIndexChanged(object sender, EventArgs e)
        {
            string pane = string.Empty;
            string title = string.Empty;
            string tabName = string.Empty;

            if ( sender is DataManSystem.PaneBase )
            {
                DataManSystem.PaneBase newSender = sender as DataManSystem.PaneBase;

                pane = newSender.Name;
                title = newSender.TitleText;
                tabName = TabNameFromTabPage(newSender.CurrentTabPage);
            }
            else if ( sender is DataManSystem.PaneDialogBase )
            {
                DataManSystem.PaneDialogBase newSender = sender as DataManSystem.PaneDialogBase;

                pane = newSender.Name;
                title = newSender.TitleText;
                tabName = TabNameFromTabPage(newSender.CurrentTabPage);
            }

            // Script menu items follow the sender's own user-script setting whenever the sender
            // supports script file operations.
            if (sender is IScriptFileOperation)
            {
                ApplyScriptingGuiSettings((sender as IScriptFileOperation).GetUserScriptSettingEnabled());
            }

            // The visibility check inside UpdateHelpPanel means a tab change in a hidden pane does
            // not replace the help page.
            if (pane.Length > 0 && title.Length > 0)
                UpdateHelpPanel(pane, title, tabName, ((Control)sender).Visible);
        }

        /// <summary>
        /// The status strip's sizing grip is hidden only when the form's bounds equal
        /// MaximizedBounds, and shown at any other size.
        /// </summary>
        private void FormMain_Resize(object sender, EventArgs e)
        {
            if (Bounds.Equals(MaximizedBounds))
                statusStrip.SizingGrip = false;
            else
                statusStrip.SizingGrip = true;
        }
        /// <summary>
        /// Centres every visible control in panelMain horizontally, except panes and dialogs whose
        /// RecommendedDockStyle is not None. AutoScroll is off while Left is set and turned back on
        /// afterwards.
        /// </summary>
        private void FormMain_Layout(object sender, LayoutEventArgs e)
        {
            // This is required to fix a problem where panelMain.AutoScrollPosition keeps the value we set for .Left.
            // For Visual Studio designer support, we don't want to disable AutoScroll in the UI, it's enabled by default.
            // Thus, we only disable it for the sake of custom .Left positions.
            SuspendLayout();
            panelMain.AutoScroll = false;

            foreach (Control control in panelMain.Controls)
	        {
                if (control.Visible)
                {
                    // Controls that are neither panes nor dialogs are always centred.
                    bool hasCustomDockStyle = false;
                    if (control is DataManSystem.PaneDialogBase)
                    {
                        hasCustomDockStyle = (control as DataManSystem.PaneDialogBase).RecommendedDockStyle != DockStyle.None;
                    }
                    else if (control is DataManSystem.PaneBase)
                    {
                        hasCustomDockStyle = (control as DataManSystem.PaneBase).RecommendedDockStyle != DockStyle.None;
                    }

                    if (!hasCustomDockStyle)
                    {
                        int center;
                        // With the left dock visible, centring uses panelMain's width, for example
                        // (800 - 400) / 2 = 200.
                        if (leftSandBarDock.Visible)
                        {
                            center = (panelMain.Width - control.Width) / 2;
                        }
                        else
                        {
                            // Otherwise the basic-view and help bars are taken off the client
                            // width, for example (1200 - 250 - 300 - 400) / 2 = 125.
                            center = (ClientSize.Width - containerBarBasicView.Width - containerBarHelp.Width - control.Width) / 2;
                        }
                        control.Left = center;
                    }
                }
	        }

            panelMain.AutoScroll = true;
            ResumeLayout();
        }
        /// <summary>
        /// Decides whether and how the window closes. A running process monitor blocks closing.
        /// Unsaved parameters prompt the user to apply, discard or cancel. Otherwise form state and
        /// language are saved, help is disposed and a connected device is disconnected
        /// synchronously before the manager is disposed.
        /// </summary>
        private void FormMain_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A close already cancelled by an earlier handler only pumps messages and returns.
            if (e.Cancel)
            {
                Application.DoEvents();
                return;
            }

            if ( Connected )
            {
                // While the process monitor runs, the user is told and the close is cancelled.
                if (mManager.ProcessMonitorEnabled)
                {
                    mMainGuiManager.ShowMessageBox(UIResources.GetString("MessageBoxOnProcessMonitorClose"),
                                                   UIResources.GetString("MessageBoxErrorCaption"));
                    e.Cancel = true;
                    Application.DoEvents();

                    return;
                }
            }

            webBrowserHelp.Focus();

            DialogResult result = DialogResult.No;
            if (Connected)
            {
                if (mManager.AnyParameterChanges)
                {
                    result = mMainGuiManager.ShowMessageBox(this,
                                                            UIResources.GetString("MessageBoxApplySettings"),
                                                            UIResources.GetString("MessageBoxApplySettingsCaption"),
                                                            MessageBoxButtons.YesNoCancel,
                                                            MessageBoxIcon.Question);
                    // Yes cancels this close and starts applying the settings;
                    // applyOnClosing_Completed later saves state and closes the window.
                    if (result == DialogResult.Yes)
                    {
                        e.Cancel = true;
                        // The apply worker is created and subscribed once and then reused, so
                        // repeated close attempts do not attach the completion handler more than
                        // once.
                        if (lastApplyWorker == null)
                        {
                            lastApplyWorker = mManager.GetApplyWorker();
                            lastApplyWorker.Completed += applyOnClosing_Completed;
                        }
                        lastApplyWorker.StartWorker();

                        HelpManager.Dispose();
                        // The apply's end closes the window after this handler: run in the DoEvents below, its
                        // Application.Exit would post the quit message that this DoEvents then takes (Mono).
                        return;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // Cancel keeps the window open with nothing saved.
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // No discards the changes: state is saved, help is disposed and the device
                        // is disconnected, and WaitForFinish blocks until the disconnect has run.
                        SaveFormState();
                        SaveLanguageSetting();

                        HelpManager.Dispose();

                        // Shut down the system cleanly
                        ManagerBase.DisconnectWorker disconnectWorker = mManager.GetDisconnectWorker();
                        disconnectWorker.StartWorker();
                        disconnectWorker.WaitForFinish();
                    }
                }
                else
                {
                    // Same shutdown when the device is connected but nothing has changed.
                    SaveFormState();
                    SaveLanguageSetting();

                    HelpManager.Dispose();
                        
                    // Shut down the system cleanly
                    ManagerBase.DisconnectWorker disconnectWorker = mManager.GetDisconnectWorker();
                    disconnectWorker.StartWorker();
                    disconnectWorker.WaitForFinish();
                }
            }
            // We aren't connected, so just exit
            else
            {
                // Without a connection only the form state, language and help are dealt with.
                SaveFormState();
                SaveLanguageSetting();

                HelpManager.Dispose();
            }
            

            // Stops the COM port search of the discovery manager for every close that gets this
            // far.
            if ( mMainGuiManager != null )
                mMainGuiManager.DiscoveryManager.StopSearchingAvailableComPorts();

            // Clearing mInitialized makes CheckOrProcessFilesDraggedToApp reject drops from now
            // on.
            this.mInitialized = false;
            Application.DoEvents();
        
            // The manager is disposed only after any disconnect above has finished.
            if (mManager != null && result == DialogResult.No)
                mManager.Dispose();
        }
        #endregion  public methods

        #endregion protected methods

        #region public methods
        #region private methods
        /// <summary>
        /// Finishes a close that was deferred for an apply. Unhandled exceptions are ignored during
        /// teardown. AnyParameterChanges is cleared so that when Close runs FormMain_FormClosing
        /// again it takes the no-changes path instead of asking again; the manager is then disposed
        /// and released.
        /// </summary>
        private void applyOnClosing_Completed(object sender, EventArgs e)
        {
            SaveFormState();
            SaveLanguageSetting();

            UnhandledExceptionHandler.IgnoreExceptions = true;
            if (mManager != null)
                mManager.AnyParameterChanges = false;

            Close();
            Application.Exit();

            if ( mManager != null )
            {
                mManager.Dispose();
                mManager = null;
            }
        }
        #endregion private methods

        #region IFileDragDestination Members

        /// <summary>
        /// Two-phase drop handler: with doProcessing false it only reports whether the files would
        /// be accepted, and with true it acts on them, usually after a confirmation. All files must
        /// share one type, so a mixed drop is reported as Other and rejected.
        /// </summary>
        public bool CheckOrProcessFilesDraggedToApp(string[] filePaths, bool doProcessing)
        {
            // An empty array is rejected.
            if (filePaths.Length <= 0)
                return false;

            // Drops are refused unless a device is connected, the form is initialized and no
            // message box is showing.
            if (!(this.Connected && this.mInitialized && !this.mMainGuiManager.ShowingAMessageBox))
                return false;

            DroppedFileContainer filesDropped = new DroppedFileContainer(filePaths);

            switch (filesDropped.GetCommonFileType())
            {
                #region Image file(s) dropped
                // Images are accepted only in internal trigger mode, and several at once only when
                // UploadMultipleFiles is set. A null trigger parameter counts as the wrong mode.
                case DroppedFileType.ImageFileOnly:
                    // May upload only single image file at a time.
                    if (filePaths.Length > 1 &&
                        false == Program.MainGuiManager.UploadMultipleFiles)
                        return false;

                    // May upload only in Internal Trigger mode.
                    bool correctTriggerMode = triggerTypeParameter != null && triggerTypeParameter.Value == (int)Commands016.TriggerMode.Internal;
                    if (!correctTriggerMode)
                        return false;

                    if (doProcessing)
                    {
                        // Several images go through UploadImages and a single image through
                        // LoadImage; each dropped file is then passed to DragDropGarbageCollect.
                        if (filePaths.Length > 1)
                        {
                            UploadImages(filePaths);
                            foreach (string fileName in filePaths)
                            {
                                Viewer.DragDropGarbageCollect(fileName);
                            }
                            return true;
                        }
                        else
                        {
                            LoadImage(filePaths[0]);
                            Viewer.DragDropGarbageCollect(filePaths[0]);
                            return true;
                        }
                    }

                    return true;
                #endregion

                #region Config file dropped
                // Config files are accepted one at a time and opened only after a Yes answer; the
                // default button is No, so pressing Enter declines.
                case DroppedFileType.ConfigFileOnly:
                    if (filePaths.Length > 1)
                        return false;

                    if (!doProcessing)
                        return true;

                    if (mMainGuiManager.ShowMessageBox(this,
                                                       UIResources.GetString("DragDropConfirmConfig"),
                                                       UIResources.GetString("MenuButtonItemOpenConfig"),
                                                       MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                        == DialogResult.Yes)
                    {
                        OpenConfig(filePaths[0]);
                        return true;
                    }
                    return false;
                #endregion

                #region format file dropped
                // Format files follow the same single-file, default-No confirmation and are passed
                // to RestoreDevice.
                case DroppedFileType.FormatFileOnly:
                    if (filePaths.Length > 1)
                        return false;

                    if (!doProcessing)
                        return true;

                    if (mMainGuiManager.ShowMessageBox(this,
                                                       UIResources.GetString("DragDropConfirmConfig"),
                                                       UIResources.GetString("MenuButtonItemRestoreDevice"),
                                                       MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                        == DialogResult.Yes)
                    {
                        RestoreDevice(filePaths[0]);
                        return true;
                    }
                    return false;
                #endregion

                #region Firmware file dropped
                // Firmware updates need both the confirmation and an apply prompt that is not
                // cancelled before UpdateFirmware runs.
                case DroppedFileType.FirmwareFileOnly:
                    if (filePaths.Length > 1)
                        return false;

                    if (!doProcessing)
                        return true;

                    if (mMainGuiManager.ShowMessageBox(this,
                                                       UIResources.GetString("DragDropConfirmFirmware"),
                                                       UIResources.GetString("ProgressDialogCaption"),
                                                       MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                        == DialogResult.Yes)
                    {
                        if (ShowApplyMessageBox() != DialogResult.Cancel)
                        {
                            UpdateFirmware(filePaths[0]);
                            return true;
                        }
                    }

                    return false;
                #endregion

                #region License file dropped

                // License uploads use the same two prompts as firmware before UploadLicense runs.
                case DroppedFileType.LicenseFileOnly:
                    if (filePaths.Length > 1)
                        return false;

                    if (!doProcessing)
                        return true;

                    if (mMainGuiManager.ShowMessageBox(this,
                                                       UIResources.GetString("DragDropConfirmLicense"),
                                                       UIResources.GetString("UploadLicenseDialogName"),
                                                       MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                        == DialogResult.Yes)
                    {
                        if (ShowApplyMessageBox() != DialogResult.Cancel)
                        {
                            UploadLicense(filePaths[0]);
                            return true;
                        }
                    }
    
                    return false;

#endregion
                // Unknown or mixed file types are always rejected.
                case DroppedFileType.Other:
                default:
                    return false;
            }
        }
        #endregion //IFileDragDestination Members
        #endregion public methods
    }
}
