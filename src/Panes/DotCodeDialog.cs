/*
 * Edits five DotCode decoder settings (minimum and maximum data rows, minimum and maximum data
 * columns, and polarity) as a pane with one panel per setting. The Manager setter drives the
 * lifecycle: it calls UnInit on any previous manager, stores the new one, and calls Init when its
 * SetupContainer is non-null. Init looks up each parameter by path, hides the panel of any setting
 * it cannot find, fills the trackbar, textbox, range labels or combo from the rest, and subscribes
 * to their ValueChanged events. Values then flow both ways: user edits in the controls are written
 * to the parameter, and parameter changes are copied back into the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Summary description for DotCodeDialog.
    /// </summary>
    public class DotCodeDialog : PaneDialogBase
    {
        /// <summary>
        /// Path keys passed to Manager.CurrentParameter; a null result hides the matching panel
        /// instead of failing.
        /// </summary>
        const string minNumberOfDataRowsPathId = "/DotCode/Decoder/Minimum Rows";
        const string maxNumberOfDataRowsPathId = "/DotCode/Decoder/Maximum Rows";
        const string minNumberOfDataColumnsPathId = "/DotCode/Decoder/Minimum Columns";
        const string maxNumberOfDataColumnsPathId = "/DotCode/Decoder/Maximum Columns";
        const string polarityPathId = "/DotCode/Decoder/Polarity";



        /// <summary>
        /// Backing field of Manager; while null, Active reports false whatever isActive holds.
        /// </summary>
        private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;
        /// <summary>
        /// Set by Init from the DotCode feature key and read by the Active getter; stays false
        /// until a manager with that key is set.
        /// </summary>
        private bool isActive = false;

        /// <summary>
        /// Each field stays null when its lookup returned null, which is why UnInit checks before
        /// unsubscribing; the value-changed handlers are only subscribed for non-null ones.
        /// </summary>
        private IntegerParameter minNumberOfDataRowsParameter;
        private IntegerParameter maxNumberOfDataRowsParameter;
        private IntegerParameter minNumberOfDataColumnsParameter;
        private IntegerParameter maxNumberOfDataColumnsParameter;
        private EnumerationParameter polarityParameter;



 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fill-docked container holding the five setting panels stacked at y = 0, 81, 162, 243 and
        /// 324, each 75 pixels high.
        /// </summary>
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ComboBox comboBoxPolarity;
        private System.Windows.Forms.Label labelPolarity;
        private System.Windows.Forms.TextBox textBoxMaxNumberOfDataColumns;
        private System.Windows.Forms.TextBox textBoxMinNumberOfDataColumns;
        private System.Windows.Forms.Label labelMaxNumberOfDataColumns;
        private System.Windows.Forms.Label labelMinNumberOfDataColumns;
        private System.Windows.Forms.Label labelMaxNumberOfDataColumnsMax;
        private System.Windows.Forms.Label labelMaxNumberOfDataColumnsMin;
        private System.Windows.Forms.TrackBar trackBarMaxNumberOfDataColumns;
        private System.Windows.Forms.Label labelMinNumberOfDataColumnsMax;
        private System.Windows.Forms.Label labelMinNumberOfDataColumnsMin;
        private System.Windows.Forms.TrackBar trackBarMinNumberOfDataColumns;
        private System.Windows.Forms.TextBox textBoxMaxNumberOfDataRows;
        private System.Windows.Forms.TextBox textBoxMinNumberOfDataRows;
        private System.Windows.Forms.Label labelMaxNumberOfDataRows;
        private System.Windows.Forms.Label labelMinNumberOfDataRows;
        private System.Windows.Forms.Label labelMaxNumberOfDataRowsMax;
        private System.Windows.Forms.Label labelMaxNumberOfDataRowsMin;
        private System.Windows.Forms.TrackBar trackBarMaxNumberOfDataRows;
        private System.Windows.Forms.Label labelMinNumberOfDataRowsMax;
        private System.Windows.Forms.Label labelMinNumberOfDataRowsMin;
        private System.Windows.Forms.TrackBar trackBarMinNumberOfDataRows;
        private System.Windows.Forms.Panel panelPolarity;
        private System.Windows.Forms.Panel panelMaxNumberOfColumns;
        private System.Windows.Forms.Panel panelMinNumberOfColumns;
        private System.Windows.Forms.Panel panelMaxNumberOfRows;
        private System.Windows.Forms.Panel panelMinNumberOfRows;

        /// <summary>
        /// Builds the controls first, then replaces the designer text with the localized title;
        /// Name is read from a separate resource key.
        /// </summary>
        public DotCodeDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // TitleText and the control's Text get the same localized string.
            TitleText = this.Text = Resources.UIResources.GetString("DotCodeProperties");

            this.Name = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("DotCodePropertiesPropertiesEnglish");  // do not localize
        }

        /// <summary>
        /// Reapplies all localized texts after a language switch; the combo is refilled so its
        /// items are in the same language as the Val2ItemLocalized and ItemLocalizedToVal lookups
        /// used by the polarity handlers.
        /// </summary>
        public override void SetLanguage()
        {

            TitleText = this.Text = Resources.UIResources.GetString("DotCodeProperties");

            PaneUtils.InitEnumerationCombo(comboBoxPolarity, polarityParameter);

            this.labelMinNumberOfDataRows.Text = Resources.UIResources.GetString("labelMinimumNumberOfDataRows");
            this.labelMinNumberOfDataColumns.Text = Resources.UIResources.GetString("labelMinimumNumberOfDataColumns");

            this.labelMaxNumberOfDataRows.Text = Resources.UIResources.GetString("labelMaximumNumberOfDataRows");
            this.labelMaxNumberOfDataColumns.Text = Resources.UIResources.GetString("labelMaximumNumberOfDataColumns");

            this.labelPolarity.Text = Resources.UIResources.GetString("labelPolarity");
        }

        /// <summary>
        /// Returns None, so the pane asks for no docking and keeps its designed size of 464 by 451.
        /// </summary>
        [Category("Layout"),
        Browsable(true),
        Description("This is the dockstyle that the dialog was designed to have")]
        public override System.Windows.Forms.DockStyle RecommendedDockStyle
        {
            get { return DockStyle.None; }
        }

        /// <summary>
        /// Binds the dialog to the current manager's parameters; it does nothing unless the DotCode
        /// feature key is present.
        /// </summary>
        public void Init()
        {
            // Without the feature key no panel visibility, control value or subscription is
            // touched, and the parameter fields keep whatever they held before.
            isActive = Manager.HasFeatureKeys(Business.FeatureKey.DotCode);
            if (isActive)
            {
                // Clearing first keeps a repeated Init from adding the same parameters and table
                // view nodes twice; the header node always goes first, ahead of the per-setting
                // nodes.
                mContentParameters.Clear();
                ClearTableViewNodes();
                AddTableViewNode(new TableViewHeaderNode(this, 1));

                // The cast throws InvalidCastException if the path yields a parameter that is not
                // an IntegerParameter; only a null result is handled.
                minNumberOfDataRowsParameter = (IntegerParameter)Manager.CurrentParameter(minNumberOfDataRowsPathId);
                if (minNumberOfDataRowsParameter == null)
                {
                    panelMinNumberOfRows.Visible = false;
                }
                else
                {
                    mContentParameters.Add(minNumberOfDataRowsParameter);
                    AddTableViewNode(new TableViewIntegerNode(this.labelMinNumberOfDataRows, minNumberOfDataRowsParameter));

                    // Visible is set back to true explicitly because an earlier Init with a
                    // different manager may have hidden the panel.
                    panelMinNumberOfRows.Visible = true;
                    // Minimum and Maximum are set before Value so the value lands inside the new
                    // range; TrackBar rejects a Value outside Minimum..Maximum. For example, with
                    // Min 5, Max 48 and Value 20, the labels show 5 and 48 and the textbox shows
                    // the parameter's ValueString.
                    trackBarMinNumberOfDataRows.Minimum = minNumberOfDataRowsParameter.Min;
                    trackBarMinNumberOfDataRows.Maximum = minNumberOfDataRowsParameter.Max;
                    trackBarMinNumberOfDataRows.Value = minNumberOfDataRowsParameter.Value;
                    textBoxMinNumberOfDataRows.Text = minNumberOfDataRowsParameter.ValueString;
                    labelMinNumberOfDataRowsMin.Text = minNumberOfDataRowsParameter.Min.ToString();
                    labelMinNumberOfDataRowsMax.Text = minNumberOfDataRowsParameter.Max.ToString();

                    // Subscribed only after the controls are filled, so the handler never runs
                    // against half-set controls; UnInit removes this same handler.
                    minNumberOfDataRowsParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(minNumberOfDataRowsParameter_ValueChanged);
                }

                // Same steps as the minimum-rows block, for the maximum-rows parameter and panel.
                maxNumberOfDataRowsParameter = (IntegerParameter)Manager.CurrentParameter(maxNumberOfDataRowsPathId);
                if (maxNumberOfDataRowsParameter == null)
                {
                    panelMaxNumberOfRows.Visible = false;
                }
                else
                {
                    mContentParameters.Add(maxNumberOfDataRowsParameter);
                    AddTableViewNode(new TableViewIntegerNode(this.labelMaxNumberOfDataRows, maxNumberOfDataRowsParameter));

                    panelMaxNumberOfRows.Visible = true;
                    trackBarMaxNumberOfDataRows.Minimum = maxNumberOfDataRowsParameter.Min;
                    trackBarMaxNumberOfDataRows.Maximum = maxNumberOfDataRowsParameter.Max;
                    trackBarMaxNumberOfDataRows.Value = maxNumberOfDataRowsParameter.Value;
                    textBoxMaxNumberOfDataRows.Text = maxNumberOfDataRowsParameter.ValueString;
                    labelMaxNumberOfDataRowsMin.Text = maxNumberOfDataRowsParameter.Min.ToString();
                    labelMaxNumberOfDataRowsMax.Text = maxNumberOfDataRowsParameter.Max.ToString();

                    maxNumberOfDataRowsParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(maxNumberOfDataRowsParameter_ValueChanged);
                }

                // Same steps again for the minimum-columns parameter.
                minNumberOfDataColumnsParameter = (IntegerParameter)Manager.CurrentParameter(minNumberOfDataColumnsPathId);
                if (minNumberOfDataColumnsParameter == null)
                {
                    panelMinNumberOfColumns.Visible = false;
                }
                else
                {
                    mContentParameters.Add(minNumberOfDataColumnsParameter);
                    AddTableViewNode(new TableViewIntegerNode(this.labelMinNumberOfDataColumns, minNumberOfDataColumnsParameter));

                    panelMinNumberOfColumns.Visible = true;
                    trackBarMinNumberOfDataColumns.Minimum = minNumberOfDataColumnsParameter.Min;
                    trackBarMinNumberOfDataColumns.Maximum = minNumberOfDataColumnsParameter.Max;
                    trackBarMinNumberOfDataColumns.Value = minNumberOfDataColumnsParameter.Value;
                    textBoxMinNumberOfDataColumns.Text = minNumberOfDataColumnsParameter.ValueString;
                    labelMinNumberOfDataColumnsMin.Text = minNumberOfDataColumnsParameter.Min.ToString();
                    labelMinNumberOfDataColumnsMax.Text = minNumberOfDataColumnsParameter.Max.ToString();

                    minNumberOfDataColumnsParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(minNumberOfDataColumnsParameter_ValueChanged);
                }

                // Same steps again for the maximum-columns parameter.
                maxNumberOfDataColumnsParameter = (IntegerParameter)Manager.CurrentParameter(maxNumberOfDataColumnsPathId);
                if (maxNumberOfDataColumnsParameter == null)
                {
                    panelMaxNumberOfColumns.Visible = false;
                }
                else
                {
                    mContentParameters.Add(maxNumberOfDataColumnsParameter);
                    AddTableViewNode(new TableViewIntegerNode(this.labelMaxNumberOfDataColumns, maxNumberOfDataColumnsParameter));

                    panelMaxNumberOfColumns.Visible = true;
                    trackBarMaxNumberOfDataColumns.Minimum = maxNumberOfDataColumnsParameter.Min;
                    trackBarMaxNumberOfDataColumns.Maximum = maxNumberOfDataColumnsParameter.Max;
                    trackBarMaxNumberOfDataColumns.Value = maxNumberOfDataColumnsParameter.Value;
                    textBoxMaxNumberOfDataColumns.Text = maxNumberOfDataColumnsParameter.ValueString;
                    labelMaxNumberOfDataColumnsMin.Text = maxNumberOfDataColumnsParameter.Min.ToString();
                    labelMaxNumberOfDataColumnsMax.Text = maxNumberOfDataColumnsParameter.Max.ToString();

                    maxNumberOfDataColumnsParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(maxNumberOfDataColumnsParameter_ValueChanged);
                }

                // Polarity is an enumeration, so it gets a combo filled by PaneUtils instead of a
                // trackbar and textbox, and an enumeration table node.
                polarityParameter = (EnumerationParameter)Manager.CurrentParameter(polarityPathId);
                if (polarityParameter == null)
                {
                    panelPolarity.Visible = false;
                }
                else
                {
                    mContentParameters.Add(polarityParameter);
                    AddTableViewNode(new TableViewEnumerationNode(this.labelPolarity, polarityParameter));

                    panelPolarity.Visible = true;
                    PaneUtils.InitEnumerationCombo(comboBoxPolarity, polarityParameter);

                    polarityParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(polarityParameter_ValueChanged);
                }

                // Called last, after every found parameter has been registered in
                // mContentParameters.
                SubscribeDependentParams();
            }
        }

        /// <summary>
        /// Runs when the manager is reset to null or replaced. It drops the value handlers, the
        /// dependent-parameter subscriptions and the table view nodes.
        /// </summary>
        public void UnInit()
        {
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so it matches the one added in Init.
            if (minNumberOfDataRowsParameter != null)
                minNumberOfDataRowsParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(minNumberOfDataRowsParameter_ValueChanged);
            if (maxNumberOfDataRowsParameter != null)
                maxNumberOfDataRowsParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(maxNumberOfDataRowsParameter_ValueChanged);
            if (minNumberOfDataColumnsParameter != null)
                minNumberOfDataColumnsParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(minNumberOfDataColumnsParameter_ValueChanged);
            if (maxNumberOfDataColumnsParameter != null)
                maxNumberOfDataColumnsParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(maxNumberOfDataColumnsParameter_ValueChanged);
            if (polarityParameter != null)
                polarityParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(polarityParameter_ValueChanged);
            // Undoes SubscribeDependentParams from Init, then drops the table view nodes;
            // mContentParameters is left as it is until the next Init clears it.
            UnSubscribeDependentParams();
            ClearTableViewNodes();
        }

        /// <summary>
        /// The setter keeps subscriptions paired: any old manager is unhooked before a new one is
        /// stored, and a null assignment unhooks and clears the reference.
        /// </summary>
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                // Assigning the same manager again still runs UnInit followed by Init, which
                // rebinds the controls from scratch.
                if (value != null)			// Set setup manager
                {
                    if (mManager != null)
                    {
                        UnInit();
                    }
                    mManager = value;


                    // With no SetupContainer the manager is stored but nothing is bound, and
                    // isActive keeps its previous value.
                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }

                }
                else if (mManager != null)	// Reset setup manager
                {
                    UnInit();
                    mManager = null;
                }
            }
        }


        /// <summary>
        /// Reports isActive only while a manager is set.
        /// </summary>
        public override bool Active
        {
            get
            {
                if (mManager == null)
                    return false;
                else
                    return isActive;
            }
            // The stored value holds only until the next Init overwrites it from the feature key.
            set
            {
                isActive = value;
            }
        }

        /// <summary>
        /// Copies a parameter change into the trackbar and textbox; setting these in code raises
        /// neither MouseUp, KeyUp, KeyDown nor Leave, so no write goes back to the parameter.
        /// </summary>
        private void minNumberOfDataRowsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarMinNumberOfDataRows.Value = minNumberOfDataRowsParameter.Value;
            textBoxMinNumberOfDataRows.Text = minNumberOfDataRowsParameter.ValueString;
        }

        /// <summary>
        /// Same copy for maximum rows.
        /// </summary>
        private void maxNumberOfDataRowsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarMaxNumberOfDataRows.Value = maxNumberOfDataRowsParameter.Value;
            textBoxMaxNumberOfDataRows.Text = maxNumberOfDataRowsParameter.ValueString;
        }

        /// <summary>
        /// Same copy for minimum columns.
        /// </summary>
        private void minNumberOfDataColumnsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarMinNumberOfDataColumns.Value = minNumberOfDataColumnsParameter.Value;
            textBoxMinNumberOfDataColumns.Text = minNumberOfDataColumnsParameter.ValueString;
        }

        /// <summary>
        /// Same copy for maximum columns.
        /// </summary>
        private void maxNumberOfDataColumnsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            trackBarMaxNumberOfDataColumns.Value = maxNumberOfDataColumnsParameter.Value;
            textBoxMaxNumberOfDataColumns.Text = maxNumberOfDataColumnsParameter.ValueString;
        }

        /// <summary>
        /// Maps the numeric value to its localized item; when the selection changes this raises
        /// SelectedIndexChanged, which writes the same value back to the parameter.
        /// </summary>
        private void polarityParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxPolarity.SelectedItem = polarityParameter.Val2ItemLocalized[polarityParameter.Value];
        }

        /// <summary>
        /// Does no work beyond returning early without a manager, so changes in dependent
        /// parameters leave these controls unchanged.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;
        }

        /// <summary>
        /// The trackbar commits on key or mouse release only, so a drag writes a single final value
        /// instead of each intermediate step.
        /// </summary>
        private void trackBarMaxNumberOfDataColumns_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMaxNumberOfDataColumns, maxNumberOfDataColumnsParameter);
        }

        private void trackBarMaxNumberOfDataColumns_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMaxNumberOfDataColumns, maxNumberOfDataColumnsParameter);
        }

        /// <summary>
        /// Only Return commits typed text; other keys just edit the textbox until Return is pressed
        /// or focus leaves.
        /// </summary>
        private void textBoxMaxNumberOfDataColumns_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TextBoxInitiatedChange(textBoxMaxNumberOfDataColumns, maxNumberOfDataColumnsParameter);
            }
        }

        /// <summary>
        /// Leaving the textbox commits as well, so a value typed without pressing Return is not
        /// lost.
        /// </summary>
        private void textBoxMaxNumberOfDataColumns_Leave(object sender, System.EventArgs e)
        {
            TextBoxInitiatedChange(textBoxMaxNumberOfDataColumns, maxNumberOfDataColumnsParameter);
        }



        /// <summary>
        /// Release-to-commit, as for maximum columns, applied to minimum columns.
        /// </summary>
        private void trackBarMinNumberOfDataColumns_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMinNumberOfDataColumns, minNumberOfDataColumnsParameter);
        }

        private void trackBarMinNumberOfDataColumns_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMinNumberOfDataColumns, minNumberOfDataColumnsParameter);
        }

        /// <summary>
        /// Return commits the minimum-columns text.
        /// </summary>
        private void textBoxMinNumberOfDataColumns_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TextBoxInitiatedChange(textBoxMinNumberOfDataColumns, minNumberOfDataColumnsParameter);
            }
        }

        /// <summary>
        /// Focus loss commits the minimum-columns text.
        /// </summary>
        private void textBoxMinNumberOfDataColumns_Leave(object sender, System.EventArgs e)
        {
            TextBoxInitiatedChange(textBoxMinNumberOfDataColumns, minNumberOfDataColumnsParameter);
        }





        /// <summary>
        /// Release-to-commit for maximum rows.
        /// </summary>
        private void trackBarMaxNumberOfDataRows_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMaxNumberOfDataRows, maxNumberOfDataRowsParameter);
        }

        private void trackBarMaxNumberOfDataRows_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMaxNumberOfDataRows, maxNumberOfDataRowsParameter);
        }

        /// <summary>
        /// Return commits the maximum-rows text.
        /// </summary>
        private void textBoxMaxNumberOfDataRows_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TextBoxInitiatedChange(textBoxMaxNumberOfDataRows, maxNumberOfDataRowsParameter);
            }
        }

        /// <summary>
        /// Focus loss commits the maximum-rows text.
        /// </summary>
        private void textBoxMaxNumberOfDataRows_Leave(object sender, System.EventArgs e)
        {
            TextBoxInitiatedChange(textBoxMaxNumberOfDataRows, maxNumberOfDataRowsParameter);
        }



        /// <summary>
        /// Release-to-commit for minimum rows.
        /// </summary>
        private void trackBarMinNumberOfDataRows_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMinNumberOfDataRows, minNumberOfDataRowsParameter);
        }

        private void trackBarMinNumberOfDataRows_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            TrackBarInitiatedChange(trackBarMinNumberOfDataRows, minNumberOfDataRowsParameter);
        }

        /// <summary>
        /// Return commits the minimum-rows text.
        /// </summary>
        private void textBoxMinNumberOfDataRows_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TextBoxInitiatedChange(textBoxMinNumberOfDataRows, minNumberOfDataRowsParameter);
            }
        }

        /// <summary>
        /// Focus loss commits the minimum-rows text.
        /// </summary>
        private void textBoxMinNumberOfDataRows_Leave(object sender, System.EventArgs e)
        {
            TextBoxInitiatedChange(textBoxMinNumberOfDataRows, minNumberOfDataRowsParameter);
        }






        /// <summary>
        /// Converts the chosen localized string back to its numeric value through
        /// ItemLocalizedToVal; the cast unboxes the stored value as an int.
        /// </summary>
        private void comboBoxPolarity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            polarityParameter.Value = (int)polarityParameter.ItemLocalizedToVal[comboBoxPolarity.SelectedItem];
        }




        /// <summary>
        /// Shared by all four trackbars; the parameter's ValueChanged then updates the matching
        /// textbox.
        /// </summary>
        private void TrackBarInitiatedChange(TrackBar trackbar, IntegerParameter param)
        {
            param.Value = trackbar.Value;
        }

        /// <summary>
        /// Shared by all four textboxes. "12" or " 12 " parses and is written to the parameter,
        /// while "abc", "12abc" or an empty box fails and the text is reset to the current value;
        /// any range limit on parsed numbers is left to IntegerParameter.
        /// </summary>
        private void TextBoxInitiatedChange(TextBox textBox, IntegerParameter param)
        {
            int newValue;
            if (Int32.TryParse(textBox.Text, out newValue))
            {
                param.Value = newValue;
            }
            else
            {
                // The revert uses Value.ToString(), while the other paths fill the box from
                // ValueString.
                textBox.Text = param.Value.ToString();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, then lets the base
            // class release the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotCodeDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelPolarity = new System.Windows.Forms.Panel();
            this.comboBoxPolarity = new System.Windows.Forms.ComboBox();
            this.labelPolarity = new System.Windows.Forms.Label();
            this.panelMaxNumberOfColumns = new System.Windows.Forms.Panel();
            this.labelMaxNumberOfDataColumnsMin = new System.Windows.Forms.Label();
            this.labelMaxNumberOfDataColumnsMax = new System.Windows.Forms.Label();
            this.textBoxMaxNumberOfDataColumns = new System.Windows.Forms.TextBox();
            this.trackBarMaxNumberOfDataColumns = new System.Windows.Forms.TrackBar();
            this.labelMaxNumberOfDataColumns = new System.Windows.Forms.Label();
            this.panelMinNumberOfColumns = new System.Windows.Forms.Panel();
            this.labelMinNumberOfDataColumnsMax = new System.Windows.Forms.Label();
            this.labelMinNumberOfDataColumnsMin = new System.Windows.Forms.Label();
            this.textBoxMinNumberOfDataColumns = new System.Windows.Forms.TextBox();
            this.labelMinNumberOfDataColumns = new System.Windows.Forms.Label();
            this.trackBarMinNumberOfDataColumns = new System.Windows.Forms.TrackBar();
            this.panelMaxNumberOfRows = new System.Windows.Forms.Panel();
            this.textBoxMaxNumberOfDataRows = new System.Windows.Forms.TextBox();
            this.labelMaxNumberOfDataRows = new System.Windows.Forms.Label();
            this.trackBarMaxNumberOfDataRows = new System.Windows.Forms.TrackBar();
            this.labelMaxNumberOfDataRowsMax = new System.Windows.Forms.Label();
            this.labelMaxNumberOfDataRowsMin = new System.Windows.Forms.Label();
            this.panelMinNumberOfRows = new System.Windows.Forms.Panel();
            this.labelMinNumberOfDataRowsMin = new System.Windows.Forms.Label();
            this.labelMinNumberOfDataRowsMax = new System.Windows.Forms.Label();
            this.textBoxMinNumberOfDataRows = new System.Windows.Forms.TextBox();
            this.labelMinNumberOfDataRows = new System.Windows.Forms.Label();
            this.trackBarMinNumberOfDataRows = new System.Windows.Forms.TrackBar();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelPolarity.SuspendLayout();
            this.panelMaxNumberOfColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMaxNumberOfDataColumns)).BeginInit();
            this.panelMinNumberOfColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMinNumberOfDataColumns)).BeginInit();
            this.panelMaxNumberOfRows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMaxNumberOfDataRows)).BeginInit();
            this.panelMinNumberOfRows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMinNumberOfDataRows)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelPolarity);
            this.panelBack.Controls.Add(this.panelMaxNumberOfColumns);
            this.panelBack.Controls.Add(this.panelMinNumberOfColumns);
            this.panelBack.Controls.Add(this.panelMaxNumberOfRows);
            this.panelBack.Controls.Add(this.panelMinNumberOfRows);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 419);
            this.panelBack.TabIndex = 0;
            // 
            // panelPolarity
            // 
            this.panelPolarity.Controls.Add(this.comboBoxPolarity);
            this.panelPolarity.Controls.Add(this.labelPolarity);
            this.panelPolarity.Location = new System.Drawing.Point(0, 324);
            this.panelPolarity.Name = "panelPolarity";
            this.panelPolarity.Size = new System.Drawing.Size(459, 75);
            this.panelPolarity.TabIndex = 37;
            // 
            // comboBoxPolarity
            // 
            this.comboBoxPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPolarity.FormattingEnabled = true;
            this.comboBoxPolarity.Location = new System.Drawing.Point(200, 4);
            this.comboBoxPolarity.Name = "comboBoxPolarity";
            this.comboBoxPolarity.Size = new System.Drawing.Size(216, 21);
            this.comboBoxPolarity.TabIndex = 32;
            this.comboBoxPolarity.SelectedIndexChanged += new System.EventHandler(this.comboBoxPolarity_SelectedIndexChanged);
            // 
            // labelPolarity
            // 
            this.labelPolarity.Location = new System.Drawing.Point(11, 7);
            this.labelPolarity.Name = "labelPolarity";
            this.labelPolarity.Size = new System.Drawing.Size(186, 37);
            this.labelPolarity.TabIndex = 31;
            this.labelPolarity.Text = "polarity";
            // 
            // panelMaxNumberOfColumns
            // 
            this.panelMaxNumberOfColumns.Controls.Add(this.labelMaxNumberOfDataColumnsMin);
            this.panelMaxNumberOfColumns.Controls.Add(this.labelMaxNumberOfDataColumnsMax);
            this.panelMaxNumberOfColumns.Controls.Add(this.textBoxMaxNumberOfDataColumns);
            this.panelMaxNumberOfColumns.Controls.Add(this.trackBarMaxNumberOfDataColumns);
            this.panelMaxNumberOfColumns.Controls.Add(this.labelMaxNumberOfDataColumns);
            this.panelMaxNumberOfColumns.Location = new System.Drawing.Point(0, 243);
            this.panelMaxNumberOfColumns.Name = "panelMaxNumberOfColumns";
            this.panelMaxNumberOfColumns.Size = new System.Drawing.Size(459, 75);
            this.panelMaxNumberOfColumns.TabIndex = 36;
            // 
            // labelMaxNumberOfDataColumnsMin
            // 
            this.labelMaxNumberOfDataColumnsMin.Location = new System.Drawing.Point(200, 50);
            this.labelMaxNumberOfDataColumnsMin.Name = "labelMaxNumberOfDataColumnsMin";
            this.labelMaxNumberOfDataColumnsMin.Size = new System.Drawing.Size(88, 23);
            this.labelMaxNumberOfDataColumnsMin.TabIndex = 25;
            this.labelMaxNumberOfDataColumnsMin.Text = "min";
            // 
            // labelMaxNumberOfDataColumnsMax
            // 
            this.labelMaxNumberOfDataColumnsMax.Location = new System.Drawing.Point(333, 50);
            this.labelMaxNumberOfDataColumnsMax.Name = "labelMaxNumberOfDataColumnsMax";
            this.labelMaxNumberOfDataColumnsMax.Size = new System.Drawing.Size(80, 24);
            this.labelMaxNumberOfDataColumnsMax.TabIndex = 26;
            this.labelMaxNumberOfDataColumnsMax.Text = "max";
            this.labelMaxNumberOfDataColumnsMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxMaxNumberOfDataColumns
            // 
            this.textBoxMaxNumberOfDataColumns.Location = new System.Drawing.Point(420, 7);
            this.textBoxMaxNumberOfDataColumns.Name = "textBoxMaxNumberOfDataColumns";
            this.textBoxMaxNumberOfDataColumns.Size = new System.Drawing.Size(30, 20);
            this.textBoxMaxNumberOfDataColumns.TabIndex = 30;
            this.textBoxMaxNumberOfDataColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMaxNumberOfDataColumns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMaxNumberOfDataColumns_KeyDown);
            this.textBoxMaxNumberOfDataColumns.Leave += new System.EventHandler(this.textBoxMaxNumberOfDataColumns_Leave);
            // 
            // trackBarMaxNumberOfDataColumns
            // 
            this.trackBarMaxNumberOfDataColumns.Location = new System.Drawing.Point(200, 7);
            this.trackBarMaxNumberOfDataColumns.Name = "trackBarMaxNumberOfDataColumns";
            this.trackBarMaxNumberOfDataColumns.Size = new System.Drawing.Size(216, 45);
            this.trackBarMaxNumberOfDataColumns.TabIndex = 24;
            this.trackBarMaxNumberOfDataColumns.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMaxNumberOfDataColumns.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMaxNumberOfDataColumns_KeyUp);
            this.trackBarMaxNumberOfDataColumns.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMaxNumberOfDataColumns_MouseUp);
            // 
            // labelMaxNumberOfDataColumns
            // 
            this.labelMaxNumberOfDataColumns.Location = new System.Drawing.Point(11, 15);
            this.labelMaxNumberOfDataColumns.Name = "labelMaxNumberOfDataColumns";
            this.labelMaxNumberOfDataColumns.Size = new System.Drawing.Size(186, 37);
            this.labelMaxNumberOfDataColumns.TabIndex = 28;
            this.labelMaxNumberOfDataColumns.Text = "maximum number of data columns";
            // 
            // panelMinNumberOfColumns
            // 
            this.panelMinNumberOfColumns.Controls.Add(this.labelMinNumberOfDataColumnsMax);
            this.panelMinNumberOfColumns.Controls.Add(this.labelMinNumberOfDataColumnsMin);
            this.panelMinNumberOfColumns.Controls.Add(this.textBoxMinNumberOfDataColumns);
            this.panelMinNumberOfColumns.Controls.Add(this.labelMinNumberOfDataColumns);
            this.panelMinNumberOfColumns.Controls.Add(this.trackBarMinNumberOfDataColumns);
            this.panelMinNumberOfColumns.Location = new System.Drawing.Point(0, 162);
            this.panelMinNumberOfColumns.Name = "panelMinNumberOfColumns";
            this.panelMinNumberOfColumns.Size = new System.Drawing.Size(459, 75);
            this.panelMinNumberOfColumns.TabIndex = 35;
            // 
            // labelMinNumberOfDataColumnsMax
            // 
            this.labelMinNumberOfDataColumnsMax.Location = new System.Drawing.Point(333, 50);
            this.labelMinNumberOfDataColumnsMax.Name = "labelMinNumberOfDataColumnsMax";
            this.labelMinNumberOfDataColumnsMax.Size = new System.Drawing.Size(80, 24);
            this.labelMinNumberOfDataColumnsMax.TabIndex = 23;
            this.labelMinNumberOfDataColumnsMax.Text = "max";
            this.labelMinNumberOfDataColumnsMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelMinNumberOfDataColumnsMin
            // 
            this.labelMinNumberOfDataColumnsMin.Location = new System.Drawing.Point(200, 50);
            this.labelMinNumberOfDataColumnsMin.Name = "labelMinNumberOfDataColumnsMin";
            this.labelMinNumberOfDataColumnsMin.Size = new System.Drawing.Size(88, 23);
            this.labelMinNumberOfDataColumnsMin.TabIndex = 22;
            this.labelMinNumberOfDataColumnsMin.Text = "min";
            // 
            // textBoxMinNumberOfDataColumns
            // 
            this.textBoxMinNumberOfDataColumns.Location = new System.Drawing.Point(420, 7);
            this.textBoxMinNumberOfDataColumns.Name = "textBoxMinNumberOfDataColumns";
            this.textBoxMinNumberOfDataColumns.Size = new System.Drawing.Size(30, 20);
            this.textBoxMinNumberOfDataColumns.TabIndex = 29;
            this.textBoxMinNumberOfDataColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMinNumberOfDataColumns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMinNumberOfDataColumns_KeyDown);
            this.textBoxMinNumberOfDataColumns.Leave += new System.EventHandler(this.textBoxMinNumberOfDataColumns_Leave);
            // 
            // labelMinNumberOfDataColumns
            // 
            this.labelMinNumberOfDataColumns.Location = new System.Drawing.Point(11, 15);
            this.labelMinNumberOfDataColumns.Name = "labelMinNumberOfDataColumns";
            this.labelMinNumberOfDataColumns.Size = new System.Drawing.Size(186, 37);
            this.labelMinNumberOfDataColumns.TabIndex = 27;
            this.labelMinNumberOfDataColumns.Text = "minimum number of data columns";
            // 
            // trackBarMinNumberOfDataColumns
            // 
            this.trackBarMinNumberOfDataColumns.Location = new System.Drawing.Point(200, 7);
            this.trackBarMinNumberOfDataColumns.Name = "trackBarMinNumberOfDataColumns";
            this.trackBarMinNumberOfDataColumns.Size = new System.Drawing.Size(216, 45);
            this.trackBarMinNumberOfDataColumns.TabIndex = 21;
            this.trackBarMinNumberOfDataColumns.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMinNumberOfDataColumns.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMinNumberOfDataColumns_KeyUp);
            this.trackBarMinNumberOfDataColumns.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMinNumberOfDataColumns_MouseUp);
            // 
            // panelMaxNumberOfRows
            // 
            this.panelMaxNumberOfRows.Controls.Add(this.textBoxMaxNumberOfDataRows);
            this.panelMaxNumberOfRows.Controls.Add(this.labelMaxNumberOfDataRows);
            this.panelMaxNumberOfRows.Controls.Add(this.trackBarMaxNumberOfDataRows);
            this.panelMaxNumberOfRows.Controls.Add(this.labelMaxNumberOfDataRowsMax);
            this.panelMaxNumberOfRows.Controls.Add(this.labelMaxNumberOfDataRowsMin);
            this.panelMaxNumberOfRows.Location = new System.Drawing.Point(0, 81);
            this.panelMaxNumberOfRows.Name = "panelMaxNumberOfRows";
            this.panelMaxNumberOfRows.Size = new System.Drawing.Size(459, 75);
            this.panelMaxNumberOfRows.TabIndex = 34;
            // 
            // textBoxMaxNumberOfDataRows
            // 
            this.textBoxMaxNumberOfDataRows.Location = new System.Drawing.Point(420, 7);
            this.textBoxMaxNumberOfDataRows.Name = "textBoxMaxNumberOfDataRows";
            this.textBoxMaxNumberOfDataRows.Size = new System.Drawing.Size(30, 20);
            this.textBoxMaxNumberOfDataRows.TabIndex = 20;
            this.textBoxMaxNumberOfDataRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMaxNumberOfDataRows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMaxNumberOfDataRows_KeyDown);
            this.textBoxMaxNumberOfDataRows.Leave += new System.EventHandler(this.textBoxMaxNumberOfDataRows_Leave);
            // 
            // labelMaxNumberOfDataRows
            // 
            this.labelMaxNumberOfDataRows.Location = new System.Drawing.Point(11, 15);
            this.labelMaxNumberOfDataRows.Name = "labelMaxNumberOfDataRows";
            this.labelMaxNumberOfDataRows.Size = new System.Drawing.Size(186, 37);
            this.labelMaxNumberOfDataRows.TabIndex = 18;
            this.labelMaxNumberOfDataRows.Text = "maximum number of data rows";
            // 
            // trackBarMaxNumberOfDataRows
            // 
            this.trackBarMaxNumberOfDataRows.Location = new System.Drawing.Point(200, 7);
            this.trackBarMaxNumberOfDataRows.Name = "trackBarMaxNumberOfDataRows";
            this.trackBarMaxNumberOfDataRows.Size = new System.Drawing.Size(216, 45);
            this.trackBarMaxNumberOfDataRows.TabIndex = 14;
            this.trackBarMaxNumberOfDataRows.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMaxNumberOfDataRows.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMaxNumberOfDataRows_KeyUp);
            this.trackBarMaxNumberOfDataRows.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMaxNumberOfDataRows_MouseUp);
            // 
            // labelMaxNumberOfDataRowsMax
            // 
            this.labelMaxNumberOfDataRowsMax.Location = new System.Drawing.Point(333, 50);
            this.labelMaxNumberOfDataRowsMax.Name = "labelMaxNumberOfDataRowsMax";
            this.labelMaxNumberOfDataRowsMax.Size = new System.Drawing.Size(80, 24);
            this.labelMaxNumberOfDataRowsMax.TabIndex = 16;
            this.labelMaxNumberOfDataRowsMax.Text = "max";
            this.labelMaxNumberOfDataRowsMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelMaxNumberOfDataRowsMin
            // 
            this.labelMaxNumberOfDataRowsMin.Location = new System.Drawing.Point(200, 50);
            this.labelMaxNumberOfDataRowsMin.Name = "labelMaxNumberOfDataRowsMin";
            this.labelMaxNumberOfDataRowsMin.Size = new System.Drawing.Size(88, 23);
            this.labelMaxNumberOfDataRowsMin.TabIndex = 15;
            this.labelMaxNumberOfDataRowsMin.Text = "min";
            // 
            // panelMinNumberOfRows
            // 
            this.panelMinNumberOfRows.Controls.Add(this.labelMinNumberOfDataRowsMin);
            this.panelMinNumberOfRows.Controls.Add(this.labelMinNumberOfDataRowsMax);
            this.panelMinNumberOfRows.Controls.Add(this.textBoxMinNumberOfDataRows);
            this.panelMinNumberOfRows.Controls.Add(this.labelMinNumberOfDataRows);
            this.panelMinNumberOfRows.Controls.Add(this.trackBarMinNumberOfDataRows);
            this.panelMinNumberOfRows.Location = new System.Drawing.Point(0, 0);
            this.panelMinNumberOfRows.Name = "panelMinNumberOfRows";
            this.panelMinNumberOfRows.Size = new System.Drawing.Size(459, 75);
            this.panelMinNumberOfRows.TabIndex = 33;
            // 
            // labelMinNumberOfDataRowsMin
            // 
            this.labelMinNumberOfDataRowsMin.Location = new System.Drawing.Point(200, 50);
            this.labelMinNumberOfDataRowsMin.Name = "labelMinNumberOfDataRowsMin";
            this.labelMinNumberOfDataRowsMin.Size = new System.Drawing.Size(88, 23);
            this.labelMinNumberOfDataRowsMin.TabIndex = 12;
            this.labelMinNumberOfDataRowsMin.Text = "min";
            // 
            // labelMinNumberOfDataRowsMax
            // 
            this.labelMinNumberOfDataRowsMax.Location = new System.Drawing.Point(333, 50);
            this.labelMinNumberOfDataRowsMax.Name = "labelMinNumberOfDataRowsMax";
            this.labelMinNumberOfDataRowsMax.Size = new System.Drawing.Size(80, 24);
            this.labelMinNumberOfDataRowsMax.TabIndex = 13;
            this.labelMinNumberOfDataRowsMax.Text = "max";
            this.labelMinNumberOfDataRowsMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxMinNumberOfDataRows
            // 
            this.textBoxMinNumberOfDataRows.Location = new System.Drawing.Point(420, 7);
            this.textBoxMinNumberOfDataRows.Name = "textBoxMinNumberOfDataRows";
            this.textBoxMinNumberOfDataRows.Size = new System.Drawing.Size(30, 20);
            this.textBoxMinNumberOfDataRows.TabIndex = 19;
            this.textBoxMinNumberOfDataRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMinNumberOfDataRows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMinNumberOfDataRows_KeyDown);
            this.textBoxMinNumberOfDataRows.Leave += new System.EventHandler(this.textBoxMinNumberOfDataRows_Leave);
            // 
            // labelMinNumberOfDataRows
            // 
            this.labelMinNumberOfDataRows.Location = new System.Drawing.Point(11, 15);
            this.labelMinNumberOfDataRows.Name = "labelMinNumberOfDataRows";
            this.labelMinNumberOfDataRows.Size = new System.Drawing.Size(186, 37);
            this.labelMinNumberOfDataRows.TabIndex = 17;
            this.labelMinNumberOfDataRows.Text = "minimum number of data rows";
            // 
            // trackBarMinNumberOfDataRows
            // 
            this.trackBarMinNumberOfDataRows.Location = new System.Drawing.Point(200, 7);
            this.trackBarMinNumberOfDataRows.Name = "trackBarMinNumberOfDataRows";
            this.trackBarMinNumberOfDataRows.Size = new System.Drawing.Size(216, 45);
            this.trackBarMinNumberOfDataRows.TabIndex = 11;
            this.trackBarMinNumberOfDataRows.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarMinNumberOfDataRows.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMinNumberOfDataRows_KeyUp);
            this.trackBarMinNumberOfDataRows.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMinNumberOfDataRows_MouseUp);
            // 
            // DotCodeDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "DotCodeDialog";
            this.Size = new System.Drawing.Size(464, 451);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelPolarity.ResumeLayout(false);
            this.panelMaxNumberOfColumns.ResumeLayout(false);
            this.panelMaxNumberOfColumns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMaxNumberOfDataColumns)).EndInit();
            this.panelMinNumberOfColumns.ResumeLayout(false);
            this.panelMinNumberOfColumns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMinNumberOfDataColumns)).EndInit();
            this.panelMaxNumberOfRows.ResumeLayout(false);
            this.panelMaxNumberOfRows.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMaxNumberOfDataRows)).EndInit();
            this.panelMinNumberOfRows.ResumeLayout(false);
            this.panelMinNumberOfRows.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMinNumberOfDataRows)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
