/*
 * Shows a device's serial number and Vericode license state, and lets the user submit a license
 * key. Init finds a boolean validity parameter in the manager's parameter tree. If that parameter
 * is missing, Init shows a message and disposes the form; otherwise it subscribes to the
 * parameter's changes so the status label stays in sync. Clicking the set button starts a license
 * worker from the manager. When that worker completes, the key is re-read, a full parameter
 * refresh runs if the manager is connected, and the controls are re-enabled. Uninit detaches both
 * event subscriptions.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// Summary description for VericodeLicenseDialog.
  /// </summary>
  internal class VericodeLicenseDialog : System.Windows.Forms.Form
  {
    #region Attributes ...

    private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager = null;
    private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter vericodeIsLicenseValidParameter = null;
    /// <summary>
    /// Path of the boolean parameter in the main setup tree that reports whether the Vericode
    /// license is valid.
    /// </summary>
    private string vericodeIsLicenseValidPathId = @"/Vericode/Is License Valid";

    /// <summary>
    /// At most one license worker is held at a time; each click replaces it.
    /// </summary>
    private ManagerBase.VericodeSetLicenseWorker setLicenseWorker = null;

    #endregion Attributes ...

    #region GUI attributes ...

    private System.Windows.Forms.Button buttonTryLicense;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Label labelSysId;
    private System.Windows.Forms.Label labelLicense;
    private System.Windows.Forms.Label labelLicenseIsValid;
    private System.Windows.Forms.TextBox textBoxSysId;
    private System.Windows.Forms.TextBox textBoxLicenseKey;

    private System.ComponentModel.IContainer components;
    #endregion GUI attributes ...

    #region Constructor ...
    public VericodeLicenseDialog(Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // Init must follow InitializeComponent because it writes into the labels and text boxes
      // created there.
      Init(manager);
    }

    private void Init(Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
    {
      mManager = manager;
      // The explicit cast throws InvalidCastException if the object at this path is not a
      // BooleanParameter; a null result passes through and is handled below.
      vericodeIsLicenseValidParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(vericodeIsLicenseValidPathId);

      if(null == vericodeIsLicenseValidParameter)
      {
        MessageBox.Show(Resources.UIResources.GetString("lblVericodeNotEnabled"));
        // Returning early leaves no ValueChanged subscription, so Uninit's null check is what
        // keeps it from touching the parameter.
        Dispose();
        return;
      }


      if(vericodeIsLicenseValidParameter.Value)
      {
        labelLicenseIsValid.Text = Resources.UIResources.GetString("lblVericodeEnabled");
      }
      else
      {
        labelLicenseIsValid.Text = Resources.UIResources.GetString("lblVericodeNotEnabled");
      }

      // Keeps the status label current while the dialog is open; Uninit removes this handler.
      vericodeIsLicenseValidParameter.ValueChanged += new ParameterValueChangedHandler(vericodeIsLicenseValidParameter_ValueChanged);
      
      try
      {
        // Any exception while reading the stored key leaves the box empty rather than aborting
        // Init.
        textBoxLicenseKey.Text = mManager.GetVeriCodeKey();
      }
      catch (Exception)
      {
        textBoxLicenseKey.Text = "";
      }
      
      SetLanguage();

    }

    private void SetLanguage()
    {
      Text = Resources.UIResources.GetString("lblVericodeLicense");
      labelLicense.Text = Resources.UIResources.GetString("lblLicense");
      labelSysId.Text = Resources.UIResources.GetString("lblSystemID");
      buttonTryLicense.Text = Resources.UIResources.GetString("btnSetVericodeLicense");
      // The serial number is read from a second tree path into a text box that the designer
      // creates disabled.
      textBoxSysId.Text = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(@"/Info/Serial number").ValueString;
    }

    private void Uninit()
    {
      if(null != vericodeIsLicenseValidParameter)
      {
        vericodeIsLicenseValidParameter.ValueChanged -= new ParameterValueChangedHandler(vericodeIsLicenseValidParameter_ValueChanged);
      }

      if(null != setLicenseWorker)
      {
        setLicenseWorker.Completed -= new EventHandler(setLicenseWorker_Completed);
      }
    }
    #endregion Constructor ...

    #region Event handlers ...
    #region Event handlers: Property granchange ...
    /// <summary>
    /// Applies the same true/false label choice as Init whenever the parameter's value changes.
    /// </summary>
    private void vericodeIsLicenseValidParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if(vericodeIsLicenseValidParameter.Value)
      {
        labelLicenseIsValid.Text = Resources.UIResources.GetString("lblVericodeEnabled");
      }
      else
      {
        labelLicenseIsValid.Text = Resources.UIResources.GetString("lblVericodeNotEnabled");
      }
    }
    #endregion Event handlers: Property granchange ...

    private void buttonTryLicense_Click(object sender, EventArgs e)
    {

      // An empty key returns before the controls are disabled, so nothing is left locked.
      if (textBoxLicenseKey.Text == "")
        return;
      
      buttonTryLicense.Enabled = false;
      textBoxLicenseKey.Enabled = false;
      
      try
      {
        if(textBoxLicenseKey.Text.Length > 0)
        {
          // A previous worker is cancelled if still running and unhooked, so its late completion
          // cannot update this dialog.
          if(null != setLicenseWorker)
          {
            if(setLicenseWorker.IsWorking)
            {
              setLicenseWorker.Cancel();
            }
            setLicenseWorker.Completed -= new EventHandler(setLicenseWorker_Completed);
            setLicenseWorker = null;
          }

          // The manager builds the worker from the current key text; the dialog only wires its
          // completion and starts it.
          setLicenseWorker = mManager.SetVericodeLicenseWorker(textBoxLicenseKey.Text);
          setLicenseWorker.Completed += new EventHandler(setLicenseWorker_Completed);
          setLicenseWorker.StartWorker();
        }
        else
        {
          buttonTryLicense.Enabled = true;
        }
      }
      catch(Exception ex)
      {
        // If creating or starting the worker throws, the button is re-enabled, the error is logged
        // and its message is shown.
        buttonTryLicense.Enabled = true;
        Debug.print(this, Debug.Level.ERROR, ex);
        MessageBox.Show(this, ex.Message);
      }
    }

    /// <summary>
    /// Runs when the license worker finishes and reflects the device's resulting state.
    /// </summary>
    private void setLicenseWorker_Completed(object sender, EventArgs e)
    {
      try
      {
        // Re-reading the key shows what the device now holds rather than what was typed.
        textBoxLicenseKey.Text = mManager.GetVeriCodeKey();

        //Fetch changed Vericode parameters
        if( null != this.mManager && this.mManager.Connected)
        {
          // Parameters are fetched again only when a manager exists and is connected, so the
          // validity flag can change and raise ValueChanged.
          mManager.GetGetAllWorker().StartWorker();
        }
      }
      catch
      {
        textBoxLicenseKey.Text = "";
      }

      // Controls are re-enabled whether the refresh succeeded or threw.
      buttonTryLicense.Enabled = true;
      textBoxLicenseKey.Enabled = true;
    }
    #endregion Event handlers ...

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if(disposing && (null != components))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.okButton = new System.Windows.Forms.Button();
      this.textBoxLicenseKey = new System.Windows.Forms.TextBox();
      this.labelSysId = new System.Windows.Forms.Label();
      this.labelLicense = new System.Windows.Forms.Label();
      this.labelLicenseIsValid = new System.Windows.Forms.Label();
      this.textBoxSysId = new System.Windows.Forms.TextBox();
      this.buttonTryLicense = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // okButton
      // 
      this.okButton.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.okButton.Location = new System.Drawing.Point(265, 125);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 24;
      this.okButton.Text = "&OK";
      // 
      // textBoxLicenseKey
      // 
      this.textBoxLicenseKey.Location = new System.Drawing.Point(124, 57);
      this.textBoxLicenseKey.Name = "textBoxLicenseKey";
      this.textBoxLicenseKey.Size = new System.Drawing.Size(216, 20);
      this.textBoxLicenseKey.TabIndex = 25;
      // 
      // labelSysId
      // 
      this.labelSysId.AutoSize = true;
      this.labelSysId.Location = new System.Drawing.Point(22, 23);
      this.labelSysId.Name = "labelSysId";
      this.labelSysId.Size = new System.Drawing.Size(55, 13);
      this.labelSysId.TabIndex = 26;
      this.labelSysId.Text = "System ID";
      // 
      // labelLicense
      // 
      this.labelLicense.AutoSize = true;
      this.labelLicense.Location = new System.Drawing.Point(22, 60);
      this.labelLicense.Name = "labelLicense";
      this.labelLicense.Size = new System.Drawing.Size(44, 13);
      this.labelLicense.TabIndex = 27;
      this.labelLicense.Text = "License";
      // 
      // labelLicenseIsValid
      // 
      this.labelLicenseIsValid.AutoSize = true;
      this.labelLicenseIsValid.Location = new System.Drawing.Point(22, 97);
      this.labelLicenseIsValid.Name = "labelLicenseIsValid";
      this.labelLicenseIsValid.Size = new System.Drawing.Size(0, 13);
      this.labelLicenseIsValid.TabIndex = 28;
      // 
      // textBoxSysId
      // 
      this.textBoxSysId.Enabled = false;
      this.textBoxSysId.Location = new System.Drawing.Point(124, 20);
      this.textBoxSysId.Name = "textBoxSysId";
      this.textBoxSysId.Size = new System.Drawing.Size(216, 20);
      this.textBoxSysId.TabIndex = 29;
      // 
      // buttonTryLicense
      // 
      this.buttonTryLicense.Location = new System.Drawing.Point(124, 125);
      this.buttonTryLicense.Name = "buttonTryLicense";
      this.buttonTryLicense.Size = new System.Drawing.Size(135, 23);
      this.buttonTryLicense.TabIndex = 30;
      this.buttonTryLicense.Text = "Set License";
      this.buttonTryLicense.UseVisualStyleBackColor = true;
      this.buttonTryLicense.Click += new System.EventHandler(this.buttonTryLicense_Click);
      // 
      // VericodeLicenseDialog
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(359, 160);
      this.Controls.Add(this.buttonTryLicense);
      this.Controls.Add(this.textBoxSysId);
      this.Controls.Add(this.labelLicenseIsValid);
      this.Controls.Add(this.labelLicense);
      this.Controls.Add(this.labelSysId);
      this.Controls.Add(this.textBoxLicenseKey);
      this.Controls.Add(this.okButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "VericodeLicenseDialog";
      this.Padding = new System.Windows.Forms.Padding(9);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "VericodeLicenseDialog";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
