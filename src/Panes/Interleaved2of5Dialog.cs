/*
 * Settings pane that binds five reader parameters, each looked up by a path string, to two check
 * boxes, an "Any" check box, two track bars and two value text boxes. Assigning Manager runs
 * UnInit for any previous manager and then Init, which fetches each parameter, hides the controls
 * of any that are missing, copies values into the controls, subscribes to ValueChanged and builds
 * the table-view nodes in layout order. User edits flow back by writing the parameter's Value from
 * CheckedChanged, from track bar KeyUp and MouseUp, and from Enter or Leave in the text boxes.
 * Reader-side changes flow in through the per-parameter handlers, while
 * paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State expressions to set
 * control visibility and enabled state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Derives from PaneDialogBase, which supplies the members used here but not declared here:
    /// TitleText, mContentParameters, the table-view node helpers, SubscribeDependentParams,
    /// UnSubscribeDependentParams and the overridable edit, language and layout members.
    /// </summary>
    public class Interleaved2of5Dialog : PaneDialogBase
    {
        #region p.visuals
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; null until InitializeComponent
        /// runs.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelCodeSize;
        private System.Windows.Forms.GroupBox groupBoxCodeSize;
        private System.Windows.Forms.CheckBox checkBoxAny;
        /// <summary>
        /// Its range comes from codeSizeMinParameter Min and Max in Init; moving it only updates
        /// the text box, and the parameter is written on key or mouse release.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBarCodeSizeMin;
        private System.Windows.Forms.Label labelCodeSizeMinMin;
        private System.Windows.Forms.Label labelCodeSizeMinMax;
        private System.Windows.Forms.Label labelCodeSizeMaxMax;
        private System.Windows.Forms.Label labelCodeSizeMaxMin;
        private System.Windows.Forms.TrackBar trackBarCodeSizeMax;
        private System.Windows.Forms.Label labelCodeSizeMin;
        private System.Windows.Forms.Label labelCodeSizeMax;
        /// <summary>
        /// Mirrors the track bar value and commits typed text to the parameter on Enter or when
        /// focus leaves.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCodeSizeMinVal;
        private System.Windows.Forms.TextBox textBoxCodeSizeMaxVal;
        private System.Windows.Forms.CheckBox checkBoxCheckChar;
        private System.Windows.Forms.CheckBox checkBoxTransmitCheckChar;
        #endregion p.visuals

        #region p.variables
        /// <summary>
        /// Each parameter field is set in Init from the manager and stays null when the manager has
        /// no parameter at that path, in which case Init hides the matching controls.
        /// </summary>
        private IntegerParameter codeSizeMinParameter;
        private IntegerParameter codeSizeMaxParameter;
        private BooleanParameter anyParameter;
        private BooleanParameter checkCharParameter;
        private BooleanParameter transmitCheckCharParameter;

        /// <summary>
        /// Changed only through the Manager property, which pairs every replacement with UnInit and
        /// Init.
        /// </summary>
        private ManagerBase mManager;

        //parameter paths:
        //readers dependent
        private string codeSizeMinPathId    = "/1D Barcode/Decoder/Interleaved 2 of 5/Code size min";        
        /// <summary>
        /// Each path string is the key passed to mManager.CurrentParameter in Init; all five share
        /// the same decoder prefix and differ only in the last segment.
        /// </summary>
        private string codeSizeMaxPathId    = "/1D Barcode/Decoder/Interleaved 2 of 5/Code size max";        
        private string anyPathId            = "/1D Barcode/Decoder/Interleaved 2 of 5/Any";        
        private string checkCharPathId      = "/1D Barcode/Decoder/Interleaved 2 of 5/Check character";        
        private string transmitCheckCharPathId = "/1D Barcode/Decoder/Interleaved 2 of 5/Transmit check character";         
        #endregion p.variables
        
        /// <summary>
        /// Controls must exist before the title is set, so InitializeComponent runs first.
        /// </summary>
        public Interleaved2of5Dialog() 
        { 
            //initing of the comp elements
            InitializeComponent();

            //set the Text here and set a constant name to the pane since it will be used when showing it            
            TitleText = this.Text = UI.Resources.UIResources.GetString("Interleaved2of5Properties");            
            // Overwrites the Name "Interleaved2of5Dialog" that InitializeComponent assigns, so
            // this line has to stay after InitializeComponent.
            this.Name = UI.Resources.UIResources.GetString("Interleaved2of5PropertiesEnglish");                  
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false when called from a finalizer, where managed components
            // must not be touched.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases so the base control releases its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Interleaved2of5Dialog));
            this.panelBack = new System.Windows.Forms.Panel();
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
            this.panelBack.Controls.Add(this.checkBoxTransmitCheckChar);
            this.panelBack.Controls.Add(this.checkBoxCheckChar);
            this.panelBack.Controls.Add(this.panelCodeSize);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 367);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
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
            this.panelCodeSize.Location = new System.Drawing.Point(0, 104);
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
            // Interleaved2of5Dialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "Interleaved2of5Dialog";
            this.Size = new System.Drawing.Size(464, 399);
            this.VisibleChanged += new System.EventHandler(this.Interleaved2of5Dialog_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.ResumeLayout(false);
            this.groupBoxCodeSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCodeSizeMin)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        
        /// <summary>
        /// Should be used to localize the pane
        /// </summary>
        public override void SetLanguage()
        {
            // Re-reads every caption from resources so a language switch takes effect without
            // rebuilding the pane; the range labels and value boxes hold numbers taken from the
            // parameters and are left alone.
            TitleText = this.Text = UI.Resources.UIResources.GetString("Interleaved2of5Properties");
            groupBoxCodeSize.Text = UI.Resources.UIResources.GetString("gbCodeSize");
            checkBoxAny.Text = UI.Resources.UIResources.GetString("cbAny");
            labelCodeSizeMin.Text = UI.Resources.UIResources.GetString("lblCodeSizeMin");
            labelCodeSizeMax.Text = UI.Resources.UIResources.GetString("lblCodeSizeMax");
            checkBoxCheckChar.Text = UI.Resources.UIResources.GetString("cbCheckChar");
            checkBoxTransmitCheckChar.Text = UI.Resources.UIResources.GetString("cbTransmitCheckChar");
        }
        
        #region p.properties
        /// <summary>
        /// Get geometry info - see parent description!!!
        /// </summary>
        [System.ComponentModel.Description("This is the dockstyle that the dialog was designed to have")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Layout")]
        public override System.Windows.Forms.DockStyle RecommendedDockStyle
        {
            // Read by the host through the base class to decide how to place the pane.
            get
            {
                // None keeps the designed 464 by 399 size instead of stretching the pane to fill
                // its container.
                return DockStyle.None;
            }
        }
        #endregion p.properties

        #region p.interface
        /// <summary>
        /// Initializes visuals, stores parameters, retrieves values, initializes expressions and subscriptions, registers value and state changes
        /// </summary>
        public void Init()
        {
            // Cleared first so that a second Init, after a manager switch, does not keep
            // parameters from the previous manager.
            mContentParameters.Clear();
           
            #region table management - nodes add
            //remove all table nodes
            ClearTableViewNodes();
            //Add first panelBack
            AddTableViewNode(new TableViewHeaderNode(this, 1));
            #endregion

#region checkBoxCheckChar
            // CurrentParameter yields null when the reader has no such parameter; the explicit
            // cast would throw InvalidCastException if it returned a parameter of another type.
            checkCharParameter = (BooleanParameter)mManager.CurrentParameter(checkCharPathId);

            // Hiding the check box is the only handling for a missing parameter; no table node is
            // added for it.
            if (checkCharParameter == null)
            {
                checkBoxCheckChar.Visible = false;
            }
            else
            {
                // Registers the parameter with the base class list that Init clears on every call.
                mContentParameters.Add(checkCharParameter);

                // Check character nodes go straight after the pane header, matching their position
                // above the code size group.
                AddTableViewNode(new TableViewBooleanNode(checkBoxCheckChar, checkCharParameter));

                checkBoxCheckChar.Visible = true;
                
                // Assigning Checked raises checkBoxCheckChar_CheckedChanged when the state
                // actually changes, which writes the same value back to the parameter; the
                // parameter handler is not attached yet at this point.
                checkBoxCheckChar.Checked = checkCharParameter.Value;
   
                //register for value change
                checkCharParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(checkCharParameter_ValueChanged);
 
            }
#endregion

#region checkBoxTransmitCheckCha
            // Same pattern as the check character block: look up, hide if absent, otherwise
            // register, add a node, copy the value and subscribe.
            transmitCheckCharParameter = (BooleanParameter)mManager.CurrentParameter(transmitCheckCharPathId);

            if (transmitCheckCharParameter == null)
            {
                checkBoxTransmitCheckChar.Visible = false;
            }
            else
            {
                mContentParameters.Add(transmitCheckCharParameter);

                AddTableViewNode(new TableViewBooleanNode(checkBoxTransmitCheckChar, transmitCheckCharParameter));

                checkBoxTransmitCheckChar.Visible = true;
                
                checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
   
                //register for value change
                transmitCheckCharParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
 
            }            
#endregion
            // Becomes true if at least one of Any, code size min or code size max exists; the two
            // check character boxes sit outside the group and do not count.
            bool dialogIsVisible = false;
#region Any
            // Unlike the check character boxes, the Any node is not added here but later, inside
            // the code size group header, once dialogIsVisible is known.
            anyParameter = (BooleanParameter)mManager.CurrentParameter(anyPathId);

            if (anyParameter == null)
            {
                checkBoxAny.Visible = false;
            }
            else
            {
                mContentParameters.Add(anyParameter);

                checkBoxAny.Visible = true;
                dialogIsVisible = true;
                // Raises checkBoxAny_CheckedChanged on a real change, writing the value back
                // before anyParameter_ValueChanged is subscribed.
                checkBoxAny.Checked = anyParameter.Value;
   
                //register for value change
                anyParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(anyParameter_ValueChanged);
 
            }       
#endregion

#region codeSizeMin
            // Hides all five controls of the min row together when the parameter is missing, so no
            // half-built row is shown.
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
                dialogIsVisible = true;
             
                // Minimum and Maximum are assigned before Value because TrackBar throws
                // ArgumentOutOfRangeException for a Value outside its range.
                trackBarCodeSizeMin.Minimum = codeSizeMinParameter.Min;
				trackBarCodeSizeMin.Maximum = codeSizeMinParameter.Max;
				trackBarCodeSizeMin.SmallChange = codeSizeMinParameter.Step;
				// A page step is five small steps; with Step 1, PageUp or PageDown moves the thumb
				// by 5.
				trackBarCodeSizeMin.LargeChange = 5*codeSizeMinParameter.Step;
                // Raises trackBarCodeSizeMin_ValueChanged, which fills the text box from the
                // number; the next lines then overwrite it with the parameter's own ValueString.
                trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
                // The labels under the track bar show the numeric limits, for example "4" and "50"
                // for Min 4 and Max 50.
                labelCodeSizeMinMin.Text = codeSizeMinParameter.Min.ToString();
                labelCodeSizeMinMax.Text = codeSizeMinParameter.Max.ToString();
                textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
   
                //register for value change
                codeSizeMinParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
 
            }            
#endregion

#region codeSizeMax
            // Same setup as the min row, applied to the max track bar, its range labels and its
            // text box.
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
                mContentParameters.Add(codeSizeMaxParameter);

				trackBarCodeSizeMax.Visible = true;
				labelCodeSizeMax.Visible = true;
				labelCodeSizeMaxMin.Visible = true;
				labelCodeSizeMaxMax.Visible = true;
				textBoxCodeSizeMaxVal.Visible = true;
                dialogIsVisible = true;
			
				trackBarCodeSizeMax.Minimum = codeSizeMaxParameter.Min;
				trackBarCodeSizeMax.Maximum = codeSizeMaxParameter.Max;
				trackBarCodeSizeMax.SmallChange = codeSizeMaxParameter.Step;
				trackBarCodeSizeMax.LargeChange = 5*codeSizeMaxParameter.Step;
                // As with the min row, Value is set only after Minimum and Maximum so that it
                // falls inside the track bar range.
                trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
                labelCodeSizeMaxMin.Text = codeSizeMaxParameter.Min.ToString();
                labelCodeSizeMaxMax.Text = codeSizeMaxParameter.Max.ToString();
                textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
   
                //register for value change
                codeSizeMaxParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
 
            }            
#endregion

// Hides the whole group box panel when none of its three parameters exist, leaving only the check
// character boxes.
panelCodeSize.Visible = dialogIsVisible;
#region table management - add params , close nodes
            // Opens a level-2 header for the group box, adds nodes only for the parameters that
            // exist, and closes the level with a control-less TableViewHeaderNode(2); the opening
            // and closing nodes must stay paired.
            if (dialogIsVisible)
            {
                //add codeSize panel
                AddTableViewNode(new TableViewHeaderNode(groupBoxCodeSize, 2));

                //start adding params
                if (anyParameter != null)
                {    
                    AddTableViewNode(new TableViewBooleanNode(checkBoxAny, anyParameter));
                }
                if (codeSizeMinParameter != null)
                {    
                    // Integer nodes are tied to the row label rather than the track bar or text
                    // box.
                    AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMin, codeSizeMinParameter));
                }
                if (codeSizeMaxParameter != null)
                {    
                    AddTableViewNode(new TableViewIntegerNode(labelCodeSizeMax, codeSizeMaxParameter));
                }
                
                //close panelCodeSize
                AddTableViewNode(new TableViewHeaderNode(2));
            }
#endregion

            //subscribes a generic handler to parameters changes - paramToSubscribe_ValueChanged() handlers
            SubscribeDependentParams();
        }
        /// <summary>
        /// Uninitializes visuals, unstores parameters, unregisters value changes
        /// </summary>
        public void UnInit()
        {
            //remove local registrations
            if (anyParameter != null)
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // target and method match, so the handler attached in Init is found and removed.
                anyParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(anyParameter_ValueChanged);
            }

            if (codeSizeMinParameter != null)
            {
                codeSizeMinParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMinParameter_ValueChanged);
            }

            if (codeSizeMaxParameter != null)
            {
                codeSizeMaxParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(codeSizeMaxParameter_ValueChanged);
            }

            // Guards are needed because Init leaves a field null when its parameter is absent and
            // never subscribes a handler to it.
            if (checkCharParameter != null)
            {
                checkCharParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(checkCharParameter_ValueChanged);
            }

            if (transmitCheckCharParameter != null)
            {
                transmitCheckCharParameter.ValueChanged -= new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(transmitCheckCharParameter_ValueChanged);
            }            

            //remove all common subscriptions
            UnSubscribeDependentParams();
            //remove all table nodes
            ClearTableViewNodes();
        }

        /// <summary>
        /// Aggregates all cut calls from the pane editing.
        /// </summary>
        public override void Cut()
        {
            // Edit commands are routed to every pane, so a hidden pane ignores them.
            if (!Visible) return;

            // Only the focused value box with a non-empty selection is cut; the track bars and
            // check boxes take no part in clipboard commands.
            if ((textBoxCodeSizeMinVal.SelectionLength > 0) && textBoxCodeSizeMinVal.Focused) textBoxCodeSizeMinVal.Cut();
            if ((textBoxCodeSizeMaxVal.SelectionLength > 0) && textBoxCodeSizeMaxVal.Focused) textBoxCodeSizeMaxVal.Cut();
        }

        /// <summary>
        /// Aggregates all copy calls from the pane editing.
        /// </summary>
        public override void Copy()
        {
            if (!Visible) return;

            // Same focus and selection check as Cut, so copying with nothing selected does
            // nothing.
            if ((textBoxCodeSizeMinVal.SelectionLength > 0) && textBoxCodeSizeMinVal.Focused) textBoxCodeSizeMinVal.Copy();
            if ((textBoxCodeSizeMaxVal.SelectionLength > 0) && textBoxCodeSizeMaxVal.Focused) textBoxCodeSizeMaxVal.Copy();
        }

        /// <summary>
        /// Aggregates all paste calle from the pane editing.
        /// </summary>
        public override void Paste()
        {
            if (!Visible) return;

            // Only text clipboard content is pasted; other formats are ignored.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) == true)
            {
                // Pasting only changes the text; the parameter is updated later by Enter or by
                // Leave.
                if (textBoxCodeSizeMinVal.Focused) textBoxCodeSizeMinVal.Paste();
                if (textBoxCodeSizeMaxVal.Focused) textBoxCodeSizeMaxVal.Paste();
            }
        }

        /// <summary>
        /// Enables / disables the codeSize trackbars due to the input value
        /// </summary>
        /// <param name="enable">True - enable</param>
        private void EnableCodeSizeTrackBarMin(bool enable)
        {
            // Sets Enabled on the five min-row controls together so the row greys out as a unit.
            labelCodeSizeMin.Enabled = enable;
            trackBarCodeSizeMin.Enabled = enable;
            labelCodeSizeMinMin.Enabled = enable;
            labelCodeSizeMinMax.Enabled = enable;
            textBoxCodeSizeMinVal.Enabled = enable;
        }

        /// <summary>
        /// Max-row counterpart of EnableCodeSizeTrackBarMin, driven by codeSizeMaxParameter.State.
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
        /// Sets Visible, not Enabled, on the same five controls; called with the result of the Show
        /// expression.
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
        /// Max-row counterpart of EnableCodeSizeTrackBarMinVisibility, driven by
        /// codeSizeMaxParameter.Show.
        /// </summary>
        private void EnableCodeSizeTrackBarMaxVisibility(bool enable)
        {
            labelCodeSizeMax.Visible = enable;
            trackBarCodeSizeMax.Visible = enable;
            labelCodeSizeMaxMin.Visible = enable;
            labelCodeSizeMaxMax.Visible = enable;
            textBoxCodeSizeMaxVal.Visible = enable;
        }
        #endregion p.interface

        #region p.visualEvents
        /// <summary>
        /// Handles the Layout event of the panelBack control.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void panelBack_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }
        #endregion p.visualEvents

        #region p.businessInterface
        /// <summary>
        /// Gets / sets the used reader config.        
        /// </summary>
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            // Returns whatever was last assigned, including a manager for which Init was skipped.
            get
            {
                return mManager;
            }
            set
            {
                // A non-null value replaces the manager; a null value clears it only when one is
                // set, so assigning null twice does nothing.
                if (value != null)
                {
                    // UnInit runs against the old parameters before the field changes, so their
                    // handlers are detached from the objects they were attached to.
                    if (mManager != null)
                    {
                        UnInit();
                    }
                    mManager = value;

                    //business inits are done only if device is  online
                    if (mManager.SetupContainer != null)
                    {
                        // Without a SetupContainer the manager is stored but Init is skipped,
                        // leaving the controls and table nodes untouched.
                        Init();
                    }

                }
                else if (mManager != null)//clearing the old value
                {

                    // UnInit must run before the field is nulled because it reads the parameter
                    // fields that Init filled from this manager.
                    UnInit();
                    mManager = null;
                }
            }
        }
        #endregion p.businessInterface
        
        #region p.valueChanges
        //value / state change handlers
        /// <summary>
        /// Handles the ValueChanged event for parameter anyParameter.
        /// Updates values from machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void anyParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // While hidden the box is not updated; Interleaved2of5Dialog_VisibleChanged copies the
            // value in when the pane is shown again.
            if (Visible)
            {
                checkBoxAny.Checked = anyParameter.Value;
            }
        }

        /// <summary>
        /// Handles the ValueChanged event for parameter codeSizeMinParameter.
        /// Updates values from machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void codeSizeMinParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Unlike the check box handlers this runs even while hidden; setting Value raises
            // trackBarCodeSizeMin_ValueChanged, and the text box is then set again from
            // ValueString.
            trackBarCodeSizeMin.Value = codeSizeMinParameter.Value;
            textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
        }
        
        /// <summary>
        /// Handles the ValueChanged event for parameter codeSizeMaxParameter.
        /// Updates values from machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void codeSizeMaxParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Track bar writes happen only on KeyUp and MouseUp, so this programmatic update does
            // not write the value back to the parameter.
            trackBarCodeSizeMax.Value = codeSizeMaxParameter.Value;
            textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
        }
        #endregion p.valueChanges

        #region p.uiInteractions
        //ui interaction events
        /// <summary>
        /// Handles the checked changed event for checkBoxAny.
        /// Updates value on machine. 
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void checkBoxAny_CheckedChanged(object sender, System.EventArgs e)
        {
            // Also runs when Init, the parameter handler or VisibleChanged assign Checked, since
            // CheckedChanged fires on any real state change.
            anyParameter.Value = checkBoxAny.Checked;
        }

        /// <summary>
        /// Handles the keyUp event for trackBarCodeSizeMin.
        /// Updates value on machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void trackBarCodeSizeMin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The parameter is written once per key release rather than on every ValueChanged
            // tick, so holding an arrow key from 4 to 10 sends only 10.
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        /// <summary>
        /// Handles the mouseUp event for trackBarCodeSizeMin.
        /// Updates value on machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void trackBarCodeSizeMin_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Dragging the thumb from 4 to 10 writes the parameter once, with 10, when the button
            // is released.
            codeSizeMinParameter.Value = trackBarCodeSizeMin.Value;
        }

        /// <summary>
        /// Handles the keyUp event for trackBarCodeSizeMax.
        /// Updates value on machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void trackBarCodeSizeMax_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Max-row counterpart of trackBarCodeSizeMin_KeyUp, writing the released value.
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        /// <summary>
        /// Handles the mouseUp event for trackBarCodeSizeMax.
        /// Updates value on machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void trackBarCodeSizeMax_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Max-row counterpart of trackBarCodeSizeMin_MouseUp.
            codeSizeMaxParameter.Value = trackBarCodeSizeMax.Value;
        }

        /// <summary>
        /// Handles the valueChanged event for trackBarCodeSizeMin.
        /// Updates the value text box.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void trackBarCodeSizeMin_ValueChanged(object sender, System.EventArgs e)
        {
            // Display only: keeps the text box in step while dragging without touching the
            // parameter.
            textBoxCodeSizeMinVal.Text = trackBarCodeSizeMin.Value.ToString();
        }
        
        /// <summary>
        /// Handles the valueChanged event for trackBarCodeSizeMax.
        /// Updates the value text box.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void trackBarCodeSizeMax_ValueChanged(object sender, System.EventArgs e)
        {
            // Display only, like the min-row handler.
            textBoxCodeSizeMaxVal.Text = trackBarCodeSizeMax.Value.ToString();
        }

        /// <summary>
        /// Handles the ValueChanged event for parameter checkCharParameter.
        /// Updates values from machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void checkCharParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Skipped while hidden for the same reason as anyParameter_ValueChanged; the
            // VisibleChanged handler resyncs it.
            if (Visible)
            {
                checkBoxCheckChar.Checked = checkCharParameter.Value;
            }
        }

        /// <summary>
        /// Handles the ValueChanged event for parameter transmitCheckCharParameter.
        /// Updates values from machine.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void transmitCheckCharParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            if (Visible)
            {
                // A real change of Checked raises checkBoxTransmitCheckChar_CheckedChanged, which
                // writes the same value back.
                checkBoxTransmitCheckChar.Checked = transmitCheckCharParameter.Value;
            }
        }
        
        /// <summary>
        /// Handles the checked changed event for checkBoxCheckChar.
        /// Updates value on machine. 
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void checkBoxCheckChar_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes straight to the parameter on every state change, including programmatic ones.
            checkCharParameter.Value = checkBoxCheckChar.Checked;
        }

        /// <summary>
        /// Handles the checked changed event for checkBoxTransmitCheckChar.
        /// Updates value on machine. 
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void checkBoxTransmitCheckChar_CheckedChanged(object sender, System.EventArgs e)
        {
            // Same direct write as checkBoxCheckChar_CheckedChanged.
            transmitCheckCharParameter.Value = checkBoxTransmitCheckChar.Checked;
        }
        #endregion p.uiInteractions

        #region p.subscriptions
        //all subscriptions handler
        /// <summary>
        /// Updates business due to reader response. Updates control's Visible / Enabled state.
        /// If any enable / visibility behavior is set to depend on a specific parameter, it must subscribe to it by the use of method SubscribeToParameter() in order to obtain changes of its state.
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        protected override void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            // Can be reached with no manager, for example after the Manager setter cleared it, so
            // both guards come first.
            if (mManager == null) return;
            if (!Visible) return;

            if (anyParameter != null)
            {
                // Show drives Visible and State drives Enabled; both are evaluated by the manager
                // against the parameter they belong to.
                checkBoxAny.Visible = mManager.EvaluateExpression(anyParameter.Show, anyParameter);
                checkBoxAny.Enabled = mManager.EvaluateExpression(anyParameter.State, anyParameter);
            }

			if(checkCharParameter != null)
			{
                checkBoxCheckChar.Visible = mManager.EvaluateExpression(checkCharParameter.Show, checkCharParameter);
                checkBoxCheckChar.Enabled = mManager.EvaluateExpression(checkCharParameter.State, checkCharParameter);
			}

			if(transmitCheckCharParameter != null)
			{
                checkBoxTransmitCheckChar.Visible = mManager.EvaluateExpression(transmitCheckCharParameter.Show, transmitCheckCharParameter);
                checkBoxTransmitCheckChar.Enabled = mManager.EvaluateExpression(transmitCheckCharParameter.State, transmitCheckCharParameter);
			}

            if (codeSizeMinParameter != null)
            {
                // The whole min row follows codeSizeMinParameter: the Show result goes to
                // visibility and the State result to enabled state.
                EnableCodeSizeTrackBarMinVisibility(mManager.EvaluateExpression(codeSizeMinParameter.Show, codeSizeMinParameter));
                EnableCodeSizeTrackBarMin(mManager.EvaluateExpression(codeSizeMinParameter.State, codeSizeMinParameter));
            }

            if (codeSizeMaxParameter != null)
            {
                // Same evaluation for the max row, using codeSizeMaxParameter's own expressions.
                EnableCodeSizeTrackBarMaxVisibility(mManager.EvaluateExpression(codeSizeMaxParameter.Show, codeSizeMaxParameter));
                EnableCodeSizeTrackBarMax(mManager.EvaluateExpression(codeSizeMaxParameter.State, codeSizeMaxParameter));
            }

        }

        /// <summary>
        /// Aggregates all visualization updates code
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void Interleaved2of5Dialog_VisibleChanged(object sender, EventArgs e)
        {
            // Copies the Boolean values that were skipped while hidden; the code size rows need no
            // resync because their handlers update even when hidden. It then calls
            // paramToSubscribe_ValueChanged directly so visibility and enabled state match the
            // current expressions.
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
                //updates UI editability depending on expressions
                paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
            }
        }
        #endregion p.subscriptions

        
        #region p.bindingHandlers
        /// <summary>
        /// Handle the Key down event for the textBoxCodeSizeMinVal
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void textBoxCodeSizeMinVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only the Return key commits; other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Convert.ToInt32 throws FormatException for text such as "abc" and
                    // OverflowException for numbers beyond Int32; any exception, including one
                    // from the parameter setter, restores the box to the parameter's ValueString.
                    codeSizeMinParameter.Value = Convert.ToInt32(textBoxCodeSizeMinVal.Text);
                }
                catch (Exception)
                {
                    textBoxCodeSizeMinVal.Text = codeSizeMinParameter.ValueString;
                }                
            }
        }
        /// <summary>
        /// Handle the Leave event for the textBoxCodeSizeMinVal
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void textBoxCodeSizeMinVal_Leave(object sender, System.EventArgs e)
        {
            // Leaving the box commits too, so pressing Enter and then tabbing away writes the same
            // value twice.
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
        /// Handle the Key down event for the textBoxCodeSizeMaxVal
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void textBoxCodeSizeMaxVal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Same commit and restore path as the min box, for codeSizeMaxParameter.
                    codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
                }
                catch (Exception)
                {
                    textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
                }
            }
        }
        /// <summary>
        /// Handle the Leave event for the textBoxCodeSizeMaxVal
        /// </summary>
        /// <param name="sender">Sender</param> 
        /// <param name="e">Event arguments</param>
        private void textBoxCodeSizeMaxVal_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // Same Leave commit as the min box; invalid text such as an empty string is
                // replaced by the parameter's ValueString.
                codeSizeMaxParameter.Value = Convert.ToInt32(textBoxCodeSizeMaxVal.Text);
            }
            catch (Exception)
            {
                textBoxCodeSizeMaxVal.Text = codeSizeMaxParameter.ValueString;
            }
        }
        #endregion p.bindingHandlers        

    }
}
