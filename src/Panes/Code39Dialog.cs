/*
 * Shows and edits the Code 39 decoder settings: three on/off options (check character, transmit
 * check character, full ASCII) and a code-size group with an "any" switch plus minimum and maximum
 * sizes. Assigning the Manager property drives the lifecycle: Init looks each setting up by path,
 * hides controls whose setting is absent, seeds the others, registers table-view nodes and
 * subscribes to value changes, and UnInit removes those subscriptions. Edits flow both ways:
 * control events write the parameter objects, and parameter ValueChanged events write back to the
 * controls. Show and State expressions, evaluated by the manager, set each control's visibility
 * and enabled state whenever a subscribed parameter changes and whenever the pane becomes visible.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    #region using
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    #endregion

    /// <summary>
    /// A pane built on PaneDialogBase. mContentParameters, the table-view node methods and the
    /// dependency subscription calls are not declared here and are reached through that base.
    /// </summary>
    public class Code39Dialog : PaneDialogBase
    {
        #region controls vars
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelCodeSize;
        private System.Windows.Forms.GroupBox groupBoxCodeSize;
        private System.Windows.Forms.CheckBox checkBoxAny;
        private System.Windows.Forms.TrackBar trackBarCodeSizeMin;
        private System.Windows.Forms.Label labelCodeSizeMinMin;
        private System.Windows.Forms.Label labelCodeSizeMinMax;
        private System.Windows.Forms.Label labelCodeSizeMaxMax;
        private System.Windows.Forms.Label labelCodeSizeMaxMin;
        private System.Windows.Forms.TrackBar trackBarCodeSizeMax;
        private System.Windows.Forms.Label labelCodeSizeMin;
        private System.Windows.Forms.Label labelCodeSizeMax;
        private System.Windows.Forms.TextBox textBoxCodeSizeMinVal;
        private System.Windows.Forms.TextBox textBoxCodeSizeMaxVal;
        private System.Windows.Forms.CheckBox checkBoxCheckChar;
        private System.Windows.Forms.CheckBox checkBoxTransmitCheckChar;
        private System.Windows.Forms.CheckBox checkBoxFullAscii;
        /// <summary>
        /// Created in InitializeComponent and disposed by Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion controls vars

        #region paths
        /// <summary>
        /// Keys passed to mManager.CurrentParameter in Init. A lookup that returns null hides the
        /// matching controls instead of failing.
        /// </summary>
        private string codeSizeMinPathId = "/1D Barcode/Decoder/Code 39/Code size min";
        private string codeSizeMaxPathId = "/1D Barcode/Decoder/Code 39/Code size max";
        private string anyPathId = "/1D Barcode/Decoder/Code 39/Any";
        private string checkCharPathId = "/1D Barcode/Decoder/Code 39/Check character";
        private string transmitCheckCharPathId = "/1D Barcode/Decoder/Code 39/Transmit check character";
        private string fullAsciiPathId = "/1D Barcode/Decoder/Code 39/Full ASCII";
        #endregion paths

        #region member variables
        /// <summary>
        /// Init sets these from the manager's lookups and leaves a field null when its setting does
        /// not exist. UnInit, paramToSubscribe_ValueChanged and the VisibleChanged handler test
        /// them for null before use.
        /// </summary>
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter codeSizeMinParameter = null;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter codeSizeMaxParameter = null;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter anyParameter = null;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter checkCharParameter = null;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter transmitCheckCharParameter = null;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter fullAsciiParameter = null;
        /// <summary>
        /// Source of every parameter and of expression evaluation. Only the Manager property
        /// assigns it, and Init needs it to be non-null.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;
        #endregion

        #region constructor

        //construct the ControlDialog
        public Code39Dialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // One chained assignment gives the base TitleText and the control's Text the same
            // localized caption.
            TitleText = Text = UIResources.GetString("Code39Properties");

            // Set up a pretty name for Setup Tool panes tree
            Name = UIResources.GetString("Code39PropertiesEnglish");

        }
        #endregion

        /// <summary>
        /// Reapplies the localized caption and the static control captions. The numeric end labels
        /// are filled from parameter bounds in Init and are left alone here.
        /// </summary>
        public override void SetLanguage()
        {
            TitleText = Text = UIResources.GetString("Code39Properties");

            groupBoxCodeSize.Text = UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UIResources.GetString("lblCodeSizeMax");
            checkBoxCheckChar.Text = UIResources.GetString("cbCheckChar");
            checkBoxTransmitCheckChar.Text = UIResources.GetString("cbTransmitCheckChar");
            checkBoxFullAscii.Text = UIResources.GetString("cbFullAscii");
        }


        #region properties
        /// <summary>
        /// This is the dockstyle that the dialog was designed to have
        /// </summary>
        [Browsable(true), Category("Layout"), Description("This is the dockstyle that the dialog was designed to have")]
        public override System.Windows.Forms.DockStyle RecommendedDockStyle
        {
            get { return DockStyle.None; }
        }//Recommended Dockstyle
        #endregion properties

        /// <summary>
        /// Needs mManager to be set, because every lookup goes through it. Clearing
        /// mContentParameters and the table nodes first stops a repeated Init from doubling the
        /// entries.
        /// </summary>
        public void Init()
        {
            mContentParameters.Clear();
            //clear the table view node list
            ClearTableViewNodes();
            //add a top level table node for this dialog
            AddTableViewNode(new TableViewHeaderNode(this, 1));
            //Check Character
            checkCharParameter = (BooleanParameter)mManager.CurrentParameter(checkCharPathId);
            // The lookup uses a direct cast, so a missing parameter stays null and hides the box,
            // while a parameter of another type would throw InvalidCastException.
            if (checkCharParameter == null)
            { checkBoxCheckChar.Visible = false; }
            else
            {
                // The parameter is registered and given a boolean table node before the box is
                // seeded. ValueChanged is subscribed only after seeding.
                mContentParameters.Add(checkCharParameter);
                //if the parmeter exits add it to the table view and set the state.
                AddTableViewNode(new TableViewBooleanNode(checkBoxCheckChar, checkCharParameter));
                checkBoxCheckChar.Visible = true;
                // Assigning Checked raises CheckedChanged only when the state differs, and that
                // handler writes the same value back to the parameter.
                checkBoxCheckChar.Checked = checkCharParameter.Value;
                checkCharParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(checkCharParameter_ValueChanged);
            }
            //Transmit Check Character
            transmitCheckCharParameter = (BooleanParameter)mManager.CurrentParameter(transmitCheckCharPathId);
            if (transmitCheckCharParameter == null)
            { checkBoxTransmitCheckChar.Visible = false; }
            else
            {
                // Same pattern as the check-character block: hide the box when the setting is
                // absent, otherwise register it, add its node, seed the box and subscribe.
                mContentParameters.Add(transmitCheckCharParameter);
                //if the parmeter exits add it to the table view and set the state.
                AddTableViewNode(new TableViewBooleanNode(checkBoxTransmitCheckChar, transmitCheckCharParameter));
                checkBoxTransmitCheckChar.Visible = true;
                checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
                transmitCheckCharParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
            }
            //Full ASCII
            fullAsciiParameter = (BooleanParameter)mManager.CurrentParameter(fullAsciiPathId);
            if (fullAsciiParameter == null)
            { checkBoxFullAscii.Visible = false; }
            else
            {
                // Same pattern again, for full ASCII.
                mContentParameters.Add(fullAsciiParameter);
                //if the parmeter exits add it to the table view and set the state.
                AddTableViewNode(new TableViewBooleanNode(checkBoxFullAscii, fullAsciiParameter));
                checkBoxFullAscii.Visible = true;
                checkBoxFullAscii.Checked = fullAsciiParameter.Value;
                fullAsciiParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(fullAsciiParameter_ValueChanged);
            }

            // Becomes true when any of the three code-size settings exists. It decides whether the
            // code-size panel shows and whether its table-view group is added. Example: if only
            // Code size max is found, pushNode is true, the panel shows, and the header plus one
            // integer node are added.
            Boolean pushNode = false;

            // Code Size Min/Max


            //Any            
            anyParameter = (BooleanParameter)mManager.CurrentParameter(anyPathId);
            if (anyParameter == null)
            { checkBoxAny.Visible = false; }
            else
            {
                // Unlike the three boxes above, this adds no table node here. The code-size nodes
                // wait until all three lookups are done, so the group header comes before them.
                mContentParameters.Add(anyParameter);
                checkBoxAny.Visible = true;
                pushNode = true;
                checkBoxAny.Checked = anyParameter.Value;
                anyParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(anyParameter_ValueChanged);
            }


            //codeSizeMin
            codeSizeMinParameter = (IntegerParameter)mManager.CurrentParameter(codeSizeMinPathId);
            if (codeSizeMinParameter == null)
            {
                trackBarCodeSizeMin.Visible = false;
                labelCodeSizeMin.Visible = false;
                labelCodeSizeMinMin.Visible = false;
                labelCodeSizeMinMax.Visible = false;
                textBoxCodeSizeMinVal.Visible = false;
            }
            else
            {
                mContentParameters.Add(codeSizeMinParameter);
                trackBarCodeSizeMin.Visible = true;
                labelCodeSizeMin.Visible = true;
                labelCodeSizeMinMin.Visible = true;
                labelCodeSizeMinMax.Visible = true;
                textBoxCodeSizeMinVal.Visible = true;
                pushNode = true;
                // The trackbar's range and steps come from the parameter. Example: Min 1, Max 48
                // and Step 2 give SmallChange 2 and LargeChange 10.
                trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
                trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
                trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
                trackBarCodeSizeMin.LargeChange =  5* codeSizeMinParameter.Step;
                // Value is assigned after Minimum and Maximum, because TrackBar rejects a Value
                // outside its current range with ArgumentOutOfRangeException.
                trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
                // The end labels show the parameter's bounds as plain integers.
                labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
                labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();
                // Assigning Value above raised the trackbar's ValueChanged, which wrote a plain
                // number into the box. ValueString now replaces that number.
                textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
                codeSizeMinParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
            }

            //codeSizeMax
            codeSizeMaxParameter = (IntegerParameter)mManager.CurrentParameter(codeSizeMaxPathId);
            if (codeSizeMaxParameter == null)
            {
                trackBarCodeSizeMax.Visible = false;
                labelCodeSizeMax.Visible = false;
                labelCodeSizeMaxMin.Visible = false;
                labelCodeSizeMaxMax.Visible = false;
                textBoxCodeSizeMaxVal.Visible = false;
            }
            else
            {
                // Mirrors the minimum block for the maximum trackbar, its labels and its text box.
                mContentParameters.Add(codeSizeMaxParameter);
                trackBarCodeSizeMax.Visible = true;
                labelCodeSizeMax.Visible = true;
                labelCodeSizeMaxMin.Visible = true;
                labelCodeSizeMaxMax.Visible = true;
                textBoxCodeSizeMaxVal.Visible = true;
                pushNode = true;
                trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
                trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
                trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
                trackBarCodeSizeMax.LargeChange = 5 * codeSizeMaxParameter.Step;
                trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
                labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
                labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();
                textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
                codeSizeMaxParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
            }
            // The whole code-size panel is hidden when none of the three settings exists.
            panelCodeSize.Visible = pushNode;
            if (pushNode)
            {
                // The group's table nodes start with a level-2 header tied to the group box. They
                // follow in the order any, min, max, and end with a level-2 header node that has
                // no control.
                AddTableViewNode(new TableViewHeaderNode(groupBoxCodeSize, 2));
                if (anyParameter != null)
                {
                    AddTableViewNode(new TableViewBooleanNode(checkBoxAny, anyParameter));
                }
                if (codeSizeMinParameter != null)
                {
                    AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMin, codeSizeMinParameter));
                }
                if (codeSizeMaxParameter != null)
                {
                    AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMax, codeSizeMaxParameter));
                }
                AddTableViewNode(new TableViewHeaderNode(2));
            }

            // Comes after all lookups, because the paramToSubscribe_ValueChanged override reads
            // every parameter field.
            SubscribeDependentParams();

        }//Init

        /// <summary>
        /// Detaches each ValueChanged handler that Init attached. Removing through a new delegate
        /// works because delegates compare equal by target and method. The fields stay set until
        /// the next Init reassigns them.
        /// </summary>
        public void UnInit()
        {
            if (anyParameter != null) { anyParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(anyParameter_ValueChanged); }
            if (codeSizeMinParameter != null) { codeSizeMinParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged); }
            if (codeSizeMaxParameter != null) { codeSizeMaxParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged); }
            if (checkCharParameter != null) { checkCharParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(checkCharParameter_ValueChanged); }
            if (transmitCheckCharParameter != null) { transmitCheckCharParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged); }
            if (fullAsciiParameter != null) { fullAsciiParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(fullAsciiParameter_ValueChanged); }

            //un-subscribe from events whose prerequisites we subscribed to in subscribeDependentParams()
            UnSubscribeDependentParams();

            //clear the table view node list
            ClearTableViewNodes();

        }//UnInit

        /// <summary>
        /// Acts only while the pane is visible, and only on a focused code-size text box with a
        /// non-empty selection. The check boxes and trackbars have no clipboard action.
        /// </summary>
        public override void Cut()
        {
            if (!Visible) return;
            if (textBoxCodeSizeMinVal.SelectionLength > 0 && textBoxCodeSizeMinVal.Focused) textBoxCodeSizeMinVal.Cut();
            if (textBoxCodeSizeMaxVal.SelectionLength > 0 && textBoxCodeSizeMaxVal.Focused) textBoxCodeSizeMaxVal.Cut();
        }

        /// <summary>
        /// Same rules as Cut: the pane must be visible, and only the focused text box with a
        /// selection is copied.
        /// </summary>
        public override void Copy()
        {
            if (!Visible) return;
            if (textBoxCodeSizeMinVal.SelectionLength > 0 && textBoxCodeSizeMinVal.Focused) textBoxCodeSizeMinVal.Copy();
            if (textBoxCodeSizeMaxVal.SelectionLength > 0 && textBoxCodeSizeMaxVal.Focused) textBoxCodeSizeMaxVal.Copy();
        }

        /// <summary>
        /// Pastes only when the clipboard holds text and one of the two text boxes has focus. The
        /// pasted text reaches the parameter only on Enter or when the box loses focus.
        /// </summary>
        public override void Paste()
        {
            if (!Visible) return;
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxCodeSizeMinVal.Focused) textBoxCodeSizeMinVal.Paste();
                if (textBoxCodeSizeMaxVal.Focused) textBoxCodeSizeMaxVal.Paste();
            }
        }

        #region private helper functions

        /// <summary>
        /// Enables or disables the five controls of the minimum row together, driven by the
        /// parameter's State expression.
        /// </summary>
        private void EnableCodeSizeTrackBarMin(bool enable)
        {
            labelCodeSizeMin.Enabled = enable;
            trackBarCodeSizeMin.Enabled = enable;
            labelCodeSizeMinMin.Enabled = enable;
            labelCodeSizeMinMax.Enabled = enable;
            textBoxCodeSizeMinVal.Enabled = enable;
        }

        /// <summary>
        /// Same as the minimum helper, for the five controls of the maximum row.
        /// </summary>
        private void EnableCodeSizeTrackBarMax(bool enable)
        {
            labelCodeSizeMax.Enabled = enable;
            trackBarCodeSizeMax.Enabled = enable;
            labelCodeSizeMaxMin.Enabled = enable;
            labelCodeSizeMaxMax.Enabled = enable;
            textBoxCodeSizeMaxVal.Enabled = enable;
        }

        /// <summary>
        /// Shows or hides the minimum row as one unit, driven by the Show expression. The code-size
        /// panel's own visibility is not changed here.
        /// </summary>
        private void EnableCodeSizeTrackBarMinVisibility(bool enable)
        {
            labelCodeSizeMin.Visible = enable;
            trackBarCodeSizeMin.Visible = enable;
            labelCodeSizeMinMin.Visible = enable;
            labelCodeSizeMinMax.Visible = enable;
            textBoxCodeSizeMinVal.Visible = enable;
        }

        /// <summary>
        /// Same as the minimum visibility helper, for the maximum row.
        /// </summary>
        private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
        {
            labelCodeSizeMax.Visible = enable;
            trackBarCodeSizeMax.Visible = enable;
            labelCodeSizeMaxMin.Visible = enable;
            labelCodeSizeMaxMax.Visible = enable;
            textBoxCodeSizeMaxVal.Visible = enable;
        }

        #endregion

        #region windows dialog designer vars

        //returns the mManager
        ///Added in case the siteServer needs to work with this panel.
        public override ManagerBase Manager
        {
            ///gets the mManager
            get
            { return mManager; }

            //sets the mManager
            set
            {
                //if set to a valid object
                if (value != null)
                {
                    // When one manager replaces another, the old parameters are unhooked before
                    // the new ones are looked up.
                    if (mManager != null)
                    {
                        UnInit();
                    }
                    mManager = value;

                    // Init runs only when the new manager has a SetupContainer. Otherwise the
                    // manager is stored and the controls keep their current contents.
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                //if set to null
                else if (mManager != null)
                {
                    // Clearing unhooks the parameters before dropping the manager. Assigning null
                    // when no manager is held does nothing.
                    UnInit();
                    mManager = null;
                }

            }
        }//manager

        #endregion

        #region event handling
        //respond to the parameter value changing
        private void anyParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Updates the box only while the pane is visible. A hidden pane catches up in
            // Code39Dialog_VisibleChanged.
            if (Visible) checkBoxAny.Checked = anyParameter.Value;
        }


        /// <summary>
        /// Unlike the boolean handlers, this one updates the trackbar and text box even while the
        /// pane is hidden. Setting the trackbar's Value raises its ValueChanged, which writes a
        /// plain number before ValueString replaces it.
        /// </summary>
        private void codeSizeMinParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
            textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
        }
        private void codeSizeMaxParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
            textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
        }

        /// <summary>
        /// Writes the box state straight to the parameter. This also runs when code sets Checked,
        /// and then it writes back the value just read.
        /// </summary>
        private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
        {
            anyParameter.Value = checkBoxAny.Checked;
        }
        /// <summary>
        /// The parameter is written on key or mouse release, not on every trackbar step. While
        /// dragging, only the text box follows the thumb until the button is released.
        /// </summary>
        private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }
        private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }
        /// <summary>
        /// Same release-time commit, for the maximum trackbar.
        /// </summary>
        private void trackBarCodeSizeMax_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }
        private void trackBarCodeSizeMax_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }


        /// <summary>
        /// Shows the live trackbar position in the text box. The parameter is not written here.
        /// </summary>
        private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
        {
            textBoxCodeSizeMinVal.Text = trackBarCodeSizeMin.Value.ToString();
        }

        private void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
        {
            textBoxCodeSizeMaxVal.Text = trackBarCodeSizeMax.Value.ToString();
        }
        /// <summary>
        /// Like the any handler: changes that arrive while the pane is hidden are applied later by
        /// Code39Dialog_VisibleChanged.
        /// </summary>
        private void checkCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (Visible) checkBoxCheckChar.Checked = checkCharParameter.Value;
        }
        private void transmitCheckCharParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (Visible) checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
        }
        private void fullAsciiParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (Visible) checkBoxFullAscii.Checked = fullAsciiParameter.Value;
        }

        /// <summary>
        /// Init hides each box whose parameter is missing, so user clicks reach these handlers only
        /// when a parameter is present.
        /// </summary>
        private void checkBoxCheckChar_CheckedChanged(object sender, System.EventArgs e)
        {
            checkCharParameter.Value = checkBoxCheckChar.Checked;
        }
        private void checkBoxTransmitCheckChar_CheckedChanged(object sender, System.EventArgs e)
        {
            transmitCheckCharParameter.Value = checkBoxTransmitCheckChar.Checked;
        }
        private void checkBoxFullAscii_CheckedChanged(object sender, System.EventArgs e)
        {
            fullAsciiParameter.Value = checkBoxFullAscii.Checked;
        }

        //respond when a parameter to which we are subscribed changes value
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            ContentParameter element;

            // Returns early with no manager, because every expression is evaluated through it.
            if (mManager == null) { return; }

            //if we aren't visible, ignore the parameter change since we handle those by their owner elements when we become visible (see below)
            if (!Visible) { return; }

            // For each present parameter, Show sets the control's visibility and State sets its
            // enabled flag. Example: a Show expression that evaluates to false hides the box
            // whatever its State gives.
            if (anyParameter != null)
            {
                element = anyParameter;
                checkBoxAny.Visible = mManager.EvaluateExpression(element.Show, element);
                checkBoxAny.Enabled = mManager.EvaluateExpression(element.State, element);
            }

            if (checkCharParameter != null)
            {
                element = checkCharParameter;
                checkBoxCheckChar.Visible = mManager.EvaluateExpression(element.Show, element);
                checkBoxCheckChar.Enabled = mManager.EvaluateExpression(element.State, element);
            }

            if (transmitCheckCharParameter != null)
            {
                element = transmitCheckCharParameter;
                checkBoxTransmitCheckChar.Visible = mManager.EvaluateExpression(element.Show, element);
                checkBoxTransmitCheckChar.Enabled = mManager.EvaluateExpression(element.State, element);
            }

            if (fullAsciiParameter != null)
            {
                element = fullAsciiParameter;
                checkBoxFullAscii.Visible = mManager.EvaluateExpression(element.Show, element);
                checkBoxFullAscii.Enabled = mManager.EvaluateExpression(element.State, element);
            }

            // The code-size rows go through the helpers, so the label, trackbar, end labels and
            // text box change together.
            if (codeSizeMinParameter != null)
            {
                element = codeSizeMinParameter;
                EnableCodeSizeTrackBarMinVisibility(mManager.EvaluateExpression(element.Show, element));
                EnableCodeSizeTrackBarMin(mManager.EvaluateExpression(element.State, element));
            }

            if (codeSizeMaxParameter != null)
            {
                element = codeSizeMaxParameter;
                EnableCodeSizeTrackBarMaxVisibility(mManager.EvaluateExpression(element.Show, element));
                EnableCodeSizeTrackBarMax(mManager.EvaluateExpression(element.State, element));
            }

        }//paramToSubscribe_ValueChanged

        //update the GUI settings for parameters we do not normally subscribe to when pane becomes visible
        private void Code39Dialog_VisibleChanged(object sender, System.EventArgs e)
        {
            // On becoming visible, reseeds the four check boxes whose handlers skipped updates
            // while hidden, then reruns the Show and State evaluation. Becoming hidden does
            // nothing.
            if (Visible)
            {
                if (anyParameter != null)
                {
                    checkBoxAny.Checked = anyParameter.Value;
                }
                if (checkCharParameter != null)
                {
                    checkBoxCheckChar.Checked = checkCharParameter.Value;
                }
                if (transmitCheckCharParameter != null)
                {
                    checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
                }
                if (fullAsciiParameter != null)
                {
                    checkBoxFullAscii.Checked = fullAsciiParameter.Value;
                }
                // Calls the dependency handler directly to refresh visibility and enabled state.
                // That handler never reads its event argument.
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }

        }//Code39Dialog_VisibleChanged

        /// <summary>
        /// Only Enter commits; other keys just edit the text. Convert.ToInt32 throws
        /// FormatException for text such as "abc" or an empty box, and OverflowException beyond the
        /// Int32 range. The catch then restores the parameter's ValueString, and it catches
        /// anything thrown by the parameter setter the same way.
        /// </summary>
        private void textBoxCodeSizeMinVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    codeSizeMinParameter.Value = Convert.ToInt32(textBoxCodeSizeMinVal.Text);
                }
                catch (Exception)
                {
                    textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
                }
            }

        }

        /// <summary>
        /// Also commits when focus leaves, so text typed without Enter still reaches the parameter.
        /// After an Enter commit, leaving writes the same value again.
        /// </summary>
        private void textBoxCodeSizeMinVal_Leave(object sender, System.EventArgs e)
        {
            try
            {
                codeSizeMinParameter.Value = Convert.ToInt32(textBoxCodeSizeMinVal.Text);
            }
            catch (Exception)
            {
                textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
            }

        }

        /// <summary>
        /// Same Enter commit and fallback as the minimum box, for the maximum parameter.
        /// </summary>
        private void textBoxCodeSizeMaxVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
                }
                catch (Exception)
                {
                    textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
                }
            }

        }

        /// <summary>
        /// Same commit on leaving the box as the minimum box, for the maximum parameter.
        /// </summary>
        private void textBoxCodeSizeMaxVal_Leave(object sender, System.EventArgs e)
        {
            try
            {
                codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
            }
            catch (Exception)
            {
                textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
            }
        }


        #endregion event handling

        #region Generated code was here
#pragma warning disable 108
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then passes the call to the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#pragma warning restore 108
        #endregion
        /// <summary>
        /// Builds the control tree and wires each control event to the handlers above. Layout stays
        /// suspended while children are added, and the trackbars are set up between BeginInit and
        /// EndInit. The two menu icons are read from this class's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Code39Dialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxFullAscii = new System.Windows.Forms.CheckBox();
            this.checkBoxTransmitCheckChar = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckChar = new System.Windows.Forms.CheckBox();
            this.panelCodeSize = new System.Windows.Forms.Panel();
            this.groupBoxCodeSize = new System.Windows.Forms.GroupBox();
            this.textBoxCodeSizeMaxVal = new System.Windows.Forms.TextBox();
            this.textBoxCodeSizeMinVal = new System.Windows.Forms.TextBox();
            this.labelCodeSizeMax = new System.Windows.Forms.Label();
            this.labelCodeSizeMin = new System.Windows.Forms.Label();
            this.labelCodeSizeMaxMax = new System.Windows.Forms.Label();
            this.labelCodeSizeMaxMin = new System.Windows.Forms.Label();
            this.trackBarCodeSizeMax = new System.Windows.Forms.TrackBar();
            this.labelCodeSizeMinMax = new System.Windows.Forms.Label();
            this.labelCodeSizeMinMin = new System.Windows.Forms.Label();
            this.trackBarCodeSizeMin = new System.Windows.Forms.TrackBar();
            this.checkBoxAny = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelCodeSize.SuspendLayout();
            this.groupBoxCodeSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxFullAscii);
            this.panelBack.Controls.Add(this.checkBoxTransmitCheckChar);
            this.panelBack.Controls.Add(this.checkBoxCheckChar);
            this.panelBack.Controls.Add(this.panelCodeSize);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 391);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // checkBoxFullAscii
            // 
            this.checkBoxFullAscii.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFullAscii.Location = new System.Drawing.Point(24, 104);
            this.checkBoxFullAscii.Name = "checkBoxFullAscii";
            this.checkBoxFullAscii.Size = new System.Drawing.Size(424, 24);
            this.checkBoxFullAscii.TabIndex = 3;
            this.checkBoxFullAscii.CheckedChanged += new System.EventHandler(this.checkBoxFullAscii_CheckedChanged);
            // 
            // checkBoxTransmitCheckChar
            // 
            this.checkBoxTransmitCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTransmitCheckChar.Location = new System.Drawing.Point(24, 64);
            this.checkBoxTransmitCheckChar.Name = "checkBoxTransmitCheckChar";
            this.checkBoxTransmitCheckChar.Size = new System.Drawing.Size(424, 24);
            this.checkBoxTransmitCheckChar.TabIndex = 2;
            this.checkBoxTransmitCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxTransmitCheckChar_CheckedChanged);
            // 
            // checkBoxCheckChar
            // 
            this.checkBoxCheckChar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCheckChar.Location = new System.Drawing.Point(24, 24);
            this.checkBoxCheckChar.Name = "checkBoxCheckChar";
            this.checkBoxCheckChar.Size = new System.Drawing.Size(424, 24);
            this.checkBoxCheckChar.TabIndex = 1;
            this.checkBoxCheckChar.CheckedChanged += new System.EventHandler(this.checkBoxCheckChar_CheckedChanged);
            // 
            // panelCodeSize
            // 
            this.panelCodeSize.Controls.Add(this.groupBoxCodeSize);
            this.panelCodeSize.Location = new System.Drawing.Point(0, 136);
            this.panelCodeSize.Name = "panelCodeSize";
            this.panelCodeSize.Size = new System.Drawing.Size(464, 216);
            this.panelCodeSize.TabIndex = 0;
            // 
            // groupBoxCodeSize
            // 
            this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMaxVal);
            this.groupBoxCodeSize.Controls.Add(this.textBoxCodeSizeMinVal);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMin);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMaxMin);
            this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMax);
            this.groupBoxCodeSize.Controls.Add(this.labelCodeSizeMinMin);
            this.groupBoxCodeSize.Controls.Add(this.trackBarCodeSizeMin);
            this.groupBoxCodeSize.Controls.Add(this.checkBoxAny);
            this.groupBoxCodeSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCodeSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxCodeSize.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCodeSize.Name = "groupBoxCodeSize";
            this.groupBoxCodeSize.Size = new System.Drawing.Size(464, 216);
            this.groupBoxCodeSize.TabIndex = 0;
            this.groupBoxCodeSize.TabStop = false;
            // 
            // textBoxCodeSizeMaxVal
            // 
            this.textBoxCodeSizeMaxVal.Location = new System.Drawing.Point(424, 136);
            this.textBoxCodeSizeMaxVal.Name = "textBoxCodeSizeMaxVal";
            this.textBoxCodeSizeMaxVal.Size = new System.Drawing.Size(24, 20);
            this.textBoxCodeSizeMaxVal.TabIndex = 10;
            this.textBoxCodeSizeMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxCodeSizeMaxVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCodeSizeMaxVal_KeyDown);
            this.textBoxCodeSizeMaxVal.Leave += new System.EventHandler(this.textBoxCodeSizeMaxVal_Leave);
            // 
            // textBoxCodeSizeMinVal
            // 
            this.textBoxCodeSizeMinVal.Location = new System.Drawing.Point(424, 56);
            this.textBoxCodeSizeMinVal.Name = "textBoxCodeSizeMinVal";
            this.textBoxCodeSizeMinVal.Size = new System.Drawing.Size(24, 20);
            this.textBoxCodeSizeMinVal.TabIndex = 9;
            this.textBoxCodeSizeMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxCodeSizeMinVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCodeSizeMinVal_KeyDown);
            this.textBoxCodeSizeMinVal.Leave += new System.EventHandler(this.textBoxCodeSizeMinVal_Leave);
            // 
            // labelCodeSizeMax
            // 
            this.labelCodeSizeMax.Location = new System.Drawing.Point(8, 144);
            this.labelCodeSizeMax.Name = "labelCodeSizeMax";
            this.labelCodeSizeMax.Size = new System.Drawing.Size(186, 23);
            this.labelCodeSizeMax.TabIndex = 8;
            this.labelCodeSizeMax.Text = "Code size min";
            // 
            // labelCodeSizeMin
            // 
            this.labelCodeSizeMin.Location = new System.Drawing.Point(8, 64);
            this.labelCodeSizeMin.Name = "labelCodeSizeMin";
            this.labelCodeSizeMin.Size = new System.Drawing.Size(186, 23);
            this.labelCodeSizeMin.TabIndex = 7;
            this.labelCodeSizeMin.Text = "Code size min";
            // 
            // labelCodeSizeMaxMax
            // 
            this.labelCodeSizeMaxMax.Location = new System.Drawing.Point(328, 184);
            this.labelCodeSizeMaxMax.Name = "labelCodeSizeMaxMax";
            this.labelCodeSizeMaxMax.Size = new System.Drawing.Size(80, 24);
            this.labelCodeSizeMaxMax.TabIndex = 6;
            this.labelCodeSizeMaxMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCodeSizeMaxMin
            // 
            this.labelCodeSizeMaxMin.Location = new System.Drawing.Point(208, 184);
            this.labelCodeSizeMaxMin.Name = "labelCodeSizeMaxMin";
            this.labelCodeSizeMaxMin.Size = new System.Drawing.Size(88, 23);
            this.labelCodeSizeMaxMin.TabIndex = 5;
            // 
            // trackBarCodeSizeMax
            // 
            this.trackBarCodeSizeMax.Location = new System.Drawing.Point(200, 136);
            this.trackBarCodeSizeMax.Name = "trackBarCodeSizeMax";
            this.trackBarCodeSizeMax.Size = new System.Drawing.Size(216, 45);
            this.trackBarCodeSizeMax.TabIndex = 4;
            this.trackBarCodeSizeMax.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarCodeSizeMax.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMax_ValueChanged);
            this.trackBarCodeSizeMax.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMax_KeyUp);
            this.trackBarCodeSizeMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMax_MouseUp);
            // 
            // labelCodeSizeMinMax
            // 
            this.labelCodeSizeMinMax.Location = new System.Drawing.Point(328, 104);
            this.labelCodeSizeMinMax.Name = "labelCodeSizeMinMax";
            this.labelCodeSizeMinMax.Size = new System.Drawing.Size(80, 24);
            this.labelCodeSizeMinMax.TabIndex = 3;
            this.labelCodeSizeMinMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCodeSizeMinMin
            // 
            this.labelCodeSizeMinMin.Location = new System.Drawing.Point(208, 104);
            this.labelCodeSizeMinMin.Name = "labelCodeSizeMinMin";
            this.labelCodeSizeMinMin.Size = new System.Drawing.Size(88, 23);
            this.labelCodeSizeMinMin.TabIndex = 2;
            // 
            // trackBarCodeSizeMin
            // 
            this.trackBarCodeSizeMin.Location = new System.Drawing.Point(200, 56);
            this.trackBarCodeSizeMin.Name = "trackBarCodeSizeMin";
            this.trackBarCodeSizeMin.Size = new System.Drawing.Size(216, 45);
            this.trackBarCodeSizeMin.TabIndex = 1;
            this.trackBarCodeSizeMin.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarCodeSizeMin.ValueChanged += new System.EventHandler(this.trackBarCodeSizeMin_ValueChanged);
            this.trackBarCodeSizeMin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarCodeSizeMin_KeyUp);
            this.trackBarCodeSizeMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarCodeSizeMin_MouseUp);
            // 
            // checkBoxAny
            // 
            this.checkBoxAny.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAny.Location = new System.Drawing.Point(16, 24);
            this.checkBoxAny.Name = "checkBoxAny";
            this.checkBoxAny.Size = new System.Drawing.Size(144, 24);
            this.checkBoxAny.TabIndex = 0;
            this.checkBoxAny.CheckedChanged += new System.EventHandler(this.checkBoxAny_CheckedChanged);
            // 
            // Code39Dialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "Code39Dialog";
            this.Size = new System.Drawing.Size(464, 423);
            this.VisibleChanged += new System.EventHandler(this.Code39Dialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
            this.ResumeLayout(false);
        }
        #region event handlers
        /// <summary>
        /// Attached to panelBack's Layout event in InitializeComponent. Its body is empty, so
        /// layout passes run no extra code.
        /// </summary>
        private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {

        }
        #endregion
    }//Code39Dialog

}//namespace Cognex.GalnoRia.DataMan.UI.Panes
