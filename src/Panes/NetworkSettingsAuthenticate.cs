/*
 * Binds an authentication on/off flag, a username and a password to three device setup parameters,
 * and shows the controls only when the device's Ethernet layer is configurable and each parameter
 * exists. Init looks each parameter up by path, registers it with the content list and table view,
 * copies its value into a control and subscribes to its events; UnInit detaches the change
 * handlers. Text edits reach the parameters on Return or when focus leaves a box, and parameter
 * changes flow back into the controls. When any of the three finishes transmitting, the current
 * credentials are authorized for the connection's address. The realm for that is either looked up
 * directly or obtained by starting a read and waiting on RealmReceived for the manager's
 * realm-required event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;


namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  #region Class Definition

  public class NetworkSettingsAuthenticate : PaneTabPageBase
  {
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Panel panelAuthentication;
    private System.Windows.Forms.GroupBox groupBoxAuthentication;
    private System.Windows.Forms.TextBox textBoxPassword;
    private System.Windows.Forms.TextBox textBoxUsername;
    private System.Windows.Forms.Label labelPassword;
    private System.Windows.Forms.Label labelUsername;
    private System.Windows.Forms.CheckBox checkBoxAuthentication;

    /// <summary>
    /// Stored by Init; no other shown member reads it.
    /// </summary>
    private SetupTree mSetup;
    private BooleanParameter authenticateParameter;
    private TextParameter usernameParameter;
    private TextParameter passwordParameter;
    /// <summary>
    /// Paths looked up in the main setup's content; the result of each lookup decides whether the
    /// matching controls are shown.
    /// </summary>
    private string authenticatePathId = "/Communication/Require Authorization";
    private string usernamePathId = "/Communication/User";
    private string passwordPathId = "/Communication/Password";
    /// <summary>
    /// Realm from the latest authorization attempt, written both by
    /// authorizeCurrentUsernamePassword and by the realm-required handler.
    /// </summary>
    private string UserAuthorizationRealm = "";
    /// <summary>
    /// Starts unsignaled and auto-resets, so each Set releases one WaitOne; a Set with no waiter
    /// stays pending for the next wait.
    /// </summary>
    private System.Threading.AutoResetEvent RealmReceived = new System.Threading.AutoResetEvent(false);

    #region Methods

    public NetworkSettingsAuthenticate()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Replaces the designer's default English texts with localized resource strings.
    /// </summary>
    override public void SetLanguage()
    {
      this.Text = UIResources.GetString("NetworkSettingsTabAuthentication");
      checkBoxAuthentication.Text = UIResources.GetString("cbAuthenticate");
      labelUsername.Text = UIResources.GetString("lblPasswordDialogUsername");
      labelPassword.Text = UIResources.GetString("lblPasswordDialogPassword");
    }

    /// <summary>
    /// Returns the list that Init fills, not a copy.
    /// </summary>
    public System.Collections.ArrayList GetParameters()
    {
      return this.mContentParameters;
    }

    /// <summary>
    /// The content list and table view are reset before the null check, so a null setupTree still
    /// leaves only the header node registered.
    /// </summary>
    public void Init(SetupTree setupTree, ManagerBase manager)
    {
      mContentParameters.Clear();
      ClearTableViewNodes();
      AddTableViewNode(new TableViewHeaderNode(this, 2));

      mManager = manager;
      if (setupTree == null)
      {
        throw new System.ArgumentNullException("setupTree");
      }

      mSetup = setupTree;

      // When Ethernet is not configurable, every control is hidden and the method returns before
      // any parameter lookup or subscription.
      bool isCommLayerConfigurable = mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.Ethernet);

      panelAuthentication.Visible = isCommLayerConfigurable;
      groupBoxAuthentication.Visible = isCommLayerConfigurable;
      checkBoxAuthentication.Visible = isCommLayerConfigurable;

      labelUsername.Visible = isCommLayerConfigurable;
      textBoxUsername.Visible = isCommLayerConfigurable;
      labelPassword.Visible = isCommLayerConfigurable;
      textBoxPassword.Visible = isCommLayerConfigurable;
      if (isCommLayerConfigurable == false)
      {
        return;
      }

      // A direct cast, so a content object of another type throws InvalidCastException; a missing
      // one leaves the field null.
      authenticateParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(authenticatePathId);
      // A missing flag hides the whole group, but the username and password blocks below set their
      // own Visible again from their own lookups.
      if (authenticateParameter == null)
      {
        this.checkBoxAuthentication.Visible = false;
        this.groupBoxAuthentication.Visible = false;
        this.labelUsername.Visible = false;
        this.textBoxUsername.Visible = false;
        this.labelPassword.Visible = false;
        this.textBoxPassword.Visible = false;
      }
      else
      {
        mContentParameters.Add(authenticateParameter);
        AddTableViewNode(new TableViewBooleanNode(this.checkBoxAuthentication, authenticateParameter));
        this.checkBoxAuthentication.Visible = true;
        this.groupBoxAuthentication.Visible = true;
        this.labelUsername.Visible = true;
        this.textBoxUsername.Visible = true;
        this.labelPassword.Visible = true;
        this.textBoxPassword.Visible = true;
        // If this changes the box, CheckedChanged fires and writes the same value back into the
        // parameter.
        this.checkBoxAuthentication.Checked = this.authenticateParameter.Value;
        authenticateParameter.ValueChanged += new ParameterValueChangedHandler(this.authenticateParameter_ValueChanged);
        authenticateParameter.ValueTransmitComplete += new EventHandler(this.authenticateParameter_ValueTransmitComplete);
      }

      usernameParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(usernamePathId);
      if (usernameParameter == null)
      {
        this.labelUsername.Visible = false;
        this.textBoxUsername.Visible = false;
      }
      else
      {
        mContentParameters.Add(usernameParameter);
        AddTableViewNode(new TableViewTextNode(this.labelUsername, usernameParameter));
        this.labelUsername.Visible = true;
        this.textBoxUsername.Visible = true;
        this.textBoxUsername.Text = this.usernameParameter.ValueString;
        // A Length of zero or less keeps the TextBox default MaxLength of 32767.
        if (usernameParameter.Length > 0)
        {
          this.textBoxUsername.MaxLength = usernameParameter.Length;
        }
        usernameParameter.ValueChanged += new ParameterValueChangedHandler(this.usernameParameter_ValueChanged);
        usernameParameter.ValueTransmitComplete += new EventHandler(this.usernameParameter_ValueTransmitComplete);
      }

      passwordParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObject(passwordPathId);
      if (passwordParameter == null)
      {
        this.labelPassword.Visible = false;
        this.textBoxPassword.Visible = false;
      }
      else
      {
        mContentParameters.Add(passwordParameter);
        AddTableViewNode(new TableViewPasswordTextNode(this.labelPassword, passwordParameter));
        this.labelPassword.Visible = true;
        this.textBoxPassword.Visible = true;
        this.textBoxPassword.Text = passwordParameter.ValueString;
        if (passwordParameter.Length > 0)
        {
          this.textBoxPassword.MaxLength = passwordParameter.Length;
        }
        passwordParameter.ValueChanged += new ParameterValueChangedHandler(this.passwordParameter_ValueChanged);
        passwordParameter.ValueTransmitComplete += new EventHandler(this.passwordParameter_ValueTransmitComplete);
      }
      // Runs last, after all three parameter fields have been assigned.
      SubscribeDependentParams();
    }

    /// <summary>
    /// Parameter fields are not reset to null here, and the method returns true in every case.
    /// </summary>
    public bool UnInit(SetupTree setupTree, ManagerBase manager)
    {
      if (authenticateParameter != null)
      {
        this.authenticateParameter.ValueChanged -= new ParameterValueChangedHandler(this.authenticateParameter_ValueChanged);
      }
      if (usernameParameter != null)
      {
        this.usernameParameter.ValueChanged -= new ParameterValueChangedHandler(this.usernameParameter_ValueChanged);
      }
      if (passwordParameter != null)
      {
        this.passwordParameter.ValueChanged -= new ParameterValueChangedHandler(this.passwordParameter_ValueChanged);
      }
      UnSubscribeDependentParams();
      ClearTableViewNodes();
      UnInitPaneTabPageBase();
      return true;
    }

    /// <summary>
    /// Acts only while the pane is visible and the focused box has a selection; the two checks are
    /// independent, but only one box can hold focus.
    /// </summary>
    [Browsable(false)]
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    [ReadOnly(true)]
    public override void Cut()
    {
      if (!this.Visible)
      {
        return;
      }
      if (this.textBoxUsername.SelectionLength > 0 && this.textBoxUsername.Focused)
      {
        this.textBoxUsername.Cut();
      }
      if (this.textBoxPassword.SelectionLength > 0 && this.textBoxPassword.Focused)
      {
        this.textBoxPassword.Cut();
      }
    }

    [ReadOnly(true)]
    [Browsable(false)]
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Copy()
    {
      if (!this.Visible)
      {
        return;
      }
      if (this.textBoxUsername.SelectionLength > 0 && this.textBoxUsername.Focused)
      {
        this.textBoxUsername.Copy();
      }
      if (this.textBoxPassword.SelectionLength > 0 && this.textBoxPassword.Focused)
      {
        this.textBoxPassword.Copy();
      }
    }

    [ReadOnly(true)]
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    [Browsable(false)]
    public override void Paste()
    {
      if (!this.Visible)
      {
        return;
      }
      // Pasting is attempted only when the clipboard holds text.
      if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
      {
        if (this.textBoxUsername.Focused)
        {
          this.textBoxUsername.Paste();
        }
        if (this.textBoxPassword.Focused)
        {
          this.textBoxPassword.Paste();
        }
      }
    }

    /// <summary>
    /// Recomputes each control pair from its parameter's Show and State expressions. For example, a
    /// State expression that evaluates to true enables the username box, which the designer creates
    /// disabled.
    /// </summary>
    protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (mManager == null)
      {
        return;
      }
      if (authenticateParameter != null)
      {
        // The group box follows the flag's expressions, so hiding the flag hides the username and
        // password boxes inside it as well.
        this.checkBoxAuthentication.Visible = this.groupBoxAuthentication.Visible = mManager.EvaluateExpression(authenticateParameter.Show, authenticateParameter);
        this.checkBoxAuthentication.Enabled = this.groupBoxAuthentication.Enabled = mManager.EvaluateExpression(authenticateParameter.State, authenticateParameter);
      }
      if (usernameParameter != null)
      {
        this.labelUsername.Visible = this.textBoxUsername.Visible = mManager.EvaluateExpression(usernameParameter.Show, usernameParameter);
        this.labelUsername.Enabled = this.textBoxUsername.Enabled = mManager.EvaluateExpression(usernameParameter.State, usernameParameter);
      }
      if (passwordParameter != null)
      {
        this.labelPassword.Visible = this.textBoxPassword.Visible = mManager.EvaluateExpression(passwordParameter.Show, passwordParameter);
        this.labelPassword.Enabled = this.textBoxPassword.Enabled = mManager.EvaluateExpression(passwordParameter.State, passwordParameter);
      }
    }

    /// <summary>
    /// Raised by the manager during the read started in authorizeCurrentUsernamePassword. It
    /// authorizes against the event's own address and then signals the waiting thread even when no
    /// realm arrived, so the wait ends early.
    /// </summary>
    private bool NetworkSettingsAuthenticate_RealmRequired_EventHandler(object sender, AuthorizationEventArgs e)
    {
      UserAuthorizationRealm = e.Realm;
      if (UserAuthorizationRealm != null)
      {
        Authorization.Authorize(e.Address, UserAuthorizationRealm, usernameParameter.ValueString, passwordParameter.ValueString, Authorization.AuthorizationSource.UsernamePassword);
      }
      RealmReceived.Set();
      return true;
    }

    /// <summary>
    /// Does nothing unless the flag exists and is true and both text parameters exist. The address
    /// is the IP address text for Ethernet connections, otherwise the port name.
    /// </summary>
    private void authorizeCurrentUsernamePassword()
    {
      if (authenticateParameter != null && authenticateParameter.Value == true && usernameParameter != null && passwordParameter != null)
      {
        string address = mManager.ConnectionParameters.ConnectionMethod == ConnectionMethod.Ethernet ? mManager.ConnectionParameters.IPAddress.ToString() : mManager.ConnectionParameters.PortName;
        UserAuthorizationRealm = Authorization.GetUserAuthorizationRealm(address);
        // A realm already known for the address lets authorization happen at once, with no device
        // round trip.
        if (UserAuthorizationRealm != null)
        {
          Authorization.Authorize(address, UserAuthorizationRealm, usernameParameter.ValueString, passwordParameter.ValueString, Authorization.AuthorizationSource.UsernamePassword);
        }
        else
        {
          // If 20000 ms pass without a signal, the method returns with the realm still null and no
          // authorization made.
          try
          {
            // Subscribing before the worker starts ensures a realm event raised during the read is
            // not missed; the finally block removes the handler even if starting or waiting
            // throws.
            mManager.RealmRequired_EventHandler += NetworkSettingsAuthenticate_RealmRequired_EventHandler;
            mManager.GetGetOneWorker(authenticateParameter.ParameterPathIdentifier).StartWorker();
            // Blocks the calling thread until the realm handler signals, at most as long as the
            // read and the realm request may each take on the wire.
            RealmReceived.WaitOne(20000, false);
          }
          finally
          {
            mManager.RealmRequired_EventHandler -= NetworkSettingsAuthenticate_RealmRequired_EventHandler;
          }
        }
      }
    }
    
    /// <summary>
    /// Keeps the check box in step with changes made to the parameter elsewhere.
    /// </summary>
    private void authenticateParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.checkBoxAuthentication.Checked = this.authenticateParameter.Value;
    }

    /// <summary>
    /// The flag, username and password all route here, so a completed transmit of any one
    /// authorizes with the current values of all three.
    /// </summary>
    private void authenticateParameter_ValueTransmitComplete(object sender, EventArgs e)
    {
      authorizeCurrentUsernamePassword();
    }

    /// <summary>
    /// Mirrors the parameter into the box; Leave and Return write the box back, closing the loop.
    /// </summary>
    private void usernameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.textBoxUsername.Text = this.usernameParameter.ValueString;
    }

    private void usernameParameter_ValueTransmitComplete(object sender, System.EventArgs e)
    {
      authorizeCurrentUsernamePassword();
    }

    private void passwordParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      this.textBoxPassword.Text = this.passwordParameter.ValueString;
    }

    private void passwordParameter_ValueTransmitComplete(object sender, EventArgs e)
    {
      authorizeCurrentUsernamePassword();
    }

    #endregion
    #region Event Handlers

    /// <summary>
    /// Subscribed in InitializeComponent, so it also runs when Init sets Checked.
    /// </summary>
    private void checkBoxAuthentication_CheckedChanged(object sender, System.EventArgs e)
    {
      this.authenticateParameter.Value = this.checkBoxAuthentication.Checked;
    }

    /// <summary>
    /// Return commits the text immediately; the Leave handler commits it again when focus moves
    /// away.
    /// </summary>
    private void textBoxUsername_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        this.usernameParameter.ValueString = this.textBoxUsername.Text;
      }
    }

    /// <summary>
    /// The null check lets the box be left safely when the username parameter was not found.
    /// </summary>
    private void textBoxUsername_Leave(object sender, System.EventArgs e)
    {
      if (this.usernameParameter != null)
      {
        this.usernameParameter.ValueString = this.textBoxUsername.Text;
      }
    }

    private void textBoxPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return)
      {
        this.passwordParameter.ValueString = this.textBoxPassword.Text;
      }
    }

    /// <summary>
    /// Same commit-on-leave rule as the username box, guarded against a missing password parameter.
    /// </summary>
    private void textBoxPassword_Leave(object sender, System.EventArgs e)
    {
      if (this.passwordParameter != null)
      {
        this.passwordParameter.ValueString = this.textBoxPassword.Text;
      }
    }

#endregion
    #region Component Designer generated code

    /// <summary>
    /// The username box starts disabled and the password box masks its input with the system
    /// password character. The check box sits at y = -1 so it overlays the group box caption.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelAuthentication = new System.Windows.Forms.Panel();
      this.groupBoxAuthentication = new System.Windows.Forms.GroupBox();
      this.textBoxPassword = new System.Windows.Forms.TextBox();
      this.textBoxUsername = new System.Windows.Forms.TextBox();
      this.labelPassword = new System.Windows.Forms.Label();
      this.labelUsername = new System.Windows.Forms.Label();
      this.checkBoxAuthentication = new System.Windows.Forms.CheckBox();
      this.panelAuthentication.SuspendLayout();
      this.groupBoxAuthentication.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelAuthentication
      // 
      this.panelAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.panelAuthentication.Controls.Add(this.groupBoxAuthentication);
      this.panelAuthentication.Location = new System.Drawing.Point(3, 3);
      this.panelAuthentication.Name = "panelAuthentication";
      this.panelAuthentication.Size = new System.Drawing.Size(426, 95);
      this.panelAuthentication.TabIndex = 14;
      // 
      // groupBoxAuthentication
      // 
      this.groupBoxAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.groupBoxAuthentication.Controls.Add(this.textBoxPassword);
      this.groupBoxAuthentication.Controls.Add(this.textBoxUsername);
      this.groupBoxAuthentication.Controls.Add(this.labelPassword);
      this.groupBoxAuthentication.Controls.Add(this.labelUsername);
      this.groupBoxAuthentication.Controls.Add(this.checkBoxAuthentication);
      this.groupBoxAuthentication.ForeColor = System.Drawing.SystemColors.ControlText;
      this.groupBoxAuthentication.Location = new System.Drawing.Point(3, 3);
      this.groupBoxAuthentication.Name = "groupBoxAuthentication";
      this.groupBoxAuthentication.Size = new System.Drawing.Size(420, 80);
      this.groupBoxAuthentication.TabIndex = 0;
      this.groupBoxAuthentication.TabStop = false;
      // 
      // textBoxPassword
      // 
      this.textBoxPassword.Location = new System.Drawing.Point(205, 48);
      this.textBoxPassword.Name = "textBoxPassword";
      this.textBoxPassword.Size = new System.Drawing.Size(137, 20);
      this.textBoxPassword.TabIndex = 4;
      this.textBoxPassword.UseSystemPasswordChar = true;
      this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
      this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
      // 
      // textBoxUsername
      // 
      this.textBoxUsername.Enabled = false;
      this.textBoxUsername.Location = new System.Drawing.Point(205, 22);
      this.textBoxUsername.Name = "textBoxUsername";
      this.textBoxUsername.Size = new System.Drawing.Size(137, 20);
      this.textBoxUsername.TabIndex = 3;
      this.textBoxUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUsername_KeyDown);
      this.textBoxUsername.Leave += new System.EventHandler(this.textBoxUsername_Leave);
      // 
      // labelPassword
      // 
      this.labelPassword.AutoSize = true;
      this.labelPassword.Location = new System.Drawing.Point(31, 51);
      this.labelPassword.Name = "labelPassword";
      this.labelPassword.Size = new System.Drawing.Size(56, 13);
      this.labelPassword.TabIndex = 2;
      this.labelPassword.Text = "Password:";
      // 
      // labelUsername
      // 
      this.labelUsername.AutoSize = true;
      this.labelUsername.Location = new System.Drawing.Point(31, 25);
      this.labelUsername.Name = "labelUsername";
      this.labelUsername.Size = new System.Drawing.Size(58, 13);
      this.labelUsername.TabIndex = 1;
      this.labelUsername.Text = "Username:";
      // 
      // checkBoxAuthentication
      // 
      this.checkBoxAuthentication.AutoSize = true;
      this.checkBoxAuthentication.Location = new System.Drawing.Point(11, -1);
      this.checkBoxAuthentication.Name = "checkBoxAuthentication";
      this.checkBoxAuthentication.Size = new System.Drawing.Size(86, 17);
      this.checkBoxAuthentication.TabIndex = 0;
      this.checkBoxAuthentication.Text = "Authenticate";
      this.checkBoxAuthentication.UseVisualStyleBackColor = true;
      this.checkBoxAuthentication.CheckedChanged += new System.EventHandler(this.checkBoxAuthentication_CheckedChanged);
      // 
      // NetworkSettingsAuthenticate
      // 
      this.Controls.Add(this.panelAuthentication);
      this.Name = "NetworkSettingsAuthenticate";
      this.Size = new System.Drawing.Size(432, 101);
      this.panelAuthentication.ResumeLayout(false);
      this.groupBoxAuthentication.ResumeLayout(false);
      this.groupBoxAuthentication.PerformLayout();
      this.ResumeLayout(false);

    }

#endregion
  }
  #endregion
}
