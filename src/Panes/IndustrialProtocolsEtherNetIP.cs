/*
 * A settings pane that binds a check box to a boolean device parameter and shows a text status
 * parameter in a bold label, hiding parts of the pane when the communication layer or either
 * parameter is absent. Init looks both parameters up by path in the manager's main setup,
 * registers them in mContentParameters and the table view nodes, and subscribes to their
 * ValueChanged events. UnInit undoes those subscriptions. Values flow both ways: toggling the box
 * writes the parameter, and parameter changes update the box and, while it is enabled, raise the
 * local and manager reboot flags. Init must run before UnInit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public partial class IndustrialProtocolsEtherNetIP : PaneTabPageBase
    {
        // Path that is to the EtherNetIP enabled parameter.
        string ethernetIpPathId = "/Communication/Protocols/EthernetIP/Enabled";
        /// <summary>
        /// Path of the text parameter whose ValueString is shown after the localized status prefix
        /// in labelStatus.
        /// </summary>
        string connectionStatusPathId = "/Communication/Protocols/Status";

        /// <summary>
        /// Both fields are assigned by Init and stay null when the layer is not configurable or the
        /// path lookup finds no parameter of the expected type.
        /// </summary>
        BooleanParameter ethernetIpParameter = null;
        TextParameter connectionStatusParameter = null;


        SetupTree mSetup = null;


        /// <summary>
        /// Local reboot marker, set together with the manager's ParameterChangesRebootRequired in
        /// SetRebootFlags. Only ClearLocalRebootFlag or the setter reset it.
        /// </summary>
        private bool anyParameterChanges;
        public bool AnyParameterChanges
        {
            get { return anyParameterChanges; }
            set { anyParameterChanges = value; }
        }


        public IndustrialProtocolsEtherNetIP()
        {
            InitializeComponent();

            // Create information picture in panel.
            pictureBoxInfo.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            // The system information icon is redrawn into a 16x16 bitmap with bicubic
            // interpolation so it fits the 16x16 picture box. For example, a 32x32 icon is scaled
            // to half size. An icon 16 wide or narrower is kept as is.
            if (pictureBoxInfo.Image.Size.Width > 16)
            {
                Bitmap b = new Bitmap(16, 16);
                Rectangle r = new Rectangle(0, 0, b.Width, b.Height);
                Graphics g = Graphics.FromImage(b);

                try
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(pictureBoxInfo.Image, r);

                    pictureBoxInfo.Image = b;
                }
                finally
                {
                    if (g != null)
                    {
                        ((IDisposable)g).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the localized texts. The status line is rebuilt only when a status parameter was
        /// bound, so an unbound pane keeps its designer text.
        /// </summary>
        public override void SetLanguage()
        {
            Text = UIResources.GetString("gbEthernetIP");
            checkBoxEtherNetIP.Text = UIResources.GetString("cbEnabled");
            labelInfo.Text = UIResources.GetString("lblIndustrialProtocolsWarning");

            if (connectionStatusParameter != null)
                labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
        }

        public ArrayList GetParameters()
        {
            return mContentParameters;
        }

        /// <summary>
        /// Returns false when no parameter is bound, whether the layer is unsupported or the path
        /// was not found.
        /// </summary>
        public bool ProtocolEnabled()
        {
            if (ethernetIpParameter == null)
                return false;
            else
                return ethernetIpParameter.Value;
        }

        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // The list and nodes are cleared first so that calling Init again rebuilds them
            // instead of adding duplicates.
            this.mContentParameters.Clear();

            this.ClearTableViewNodes();
            this.AddTableViewNode(new TableViewHeaderNode(this, 2));

            // Set Manager member.
            mManager = manager;

            // mManager is assigned before this check, so it stays set even when the exception is
            // thrown.
            if (setupTree == null)
                throw new ArgumentNullException("setupTree");

            mSetup = setupTree;



            // Verify that the EtherNetIP communcation layer is supported
            bool commLayerSupported = mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.Ipc);

            // Visibility of the whole pane follows layer support. When the layer is not supported,
            // the early return below also skips SubscribeDependentParams.
            panelEtherNetIP.Visible = commLayerSupported;
            checkBoxEtherNetIP.Visible = commLayerSupported;

            // When the layer is not configurable, no parameter is looked up or subscribed, so both
            // parameter fields are cleared and the parameter list stays empty.
            if (!commLayerSupported)
            {
                ethernetIpParameter = null;
                connectionStatusParameter = null;
                return;
            }


            // Add ethernet Ip parameter.
            ethernetIpParameter = mManager.SetupContainer.MainSetup.ContentDataObject(ethernetIpPathId) as BooleanParameter;

            // check if parameter was found
            if (ethernetIpParameter == null)
            {
                // The chained assignment hides both the check box and the warning panel.
                checkBoxEtherNetIP.Visible = panelInfo.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(ethernetIpParameter);
                this.AddTableViewNode(new TableViewBooleanNode(checkBoxEtherNetIP, ethernetIpParameter));

                checkBoxEtherNetIP.Visible = true;
                // Setting Checked to a different value raises checkBoxEtherNetIP_CheckedChanged,
                // which writes the same value back to the parameter. This happens before the pane
                // subscribes to ValueChanged, so that write does not set the reboot flags.
                checkBoxEtherNetIP.Checked = ethernetIpParameter.Value;
                ethernetIpParameter.ValueChanged += new ParameterValueChangedHandler(ethernetIpParameter_ValueChanged);
            }

            // Add communication layer connection status parameter
            connectionStatusParameter = mManager.SetupContainer.MainSetup.ContentDataObject(connectionStatusPathId) as TextParameter;

            if (connectionStatusParameter == null)
            {
                labelStatus.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(connectionStatusParameter);

                labelStatus.Visible = true;
                labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
                connectionStatusParameter.ValueChanged += new ParameterValueChangedHandler(connectionStatusParameter_ValueChanged);
            }

            // Runs only after both parameter fields are assigned, because
            // paramToSubscribe_ValueChanged reads them.
            SubscribeDependentParams();
        }

        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            // Removing a freshly created delegate works because delegates compare equal when they
            // have the same target and method.
            if (ethernetIpParameter != null)
                ethernetIpParameter.ValueChanged -= new ParameterValueChangedHandler(ethernetIpParameter_ValueChanged);

            if (connectionStatusParameter != null)
                connectionStatusParameter.ValueChanged -= new ParameterValueChangedHandler(connectionStatusParameter_ValueChanged);

            UnSubscribeDependentParams();

            // clear the cache
            this.ClearTableViewNodes();

            // NOTE: we use UnInitPaneTabPageBase() method, because UnInitTabPageBase() method requires that
            // PaneTabPageHandler.Instance has been initialized earlier. If the customer uses USB connectivity together
            // with Ethernet connectivity (i.e. there are more than one PaneTabPageHandler instance that communicate with different
            // connected devices simulteniously), we can have a problem. So, we assume that the Init/Uninit mechanism is
            // properly organized in a UI client.
            UnInitPaneTabPageBase();
            // Always returns true.
            return true;
        }


        // IClipboard interface methods
        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (this.Visible == false)
            {
                return;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (this.Visible == false)
            {
                return;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (this.Visible == false)
            {
                return;
            }

            IDataObject iClipboard = Clipboard.GetDataObject();

            if (iClipboard.GetDataPresent(DataFormats.Text) == false)
            {
                return;
            }
        }


        /// <summary>
        /// Re-evaluates the Show and State expressions of each bound parameter. The warning panel
        /// is visible exactly when the check box evaluates to disabled.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
                return;

            if (ethernetIpParameter != null)
            {
                checkBoxEtherNetIP.Visible = mManager.EvaluateExpression(ethernetIpParameter.Show, ethernetIpParameter);
                checkBoxEtherNetIP.Enabled = mManager.EvaluateExpression(ethernetIpParameter.State, ethernetIpParameter);

                panelInfo.Visible = !checkBoxEtherNetIP.Enabled;
            }

            if (connectionStatusParameter != null)
            {
                labelStatus.Visible = mManager.EvaluateExpression(connectionStatusParameter.Show, connectionStatusParameter);
                labelStatus.Enabled = mManager.EvaluateExpression(connectionStatusParameter.State, connectionStatusParameter);
            }
        }

        #region event handlers

        private void ethernetIpParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Mirrors the parameter into the box. If the value differs, CheckedChanged fires and
            // writes the same value back. If it is equal, no event fires.
            checkBoxEtherNetIP.Checked = ethernetIpParameter.Value;

            // Reboot flags are raised only while the box is enabled, so changes that arrive while
            // State evaluates false do not mark a reboot.
            if (checkBoxEtherNetIP.Enabled)
            {
                SetRebootFlags();
            }
        }

        private void connectionStatusParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            labelStatus.Text = UIResources.GetString("SLMPProtocolAddressBlockStatus") + ": " + connectionStatusParameter.ValueString;
        }

        private void SetRebootFlags()
        {
            // The chained assignment sets the manager's flag first, then the local property.
            AnyParameterChanges = mManager.ParameterChangesRebootRequired = true;
        }

        /// <summary>
        /// Resets only this pane's flag and leaves the manager's ParameterChangesRebootRequired
        /// untouched.
        /// </summary>
        public void ClearLocalRebootFlag()
        {
            AnyParameterChanges = false;
        }

        #endregion


        private bool ThumbnailCallback() { return false; }

        private void checkBoxEtherNetIP_CheckedChanged(object sender, EventArgs e)
        {
            // A user toggle writes straight to the parameter. After Init has subscribed, the
            // resulting ValueChanged syncs the box and sets the reboot flags.
            ethernetIpParameter.Value = checkBoxEtherNetIP.Checked;
        }
    }
}
