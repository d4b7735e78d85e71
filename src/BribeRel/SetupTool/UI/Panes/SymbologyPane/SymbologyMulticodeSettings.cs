/*
 * A Windows Forms tab page that shows the reader's multicode settings and keeps them in step with
 * the parameter objects supplied by a ManagerBase. Init looks up each parameter by its path, hides
 * the panel of any parameter that is missing, registers table-view nodes and subscribes to
 * ValueChanged; UnInit detaches the same handlers. Data moves both ways: parameter ValueChanged
 * handlers copy values into the controls, and Enter, Leave, MouseUp, CheckedChanged and button
 * events write control values back. The sorting list shows the "|"-separated sort expression as
 * localized text, and the four reverse flags choose each row's direction. InitSortTerms depends on
 * fields that Init sets, and SetLanguage calls it again on each language change.
 */
#pragma warning disable 1634, 1691
namespace BribeRel.SetupTool.UI.Panes.SymbologyPane
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using Cognex.GalnoRia.DataMan.Utils;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;
    using UI = Cognex.GalnoRia.DataMan.UI;
    using Business = Cognex.GalnoRia.DataMan.Business;

    /// <summary>
    /// Implements the Multicode setup panel.
    /// </summary>
    public class SymbologyMulticodeSettings : PaneTabPageBase
    {
        /// <summary>
        /// Sets the size of every sort array and the number of rows the list box holds.
        /// ParseSortExpression throws FormatException when an expression has more terms than this.
        /// </summary>
        private const int numSortCategories = 4;

		/// <summary>
		/// Each parameter field stays null when the manager returns nothing for its path. A null
		/// field hides the matching controls and makes every handler below skip that parameter.
		/// </summary>
		IntegerParameter numberOfCodesParameter; // core parameter value
		BooleanParameter allowPartialResultsParameter; // core parameter value
        /// <summary>
        /// Shown only when the 1D maximum parameter also exists, in both Init and
        /// paramToSubscribe_ValueChanged.
        /// </summary>
        BooleanParameter allowIdenticalSymbolsParameter;
		IntegerParameter maxNumberofDMParameter; // core parameter value
        IntegerParameter maxNumberofQRParameter; // core parameter value
        IntegerParameter maxNumberofDotCodeParameter; // core parameter value
        IntegerParameter maxNumberof1dBarcodeParameter; // core parameter value
		TextParameter sortExpressionParameter; // core parameter value

        //-----------------------------------------------
        string[,] localizedSortTerms = new string[numSortCategories, 2]; // [i, 0] is given term. [i, 1] is reverse term.
        /// <summary>
        /// The exact tokens written into and read from the sort expression. Index i here matches
        /// row i of localizedSortTerms and entry i of reverseParametersDefaultOrder: 0 symbology, 1
        /// image order, 2 top to bottom, 3 left to right.
        /// </summary>
        string[] readerSortTerms = new string[numSortCategories];
        /// <summary>
        /// The constructor creates these labels hidden and disabled. Init uses them only as
        /// captions for the four reverse-flag TableViewBooleanNodes, in the same category order.
        /// </summary>
        Label[] labelReaderSortTerms = new Label[numSortCategories];
        /// <summary>
        /// Reverse flags in fixed category order, filled at the end of Init. ParseSortExpression
        /// looks up a category index here to find which flag belongs to a list row.
        /// </summary>
        BooleanParameter[] reverseParametersDefaultOrder = new BooleanParameter[numSortCategories];
        /// <summary>
        /// The same reverse flags, reordered to match the list box rows. buttonReverse_Click
        /// toggles the entry at the selected row, so the move buttons and ParseSortExpression must
        /// keep this list in step with the rows.
        /// </summary>
        List<BooleanParameter> reverseParametersCurrentOrder = new List<BooleanParameter>(numSortCategories);

        BooleanParameter reverseSymbologyParameter; // no core UI representation, so no direct linking to label
        BooleanParameter reverseImageOrderParameter; // "
        BooleanParameter reverseTopToBottomParameter; // "
        BooleanParameter reverseLeftToRightParameter; // "
        /// <summary>
        /// Read at the end of Init and used only by SetLanguage to choose the title of the 1D group
        /// box.
        /// </summary>
        EnumerationParameter masterSlaveModeParameter;
        //-----------------------------------------------

		// Paths to parameters accessed by this pane
        string numberOfCodesPathId		        = "/Decoder/Number of codes";
        string allowPartialResultsPathId        = "/Decoder/Allow partial results";
		string allowIdenticalSymbolsPathId		= "/Decoder/Identical symbols";
		string maxNumberofDMPathId		        = "/Data Matrix/Decoder/Number of codes";
        /// <summary>
        /// Replaced and initialized in Init. SetLanguage uses it for the second group box's label,
        /// and InitSortTerms uses it to decide which optional symbology names join the symbology
        /// sort term.
        /// </summary>
        QRCodeParameters qrParams = new QRCodeParameters();	
        string maxNumberofQRPathId		        = "/QR/Decoder/Number of codes";
        string maxNumberofDotCodePathId         = "/DotCode/Decoder/Number of codes";
        string maxNumberof1dBarcodePathId       = "/1D Barcode/Decoder/Number of codes";
        string sortExpressionPathId		        = "/Decoder/Code sorting/Sort expression";
        string reverseSymbologyPathId           = "/Decoder/Code sorting/Symbology/Reverse";
        string reverseImageOrderPathId          = "/Decoder/Code sorting/Image order/Reverse";
        string reverseTopToBottomPathId         = "/Decoder/Code sorting/Position (top to bottom)/Reverse";
        string reverseLeftToRightPathId         = "/Decoder/Code sorting/Position (left to right)/Reverse";
        /// <summary>
        /// Path of the mode parameter that SetLanguage checks when choosing the 1D group title.
        /// </summary>
        string masterSlaveModePathId = "/Communication/Protocols/MST/Mode";

		/// <summary>
		/// Initialize pane.
		/// </summary>
		public SymbologyMulticodeSettings()
		{
			// Builds the controls first, then four caption labels that share one location and
			// size. They are never made visible here, so their positions have no visible effect.
			InitializeComponent();
			for (int i = 0; i < numSortCategories; i++)
			{
				labelReaderSortTerms[i] = new Label();
				labelReaderSortTerms[i].AutoSize = true;
				labelReaderSortTerms[i].Enabled = false;
				labelReaderSortTerms[i].Location = new System.Drawing.Point(26, 30);
				labelReaderSortTerms[i].Name = "labelReaderSortTerms" + i.ToString();
				labelReaderSortTerms[i].Size = new System.Drawing.Size(62, 13);
				labelReaderSortTerms[i].TabIndex = 0;
				labelReaderSortTerms[i].Text = "";
				labelReaderSortTerms[i].Visible = false;
			}
		}
 
        /// <summary>
        /// Builds the localized and reader sort terms and relabels the caption labels. If a sort
        /// expression parameter exists, it then re-parses the expression into the list box. It
        /// reads maxNumberofDMParameter, maxNumberof1dBarcodeParameter and qrParams, so it gives a
        /// different symbology term before and after Init sets them.
        /// </summary>
        private void InitSortTerms()
        {
            // Create local priority sort term lists.
            List<string> localizedSymbologiesSortTermList = new List<string>();
            // Three cases pick the symbology names. With no DM parameter, only the 1D name is
            // used. With DM but no 1D parameter, the DM and QR names are used. With both, the list
            // starts DM, QR, adds optional names when the QR setup parameters expose them, and
            // puts the 1D name before the optional DotCode name.
            if (maxNumberofDMParameter == null)
            {
                localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("sortSymbology1D"));
            }
            else if (maxNumberof1dBarcodeParameter == null)
            {
                localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("gbDataMatrix"));
                localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("gbQR"));
            }
            else
            {
                localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("gbDataMatrix"));
                localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("gbQR"));
                QRCodeReadSetupParameters symLocSuppParams = qrParams.GetParametersForCurrentSetup();
                if (symLocSuppParams.maxiCodeEnabledParameter != null)
                {
                    localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("gbMaxiCode"));
                }
                if (symLocSuppParams.aztecCodeEnabledParameter != null)
                {
                    localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("gbAztecCode"));
                }
                localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("sortSymbology1D"));
                if (symLocSuppParams.dotCodeEnabledParameter != null)
                {
                    localizedSymbologiesSortTermList.Add(UI.Resources.UIResources.GetString("gbDotCode"));
                }
            }

            // A reversed copy gives the reverse text for row 0. For example, names A, B, C give
            // "A,B,C" forward and "C,B,A" reversed.
            List<string> localizedSymbologiesReverseSortTermList = new List<string>(localizedSymbologiesSortTermList);
            localizedSymbologiesReverseSortTermList.Reverse();

            // Row 0 is a comma-joined string. FormatSortExpression matches list items against
            // these exact strings, so the list text must come from this array.
            localizedSortTerms[0, 0] = string.Join(",", localizedSymbologiesSortTermList.ToArray());
            localizedSortTerms[0, 1] = string.Join(",", localizedSymbologiesReverseSortTermList.ToArray());
            localizedSortTerms[1, 0] = UI.Resources.UIResources.GetString("sortImageOrder");
            localizedSortTerms[1, 1] = UI.Resources.UIResources.GetString("sortImageOrderReverse");
           localizedSortTerms[2, 0] = UI.Resources.UIResources.GetString("sortPositionTopToBottom");
            localizedSortTerms[2, 1] = UI.Resources.UIResources.GetString("sortPositionBottomToTop");
            localizedSortTerms[3, 0] = UI.Resources.UIResources.GetString("sortPositionLeftToRight");
            localizedSortTerms[3, 1] = UI.Resources.UIResources.GetString("sortPositionRightToLeft");

            // Create reader priority sort term lists.
            readerSortTerms[0] = UI.Resources.UIResources.GetString("sortSymbologyEnglish");
            // These resource strings are the tokens ParseSortExpression searches for and
            // FormatSortExpression writes back. They must differ from each other for the index
            // lookups to find the right category.
            readerSortTerms[1] = UI.Resources.UIResources.GetString("sortImageOrderEnglish");
            readerSortTerms[2] = UI.Resources.UIResources.GetString("sortPositionTopToBottomEnglish");
            readerSortTerms[3] = UI.Resources.UIResources.GetString("sortPositionLeftToRightEnglish");


            // Update labels to display current language.
            labelReaderSortTerms[0].Text = localizedSortTerms[0, 0];
            // Caption labels always show the forward term, whatever the current reverse flag is.
            labelReaderSortTerms[1].Text = localizedSortTerms[1, 0];
            labelReaderSortTerms[2].Text = localizedSortTerms[2, 0];
            labelReaderSortTerms[3].Text = localizedSortTerms[3, 0];

            // Update current sort term list.
            if (sortExpressionParameter != null)
            {
                try
                {
                    // Saved before Items.Clear, which drops the selection.
                    int selectedIndex = listBoxSortingPriority.SelectedIndex;
                    // Parsing happens before Clear. If it throws, the list box keeps its old
                    // items.
                    string[] newList = ParseSortExpression(sortExpressionParameter.ValueString);
                    listBoxSortingPriority.Items.Clear();
                    if (newList != null)
                    {
                        listBoxSortingPriority.Items.AddRange(newList);
                    }
                    // A saved index of -1 also passes this test, so an empty selection stays
                    // empty.
                    if (selectedIndex < listBoxSortingPriority.Items.Count)
                    {
                        listBoxSortingPriority.SelectedIndex = selectedIndex;
                    }
                }
                catch (FormatException e)
                {
                    // Reached only when the expression holds more than four terms. The error is
                    // logged and the list stays as it was.
                    Debug.print(this, 3, (Exception)e);
                }

                // Runs even after a parse failure, so the buttons reflect whatever row is now
                // selected.
                InitSortingButtonState();
            }
        }


		/// <summary>
		/// Sets language for this object.
		/// </summary>
		public override void SetLanguage()
		{
			// Sets every caption from the resource strings for the current language.
			Text = UI.Resources.UIResources.GetString("tcSymbologyMulticode");
			labelNumberOfCodes.Text = UI.Resources.UIResources.GetString("scNumberOfCodes");
            checkBoxAllowPartialResults.Text = UI.Resources.UIResources.GetString("cbAllowPartialResults");
            checkBoxAllowIdenticalSymbols.Text = UI.Resources.UIResources.GetString("cbAllowIdenticalSymbols");
            groupBoxMultiCodeDM.Text = UI.Resources.UIResources.GetString("gbDataMatrix");
            // The QR group title comes from qrParams, so it follows the current QR setup and not a
            // fixed resource key.
            groupBoxMultiCodeQR.Text = qrParams.GetLabelForCurrentSetup();
            groupBoxMulticodeDotCode.Text = UI.Resources.UIResources.GetString("gbDotCode");
            // The plain 1D title is used when the manager has the parallel-protocol feature key or
            // the mode parameter exists. Otherwise the stacked title is used.
            if ((mManager != null && mManager.HasFeatureKeys(Business.FeatureKey.CommProtParallel)) ||
                masterSlaveModeParameter != null)
            {
                groupBoxMultiCode1dBarcode.Text = UI.Resources.UIResources.GetString("gb1DBarcode");
            }
            else
            {
                groupBoxMultiCode1dBarcode.Text = UI.Resources.UIResources.GetString("gb1DBarcodeStacked");
            }

            labelMultiCodeDM.Text = UI.Resources.UIResources.GetString("scMaxNumberOfCodes");
            labelMultiCodeQR.Text = UI.Resources.UIResources.GetString("scMaxNumberOfCodes");
            labelMultiCodeDotCode.Text = UI.Resources.UIResources.GetString("scMaxNumberOfCodes");
            labelMultiCode1DStackedPostal.Text = UI.Resources.UIResources.GetString("scMaxNumberOfCodes");
            groupBoxSortingPriority.Text = UI.Resources.UIResources.GetString("gbSortingPriority");
            buttonMoveUp.Text = UI.Resources.UIResources.GetString("btnMoveUp");
            buttonMoveDown.Text = UI.Resources.UIResources.GetString("btnMoveDown");
            buttonReverse.Text = UI.Resources.UIResources.GetString("btnReverse");
            // Rebuilds the sort terms last, so the list box items and caption labels switch to the
            // new language too.
            InitSortTerms();
        }

        /// <summary>
        /// Enables Up except on the first row and Down except on the last. With no selection (-1)
        /// both buttons keep their previous state.
        /// </summary>
        private void InitSortingButtonState()
        {
            int curIndex = listBoxSortingPriority.SelectedIndex;
            if (curIndex >= 0)
            {
                this.buttonMoveUp.Enabled = listBoxSortingPriority.SelectedIndex > 0;
                // GetLength(0) is 4, so Down is disabled only on row 3.
                this.buttonMoveDown.Enabled = listBoxSortingPriority.SelectedIndex < this.localizedSortTerms.GetLength(0) - 1;
            }
        }

        /// <summary>
        /// Runs on the background thread started by ParseSortExpression. It polls AcceptValues up
        /// to 1000 times with a 10 ms sleep each, about ten seconds at most, then writes the
        /// normalized expression.
        /// </summary>
        private void SendSortExpression(object objSortExpression)
        {
            // note: SetupTool hangs here when trigger falls while sorting is in progress. So send this in the background.

            string strSortExpression = objSortExpression as string;
            // introduced delay required by DatamanLibrary.
            for (int msWaited = 0; msWaited < 1000; msWaited++)
            {
                if (sortExpressionParameter.AcceptValues == true)
                {
                    break;
                }
                Thread.Sleep(10);
            }
            // Forced to true whether the loop ended because AcceptValues became true or because
            // the polling ran out.
            sortExpressionParameter.AcceptValues = true;
            sortExpressionParameter.ValueString = strSortExpression;
        }

        /// <summary>
        /// Turns a sort expression into four list rows. It splits on "|", fills empty or unknown
        /// slots with unused reader terms, writes the normalized expression back when it differs,
        /// and replaces each recognized term with its localized forward or reverse text. Example:
        /// an expression naming readerSortTerms[2] then readerSortTerms[0] gives slots [2, 0, null,
        /// null]. The null slots are filled with terms 1 and 3 in reader order, and the result is
        /// sent back. Row 0 then shows localizedSortTerms[2, 0] or [2, 1], depending on the
        /// top-to-bottom reverse flag.
        /// </summary>
        private string[] ParseSortExpression(string sortExpression)
        {
            string[] sortList = new string[numSortCategories];

            // Read sort terms from expression.
            if (sortExpression != null)
            {
                // The pattern matches runs of characters other than "|". Empty segments such as
                // those in "a||b" produce no match, so that input yields two terms.
                Regex splitter = new Regex("[^\\|]+");
                MatchCollection matches = splitter.Matches(sortExpression);
                // Checked before any slot is written, so a long expression leaves nothing
                // half-filled.
                if (matches.Count > numSortCategories)
                {
                    // There are too many sort categories in this expression. Bail out.
                    throw new FormatException("Too many sort categories");
                }
                for (int i = 0; i < matches.Count; i++)
                {
                    sortList[i] = matches[i].Value;
                }
            }

            // Remove duplicates if there are any.
            ArrayList remainingSortTermsList = new ArrayList(readerSortTerms);
            // Removes each term already present from the pool of unused terms. ArrayList.Remove
            // takes out one occurrence and ignores null or unknown text.
            for (int i = 0; i < sortList.GetLength(0); i++)
            {
                remainingSortTermsList.Remove(sortList[i]);
            }
            for (int i = 0; i < sortList.GetLength(0); i++)
            {
                // GetLowerBound(0) is 0, so this asks whether Array.IndexOf returned -1: the slot
                // is null or not a reader term. Only such slots are replaced, in slot order, until
                // the pool is empty.
                if (Array.IndexOf(readerSortTerms, sortList[i]) < readerSortTerms.GetLowerBound(0) && remainingSortTermsList.Count > 0)
                {
                    sortList[i] = remainingSortTermsList[0] as string;
                    remainingSortTermsList.RemoveAt(0);
                }
            }

            // write back corrected sort expression to sensor if needed
            string newSortExpression = "";
            // Joins the slots with "|". A null slot adds no text, but the separator is still added
            // before it when text precedes it.
            foreach (string sort_cat in sortList)
            {
                if (newSortExpression.Length > 0)
                {
                    newSortExpression += "|";
                }
                newSortExpression += sort_cat;
            }
            // Writes back only when normalization changed the text. Parsing the normalized string
            // again gives the same text, so the write-back does not repeat.
            if (newSortExpression != sortExpression)
            {
                // The write runs on a background thread, as the note in SendSortExpression
                // explains. Background threads do not keep the process alive on exit.
                Thread t = new Thread(new ParameterizedThreadStart(this.SendSortExpression));
                t.IsBackground = true;
                t.Name = "Send Sort Expression";
                t.Start(newSortExpression);
            }

            // set reverse checkbox parameters to match current sort expression
            for (int i = 0; i < sortList.GetLength(0); i++)
            {
                // Finds the category of each slot so the right reverse flag can move to that row.
                int index = Array.IndexOf(readerSortTerms, sortList[i]);
                // The Count check skips this step while reverseParametersCurrentOrder is still
                // empty, which it is during the first Init until the flags are added after
                // InitSortTerms. Those rows then keep the reader term text.
                if (index >= readerSortTerms.GetLowerBound(0) && i < reverseParametersCurrentOrder.Count && index < reverseParametersDefaultOrder.GetLength(0))
                {
                    // Keeps the reverse list aligned with the row order that was just parsed.
                    reverseParametersCurrentOrder[i] = reverseParametersDefaultOrder[index];
                    if (reverseParametersCurrentOrder[i] != null)
                    {
                        // A true flag selects column 1, the reverse text, so the row shows the
                        // direction currently set on the reader.
                        sortList[i] = localizedSortTerms[index, (reverseParametersCurrentOrder[i].Value ? 1 : 0)];
                    }
                }
            }

            return sortList;
        }

        /// <summary>
        /// Builds the sort expression from the list box rows. It maps each row back to its reader
        /// term by matching either the forward or reverse localized text. Direction is not part of
        /// the expression, because the reverse parameters carry it. Rows that match no term are
        /// left out.
        /// </summary>
        private string FormatSortExpression()
        {
            string sortExpression = "";
            // The same lock guards the parse handler and the move and reverse buttons. It
            // serializes only these blocks; it does not marshal work onto the UI thread.
            lock (listBoxSortingPriority)
            {
                foreach (object item in listBoxSortingPriority.Items)
                {
                    string itemStr = item as string;
                    if (itemStr != null)
                    {
                        for (int j = 0; j < localizedSortTerms.GetLength(0); j++)
                        {
                            if (itemStr == localizedSortTerms[j, 0] || itemStr == localizedSortTerms[j, 1])
                            {
                                if (sortExpression.Length > 0)
                                {
                                    sortExpression += "|";
                                }
                                sortExpression += readerSortTerms[j];
                                break;
                            }
                        }
                    }
                }
            }
            return sortExpression;
        }

        /// <summary>
        /// Init support for parameters.
        /// </summary>
        /// <param name="parentManager">Implementation of <see cref="ManagerBase"/> interface.</param>
        public void Init(ManagerBase parentManager)
        {
            // Stores the manager that every lookup below and the visibility handler use.
            mManager = parentManager;

            // A fresh list is built on each Init. The base class is given the parameters shown on
            // this pane through it.
            mContentParameters = new ArrayList();
            mContentParameters.Clear();
            ClearTableViewNodes();
            // Root header for the table view. Each parameter found below adds its own nodes after
            // it.
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            //
            // Overall settings.
            //
            maxNumberofDMParameter = (IntegerParameter)mManager.CurrentParameter(maxNumberofDMPathId);
            // Each cast assumes the parameter at the path has that type. A null result means the
            // reader has no such parameter, and the matching panel is hidden below.
            maxNumberofQRParameter = (IntegerParameter)mManager.CurrentParameter(maxNumberofQRPathId);
            maxNumberofDotCodeParameter = (IntegerParameter)mManager.CurrentParameter(maxNumberofDotCodePathId);
            maxNumberof1dBarcodeParameter = (IntegerParameter)mManager.CurrentParameter(maxNumberof1dBarcodePathId);

            // Recreated on each Init so the QR labels and the optional symbology checks in
            // InitSortTerms reflect this manager.
            qrParams = new QRCodeParameters();
            qrParams.Init(mManager);

            //
            // MultCode parameters.
            //
            if (maxNumberofDMParameter != null || maxNumberofQRParameter != null || maxNumberofDotCodeParameter != null || maxNumberof1dBarcodeParameter != null)
            {
                // The overall count and partial-result options are looked up only when at least
                // one per-symbology maximum exists. Otherwise the whole top panel is hidden.
                numberOfCodesParameter = (IntegerParameter)mManager.CurrentParameter(this.numberOfCodesPathId);
                if (numberOfCodesParameter == null)
                {
                    labelNumberOfCodes.Visible = false;
                    numericUpDownNumberOfCodes.Visible = false;
                }
                else
                {
                    mContentParameters.Add(numberOfCodesParameter);
                    TableViewIntegerNode numberOfCodesParameterNode = new TableViewIntegerNode(labelNumberOfCodes, numberOfCodesParameter);
                    AddTableViewNode(numberOfCodesParameterNode);
                    labelNumberOfCodes.Visible = true;
                    numericUpDownNumberOfCodes.Visible = true;
                    // Maximum, Minimum and Increment are copied before Value. NumericUpDown throws
                    // ArgumentOutOfRangeException for a value outside its range, and the designer
                    // range of 0 to 128 may not match the parameter.
                    numericUpDownNumberOfCodes.Maximum = numberOfCodesParameter.Max;
                    numericUpDownNumberOfCodes.Minimum = numberOfCodesParameter.Min;
                    numericUpDownNumberOfCodes.Increment = numberOfCodesParameter.Step;
                    numericUpDownNumberOfCodes.Value = numberOfCodesParameter.Value; // Linking the numeric control to the value of the parameter
                    numberOfCodesParameter.ValueChanged += new ParameterValueChangedHandler(numberOfCodesParameter_ValueChanged);
                }

                allowPartialResultsParameter = (BooleanParameter)mManager.CurrentParameter(this.allowPartialResultsPathId);
                if (allowPartialResultsParameter == null)
                {
                    checkBoxAllowPartialResults.Visible = false;
                }
                else
                {
                    mContentParameters.Add(allowPartialResultsParameter);
                    TableViewBooleanNode allowPartialResultsParameterNode = new TableViewBooleanNode(checkBoxAllowPartialResults, allowPartialResultsParameter);
                    AddTableViewNode(allowPartialResultsParameterNode);
                    allowPartialResultsParameter.ValueChanged += new ParameterValueChangedHandler(allowPartialResultsParameter_ValueChanged);
                    // If Checked changes here, CheckedChanged fires and writes the same value back
                    // to the parameter.
                    checkBoxAllowPartialResults.Checked = allowPartialResultsParameter.Value;
                    checkBoxAllowPartialResults.Visible = true;
                }
            }
            else
            {
                panelMultiCode.Visible = false;
            }

            // The DM, QR, DotCode and 1D blocks follow one pattern. A missing parameter hides its
            // panel. A present one adds a group header and an integer node, copies the range and
            // value into its up-down control, and subscribes to ValueChanged.
            if (maxNumberofDMParameter == null)
            {
                panelMultiCodeDM.Visible = false;
            }
            else
            {
                mContentParameters.Add(maxNumberofDMParameter);
                AddTableViewNode(new TableViewHeaderNode(groupBoxMultiCodeDM, 2, false));
                TableViewIntegerNode maxNumberofDMNode = new TableViewIntegerNode(labelMultiCodeDM, maxNumberofDMParameter);
                AddTableViewNode(maxNumberofDMNode);
                panelMultiCodeDM.Visible = true;
                numericUpDownMaxDM.Maximum = maxNumberofDMParameter.Max;
                numericUpDownMaxDM.Minimum = maxNumberofDMParameter.Min;
                numericUpDownMaxDM.Increment = maxNumberofDMParameter.Step;
                numericUpDownMaxDM.Value = maxNumberofDMParameter.Value; // Linking the DM control to the value of the parameter
                maxNumberofDMParameter.ValueChanged += new ParameterValueChangedHandler(maxNumberofDMParameter_ValueChanged);
            }

            if (maxNumberofQRParameter == null)
            {
                panelMultiCodeQR.Visible = false;
            }
            else
            {
                mContentParameters.Add(maxNumberofQRParameter);
                AddTableViewNode(new TableViewHeaderNode(groupBoxMultiCodeQR, 2, false));
                TableViewIntegerNode maxNumberofQRNode = new TableViewIntegerNode(labelMultiCodeQR, maxNumberofQRParameter);
                AddTableViewNode(maxNumberofQRNode);
                panelMultiCodeQR.Visible = true;
                numericUpDownMaxQR.Maximum = maxNumberofQRParameter.Max;
                numericUpDownMaxQR.Minimum = maxNumberofQRParameter.Min;
                numericUpDownMaxQR.Increment = maxNumberofQRParameter.Step;
                numericUpDownMaxQR.Value = maxNumberofQRParameter.Value; // Linking the QR control to the value of the parameter
                maxNumberofQRParameter.ValueChanged += new ParameterValueChangedHandler(maxNumberofQRParameter_ValueChanged);
            }

            if (maxNumberofDotCodeParameter == null)
            {
                panelMultiCodeDotCode.Visible = false;
            }
            else
            {
                mContentParameters.Add(maxNumberofDotCodeParameter);
                AddTableViewNode(new TableViewHeaderNode(groupBoxMulticodeDotCode, 2, false));
                TableViewIntegerNode maxNumberofDotCodeNode = new TableViewIntegerNode(labelMultiCodeDotCode, maxNumberofDotCodeParameter);
                AddTableViewNode(maxNumberofDotCodeNode);
                panelMultiCodeDotCode.Visible = true;
                numericUpDownMaxDotCode.Maximum = maxNumberofDotCodeParameter.Max;
                numericUpDownMaxDotCode.Minimum = maxNumberofDotCodeParameter.Min;
                numericUpDownMaxDotCode.Increment = maxNumberofDotCodeParameter.Step;
                numericUpDownMaxDotCode.Value = maxNumberofDotCodeParameter.Value; // Linking the DotCode control to the value of the parameter
                maxNumberofDotCodeParameter.ValueChanged += new ParameterValueChangedHandler(maxNumberofDotCodeParameter_ValueChanged);
            }

            // Both the group title, set in SetLanguage, and the identical-symbols checkbox belong
            // to this 1D block.
            if (maxNumberof1dBarcodeParameter == null)
            {
                panelMultiCode1dBarcode.Visible = false;
            }
            else
            {
                mContentParameters.Add(maxNumberof1dBarcodeParameter);
                AddTableViewNode(new TableViewHeaderNode(groupBoxMultiCode1dBarcode, 2, false));
                TableViewIntegerNode maxNumberofCodes1dNode = new TableViewIntegerNode(labelMultiCode1DStackedPostal, maxNumberof1dBarcodeParameter);
                AddTableViewNode(maxNumberofCodes1dNode);
                panelMultiCode1dBarcode.Visible = true;
                numericUpDownMax1dBarcode.Maximum = maxNumberof1dBarcodeParameter.Max;
                numericUpDownMax1dBarcode.Minimum = maxNumberof1dBarcodeParameter.Min;
                numericUpDownMax1dBarcode.Increment = maxNumberof1dBarcodeParameter.Step;
                numericUpDownMax1dBarcode.Value = maxNumberof1dBarcodeParameter.Value; // Linking the 1D control to the value of the parameter
                maxNumberof1dBarcodeParameter.ValueChanged += new ParameterValueChangedHandler(maxNumberof1dBarcodeParameter_ValueChanged);
            }

            allowIdenticalSymbolsParameter = (BooleanParameter)mManager.CurrentParameter(allowIdenticalSymbolsPathId);
            // The checkbox sits inside the 1D group box, so it is hidden unless both parameters
            // exist.
            if (allowIdenticalSymbolsParameter == null || maxNumberof1dBarcodeParameter == null)
            {
                checkBoxAllowIdenticalSymbols.Visible = false;
            }
            else
            {
                mContentParameters.Add(allowIdenticalSymbolsParameter);
                TableViewBooleanNode allowIdenticalSymbolsNode = new TableViewBooleanNode(checkBoxAllowIdenticalSymbols, allowIdenticalSymbolsParameter);
                AddTableViewNode(allowIdenticalSymbolsNode);
                checkBoxAllowIdenticalSymbols.Visible = true;
                checkBoxAllowIdenticalSymbols.Checked = allowIdenticalSymbolsParameter.Value;
                allowIdenticalSymbolsParameter.ValueChanged += new ParameterValueChangedHandler(allowIdenticalSymbolsParameter_ValueChanged);
            }

            //
            // Multicode Sorting Priority Settings
            //
            sortExpressionParameter = (TextParameter)mManager.CurrentParameter(sortExpressionPathId);
            reverseSymbologyParameter = (BooleanParameter)mManager.CurrentParameter(reverseSymbologyPathId);
            reverseImageOrderParameter = (BooleanParameter)mManager.CurrentParameter(reverseImageOrderPathId);
            reverseTopToBottomParameter = (BooleanParameter)mManager.CurrentParameter(reverseTopToBottomPathId);
            reverseLeftToRightParameter = (BooleanParameter)mManager.CurrentParameter(reverseLeftToRightPathId);

            // Sorting needs the expression and all four reverse flags. If any one is missing, the
            // whole sorting panel is hidden and none of them are subscribed.
            if (sortExpressionParameter == null || reverseSymbologyParameter == null || reverseImageOrderParameter == null || reverseTopToBottomParameter == null || reverseLeftToRightParameter == null)
            {
                panelSortingPriority.Visible = false;
            }
            else
            {
                mContentParameters.Add(sortExpressionParameter);
                AddTableViewNode(new TableViewHeaderNode(2));
                // Add group box table header to support changing its title in displayed translated form (display as input parameter). 
                // Use TableViewTextNode to support remove "|" (from vertical bar character) (for displayed only) as input.
                AddTableViewNode(new TableViewTextNode(groupBoxSortingPriority, sortExpressionParameter));
                // The Reverse button's header groups the four reverse-flag nodes that follow.
                AddTableViewNode(new TableViewHeaderNode(buttonReverse, 3, false));

                // Nodes are added in category order 0 to 3, matching the caption labels created in
                // the constructor.
                mContentParameters.Add(reverseSymbologyParameter);
                TableViewBooleanNode reversSymbologyNode = new TableViewBooleanNode(labelReaderSortTerms[0], reverseSymbologyParameter);
                AddTableViewNode(reversSymbologyNode);
                mContentParameters.Add(reverseImageOrderParameter);
                TableViewBooleanNode reverseImageOrderNode = new TableViewBooleanNode(labelReaderSortTerms[1], reverseImageOrderParameter);
                AddTableViewNode(reverseImageOrderNode);
                mContentParameters.Add(reverseTopToBottomParameter);
                TableViewBooleanNode reverseTopTobottomNode = new TableViewBooleanNode(labelReaderSortTerms[2], reverseTopToBottomParameter);
                AddTableViewNode(reverseTopTobottomNode);
                mContentParameters.Add(reverseLeftToRightParameter);
                TableViewBooleanNode reverseLeftToRightNode = new TableViewBooleanNode(labelReaderSortTerms[3], reverseLeftToRightParameter);
                AddTableViewNode(reverseLeftToRightNode);

                panelSortingPriority.Visible = true;

                // Selects the first row before InitSortTerms re-parses, so that row is restored as
                // the selection and the buttons get a defined state.
                listBoxSortingPriority.SelectedIndex = 0;

                // Runs before the reverse lists are filled, so this first parse does not apply
                // reverse texts to the rows.
                InitSortTerms();

                // Fixed category order that ParseSortExpression indexes by reader term.
                reverseParametersDefaultOrder[0] = reverseSymbologyParameter;
                reverseParametersDefaultOrder[1] = reverseImageOrderParameter;
                reverseParametersDefaultOrder[2] = reverseTopToBottomParameter;
                reverseParametersDefaultOrder[3] = reverseLeftToRightParameter;
                // The current order starts equal to the default order, and later parses reorder
                // it. Each call to Init appends four more entries here.
                foreach (BooleanParameter param in reverseParametersDefaultOrder)
                {
                    reverseParametersCurrentOrder.Add(param);
                }

                // Subscribed after the initial fill. All five handlers lead to
                // handleSortExpressionValueChanged.
                sortExpressionParameter.ValueChanged += new ParameterValueChangedHandler(sortExpressionParameter_ValueChanged);
                reverseSymbologyParameter.ValueChanged += new ParameterValueChangedHandler(reverseSymbologyParameter_ValueChanged);
                reverseImageOrderParameter.ValueChanged += new ParameterValueChangedHandler(reverseImageOrderParameter_ValueChanged);
                reverseTopToBottomParameter.ValueChanged += new ParameterValueChangedHandler(reverseTopToBottomParameter_ValueChanged);
                reverseLeftToRightParameter.ValueChanged += new ParameterValueChangedHandler(reverseLeftToRightParameter_ValueChanged);
            }

            masterSlaveModeParameter = (EnumerationParameter)mManager.CurrentParameter(masterSlaveModePathId);

            // Subscribes to the parameters on which this pane's visibility depends.
            SubscribeDependentParams(); // Subscription for parameters dependencies
        }

        /// <summary>
        /// Undoes Init. It detaches every ValueChanged handler Init may have attached, skipping
        /// parameters that were never found, then releases the QR helper, the dependency
        /// subscriptions and the table nodes before the base cleanup.
        /// </summary>
        public void UnInit(ManagerBase parentManager)
        {
            mManager = parentManager;
            if (numberOfCodesParameter != null)
            {
                numberOfCodesParameter.ValueChanged -= numberOfCodesParameter_ValueChanged;
            }
            if (allowPartialResultsParameter != null)
            {
                allowPartialResultsParameter.ValueChanged -= allowPartialResultsParameter_ValueChanged;
            }
            if (allowIdenticalSymbolsParameter != null)
            {
                allowIdenticalSymbolsParameter.ValueChanged -= allowIdenticalSymbolsParameter_ValueChanged;
            }
            if (maxNumberofDMParameter != null)
            {
                maxNumberofDMParameter.ValueChanged -= maxNumberofDMParameter_ValueChanged;
            }
            if (maxNumberofQRParameter != null)
            {
                maxNumberofQRParameter.ValueChanged -= maxNumberofQRParameter_ValueChanged;
            }
            if (maxNumberofDotCodeParameter != null)
            {
                maxNumberofDotCodeParameter.ValueChanged -= maxNumberofDotCodeParameter_ValueChanged;
            }
            if (maxNumberof1dBarcodeParameter != null)
            {
                maxNumberof1dBarcodeParameter.ValueChanged -= maxNumberof1dBarcodeParameter_ValueChanged;
            }
            if (sortExpressionParameter != null)
            {
                sortExpressionParameter.ValueChanged -= sortExpressionParameter_ValueChanged;
            }
            if (reverseSymbologyParameter != null)
            {
                reverseSymbologyParameter.ValueChanged -= reverseSymbologyParameter_ValueChanged;
            }
            if (reverseImageOrderParameter != null)
            {
                reverseImageOrderParameter.ValueChanged -= reverseImageOrderParameter_ValueChanged;
            }
            if (reverseTopToBottomParameter != null)
            {
                reverseTopToBottomParameter.ValueChanged -= reverseTopToBottomParameter_ValueChanged;
            }
            if (reverseLeftToRightParameter != null)
            {
                reverseLeftToRightParameter.ValueChanged -= reverseLeftToRightParameter_ValueChanged;
            }
            // qrParams is never null here, because both the field initializer and Init create it.
            qrParams.UnInit(mManager);
            
            UnSubscribeDependentParams(); // Remove subscription for parameters dependencies
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        /// <summary>
        /// Cut currently selected string from NumericUpDown.
        /// </summary>
        [
        Description("This object provides all the actual background funtionality of the Setup Tool." +
            "\nIt is analgous to the Model from the MVC pattern."),
        Browsable(false),
        ReadOnly(true)
        ]
        public override void Cut()
        {
            // Edit commands act only while the pane is visible, and then only on a focused up-down
            // control that has selected text.
            if (!Visible)
            {
                return;
            }
            if (numericUpDownNumberOfCodes.SelectionLength > 0 && numericUpDownNumberOfCodes.Focused)
            {
                numericUpDownNumberOfCodes.Cut();
            }
            if (numericUpDownMaxDM.SelectionLength > 0 && numericUpDownMaxDM.Focused)
            {
                numericUpDownMaxDM.Cut();
            }
            if (numericUpDownMaxQR.SelectionLength > 0 && numericUpDownMaxQR.Focused)
            {
                numericUpDownMaxQR.Cut();
            }
            if (numericUpDownMax1dBarcode.SelectionLength > 0 && numericUpDownMax1dBarcode.Focused)
            {
                numericUpDownMax1dBarcode.Cut();
            }
        }

        /// <summary>
        /// Copy currently selected string from NumericUpDown.
        /// </summary>
        [
        Description("This object provides all the actual background funtionality of the Setup Tool." +
            "\nIt is analgous to the Model from the MVC pattern."),
        Browsable(false),
        ReadOnly(true)
        ]
        public override void Copy()
        {
            if (!Visible)
            {
                return;
            }
            // Copies the text of the selected list row, which is its localized form, not a reader
            // term.
            if (listBoxSortingPriority.Focused)
            {
                Clipboard.SetDataObject(listBoxSortingPriority.Text, true);
            }
            if (numericUpDownNumberOfCodes.SelectionLength > 0 && numericUpDownNumberOfCodes.Focused)
            {
                numericUpDownNumberOfCodes.Copy();
            }
            if (numericUpDownMaxDM.SelectionLength > 0 && numericUpDownMaxDM.Focused)
            {
                numericUpDownMaxDM.Copy();
            }
            if (numericUpDownMaxQR.SelectionLength > 0 && numericUpDownMaxQR.Focused)
            {
                numericUpDownMaxQR.Copy();
            }
            if (numericUpDownMax1dBarcode.SelectionLength > 0 && numericUpDownMax1dBarcode.Focused)
            {
                numericUpDownMax1dBarcode.Copy();
            }
        }

        /// <summary>
        /// Paste from clipboard to the currently selected edited NumericUpDown.
        /// </summary>
        [
        Description("This object provides all the actual background funtionality of the Setup Tool." +
            "\nIt is analgous to the Model from the MVC pattern."),
        Browsable(false),
        ReadOnly(true)
        ]
        public override void Paste()
        {
            if (!Visible)
            {
                return;
            }

            // Paste runs only when the clipboard holds text, and only into whichever up-down
            // control has focus.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (numericUpDownNumberOfCodes.Focused)
                {
                    numericUpDownNumberOfCodes.Paste();
                }
                if (numericUpDownMaxDM.Focused)
                {
                    numericUpDownMaxDM.Paste();
                }
                if (numericUpDownMaxQR.Focused)
                {
                    numericUpDownMaxQR.Paste();
                }
                if (numericUpDownMax1dBarcode.Focused)
                {
                    numericUpDownMax1dBarcode.Paste();
                }
            }
        }
        
        /// <summary>
        /// Update Multi Code Settings pane -  enable/disable, Show/ hide fields.
        /// </summary>
        /// <param name="sender">
        /// ParameterValueChanged <paramref name = "sender" /> if state of available parameter was changed.
        /// </param>
        /// <param name="e">
        /// Parameter value changed <see cref = "ParameterValueChangedEventArgs" /> event arguments.
        /// </param>
        protected override void paramToSubscribe_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            // Shows how to change visibility of some fields
            if (mManager == null)
            {
                // Without a manager the Show and State expressions cannot be evaluated.
                return;
            }

            if (numberOfCodesParameter != null)
            {
                // The parameter's Show expression drives Visible and its State expression drives
                // Enabled, each applied to the control and its label together.
                numericUpDownNumberOfCodes.Visible = labelNumberOfCodes.Visible = mManager.EvaluateExpression(numberOfCodesParameter.Show, numberOfCodesParameter);
                numericUpDownNumberOfCodes.Enabled = labelNumberOfCodes.Enabled = mManager.EvaluateExpression(numberOfCodesParameter.State, numberOfCodesParameter);
            }
            if (allowPartialResultsParameter != null)
            {
                checkBoxAllowPartialResults.Visible = mManager.EvaluateExpression(allowPartialResultsParameter.Show, allowPartialResultsParameter);
                checkBoxAllowPartialResults.Enabled = mManager.EvaluateExpression(allowPartialResultsParameter.State, allowPartialResultsParameter);
            }
            if (maxNumberofDMParameter != null)
            {
                numericUpDownMaxDM.Visible = labelMultiCodeDM.Visible = mManager.EvaluateExpression(maxNumberofDMParameter.Show, maxNumberofDMParameter);
                numericUpDownMaxDM.Enabled = labelMultiCodeDM.Enabled = mManager.EvaluateExpression(maxNumberofDMParameter.State, maxNumberofDMParameter);
            }
            if (maxNumberofQRParameter != null)
            {
                numericUpDownMaxQR.Visible = labelMultiCodeQR.Visible = mManager.EvaluateExpression(maxNumberofQRParameter.Show, maxNumberofQRParameter);
                numericUpDownMaxQR.Enabled = labelMultiCodeQR.Enabled = mManager.EvaluateExpression(maxNumberofQRParameter.State, maxNumberofQRParameter);
            }
            if (maxNumberofDotCodeParameter != null)
            {
                numericUpDownMaxDotCode.Visible = labelMultiCodeDotCode.Visible = mManager.EvaluateExpression(maxNumberofDotCodeParameter.Show, maxNumberofDotCodeParameter);
                numericUpDownMaxDotCode.Enabled = labelMultiCodeDotCode.Enabled = mManager.EvaluateExpression(maxNumberofDotCodeParameter.State, maxNumberofDotCodeParameter);
            }

            // Default to false so the identical-symbols checkbox is hidden and disabled when there
            // is no 1D parameter.
            bool maxNumberof1dBarcodeParameter_Show = false;
            bool maxNumberof1dBarcodeParameter_State = false;
            if (maxNumberof1dBarcodeParameter != null)
            {
                maxNumberof1dBarcodeParameter_Show = mManager.EvaluateExpression(maxNumberof1dBarcodeParameter.Show, maxNumberof1dBarcodeParameter);
                maxNumberof1dBarcodeParameter_State = mManager.EvaluateExpression(maxNumberof1dBarcodeParameter.State, maxNumberof1dBarcodeParameter);
                numericUpDownMax1dBarcode.Visible = labelMultiCode1DStackedPostal.Visible = maxNumberof1dBarcodeParameter_Show;
                numericUpDownMax1dBarcode.Enabled = labelMultiCode1DStackedPostal.Enabled = maxNumberof1dBarcodeParameter_State;
            }
            if (allowIdenticalSymbolsParameter != null)
            {
                // The checkbox needs both the 1D parameter's result and its own expression to be
                // true.
                checkBoxAllowIdenticalSymbols.Visible = maxNumberof1dBarcodeParameter_Show &&
                    mManager.EvaluateExpression(allowIdenticalSymbolsParameter.Show, allowIdenticalSymbolsParameter);
                checkBoxAllowIdenticalSymbols.Enabled = maxNumberof1dBarcodeParameter_State &&
                    mManager.EvaluateExpression(allowIdenticalSymbolsParameter.State, allowIdenticalSymbolsParameter);
            }

            if (sortExpressionParameter != null && reverseSymbologyParameter != null && reverseImageOrderParameter != null && reverseTopToBottomParameter != null
                && reverseLeftToRightParameter != null)
            {

                // Only the group box is toggled here. panelSortingPriority visibility is set once
                // in Init.
                groupBoxSortingPriority.Visible = mManager.EvaluateExpression(sortExpressionParameter.Show, sortExpressionParameter);
                groupBoxSortingPriority.Enabled = mManager.EvaluateExpression(sortExpressionParameter.State, sortExpressionParameter);
            }
        }

        #region Parameters notification (e.g. on camera)

        /// <summary>
        /// These handlers push values from the reader into the controls. The control ranges were
        /// set once in Init.
        /// </summary>
        private void numberOfCodesParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownNumberOfCodes.Value = numberOfCodesParameter.Value;
        }

        private void allowPartialResultsParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxAllowPartialResults.Checked = allowPartialResultsParameter.Value;
        }

        private void allowIdenticalSymbolsParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxAllowIdenticalSymbols.Checked = allowIdenticalSymbolsParameter.Value;
        }

        private void maxNumberofDMParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownMaxDM.Value = maxNumberofDMParameter.Value;
        }

        private void maxNumberofDotCodeParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownMaxDotCode.Value = maxNumberofDotCodeParameter.Value;
        }

        private void maxNumberofQRParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownMaxQR.Value = maxNumberofQRParameter.Value;
        }

        private void maxNumberof1dBarcodeParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownMax1dBarcode.Value = this.maxNumberof1dBarcodeParameter.Value;
        }

        /// <summary>
        /// Re-parses the sort expression into the list box under the same lock as the buttons. It
        /// is the same as the tail of InitSortTerms, except that it parses before reading the
        /// selection.
        /// </summary>
        private void handleSortExpressionValueChanged()
        {
            lock (listBoxSortingPriority)
            {
                try
                {
                    // If parsing throws, the catch runs before Clear, so the list keeps its old
                    // rows.
                    string[] newList = ParseSortExpression(sortExpressionParameter.ValueString);
                    int selectedIndex = listBoxSortingPriority.SelectedIndex;
                    listBoxSortingPriority.Items.Clear();
                    if (newList != null)
                    {
                        listBoxSortingPriority.Items.AddRange(newList);
                    }
                    if (selectedIndex < listBoxSortingPriority.Items.Count)
                    {
                        listBoxSortingPriority.SelectedIndex = selectedIndex;
                    }
                }
                catch (FormatException e)
                {
                    Debug.print(this, 3, (Exception)e);
                }
                InitSortingButtonState();
            }
        }

        private void sortExpressionParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            // The expression text changed, so the rows and their order are rebuilt.
            handleSortExpressionValueChanged();
        }

        private void reverseSymbologyParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            // A reverse flag changes only the text shown for its row. Re-parsing picks forward or
            // reverse text again for every row.
            handleSortExpressionValueChanged();
        }

        private void reverseImageOrderParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            handleSortExpressionValueChanged();
        }

        private void reverseTopToBottomParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            handleSortExpressionValueChanged();
        }

        private void reverseLeftToRightParameter_ValueChanged(Object sender, ParameterValueChangedEventArgs e)
        {
            handleSortExpressionValueChanged();
        }

        #endregion

        #region Network interaction (e.g. on host)
        // If the value in NumericUpDown is changed (pressed keys up or down) - immediately send new value to the 
        // reader through the network, if NumericUpDown looses focus - also send its value to the reader.

         private void numericUpDownNumberOfCodes_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the typed value. Other keys only edit the control text until Leave or
            // MouseUp.
            if (e.KeyCode == Keys.Return && numberOfCodesParameter != null)
            {
                numberOfCodesParameter.Value = (int)numericUpDownNumberOfCodes.Value;
            }
        }

        private void numericUpDownNumberOfCodes_Leave(object sender, EventArgs e)
        {
            if (numberOfCodesParameter != null)
            {
                // Leaving the control commits its value even if Return was never pressed.
                numberOfCodesParameter.Value = (int)numericUpDownNumberOfCodes.Value;
            }
            if (numericUpDownNumberOfCodes.Text == "")
            {
                // If the user cleared the text, the control shows its current Value again instead
                // of staying blank.
                numericUpDownNumberOfCodes.Text = numericUpDownNumberOfCodes.Value.ToString();
            }
        }

        // This line is also neccessary - even if editing the control is not committed, but the value is 
        // cahnged (e.g. by selecting a codle and presing up and down arrow keys)
        private void numericUpDownNumberOfCodes_MouseUp(object sender, MouseEventArgs e)
        {
            if (numberOfCodesParameter != null)
            {
                numberOfCodesParameter.Value = (int)numericUpDownNumberOfCodes.Value;
            }
        }

        private void checkBoxAllowPartialResults_CheckedChanged(object sender, EventArgs e)
        {
            if (allowPartialResultsParameter != null)
            {
                // Runs for both user clicks and the Checked assignments made from parameter
                // values, so those assignments echo back to the parameter.
                allowPartialResultsParameter.Value = checkBoxAllowPartialResults.Checked;
            }
        }

        private void checkBoxAllowIdenticalSymbols_CheckedChanged(object sender, EventArgs e)
        {
            if (allowIdenticalSymbolsParameter != null)
            {
                allowIdenticalSymbolsParameter.Value = checkBoxAllowIdenticalSymbols.Checked;
            }
        }

        private void numericUpDownMaxDM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && maxNumberofDMParameter != null)
            {
                maxNumberofDMParameter.Value = (int)numericUpDownMaxDM.Value;
            }
        }

        private void numericUpDownMaxDM_Leave(object sender, EventArgs e)
        {
            if (maxNumberofDMParameter != null)
            {
                maxNumberofDMParameter.Value = (int)numericUpDownMaxDM.Value;
            }
            if (numericUpDownMaxDM.Text == "")
            {
                numericUpDownMaxDM.Text = numericUpDownMaxDM.Value.ToString();
            }
        }

        // This line is also neccessary - even if editing the control is not committed, but the value is 
        // cahnged (e.g. by selecting a codle and presing up and down arrow keys)
        private void numericUpDownMaxDM_MouseUp(object sender, MouseEventArgs e)
        {
            if (maxNumberofDMParameter != null)
            {
                maxNumberofDMParameter.Value = (int)numericUpDownMaxDM.Value;
            }
        }

        private void numericUpDownMaxQR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && maxNumberofQRParameter != null)
            {
                maxNumberofQRParameter.Value = (int)numericUpDownMaxQR.Value;
            }
        }

        private void numericUpDownMaxQR_Leave(object sender, EventArgs e)
        {
            if (maxNumberofQRParameter != null)
            {
                maxNumberofQRParameter.Value = (int)numericUpDownMaxQR.Value;
            }
            if (numericUpDownMaxQR.Text == "")
            {
                numericUpDownMaxQR.Text = numericUpDownMaxQR.Value.ToString();
            }
        }

        // This line is also neccessary - even if editing the control is not committed, but the value is 
        // cahnged (e.g. by selecting a codle and presing up and down arrow keys)
        private void numericUpDownMaxQR_MouseUp(object sender, MouseEventArgs e)
        {
            if (maxNumberofQRParameter != null)
            {
                maxNumberofQRParameter.Value = (int)numericUpDownMaxQR.Value;
            }
        }

        private void numericUpDownMaxDotCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && maxNumberofDotCodeParameter != null)
            {
                maxNumberofDotCodeParameter.Value = (int)numericUpDownMaxDotCode.Value;
            }
        }

        private void numericUpDownMaxDotCode_Leave(object sender, EventArgs e)
        {
            if (maxNumberofDotCodeParameter != null)
            {
                maxNumberofDotCodeParameter.Value = (int)numericUpDownMaxDotCode.Value;
            }
            if (numericUpDownMaxDotCode.Text == "")
            {
                numericUpDownMaxDotCode.Text = numericUpDownMaxDotCode.Value.ToString();
            }
        }

        /// <summary>
        /// Commits spin-button clicks in the same way as the other MouseUp handlers.
        /// </summary>
        private void numericUpDownMaxDotCode_MouseUp(object sender, MouseEventArgs e)
        {
            if (maxNumberofDotCodeParameter != null)
            {
                maxNumberofDotCodeParameter.Value = (int)numericUpDownMaxDotCode.Value;
            }
        }

        private void numericUpDownMax1dBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && maxNumberof1dBarcodeParameter != null)
            {
                maxNumberof1dBarcodeParameter.Value = (int)numericUpDownMax1dBarcode.Value;
            }
        }

        private void numericUpDownMax1dBarcode_Leave(object sender, EventArgs e)
        {
            if (maxNumberof1dBarcodeParameter != null)
            {
                maxNumberof1dBarcodeParameter.Value = (int)numericUpDownMax1dBarcode.Value;
            }
            if (numericUpDownMax1dBarcode.Text == "")
            {
                numericUpDownMax1dBarcode.Text = numericUpDownMax1dBarcode.Value.ToString();
            }
        }

        // This line is also neccessary - even if editing the control is not committed, but the value is 
        // cahnged (e.g. by selecting a codle and presing up and down arrow keys)
        private void numericUpDownMax1dBarcode_MouseUp(object sender, MouseEventArgs e)
        {
            if (maxNumberof1dBarcodeParameter != null)
            {
                maxNumberof1dBarcodeParameter.Value = (int)numericUpDownMax1dBarcode.Value;
            }
        }

        /// <summary>
        /// Moves the selected row up one place. The reverse flag list is kept aligned, then the new
        /// order is written as a sort expression.
        /// </summary>
        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            lock (this.listBoxSortingPriority)
            {
                int index = listBoxSortingPriority.SelectedIndex;
                if (index > 0)
                {
                    string item = this.listBoxSortingPriority.Items[index].ToString();
                    this.listBoxSortingPriority.Items.RemoveAt(index);
                    this.listBoxSortingPriority.Items.Insert(index - 1, item);
                    this.listBoxSortingPriority.SelectedIndex = index - 1;

                    // Swaps entries index-1 and index. For example, moving row 2 up swaps entries
                    // 1 and 2, so each flag stays with its row.
                    this.reverseParametersCurrentOrder.Reverse(index - 1, 2);

                    // If this write raises ValueChanged on this thread,
                    // handleSortExpressionValueChanged re-enters the lock. C# locks allow re-entry
                    // by the owning thread, so it re-parses without deadlock.
                    sortExpressionParameter.ValueString = FormatSortExpression();
                }
            }
        }


        /// <summary>
        /// Toggles the reverse flag behind the selected row. The row text changes only when that
        /// flag's ValueChanged handler re-parses the expression.
        /// </summary>
        private void buttonReverse_Click(object sender, System.EventArgs e)
        {
            lock (this.listBoxSortingPriority)
            {
                int index = listBoxSortingPriority.SelectedIndex;
                if (index >= 0 && index < reverseParametersCurrentOrder.Count)
                {
                    reverseParametersCurrentOrder[index].Value = !reverseParametersCurrentOrder[index].Value;
                }
            }
        }


        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            lock (this.listBoxSortingPriority)
            {
                int index = listBoxSortingPriority.SelectedIndex;
                // Rows 0 to 2 can move down. The bound comes from the four rows of
                // localizedSortTerms.
                if (index >= 0 && index < this.localizedSortTerms.GetLength(0) - 1)
                {
                    string item = this.listBoxSortingPriority.Items[index].ToString();
                    this.listBoxSortingPriority.Items.RemoveAt(index);
                    this.listBoxSortingPriority.Items.Insert(index + 1, item);
                    this.listBoxSortingPriority.SelectedIndex = index + 1;

                    // Swaps entries index and index+1 to match the moved row.
                    this.reverseParametersCurrentOrder.Reverse(index, 2);

                    sortExpressionParameter.ValueString = FormatSortExpression();
                }
            }
        }


        /// <summary>
        /// Double-clicking anywhere in the list toggles the direction of the selected row.
        /// </summary>
        private void listBoxSortingPriority_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.buttonReverse_Click(sender, e);
        }

        /// <summary>
        /// Refreshes the Up and Down button state for the new selection.
        /// </summary>
        private void listBoxSortingPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitSortingButtonState();
        }

        #endregion

        #region Automatic Layout
        /// <summary>
        /// Adjust layout.
        /// </summary>
        private void SymbologyMulticodeSettings_Layout(object sender, LayoutEventArgs e)
        {
            // Sizes the list box to the widest of all eight localized terms, forward and reverse,
            // so a row never needs resizing when its direction flips.
            int labelWidth = 0;
            // The Graphics object comes from the list box so the measurements use its font. The
            // using block disposes it.
            using (Graphics graphics = listBoxSortingPriority.CreateGraphics())
            {
                for (int i = 0; i < numSortCategories; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        labelWidth = Math.Max(labelWidth, (int)graphics.MeasureString(localizedSortTerms[i, j], listBoxSortingPriority.Font).Width);
                    }
                }
            }
            // Example: a widest term of 300 pixels gives a list width of 312, puts the buttons at
            // left 336, and with a 75-pixel Reverse button makes the group 423 wide.
            listBoxSortingPriority.Width = labelWidth + 12;
            groupBoxSortingPriority.Width = listBoxSortingPriority.Width + buttonReverse.Width + 36;
            listBoxSortingPriority.Left = 12;
            buttonMoveDown.Left = buttonMoveUp.Left = buttonReverse.Left = listBoxSortingPriority.Width + 24;
            // Centers the group box. With the pane's designer width of 437 and a group width of
            // 423, Left becomes 7.
            groupBoxSortingPriority.Left = (Width - groupBoxSortingPriority.Width) / 2;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
