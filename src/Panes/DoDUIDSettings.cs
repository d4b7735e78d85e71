/*
 * Edits a symbology's DoD UID validation settings: one enumeration choice and three pairs of a
 * check flag and an expected text value, for EID, PN and BN. Init builds each parameter path under
 * "<symbology>/Data Validation/", looks each one up in the SetupTree, shows or hides the matching
 * control, and records found parameters in mContentParameters and in a list of table view nodes.
 * Values move both ways: parameter ValueChanged handlers push values into controls, and control
 * events write them back. Parameters named in Show and State expressions trigger a refresh of
 * visibility and state. UnInit detaches all of this and must use the same mContentParameters that
 * Init filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class DoDUIDSettings : UserControl
    {
        /// <summary>
        /// Each path id is built in Init by prefixing the symbology name; for symbology "Sym" this
        /// one becomes "Sym/Data Validation/DoD UID type".
        /// </summary>
        private string dodUidTypePathId;
        /// <summary>
        /// The parameter fields are assigned through ref arguments by the Init helpers and stay
        /// null when the setup tree has no matching object, in which case the bound control is
        /// hidden.
        /// </summary>
        private EnumerationParameter dodUidTypeParameter = null;
        private string checkEidPathId;
        private BooleanParameter checkEidParameter = null;
        private string expectedEidPathId;
        private TextParameter expectedEidParameter = null;
        private string checkPnPathId;
        private BooleanParameter checkPnParameter = null;
        private string expectedPnPathId;
        private TextParameter expectedPnParameter = null;
        private string checkBnPathId;
        private BooleanParameter checkBnParameter = null;
        private string expectedBnPathId;
        private TextParameter expectedBnParameter = null;
        /// <summary>
        /// Ordered rows for a table view of this pane; Init always starts it with one header node
        /// for the pane itself before adding parameter rows.
        /// </summary>
        private List<TableViewNode> tableViewNodes = new List<TableViewNode>();

        private SetupTree mSetup = null;
        private ManagerBase mManager = null;
        /// <summary>
        /// Every parameter Init found, in lookup order; both dependency subscription and
        /// unsubscription walk this list, so it must not change between them.
        /// </summary>
        private ArrayList mContentParameters = new ArrayList();

        public DoDUIDSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-reads control captions from resources; the combo items are rebuilt only when the
        /// enumeration parameter exists, because its items come from the parameter's localized
        /// values.
        /// </summary>
        public void SetLanguage()
        {
            Text = UIResources.GetString("rbDoDUID");
            labelConstructDoD.Text = UIResources.GetString("lblConstruct");
            checkBoxExpectedDodEid.Text = UIResources.GetString("cbCheckEid");
            checkBoxExpectedDodPn.Text = UIResources.GetString("cbCheckPn");
            checkBoxExpectedDodBn.Text = UIResources.GetString("cbCheckBn");
            if (dodUidTypeParameter != null)
                PaneUtils.InitEnumerationCombo(comboBoxDod, dodUidTypeParameter);
        }
        protected void AddTableViewNode(TableViewNode node)
        {
            tableViewNodes.Add(node);
        }

        protected void ClearTableViewNodes()
        {
            tableViewNodes.Clear();
        }

        /// <summary>
        /// When no parameter was found, the list holds only the header added by Init, and it is
        /// emptied in place, so callers get an empty list and the stored list stays empty
        /// afterwards.
        /// </summary>
        public List<TableViewNode> GetTableViewNodes()
        {
            if ((tableViewNodes.Count == 1) && (tableViewNodes[0] is TableViewHeaderNode))
            {
                // Remove header nodes only
                tableViewNodes.Clear();
            }

            return tableViewNodes;
        }
        public void Cut()
        {
            // Only a focused text box with a non-empty selection is cut, and a hidden pane ignores
            // the command entirely.
            if (!Visible) return;
            if ((textBoxExpectedDodEid.SelectionLength > 0) && textBoxExpectedDodEid.Focused)
                textBoxExpectedDodEid.Cut();
            if ((textBoxExpectedDodPn.SelectionLength > 0) && textBoxExpectedDodPn.Focused)
                textBoxExpectedDodPn.Cut();
            if ((textBoxExpectedDodBn.SelectionLength > 0) && textBoxExpectedDodBn.Focused)
                textBoxExpectedDodBn.Cut();
        }

        public void Copy()
        {
            if (!Visible) return;
            if ((textBoxExpectedDodEid.SelectionLength > 0) && textBoxExpectedDodEid.Focused)
                textBoxExpectedDodEid.Copy();
            if ((textBoxExpectedDodPn.SelectionLength > 0) && textBoxExpectedDodPn.Focused)
                textBoxExpectedDodPn.Copy();
            if ((textBoxExpectedDodBn.SelectionLength > 0) && textBoxExpectedDodBn.Focused)
                textBoxExpectedDodBn.Copy();
            // The combo is a DropDownList with no text selection, so its whole displayed text is
            // copied; the true argument keeps the data on the clipboard after the application
            // exits.
            if (comboBoxDod.Focused) Clipboard.SetDataObject(comboBoxDod.Text, true);
        }

        public void Paste()
        {
            if (!Visible) return;
            // Pasting happens only when the clipboard holds text, and then only into whichever
            // text box has focus.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxExpectedDodEid.Focused)
                    textBoxExpectedDodEid.Paste();
                if (textBoxExpectedDodPn.Focused)
                    textBoxExpectedDodPn.Paste();
                if (textBoxExpectedDodBn.Focused)
                    textBoxExpectedDodBn.Paste();
            }
        }

        /// <summary>
        /// Assigns the caller's field through ref, so the result lands directly in the pane's
        /// parameter field. If the lookup fails or the object is not an EnumerationParameter, label
        /// and combo are hidden and nothing is registered or subscribed.
        /// </summary>
        public void InitEnumCombo(SetupTree setup, ref EnumerationParameter enumParam, string enumParamPathId, Label label, ComboBox comboBox, ParameterValueChangedHandler enumParamChanged)
        {
            enumParam = setup.ContentDataObject(enumParamPathId) as EnumerationParameter;
            if (enumParam == null)
            {
                label.Visible = comboBox.Visible = false;
                return;
            }

            // Registration here is what later makes SubscribeDependentParams watch this
            // parameter's Show and State dependencies.
            mContentParameters.Add(enumParam);

            AddTableViewNode(new TableViewEnumerationNode(label, enumParam));

            label.Visible = comboBox.Visible = true;
            PaneUtils.InitEnumerationCombo(comboBox, enumParam);
            enumParam.ValueChanged += enumParamChanged;
        }

        /// <summary>
        /// The flag and the text are looked up independently, so a text box can be shown without
        /// its checkbox or the reverse. Only the text parameter adds the bracketing header nodes
        /// around its row.
        /// </summary>
        public void InitCheckboxAndTextbox(SetupTree setup,
                                           string checkParamPathId, ref BooleanParameter checkParam, CheckBox checkBox, ParameterValueChangedHandler checkParamChanged,
                                           string textParamPathId, ref TextParameter textParam, TextBox textBox, ParameterValueChangedHandler textParamChanged)
        {
            checkParam = setup.ContentDataObject(checkParamPathId) as BooleanParameter;
            if (checkParam == null)
            {
                checkBox.Visible = false;
            }
            else
            {
                mContentParameters.Add(checkParam);

                AddTableViewNode(new TableViewBooleanNode(checkBox, checkParam));

                checkBox.Visible = true;
                checkBox.Checked = checkParam.Value;
                checkParam.ValueChanged += checkParamChanged;
            }

            textParam = setup.ContentDataObject(textParamPathId) as TextParameter;
            if (textParam == null)
            {
                textBox.Visible = false;
                return;
            }

            mContentParameters.Add(textParam);

            // The text row sits between two header nodes, and its node is paired with the checkbox
            // rather than the text box.
            AddTableViewNode(new TableViewHeaderNode(4));
            AddTableViewNode(new TableViewTextNode(checkBox, textParam));
            AddTableViewNode(new TableViewHeaderNode(3));

            textBox.Visible = true;
            textBox.Text = textParam.Value;
            // A Length of zero or less leaves the text box's existing MaxLength unchanged; for
            // example, a Length of 20 limits typing to 20 characters.
            if (textParam.Length > 0)
                textBox.MaxLength = textParam.Length;
            textParam.ValueChanged += textParamChanged;
        }

        

        /// <summary>
        /// Order matters: lists are cleared and the header node is added before the lookups, and
        /// subscription runs last because it iterates mContentParameters and then refreshes every
        /// control once. Always returns true.
        /// </summary>
        public bool Init(SetupTree setup, String symbology, ManagerBase manager)
        {
            mManager = manager;
            dodUidTypePathId = symbology + "/Data Validation/DoD UID type";
            checkEidPathId = symbology + "/Data Validation/Check EID";
            expectedEidPathId = symbology + "/Data Validation/Expected EID";
            checkPnPathId = symbology + "/Data Validation/Check PN";
            expectedPnPathId = symbology + "/Data Validation/Expected PN";
            checkBnPathId = symbology + "/Data Validation/Check BN";
            expectedBnPathId = symbology + "/Data Validation/Expected BN";

            mSetup = setup;
            // Clearing here keeps a repeated Init from carrying parameters from an earlier call
            // into the dependency subscription.
            mContentParameters.Clear();

            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 2));

            InitEnumCombo(setup, ref dodUidTypeParameter, dodUidTypePathId, labelConstructDoD, comboBoxDod, new ParameterValueChangedHandler(dodUidTypeParameter_ValueChanged));
            InitCheckboxAndTextbox(setup, checkEidPathId, ref checkEidParameter, checkBoxExpectedDodEid, new ParameterValueChangedHandler(checkEidParameter_ValueChanged), expectedEidPathId, ref expectedEidParameter, textBoxExpectedDodEid, new ParameterValueChangedHandler(expectedEidParameter_ValueChanged));
            InitCheckboxAndTextbox(setup, checkPnPathId, ref checkPnParameter, checkBoxExpectedDodPn, new ParameterValueChangedHandler(checkPnParameter_ValueChanged), expectedPnPathId, ref expectedPnParameter, textBoxExpectedDodPn, new ParameterValueChangedHandler(expectedPnParameter_ValueChanged));
            InitCheckboxAndTextbox(setup, checkBnPathId, ref checkBnParameter, checkBoxExpectedDodBn, new ParameterValueChangedHandler(checkBnParameter_ValueChanged), expectedBnPathId, ref expectedBnParameter, textBoxExpectedDodBn, new ParameterValueChangedHandler(expectedBnParameter_ValueChanged));

            SubscribeDependentParams();

            return true;
        }

        /// <summary>
        /// Each removal uses a new delegate, which still detaches the one added in Init because
        /// delegate removal matches by target and method. Dependencies are unsubscribed before
        /// mContentParameters is cleared, since unsubscription iterates that list.
        /// </summary>
        public bool UnInit(SetupTree setup, String symbology, ManagerBase manager)
        {
            if (dodUidTypeParameter != null)
                dodUidTypeParameter.ValueChanged -= new ParameterValueChangedHandler(dodUidTypeParameter_ValueChanged);
            if (checkEidParameter != null)
                checkEidParameter.ValueChanged -= new ParameterValueChangedHandler(checkEidParameter_ValueChanged);
            if (expectedEidParameter != null)
                expectedEidParameter.ValueChanged -= new ParameterValueChangedHandler(expectedEidParameter_ValueChanged);
            if (checkPnParameter != null)
                checkPnParameter.ValueChanged -= new ParameterValueChangedHandler(checkPnParameter_ValueChanged);
            if (expectedPnParameter != null)
                expectedPnParameter.ValueChanged -= new ParameterValueChangedHandler(expectedPnParameter_ValueChanged);
            if (checkBnParameter != null)
                checkBnParameter.ValueChanged -= new ParameterValueChangedHandler(checkBnParameter_ValueChanged);
            if (expectedBnParameter != null)
                expectedBnParameter.ValueChanged -= new ParameterValueChangedHandler(expectedBnParameter_ValueChanged);

            UnSubscribeDependentParams();

            ClearTableViewNodes();
            mContentParameters.Clear();
            
            return true;
        }

        /// <summary>
        /// For each registered parameter, the parameters referenced by its Show and State
        /// expressions are merged with UnionWith, so a dependency used by both is subscribed once
        /// for that parameter. A dependency shared by two parameters is subscribed once per
        /// parameter, and UnSubscribeDependentParams removes the same count.
        /// </summary>
        private void SubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param == null) continue;

                HashSet<ContentParameter> deps = mManager.ExpressionDependsOn(param.Show, param);
                deps.UnionWith(mManager.ExpressionDependsOn(param.State, param));

                foreach (ContentParameter dep in deps)
                {
                    if (dep == null)
                        continue;

                    dep.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                }
            }

            // Call the function once to initialize visibility and state of control
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Recomputes the dependency sets the same way as subscription instead of storing them, so
        /// every handler added there is matched by one removal here.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter param in mContentParameters)
            {
                if (param == null) continue;

                HashSet<ContentParameter> deps = mManager.ExpressionDependsOn(param.Show, param);
                deps.UnionWith(mManager.ExpressionDependsOn(param.State, param));

                foreach (ContentParameter dep in deps)
                {
                    if (dep == null)
                        continue;

                    dep.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                }
            }
        }

        /// <summary>
        /// Maps the stored value to its localized item; changing SelectedItem raises
        /// SelectedIndexChanged, which writes the same value back through
        /// comboBoxDod_SelectedIndexChanged.
        /// </summary>
        private void dodUidTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxDod.SelectedItem = dodUidTypeParameter.Val2ItemLocalized[dodUidTypeParameter.Value];
        }

        private void checkEidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Checked raises CheckedChanged only when the state changes, and that handler
            // writes the same value back to the parameter.
            checkBoxExpectedDodEid.Checked = checkEidParameter.Value;
        }

        private void checkPnParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxExpectedDodPn.Checked = checkPnParameter.Value;
        }

        private void expectedEidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Assigning Text raises neither KeyDown nor Leave, so this update is not written back
            // to the parameter.
            textBoxExpectedDodEid.Text = expectedEidParameter.Value;
        }

        private void expectedPnParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxExpectedDodPn.Text = expectedPnParameter.Value;
        }

        private void checkBnParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxExpectedDodBn.Checked = checkBnParameter.Value;
        }

        private void expectedBnParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxExpectedDodBn.Text = expectedBnParameter.Value;
        }

        /// <summary>
        /// Recomputes visibility and state of every control from the parameters' expressions; the
        /// guard covers calls before Init has set mManager. The (Label)null casts select the Update
        /// overload that takes a label.
        /// </summary>
        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null) return;

            PaneBase.Update(mManager, dodUidTypeParameter, comboBoxDod, labelConstructDoD);
            PaneBase.Update(mManager, checkEidParameter, checkBoxExpectedDodEid);
            PaneBase.Update(mManager, expectedEidParameter, textBoxExpectedDodEid, (Label)null);
            PaneBase.Update(mManager, checkPnParameter, checkBoxExpectedDodPn);
            PaneBase.Update(mManager, expectedPnParameter, textBoxExpectedDodPn, (Label)null);
            PaneBase.Update(mManager, checkBnParameter, checkBoxExpectedDodBn);
            PaneBase.Update(mManager, expectedBnParameter, textBoxExpectedDodBn, (Label)null);
        }

        private void comboBoxDod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Looks the selected localized item up in the inverse map and casts it to the integer
            // value the parameter stores.
            dodUidTypeParameter.Value = (int)dodUidTypeParameter.ItemLocalizedToVal[comboBoxDod.SelectedItem];
        }

        private void checkBoxExpectedDodEid_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox change is written straight to its parameter, unlike the text boxes,
            // which commit only on Enter or on leaving.
            checkEidParameter.Value = checkBoxExpectedDodEid.Checked;
        }

        private void textBoxExpectedDodEid_KeyDown(object sender, KeyEventArgs e)
        {
            // Transfer the changes only when the ENTER key is pressed.
            if (e.KeyCode == Keys.Return)
                expectedEidParameter.Value = textBoxExpectedDodEid.Text;
        }

        private void textBoxExpectedDodEid_Leave(object sender, EventArgs e)
        {
            // Leaving the box commits the text even without Enter, so typing and then tabbing away
            // still updates the parameter.
            expectedEidParameter.Value = textBoxExpectedDodEid.Text;
        }

        private void checkBoxExpectedDodPn_CheckedChanged(object sender, EventArgs e)
        {
            checkPnParameter.Value = checkBoxExpectedDodPn.Checked;
        }

        private void textBoxExpectedDodPn_KeyDown(object sender, KeyEventArgs e)
        {
            // Transfer the changes only when the ENTER key is pressed.
            if (e.KeyCode == Keys.Return)
                expectedPnParameter.Value = textBoxExpectedDodPn.Text;
        }

        private void textBoxExpectedDodPn_Leave(object sender, EventArgs e)
        {
            // Same commit-on-leave rule as the EID box, applied to the PN value.
            expectedPnParameter.Value = textBoxExpectedDodPn.Text;
        }

        private void checkBoxExpectedDodBn_CheckedChanged(object sender, EventArgs e)
        {
            checkBnParameter.Value = checkBoxExpectedDodBn.Checked;
        }

        private void textBoxExpectedDodBn_KeyDown(object sender, KeyEventArgs e)
        {
            // Transfer the changes only when the ENTER key is pressed.
            if (e.KeyCode == Keys.Return)
                expectedBnParameter.Value = textBoxExpectedDodBn.Text;
        }

        private void textBoxExpectedDodBn_Leave(object sender, EventArgs e)
        {
            // Same commit-on-leave rule as the EID box, applied to the BN value.
            expectedBnParameter.Value = textBoxExpectedDodBn.Text;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Container for designer-created components; it is disposed together with the control.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBoxExpectedDodPn = new System.Windows.Forms.TextBox();
            this.textBoxExpectedDodEid = new System.Windows.Forms.TextBox();
            this.checkBoxExpectedDodPn = new System.Windows.Forms.CheckBox();
            this.checkBoxExpectedDodEid = new System.Windows.Forms.CheckBox();
            this.checkBoxExpectedDodBn = new System.Windows.Forms.CheckBox();
            this.textBoxExpectedDodBn = new System.Windows.Forms.TextBox();
            this.labelConstructDoD = new System.Windows.Forms.Label();
            this.comboBoxDod = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // textBoxExpectedDodPn
            // 
            this.textBoxExpectedDodPn.Location = new System.Drawing.Point(149, 91);
            this.textBoxExpectedDodPn.Name = "textBoxExpectedDodPn";
            this.textBoxExpectedDodPn.Size = new System.Drawing.Size(270, 20);
            this.textBoxExpectedDodPn.TabIndex = 20;
            this.textBoxExpectedDodPn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExpectedDodPn_KeyDown);
            this.textBoxExpectedDodPn.Leave += new System.EventHandler(this.textBoxExpectedDodPn_Leave);
            // 
            // textBoxExpectedDodEid
            // 
            this.textBoxExpectedDodEid.Location = new System.Drawing.Point(149, 67);
            this.textBoxExpectedDodEid.Name = "textBoxExpectedDodEid";
            this.textBoxExpectedDodEid.Size = new System.Drawing.Size(270, 20);
            this.textBoxExpectedDodEid.TabIndex = 19;
            this.textBoxExpectedDodEid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExpectedDodEid_KeyDown);
            this.textBoxExpectedDodEid.Leave += new System.EventHandler(this.textBoxExpectedDodEid_Leave);
            // 
            // checkBoxExpectedDodPn
            // 
            this.checkBoxExpectedDodPn.Location = new System.Drawing.Point(29, 91);
            this.checkBoxExpectedDodPn.Name = "checkBoxExpectedDodPn";
            this.checkBoxExpectedDodPn.Size = new System.Drawing.Size(120, 24);
            this.checkBoxExpectedDodPn.TabIndex = 18;
            this.checkBoxExpectedDodPn.Text = "Expected PN";
            this.checkBoxExpectedDodPn.CheckedChanged += new System.EventHandler(this.checkBoxExpectedDodPn_CheckedChanged);
            // 
            // checkBoxExpectedDodEid
            // 
            this.checkBoxExpectedDodEid.Location = new System.Drawing.Point(29, 67);
            this.checkBoxExpectedDodEid.Name = "checkBoxExpectedDodEid";
            this.checkBoxExpectedDodEid.Size = new System.Drawing.Size(120, 24);
            this.checkBoxExpectedDodEid.TabIndex = 17;
            this.checkBoxExpectedDodEid.Text = "Expected EID";
            this.checkBoxExpectedDodEid.CheckedChanged += new System.EventHandler(this.checkBoxExpectedDodEid_CheckedChanged);
            // 
            // labelConstructDoD
            // 
            this.labelConstructDoD.Location = new System.Drawing.Point(21, 35);
            this.labelConstructDoD.Name = "labelConstructDoD";
            this.labelConstructDoD.Size = new System.Drawing.Size(88, 23);
            this.labelConstructDoD.TabIndex = 16;
            this.labelConstructDoD.Text = "labelConstructDoD";
            // 
            // comboBoxDod
            // 
            this.comboBoxDod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDod.Location = new System.Drawing.Point(109, 35);
            this.comboBoxDod.Name = "comboBoxDod";
            this.comboBoxDod.Size = new System.Drawing.Size(152, 21);
            this.comboBoxDod.TabIndex = 15;
            this.comboBoxDod.SelectedIndexChanged += new System.EventHandler(this.comboBoxDod_SelectedIndexChanged);
            // 
            // checkBoxExpectedDodBn
            // 
            this.checkBoxExpectedDodBn.Location = new System.Drawing.Point(29, 115);
            this.checkBoxExpectedDodBn.Name = "checkBoxExpectedDodBn";
            this.checkBoxExpectedDodBn.Size = new System.Drawing.Size(120, 24);
            this.checkBoxExpectedDodBn.TabIndex = 18;
            this.checkBoxExpectedDodBn.Text = "expected BN";
            this.checkBoxExpectedDodBn.CheckedChanged += new System.EventHandler(this.checkBoxExpectedDodBn_CheckedChanged);
            // 
            // textBoxExpectedDodBn
            // 
            this.textBoxExpectedDodBn.Location = new System.Drawing.Point(149, 115);
            this.textBoxExpectedDodBn.Name = "textBoxExpectedDodBn";
            this.textBoxExpectedDodBn.Size = new System.Drawing.Size(270, 20);
            this.textBoxExpectedDodBn.TabIndex = 20;
            this.textBoxExpectedDodBn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxExpectedDodBn_KeyDown);
            this.textBoxExpectedDodBn.Leave += new System.EventHandler(this.textBoxExpectedDodBn_Leave);
            // 
            // DoDUIDSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxExpectedDodBn);
            this.Controls.Add(this.textBoxExpectedDodPn);
            this.Controls.Add(this.checkBoxExpectedDodBn);
            this.Controls.Add(this.textBoxExpectedDodEid);
            this.Controls.Add(this.checkBoxExpectedDodPn);
            this.Controls.Add(this.checkBoxExpectedDodEid);
            this.Controls.Add(this.labelConstructDoD);
            this.Controls.Add(this.comboBoxDod);
            this.Name = "DoDUIDSettings";
            this.Size = new System.Drawing.Size(440, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer-created controls; Init, UnInit and the event handlers address them by these
        /// fields.
        /// </summary>
        private TextBox textBoxExpectedDodPn;
        private TextBox textBoxExpectedDodEid;
        private CheckBox checkBoxExpectedDodPn;
        private CheckBox checkBoxExpectedDodEid;
        private Label labelConstructDoD;
        private ComboBox comboBoxDod;
        private CheckBox checkBoxExpectedDodBn;
        private TextBox textBoxExpectedDodBn;
    }
}
