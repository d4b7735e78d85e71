/*
 * Shows one checkbox that is bound to a boolean setup parameter, and enables it only while an
 * enumeration parameter for the operation mode has the "Burst (external)" item selected. Assigning
 * a non-null Manager that has a SetupContainer runs Init. Init finds both parameters by path in
 * the main setup's content objects, sets the checkbox from them and subscribes to their
 * ValueChanged events. Values flow both ways: toggling the checkbox writes the boolean parameter,
 * and a parameter change updates the checkbox. Assigning null runs UnInit, which detaches those
 * handlers and the dependency subscriptions kept through mContentParameters.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BurstModeDialog : PaneDialogBase
    {
        /// <summary>
        /// Bound to the checkbox in both directions; when Init finds no such parameter, the
        /// checkbox is hidden.
        /// </summary>
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter oneResultPerBurstParameter;
        /// <summary>
        /// Its selected item decides whether the checkbox is enabled.
        /// </summary>
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter triggerTypeParameter;
        private CheckBox checkBoxTransferAllBurstImages;
        private Container components;
        private Panel panelBack;
        private ManagerBase mManager;
        /// <summary>
        /// Both paths are keys into MainSetup.ContentDataObjects, and Init casts each result to a
        /// fixed parameter type.
        /// </summary>
        private string oneResultPerBurstId = "/Communication/Interfaces/Input/Transfer all burst images";
        private string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";

        public BurstModeDialog()
        {
            this.InitializeComponent();
            this.Text = UIResources.GetString("dnBurstModeSettingsDialogName");
            this.TitleText = UIResources.GetString("dnBurstModeSettingsDialogName");
        }

        /// <summary>
        /// Reapplies the localized title and checkbox caption, so a language change updates the
        /// dialog without rebuilding it.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("dnBurstModeSettingsDialogName");
            this.TitleText = UIResources.GetString("dnBurstModeSettingsDialogName");
            this.checkBoxTransferAllBurstImages.Text = UIResources.GetString("cbTransferallburstimages");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Category("Layout"), Description("This is the dockstyle that the dialog was designed to have"), Browsable(true)]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BurstModeDialog));
            this.panelBack = new System.Windows.Forms.Panel();
            this.checkBoxTransferAllBurstImages = new System.Windows.Forms.CheckBox();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.checkBoxTransferAllBurstImages);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0,0x20);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(0x1d0, 0xf8);
            this.panelBack.TabIndex = 2;
            this.panelBack.Layout += new System.Windows.Forms.LayoutEventHandler(this.panelBack_Layout);
            // 
            // checkBoxTransferAllBurstImages
            // 
            this.checkBoxTransferAllBurstImages.AutoSize = true;
            this.checkBoxTransferAllBurstImages.Location = new System.Drawing.Point(0x36, 0x21);
            this.checkBoxTransferAllBurstImages.Name = "checkBoxTransferAllBurstImages";
            this.checkBoxTransferAllBurstImages.Size = new System.Drawing.Size(0x8f, 0x11);
            this.checkBoxTransferAllBurstImages.TabIndex = 1;
            this.checkBoxTransferAllBurstImages.Text = "Transfer All Burst Images";
            this.checkBoxTransferAllBurstImages.UseVisualStyleBackColor = true;
            this.checkBoxTransferAllBurstImages.CheckedChanged += new System.EventHandler(this.checkBoxTransferAllBurstImages_CheckedChanged);
            // 
            // BurstModeDialog
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "BurstModeDialog";
            this.Size = new System.Drawing.Size(0x1d0, 280);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelBack.PerformLayout();
            this.ResumeLayout(false);
        }

        public void Init()
        {
            // Uses the English resource string, so the name does not depend on the UI language.
            // For the listed device ID the numeric ID is appended: with DeviceIDAsInt32 = 5 the
            // name becomes "<English name>.5".
            this.Name = UIResources.GetString("dnBurstModeSettingsDialogNameEnglish");
            if (this.mManager.IsDeviceIDOneOf(DeviceID.DataMan150RackUnitStandard))
            {
                this.Name = this.Name + "." + this.mManager.DeviceIDAsInt32.ToString();
            }
            // Emptied first so that parameters from an earlier Init do not build up in the list.
            this.mContentParameters.Clear();
            this.oneResultPerBurstParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter) this.mManager.SetupContainer.MainSetup.ContentDataObjects[this.oneResultPerBurstId];
            // Added before the null check, so the list may hold null; both subscription loops skip
            // null entries.
            this.mContentParameters.Add(this.oneResultPerBurstParameter);
            if (this.oneResultPerBurstParameter == null)
            {
                this.checkBoxTransferAllBurstImages.Visible = false;
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 2, "checkBoxTransferAllBurstImages not present for Setup");
            }
            else
            {
                this.checkBoxTransferAllBurstImages.Visible = true;
                this.checkBoxTransferAllBurstImages.Checked = this.oneResultPerBurstParameter.Value;
                this.oneResultPerBurstParameter.ValueChanged += new ParameterValueChangedHandler(this.oneResultPerBurstParameter_ValueChanged);
            }
            this.triggerTypeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter) this.mManager.SetupContainer.MainSetup.ContentDataObjects[this.triggerTypePathId];
            this.mContentParameters.Add(this.triggerTypeParameter);
            // With no trigger parameter, or one that lacks the burst item, the list is emptied and
            // no dependency subscriptions are made, but the checkbox keeps the visibility set
            // above.
            if ((this.triggerTypeParameter == null) || (!this.triggerTypeParameter.Items.Contains("Burst (external)")))
            {
                this.mContentParameters.Clear();
            }
            else if (!(this.triggerTypeParameter.Items2Val.Contains("Burst (external)") && this.triggerTypeParameter.Item2Show["Burst (external)"]))
            {
                // Reached when the burst item is listed but is either absent from Items2Val or
                // marked hidden in Item2Show; the checkbox is then hidden even if the boolean
                // parameter exists.
                this.checkBoxTransferAllBurstImages.Visible = false;
                this.mContentParameters.Clear();
            }
            else
            {
                if (this.oneResultPerBurstParameter != null)
                {
                    this.checkBoxTransferAllBurstImages.Visible = true;
                }
                // Compares the description text, not the raw value. For example, "Burst
                // (external)" enables the box, and any other mode disables it while keeping its
                // checked state.
                if (this.triggerTypeParameter.ValueDescription.Equals("Burst (external)"))
                {
                    this.checkBoxTransferAllBurstImages.Enabled = true;
                }
                else
                {
                    this.checkBoxTransferAllBurstImages.Enabled = false;
                }
                // Subscribed only in this branch. UnInit removes it whenever the parameter is
                // non-null, and removing a handler that was never added leaves a .NET event
                // unchanged.
                this.triggerTypeParameter.ValueChanged += new ParameterValueChangedHandler(this.triggerTypeParameter_ValueChanged);
            }
            this.SubscribeDependentParams();
        }

        private void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Val2Items maps the raw Value to its item text, so the check matches the same string
            // that Init compares against ValueDescription.
            if (this.triggerTypeParameter.Val2Items[this.triggerTypeParameter.Value].ToString().Equals("Burst (external)"))
            {
                this.checkBoxTransferAllBurstImages.Enabled = true;
            }
            else
            {
                this.checkBoxTransferAllBurstImages.Enabled = false;
            }
        }

        private void oneResultPerBurstParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Setting Checked raises CheckedChanged when the state differs, and that handler
            // writes the same value back to the parameter.
            this.checkBoxTransferAllBurstImages.Checked = this.oneResultPerBurstParameter.Value;
        }

        private void SubscribeDependentParams()
        {
            // For each non-null content parameter, a fresh collection is passed to
            // ExpressionDependsOn for its Show and its State expression. Every non-null parameter
            // then found in it is subscribed.
            foreach (ContentParameter parameter in this.mContentParameters)
            {
                if (parameter != null)
                {
                    ContentParameterCollection parameters = new ContentParameterCollection();
                    this.mManager.ExpressionDependsOn(parameter.Show, parameter, parameters);
                    this.mManager.ExpressionDependsOn(parameter.State, parameter, parameters);
                    foreach (ContentParameter parameter2 in parameters.ToArray())
                    {
                        if (parameter2 != null)
                        {
                            parameter2.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
            this.paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
        }

        public void UnInit()
        {
            if (this.oneResultPerBurstParameter != null)
            {
                this.oneResultPerBurstParameter.ValueChanged -= new ParameterValueChangedHandler(this.oneResultPerBurstParameter_ValueChanged);
            }
            if (this.triggerTypeParameter != null)
            {
                this.triggerTypeParameter.ValueChanged -= new ParameterValueChangedHandler(this.triggerTypeParameter_ValueChanged);
            }
            this.UnSubscribeDependentParams();
        }

        private void UnSubscribeDependentParams()
        {
            // Rebuilds the same dependency sets that SubscribeDependentParams built, so the same
            // handlers are removed. This only matches if mContentParameters and the expressions
            // are unchanged since Init.
            foreach (ContentParameter parameter in this.mContentParameters)
            {
                if (parameter != null)
                {
                    ContentParameterCollection parameters = new ContentParameterCollection();
                    this.mManager.ExpressionDependsOn(parameter.Show, parameter, parameters);
                    this.mManager.ExpressionDependsOn(parameter.State, parameter, parameters);
                    foreach (ContentParameter parameter2 in parameters.ToArray())
                    {
                        if (parameter2 != null)
                        {
                            parameter2.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
                        }
                    }
                }
            }
        }

        private void panelBack_Layout(object sender, LayoutEventArgs e)
        {
        }


        public override ManagerBase Manager
        {
            get
            {
                return this.mManager;
            }
            set
            {
                // A non-null value always replaces the manager, but Init runs only when a
                // SetupContainer exists. A null value calls UnInit while mManager keeps its old
                // reference.
                if (value != null)
                {
                    this.mManager = value;
                    if (this.mManager.SetupContainer != null)
                    {
                        this.Init();
                    }
                }
                else if (this.mManager != null)
                {
                    this.UnInit();
                }
            }
        }

        private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
        }

        private void checkBoxTransferAllBurstImages_CheckedChanged(object sender, EventArgs e)
        {
            // Pushes the user's choice into the setup parameter.
            this.oneResultPerBurstParameter.Value = this.checkBoxTransferAllBurstImages.Checked;
        }
    }
}
