/*
 * Binds five camera parameters from the manager to the controls of a settings page: auto
 * regulation, target brightness, exposure, gain and the upper exposure limit. Init looks up each
 * parameter by path, hides the controls for any that are missing, adds a table-view node for it,
 * loads the control ranges and values, and subscribes to its ValueChanged event. Data flows both
 * ways: control events write the parameter's Value, and the parameter handlers write the new value
 * back into the controls. Dependent-parameter changes re-evaluate each parameter's Show and State
 * expressions to set visibility and enabling. UnInit must mirror Init so that the subscriptions it
 * made are removed.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

#endregion

namespace Cognex.GalnoRia.DataMan.UI
{
  /// <summary>
  /// Settings page for the imager, hosted as a pane tab page; Init must run before any control
  /// event fires, because the handlers dereference the parameter fields and mManager without
  /// checks.
  /// </summary>
  public class ImagerControlLegacy : PaneTabPageBase
  {
    #region Data members

    /// <summary>
    /// Each parameter field is null when the manager returned nothing for its path, and most
    /// methods test for that before touching the related controls.
    /// </summary>
    private BooleanParameter autoRegulationParameter;
    private IntegerParameter targetBrightnessParameter;
    private EnumerationParameter exposureParameter;
    private IntegerParameter gainParameter;
    private EnumerationParameter maxExposureParameter;

    /// <summary>
    /// Path keys passed to mManager.CurrentParameter in Init; the results are cast directly to
    /// Boolean, Integer or Enumeration parameter types.
    /// </summary>
    private String autoRegulationPathId = "/Camera/Auto regulation";
    private String targetBrightnessPathId = "/Camera/Target brightness";
    private String exposurePathId = "/Camera/Exposure [s]";
    private String gainPathId = "/Camera/Gain";
    private String maxExposurePathId = "/Camera/Upper exposure limit";

    #endregion

    /// <summary>
    /// Designer component container, released in Dispose.
    /// </summary>
    private IContainer components;
    private Panel panelMaxExposure;
    private ComboBox comboBoxMaxExposure;
    private TextBox textBoxMaxExposure;
    private Label labelMaxExposure;
    private GroupBox groupBoxManual;
    private Panel panelExposure;
    private ComboBox comboBoxExposure;
    private Label labelExposure;
    private Panel panelGain;
    private Label labelGain;
    private Panel panelGainRange;
    private Label labelGainLowest;
    private Label labelGainHighest;
    private TextBox textBoxGain;
    private TrackBar trackBarGain;
    private GroupBox groupBoxAuto;
    private Panel panelBrightnessRange;
    private Label labelTargetBrightnessMin;
    private Label labelTargetBrightnessMax;
    private TrackBar trackBarBrightness;
    private Label labelTargetBrightness;
    private TextBox textBoxTargetBrightness;
    private RadioButton radioButtonManual;
    private RadioButton radioButtonAuto;

    public ImagerControlLegacy()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Reapplies localized captions; the combo boxes are refilled so their item text matches the
    /// current language, but only for parameters that Init found.
    /// </summary>
    public override void SetLanguage()
    {
      groupBoxAuto.Text = UIResources.GetString("rbAuto");
      labelTargetBrightness.Text = UIResources.GetString("lblBrightness");
      groupBoxManual.Text = UIResources.GetString("rbManual");
      labelGain.Text = UIResources.GetString("lblGain");
      labelGainLowest.Text = UIResources.GetString("Low");
      labelGainHighest.Text = UIResources.GetString("High");

      if (null != exposureParameter)
      {
        labelExposure.Text = UIResources.GetString("lblExposure");
      }

      if (null != maxExposureParameter)
      {
        labelMaxExposure.Text = UIResources.GetString("lblMaxExposure");
      }

      if (null != exposureParameter)
      {
        PaneUtils.InitEnumerationCombo(comboBoxExposure, exposureParameter);
      }

      if (null != maxExposureParameter)
      {
        PaneUtils.InitEnumerationCombo(comboBoxMaxExposure, maxExposureParameter);
      }
    }
		
  	public void Init(ManagerBase manager)
  	{
  		// Resets the content list and table nodes so a repeated Init does not duplicate entries;
  		// SubscribeTuningDependentParams later walks this list.
  		mContentParameters.Clear();
  		ClearTableViewNodes();
  		mManager = manager;
  		Text = UIResources.GetString("gbCameraSettings");
  		// The header node goes first, so the parameter nodes added below follow it in order.
  		AddTableViewNode(new TableViewHeaderNode((Control) this, 1));
  		autoRegulationParameter = (BooleanParameter) mManager.CurrentParameter(autoRegulationPathId);
  		// With no auto-regulation parameter, both mode radio buttons are hidden, leaving only
  		// whichever groups have parameters.
  		if (autoRegulationParameter == null)
  		{
  			radioButtonAuto.Visible = false;
  			radioButtonManual.Visible = false;
  		}
  		else
  		{
  			mContentParameters.Add(autoRegulationParameter);
  			AddTableViewNode(new TableViewBooleanNode(groupBoxAuto, autoRegulationParameter));
  			radioButtonAuto.Visible = true;
  			radioButtonManual.Visible = true;
  			// Selecting one radio button clears the other, because both are direct children of
  			// this control and so form one group.
  			if (autoRegulationParameter.Value)
  			{
  				radioButtonAuto.Checked = true;
  			}
  			else
  			{
  				radioButtonManual.Checked = true;
  			}
  			autoRegulationParameter.ValueChanged += autoRegulationParameter_ValueChanged;
  		}
  		targetBrightnessParameter = (IntegerParameter) mManager.CurrentParameter(targetBrightnessPathId);
  		if (targetBrightnessParameter == null)
  		{
  			groupBoxAuto.Visible = false;
  		}
  		else
  		{
  			groupBoxAuto.Visible = true;
  			mContentParameters.Add(targetBrightnessParameter);
  			AddTableViewNode(new TableViewIntegerNode(labelTargetBrightness, targetBrightnessParameter));
  			// Range, value and step all come from the parameter, replacing the designer defaults
  			// of 0 to 255.
  			trackBarBrightness.Text = targetBrightnessParameter.ValueString;
  			trackBarBrightness.Minimum = targetBrightnessParameter.Min;
  			trackBarBrightness.Maximum = targetBrightnessParameter.Max;
  			trackBarBrightness.Value = targetBrightnessParameter.Value;
  			labelTargetBrightnessMin.Text = targetBrightnessParameter.Min.ToString();
  			labelTargetBrightnessMax.Text = targetBrightnessParameter.Max.ToString();
  			textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
  			trackBarBrightness.SmallChange = targetBrightnessParameter.Step;
  			// A page move on the track bar is five steps, for example Step 2 gives LargeChange 10.
  			trackBarBrightness.LargeChange = 5 * targetBrightnessParameter.Step;
  			targetBrightnessParameter.ValueChanged += targetBrightnessParameter_ValueChanged;
  		}
  		maxExposureParameter = (EnumerationParameter) mManager.CurrentParameter(maxExposurePathId);
  		if (maxExposureParameter == null)
  		{
  			comboBoxMaxExposure.Visible = false;
  		}
  		else
  		{
  			comboBoxMaxExposure.Visible = true;
  			// The text box sits at the same spot as the combo box, so it is hidden whenever the
  			// combo box is used.
  			textBoxMaxExposure.Visible = false;
  			mContentParameters.Add(maxExposureParameter);
  			AddTableViewNode(new TableViewEnumerationNode(labelMaxExposure, maxExposureParameter));
  			PaneUtils.InitEnumerationCombo(comboBoxMaxExposure, maxExposureParameter);
  			maxExposureParameter.ValueChanged += maxExposureParameter_ValueChanged;
  		}
  		exposureParameter = (EnumerationParameter) mManager.CurrentParameter(exposurePathId);
  		if (exposureParameter == null)
  		{
  			comboBoxExposure.Visible = false;
  		}
  		else
  		{
  			comboBoxExposure.Visible = true;
  			mContentParameters.Add(exposureParameter);
  			AddTableViewNode(new TableViewEnumerationNode(labelExposure, exposureParameter));
  			PaneUtils.InitEnumerationCombo(comboBoxExposure, exposureParameter);
  			exposureParameter.ValueChanged += exposureParameter_ValueChanged;
  		}
  		gainParameter = (IntegerParameter) mManager.CurrentParameter(gainPathId);
  		if (gainParameter == null)
  		{
  			panelGain.Visible = false;
  		}
  		else
  		{
  			mContentParameters.Add(gainParameter);
  			AddTableViewNode(new TableViewIntegerNode(labelGain, gainParameter));
  			panelGain.Visible = true;
  			// Minimum and Maximum are set before Value so the value is checked against the
  			// parameter's own range rather than the designer's 1 to 19.
  			trackBarGain.Minimum = gainParameter.Min;
  			trackBarGain.Maximum = gainParameter.Max;
  			trackBarGain.Value = gainParameter.Value;
  			textBoxGain.Text = gainParameter.ValueString;
  			trackBarGain.SmallChange = gainParameter.Step;
  			trackBarGain.LargeChange = 5 * gainParameter.Step;
  			gainParameter.ValueChanged += gainParameter_ValueChanged;
  		}
  		// Dependent-parameter subscriptions drive paramToSubscribe_ValueChanged; the tuning
  		// subscriptions cover every parameter added to mContentParameters above.
  		SubscribeDependentParams();
  		SubscribeTuningDependentParams(true);
  	}
  	[Browsable(false)]
    [ReadOnly(true)]
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
  	public override void Cut()
    {
      // Clipboard actions apply only while the page is visible, and only to a focused text box
      // with a selection.
      if (!Visible)
      {
        return;
      }

      if ((textBoxTargetBrightness.SelectionLength > 0) && (textBoxTargetBrightness.Focused))

        textBoxTargetBrightness.Cut();

      if ((textBoxGain.SelectionLength > 0) && (textBoxGain.Focused))
        textBoxGain.Cut();

      if ((textBoxMaxExposure.SelectionLength > 0) && (textBoxMaxExposure.Focused))

        textBoxMaxExposure.Cut();
    }

    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    [Browsable(false)]
    [ReadOnly(true)]
    public override void Copy()
    {
      if (!Visible)
      {
        return;
      }

      if ((textBoxTargetBrightness.SelectionLength > 0) && (textBoxTargetBrightness.Focused))
      {
        textBoxTargetBrightness.Copy();
      }

      if ((textBoxGain.SelectionLength > 0) && (textBoxGain.Focused))
      {
        textBoxGain.Copy();
      }

      if ((textBoxMaxExposure.SelectionLength > 0) && (textBoxMaxExposure.Focused))
      {
        textBoxMaxExposure.Copy();
      }

      // Both combo boxes are drop-down lists with no editable text, so their displayed text is put
      // on the clipboard directly; passing true keeps it there after the application exits.
      if (comboBoxExposure.Focused)
      {
        Clipboard.SetDataObject(comboBoxExposure.Text, true);
      }

      if (comboBoxMaxExposure.Focused)
      {
        Clipboard.SetDataObject(comboBoxMaxExposure.Text, true);
      }
    }

    [Browsable(false)]
    [ReadOnly(true)]
    [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
    public override void Paste()
    {
      if (!Visible)
      {
        return;
      }

      // Paste acts only when the clipboard holds text, and only on a text box that has focus; the
      // typed value is committed later by Enter or Leave.
      if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
      {
        if (textBoxTargetBrightness.Focused)
        {
          textBoxTargetBrightness.Paste();
        }

        if (textBoxGain.Focused)
        {
          textBoxGain.Paste();
        }

        if (textBoxMaxExposure.Focused)
        {
          textBoxMaxExposure.Paste();
        }
      }
    }

    #region Event handlers

    /// <summary>
    /// Mirrors the parameter into the radio buttons; radioButtonAuto_CheckedChanged then sees a
    /// matching value and does not write it back.
    /// </summary>
    private void autoRegulationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (autoRegulationParameter.Value)
      {
        radioButtonAuto.Checked = true;
      }
      else
      {
        radioButtonManual.Checked = true;
      }
    }

    private void exposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      // Maps the numeric value to its localized item; the resulting SelectedIndexChanged maps it
      // back through ItemLocalizedToVal. Only exposure changes also flag the manager as having
      // unsaved changes.
      comboBoxExposure.SelectedItem = exposureParameter.Val2ItemLocalized[exposureParameter.Value];
      mManager.AnyParameterChanges = true;
    }

    private void maxExposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      comboBoxMaxExposure.SelectedItem = maxExposureParameter.Val2ItemLocalized[maxExposureParameter.Value];
    }

    private void gainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      trackBarGain.Text = gainParameter.ValueString;
      trackBarGain.Value = gainParameter.Value;
      textBoxGain.Text = gainParameter.ValueString;
    }

    private void targetBrightnessParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      trackBarBrightness.Text = targetBrightnessParameter.ValueString;
      trackBarBrightness.Value = targetBrightnessParameter.Value;
      textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
    }

    /// <summary>
    /// Attached to every content parameter; any change marks the tuning pane's result as invalid
    /// for that parameter. Senders that are not ContentParameter are ignored.
    /// </summary>
    private void tuningDependentParamToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if (PaneManager.TuningPane != null)
      {
        var cp = sender as ContentParameter;

        if (cp != null)
        {
          PaneManager.TuningPane.TuningInvalid(cp);
        }
      }
    }

    /// <summary>
    /// Only radioButtonAuto is wired, but clearing it when Manual is checked raises this event too;
    /// the comparison skips writes that would not change the value.
    /// </summary>
    private void radioButtonAuto_CheckedChanged(object sender, EventArgs e)
    {
      if (autoRegulationParameter.Value != radioButtonAuto.Checked)
      {
        autoRegulationParameter.Value = radioButtonAuto.Checked;
      }
    }

    /// <summary>
    /// Mouse release, key release and ValueChanged each copy the track bar position into the
    /// parameter, whose handler then updates the text box.
    /// </summary>
    private void trackBarBrightness_MouseUp(object sender, MouseEventArgs e)
    {
      targetBrightnessParameter.Value = trackBarBrightness.Value;
    }

    private void trackBarBrightness_KeyUp(object sender, KeyEventArgs e)
    {
      targetBrightnessParameter.Value = trackBarBrightness.Value;
    }

    private void trackBarBrightness_ValueChanged(object sender, EventArgs e)
    {
      targetBrightnessParameter.Value = trackBarBrightness.Value;
    }

    private void trackBarGain_MouseUp(object sender, MouseEventArgs e)
    {
      gainParameter.Value = trackBarGain.Value;
    }

    private void trackBarGain_KeyUp(object sender, KeyEventArgs e)
    {
      gainParameter.Value = trackBarGain.Value;
    }

    private void trackBarGain_ValueChanged(object sender, EventArgs e)
    {
      gainParameter.Value = trackBarGain.Value;
    }

    /// <summary>
    /// The selected localized item is translated back into the enumeration's numeric value.
    /// </summary>
    private void comboBoxExposure_SelectedIndexChanged(object sender, EventArgs e)
    {
      exposureParameter.Value = (int) exposureParameter.ItemLocalizedToVal[comboBoxExposure.SelectedItem];
    }

    private void comboBoxMaxExposure_SelectedIndexChanged(object sender, EventArgs e)
    {
      maxExposureParameter.Value = (int) maxExposureParameter.ItemLocalizedToVal[comboBoxMaxExposure.SelectedItem];
    }

    #endregion


    /// <summary>
    /// Returns early after UnInit has cleared mManager. Otherwise, for each parameter present, its
    /// Show expression sets the related controls' visibility and its State expression sets whether
    /// they are enabled.
    /// </summary>
    protected override void paramToSubscribe_ValueChanged(object sender, 
      ParameterValueChangedEventArgs e)
    {
      if (mManager == null)
        return;

      //Show
      if (autoRegulationParameter != null)
      {
        radioButtonManual.Visible = radioButtonAuto.Visible =
          mManager.EvaluateExpression(autoRegulationParameter.Show, autoRegulationParameter);
        radioButtonManual.Enabled = radioButtonAuto.Enabled =
          mManager.EvaluateExpression(autoRegulationParameter.State, autoRegulationParameter);
      }

      if (targetBrightnessParameter != null)
      {
        labelTargetBrightness.Visible = labelTargetBrightnessMax.Visible =
          labelTargetBrightnessMin.Visible = trackBarBrightness.Visible =
            textBoxTargetBrightness.Visible =
              mManager.EvaluateExpression(targetBrightnessParameter.Show, targetBrightnessParameter);
        labelTargetBrightness.Enabled = labelTargetBrightnessMax.Enabled =
          labelTargetBrightnessMin.Enabled = trackBarBrightness.Enabled =
            textBoxTargetBrightness.Enabled =
              mManager.EvaluateExpression(targetBrightnessParameter.State, targetBrightnessParameter);
      }

      if (maxExposureParameter != null)
      {
        panelMaxExposure.Visible =
          mManager.EvaluateExpression(maxExposureParameter.Show, maxExposureParameter);
        panelMaxExposure.Enabled =
          mManager.EvaluateExpression(maxExposureParameter.State, maxExposureParameter);
      }

      if (gainParameter != null)
      {
        panelGain.Visible =
          mManager.EvaluateExpression(gainParameter.Show, gainParameter);
        panelGain.Enabled =
          mManager.EvaluateExpression(gainParameter.State, gainParameter);
      }

      if (exposureParameter != null)
      {
        panelExposure.Visible =
          mManager.EvaluateExpression(exposureParameter.Show, exposureParameter);
        panelExposure.Enabled =
          mManager.EvaluateExpression(exposureParameter.State, exposureParameter);
      }
    }

    /// <summary>
    /// Enter commits the typed number. A parse failure (for example "abc", empty text, or a value
    /// beyond int range) or an exception from the setter restores the parameter's current text.
    /// </summary>
    private void textBoxTargetBrightness_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        try
        {
          int value = int.Parse(textBoxTargetBrightness.Text);
          targetBrightnessParameter.Value = value;
        }
        catch (Exception)
        {
          textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
        }
      }
    }

    /// <summary>
    /// Leaving the box commits the same way as Enter, so an edit is not lost when focus moves
    /// elsewhere.
    /// </summary>
    private void textBoxTargetBrightness_Leave(object sender, EventArgs e)
    {
      try
      {
        int value = int.Parse(textBoxTargetBrightness.Text);
        targetBrightnessParameter.Value = value;
      }
      catch (Exception)
      {
        textBoxTargetBrightness.Text = targetBrightnessParameter.ValueString;
      }
    }

    private void textBoxGain_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        try
        {
          int value = int.Parse(textBoxGain.Text);
          gainParameter.Value = value;
        }
        catch (Exception)
        {
          textBoxGain.Text = gainParameter.ValueString;
        }
      }
    }

    private void textBoxGain_Leave(object sender, EventArgs e)
    {
      try
      {
        int value = int.Parse(textBoxGain.Text);
        gainParameter.Value = value;
      }
      catch (Exception)
      {
        textBoxGain.Text = gainParameter.ValueString;
      }
    }

    /// <summary>
    /// Reverses Init: detaches the value handlers, then the dependent and tuning subscriptions,
    /// which still rely on the mContentParameters list Init built. Only after that are mManager and
    /// the nodes cleared.
    /// </summary>
    public void UnInit(ManagerBase manager)
    {
      if (autoRegulationParameter != null)
      {
        autoRegulationParameter.ValueChanged -= autoRegulationParameter_ValueChanged;
      }

      if (targetBrightnessParameter != null)
      {
        targetBrightnessParameter.ValueChanged -= targetBrightnessParameter_ValueChanged;
      }

      if (exposureParameter != null)
      {
        exposureParameter.ValueChanged -= exposureParameter_ValueChanged;
      }

      if (maxExposureParameter != null)
      {
        maxExposureParameter.ValueChanged -= maxExposureParameter_ValueChanged;
      }

      if (gainParameter != null)
      {
        gainParameter.ValueChanged -= gainParameter_ValueChanged;
      }

      UnSubscribeDependentParams();
      SubscribeTuningDependentParams(false);
      ClearTableViewNodes();
      mManager = null;
      UnInitPaneTabPageBase();
    }

    /// <summary>
    /// Adds or removes the tuning handler on each listed parameter. C# events accept duplicate
    /// handlers, so each true call needs one matching false call on the same list.
    /// </summary>
    private void SubscribeTuningDependentParams(Boolean subscribe)
    {
      foreach (ContentParameter param in mContentParameters)
      {
        if (null != param)
        {
          if (subscribe)
          {
            param.ValueChanged += tuningDependentParamToSubscribe_ValueChanged;
          }
          else
          {
            param.ValueChanged -= tuningDependentParamToSubscribe_ValueChanged;
          }
        }
      }
    }

    /// <summary>
    /// Disposes the designer components only on explicit disposal, then lets the base class release
    /// the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelMaxExposure = new System.Windows.Forms.Panel();
      this.comboBoxMaxExposure = new System.Windows.Forms.ComboBox();
      this.textBoxMaxExposure = new System.Windows.Forms.TextBox();
      this.labelMaxExposure = new System.Windows.Forms.Label();
      this.groupBoxManual = new System.Windows.Forms.GroupBox();
      this.panelExposure = new System.Windows.Forms.Panel();
      this.comboBoxExposure = new System.Windows.Forms.ComboBox();
      this.labelExposure = new System.Windows.Forms.Label();
      this.panelGain = new System.Windows.Forms.Panel();
      this.labelGain = new System.Windows.Forms.Label();
      this.panelGainRange = new System.Windows.Forms.Panel();
      this.labelGainLowest = new System.Windows.Forms.Label();
      this.labelGainHighest = new System.Windows.Forms.Label();
      this.textBoxGain = new System.Windows.Forms.TextBox();
      this.trackBarGain = new System.Windows.Forms.TrackBar();
      this.groupBoxAuto = new System.Windows.Forms.GroupBox();
      this.panelBrightnessRange = new System.Windows.Forms.Panel();
      this.labelTargetBrightnessMin = new System.Windows.Forms.Label();
      this.labelTargetBrightnessMax = new System.Windows.Forms.Label();
      this.trackBarBrightness = new System.Windows.Forms.TrackBar();
      this.labelTargetBrightness = new System.Windows.Forms.Label();
      this.textBoxTargetBrightness = new System.Windows.Forms.TextBox();
      this.radioButtonManual = new System.Windows.Forms.RadioButton();
      this.radioButtonAuto = new System.Windows.Forms.RadioButton();
      this.panelMaxExposure.SuspendLayout();
      this.groupBoxManual.SuspendLayout();
      this.panelExposure.SuspendLayout();
      this.panelGain.SuspendLayout();
      this.panelGainRange.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).BeginInit();
      this.groupBoxAuto.SuspendLayout();
      this.panelBrightnessRange.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
      this.SuspendLayout();
      // 
      // panelMaxExposure
      // 
      this.panelMaxExposure.Controls.Add(this.comboBoxMaxExposure);
      this.panelMaxExposure.Controls.Add(this.textBoxMaxExposure);
      this.panelMaxExposure.Controls.Add(this.labelMaxExposure);
      this.panelMaxExposure.Location = new System.Drawing.Point(248, 42);
      this.panelMaxExposure.Name = "panelMaxExposure";
      this.panelMaxExposure.Size = new System.Drawing.Size(192, 29);
      this.panelMaxExposure.TabIndex = 10;
      // 
      // comboBoxMaxExposure
      // 
      this.comboBoxMaxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxMaxExposure.Location = new System.Drawing.Point(91, 4);
      this.comboBoxMaxExposure.Name = "comboBoxMaxExposure";
      this.comboBoxMaxExposure.Size = new System.Drawing.Size(101, 21);
      this.comboBoxMaxExposure.TabIndex = 5;
      this.comboBoxMaxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxExposure_SelectedIndexChanged);
      // 
      // textBoxMaxExposure
      // 
      this.textBoxMaxExposure.Location = new System.Drawing.Point(91, 4);
      this.textBoxMaxExposure.Name = "textBoxMaxExposure";
      this.textBoxMaxExposure.Size = new System.Drawing.Size(101, 20);
      this.textBoxMaxExposure.TabIndex = 18;
      // 
      // labelMaxExposure
      // 
      this.labelMaxExposure.Location = new System.Drawing.Point(0, 0);
      this.labelMaxExposure.Name = "labelMaxExposure";
      this.labelMaxExposure.Size = new System.Drawing.Size(95, 29);
      this.labelMaxExposure.TabIndex = 4;
      this.labelMaxExposure.Text = "Maximum exposure (us)";
      this.labelMaxExposure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupBoxManual
      // 
      this.groupBoxManual.Controls.Add(this.panelExposure);
      this.groupBoxManual.Controls.Add(this.panelGain);
      this.groupBoxManual.ForeColor = System.Drawing.SystemColors.ControlText;
      this.groupBoxManual.Location = new System.Drawing.Point(27, 124);
      this.groupBoxManual.Name = "groupBoxManual";
      this.groupBoxManual.Size = new System.Drawing.Size(202, 112);
      this.groupBoxManual.TabIndex = 13;
      this.groupBoxManual.TabStop = false;
      // 
      // panelExposure
      // 
      this.panelExposure.Controls.Add(this.comboBoxExposure);
      this.panelExposure.Controls.Add(this.labelExposure);
      this.panelExposure.Location = new System.Drawing.Point(7, 76);
      this.panelExposure.Name = "panelExposure";
      this.panelExposure.Size = new System.Drawing.Size(192, 21);
      this.panelExposure.TabIndex = 1;
      // 
      // comboBoxExposure
      // 
      this.comboBoxExposure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxExposure.Location = new System.Drawing.Point(91, 0);
      this.comboBoxExposure.Name = "comboBoxExposure";
      this.comboBoxExposure.Size = new System.Drawing.Size(101, 21);
      this.comboBoxExposure.TabIndex = 6;
      this.comboBoxExposure.SelectedIndexChanged += new System.EventHandler(this.comboBoxExposure_SelectedIndexChanged);
      // 
      // labelExposure
      // 
      this.labelExposure.Location = new System.Drawing.Point(0, 4);
      this.labelExposure.Name = "labelExposure";
      this.labelExposure.Size = new System.Drawing.Size(85, 23);
      this.labelExposure.TabIndex = 5;
      this.labelExposure.Text = "Exposure (us)";
      // 
      // panelGain
      // 
      this.panelGain.Controls.Add(this.labelGain);
      this.panelGain.Controls.Add(this.panelGainRange);
      this.panelGain.Controls.Add(this.textBoxGain);
      this.panelGain.Controls.Add(this.trackBarGain);
      this.panelGain.Location = new System.Drawing.Point(7, 19);
      this.panelGain.Name = "panelGain";
      this.panelGain.Size = new System.Drawing.Size(192, 48);
      this.panelGain.TabIndex = 1;
      // 
      // labelGain
      // 
      this.labelGain.Location = new System.Drawing.Point(0, 2);
      this.labelGain.Name = "labelGain";
      this.labelGain.Size = new System.Drawing.Size(67, 41);
      this.labelGain.TabIndex = 0;
      this.labelGain.Text = "Gain:";
      // 
      // panelGainRange
      // 
      this.panelGainRange.Controls.Add(this.labelGainLowest);
      this.panelGainRange.Controls.Add(this.labelGainHighest);
      this.panelGainRange.Location = new System.Drawing.Point(75, 35);
      this.panelGainRange.Name = "panelGainRange";
      this.panelGainRange.Size = new System.Drawing.Size(80, 13);
      this.panelGainRange.TabIndex = 18;
      // 
      // labelGainLowest
      // 
      this.labelGainLowest.AutoSize = true;
      this.labelGainLowest.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelGainLowest.Location = new System.Drawing.Point(0, 0);
      this.labelGainLowest.Name = "labelGainLowest";
      this.labelGainLowest.Size = new System.Drawing.Size(35, 13);
      this.labelGainLowest.TabIndex = 3;
      this.labelGainLowest.Text = "label1";
      // 
      // labelGainHighest
      // 
      this.labelGainHighest.AutoSize = true;
      this.labelGainHighest.Dock = System.Windows.Forms.DockStyle.Right;
      this.labelGainHighest.Location = new System.Drawing.Point(45, 0);
      this.labelGainHighest.Name = "labelGainHighest";
      this.labelGainHighest.Size = new System.Drawing.Size(35, 13);
      this.labelGainHighest.TabIndex = 4;
      this.labelGainHighest.Text = "label1";
      this.labelGainHighest.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // textBoxGain
      // 
      this.textBoxGain.Location = new System.Drawing.Point(167, 0);
      this.textBoxGain.Name = "textBoxGain";
      this.textBoxGain.Size = new System.Drawing.Size(24, 20);
      this.textBoxGain.TabIndex = 2;
      this.textBoxGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGain_KeyDown);
      this.textBoxGain.Leave += new System.EventHandler(this.textBoxGain_Leave);
      // 
      // trackBarGain
      // 
      this.trackBarGain.Location = new System.Drawing.Point(67, 0);
      this.trackBarGain.Maximum = 19;
      this.trackBarGain.Minimum = 1;
      this.trackBarGain.Name = "trackBarGain";
      this.trackBarGain.Size = new System.Drawing.Size(98, 45);
      this.trackBarGain.TabIndex = 1;
      this.trackBarGain.TickStyle = System.Windows.Forms.TickStyle.None;
      this.trackBarGain.Value = 1;
      this.trackBarGain.ValueChanged += new System.EventHandler(this.trackBarGain_ValueChanged);
      this.trackBarGain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarGain_KeyUp);
      this.trackBarGain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarGain_MouseUp);
      // 
      // groupBoxAuto
      // 
      this.groupBoxAuto.Controls.Add(this.panelBrightnessRange);
      this.groupBoxAuto.Controls.Add(this.trackBarBrightness);
      this.groupBoxAuto.Controls.Add(this.labelTargetBrightness);
      this.groupBoxAuto.Controls.Add(this.textBoxTargetBrightness);
      this.groupBoxAuto.ForeColor = System.Drawing.SystemColors.ControlText;
      this.groupBoxAuto.Location = new System.Drawing.Point(27, 34);
      this.groupBoxAuto.Name = "groupBoxAuto";
      this.groupBoxAuto.Size = new System.Drawing.Size(202, 72);
      this.groupBoxAuto.TabIndex = 11;
      this.groupBoxAuto.TabStop = false;
      // 
      // panelBrightnessRange
      // 
      this.panelBrightnessRange.Controls.Add(this.labelTargetBrightnessMin);
      this.panelBrightnessRange.Controls.Add(this.labelTargetBrightnessMax);
      this.panelBrightnessRange.Location = new System.Drawing.Point(82, 52);
      this.panelBrightnessRange.Name = "panelBrightnessRange";
      this.panelBrightnessRange.Size = new System.Drawing.Size(80, 13);
      this.panelBrightnessRange.TabIndex = 5;
      // 
      // labelTargetBrightnessMin
      // 
      this.labelTargetBrightnessMin.AutoSize = true;
      this.labelTargetBrightnessMin.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelTargetBrightnessMin.Location = new System.Drawing.Point(0, 0);
      this.labelTargetBrightnessMin.Name = "labelTargetBrightnessMin";
      this.labelTargetBrightnessMin.Size = new System.Drawing.Size(35, 13);
      this.labelTargetBrightnessMin.TabIndex = 3;
      this.labelTargetBrightnessMin.Text = "label1";
      // 
      // labelTargetBrightnessMax
      // 
      this.labelTargetBrightnessMax.AutoSize = true;
      this.labelTargetBrightnessMax.Dock = System.Windows.Forms.DockStyle.Right;
      this.labelTargetBrightnessMax.Location = new System.Drawing.Point(45, 0);
      this.labelTargetBrightnessMax.Name = "labelTargetBrightnessMax";
      this.labelTargetBrightnessMax.Size = new System.Drawing.Size(35, 13);
      this.labelTargetBrightnessMax.TabIndex = 4;
      this.labelTargetBrightnessMax.Text = "label1";
      this.labelTargetBrightnessMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // trackBarBrightness
      // 
      this.trackBarBrightness.LargeChange = 20;
      this.trackBarBrightness.Location = new System.Drawing.Point(74, 17);
      this.trackBarBrightness.Maximum = 255;
      this.trackBarBrightness.Name = "trackBarBrightness";
      this.trackBarBrightness.Size = new System.Drawing.Size(98, 45);
      this.trackBarBrightness.TabIndex = 1;
      this.trackBarBrightness.TickFrequency = 50;
      this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
      this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBarBrightness_ValueChanged);
      this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarBrightness_KeyUp);
      this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarBrightness_MouseUp);
      // 
      // labelTargetBrightness
      // 
      this.labelTargetBrightness.Location = new System.Drawing.Point(7, 19);
      this.labelTargetBrightness.Name = "labelTargetBrightness";
      this.labelTargetBrightness.Size = new System.Drawing.Size(67, 34);
      this.labelTargetBrightness.TabIndex = 0;
      this.labelTargetBrightness.Text = "Target Brightness";
      // 
      // textBoxTargetBrightness
      // 
      this.textBoxTargetBrightness.Location = new System.Drawing.Point(174, 17);
      this.textBoxTargetBrightness.Name = "textBoxTargetBrightness";
      this.textBoxTargetBrightness.Size = new System.Drawing.Size(24, 20);
      this.textBoxTargetBrightness.TabIndex = 2;
      this.textBoxTargetBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxTargetBrightness_KeyDown);
      this.textBoxTargetBrightness.Leave += new System.EventHandler(this.textBoxTargetBrightness_Leave);
      // 
      // radioButtonManual
      // 
      this.radioButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonManual.Location = new System.Drawing.Point(10, 124);
      this.radioButtonManual.Name = "radioButtonManual";
      this.radioButtonManual.Size = new System.Drawing.Size(16, 24);
      this.radioButtonManual.TabIndex = 12;
      // 
      // radioButtonAuto
      // 
      this.radioButtonAuto.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioButtonAuto.Location = new System.Drawing.Point(11, 34);
      this.radioButtonAuto.Name = "radioButtonAuto";
      this.radioButtonAuto.Size = new System.Drawing.Size(15, 24);
      this.radioButtonAuto.TabIndex = 9;
      this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged);
      // 
      // ImagerControlLegacy
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelMaxExposure);
      this.Controls.Add(this.groupBoxManual);
      this.Controls.Add(this.groupBoxAuto);
      this.Controls.Add(this.radioButtonManual);
      this.Controls.Add(this.radioButtonAuto);
      this.Name = "ImagerControlLegacy";
      this.Size = new System.Drawing.Size(450, 270);
      this.panelMaxExposure.ResumeLayout(false);
      this.panelMaxExposure.PerformLayout();
      this.groupBoxManual.ResumeLayout(false);
      this.panelExposure.ResumeLayout(false);
      this.panelGain.ResumeLayout(false);
      this.panelGain.PerformLayout();
      this.panelGainRange.ResumeLayout(false);
      this.panelGainRange.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarGain)).EndInit();
      this.groupBoxAuto.ResumeLayout(false);
      this.groupBoxAuto.PerformLayout();
      this.panelBrightnessRange.ResumeLayout(false);
      this.panelBrightnessRange.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
