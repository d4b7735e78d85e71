/*
 * A settings panel that edits the match pattern text parameter under a symbology's data validation
 * branch of a setup tree. Call Init before use: it binds the parameter and builds the table-view
 * node list. It also subscribes to the parameter's changes and to every parameter its Show and
 * State expressions depend on. UnInit undoes these subscriptions and clears the node list. Text
 * moves from the parameter into the text box on each value change, and back to the parameter on
 * Enter or when the box loses focus.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using System.Collections.Generic;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class PatternMatchingSettings : System.Windows.Forms.UserControl
    {
        private string matchPatternPathId;
        private TextParameter matchPatternParameter;
        /// <summary>
        /// Parameters whose Show/State expressions decide visibility and enabling; Init refills it,
        /// and both subscribe methods walk it, so it must not change between Init and UnInit or
        /// different handlers would be removed than were added.
        /// </summary>
        private ArrayList mContentParameters = new ArrayList();
        private SetupTree mSetup;
        private ManagerBase mManager;
        /// <summary>
        /// After Init the first entry is always the header node, followed by one text node if the
        /// pattern parameter exists.
        /// </summary>
        private List<TableViewNode> tableViewNodes = new List<TableViewNode>();
        private System.ComponentModel.IContainer components;
        private Label labelPattern;
        private TextBox textBoxPattern;

        public PatternMatchingSettings()
        {
            InitializeComponent();
        }

        #region Multioperation support

        public void SetLanguage()
        {
            this.Text = UIResources.GetString("rbValidateOnMatchPattern");

            this.labelPattern.Text = UIResources.GetString("lblPattern");
        }
        protected void AddTableViewNode(TableViewNode node)
        {
            this.tableViewNodes.Add(node);
        }
        protected void ClearTableViewNodes()
        {
            this.tableViewNodes.Clear();
        }
        public List<TableViewNode> GetTableViewNodes()
        {
            // A lone header node means Init found no pattern parameter, so the list is emptied and
            // callers get no rows; the returned list is the field itself, not a copy.
            if (this.tableViewNodes.Count == 1 && this.tableViewNodes[0] is TableViewHeaderNode)
            {
                this.tableViewNodes.Clear();
            }
            return this.tableViewNodes;
        }
        #endregion
        public void Cut()
        {
            // Cut and Copy act only when the control is visible, the text box has focus and some
            // text is selected.
            if (!this.Visible) return;

            if (textBoxPattern.SelectionLength > 0 && textBoxPattern.Focused)
                textBoxPattern.Cut();
        }

        public void Copy()
        {
            if (!this.Visible) return;

            if (textBoxPattern.SelectionLength > 0 && textBoxPattern.Focused)
                textBoxPattern.Copy();
        }

        public void Paste()
        {
            if (!this.Visible) return;

            // Paste needs text data on the clipboard and focus in the text box.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) && textBoxPattern.Focused)
                textBoxPattern.Paste();
        }

        public bool Init(SetupTree setup, string symbology, ManagerBase manager)
        {
            mManager = manager;
            matchPatternPathId = symbology + "/Data Validation/Match pattern";
            mSetup = setup;
            mContentParameters.Clear();
            this.ClearTableViewNodes();
            // Clearing before adding the header lets Init run again without duplicating nodes.
            this.AddTableViewNode(new TableViewHeaderNode(this, 2));

            #region Match pattern
            matchPatternParameter = (TextParameter)setup.ContentDataObject(matchPatternPathId);
            // With no such parameter the text box is hidden and no text node or subscription is
            // added.
            if (matchPatternParameter == null)
            {
                this.textBoxPattern.Visible = false;
            }
            else
            {
                mContentParameters.Add(matchPatternParameter);

                this.AddTableViewNode(new TableViewTextNode(this.labelPattern, matchPatternParameter));

                this.textBoxPattern.Visible = true;
                // A negative Length is clamped to 0, which in WinForms removes the typing limit; a
                // Length of 20 caps input at 20 characters.
                this.textBoxPattern.MaxLength = Math.Max(matchPatternParameter.Length, 0);
                this.textBoxPattern.Text = matchPatternParameter.Value;

                if (matchPatternParameter.Length > 0)
                    this.textBoxPattern.MaxLength = matchPatternParameter.Length;

                // Each Init adds this handler once, so each Init should be paired with an UnInit
                // before the next Init.
                this.matchPatternParameter.ValueChanged += new ParameterValueChangedHandler(matchPatternParameter_ValueChanged);
            }
            #endregion
            // Runs after the parameter is added to mContentParameters so its dependencies are
            // found, and ends by evaluating the control states once.
            SubscribeDependentParams();

            return true;
        }

        public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
        {
            if (this.matchPatternParameter != null)
            {
                this.matchPatternParameter.ValueChanged -= new ParameterValueChangedHandler(matchPatternParameter_ValueChanged);
            }
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            return true;
        }

        #region Parameter ValueChdanged Handling
        /// <summary>
        /// To ensure a parameter value is a valid value, we might have to change
        /// some other parameters values. So we need to add event listener to those
        /// parameters to update UI in time. 
        /// Add a parameter to the <see cref="mContentParameters"/> so we will subscribe
        /// parameters which can affect that parameter's Show/State.
        /// </summary>
        private void SubscribeDependentParams()
        {
            HashSet<ContentParameter> lParams;
            foreach (ContentParameter parameter in mContentParameters)
            {
                if (parameter == null)
                    continue;

                // The Show and State dependency sets are merged into one HashSet, so a parameter
                // used by both expressions gets one handler per content parameter.
                lParams = mManager.ExpressionDependsOn(parameter.Show, parameter);
                lParams.UnionWith(mManager.ExpressionDependsOn(parameter.State, parameter));
                foreach (ContentParameter param in lParams)
                {
                    if (param != null)
                    {
                        param.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }
            //Initialize control states
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        /// <summary>
        /// Same as the method above, but remove the listener.
        /// </summary>
        private void UnSubscribeDependentParams()
        {
            HashSet<ContentParameter> lParams;
            foreach (ContentParameter parameter in mContentParameters)
            {
                if (parameter == null)
                    continue;
                // The dependency sets are recomputed rather than stored, so removal matches the
                // subscriptions only if the expressions still name the same parameters.
                lParams = mManager.ExpressionDependsOn(parameter.Show, parameter);
                lParams.UnionWith(mManager.ExpressionDependsOn(parameter.State, parameter));
                foreach (ContentParameter param in lParams)
                {
                    if (param != null)
                    {
                        param.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
                    }
                }
            }
        }

        private void matchPatternParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Keeps the box in step when the value is changed elsewhere, overwriting any
            // uncommitted typing.
            this.textBoxPattern.Text = matchPatternParameter.Value;
        }

        private void textBoxPattern_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the typed text at once; other keys wait for Leave.
            if (e.KeyCode == Keys.Enter)
                this.matchPatternParameter.Value = this.textBoxPattern.Text;
        }

        private void textBoxPattern_Leave(object sender, System.EventArgs e)
        {
            // Leaving the box always writes the text back, even if it is unchanged.
            this.matchPatternParameter.Value = this.textBoxPattern.Text;
        }

        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Returns before Init has set the manager, so early change events do nothing.
            if (mManager == null) return;

            if (this.matchPatternParameter != null)
            {
                // The Show expression drives Visible and the State expression drives Enabled, each
                // applied to the label and the text box together.
                this.labelPattern.Visible = this.textBoxPattern.Visible = mManager.EvaluateExpression(
                                                                        this.matchPatternParameter.Show, matchPatternParameter);
                this.labelPattern.Enabled = this.textBoxPattern.Enabled = mManager.EvaluateExpression(
                                                                        this.matchPatternParameter.State, matchPatternParameter);
            }
        }

        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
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
            this.components = new System.ComponentModel.Container();
            this.labelPattern = new System.Windows.Forms.Label();
            this.textBoxPattern = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelPattern
            // 
            this.labelPattern.Location = new System.Drawing.Point(8, 35);
            this.labelPattern.Name = "labelPattern";
            this.labelPattern.Size = new System.Drawing.Size(120, 23);
            this.labelPattern.TabIndex = 11;
            this.labelPattern.Text = "labelPattern";
            // 
            // textBoxPattern
            // 
            this.textBoxPattern.Location = new System.Drawing.Point(128, 35);
            this.textBoxPattern.Name = "textBoxPattern";
            this.textBoxPattern.Size = new System.Drawing.Size(278, 20);
            this.textBoxPattern.TabIndex = 10;
            this.textBoxPattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPattern_KeyDown);
            this.textBoxPattern.Leave += new System.EventHandler(this.textBoxPattern_Leave);
            // 
            // PatternMatchingSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPattern);
            this.Controls.Add(this.textBoxPattern);
            this.Name = "PatternMatchingSettings";
            this.Size = new System.Drawing.Size(440, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