this.components = new System.ComponentModel.Container();
this.numericUpDownNumberOfCodes = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
this.labelNumberOfCodes = new System.Windows.Forms.Label();
this.checkBoxAllowPartialResults = new System.Windows.Forms.CheckBox();
this.groupBoxMultiCodeDM = new System.Windows.Forms.GroupBox();
this.numericUpDownMaxDM = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
this.labelMultiCodeDM = new System.Windows.Forms.Label();
this.groupBoxMultiCodeQR = new System.Windows.Forms.GroupBox();
this.numericUpDownMaxQR = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
this.labelMultiCodeQR = new System.Windows.Forms.Label();
this.groupBoxMultiCode1dBarcode = new System.Windows.Forms.GroupBox();
this.checkBoxAllowIdenticalSymbols = new System.Windows.Forms.CheckBox();
this.numericUpDownMax1dBarcode = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
this.labelMultiCode1DStackedPostal = new System.Windows.Forms.Label();
this.groupBoxSortingPriority = new System.Windows.Forms.GroupBox();
this.listBoxSortingPriority = new System.Windows.Forms.ListBox();
this.buttonReverse = new System.Windows.Forms.Button();
this.buttonMoveDown = new System.Windows.Forms.Button();
this.buttonMoveUp = new System.Windows.Forms.Button();
this.panelBack = new System.Windows.Forms.Panel();
this.panelSortingPriority = new System.Windows.Forms.Panel();
this.panelMultiCode1dBarcode = new System.Windows.Forms.Panel();
this.panelMultiCodeDotCode = new System.Windows.Forms.Panel();
this.groupBoxMulticodeDotCode = new System.Windows.Forms.GroupBox();
this.numericUpDownMaxDotCode = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
this.labelMultiCodeDotCode = new System.Windows.Forms.Label();
this.panelMultiCodeQR = new System.Windows.Forms.Panel();
this.panelMultiCodeDM = new System.Windows.Forms.Panel();
this.panelMultiCode = new System.Windows.Forms.Panel();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfCodes)).BeginInit();
this.groupBoxMultiCodeDM.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDM)).BeginInit();
this.groupBoxMultiCodeQR.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxQR)).BeginInit();
this.groupBoxMultiCode1dBarcode.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax1dBarcode)).BeginInit();
this.groupBoxSortingPriority.SuspendLayout();
this.panelBack.SuspendLayout();
this.panelSortingPriority.SuspendLayout();
this.panelMultiCode1dBarcode.SuspendLayout();
this.panelMultiCodeDotCode.SuspendLayout();
this.groupBoxMulticodeDotCode.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDotCode)).BeginInit();
this.panelMultiCodeQR.SuspendLayout();
this.panelMultiCodeDM.SuspendLayout();
this.panelMultiCode.SuspendLayout();
this.SuspendLayout();
// 
// numericUpDownNumberOfCodes
// 
this.numericUpDownNumberOfCodes.Location = new System.Drawing.Point(257, 24);
this.numericUpDownNumberOfCodes.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
this.numericUpDownNumberOfCodes.Name = "numericUpDownNumberOfCodes";
this.numericUpDownNumberOfCodes.Size = new System.Drawing.Size(57, 20);
this.numericUpDownNumberOfCodes.TabIndex = 0;
this.numericUpDownNumberOfCodes.Leave += new System.EventHandler(this.numericUpDownNumberOfCodes_Leave);
this.numericUpDownNumberOfCodes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownNumberOfCodes_MouseUp);
this.numericUpDownNumberOfCodes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownNumberOfCodes_KeyDown);
// 
// labelNumberOfCodes
// 
this.labelNumberOfCodes.AutoSize = true;
this.labelNumberOfCodes.Location = new System.Drawing.Point(123, 26);
this.labelNumberOfCodes.Name = "labelNumberOfCodes";
this.labelNumberOfCodes.Size = new System.Drawing.Size(35, 13);
this.labelNumberOfCodes.TabIndex = 1;
this.labelNumberOfCodes.Text = "label1";
// 
// checkBoxAllowPartialResults
// 
this.checkBoxAllowPartialResults.AutoSize = true;
this.checkBoxAllowPartialResults.Location = new System.Drawing.Point(126, 62);
this.checkBoxAllowPartialResults.Name = "checkBoxAllowPartialResults";
this.checkBoxAllowPartialResults.Size = new System.Drawing.Size(115, 17);
this.checkBoxAllowPartialResults.TabIndex = 2;
this.checkBoxAllowPartialResults.Text = "Allow partial results";
this.checkBoxAllowPartialResults.UseVisualStyleBackColor = true;
this.checkBoxAllowPartialResults.CheckedChanged += new System.EventHandler(this.checkBoxAllowPartialResults_CheckedChanged);
// 
// groupBoxMultiCodeDM
// 
this.groupBoxMultiCodeDM.Controls.Add(this.numericUpDownMaxDM);
this.groupBoxMultiCodeDM.Controls.Add(this.labelMultiCodeDM);
this.groupBoxMultiCodeDM.ForeColor = System.Drawing.SystemColors.ControlText;
this.groupBoxMultiCodeDM.Location = new System.Drawing.Point(87, 0);
this.groupBoxMultiCodeDM.Name = "groupBoxMultiCodeDM";
this.groupBoxMultiCodeDM.Size = new System.Drawing.Size(263, 66);
this.groupBoxMultiCodeDM.TabIndex = 3;
this.groupBoxMultiCodeDM.TabStop = false;
this.groupBoxMultiCodeDM.Text = "DM";
// 
// numericUpDownMaxDM
// 
this.numericUpDownMaxDM.Location = new System.Drawing.Point(180, 25);
this.numericUpDownMaxDM.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
this.numericUpDownMaxDM.Name = "numericUpDownMaxDM";
this.numericUpDownMaxDM.Size = new System.Drawing.Size(57, 20);
this.numericUpDownMaxDM.TabIndex = 1;
this.numericUpDownMaxDM.Leave += new System.EventHandler(this.numericUpDownMaxDM_Leave);
this.numericUpDownMaxDM.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownMaxDM_MouseUp);
this.numericUpDownMaxDM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMaxDM_KeyDown);
// 
// labelMultiCodeDM
// 
this.labelMultiCodeDM.AutoSize = true;
this.labelMultiCodeDM.Location = new System.Drawing.Point(26, 27);
this.labelMultiCodeDM.Name = "labelMultiCodeDM";
this.labelMultiCodeDM.Size = new System.Drawing.Size(62, 13);
this.labelMultiCodeDM.TabIndex = 0;
this.labelMultiCodeDM.Text = "labelMCDM";
// 
// groupBoxMultiCodeQR
// 
this.groupBoxMultiCodeQR.Controls.Add(this.numericUpDownMaxQR);
this.groupBoxMultiCodeQR.Controls.Add(this.labelMultiCodeQR);
this.groupBoxMultiCodeQR.ForeColor = System.Drawing.SystemColors.ControlText;
this.groupBoxMultiCodeQR.Location = new System.Drawing.Point(87, 0);
this.groupBoxMultiCodeQR.Name = "groupBoxMultiCodeQR";
this.groupBoxMultiCodeQR.Size = new System.Drawing.Size(263, 66);
this.groupBoxMultiCodeQR.TabIndex = 4;
this.groupBoxMultiCodeQR.TabStop = false;
this.groupBoxMultiCodeQR.Text = "QR";
// 
// numericUpDownMaxQR
// 
this.numericUpDownMaxQR.Location = new System.Drawing.Point(180, 25);
this.numericUpDownMaxQR.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
this.numericUpDownMaxQR.Name = "numericUpDownMaxQR";
this.numericUpDownMaxQR.Size = new System.Drawing.Size(57, 20);
this.numericUpDownMaxQR.TabIndex = 1;
this.numericUpDownMaxQR.Leave += new System.EventHandler(this.numericUpDownMaxQR_Leave);
this.numericUpDownMaxQR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownMaxQR_MouseUp);
this.numericUpDownMaxQR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMaxQR_KeyDown);
// 
// labelMultiCodeQR
// 
this.labelMultiCodeQR.AutoSize = true;
this.labelMultiCodeQR.Location = new System.Drawing.Point(26, 27);
this.labelMultiCodeQR.Name = "labelMultiCodeQR";
this.labelMultiCodeQR.Size = new System.Drawing.Size(61, 13);
this.labelMultiCodeQR.TabIndex = 0;
this.labelMultiCodeQR.Text = "labelMCQR";
// 
// groupBoxMultiCode1dBarcode
// 
this.groupBoxMultiCode1dBarcode.Controls.Add(this.checkBoxAllowIdenticalSymbols);
this.groupBoxMultiCode1dBarcode.Controls.Add(this.numericUpDownMax1dBarcode);
this.groupBoxMultiCode1dBarcode.Controls.Add(this.labelMultiCode1DStackedPostal);
this.groupBoxMultiCode1dBarcode.ForeColor = System.Drawing.SystemColors.ControlText;
this.groupBoxMultiCode1dBarcode.Location = new System.Drawing.Point(87, 0);
this.groupBoxMultiCode1dBarcode.Name = "groupBoxMultiCode1dBarcode";
this.groupBoxMultiCode1dBarcode.Size = new System.Drawing.Size(263, 91);
this.groupBoxMultiCode1dBarcode.TabIndex = 5;
this.groupBoxMultiCode1dBarcode.TabStop = false;
this.groupBoxMultiCode1dBarcode.Text = "1D";
// 
// checkBoxAllowIdenticalSymbols
// 
this.checkBoxAllowIdenticalSymbols.AutoSize = true;
this.checkBoxAllowIdenticalSymbols.Location = new System.Drawing.Point(29, 59);
this.checkBoxAllowIdenticalSymbols.Name = "checkBoxAllowIdenticalSymbols";
this.checkBoxAllowIdenticalSymbols.Size = new System.Drawing.Size(150, 17);
this.checkBoxAllowIdenticalSymbols.TabIndex = 7;
this.checkBoxAllowIdenticalSymbols.Text = "Allow identical 1D symbols";
this.checkBoxAllowIdenticalSymbols.UseVisualStyleBackColor = true;
this.checkBoxAllowIdenticalSymbols.CheckedChanged += new System.EventHandler(this.checkBoxAllowIdenticalSymbols_CheckedChanged);
// 
// numericUpDownMax1dBarcode
// 
this.numericUpDownMax1dBarcode.Location = new System.Drawing.Point(180, 29);
this.numericUpDownMax1dBarcode.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
this.numericUpDownMax1dBarcode.Name = "numericUpDownMax1dBarcode";
this.numericUpDownMax1dBarcode.Size = new System.Drawing.Size(57, 20);
this.numericUpDownMax1dBarcode.TabIndex = 1;
this.numericUpDownMax1dBarcode.Leave += new System.EventHandler(this.numericUpDownMax1dBarcode_Leave);
this.numericUpDownMax1dBarcode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownMax1dBarcode_MouseUp);
this.numericUpDownMax1dBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMax1dBarcode_KeyDown);
// 
// labelMultiCode1DStackedPostal
// 
this.labelMultiCode1DStackedPostal.AutoSize = true;
this.labelMultiCode1DStackedPostal.Location = new System.Drawing.Point(26, 31);
this.labelMultiCode1DStackedPostal.Name = "labelMultiCode1DStackedPostal";
this.labelMultiCode1DStackedPostal.Size = new System.Drawing.Size(59, 13);
this.labelMultiCode1DStackedPostal.TabIndex = 0;
this.labelMultiCode1DStackedPostal.Text = "labelMC1D";
// 
// groupBoxSortingPriority
// 
this.groupBoxSortingPriority.Controls.Add(this.listBoxSortingPriority);
this.groupBoxSortingPriority.Controls.Add(this.buttonReverse);
this.groupBoxSortingPriority.Controls.Add(this.buttonMoveDown);
this.groupBoxSortingPriority.Controls.Add(this.buttonMoveUp);
this.groupBoxSortingPriority.ForeColor = System.Drawing.SystemColors.ControlText;
this.groupBoxSortingPriority.Location = new System.Drawing.Point(3, 0);
this.groupBoxSortingPriority.Name = "groupBoxSortingPriority";
this.groupBoxSortingPriority.Size = new System.Drawing.Size(431, 94);
this.groupBoxSortingPriority.TabIndex = 6;
this.groupBoxSortingPriority.TabStop = false;
this.groupBoxSortingPriority.Text = "Sorting Priority";
// 
// listBoxSortingPriority
// 
this.listBoxSortingPriority.FormattingEnabled = true;
this.listBoxSortingPriority.Items.AddRange(new object[] {
            "Matriz de dados, Código QR, Código de barras",
            "Image Order",
            "Position (T to B)",
            "Position (L to R)"});
