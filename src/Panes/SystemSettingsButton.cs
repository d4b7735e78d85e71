/*
 * Builds a settings pane for one device button, trigger or tune, with a checkbox for each boolean
 * device parameter found under that button's input path, and keeps each checkbox and its parameter
 * in sync in both directions. Init must run after construction. It builds the parameter paths from
 * the button index and looks each one up through the manager. It hides rows whose parameter is
 * absent, registers the rest in the content list and table view, and subscribes to their changes.
 * paramToSubscribe_ValueChanged later recomputes each row's visibility and enabled state from the
 * parameter's own expressions. UnInit removes the per-row subscriptions and clears the table view.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Common;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// mManager, mContentParameters and the table-view helpers are not declared here, so they come
    /// from PaneTabPageBase.
    /// </summary>
    public class SystemSettingsButton : PaneTabPageBase
    {
        /// <summary>
        /// Inside this class the name Button refers to this nested enum, not to
        /// System.Windows.Forms.Button. Its numeric values 0 and 1 are used as indexes into the two
        /// path arrays below.
        /// </summary>
        public enum Button
        {
            TRIG,
            TUNE
        };

        /// <summary>
        /// Indexed by (int)Button, so entry 0 belongs to TRIG and entry 1 to TUNE. Reordering the
        /// array or the enum swaps which button's parameters the pane edits.
        /// </summary>
        private string[] tsFragmentPathId = { "3-second button press", "3-second tune action" };
        /// <summary>
        /// Indexed the same way as tsFragmentPathId; it supplies the last segment of
        /// disableButtonPathId.
        /// </summary>
        private string[] tsDisablePathId = { "Disable button", "Disable tune button" };
        /// <summary>
        /// Each template takes the button fragment as {0}. For TRIG this one becomes
        /// "/Communication/Interfaces/Input/3-second button press/Train code".
        /// </summary>
        private string tsTrainCodePathId   = "/Communication/Interfaces/Input/{0}/Train code";
        private string tsOptBrightnessPathId = "/Communication/Interfaces/Input/{0}/Optimize brightness";
        private string tsSetMatchStringPathId = "/Communication/Interfaces/Input/{0}/Set match string";
        private string tsOptFocusPathId = "/Communication/Interfaces/Input/{0}/Optimize focus";
        private string tsReadCodePathId    = "/Communication/Interfaces/Input/{0}/Read RP code";
        /// <summary>
        /// Takes an entry of tsDisablePathId directly, so the disable switch sits one level higher
        /// than the 3-second actions.
        /// </summary>
        private string disableButtonPathId = "/Communication/Interfaces/Input/{0}";
        /// <summary>
        /// Not templated; one liquid-lens switch applies to both buttons.
        /// </summary>
        private string liquidLensEnablePathId = "/Camera/Liquid Lens/Enable";        
		private string testModePathId = "/Communication/Interfaces/Input/{0}/Toggle test mode";

        private IContainer components;

        private Panel panelBack;
        private ContextMenu contextMenuNone;
        private GroupBox groupBoxBack;
        private Panel panelThreeSecondAction;
        private GroupBox groupBoxThreeSecondAction;
        private CheckBox checkBoxTSTrainCode;
        private CheckBox checkBoxTSOptBrightness;
        private CheckBox checkBoxTSSetMatchString;
        private CheckBox checkBoxDisableButton;
        private CheckBox checkBoxTSOptFocus;
		private CheckBox checkBoxTestMode;
        private CheckBox checkBoxTSReadCode;
        private Panel panelDisableButton;
        /// <summary>
        /// Set by Init. Before that it holds the enum default, TRIG.
        /// </summary>
        private Button whichButton;
        private BooleanParameter tsTrainCodeParameter;
        private BooleanParameter tsOptBrightnessParameter;
        private BooleanParameter tsSetMatchStringParameter;
        private BooleanParameter tsOptFocusParameter;
        private BooleanParameter tsReadCodeParameter;
        private BooleanParameter disableButtonParameter;
        private BooleanParameter liquidLensEnableParameter;
		private BooleanParameter testModeParameter;
        /// <summary>
        /// True only when the liquid-lens parameter exists and its value is true;
        /// liquidLensEnableParameter_ValueChanged keeps it current after Init.
        /// </summary>
        private bool isLiquidLens;              
        private Panel panel1;
        private Panel panel7;
        private Panel panel6;
        private Panel panel5;
        private Panel panel4;
        private Panel panel3;

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Each 3-second checkbox sits in its own 34-pixel panel docked to the top of the group
        /// box, and each row's Location puts brightness first and test mode last. The
        /// CheckedChanged handlers are wired here, before Init assigns any parameter.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelDisableButton = new System.Windows.Forms.Panel();
            this.checkBoxDisableButton = new System.Windows.Forms.CheckBox();
            this.panelThreeSecondAction = new System.Windows.Forms.Panel();
            this.groupBoxThreeSecondAction = new System.Windows.Forms.GroupBox();
            this.checkBoxTestMode = new System.Windows.Forms.CheckBox();
            this.checkBoxTSSetMatchString = new System.Windows.Forms.CheckBox();
            this.checkBoxTSTrainCode = new System.Windows.Forms.CheckBox();
            this.checkBoxTSReadCode = new System.Windows.Forms.CheckBox();
            this.checkBoxTSOptFocus = new System.Windows.Forms.CheckBox();
            this.checkBoxTSOptBrightness = new System.Windows.Forms.CheckBox();
            this.contextMenuNone = new System.Windows.Forms.ContextMenu();
            this.groupBoxBack = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelBack.SuspendLayout();
            this.panelDisableButton.SuspendLayout();
            this.panelThreeSecondAction.SuspendLayout();
            this.groupBoxThreeSecondAction.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelDisableButton);
            this.panelBack.Controls.Add(this.panelThreeSecondAction);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(456, 472);
            this.panelBack.TabIndex = 6;
            // 
            // panelDisableButton
            // 
            this.panelDisableButton.Controls.Add(this.checkBoxDisableButton);
            this.panelDisableButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDisableButton.Location = new System.Drawing.Point(0, 223);
            this.panelDisableButton.Margin = new System.Windows.Forms.Padding(4);
            this.panelDisableButton.Name = "panelDisableButton";
            this.panelDisableButton.Padding = new System.Windows.Forms.Padding(3);
            this.panelDisableButton.Size = new System.Drawing.Size(456, 34);
            this.panelDisableButton.TabIndex = 9;
            // 
            // checkBoxDisableButton
            // 
            this.checkBoxDisableButton.AutoSize = true;
            this.checkBoxDisableButton.Location = new System.Drawing.Point(11, 11);
            this.checkBoxDisableButton.Name = "checkBoxDisableButton";
            this.checkBoxDisableButton.Size = new System.Drawing.Size(140, 17);
            this.checkBoxDisableButton.TabIndex = 6;
            this.checkBoxDisableButton.Text = "checkBoxDisableButton";
            this.checkBoxDisableButton.CheckedChanged += new System.EventHandler(this.checkBoxDisableButton_CheckedChanged);
            // 
            // panelThreeSecondAction
            // 
            this.panelThreeSecondAction.AutoSize = true;
            this.panelThreeSecondAction.Controls.Add(this.groupBoxThreeSecondAction);
            this.panelThreeSecondAction.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelThreeSecondAction.Location = new System.Drawing.Point(0, 0);
            this.panelThreeSecondAction.Name = "panelThreeSecondAction";
            this.panelThreeSecondAction.Size = new System.Drawing.Size(456, 223);
            this.panelThreeSecondAction.TabIndex = 8;
            // 
            // groupBoxThreeSecondAction
            // 
            this.groupBoxThreeSecondAction.AutoSize = true;
            this.groupBoxThreeSecondAction.Controls.Add(this.panel7);
            this.groupBoxThreeSecondAction.Controls.Add(this.panel6);
            this.groupBoxThreeSecondAction.Controls.Add(this.panel5);
            this.groupBoxThreeSecondAction.Controls.Add(this.panel4);
            this.groupBoxThreeSecondAction.Controls.Add(this.panel1);
            this.groupBoxThreeSecondAction.Controls.Add(this.panel3);
            this.groupBoxThreeSecondAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxThreeSecondAction.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxThreeSecondAction.Location = new System.Drawing.Point(0, 0);
            this.groupBoxThreeSecondAction.Name = "groupBoxThreeSecondAction";
            this.groupBoxThreeSecondAction.Size = new System.Drawing.Size(456, 223);
            this.groupBoxThreeSecondAction.TabIndex = 0;
            this.groupBoxThreeSecondAction.TabStop = false;
            this.groupBoxThreeSecondAction.Text = "3 Second";
            // 
            // checkBoxTestMode
            // 
            this.checkBoxTestMode.AutoSize = true;
            this.checkBoxTestMode.Location = new System.Drawing.Point(8, 8);
            this.checkBoxTestMode.Name = "checkBoxTestMode";
            this.checkBoxTestMode.Size = new System.Drawing.Size(122, 17);
            this.checkBoxTestMode.TabIndex = 6;
            this.checkBoxTestMode.Text = "checkBoxTestMode";
            this.checkBoxTestMode.CheckedChanged += new System.EventHandler(this.checkBoxTestMode_CheckedChanged);
            // 
            // checkBoxTSSetMatchString
            // 
            this.checkBoxTSSetMatchString.AutoSize = true;
            this.checkBoxTSSetMatchString.Location = new System.Drawing.Point(8, 8);
            this.checkBoxTSSetMatchString.Name = "checkBoxTSSetMatchString";
            this.checkBoxTSSetMatchString.Size = new System.Drawing.Size(161, 17);
            this.checkBoxTSSetMatchString.TabIndex = 5;
            this.checkBoxTSSetMatchString.Text = "checkBoxTSSetMatchString";
            this.checkBoxTSSetMatchString.CheckedChanged += new System.EventHandler(this.checkBoxTSSetMatchString_CheckedChanged);
            // 
            // checkBoxTSTrainCode
            // 
            this.checkBoxTSTrainCode.AutoSize = true;
            this.checkBoxTSTrainCode.Location = new System.Drawing.Point(8, 8);
            this.checkBoxTSTrainCode.Name = "checkBoxTSTrainCode";
            this.checkBoxTSTrainCode.Size = new System.Drawing.Size(137, 17);
            this.checkBoxTSTrainCode.TabIndex = 4;
            this.checkBoxTSTrainCode.Text = "checkBoxTSTrainCode";
            this.checkBoxTSTrainCode.CheckedChanged += new System.EventHandler(this.checkBoxTSTrainCode_CheckedChanged);
            // 
            // checkBoxTSReadCode
            // 
            this.checkBoxTSReadCode.AutoSize = true;
            this.checkBoxTSReadCode.Location = new System.Drawing.Point(8, 8);
            this.checkBoxTSReadCode.Name = "checkBoxTSReadCode";
            this.checkBoxTSReadCode.Size = new System.Drawing.Size(139, 17);
            this.checkBoxTSReadCode.TabIndex = 3;
            this.checkBoxTSReadCode.Text = "checkBoxTSReadCode";
            this.checkBoxTSReadCode.UseVisualStyleBackColor = true;
            this.checkBoxTSReadCode.CheckedChanged += new System.EventHandler(this.checkBoxTSReadCode_CheckedChanged);
            // 
            // checkBoxTSOptFocus
            // 
            this.checkBoxTSOptFocus.AutoSize = true;
            this.checkBoxTSOptFocus.Location = new System.Drawing.Point(8, 8);
            this.checkBoxTSOptFocus.Name = "checkBoxTSOptFocus";
            this.checkBoxTSOptFocus.Size = new System.Drawing.Size(134, 17);
            this.checkBoxTSOptFocus.TabIndex = 2;
            this.checkBoxTSOptFocus.Text = "checkBoxTSOptFocus";
            this.checkBoxTSOptFocus.UseVisualStyleBackColor = true;
            this.checkBoxTSOptFocus.CheckedChanged += new System.EventHandler(this.checkBoxTSOptFocus_CheckedChanged);
            // 
            // checkBoxTSOptBrightness
            // 
            this.checkBoxTSOptBrightness.AutoSize = true;
            this.checkBoxTSOptBrightness.Location = new System.Drawing.Point(8, 8);
            this.checkBoxTSOptBrightness.Name = "checkBoxTSOptBrightness";
            this.checkBoxTSOptBrightness.Size = new System.Drawing.Size(154, 17);
            this.checkBoxTSOptBrightness.TabIndex = 1;
            this.checkBoxTSOptBrightness.Text = "checkBoxTSOptBrightness";
            this.checkBoxTSOptBrightness.CheckedChanged += new System.EventHandler(this.checkBoxTSOptBrightness_CheckedChanged);
            // 
            // groupBoxBack
            // 
            this.groupBoxBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxBack.Location = new System.Drawing.Point(104, 32);
            this.groupBoxBack.Name = "groupBoxBack";
            this.groupBoxBack.Size = new System.Drawing.Size(200, 100);
            this.groupBoxBack.TabIndex = 8;
            this.groupBoxBack.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxTSOptFocus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(450, 34);
            this.panel1.TabIndex = 10;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.checkBoxTSOptBrightness);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 16);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(450, 34);
            this.panel3.TabIndex = 12;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.checkBoxTSReadCode);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 84);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(450, 34);
            this.panel4.TabIndex = 13;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.checkBoxTSTrainCode);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 118);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(450, 34);
            this.panel5.TabIndex = 14;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.checkBoxTSSetMatchString);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 152);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(450, 34);
            this.panel6.TabIndex = 15;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.checkBoxTestMode);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(3, 186);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(450, 34);
            this.panel7.TabIndex = 16;
            // 
            // SystemSettingsButton
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SystemSettingsButton";
            this.Size = new System.Drawing.Size(456, 472);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SetupStandard_Layout);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.panelDisableButton.ResumeLayout(false);
            this.panelDisableButton.PerformLayout();
            this.panelThreeSecondAction.ResumeLayout(false);
            this.panelThreeSecondAction.PerformLayout();
            this.groupBoxThreeSecondAction.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only builds the controls; no parameter is bound until Init runs.
        /// </summary>
        public SystemSettingsButton()
        {
            InitializeComponent();
        }

        public override void SetLanguage()
        {
            // Picks the opposite button's index: TRIG gives 1 (tune) and TUNE gives 0, so the
            // lookup below asks for the other button's disable parameter.
            int index = (this.whichButton != Button.TRIG) ? (int)Button.TRIG : (int)Button.TUNE;

            BooleanParameter par = (BooleanParameter)mManager.CurrentParameter(string.Format(disableButtonPathId, tsDisablePathId[index]));

            // When the other button's disable parameter exists, the tab title names this specific
            // button; otherwise it uses the generic button title.
            bool isGP = par != null;            

            this.Text = UIResources.GetString(isGP ? (this.whichButton == Button.TRIG ? "tcButtonTrig" : "tcButtonTune") : "tcButton");            
            this.groupBoxThreeSecondAction.Text   = UIResources.GetString("gbTSButtonPressAction");
            this.checkBoxTSTrainCode.Text   = UIResources.GetString("cbTSTrainCode");
            this.checkBoxTSOptBrightness.Text = UIResources.GetString("cbTSOptimizeBrightness");
            this.checkBoxTSSetMatchString.Text = UIResources.GetString("cbTSSetMatchString");
            this.checkBoxTSOptFocus.Text    = UIResources.GetString("cbTSOptimizeFocus");
            this.checkBoxTSReadCode.Text    = UIResources.GetString("cbTSReadCode");
            this.checkBoxTestMode.Text      = UIResources.GetString("TestMode");
            this.checkBoxDisableButton.Text = UIResources.GetString("cbDisableButton");
        }

        /// <summary>
        /// Returns the base list itself, so callers see later changes to it. After an Init that
        /// found nothing, the list is empty.
        /// </summary>
        public ArrayList GetParameters()
        {
            return this.mContentParameters;
        }

        /// <summary>
        /// Rebuilds the pane for one button. Each optional parameter follows the same pattern: a
        /// missing parameter hides its row, and a present one is added to mContentParameters and
        /// the table view, shown, given its current value, and subscribed. The table-view nodes are
        /// added in the same top-to-bottom order as the rows.
        /// </summary>
        public void Init ( ManagerBase manager, Button whichButton )
        {
            bool anyParamInit = false;

            // Clearing first means a second Init rebuilds the list and nodes instead of appending
            // to the old ones.
            mContentParameters.Clear();
            ClearTableViewNodes ();
            AddTableViewNode ( new TableViewHeaderNode ( this, 1 ));
            mManager = manager;
            this.whichButton = whichButton;
        
            // The lookup result is cast to BooleanParameter, so a null result means the device has
            // no liquid lens and isLiquidLens stays false.
            liquidLensEnableParameter =  (BooleanParameter)mManager.CurrentParameter(this.liquidLensEnablePathId);
            isLiquidLens = liquidLensEnableParameter != null;
            if (isLiquidLens)
            {
                isLiquidLens = this.liquidLensEnableParameter.Value;
            }
            if (liquidLensEnableParameter != null)
            {
                // Only the cached flag depends on this subscription; the focus row reacts to it
                // through paramToSubscribe_ValueChanged.
                liquidLensEnableParameter.ValueChanged += new ParameterValueChangedHandler(liquidLensEnableParameter_ValueChanged);
            }            

            // Header for the 3-second group; the nodes that follow belong under it until the
            // level-2 header below.
            AddTableViewNode ( new TableViewHeaderNode ( this.groupBoxThreeSecondAction, 2, false ));

            // For TUNE the path becomes "/Communication/Interfaces/Input/3-second tune
            // action/Optimize brightness"; a null result means this device lacks the action.
            tsOptBrightnessParameter = (BooleanParameter)mManager.CurrentParameter(string.Format(tsOptBrightnessPathId, tsFragmentPathId[(int)whichButton]));
            if (tsOptBrightnessParameter == null)
            {
                this.checkBoxTSOptBrightness.Visible = false;
            }
            else
            {
                mContentParameters.Add(tsOptBrightnessParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTSOptBrightness, tsOptBrightnessParameter));
                this.checkBoxTSOptBrightness.Visible = true;
                // Setting Checked raises CheckedChanged only if the box state actually changes,
                // and that handler writes the same value back to the parameter. The ValueChanged
                // subscription comes after it, so that write-back does not call this pane's
                // handler.
                this.checkBoxTSOptBrightness.Checked = tsOptBrightnessParameter.Value;
                tsOptBrightnessParameter.ValueChanged += new ParameterValueChangedHandler(tsOptBrightnessParameter_ValueChanged);
                // Marks that the 3-second group has at least one real row; the disable switch does
                // not count.
                anyParamInit = true;
            }

            tsOptFocusParameter = (BooleanParameter)mManager.CurrentParameter(string.Format(tsOptFocusPathId, tsFragmentPathId[(int)whichButton]));
            // Focus is offered only when liquid lens was on at Init time. The field is still
            // assigned when the row is hidden here, so the parameter is not listed, but its
            // checkbox still tracks it. paramToSubscribe_ValueChanged can still show it later
            // once isLiquidLens turns true.
            if (!isLiquidLens || tsOptFocusParameter == null)
            {
                this.checkBoxTSOptFocus.Visible = false;
                if (tsOptFocusParameter != null)
                {
                    this.checkBoxTSOptFocus.Checked = tsOptFocusParameter.Value;
                    tsOptFocusParameter.ValueChanged += new ParameterValueChangedHandler(tsOptFocusParameter_ValueChanged);
                }
            }
            else
            {
                mContentParameters.Add(tsOptFocusParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTSOptFocus, tsOptFocusParameter));
                this.checkBoxTSOptFocus.Visible = true;
                this.checkBoxTSOptFocus.Checked = tsOptFocusParameter.Value;
                tsOptFocusParameter.ValueChanged += new ParameterValueChangedHandler(tsOptFocusParameter_ValueChanged);
                anyParamInit = true;
            }

            // Same pattern as brightness, using the Read RP code path.
            tsReadCodeParameter = (BooleanParameter)mManager.CurrentParameter(string.Format(tsReadCodePathId, tsFragmentPathId[(int)whichButton]));
            if (tsReadCodeParameter == null)
            {
                this.checkBoxTSReadCode.Visible = false;
            }
            else
            {
                mContentParameters.Add(tsReadCodeParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTSReadCode, tsReadCodeParameter));
                this.checkBoxTSReadCode.Visible = true;
                this.checkBoxTSReadCode.Checked = tsReadCodeParameter.Value;
                tsReadCodeParameter.ValueChanged += new ParameterValueChangedHandler(tsReadCodeParameter_ValueChanged);
                anyParamInit = true;
            }

            // Same pattern, using the Train code path.
            tsTrainCodeParameter = (BooleanParameter)mManager.CurrentParameter(string.Format(tsTrainCodePathId, tsFragmentPathId[(int)whichButton]));
            if (tsTrainCodeParameter == null)
            {
                this.checkBoxTSTrainCode.Visible = false;
            }
            else
            {
                mContentParameters.Add(tsTrainCodeParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTSTrainCode, tsTrainCodeParameter));
                this.checkBoxTSTrainCode.Visible = true;
                this.checkBoxTSTrainCode.Checked = tsTrainCodeParameter.Value;
                tsTrainCodeParameter.ValueChanged += new ParameterValueChangedHandler(tsTrainCodeParameter_ValueChanged);
                anyParamInit = true;
            }

            // Same pattern, using the Set match string path.
            tsSetMatchStringParameter = (BooleanParameter)mManager.CurrentParameter(string.Format(tsSetMatchStringPathId, tsFragmentPathId[(int)whichButton]));
            if (tsSetMatchStringParameter == null)
            {
                this.checkBoxTSSetMatchString.Visible = false;
            }
            else
            {
                mContentParameters.Add(tsSetMatchStringParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTSSetMatchString, tsSetMatchStringParameter));
                this.checkBoxTSSetMatchString.Visible = true;
                this.checkBoxTSSetMatchString.Checked = tsSetMatchStringParameter.Value;
                tsSetMatchStringParameter.ValueChanged += new ParameterValueChangedHandler(tsSetMatchStringParameter_ValueChanged);
                anyParamInit = true;
            }
			
            // Same pattern, using the Toggle test mode path under the same button fragment.
            testModeParameter = (BooleanParameter)mManager.CurrentParameter(string.Format(testModePathId, tsFragmentPathId[(int)whichButton]));
            if (testModeParameter == null)
            {
                this.checkBoxTestMode.Visible = false;
            }
            else
            {
                mContentParameters.Add(testModeParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxTestMode, testModeParameter));
                this.checkBoxTestMode.Visible = true;
                this.checkBoxTestMode.Checked = testModeParameter.Value;
                testModeParameter.ValueChanged += new ParameterValueChangedHandler(tsTestModeParameter_ValueChanged);
                anyParamInit = true;
            }

            // Hides the whole 3-second group when no action was found. A focus parameter hidden
            // only because the liquid lens was off does not keep the group visible.
            this.panelThreeSecondAction.Visible = anyParamInit;            

            // Starts a new level-2 section so the disable switch is not grouped under the 3-second
            // header.
            AddTableViewNode(new TableViewHeaderNode(2));

            // For TRIG the path is "/Communication/Interfaces/Input/Disable button"; its row is
            // the whole panel, not just the checkbox.
            disableButtonParameter = (BooleanParameter)mManager.CurrentParameter(string.Format(disableButtonPathId, tsDisablePathId[(int)whichButton]));
            if (disableButtonParameter == null)
            {
                this.panelDisableButton.Visible = false;
            }
            else
            {
                mContentParameters.Add(disableButtonParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxDisableButton, disableButtonParameter));
                this.panelDisableButton.Visible = true;
                this.checkBoxDisableButton.Checked = disableButtonParameter.Value;
                disableButtonParameter.ValueChanged += new ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
            }

            // With no 3-second action and no disable switch, the pane is left empty. It returns
            // before subscribing to dependent parameters, so paramToSubscribe_ValueChanged gets no
            // subscriptions from this Init.
            if (anyParamInit == false && disableButtonParameter == null)
            {
                mContentParameters.Clear();
                ClearTableViewNodes();
                return;
            }

            // Runs last so that every parameter field is already assigned when the
            // dependent-parameter handler first evaluates Show and State.
            this.SubscribeDependentParams();
        }

        /// <summary>
        /// Undoes Init's per-row subscriptions, then the base-class dependent subscriptions and
        /// table-view nodes.
        /// </summary>
        public void UnInit()
        {
            if (tsTrainCodeParameter != null)
            {
                // Removing with a new delegate works because delegates compare equal when they
                // share the same target and method.
                tsTrainCodeParameter.ValueChanged -= new ParameterValueChangedHandler(tsTrainCodeParameter_ValueChanged);
            }
            if (tsOptBrightnessParameter != null)
            {
                tsOptBrightnessParameter.ValueChanged -= new ParameterValueChangedHandler(tsOptBrightnessParameter_ValueChanged);
            }
            if (tsSetMatchStringParameter != null)
            {
                tsSetMatchStringParameter.ValueChanged -= new ParameterValueChangedHandler(tsSetMatchStringParameter_ValueChanged);
            }
            if (tsOptFocusParameter != null)
            {
                tsOptFocusParameter.ValueChanged -= new ParameterValueChangedHandler(tsOptFocusParameter_ValueChanged);
            }
            if (tsReadCodeParameter != null)
            {
                tsReadCodeParameter.ValueChanged -= new ParameterValueChangedHandler(tsReadCodeParameter_ValueChanged);
            }
            if (disableButtonParameter != null)
            {
                disableButtonParameter.ValueChanged -= new ParameterValueChangedHandler(disableButtonParameter_ValueChanged);
            }
            if (this.testModeParameter != null)
            {
                this.testModeParameter.ValueChanged -= new ParameterValueChangedHandler(this.tsTestModeParameter_ValueChanged);
            }

            // The base subscriptions go after the row handlers, and the base page is torn down
            // last.
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        #region Copy, Cut, Paste Methods

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if ( Visible == false )
                return;
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if ( Visible == false )
                return;
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if ( Visible == false )
                return;

            IDataObject dataObject = Clipboard.GetDataObject();
            if ( dataObject.GetDataPresent(DataFormats.Text) == false ) 
                return;
        }

        #endregion

        #region Change Events

        /// <summary>
        /// Only the cached flag changes here, so the focus row keeps its state until the
        /// dependent-parameter handler runs again.
        /// </summary>
        private void liquidLensEnableParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            isLiquidLens = this.liquidLensEnableParameter.Value;
        }
        
        #region ParameterValueChanged Events
        /// <summary>
        /// Each handler in this region copies a parameter's new value into its checkbox. The
        /// matching CheckedChanged handler writes it back, and the exchange stops because CheckBox
        /// does not raise CheckedChanged when Checked is set to its current state.
        /// </summary>
        private void tsTrainCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTSTrainCode.Checked = tsTrainCodeParameter.Value;
        }

        private void tsOptBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTSOptBrightness.Checked = tsOptBrightnessParameter.Value;
        }

        private void tsSetMatchStringParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTSSetMatchString.Checked = tsSetMatchStringParameter.Value;
        }

        private void tsOptFocusParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTSOptFocus.Checked = tsOptFocusParameter.Value;
        }

        private void tsReadCodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTSReadCode.Checked = tsReadCodeParameter.Value;
        }

        private void disableButtonParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxDisableButton.Checked = disableButtonParameter.Value;
        }
        private void tsTestModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTestMode.Checked = testModeParameter.Value;
        }
        #endregion

        #region CheckedChanged Events
        /// <summary>
        /// Each handler in this region dereferences its parameter without a null check. A checkbox
        /// whose parameter was not found is hidden by Init and never given a value.
        /// paramToSubscribe_ValueChanged skips null parameters, so it never shows that checkbox
        /// again.
        /// </summary>
        private void checkBoxTSTrainCode_CheckedChanged(object sender, EventArgs e)
        {
            tsTrainCodeParameter.Value = checkBoxTSTrainCode.Checked;
        }

        private void checkBoxTSOptBrightness_CheckedChanged(object sender, EventArgs e)
        {
            tsOptBrightnessParameter.Value = checkBoxTSOptBrightness.Checked;
        }

        private void checkBoxTSSetMatchString_CheckedChanged(object sender, EventArgs e)
        {
            tsSetMatchStringParameter.Value = checkBoxTSSetMatchString.Checked;
        }

        private void checkBoxTSOptFocus_CheckedChanged(object sender, EventArgs e)
        {
            tsOptFocusParameter.Value = checkBoxTSOptFocus.Checked;
        }

        private void checkBoxTSReadCode_CheckedChanged(object sender, EventArgs e)
        {
            tsReadCodeParameter.Value = checkBoxTSReadCode.Checked;
        }

        private void checkBoxDisableButton_CheckedChanged(object sender, EventArgs e)
        {
            disableButtonParameter.Value = checkBoxDisableButton.Checked;
        }

        private void checkBoxTestMode_CheckedChanged(object sender, EventArgs e)
        {
            this.testModeParameter.Value = this.checkBoxTestMode.Checked;
        }
        #endregion
        
        #endregion

        #region UI Events
        /// <summary>
        /// Keeps the back panel at the origin and sizes the control to it on every layout pass.
        /// </summary>
        private void SetupStandard_Layout(object sender, LayoutEventArgs e)
        {
            this.panelBack.Location = new Point(0, 0);

            this.Size = this.panelBack.Size;
        }
        #endregion        

        #region ManagerLogic

        /// <summary>
        /// Overrides the base handler for dependent-parameter changes. Visible comes from each
        /// parameter's Show expression and Enabled from its State expression, both evaluated by the
        /// manager. Only non-null parameters are touched, and the 3-second group panel's visibility
        /// set by Init is not recomputed here.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // mManager is null until Init assigns it, so any earlier event does nothing.
            if (this.mManager == null)
            {
                return;
            }

            if (this.tsTrainCodeParameter != null)
            {
                this.checkBoxTSTrainCode.Visible = this.mManager.EvaluateExpression(this.tsTrainCodeParameter.Show, this.tsTrainCodeParameter);
                this.checkBoxTSTrainCode.Enabled = this.mManager.EvaluateExpression(this.tsTrainCodeParameter.State, this.tsTrainCodeParameter);
            }

            if (this.tsOptBrightnessParameter != null)
            {
                this.checkBoxTSOptBrightness.Visible = this.mManager.EvaluateExpression(this.tsOptBrightnessParameter.Show, this.tsOptBrightnessParameter);
                this.checkBoxTSOptBrightness.Enabled = this.mManager.EvaluateExpression(this.tsOptBrightnessParameter.State, this.tsOptBrightnessParameter);
            }
        
            if (this.tsSetMatchStringParameter != null)
            {
                this.checkBoxTSSetMatchString.Visible = this.mManager.EvaluateExpression(this.tsSetMatchStringParameter.Show, this.tsSetMatchStringParameter);
                this.checkBoxTSSetMatchString.Enabled = this.mManager.EvaluateExpression(this.tsSetMatchStringParameter.State, this.tsSetMatchStringParameter);
            }

            if (this.tsOptFocusParameter != null)
            {
                // The focus row shows only when both the liquid lens is on and the Show expression
                // holds. If isLiquidLens is false, the row is hidden and disabled whatever the
                // expressions say.
                this.checkBoxTSOptFocus.Visible = isLiquidLens && this.mManager.EvaluateExpression(this.tsOptFocusParameter.Show, this.tsOptFocusParameter);
                this.checkBoxTSOptFocus.Enabled = isLiquidLens && this.mManager.EvaluateExpression(this.tsOptFocusParameter.State, this.tsOptFocusParameter);
            }  

            if (this.tsReadCodeParameter != null)
            {
                this.checkBoxTSReadCode.Visible = this.mManager.EvaluateExpression(this.tsReadCodeParameter.Show, this.tsReadCodeParameter);
                this.checkBoxTSReadCode.Enabled = this.mManager.EvaluateExpression(this.tsReadCodeParameter.State, this.tsReadCodeParameter);
            }

            if (this.disableButtonParameter != null)
            {
                // The disable switch's whole panel is shown or hidden, matching how Init treats
                // that row.
                this.panelDisableButton.Visible = this.mManager.EvaluateExpression(this.disableButtonParameter.Show, this.disableButtonParameter);
                this.panelDisableButton.Enabled = this.mManager.EvaluateExpression(this.disableButtonParameter.State, this.disableButtonParameter);
            }
            if (this.testModeParameter != null)
            {
                this.checkBoxTestMode.Visible = this.mManager.EvaluateExpression(this.testModeParameter.Show, this.testModeParameter);
                this.checkBoxTestMode.Enabled = this.mManager.EvaluateExpression(this.testModeParameter.State, this.testModeParameter);
            }
        }
        #endregion
    }
}
