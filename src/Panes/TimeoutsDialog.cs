/*
 * Binds two device parameters, read from the manager by path, to the controls: an integer idle
 * timeout drives a track bar, a read-only value box and min/max labels, and a boolean no-timeout
 * flag drives a check box. Setting Manager runs UnInit against the old manager, then runs Init if
 * the new manager has a SetupContainer. Init builds table nodes, sets up the controls from each
 * parameter's range and value, and subscribes ValueChanged handlers that push later parameter
 * changes back into the controls. User edits flow the other way: the track bar writes to its
 * parameter only on key or mouse release, while the check box writes on every toggle. Changes in
 * dependent parameters re-evaluate each parameter's Show and State expressions to set visibility
 * and enabled state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class TimeoutsDialog : PaneDialogBase
	{
	
		/// <summary>
		/// Holds designer components and is disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Panel panelTimeout;
		private System.Windows.Forms.GroupBox groupBoxTimeout;
		private System.Windows.Forms.TrackBar trackBarTimeout;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.TextBox textBoxTimeoutVal;
        private System.Windows.Forms.Label labelTimeoutMin;
        private System.Windows.Forms.Label labelTimeoutMax;
        private System.Windows.Forms.CheckBox checkBoxNoTimeout;

        /// <summary>
        /// Both parameter fields stay null when the manager has nothing at their path, and Init
        /// then hides the matching controls.
        /// </summary>
        private IntegerParameter idleTimeoutParameter=null;
        private BooleanParameter noTimeoutParameter = null;
        /// <summary>
        /// Backing field for Manager. Init dereferences it, so it must be set before Init runs.
        /// </summary>
        private ManagerBase mManager;

        /// <summary>
        /// Path keys passed to CurrentParameter to look up the two parameters.
        /// </summary>
        private string idleTimeoutPathId = @"/Power Management/Idle timeout";
        private string noTimoutPathId = @"/Power Management/No timeout";

        /// <summary>
        /// Constructor.
        /// </summary>
        public TimeoutsDialog() : base()
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();
            this.Text = this.TitleText = UIResources.GetString("TimeoutsDialogName");
            this.Name = UIResources.GetString("TimeoutsDialogNameEnglish");
		}

        /// <summary>
        /// Reapplies the localized texts after a language change, adding the group box caption and
        /// check box label to what the constructor sets.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = this.TitleText = UIResources.GetString("TimeoutsDialogName");
            this.Name = UIResources.GetString("TimeoutsDialogNameEnglish");
            groupBoxTimeout.Text = UIResources.GetString("gbTimeout");
            checkBoxNoTimeout.Text = UIResources.GetString("cbNoTimeout");
        }

        /// <summary>
        /// DockStyle property.
        /// </summary>
        [Category("Layout")]
        [Description("This is the dockstyle that the dialog was designed to have")]
        [Browsable(true)]
        public override DockStyle RecommendedDockStyle
        {
            // Returns None, so the dialog keeps its designed size instead of docking.
            get { return DockStyle.None; }
        }

        /// <summary>
        /// Inititalize the dialog.
        /// </summary>
        public void Init()
        {
            // Both lists are cleared first because Init runs again on every manager change, and
            // entries would otherwise pile up.
            mContentParameters.Clear();

            // Re-create the table for the dialog.
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            // The result is cast directly, so a parameter of another type at this path throws
            // InvalidCastException.
            idleTimeoutParameter = (IntegerParameter)mManager.CurrentParameter(idleTimeoutPathId);

            // Becomes true if either parameter exists, so the whole panel is hidden only when both
            // are missing.
            bool visible = false;

            if (idleTimeoutParameter == null)
            {
                this.trackBarTimeout.Visible = this.textBoxTimeoutVal.Visible = this.labelTimeoutMax.Visible = this.labelTimeoutMin.Visible = false;
            }
            else
            {
                mContentParameters.Add(idleTimeoutParameter);
                AddTableViewNode(new TableViewIntegerNode(this.groupBoxTimeout, idleTimeoutParameter));
                this.trackBarTimeout.Visible = this.textBoxTimeoutVal.Visible =  this.labelTimeoutMax.Visible = this.labelTimeoutMin.Visible = true;
                visible = true;

                // The range is set before Value because TrackBar throws
                // ArgumentOutOfRangeException for a Value outside Minimum..Maximum.
                this.trackBarTimeout.Minimum = idleTimeoutParameter.Min;
                this.trackBarTimeout.Maximum = idleTimeoutParameter.Max;
                this.trackBarTimeout.Value = idleTimeoutParameter.Value;
                this.trackBarTimeout.SmallChange = idleTimeoutParameter.Step;
                // PageUp/PageDown move five steps. For example, a Step of 10 gives a LargeChange
                // of 50.
                this.trackBarTimeout.LargeChange = 5*idleTimeoutParameter.Step;
                // With a ValueString of "30" and a Unit of "s", the box shows "30 s".
                this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
                this.labelTimeoutMin.Text = idleTimeoutParameter.Min.ToString();
                this.labelTimeoutMax.Text = idleTimeoutParameter.Max.ToString();

                //These helps in synchronizing the controls with the Scanner.
                idleTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(idleTimeoutParameter_ValueChanged);
            }

            noTimeoutParameter = (BooleanParameter)mManager.CurrentParameter(noTimoutPathId);
            if (noTimeoutParameter == null)
            {
               this.checkBoxNoTimeout.Visible = false;
            }
            else
            {
                mContentParameters.Add(noTimeoutParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxNoTimeout, noTimeoutParameter));
                this.checkBoxNoTimeout.Visible = true;
                visible = true;

                // If this changes Checked, CheckedChanged fires and writes the same value back
                // into the parameter.
                this.checkBoxNoTimeout.Checked = noTimeoutParameter.Value;
                noTimeoutParameter.ValueChanged += new ParameterValueChangedHandler(noTimeoutParameter_ValueChanged);
            }

            this.panelTimeout.Visible = visible;
            // Add our interest in subscribing the events.
            SubscribeDependentParams();
		}

        /// <summary>
        /// Uninititalize the dialog object.
        /// </summary>
        public void UnInit()
        {
            if (this.idleTimeoutParameter != null)
            {
               // Removal works with a fresh delegate because delegates compare equal by target and
               // method.
               idleTimeoutParameter.ValueChanged -=    new ParameterValueChangedHandler(idleTimeoutParameter_ValueChanged);
            }
            if (this.noTimeoutParameter != null)
            {
                noTimeoutParameter.ValueChanged -= new ParameterValueChangedHandler(noTimeoutParameter_ValueChanged);
            }
            // When we arent interested in the events then remove from the subscribed parameter list. 
            UnSubscribeDependentParams();
            // The nodes are cleared so the next Init starts from an empty table.
            ClearTableViewNodes();
        }

        #region windows overriden events

        /// <summary>
        /// Empty handler, wired to the Layout events of both panelBack and the dialog.
        /// </summary>
        private void panelBack_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Switching managers tears down the bindings to the old manager's parameters before
        /// binding the new ones.
        /// </summary>
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            get
            {
                return this.mManager;
            }
            set
            {
                // For a non-null value, any existing bindings are released first. Init runs only
                // when the new manager has a SetupContainer; otherwise the controls keep their
                // last state.
                if (value != null)
                {
                    if (this.mManager != null)
                    {
                        this.UnInit();
                    }
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        this.Init();
                    }
                }
                else if (this.mManager != null)
                {
                    this.UnInit();
                    mManager = value;
                }
            }
        }

       
        #endregion

        #region eventhandlers

        private void idleTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // This assignment raises trackBarTimeout_ValueChanged, which writes the raw number.
            // The next line then overwrites it with the parameter's own ValueString.
            this.trackBarTimeout.Value = idleTimeoutParameter.Value;

            this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
        }

        /// <summary>
        /// Runs while dragging or keying, so the box previews the raw integer and unit without
        /// changing the parameter.
        /// </summary>
        private void trackBarTimeout_ValueChanged(object sender, System.EventArgs e)
        {
            this.textBoxTimeoutVal.Text = this.trackBarTimeout.Value.ToString() + " " + idleTimeoutParameter.Unit;
        }

        private void trackBarTimeout_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Commits the value when a key is released, so each key press leads to one parameter
            // write.
            idleTimeoutParameter.Value = this.trackBarTimeout.Value;
           this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
        }

        private void trackBarTimeout_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Commits once when the mouse is released, not on every intermediate drag position.
            idleTimeoutParameter.Value = this.trackBarTimeout.Value;
            this.textBoxTimeoutVal.Text = idleTimeoutParameter.ValueString + " " + idleTimeoutParameter.Unit;
        }
        #endregion 

        #region overriden members

        /// <summary>
        /// Parameter_ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Bindings may have been released already, and the expressions need the manager to
            // evaluate them.
            if (mManager == null)
                return;
            if (this.idleTimeoutParameter != null)
            {
               // The Show expression controls visibility of all four timeout controls as a group,
               // and the State expression controls their enabled state.
               this.trackBarTimeout.Visible = this.textBoxTimeoutVal.Visible =  this.labelTimeoutMax.Visible = this.labelTimeoutMin.Visible =
                    mManager.EvaluateExpression(this.idleTimeoutParameter.Show, this.idleTimeoutParameter);
                
               this.trackBarTimeout.Enabled = this.textBoxTimeoutVal.Enabled = this.labelTimeoutMax.Enabled = this.labelTimeoutMin.Enabled =
                    mManager.EvaluateExpression(this.idleTimeoutParameter.State, this.idleTimeoutParameter);
            }
            if (this.noTimeoutParameter != null)
            {
                // The same Show/State evaluation applies to the check box alone.
                this.checkBoxNoTimeout.Visible = mManager.EvaluateExpression(this.noTimeoutParameter.Show, this.noTimeoutParameter);
                this.checkBoxNoTimeout.Enabled = mManager.EvaluateExpression(this.noTimeoutParameter.State, this.noTimeoutParameter);
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support. Do not modify the
        /// contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeoutsDialog));
        this.panelBack = new System.Windows.Forms.Panel();
        this.panelTimeout = new System.Windows.Forms.Panel();
        this.groupBoxTimeout = new System.Windows.Forms.GroupBox();
        this.checkBoxNoTimeout = new System.Windows.Forms.CheckBox();
        this.labelTimeoutMax = new System.Windows.Forms.Label();
        this.labelTimeoutMin = new System.Windows.Forms.Label();
        this.textBoxTimeoutVal = new System.Windows.Forms.TextBox();
        this.trackBarTimeout = new System.Windows.Forms.TrackBar();
        this.helpProvider1 = new System.Windows.Forms.HelpProvider();
        this.panelBack.SuspendLayout();
        this.panelTimeout.SuspendLayout();
        this.groupBoxTimeout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarTimeout)).BeginInit();
        this.SuspendLayout();
        // 
        // panelBack
        // 
        this.panelBack.Controls.Add(this.panelTimeout);
        this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelBack.Location = new System.Drawing.Point(0, 32);
        this.panelBack.Name = "panelBack";
        this.panelBack.Size = new System.Drawing.Size(464, 176);
        this.panelBack.TabIndex = 2;
        this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
        // 
        // panelTimeout
        // 
        this.panelTimeout.Controls.Add(this.groupBoxTimeout);
        this.panelTimeout.Location = new System.Drawing.Point(0, 24);
        this.panelTimeout.Name = "panelTimeout";
        this.panelTimeout.Size = new System.Drawing.Size(464, 136);
        this.panelTimeout.TabIndex = 0;
        // 
        // groupBoxTimeout
        // 
        this.groupBoxTimeout.Controls.Add(this.checkBoxNoTimeout);
        this.groupBoxTimeout.Controls.Add(this.labelTimeoutMax);
        this.groupBoxTimeout.Controls.Add(this.labelTimeoutMin);
        this.groupBoxTimeout.Controls.Add(this.textBoxTimeoutVal);
        this.groupBoxTimeout.Controls.Add(this.trackBarTimeout);
        this.groupBoxTimeout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxTimeout.ForeColor = System.Drawing.SystemColors.ControlText;
        this.groupBoxTimeout.Location = new System.Drawing.Point(0, 0);
        this.groupBoxTimeout.Name = "groupBoxTimeout";
        this.groupBoxTimeout.Size = new System.Drawing.Size(464, 136);
        this.groupBoxTimeout.TabIndex = 0;
        this.groupBoxTimeout.TabStop = false;
        this.groupBoxTimeout.Text = "Inactivity timeout";
        // 
        // checkBoxNoTimeout
        // 
        this.checkBoxNoTimeout.AutoSize = true;
        this.checkBoxNoTimeout.Location = new System.Drawing.Point(24, 96);
        this.checkBoxNoTimeout.Name = "checkBoxNoTimeout";
        this.checkBoxNoTimeout.Size = new System.Drawing.Size(98, 21);
        this.checkBoxNoTimeout.TabIndex = 5;
        this.checkBoxNoTimeout.Text = "checkBox1";
        this.checkBoxNoTimeout.CheckedChanged += new System.EventHandler(this.checkBoxNoTimeout_CheckedChanged);
        // 
        // labelTimeoutMax
        // 
        this.labelTimeoutMax.Location = new System.Drawing.Point(324, 72);
        this.labelTimeoutMax.Name = "labelTimeoutMax";
        this.labelTimeoutMax.Size = new System.Drawing.Size(88, 16);
        this.labelTimeoutMax.TabIndex = 4;
        this.labelTimeoutMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // labelTimeoutMin
        // 
        this.labelTimeoutMin.Location = new System.Drawing.Point(24, 72);
        this.labelTimeoutMin.Name = "labelTimeoutMin";
        this.labelTimeoutMin.Size = new System.Drawing.Size(88, 16);
        this.labelTimeoutMin.TabIndex = 3;
        // 
        // textBoxTimeoutVal
        // 
        this.textBoxTimeoutVal.Location = new System.Drawing.Point(418, 24);
        this.textBoxTimeoutVal.Name = "textBoxTimeoutVal";
        this.textBoxTimeoutVal.ReadOnly = true;
        this.textBoxTimeoutVal.Size = new System.Drawing.Size(40, 22);
        this.textBoxTimeoutVal.TabIndex = 2;
        this.textBoxTimeoutVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // trackBarTimeout
        // 
        this.helpProvider1.SetHelpString(this.trackBarTimeout, "This is just a dummy text");
        this.trackBarTimeout.Location = new System.Drawing.Point(16, 24);
        this.trackBarTimeout.Name = "trackBarTimeout";
        this.helpProvider1.SetShowHelp(this.trackBarTimeout, true);
        this.trackBarTimeout.Size = new System.Drawing.Size(396, 56);
        this.trackBarTimeout.TabIndex = 0;
        this.trackBarTimeout.TickStyle = System.Windows.Forms.TickStyle.None;
        this.trackBarTimeout.ValueChanged += new System.EventHandler(this.trackBarTimeout_ValueChanged);
        this.trackBarTimeout.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarTimeout_KeyUp);
        this.trackBarTimeout.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTimeout_MouseUp);
        // 
        // TimeoutsDialog
        // 
        this.Controls.Add(this.panelBack);
        this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
        this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
        this.Name = "TimeoutsDialog";
        this.Size = new System.Drawing.Size(464, 208);
        this.VisibleChanged += new System.EventHandler(this.TimeoutsDialog_VisibleChanged);
        this.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
        this.Controls.SetChildIndex(this.panelBack, 0);
        this.panelBack.ResumeLayout(false);
        this.panelTimeout.ResumeLayout(false);
        this.groupBoxTimeout.ResumeLayout(false);
        this.groupBoxTimeout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.trackBarTimeout)).EndInit();
        this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false on the finalizer path, where managed components must not be
			// touched.
			if ( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void TimeoutsDialog_VisibleChanged(object sender, System.EventArgs e)
        {
        }

        private void noTimeoutParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // CheckBox raises CheckedChanged only when the value actually changes, so an unchanged
            // value causes no write-back.
            this.checkBoxNoTimeout.Checked = noTimeoutParameter.Value;
        }

        private void checkBoxNoTimeout_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes to the parameter immediately on every toggle, including toggles caused by the
            // parameter's own ValueChanged handler.
            noTimeoutParameter.Value = this.checkBoxNoTimeout.Checked;
        }


    }
}