this.listBoxSortingPriority.Location = new System.Drawing.Point(12, 22);
this.listBoxSortingPriority.Name = "listBoxSortingPriority";
this.listBoxSortingPriority.Size = new System.Drawing.Size(322, 56);
this.listBoxSortingPriority.TabIndex = 3;
this.listBoxSortingPriority.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxSortingPriority_MouseDoubleClick);
this.listBoxSortingPriority.SelectedIndexChanged += new System.EventHandler(this.listBoxSortingPriority_SelectedIndexChanged);
// 
// buttonReverse
// 
this.buttonReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this.buttonReverse.Location = new System.Drawing.Point(344, 39);
this.buttonReverse.Name = "buttonReverse";
this.buttonReverse.Size = new System.Drawing.Size(75, 21);
this.buttonReverse.TabIndex = 2;
this.buttonReverse.Text = "Reverse";
this.buttonReverse.UseVisualStyleBackColor = true;
this.buttonReverse.Click += new System.EventHandler(this.buttonReverse_Click);
// 
// buttonMoveDown
// 
this.buttonMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this.buttonMoveDown.Location = new System.Drawing.Point(344, 63);
this.buttonMoveDown.Name = "buttonMoveDown";
this.buttonMoveDown.Size = new System.Drawing.Size(75, 21);
this.buttonMoveDown.TabIndex = 1;
this.buttonMoveDown.Text = "Down";
this.buttonMoveDown.UseVisualStyleBackColor = true;
this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
// 
// buttonMoveUp
// 
this.buttonMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
this.buttonMoveUp.Location = new System.Drawing.Point(344, 15);
this.buttonMoveUp.Name = "buttonMoveUp";
this.buttonMoveUp.Size = new System.Drawing.Size(75, 21);
this.buttonMoveUp.TabIndex = 0;
this.buttonMoveUp.Text = "Up";
this.buttonMoveUp.UseVisualStyleBackColor = true;
this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
// 
// panelBack
// 
this.panelBack.Controls.Add(this.panelSortingPriority);
this.panelBack.Controls.Add(this.panelMultiCode1dBarcode);
this.panelBack.Controls.Add(this.panelMultiCodeDotCode);
this.panelBack.Controls.Add(this.panelMultiCodeQR);
this.panelBack.Controls.Add(this.panelMultiCodeDM);
this.panelBack.Controls.Add(this.panelMultiCode);
this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
this.panelBack.Location = new System.Drawing.Point(0, 0);
this.panelBack.Name = "panelBack";
this.panelBack.Size = new System.Drawing.Size(437, 504);
this.panelBack.TabIndex = 7;
// 
// panelSortingPriority
// 
this.panelSortingPriority.Controls.Add(this.groupBoxSortingPriority);
this.panelSortingPriority.Dock = System.Windows.Forms.DockStyle.Top;
this.panelSortingPriority.Location = new System.Drawing.Point(0, 410);
this.panelSortingPriority.Name = "panelSortingPriority";
this.panelSortingPriority.Size = new System.Drawing.Size(437, 94);
this.panelSortingPriority.TabIndex = 12;
// 
// panelMultiCode1dBarcode
// 
this.panelMultiCode1dBarcode.Controls.Add(this.groupBoxMultiCode1dBarcode);
this.panelMultiCode1dBarcode.Dock = System.Windows.Forms.DockStyle.Top;
this.panelMultiCode1dBarcode.Location = new System.Drawing.Point(0, 313);
this.panelMultiCode1dBarcode.Name = "panelMultiCode1dBarcode";
this.panelMultiCode1dBarcode.Size = new System.Drawing.Size(437, 97);
this.panelMultiCode1dBarcode.TabIndex = 11;
// 
// panelMultiCodeDotCode
// 
this.panelMultiCodeDotCode.Controls.Add(this.groupBoxMulticodeDotCode);
this.panelMultiCodeDotCode.Dock = System.Windows.Forms.DockStyle.Top;
this.panelMultiCodeDotCode.Location = new System.Drawing.Point(0, 241);
this.panelMultiCodeDotCode.Name = "panelMultiCodeDotCode";
this.panelMultiCodeDotCode.Size = new System.Drawing.Size(437, 72);
this.panelMultiCodeDotCode.TabIndex = 10;
// 
// groupBoxMulticodeDotCode
// 
this.groupBoxMulticodeDotCode.Controls.Add(this.numericUpDownMaxDotCode);
this.groupBoxMulticodeDotCode.Controls.Add(this.labelMultiCodeDotCode);
this.groupBoxMulticodeDotCode.ForeColor = System.Drawing.SystemColors.ControlText;
this.groupBoxMulticodeDotCode.Location = new System.Drawing.Point(87, 0);
this.groupBoxMulticodeDotCode.Name = "groupBoxMulticodeDotCode";
this.groupBoxMulticodeDotCode.Size = new System.Drawing.Size(263, 66);
this.groupBoxMulticodeDotCode.TabIndex = 5;
this.groupBoxMulticodeDotCode.TabStop = false;
this.groupBoxMulticodeDotCode.Text = "DC";
// 
// numericUpDownMaxDotCode
// 
this.numericUpDownMaxDotCode.Location = new System.Drawing.Point(180, 25);
this.numericUpDownMaxDotCode.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
this.numericUpDownMaxDotCode.Name = "numericUpDownMaxDotCode";
this.numericUpDownMaxDotCode.Size = new System.Drawing.Size(57, 20);
this.numericUpDownMaxDotCode.TabIndex = 1;
this.numericUpDownMaxDotCode.Leave += new System.EventHandler(this.numericUpDownMaxDotCode_Leave);
this.numericUpDownMaxDotCode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownMaxDotCode_MouseUp);
this.numericUpDownMaxDotCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMaxDotCode_KeyDown);
// 
// labelMultiCodeDotCode
// 
this.labelMultiCodeDotCode.AutoSize = true;
this.labelMultiCodeDotCode.Location = new System.Drawing.Point(26, 27);
this.labelMultiCodeDotCode.Name = "labelMultiCodeDotCode";
this.labelMultiCodeDotCode.Size = new System.Drawing.Size(87, 13);
this.labelMultiCodeDotCode.TabIndex = 0;
this.labelMultiCodeDotCode.Text = "labelMCDotCode";
// 
// panelMultiCodeQR
// 
this.panelMultiCodeQR.Controls.Add(this.groupBoxMultiCodeQR);
this.panelMultiCodeQR.Dock = System.Windows.Forms.DockStyle.Top;
this.panelMultiCodeQR.Location = new System.Drawing.Point(0, 169);
this.panelMultiCodeQR.Name = "panelMultiCodeQR";
this.panelMultiCodeQR.Size = new System.Drawing.Size(437, 72);
this.panelMultiCodeQR.TabIndex = 9;
// 
// panelMultiCodeDM
// 
this.panelMultiCodeDM.Controls.Add(this.groupBoxMultiCodeDM);
this.panelMultiCodeDM.Dock = System.Windows.Forms.DockStyle.Top;
this.panelMultiCodeDM.Location = new System.Drawing.Point(0, 97);
this.panelMultiCodeDM.Name = "panelMultiCodeDM";
this.panelMultiCodeDM.Size = new System.Drawing.Size(437, 72);
this.panelMultiCodeDM.TabIndex = 8;
// 
// panelMultiCode
// 
this.panelMultiCode.Controls.Add(this.labelNumberOfCodes);
this.panelMultiCode.Controls.Add(this.checkBoxAllowPartialResults);
this.panelMultiCode.Controls.Add(this.numericUpDownNumberOfCodes);
this.panelMultiCode.Dock = System.Windows.Forms.DockStyle.Top;
this.panelMultiCode.Location = new System.Drawing.Point(0, 0);
this.panelMultiCode.Name = "panelMultiCode";
this.panelMultiCode.Size = new System.Drawing.Size(437, 97);
this.panelMultiCode.TabIndex = 7;
// 
// SymbologyMulticodeSettings
// 
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
this.Controls.Add(this.panelBack);
this.Name = "SymbologyMulticodeSettings";
this.Size = new System.Drawing.Size(437, 504);
this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SymbologyMulticodeSettings_Layout);
((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfCodes)).EndInit();
this.groupBoxMultiCodeDM.ResumeLayout(false);
this.groupBoxMultiCodeDM.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDM)).EndInit();
this.groupBoxMultiCodeQR.ResumeLayout(false);
this.groupBoxMultiCodeQR.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxQR)).EndInit();
this.groupBoxMultiCode1dBarcode.ResumeLayout(false);
this.groupBoxMultiCode1dBarcode.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMax1dBarcode)).EndInit();
this.groupBoxSortingPriority.ResumeLayout(false);
this.panelBack.ResumeLayout(false);
this.panelSortingPriority.ResumeLayout(false);
this.panelMultiCode1dBarcode.ResumeLayout(false);
this.panelMultiCodeDotCode.ResumeLayout(false);
this.groupBoxMulticodeDotCode.ResumeLayout(false);
this.groupBoxMulticodeDotCode.PerformLayout();
((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxDotCode)).EndInit();
this.panelMultiCodeQR.ResumeLayout(false);
this.panelMultiCodeDM.ResumeLayout(false);
this.panelMultiCode.ResumeLayout(false);
this.panelMultiCode.PerformLayout();
this.ResumeLayout(false);
}

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The designer range of 0 to 128 on these controls is replaced by the parameter's Min, Max
        /// and Step in Init whenever the parameter exists.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownNumberOfCodes;
        private System.Windows.Forms.Label labelNumberOfCodes;
        private System.Windows.Forms.CheckBox checkBoxAllowPartialResults;
        private System.Windows.Forms.GroupBox groupBoxMultiCodeDM;
        private System.Windows.Forms.GroupBox groupBoxMultiCodeQR;
        private System.Windows.Forms.GroupBox groupBoxMultiCode1dBarcode;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownMaxDM;
        private System.Windows.Forms.Label labelMultiCodeDM;
        private System.Windows.Forms.Label labelMultiCodeQR;
        private System.Windows.Forms.Label labelMultiCode1DStackedPostal;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownMaxQR;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownMax1dBarcode;
        private System.Windows.Forms.GroupBox groupBoxSortingPriority;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonReverse;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.ListBox listBoxSortingPriority;
        private System.Windows.Forms.CheckBox checkBoxAllowIdenticalSymbols;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelMultiCode;
        private System.Windows.Forms.Panel panelMultiCodeDM;
        private System.Windows.Forms.Panel panelMultiCodeQR;
        private System.Windows.Forms.Panel panelSortingPriority;
        private System.Windows.Forms.Panel panelMultiCode1dBarcode;
        private System.Windows.Forms.Panel panelMultiCodeDotCode;
        private System.Windows.Forms.GroupBox groupBoxMulticodeDotCode;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownMaxDotCode;
        private System.Windows.Forms.Label labelMultiCodeDotCode;
        #endregion
    }
}
