/*
 * Binds four device setup parameters to this pane: the DHCP flag to two radio buttons, and the IP
 * address, netmask and gateway to IP address boxes. Init looks each parameter up by path in the
 * manager's main setup, hides the controls of any that are absent, fills the controls, registers
 * table view nodes and subscribes to ValueChanged; UnInit removes those handlers and must pair
 * with each Init. Data flows both ways: committing a box (Enter or leaving it) validates the text
 * and writes the parameter, and a parameter change rewrites its control and raises the reboot
 * flags when that control is enabled. paramToSubscribe_ValueChanged re-evaluates each parameter's
 * Show and State expressions to set visibility and enablement.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <exclude />
  public class NetworkSettingsDHCP : PaneTabPageBase
  {
    #region Member Variables

    /// <summary>
    /// Keys passed to MainSetup.ContentDataObject in Init; the gateway sits under the IP protocol
    /// branch, while the other three sit under the EN0 interface.
    /// </summary>
    private string isDHCPEnabledPathId = "/Communication/Interfaces/EN0/DHCP";
    private string ipAddressPathId = "/Communication/Interfaces/EN0/IP address";
    private string netMaskPathId = "/Communication/Interfaces/EN0/Netmask";
    private string gatewayPathId = "/Communication/Protocols/IP/Gateway";
    /// <summary>
    /// Holds designer-created components and is released in Dispose.
    /// </summary>
    private Container components;
    private Panel panelDHCPServer;
    private RadioButton radioButtonStaticIPAddress;
    private RadioButton radioButtonUseDHCP;
    private GroupBox groupBoxStaticIPAddress;
    private UIBase.Controls.IPAddressControl ipAddressControlDefaultGateway;
    private UIBase.Controls.IPAddressControl ipAddressControlSubnetMask;
    private UIBase.Controls.IPAddressControl ipAddressControlIpAddress;
    private Label labelDefaultGateway;
    private Label labelSubnetMask;
    private Label labelIPAddress;
    private TextParameter gatewayParameter;
    private SetupTree mSetup = null;
    private BooleanParameter isDHCPEnabledParameter;
    private TextParameter ipAddressParameter;
    private TextParameter netMaskParameter;
    /// <summary>
    /// Local reboot marker, set to true by SetRebootFlags and reset only by ClearLocalRebootFlag or
    /// through the public setter.
    /// </summary>
    private bool anyParameterChanges = false;
    
    #endregion

    #region Dispose method

    /// <summary>
    /// Releases the designer container only on an explicit dispose (disposing true), then lets the
    /// base class release the rest.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds the control tree and wires the radio CheckedChanged handlers and each IP box's
    /// KeyDown and Leave handlers. The captions set here are replaced by SetLanguage. All IP boxes
    /// and labels are children of the group box, so hiding the group box hides them whatever their
    /// own Visible value.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelDHCPServer = new System.Windows.Forms.Panel();
      this.radioButtonStaticIPAddress = new System.Windows.Forms.RadioButton();
      this.radioButtonUseDHCP = new System.Windows.Forms.RadioButton();
      this.groupBoxStaticIPAddress = new System.Windows.Forms.GroupBox();
      this.ipAddressControlDefaultGateway = new Cognex.GalnoRia.DataMan.UIBase.Controls.IPAddressControl();
      this.ipAddressControlSubnetMask = new Cognex.GalnoRia.DataMan.UIBase.Controls.IPAddressControl();
      this.ipAddressControlIpAddress = new Cognex.GalnoRia.DataMan.UIBase.Controls.IPAddressControl();
      this.labelDefaultGateway = new System.Windows.Forms.Label();
      this.labelSubnetMask = new System.Windows.Forms.Label();
      this.labelIPAddress = new System.Windows.Forms.Label();
      this.panelDHCPServer.SuspendLayout();
      this.groupBoxStaticIPAddress.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelDHCPServer
      // 
      this.panelDHCPServer.Anchor = ( (System.Windows.Forms.AnchorStyles)( System.Windows.Forms.AnchorStyles.Top ) );
      this.panelDHCPServer.Controls.Add( this.radioButtonStaticIPAddress );
      this.panelDHCPServer.Controls.Add( this.radioButtonUseDHCP );
      this.panelDHCPServer.Controls.Add( this.groupBoxStaticIPAddress );
      this.panelDHCPServer.Location = new System.Drawing.Point( 17, 3 );
      this.panelDHCPServer.Name = "panelDHCPServer";
      this.panelDHCPServer.Size = new System.Drawing.Size( 426, 141 );
      this.panelDHCPServer.TabIndex = 12;
      // 
      // radioButtonStaticIPAddress
      // 
      this.radioButtonStaticIPAddress.AutoSize = true;
      this.radioButtonStaticIPAddress.Location = new System.Drawing.Point( 21, 24 );
      this.radioButtonStaticIPAddress.Name = "radioButtonStaticIPAddress";
      this.radioButtonStaticIPAddress.Size = new System.Drawing.Size( 128, 17 );
      this.radioButtonStaticIPAddress.TabIndex = 1;
      this.radioButtonStaticIPAddress.TabStop = true;
      this.radioButtonStaticIPAddress.Text = "Use Static IP Address";
      this.radioButtonStaticIPAddress.UseVisualStyleBackColor = true;
      this.radioButtonStaticIPAddress.CheckedChanged += new System.EventHandler( this.radioButtonStaticIPAddress_CheckedChanged );
      // 
      // radioButtonUseDHCP
      // 
      this.radioButtonUseDHCP.AutoSize = true;
      this.radioButtonUseDHCP.Location = new System.Drawing.Point( 21, 3 );
      this.radioButtonUseDHCP.Name = "radioButtonUseDHCP";
      this.radioButtonUseDHCP.Size = new System.Drawing.Size( 111, 17 );
      this.radioButtonUseDHCP.TabIndex = 0;
      this.radioButtonUseDHCP.TabStop = true;
      this.radioButtonUseDHCP.Text = "Use DHCP Server";
      this.radioButtonUseDHCP.UseVisualStyleBackColor = true;
      this.radioButtonUseDHCP.CheckedChanged += new System.EventHandler( this.radioButtonUseDHCP_CheckedChanged );
      // 
      // groupBoxStaticIPAddress
      // 
      this.groupBoxStaticIPAddress.Controls.Add( this.ipAddressControlDefaultGateway );
      this.groupBoxStaticIPAddress.Controls.Add( this.ipAddressControlSubnetMask );
      this.groupBoxStaticIPAddress.Controls.Add( this.ipAddressControlIpAddress );
      this.groupBoxStaticIPAddress.Controls.Add( this.labelDefaultGateway );
      this.groupBoxStaticIPAddress.Controls.Add( this.labelSubnetMask );
      this.groupBoxStaticIPAddress.Controls.Add( this.labelIPAddress );
      this.groupBoxStaticIPAddress.ForeColor = System.Drawing.SystemColors.ControlText;
      this.groupBoxStaticIPAddress.Location = new System.Drawing.Point( 3, 26 );
      this.groupBoxStaticIPAddress.Name = "groupBoxStaticIPAddress";
      this.groupBoxStaticIPAddress.Size = new System.Drawing.Size( 420, 108 );
      this.groupBoxStaticIPAddress.TabIndex = 2;
      this.groupBoxStaticIPAddress.TabStop = false;
      // 
      // ipAddressControlDefaultGateway
      // 
      this.ipAddressControlDefaultGateway.AllowInternalTab = false;
      this.ipAddressControlDefaultGateway.AutoHeight = true;
      this.ipAddressControlDefaultGateway.BackColor = System.Drawing.SystemColors.Window;
      this.ipAddressControlDefaultGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ipAddressControlDefaultGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.ipAddressControlDefaultGateway.Location = new System.Drawing.Point( 205, 74 );
      this.ipAddressControlDefaultGateway.MinimumSize = new System.Drawing.Size( 137, 20 );
      this.ipAddressControlDefaultGateway.Name = "ipAddressControlDefaultGateway";
      this.ipAddressControlDefaultGateway.ReadOnly = false;
      this.ipAddressControlDefaultGateway.Size = new System.Drawing.Size( 137, 20 );
      this.ipAddressControlDefaultGateway.TabIndex = 5;
      this.ipAddressControlDefaultGateway.Text = "...";
      this.ipAddressControlDefaultGateway.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ipAddressControlDefaultGateway_KeyDown );
      this.ipAddressControlDefaultGateway.Leave += new System.EventHandler( this.ipAddressControlDefaultGateway_Leave );
      // 
      // ipAddressControlSubnetMask
      // 
      this.ipAddressControlSubnetMask.AllowInternalTab = false;
      this.ipAddressControlSubnetMask.AutoHeight = true;
      this.ipAddressControlSubnetMask.BackColor = System.Drawing.SystemColors.Window;
      this.ipAddressControlSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ipAddressControlSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.ipAddressControlSubnetMask.Location = new System.Drawing.Point( 205, 48 );
      this.ipAddressControlSubnetMask.MinimumSize = new System.Drawing.Size( 137, 20 );
      this.ipAddressControlSubnetMask.Name = "ipAddressControlSubnetMask";
      this.ipAddressControlSubnetMask.ReadOnly = false;
      this.ipAddressControlSubnetMask.Size = new System.Drawing.Size( 137, 20 );
      this.ipAddressControlSubnetMask.TabIndex = 4;
      this.ipAddressControlSubnetMask.Text = "...";
      this.ipAddressControlSubnetMask.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ipAddressControlSubnetMask_KeyDown );
      this.ipAddressControlSubnetMask.Leave += new System.EventHandler( this.ipAddressControlSubnetMask_Leave );
      // 
      // ipAddressControlIpAddress
      // 
      this.ipAddressControlIpAddress.AllowInternalTab = false;
      this.ipAddressControlIpAddress.AutoHeight = true;
      this.ipAddressControlIpAddress.BackColor = System.Drawing.SystemColors.Window;
      this.ipAddressControlIpAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ipAddressControlIpAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.ipAddressControlIpAddress.Location = new System.Drawing.Point( 205, 22 );
      this.ipAddressControlIpAddress.MinimumSize = new System.Drawing.Size( 137, 20 );
      this.ipAddressControlIpAddress.Name = "ipAddressControlIpAddress";
      this.ipAddressControlIpAddress.ReadOnly = false;
      this.ipAddressControlIpAddress.Size = new System.Drawing.Size( 137, 20 );
      this.ipAddressControlIpAddress.TabIndex = 3;
      this.ipAddressControlIpAddress.Text = "...";
      this.ipAddressControlIpAddress.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ipAddressControlIpAddress_KeyDown );
      this.ipAddressControlIpAddress.Leave += new System.EventHandler( this.ipAddressControlIpAddress_Leave );
      // 
      // labelDefaultGateway
      // 
      this.labelDefaultGateway.AutoSize = true;
      this.labelDefaultGateway.Location = new System.Drawing.Point( 31, 77 );
      this.labelDefaultGateway.Name = "labelDefaultGateway";
      this.labelDefaultGateway.Size = new System.Drawing.Size( 89, 13 );
      this.labelDefaultGateway.TabIndex = 2;
      this.labelDefaultGateway.Text = "Default Gateway:";
      // 
      // labelSubnetMask
      // 
      this.labelSubnetMask.AutoSize = true;
      this.labelSubnetMask.Location = new System.Drawing.Point( 31, 51 );
      this.labelSubnetMask.Name = "labelSubnetMask";
      this.labelSubnetMask.Size = new System.Drawing.Size( 73, 13 );
      this.labelSubnetMask.TabIndex = 1;
      this.labelSubnetMask.Text = "Subnet Mask:";
      // 
      // labelIPAddress
      // 
      this.labelIPAddress.AutoSize = true;
      this.labelIPAddress.Location = new System.Drawing.Point( 31, 25 );
      this.labelIPAddress.Name = "labelIPAddress";
      this.labelIPAddress.Size = new System.Drawing.Size( 61, 13 );
      this.labelIPAddress.TabIndex = 0;
      this.labelIPAddress.Text = "IP Address:";
      // 
      // NetworkSettingsDHCP
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.Controls.Add( this.panelDHCPServer );
      this.Name = "NetworkSettingsDHCP";
      this.Size = new System.Drawing.Size( 461, 152 );
      this.panelDHCPServer.ResumeLayout( false );
      this.panelDHCPServer.PerformLayout();
      this.groupBoxStaticIPAddress.ResumeLayout( false );
      this.groupBoxStaticIPAddress.PerformLayout();
      this.ResumeLayout( false );

    }

    #endregion

    #region Public properties

    /// <exclude />
    public bool AnyParameterChanges
    {
      get
      {
        return this.anyParameterChanges;
      }
      set
      {
        this.anyParameterChanges = value;
      }
    }

    #endregion

    #region Constructors, dispose

    /// <exclude />
    public NetworkSettingsDHCP()
    {
      // The control fields are created here, so Init and SetLanguage may only run after
      // construction.
      InitializeComponent();
    }

    #endregion

    #region Methods

    ///<exclude/>
    public override void SetLanguage()
    {
      // Replaces the designer captions with localized strings looked up by resource key.
      this.Text = UIResources.GetString( "CommunicationSettingsTabNetwork" );
      this.radioButtonUseDHCP.Text = UIResources.GetString( "rbUseDHCPServer" );
      this.radioButtonStaticIPAddress.Text = UIResources.GetString( "rbUseStaticIPAddress" );
      this.labelIPAddress.Text = UIResources.GetString( "lblIPAddress" );
      this.labelSubnetMask.Text = UIResources.GetString( "lblSubnetMask" );
      this.labelDefaultGateway.Text = UIResources.GetString( "lblDefaultGateway" );
    }

    /// <exclude/>
    public ArrayList GetParameters()
    {
      // Returns the live list that Init fills, not a copy, so a later Init clears what a caller
      // holds. It holds only the parameters found, in the order DHCP, IP, netmask, gateway.
      return mContentParameters;
    }

    /// <exclude/>
    public void Init( SetupTree setupTree, ManagerBase manager )
    {
      // Cleared first so that a repeated Init does not add duplicate parameters.
      mContentParameters.Clear();

      // Table nodes are rebuilt from scratch, with the header node first and one node per
      // parameter found.
      ClearTableViewNodes();
      AddTableViewNode( new TableViewHeaderNode( this, 1 ) );

      mManager = manager;

      if( setupTree == null )
        throw new ArgumentNullException( "setupTree" );

      mSetup = setupTree;

      // When Ethernet is not configurable, every control is hidden and the method returns before
      // any parameter is looked up or subscribed.
      bool supported = mManager.DeviceDetails.IsCommLayerConfigurable( CommunicationLayerType.Ethernet );

      this.panelDHCPServer.Visible = supported;
      this.radioButtonStaticIPAddress.Visible = supported;
      this.radioButtonUseDHCP.Visible = supported;
      this.groupBoxStaticIPAddress.Visible = supported;
      this.labelIPAddress.Visible = supported;
      this.labelSubnetMask.Visible = supported;
      this.labelDefaultGateway.Visible = supported;
      this.ipAddressControlIpAddress.Visible = supported;
      this.ipAddressControlSubnetMask.Visible = supported;
      this.ipAddressControlDefaultGateway.Visible = supported;

      if( !supported)
        return;

      // A direct cast: an object at this path that is not a BooleanParameter throws
      // InvalidCastException rather than giving null.
      this.isDHCPEnabledParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
        isDHCPEnabledPathId );
      // With no DHCP parameter the group box is hidden. The blocks below may set the IP labels and
      // boxes visible again, but they stay unseen inside the hidden group box.
      if (this.isDHCPEnabledParameter == null)
      {
        radioButtonUseDHCP.Visible = false;
        radioButtonStaticIPAddress.Visible = false;
        groupBoxStaticIPAddress.Visible = false;
        labelIPAddress.Visible = false;
        labelSubnetMask.Visible = false;
        labelDefaultGateway.Visible = false;

        ipAddressControlIpAddress.Visible = false;
        ipAddressControlSubnetMask.Visible = false;
        ipAddressControlDefaultGateway.Visible = false;
      }
      else
      {
        mContentParameters.Add( this.isDHCPEnabledParameter );
        AddTableViewNode(new TableViewBooleanNode(this.radioButtonUseDHCP, this.isDHCPEnabledParameter));

        radioButtonUseDHCP.Visible = true;
        radioButtonStaticIPAddress.Visible = true;
        groupBoxStaticIPAddress.Visible = true;
        labelIPAddress.Visible = true;
        labelSubnetMask.Visible = true;
        labelDefaultGateway.Visible = true;

        ipAddressControlIpAddress.Visible = true;
        ipAddressControlSubnetMask.Visible = true;
        ipAddressControlDefaultGateway.Visible = true;

        // Setting Checked fires the CheckedChanged handlers, which write the same value back to
        // the parameter. This happens before the ValueChanged subscription below, so the initial
        // fill does not reach isDHCPEnabledParameter_ValueChanged or set reboot flags.
        radioButtonUseDHCP.Checked = this.isDHCPEnabledParameter.Value;
        radioButtonStaticIPAddress.Checked = !this.isDHCPEnabledParameter.Value;
        this.isDHCPEnabledParameter.ValueChanged += 
          new ParameterValueChangedHandler( this.isDHCPEnabledParameter_ValueChanged );
      }

      this.ipAddressParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
        ipAddressPathId );
      if (this.ipAddressParameter == null)
      {
        labelIPAddress.Visible = false;
        ipAddressControlIpAddress.Visible = false;
      }
      else
      {
        mContentParameters.Add( this.ipAddressParameter );
        // The node is tied to the label rather than to the IP box.
        AddTableViewNode(new TableViewIpAddressNode(this.labelIPAddress, this.ipAddressParameter));

        labelIPAddress.Visible = true;
        ipAddressControlIpAddress.Visible = true;
        this.ipAddressControlIpAddress.Text = this.ipAddressParameter.ValueString;
        this.ipAddressParameter.ValueChanged +=
          new ParameterValueChangedHandler( this.ipAddressParameter_ValueChanged );
      }
      this.netMaskParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
        netMaskPathId );
      if( this.netMaskParameter == null )
      {
        labelSubnetMask.Visible = false;
        ipAddressControlSubnetMask.Visible = false;
      }
      else
      {
        mContentParameters.Add( this.netMaskParameter );
        // The true argument appears only for the mask, matching the true that the mask handlers
        // pass to ValidateIPAddress.
        AddTableViewNode(new TableViewIpAddressNode(this.labelSubnetMask, this.netMaskParameter,
          true));

        labelSubnetMask.Visible = true;
        ipAddressControlSubnetMask.Visible = true;
        this.ipAddressControlSubnetMask.Text = this.netMaskParameter.ValueString;
        this.netMaskParameter.ValueChanged += 
          new ParameterValueChangedHandler( this.netMaskParameter_ValueChanged );
      }

      this.gatewayParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(
        gatewayPathId );
      if( this.gatewayParameter == null )
      {
        labelDefaultGateway.Visible = false;
        ipAddressControlDefaultGateway.Visible = false;
      }
      else
      {
        mContentParameters.Add( this.gatewayParameter );
        AddTableViewNode( new TableViewIpAddressNode(this.labelDefaultGateway,
          this.gatewayParameter, false, UIResources.GetString("MessageBoxInvalidGatewayAddress")) );

        labelDefaultGateway.Visible = true;
        ipAddressControlDefaultGateway.Visible = true;
        System.Net.IPAddress gatewayAddress;
        if(this.gatewayParameter.ValueString.Length == 0 || 
          !System.Net.IPAddress.TryParse(this.gatewayParameter.ValueString, out gatewayAddress) ||
          gatewayAddress.Equals(System.Net.IPAddress.Any))
          ipAddressControlDefaultGateway.Text = "";
        else
          ipAddressControlDefaultGateway.Text = this.gatewayParameter.ValueString;
        this.gatewayParameter.ValueChanged +=
          new ParameterValueChangedHandler( this.gatewayParameter_ValueChanged );
      }

      // Called after all four parameter fields are assigned, because paramToSubscribe_ValueChanged
      // reads them.
      SubscribeDependentParams();
    }

    /// <exclude/>
    public bool UnInit( SetupTree setupTree, ManagerBase manager )
    {

      // Removing a newly built delegate works because delegates compare equal by target and
      // method. Fields that Init never set stay null and are skipped.
      if( this.isDHCPEnabledParameter != null )
        this.isDHCPEnabledParameter.ValueChanged -= 
          new ParameterValueChangedHandler( this.isDHCPEnabledParameter_ValueChanged );
      if( this.ipAddressParameter != null )
        this.ipAddressParameter.ValueChanged -= 
          new ParameterValueChangedHandler( this.ipAddressParameter_ValueChanged );
      if( this.netMaskParameter != null )
        this.netMaskParameter.ValueChanged -= 
          new ParameterValueChangedHandler( this.netMaskParameter_ValueChanged );
      if( this.gatewayParameter != null )
        this.gatewayParameter.ValueChanged -= 
          new ParameterValueChangedHandler( this.gatewayParameter_ValueChanged );
 
      // Handlers are detached before the table nodes and base state are torn down; the method
      // reports success on every path.
      UnSubscribeDependentParams();
      ClearTableViewNodes();
      UnInitPaneTabPageBase();
      return true;
    }

    /// <exclude/>
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    [ReadOnly(true)]
    [Browsable(false)]  
    public override void Cut()
    {
      // Does nothing while the pane is hidden. Otherwise it cuts from whichever IP box has focus
      // and a non-empty selection.
      if (!this.Visible)
        return;
      if( ( this.ipAddressControlIpAddress.SelectionLength > 0 && this.ipAddressControlIpAddress.Focused ) )
        this.ipAddressControlIpAddress.Cut();
      if( ( this.ipAddressControlSubnetMask.SelectionLength > 0 && this.ipAddressControlSubnetMask.Focused ) )
        this.ipAddressControlSubnetMask.Cut();
      if( ( this.ipAddressControlDefaultGateway.SelectionLength > 0 && this.ipAddressControlDefaultGateway.Focused ) )
        this.ipAddressControlDefaultGateway.Cut();
    }

    /// <exclude/>
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    [Browsable(false)]  
    [ReadOnly(true)]
    public override void Copy()
    {
      // Same focus and selection rule as Cut, but copies instead.
      if (!this.Visible)
        return;
      if( ( this.ipAddressControlIpAddress.SelectionLength > 0 && this.ipAddressControlIpAddress.Focused ) )
        this.ipAddressControlIpAddress.Copy();
      if( ( this.ipAddressControlSubnetMask.SelectionLength > 0 && this.ipAddressControlSubnetMask.Focused ) )
        this.ipAddressControlSubnetMask.Copy();
      if( ( this.ipAddressControlDefaultGateway.SelectionLength > 0 && this.ipAddressControlDefaultGateway.Focused ) )
        this.ipAddressControlDefaultGateway.Copy();
    }

    /// <exclude/>
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    [ReadOnly(true)]
    [Browsable(false)]  
    public override void Paste()
    {
      if (!this.Visible)
        return;
      // Pastes only when the clipboard holds text, into the focused IP box. No selection is
      // required, unlike Cut and Copy.
      IDataObject iData = Clipboard.GetDataObject();
      if( iData.GetDataPresent( System.Windows.Forms.DataFormats.Text ) )
      {
        if( this.ipAddressControlIpAddress.Focused)
          this.ipAddressControlIpAddress.Paste();
        if( this.ipAddressControlSubnetMask.Focused)
          this.ipAddressControlSubnetMask.Paste();
        if( this.ipAddressControlDefaultGateway.Focused)
          this.ipAddressControlDefaultGateway.Paste();
      }
    }

    #endregion 

    #region override

    /// <summary>
    /// Before Init has set mManager there is nothing to evaluate. Each present parameter's Show
    /// expression drives Visible and its State expression drives Enabled. The handlers below raise
    /// reboot flags only for enabled controls, so a disabled field's change does not mark a reboot.
    /// For DHCP, only the two radio buttons follow these results, not the group box.
    /// </summary>
    protected override void paramToSubscribe_ValueChanged( object sender, ParameterValueChangedEventArgs e )
    {
      if( mManager == null )
        return;

      if ( this.isDHCPEnabledParameter != null )
      {
        this.radioButtonUseDHCP.Visible = 
        this.radioButtonStaticIPAddress.Visible =
          mManager.EvaluateExpression( this.isDHCPEnabledParameter.Show,
          this.isDHCPEnabledParameter );

        this.radioButtonUseDHCP.Enabled =
        this.radioButtonStaticIPAddress.Enabled =
          mManager.EvaluateExpression( this.isDHCPEnabledParameter.State,
          this.isDHCPEnabledParameter );
      }
      if( this.ipAddressParameter != null )
      {
        this.labelIPAddress.Visible =
          this.ipAddressControlIpAddress.Visible = mManager.EvaluateExpression( this.ipAddressParameter.Show,
          this.ipAddressParameter );
        this.labelIPAddress.Enabled =
          this.ipAddressControlIpAddress.Enabled = mManager.EvaluateExpression( this.ipAddressParameter.State,
          this.ipAddressParameter );
      }
      if( this.netMaskParameter != null )
      {
        this.labelSubnetMask.Visible =
          this.ipAddressControlSubnetMask.Visible = mManager.EvaluateExpression( this.netMaskParameter.Show,
          this.netMaskParameter );
        this.labelSubnetMask.Enabled =
          this.ipAddressControlSubnetMask.Enabled = mManager.EvaluateExpression( this.netMaskParameter.State,
          this.netMaskParameter );
      }
      if( this.gatewayParameter != null )
      {
        this.labelDefaultGateway.Visible =
          this.ipAddressControlDefaultGateway.Visible = mManager.EvaluateExpression( this.gatewayParameter.Show,
          this.gatewayParameter );
        this.labelDefaultGateway.Enabled =
          this.ipAddressControlDefaultGateway.Enabled = mManager.EvaluateExpression( this.gatewayParameter.State,
          this.gatewayParameter );
      }
    }

    #endregion 

    #region events

    /// <summary>
    /// Mirrors the parameter into the radio pair. The resulting CheckedChanged events write the
    /// same value back.
    /// </summary>
    private void isDHCPEnabledParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
    {
      this.radioButtonUseDHCP.Checked = this.isDHCPEnabledParameter.Value;
      this.radioButtonStaticIPAddress.Checked = !this.isDHCPEnabledParameter.Value;
      if( this.radioButtonUseDHCP.Enabled )
        SetRebootFlags();
    }

    /// <summary>
    /// Shows the stored text. This runs again when the KeyDown or Leave handlers commit, replacing
    /// the typed text with the committed form.
    /// </summary>
    private void ipAddressParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
    {
      this.ipAddressControlIpAddress.Text = this.ipAddressParameter.ValueString;
      if( this.ipAddressControlIpAddress.Enabled )
        SetRebootFlags();
    }

    private void netMaskParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
    {
      this.ipAddressControlSubnetMask.Text = this.netMaskParameter.ValueString;
      if( this.ipAddressControlSubnetMask.Enabled )
        SetRebootFlags();
    }

    /// <summary>
    /// Applies the same display rule as Init but uses Parse. An unparsable value throws and is
    /// caught below, giving the same empty box. The finally block makes the reboot check run on
    /// every path.
    /// </summary>
    private void gatewayParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
    {
      try
      {
        if(this.gatewayParameter.ValueString.Length == 0 || 
          System.Net.IPAddress.Parse(this.gatewayParameter.ValueString).Equals(System.Net.IPAddress.Any))
          ipAddressControlDefaultGateway.Text = "";
        else
          ipAddressControlDefaultGateway.Text = this.gatewayParameter.ValueString;
      }
      catch( Exception ) 
      {
        this.ipAddressControlDefaultGateway.Text = "";
      }
      finally
      {
        if( this.ipAddressControlDefaultGateway.Enabled )
          SetRebootFlags();
      }
    }

    /// <summary>
    /// The chained assignment sets the manager's reboot-required flag and the pane's own flag to
    /// true together.
    /// </summary>
    private void SetRebootFlags()
    {
      this.AnyParameterChanges =
        mManager.ParameterChangesRebootRequired = true;
    }

    /// <exclude/>
    public void ClearLocalRebootFlag()
    {
      this.AnyParameterChanges = false;
    }

    /// <summary>
    /// Fires on both check and uncheck. This handler and its partner derive the same value, so the
    /// order in which the paired radios fire does not change the result.
    /// </summary>
    private void radioButtonUseDHCP_CheckedChanged( object sender, System.EventArgs e )
    {
      this.isDHCPEnabledParameter.Value = this.radioButtonUseDHCP.Checked;
    }

    private void radioButtonStaticIPAddress_CheckedChanged( object sender, System.EventArgs e )
    {
      this.isDHCPEnabledParameter.Value = !this.radioButtonStaticIPAddress.Checked;
    }

    /// <summary>
    /// Enter commits the text. A valid address is stored as the IPAddress's own string form, not as
    /// typed; an invalid one restores the box from the stored parameter text.
    /// </summary>
    private void ipAddressControlIpAddress_KeyDown( object sender, KeyEventArgs e )
    {
      if( e.KeyCode == Keys.Enter )
      {
        System.Net.IPAddress temp =
          Utils.IPAddressExtensions.ValidateIPAddress( this.ipAddressControlIpAddress.Text, false, false );
        if(temp != null)
          this.ipAddressParameter.ValueString = temp.ToString();
        else
          this.ipAddressControlIpAddress.Text = this.ipAddressParameter.ValueString;
      }
    }

    /// <summary>
    /// Leaving the box commits exactly as Enter does, so pressing Enter and then tabbing away
    /// validates twice.
    /// </summary>
    private void ipAddressControlIpAddress_Leave( object sender, System.EventArgs e )
    {
      System.Net.IPAddress temp = 
        Utils.IPAddressExtensions.ValidateIPAddress( this.ipAddressControlIpAddress.Text, false, false );
      if( temp != null )
        this.ipAddressParameter.ValueString = temp.ToString();
      else
        this.ipAddressControlIpAddress.Text = this.ipAddressParameter.ValueString;
    }

    /// <summary>
    /// Unlike the IP address handlers, passes true as the second argument and a subnet-specific
    /// message key to ValidateIPAddress.
    /// </summary>
    private void ipAddressControlSubnetMask_KeyDown( object sender, KeyEventArgs e )
    {
      if( e.KeyCode == Keys.Enter )
      {
        System.Net.IPAddress temp =
          Utils.IPAddressExtensions.ValidateIPAddress( this.ipAddressControlSubnetMask.Text,
          true, false, UIResources.GetString("MessageBoxInvalidSubnetMask") );
        if(temp != null)
          this.netMaskParameter.ValueString = temp.ToString();
        else
          this.ipAddressControlSubnetMask.Text = this.netMaskParameter.ValueString;
      }
    }

    private void ipAddressControlSubnetMask_Leave( object sender, System.EventArgs e )
    {
      System.Net.IPAddress temp = 
        Utils.IPAddressExtensions.ValidateIPAddress( this.ipAddressControlSubnetMask.Text,
        true,false, UIResources.GetString("MessageBoxInvalidSubnetMask") );
      if( temp != null )
        this.netMaskParameter.ValueString = temp.ToString();
      else
        this.ipAddressControlSubnetMask.Text = this.netMaskParameter.ValueString;
    }

    /// <summary>
    /// Passes the gateway message key. An invalid entry restores the raw parameter text, without
    /// the blank-for-empty-or-all-zero rule used in Init and gatewayParameter_ValueChanged.
    /// </summary>
    private void ipAddressControlDefaultGateway_KeyDown( object sender, KeyEventArgs e )
    {
      if( e.KeyCode == Keys.Enter )
      {
        System.Net.IPAddress temp =
          Utils.IPAddressExtensions.ValidateIPAddress( this.ipAddressControlDefaultGateway.Text, 
          false, false, UIResources.GetString("MessageBoxInvalidGatewayAddress" ));
        if(temp != null)
          this.gatewayParameter.ValueString = temp.ToString();
        else
          this.ipAddressControlDefaultGateway.Text = this.gatewayParameter.ValueString;
      }
    }

    /// <summary>
    /// Leaving the gateway box commits with the same validation as Enter.
    /// </summary>
    private void ipAddressControlDefaultGateway_Leave( object sender, System.EventArgs e )
    {
      System.Net.IPAddress temp =  
        Utils.IPAddressExtensions.ValidateIPAddress( this.ipAddressControlDefaultGateway.Text, 
        false, false, UIResources.GetString("MessageBoxInvalidGatewayAddress" ));
      if( temp != null )
        this.gatewayParameter.ValueString = temp.ToString();
      else
        this.ipAddressControlDefaultGateway.Text = this.gatewayParameter.ValueString;
    }

    #endregion
  }
}
