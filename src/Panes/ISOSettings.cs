/*
 * A WinForms pane that shows and edits one enumeration setting, the ISO validation type, for a
 * given symbology in a setup tree. Init builds the setting's path, looks the parameter up, fills
 * the combo box, registers table view rows and subscribes to change events; UnInit removes those
 * subscriptions and clears the rows. Values flow both ways: picking an item writes the parameter's
 * integer value, and the parameter's ValueChanged event re-selects the matching localized item.
 * Each parameter that the setting's Show and State expressions depend on, as reported by the
 * manager, triggers a re-evaluation that sets whether the label and combo box are visible and
 * enabled.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ISOSettings : UserControl
    {
        /// <summary>
        /// Full path of the setting, built in Init from the symbology.
        /// </summary>
        private string isoTypePathId;
        /// <summary>
        /// Rows returned by GetTableViewNodes; Init always starts the list with a header node.
        /// </summary>
        private List<TableViewNode> tableViewNodes = new List<TableViewNode>();
        /// <summary>
        /// Null when the setup tree returns nothing for the path, in which case Init hides the
        /// combo box.
        /// </summary>
        private EnumerationParameter isoTypeParameter;
        //Used to track the content parameters
        private ArrayList mContentParameters = new ArrayList();
        

        private IContainer components;
        private SetupTree mSetup;
        private ManagerBase mManager;
        private ComboBox comboBoxIso;
        private Label labelConstructIso;

        public ISOSettings()
        {
            this.InitializeComponent();
        }

        #region control

        /// <summary>
        /// The combo box is refilled only after Init has found the parameter, because its item
        /// texts come from that parameter.
        /// </summary>
        public void SetLanguage()
        {
            this.Text = UIResources.GetString("rbIso");

            this.labelConstructIso.Text = UIResources.GetString("lblConstruct");
            if (null != isoTypeParameter)
            {
                PaneUtils.InitEnumerationCombo(comboBoxIso, isoTypeParameter);
            }
            
        }

        protected void AddTableViewNode(TableViewNode node)
        {
            tableViewNodes.Add(node);
        }

        protected void ClearTableViewNodes()
        {
            tableViewNodes.Clear();
        }

        public List<TableViewNode> GetTableViewNodes()
        {
            // A list holding only the header means no setting row was added, so the stored list is
            // cleared and returned empty.
            if (tableViewNodes.Count == 1 && tableViewNodes[0] is TableViewHeaderNode)
                tableViewNodes.Clear();
            return tableViewNodes;
        }

        public void Cut()
        {
            if (!Visible)
            {
                return;
            }
        }

        public void Copy()
        {
            if (!Visible)
            {
                return;
            }

            // Only the combo box's displayed text is copied, and only while it has focus.
            if (true == comboBoxIso.Focused)
            {
                Clipboard.SetDataObject(comboBoxIso.Text, true);
            }
        }

        public void Paste()
        {
            if (!Visible)
            {
                return;
            }

            IDataObject data = Clipboard.GetDataObject();
            data.GetDataPresent(DataFormats.Text);
        }

        /// <summary>
        /// Pair each call with UnInit before calling Init again, because every Init adds event
        /// handlers.
        /// </summary>
        public bool Init(SetupTree setup, string symbology, ManagerBase manager)
        {
            mManager = manager;

            //Count on the caller to use only full layout parameters
            isoTypePathId = symbology + "/Data Validation/ISO validation type";
            mSetup = setup;
            
            mContentParameters.Clear();
            ClearTableViewNodes();
            // The header goes in first so GetTableViewNodes can tell a header-only list from one
            // with a setting row.
            this.AddTableViewNode(new TableViewHeaderNode(this, 2));

            //We just check for the one parameter
            isoTypeParameter = (EnumerationParameter)((ParameterTree)setup).ContentDataObject(isoTypePathId);
            if (null == isoTypeParameter)
            {
                comboBoxIso.Visible = false;
            }
            else
            {
                // Recorded so that subscribing and unsubscribing walk the same list.
                mContentParameters.Add(isoTypeParameter);

                this.AddTableViewNode(new TableViewEnumerationNode(labelConstructIso, isoTypeParameter));
                comboBoxIso.Visible = true;
                // Items are filled before the handler is attached, so the combo box already shows
                // the current value.
                PaneUtils.InitEnumerationCombo(comboBoxIso, isoTypeParameter);
                isoTypeParameter.ValueChanged += new ParameterValueChangedHandler(isoTypeParameter_ValueChanged);
            }

            // Its final direct handler call applies the initial visibility and enabled state.
            SubscribeDependentParams();

            return true;
        }

        public bool UnInit(SetupTree setup, string symbology, ManagerBase manager)
        {
            if (null != isoTypeParameter)
            {
                // Removal with a new delegate works because delegate equality compares the target
                // and the method.
                isoTypeParameter.ValueChanged -= new ParameterValueChangedHandler(isoTypeParameter_ValueChanged);
            }

            UnSubscribeDependentParams();

            // The content parameter list is kept here and cleared by the next Init.
            ClearTableViewNodes();

            return true;
        }

        private void SubscribeDependentParams()
        {
            foreach (ContentParameter testParam in mContentParameters)
            {
                if (null != testParam)
                {
                    // Show and State dependencies are merged into one set, so a parameter used by
                    // both gets one handler.
                    HashSet<ContentParameter> expressionParams = mManager.ExpressionDependsOn(testParam.Show, testParam);
                    expressionParams.UnionWith(mManager.ExpressionDependsOn(testParam.State, testParam));
                    foreach (ContentParameter param in expressionParams)
                    {
                        if (null != param)
                        {
                            param.ValueChanged += paramToSubscribe_ValueChanged;
                        }
                    }
                }
            }

            // Called once directly so the controls reflect the current expressions without waiting
            // for a change.
            paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        private void UnSubscribeDependentParams()
        {
            foreach (ContentParameter testParam in mContentParameters)
            {
                if (null != testParam)
                {
                    // Rebuilds the same dependency set as SubscribeDependentParams so that each
                    // handler added there is removed.
                    HashSet<ContentParameter> expressionParams = mManager.ExpressionDependsOn(testParam.Show, testParam);
                    expressionParams.UnionWith(mManager.ExpressionDependsOn(testParam.State, testParam));

                    foreach (ContentParameter param in expressionParams)
                    {
                        if (null != param)
                        {
                            param.ValueChanged -= paramToSubscribe_ValueChanged;
                        }
                    }
                }
            }
        }

        private void isoTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Maps the integer value to its localized text; selecting it may raise
            // SelectedIndexChanged, which writes the same value back.
            comboBoxIso.SelectedItem = isoTypeParameter.Val2ItemLocalized[isoTypeParameter.Value];
        }

        private void comboBoxIso_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reverse lookup from the selected localized text to the integer value.
            isoTypeParameter.Value = (int) isoTypeParameter.ItemLocalizedToVal[comboBoxIso.SelectedItem];
        }

        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Returns early for calls made before Init has stored the manager.
            if (null == mManager)
            {
                return;
            }

            if (null != isoTypeParameter)
            {
                // The Show expression sets visibility and the State expression sets enabled, for
                // both controls together.
                labelConstructIso.Visible = comboBoxIso.Visible =
                    mManager.EvaluateExpression(isoTypeParameter.Show, isoTypeParameter);
                labelConstructIso.Enabled = comboBoxIso.Enabled =
                    mManager.EvaluateExpression(isoTypeParameter.State, isoTypeParameter);
            }
        }


        #endregion

        #region Code generated by the Microsoft Windows Form Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // True when called through Dispose, so the designer components are released; false
            // skips them.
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
            this.components = new System.ComponentModel.Container();
            this.comboBoxIso = new System.Windows.Forms.ComboBox();
            this.labelConstructIso = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBoxIso
            // 
            this.comboBoxIso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIso.Location = new System.Drawing.Point(128, 35);
            this.comboBoxIso.Name = "comboBoxIso";
            this.comboBoxIso.Size = new System.Drawing.Size(152, 21);
            this.comboBoxIso.TabIndex = 18;
            this.comboBoxIso.SelectedIndexChanged += new System.EventHandler(this.comboBoxIso_SelectedIndexChanged);
            // 
            // labelConstructIso
            // 
            this.labelConstructIso.Location = new System.Drawing.Point(40, 35);
            this.labelConstructIso.Name = "labelConstructIso";
            this.labelConstructIso.Size = new System.Drawing.Size(88, 23);
            this.labelConstructIso.TabIndex = 17;
            this.labelConstructIso.Text = "label1";
            // 
            // ISOSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxIso);
            this.Controls.Add(this.labelConstructIso);
            this.Name = "ISOSettings";
            this.Size = new System.Drawing.Size(440, 150);
            this.ResumeLayout(false);

		}
        #endregion
        #endregion
    }
}
