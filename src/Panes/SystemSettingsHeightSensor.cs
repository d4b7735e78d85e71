/*
 * Binds a height-sensor settings pane to device parameters that a manager looks up by path. Init
 * fetches each parameter and, for each one found, adds it to the content list and table view,
 * copies its range and value into a control, and subscribes to its ValueChanged event so device
 * changes flow back into the controls. UnInit removes those subscriptions; without it, a second
 * Init would attach each handler a second time. User edits flow the other way: control handlers
 * write the parameter's Value on Enter, mouse-up or focus loss. paramToSubscribe_ValueChanged
 * re-evaluates Show and State expressions to hide or disable controls, and a warning strip at the
 * top opens only while the multi-port parameter is true and shown.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// This class contains a set of controls for the height sensor settings.
    /// </summary>
    public class SystemSettingsHeightSensor : PaneTabPageBase
    {
        private IContainer components;
        private Panel panelBack;
        private SplitContainer splitContainerInfo;
        private Panel panelInfo;
        private Label labelInfo;
        private PictureBox pictureBoxInfo;
        private Panel panelLightCurtain;
        private GroupBox groupBoxFocusHeightSensor;
        private ComboBox comboBoxSensor;
        private Label labelSensor;
        private Label labelBeamSpacing;
        private Label labelSensorToSurface;
        private TextBox textBoxStatus;
        private CustomNumericUpDown numericUpDownBeamSpacing;
        private TextBox textBoxCurrentMeasurement;
        /// <summary>
        /// Both sensor-to-surface spinners sit at the same position and share labelSensorToSurface;
        /// heightSensorSourceParameter_ValueChanged decides which one is on top by bringing the
        /// selected sensor's spinner to the front.
        /// </summary>
        private CustomNumericUpDown numericUpDownSensorToSurfaceLightCurtain;
        private CustomNumericUpDown numericUpDownSensorToSurfaceRangeFinder;
        private Label labelCurrentMeasurement;

        /// <summary>
        /// Table-view header labels, keyed by the index of the matching sensor item in the source
        /// parameter's Items list; Init fills it only for the sensor types that list contains.
        /// </summary>
        private Dictionary<int, Label> mTableViewLabels;

        // Path id of parameter that enables multiport
        private string enableMultiPortPathId = "/Communication/Enable Multi-Port (RS-232 Sharing)";

        // Path id of parameter that selects the height sensor source
        private string heightSensorSourcePathId = "/Height-Sensor/Source";

        // Path id of parameter that controls beam spacing
        private string beamSpacingPathId = "/Height-Sensor/Light Curtain (Digital)/Beam Spacing (um)";

        // Path id of parameter that controls sensor to surface distance of the light curtain
        private string sensorToSurfaceDistanceLightCurtainPathId = "/Height-Sensor/Light Curtain (Digital)/Sensor to Surface Distance (mm)";

        // Path id of parameter that controls sensor to surface distance of the laser range finder
        private string sensorToSurfaceDistanceLaserRangeFinderPathId = "/Height-Sensor/Laser Range Finder (Digital)/Sensor to Surface Distance (mm)";

        // Path id of parameter that reads current sensor measurement
        private string currentMeasurementPathId = "/Height-Sensor/Current Measurement (mm)";

        // Path id of parameter that reads height sensor status
        private string heightSensorStatusPathId = "/Height-Sensor/Status";

        /// <summary>
        /// Set in Init from the manager; a null field means the manager had no parameter at that
        /// path, and Init then hides the matching controls.
        /// </summary>
        private BooleanParameter enableMultiPortParameter;
        private EnumerationParameter heightSensorSourceParameter;
        private IntegerParameter beamSpacingParameter;
        private IntegerParameter sensorToSurfaceDistanceLightCurtainParameter;
        private IntegerParameter sensorToSurfaceDistanceLaserRangeFinderParameter;
        private IntegerParameter currentMeasurementParameter;
        private DisplayParameter heightSensorStatusParameter;

        // Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SystemSettingsHeightSensor()
        {
            this.InitializeComponent();

            // Keeps the lower split pane at least as tall as the settings panel (181 px in the
            // designer), so opening the warning strip in Panel1 can't squeeze the settings.
            this.splitContainerInfo.Panel2MinSize = this.panelLightCurtain.Height;

            // The stock information icon is redrawn into a new 16×16 bitmap with bicubic
            // interpolation whenever it is wider than 16 px, matching the 16×16 picture box so it
            // isn't clipped.
            this.pictureBoxInfo.Image = SystemIcons.Information.ToBitmap();
            if (this.pictureBoxInfo.Image.Size.Width > 16)
            {
                Bitmap resizedPictureBoxInfoImage = new Bitmap(16, 16);
                Rectangle imageRectangle = new Rectangle(0, 0, resizedPictureBoxInfoImage.Width,
                    resizedPictureBoxInfoImage.Height);
                // The Graphics object is disposed in the finally block even if drawing throws.
                Graphics graphics = Graphics.FromImage(resizedPictureBoxInfoImage);
                try
                {
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    graphics.DrawImage(this.pictureBoxInfo.Image, imageRectangle);
                    this.pictureBoxInfo.Image = resizedPictureBoxInfoImage;
                }
                finally
                {
                    if (graphics != null)
                    {
                        graphics.Dispose();
                    }
                }
            }
        }

        #region PaneTabPageBase implementation
        /// <summary>
        /// Sets all localized text in the pane to the current UI language.
        /// This method is called on language change.
        /// </summary>
        public override void SetLanguage()
        {
            // Reloads every fixed text from resources; the status text and combo items depend on
            // bound parameters, so they are refreshed only once Init has set them.
            this.Text = UIResources.GetString("tcHeightSensor");

            labelInfo.Text = UIResources.GetString("lblMultiPortWarning");
            labelSensor.Text = UIResources.GetString("lblSensor");
            labelBeamSpacing.Text = UIResources.GetString("lblBeamSpacing");
            labelSensorToSurface.Text = UIResources.GetString("lblSensorToSurface");
            labelCurrentMeasurement.Text = UIResources.GetString("lblCurrentMeasurement");
            if(heightSensorStatusParameter != null)
            {
                // Status text goes through getUIResourcesString, so a known status is translated
                // and an unknown one is shown as the raw firmware text.
                textBoxStatus.Text = getUIResourcesString(heightSensorStatusParameter.ValueString);
            }
            if (this.heightSensorSourceParameter != null)
            {
                // Refills the combo with the parameter's localized item names for the new
                // language.
                PaneUtils.InitEnumerationCombo(this.comboBoxSensor, this.heightSensorSourceParameter);
            }
        }

        /// <summary>
        /// Returns all parameters of this pane.
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList GetParameters()
        {
            // Returns the same list Init fills, not a copy, so callers see later Clear and Add
            // calls.
            return this.mContentParameters;
        }

        /// <summary>
        /// Turns a firmware string into a resource key by keeping only its letters and digits, then
        /// looks that key up; e.g. "No Sensor: Found" becomes the key "NoSensorFound". A null
        /// lookup result falls back to the original string, and null or empty input is returned as
        /// it is.
        /// </summary>
        private static string getUIResourcesString(string fromFirmware)
        {
            Regex escape = new Regex("[A-Za-z0-9]*");
            if (fromFirmware == null || fromFirmware.Equals(String.Empty))
            {
                return fromFirmware;
            }
            // Match breaks out any group of consecutive alphanumeric chars as
            // one match, and ignores anything else (whitespace or punctuation).
            MatchCollection matches = escape.Matches(fromFirmware);
            string escaped = "";
            // The pattern also matches empty strings between non-alphanumeric characters; those
            // add nothing to the key.
            for (int i = 0; i < matches.Count; ++i)
            {
                escaped += matches[i].Value;
            }

            string result = UIResources.GetString(escaped);
            if (result == null)
            {
                result = fromFirmware;
            }

            return result;
        }

        /// <summary>
        /// Initialize the bindings with parameters.
        /// </summary>
        /// <param name="manager">DataMan UI manager.</param>
        public void Init(ManagerBase manager)
        {
            // Starts from an empty content list and table view so a repeated Init doesn't
            // duplicate entries; the pane's level-1 header node always comes first.
            this.mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 1));
            this.mManager = manager;

            // Initialize UI and event handler for enableMultiPortParameter
            this.enableMultiPortParameter = (BooleanParameter)this.mManager.CurrentParameter(enableMultiPortPathId);
            // Without a multi-port parameter the warning strip (Panel1) stays collapsed. Otherwise
            // it opens only when the value is true and its Show expression holds, and
            // enableMultiPortParameter_ValueChanged keeps it in step afterwards.
            if (this.enableMultiPortParameter == null)
            {
                this.splitContainerInfo.Panel1Collapsed = true;
            }
            else
            {
                this.mContentParameters.Add(this.enableMultiPortParameter);
                this.splitContainerInfo.Panel1Collapsed = !this.enableMultiPortParameter.Value || !this.mManager.EvaluateExpression(this.enableMultiPortParameter.Show, this.enableMultiPortParameter);
                this.enableMultiPortParameter.ValueChanged += new ParameterValueChangedHandler(this.enableMultiPortParameter_ValueChanged);
            }


            // Initialize UI and event handler for heightSensorSourceParameter
            this.heightSensorSourceParameter = (EnumerationParameter)this.mManager.CurrentParameter(heightSensorSourcePathId);
            // No source parameter means no height sensor: the whole group box is hidden and Init
            // returns here. The remaining parameters are then never fetched, bound or subscribed,
            // and SubscribeDependentParams isn't called.
            if (this.heightSensorSourceParameter == null)
            {
                this.groupBoxFocusHeightSensor.Visible = false;
                return;
            }
            this.mContentParameters.Add(this.heightSensorSourceParameter);
            AddTableViewNode(new TableViewEnumerationNode(this.labelSensor, this.heightSensorSourceParameter));
            this.labelSensor.Visible = true;
            this.comboBoxSensor.Visible = true;
            this.groupBoxFocusHeightSensor.Visible = true;
            PaneUtils.InitEnumerationCombo(this.comboBoxSensor, this.heightSensorSourceParameter);
            this.heightSensorSourceParameter.ValueChanged += new ParameterValueChangedHandler(this.heightSensorSourceParameter_ValueChanged);
            // Each sensor type found among the source items gets a level-2 header node, added just
            // before that sensor's parameter nodes so the table view groups them under it.
            this.mTableViewLabels = new Dictionary<int, Label>(this.heightSensorSourceParameter.Items.Count - 1);
            // The lookup uses the raw, not localized, item string; IndexOf gives -1 when the item
            // is absent, and then no header is made.
            int index = this.heightSensorSourceParameter.Items.IndexOf("Omron Light Curtain RS232");
            if(index >= 0 )
            {
                this.mTableViewLabels[index] = new Label();
                // The header text is the localized item name at the same index.
                this.mTableViewLabels[index].Text = (string)this.heightSensorSourceParameter.ItemsLocalized[index];
                TableViewHeaderNode sensor = new TableViewHeaderNode(this.mTableViewLabels[index], 2);
                AddTableViewNode(sensor);
            }


            // Initialize UI and event handler for beamSpacingParameter
            this.beamSpacingParameter = (IntegerParameter)this.mManager.CurrentParameter(beamSpacingPathId);
            if (this.beamSpacingParameter == null)
            {
                this.labelBeamSpacing.Visible = false;
                this.numericUpDownBeamSpacing.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.beamSpacingParameter);
                AddTableViewNode(new TableViewIntegerNode(this.labelBeamSpacing, this.beamSpacingParameter));
                this.labelBeamSpacing.Visible = true;
                this.numericUpDownBeamSpacing.Visible = true;
                // The parameter holds micrometres while the spinner shows millimetres with three
                // decimals, so range, step and value are divided by 1000; e.g. Min 100, Max 50000,
                // Value 12500 give 0.100, 50.000 and 12.500. Maximum and Minimum are set before
                // Value because NumericUpDown rejects a Value outside its range.
                this.numericUpDownBeamSpacing.Maximum  = (decimal)this.beamSpacingParameter.Max / 1000;
                this.numericUpDownBeamSpacing.Minimum  = (decimal)this.beamSpacingParameter.Min / 1000;
                this.numericUpDownBeamSpacing.Increment  = (decimal)this.beamSpacingParameter.Step / 1000;
                this.numericUpDownBeamSpacing.Value = (decimal)this.beamSpacingParameter.Value / 1000;
                this.numericUpDownBeamSpacing.Increment  = (decimal)this.beamSpacingParameter.Step / 1000;
                this.beamSpacingParameter.ValueChanged += new ParameterValueChangedHandler(this.beamSpacingParameter_ValueChanged);            
            }


            // Initialize UI and event handler for sensorToSurfaceDistanceLightCurtainParameter
            this.sensorToSurfaceDistanceLightCurtainParameter = (IntegerParameter)this.mManager.CurrentParameter(sensorToSurfaceDistanceLightCurtainPathId);
            if (this.sensorToSurfaceDistanceLightCurtainParameter == null)
            {
                this.numericUpDownSensorToSurfaceLightCurtain.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.sensorToSurfaceDistanceLightCurtainParameter);
                // This label node is also used for the range-finder parameter below, so the same
                // label backs two table-view nodes.
                AddTableViewNode(new TableViewIntegerNode(this.labelSensorToSurface, this.sensorToSurfaceDistanceLightCurtainParameter));
                this.labelSensorToSurface.Visible = true;
                this.numericUpDownSensorToSurfaceLightCurtain.Visible = true;
                // Millimetres on both sides here, so there is no scaling, unlike beam spacing.
                this.numericUpDownSensorToSurfaceLightCurtain.Maximum = this.sensorToSurfaceDistanceLightCurtainParameter.Max;
                this.numericUpDownSensorToSurfaceLightCurtain.Minimum = this.sensorToSurfaceDistanceLightCurtainParameter.Min;
                this.numericUpDownSensorToSurfaceLightCurtain.Value = this.sensorToSurfaceDistanceLightCurtainParameter.Value;
                this.numericUpDownSensorToSurfaceLightCurtain.Increment = this.sensorToSurfaceDistanceLightCurtainParameter.Step;
                this.sensorToSurfaceDistanceLightCurtainParameter.ValueChanged += new ParameterValueChangedHandler(this.sensorToSurfaceDistanceLightCurtainParameter_ValueChanged);
            }

            
            // Initialize UI and event handler for sensorToSurfaceDistanceLaserRangeFinderParameter
            index = this.heightSensorSourceParameter.Items.IndexOf("Baumer Laser Range Finder RS232");
            if(index >= 0)
            {
                this.mTableViewLabels[index] = new Label();
                this.mTableViewLabels[index].Text = (string)this.heightSensorSourceParameter.ItemsLocalized[index];
                TableViewHeaderNode sensor = new TableViewHeaderNode(this.mTableViewLabels[index], 2);
                AddTableViewNode(sensor);
            }
            this.sensorToSurfaceDistanceLaserRangeFinderParameter = (IntegerParameter)this.mManager.CurrentParameter(sensorToSurfaceDistanceLaserRangeFinderPathId);
            if (this.sensorToSurfaceDistanceLaserRangeFinderParameter == null)
            {
                this.numericUpDownSensorToSurfaceRangeFinder.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.sensorToSurfaceDistanceLaserRangeFinderParameter);
                AddTableViewNode(new TableViewIntegerNode(this.labelSensorToSurface, this.sensorToSurfaceDistanceLaserRangeFinderParameter));
                this.labelSensorToSurface.Visible = true;
                this.numericUpDownSensorToSurfaceRangeFinder.Visible = true;
                this.numericUpDownSensorToSurfaceRangeFinder.Maximum = this.sensorToSurfaceDistanceLaserRangeFinderParameter.Max;
                this.numericUpDownSensorToSurfaceRangeFinder.Minimum = this.sensorToSurfaceDistanceLaserRangeFinderParameter.Min;
                this.numericUpDownSensorToSurfaceRangeFinder.Value = this.sensorToSurfaceDistanceLaserRangeFinderParameter.Value;
                this.numericUpDownSensorToSurfaceRangeFinder.Increment = this.sensorToSurfaceDistanceLaserRangeFinderParameter.Step;
                this.sensorToSurfaceDistanceLaserRangeFinderParameter.ValueChanged += new ParameterValueChangedHandler(this.sensorToSurfaceDistanceLaserRangeFinderParameter_ValueChanged);
            }
            
            // The shared label is hidden only when neither distance parameter exists; either one
            // alone keeps it shown.
            if(this.sensorToSurfaceDistanceLightCurtainParameter == null && this.sensorToSurfaceDistanceLaserRangeFinderParameter == null)
            {
                this.labelSensorToSurface.Visible = false;
            }

            // Initialize UI and event handler for currentMeasurementParameter
            this.currentMeasurementParameter = (IntegerParameter)this.mManager.CurrentParameter( currentMeasurementPathId);
            if (this.currentMeasurementParameter == null)
            {
                this.labelCurrentMeasurement.Visible = false;
                this.textBoxCurrentMeasurement.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.currentMeasurementParameter);
                this.labelCurrentMeasurement.Visible = true;
                this.textBoxCurrentMeasurement.Visible = true;
                // The box is read-only, so this value flows only from the device to the UI, shown
                // with no decimals.
                this.textBoxCurrentMeasurement.Text = this.currentMeasurementParameter.Value.ToString("0");
                this.currentMeasurementParameter.ValueChanged += new ParameterValueChangedHandler(this.currentMeasurementParameter_ValueChanged);
            }


            // Initialize UI and event handler for heightSensorStatusParameter
            if (this.mManager.CurrentParameter(heightSensorStatusPathId) is DisplayParameter)
            {
                heightSensorStatusParameter = (DisplayParameter)this.mManager.CurrentParameter(heightSensorStatusPathId);
            }
            if(heightSensorStatusParameter == null)
            {
                this.textBoxStatus.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.heightSensorStatusParameter);
                this.textBoxStatus.Visible = true;
                this.textBoxStatus.Text = getUIResourcesString(this.heightSensorStatusParameter.ValueString);
                this.heightSensorStatusParameter.ValueChanged += new ParameterValueChangedHandler(this.heightSensorStatusParameter_ValueChanged);
            }

            // Called only after every parameter found has been added to mContentParameters; the
            // early return above skips this call.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Cleans up after Init() is called.
        /// </summary>
        public void UnInit()
        {
            // Removes the handlers Init added. A new delegate for the same method on this instance
            // equals the subscribed one, so -= detaches it. A handler left attached would keep
            // updating this pane's controls after unbinding.
            if (this.enableMultiPortParameter != null)
            {
                this.enableMultiPortParameter.ValueChanged -= new ParameterValueChangedHandler(this.enableMultiPortParameter_ValueChanged);
            }

            if (this.heightSensorSourceParameter != null)
            {
                this.heightSensorSourceParameter.ValueChanged -= new ParameterValueChangedHandler(this.heightSensorSourceParameter_ValueChanged);
            }

            if (this.beamSpacingParameter != null)
            {
                this.beamSpacingParameter.ValueChanged -= new ParameterValueChangedHandler(this.beamSpacingParameter_ValueChanged);
            }
            if (this.sensorToSurfaceDistanceLightCurtainParameter != null)
            {
                this.sensorToSurfaceDistanceLightCurtainParameter.ValueChanged -= new ParameterValueChangedHandler(this.sensorToSurfaceDistanceLightCurtainParameter_ValueChanged);
            }
            if (this.sensorToSurfaceDistanceLaserRangeFinderParameter != null)
            {
                this.sensorToSurfaceDistanceLaserRangeFinderParameter.ValueChanged -= new ParameterValueChangedHandler(this.sensorToSurfaceDistanceLaserRangeFinderParameter_ValueChanged);
            }
            if (this.currentMeasurementParameter != null)
            {
                this.currentMeasurementParameter.ValueChanged -= new ParameterValueChangedHandler(this.currentMeasurementParameter_ValueChanged);
            }
            if (this.heightSensorStatusParameter != null)
            {
                this.heightSensorStatusParameter.ValueChanged -= new ParameterValueChangedHandler(this.heightSensorStatusParameter_ValueChanged);
            }


            // Base-class cleanup runs after the parameter handlers are detached.
            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool." +
            "\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Cut()
        {
            // A hidden pane ignores the command.
            if (!this.Visible)
            {
                return;
            }
         
            // Only a focused spinner with a non-empty selection is cut. The drop-down combo and
            // the read-only text boxes have nothing that can be removed, so they are left out.
            if (this.numericUpDownBeamSpacing.SelectionLength > 0 && this.numericUpDownBeamSpacing.Focused)
            { 
                this.numericUpDownBeamSpacing.Cut(); 
            }
            if (this.numericUpDownSensorToSurfaceLightCurtain.SelectionLength > 0 && this.numericUpDownSensorToSurfaceLightCurtain.Focused)
            {
                this.numericUpDownSensorToSurfaceLightCurtain.Cut();
            }
            if (this.numericUpDownSensorToSurfaceRangeFinder.SelectionLength > 0 && this.numericUpDownSensorToSurfaceRangeFinder.Focused)
            {
                this.numericUpDownSensorToSurfaceRangeFinder.Cut();
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool." +
            "\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Copy()
        {
            if (!this.Visible)
            {
                return;
            }
            // The combo is a drop-down list with no text selection, so its whole displayed text is
            // copied; passing true keeps the data on the clipboard after the program exits.
            if (this.comboBoxSensor.Focused)
            {
                Clipboard.SetDataObject(this.comboBoxSensor.Text, true);
            }
            if (this.numericUpDownBeamSpacing.SelectionLength > 0 && this.numericUpDownBeamSpacing.Focused)
            {
                this.numericUpDownBeamSpacing.Copy();
            }
            if (this.numericUpDownSensorToSurfaceLightCurtain.SelectionLength > 0 && this.numericUpDownSensorToSurfaceLightCurtain.Focused)
            {
                this.numericUpDownSensorToSurfaceLightCurtain.Copy();
            }
            if (this.numericUpDownSensorToSurfaceRangeFinder.SelectionLength > 0 && this.numericUpDownSensorToSurfaceRangeFinder.Focused)
            {
                this.numericUpDownSensorToSurfaceRangeFinder.Copy();
            }
            // The read-only measurement and status boxes can be copied from, but they are never
            // cut from or pasted into.
            if (this.textBoxCurrentMeasurement.SelectionLength > 0 && this.textBoxCurrentMeasurement.Focused)
            {
                this.textBoxCurrentMeasurement.Copy();
            }
            if (this.textBoxStatus.SelectionLength > 0 && this.textBoxStatus.Focused)
            {
                this.textBoxStatus.Copy();
            }
        }

        [Description("This object provides all the actual background funtionality of the Setup Tool." +
            "\nIt is analgous to the Model from the MVC pattern.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override void Paste()
        {
            if (!this.Visible)
            {
                return;
            }
            // Paste needs text on the clipboard but, unlike Cut and Copy, no selection in the
            // target. The pasted value reaches the parameter only when a commit handler (Enter,
            // mouse-up or focus loss) runs.
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject.GetDataPresent(DataFormats.Text))
            {
               
                if (this.numericUpDownBeamSpacing.Focused)
                {
                    this.numericUpDownBeamSpacing.Paste();
                }
                if (this.numericUpDownSensorToSurfaceLightCurtain.Focused)
                {
                    this.numericUpDownSensorToSurfaceLightCurtain.Paste();
                }
                if (this.numericUpDownSensorToSurfaceRangeFinder.Focused)
                {
                    this.numericUpDownSensorToSurfaceRangeFinder.Paste();
                }
            }
        }

        [Description("True if any one ContentParameter is non-null.")]
        [Browsable(false)]
        [ReadOnly(true)]
        public override bool Active
        {
            get
            {
                // False before Init has set the manager. Otherwise the pane is active when any
                // content parameter other than the multi-port one is present. Because Init adds
                // only non-null parameters, the multi-port parameter alone never makes the pane
                // active.
                if (this.mManager == null)
                {
                    return false;
                }
                Boolean paramActive = false;
                foreach (ContentParameter cp in this.mContentParameters)
                {
                    if(cp != null && cp != this.enableMultiPortParameter)
                    {
                        paramActive = true;
                        break;
                    }
                }
                return paramActive;
            }
        }

        #endregion

        #region List dependent parameters ValueChanged
        /// <summary>
        /// Recomputes visibility (Show) and enablement (State) for each bound control from the
        /// manager's expressions; chained assignment sets a label and its control together.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.mManager == null)
            {
                return;
            }

            if (this.heightSensorSourceParameter != null)
            {
                this.labelSensor.Visible = this.comboBoxSensor.Visible = this.mManager.EvaluateExpression(this.heightSensorSourceParameter.Show, this.heightSensorSourceParameter);
                this.labelSensor.Enabled = this.comboBoxSensor.Enabled = this.mManager.EvaluateExpression(this.heightSensorSourceParameter.State, this.heightSensorSourceParameter);
            }

            if(this.beamSpacingParameter != null)
            {
                this.labelBeamSpacing.Visible = this.numericUpDownBeamSpacing.Visible = this.mManager.EvaluateExpression(this.beamSpacingParameter.Show, this.beamSpacingParameter); 
                this.labelBeamSpacing.Enabled = this.numericUpDownBeamSpacing.Enabled = this.mManager.EvaluateExpression(this.beamSpacingParameter.State, this.beamSpacingParameter);   
            }

            // The shared sensor-to-surface label follows the OR of both spinners: it is shown if
            // either Show holds and enabled if either State holds. With neither parameter bound,
            // both flags stay false and the label is hidden.
            Boolean visible = false;
            Boolean enabled = false;
            Boolean tmpVisible;
            Boolean tmpEnabled;
            if(this.sensorToSurfaceDistanceLightCurtainParameter != null)
            {
                tmpVisible = this.mManager.EvaluateExpression(this.sensorToSurfaceDistanceLightCurtainParameter.Show, this.sensorToSurfaceDistanceLightCurtainParameter);
                tmpEnabled = this.mManager.EvaluateExpression(this.sensorToSurfaceDistanceLightCurtainParameter.State, this.sensorToSurfaceDistanceLightCurtainParameter);
                visible = visible || tmpVisible;
                enabled = enabled || tmpEnabled;
                this.numericUpDownSensorToSurfaceLightCurtain.Visible = tmpVisible;
                this.numericUpDownSensorToSurfaceLightCurtain.Enabled = tmpEnabled;
            }

            if(this.sensorToSurfaceDistanceLaserRangeFinderParameter != null)
            {
                tmpVisible = this.mManager.EvaluateExpression(this.sensorToSurfaceDistanceLaserRangeFinderParameter.Show, this.sensorToSurfaceDistanceLaserRangeFinderParameter);
                tmpEnabled = this.mManager.EvaluateExpression(this.sensorToSurfaceDistanceLaserRangeFinderParameter.State, this.sensorToSurfaceDistanceLaserRangeFinderParameter);
                visible = visible || tmpVisible;
                enabled = enabled || tmpEnabled;
                this.numericUpDownSensorToSurfaceRangeFinder.Visible = tmpVisible;
                this.numericUpDownSensorToSurfaceRangeFinder.Enabled = tmpEnabled;
            }
            this.labelSensorToSurface.Visible = visible;
            this.labelSensorToSurface.Enabled = enabled;
            
            
            if(this.currentMeasurementParameter != null)
            {
                this.labelCurrentMeasurement.Visible = this.textBoxCurrentMeasurement.Visible = this.mManager.EvaluateExpression(this.currentMeasurementParameter.Show, this.currentMeasurementParameter);
                this.labelCurrentMeasurement.Enabled = this.textBoxCurrentMeasurement.Enabled = this.mManager.EvaluateExpression(this.currentMeasurementParameter.State, this.currentMeasurementParameter);
            }
            // The status box has no label, so only the box itself is toggled.
            if(this.heightSensorStatusParameter != null)
            {
                this.textBoxStatus.Visible = this.mManager.EvaluateExpression(this.heightSensorStatusParameter.Show, this.heightSensorStatusParameter);
                this.textBoxStatus.Enabled = this.mManager.EvaluateExpression(this.heightSensorStatusParameter.State, this.heightSensorStatusParameter);
            }
        }
        #endregion

        #region Height Sensor controls events
        private void enableMultiPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Same rule as in Init: the warning strip is open only while multi-port is true and
            // its Show expression holds.
            this.splitContainerInfo.Panel1Collapsed = !this.enableMultiPortParameter.Value || !this.mManager.EvaluateExpression(this.enableMultiPortParameter.Show, this.enableMultiPortParameter);
        }

        private void heightSensorSourceParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Maps the new raw value to its localized item to select it in the combo. The matching
            // spinner is then brought to the front, because both share one position; any other
            // description leaves the stacking order unchanged.
            this.comboBoxSensor.SelectedItem = this.heightSensorSourceParameter.Val2ItemLocalized[this.heightSensorSourceParameter.Value];
            switch(this.heightSensorSourceParameter.ValueDescription)
            {
                case "Omron Light Curtain RS232":
                    this.numericUpDownSensorToSurfaceLightCurtain.BringToFront();
                    break;
                case "Baumer Laser Range Finder RS232":
                    this.numericUpDownSensorToSurfaceRangeFinder.BringToFront();
                    break;
            }
        }

        private void beamSpacingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Converts the device's micrometres back to millimetres, e.g. 2500 becomes 2.500.
            this.numericUpDownBeamSpacing.Value = (decimal)this.beamSpacingParameter.Value / 1000;
        }

        private void sensorToSurfaceDistanceLightCurtainParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownSensorToSurfaceLightCurtain.Value = (decimal)this.sensorToSurfaceDistanceLightCurtainParameter.Value;
        }

        private void sensorToSurfaceDistanceLaserRangeFinderParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.numericUpDownSensorToSurfaceRangeFinder.Value = (decimal)this.sensorToSurfaceDistanceLaserRangeFinderParameter.Value;
        }

        private void currentMeasurementParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxCurrentMeasurement.Text = this.currentMeasurementParameter.Value.ToString("0");
        }

        private void heightSensorStatusParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxStatus.Text = getUIResourcesString(this.heightSensorStatusParameter.ValueString);
        }

        private void comboBoxSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Converts the selected localized item back to its raw integer through
            // ItemLocalizedToVal. The parameter's ValueChanged then runs
            // heightSensorSourceParameter_ValueChanged, which selects the matching item and swaps
            // the front spinner.
            this.heightSensorSourceParameter.Value = (int)this.heightSensorSourceParameter.ItemLocalizedToVal[this.comboBoxSensor.SelectedItem];
        }

        /// <summary>
        /// Enter commits the spinner to the parameter in micrometres: 2.5 mm × 1000 gives 2500.
        /// Convert.ToInt32 rounds any fraction to the nearest integer, with ties going to even.
        /// </summary>
        private void numericUpDownBeamSpacing_KeyDown(object sender, KeyEventArgs e)
	    {
		    if (e.KeyCode == Keys.Return)
		    {
			    this.beamSpacingParameter.Value = Convert.ToInt32(this.numericUpDownBeamSpacing.Value*1000);
		    }
	    }

	    /// <summary>
	    /// Focus loss also commits, so an emptied box still commits its last Value. The text is
	    /// then refilled from that Value so the box doesn't stay blank.
	    /// </summary>
	    private void numericUpDownBeamSpacing_Leave(object sender, EventArgs e)
	    {
		    if (null != this.beamSpacingParameter)
		    {
			    this.beamSpacingParameter.Value = Convert.ToInt32(this.numericUpDownBeamSpacing.Value*1000);
		    }
		    if (this.numericUpDownBeamSpacing.Text == "")
		    {
			    this.numericUpDownBeamSpacing.Text = this.numericUpDownBeamSpacing.Value.ToString();
		    }
	    }

        /// <summary>
        /// Commits on mouse-up, alongside the Enter and focus-loss commits.
        /// </summary>
        private void numericUpDownBeamSpacing_MouseUp(object sender, MouseEventArgs e)
	    {
            this.beamSpacingParameter.Value = Convert.ToInt32(this.numericUpDownBeamSpacing.Value*1000);
	    }

        /// <summary>
        /// Writes the spinner of the currently selected sensor type to its parameter, whichever
        /// spinner raised the event; with any other source description nothing is written. Values
        /// are millimetres with no scaling, and Convert.ToInt32 rounds with ties going to even,
        /// e.g. 12.5 becomes 12.
        /// </summary>
        private void sensorToSurfaceParameterFromNumericUpDown()
        {
            switch(this.heightSensorSourceParameter.ValueDescription)
            {
                case "Omron Light Curtain RS232":
                    if(this.sensorToSurfaceDistanceLightCurtainParameter != null)
                    {
                        this.sensorToSurfaceDistanceLightCurtainParameter.Value = Convert.ToInt32(this.numericUpDownSensorToSurfaceLightCurtain.Value);
                    }
                    break;
                case "Baumer Laser Range Finder RS232":
                    if(this.sensorToSurfaceDistanceLaserRangeFinderParameter != null)
                    {
                        this.sensorToSurfaceDistanceLaserRangeFinderParameter.Value = Convert.ToInt32(this.numericUpDownSensorToSurfaceRangeFinder.Value);
                    }
                    break;
            }
        }

        /// <summary>
        /// Enter, focus loss and mouse-up on either spinner all commit through
        /// sensorToSurfaceParameterFromNumericUpDown.
        /// </summary>
        private void numericUpDownSensorToSurfaceLightCurtain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                sensorToSurfaceParameterFromNumericUpDown();
            }
        }

        private void numericUpDownSensorToSurfaceLightCurtain_Leave(object sender, EventArgs e)
        {
            sensorToSurfaceParameterFromNumericUpDown();
            // An emptied box is refilled from its current Value after committing, so it doesn't
            // stay blank.
            if (this.numericUpDownSensorToSurfaceLightCurtain.Text == "")
            {
                this.numericUpDownSensorToSurfaceLightCurtain.Text = this.numericUpDownSensorToSurfaceLightCurtain.Value.ToString();
            }
        }

        private void numericUpDownSensorToSurfaceLightCurtain_MouseUp(object sender, MouseEventArgs e)
        {
            sensorToSurfaceParameterFromNumericUpDown();
        }

        private void numericUpDownSensorToSurfaceRangeFinder_KeyDown(object sender, KeyEventArgs e)
            
        {
            if (e.KeyCode == Keys.Return)
            {
                sensorToSurfaceParameterFromNumericUpDown();
            }
        }

        private void numericUpDownSensorToSurfaceRangeFinder_Leave(object sender, EventArgs e)
        {
            sensorToSurfaceParameterFromNumericUpDown();
            // Same refill of an emptied box as for the light-curtain spinner.
            if (this.numericUpDownSensorToSurfaceRangeFinder.Text == "")
            {
                this.numericUpDownSensorToSurfaceRangeFinder.Text = this.numericUpDownSensorToSurfaceRangeFinder.Value.ToString();
            }
        }

        private void numericUpDownSensorToSurfaceRangeFinder_MouseUp(object sender, MouseEventArgs e)
        {
            sensorToSurfaceParameterFromNumericUpDown();
        }
       
        #endregion

        #region Windows-generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created non-control components; the child controls are
            // disposed through base.Dispose.
            if(disposing)
            {
                if(this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer-built layout. The spinner ranges, increments and values set here are replaced
        /// in Init for each parameter found. Both sensor-to-surface spinners get the same location
        /// and tab index, and only the front one is seen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.splitContainerInfo = new System.Windows.Forms.SplitContainer();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.panelLightCurtain = new System.Windows.Forms.Panel();
            this.groupBoxFocusHeightSensor = new System.Windows.Forms.GroupBox();
            this.comboBoxSensor = new System.Windows.Forms.ComboBox();
            this.labelSensor = new System.Windows.Forms.Label();
            this.labelBeamSpacing = new System.Windows.Forms.Label();
            this.labelSensorToSurface = new System.Windows.Forms.Label();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.numericUpDownBeamSpacing = new CustomNumericUpDown();
            this.textBoxCurrentMeasurement = new System.Windows.Forms.TextBox();
            this.numericUpDownSensorToSurfaceLightCurtain = new CustomNumericUpDown();
            this.numericUpDownSensorToSurfaceRangeFinder = new CustomNumericUpDown();
            this.labelCurrentMeasurement = new System.Windows.Forms.Label();
            this.panelBack.SuspendLayout();
            this.splitContainerInfo.Panel1.SuspendLayout();
            this.splitContainerInfo.Panel2.SuspendLayout();
            this.splitContainerInfo.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.panelLightCurtain.SuspendLayout();
            this.groupBoxFocusHeightSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBeamSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensorToSurfaceLightCurtain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensorToSurfaceRangeFinder)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.splitContainerInfo);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(3, 3);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(450, 466);
            this.panelBack.TabIndex = 6;
            // 
            // splitContainerInfo
            // 
            this.splitContainerInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainerInfo.IsSplitterFixed = true;
            this.splitContainerInfo.Location = new System.Drawing.Point(0, 0);
            this.splitContainerInfo.Name = "splitContainerInfo";
            this.splitContainerInfo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerInfo.Panel1
            // 
            this.splitContainerInfo.Panel1.Controls.Add(this.panelInfo);
            // 
            // splitContainerInfo.Panel2
            // 
            this.splitContainerInfo.Panel2.Controls.Add(this.panelLightCurtain);
            this.splitContainerInfo.Size = new System.Drawing.Size(450, 210);
            this.splitContainerInfo.SplitterDistance = 25;
            this.splitContainerInfo.TabIndex = 51;
            // 
            // panelInfo
            // 
            this.panelInfo.AutoSize = true;
            this.panelInfo.Controls.Add(this.labelInfo);
            this.panelInfo.Controls.Add(this.pictureBoxInfo);
            this.panelInfo.Location = new System.Drawing.Point(45, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(348, 25);
            this.panelInfo.TabIndex = 50;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(25, 6);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(35, 13);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "label1";
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.ErrorImage = null;
            this.pictureBoxInfo.InitialImage = null;
            this.pictureBoxInfo.Location = new System.Drawing.Point(3, 5);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfo.TabIndex = 4;
            this.pictureBoxInfo.TabStop = false;
            // 
            // panelLightCurtain
            // 
            this.panelLightCurtain.Controls.Add(this.groupBoxFocusHeightSensor);
            this.panelLightCurtain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLightCurtain.Location = new System.Drawing.Point(0, 0);
            this.panelLightCurtain.Name = "panelLightCurtain";
            this.panelLightCurtain.Size = new System.Drawing.Size(450, 181);
            this.panelLightCurtain.TabIndex = 12;
            // 
            // groupBoxFocusHeightSensor
            // 
            this.groupBoxFocusHeightSensor.Controls.Add(this.comboBoxSensor);
            this.groupBoxFocusHeightSensor.Controls.Add(this.labelSensor);
            this.groupBoxFocusHeightSensor.Controls.Add(this.labelBeamSpacing);
            this.groupBoxFocusHeightSensor.Controls.Add(this.labelSensorToSurface);
            this.groupBoxFocusHeightSensor.Controls.Add(this.textBoxStatus);
            this.groupBoxFocusHeightSensor.Controls.Add(this.numericUpDownBeamSpacing);
            this.groupBoxFocusHeightSensor.Controls.Add(this.textBoxCurrentMeasurement);
            this.groupBoxFocusHeightSensor.Controls.Add(this.numericUpDownSensorToSurfaceLightCurtain);
            this.groupBoxFocusHeightSensor.Controls.Add(this.numericUpDownSensorToSurfaceRangeFinder);
            this.groupBoxFocusHeightSensor.Controls.Add(this.labelCurrentMeasurement);
            this.groupBoxFocusHeightSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFocusHeightSensor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFocusHeightSensor.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFocusHeightSensor.Name = "groupBoxFocusHeightSensor";
            this.groupBoxFocusHeightSensor.Size = new System.Drawing.Size(450, 181);
            this.groupBoxFocusHeightSensor.TabIndex = 52;
            this.groupBoxFocusHeightSensor.TabStop = false;
            // 
            // comboBoxSensor
            // 
            this.comboBoxSensor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensor.FormattingEnabled = true;
            this.comboBoxSensor.Location = new System.Drawing.Point(99, 27);
            this.comboBoxSensor.Name = "comboBoxSensor";
            this.comboBoxSensor.Size = new System.Drawing.Size(227, 21);
            this.comboBoxSensor.TabIndex = 81;
            this.comboBoxSensor.SelectedIndexChanged += new System.EventHandler(this.comboBoxSensor_SelectedIndexChanged);
            // 
            // labelSensor
            // 
            this.labelSensor.AutoSize = true;
            this.labelSensor.Location = new System.Drawing.Point(16, 30);
            this.labelSensor.Name = "labelSensor";
            this.labelSensor.Size = new System.Drawing.Size(38, 13);
            this.labelSensor.TabIndex = 80;
            this.labelSensor.Text = "sensor";
            // 
            // labelBeamSpacing
            // 
            this.labelBeamSpacing.AutoSize = true;
            this.labelBeamSpacing.Location = new System.Drawing.Point(42, 57);
            this.labelBeamSpacing.Name = "labelBeamSpacing";
            this.labelBeamSpacing.Size = new System.Drawing.Size(104, 13);
            this.labelBeamSpacing.TabIndex = 47;
            this.labelBeamSpacing.Text = "beam spacing  (mm):";
            // 
            // labelSensorToSurface
            // 
            this.labelSensorToSurface.AutoSize = true;
            this.labelSensorToSurface.Location = new System.Drawing.Point(42, 84);
            this.labelSensorToSurface.Name = "labelSensorToSurface";
            this.labelSensorToSurface.Size = new System.Drawing.Size(116, 13);
            this.labelSensorToSurface.TabIndex = 45;
            this.labelSensorToSurface.Text = "sensor to surface (mm):";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
            this.textBoxStatus.Location = new System.Drawing.Point(6, 157);
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new System.Drawing.Size(426, 13);
            this.textBoxStatus.TabIndex = 79;
            this.textBoxStatus.Text = "status: ok";
            // 
            // numericUpDownBeamSpacing
            // 
            this.numericUpDownBeamSpacing.DecimalPlaces = 3;
            this.numericUpDownBeamSpacing.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownBeamSpacing.Location = new System.Drawing.Point(226, 54);
            this.numericUpDownBeamSpacing.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownBeamSpacing.Name = "numericUpDownBeamSpacing";
            this.numericUpDownBeamSpacing.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownBeamSpacing.TabIndex = 48;
            this.numericUpDownBeamSpacing.Value = new decimal(new int[] {
            22222,
            0,
            0,
            0});
            this.numericUpDownBeamSpacing.Leave += new System.EventHandler(this.numericUpDownBeamSpacing_Leave);
            this.numericUpDownBeamSpacing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownBeamSpacing_MouseUp);
            this.numericUpDownBeamSpacing.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownBeamSpacing_KeyDown);
            // 
            // textBoxCurrentMeasurement
            // 
            this.textBoxCurrentMeasurement.Location = new System.Drawing.Point(226, 108);
            this.textBoxCurrentMeasurement.Name = "textBoxCurrentMeasurement";
            this.textBoxCurrentMeasurement.ReadOnly = true;
            this.textBoxCurrentMeasurement.Size = new System.Drawing.Size(100, 20);
            this.textBoxCurrentMeasurement.TabIndex = 78;
            this.textBoxCurrentMeasurement.Text = "50";
            // 
            // numericUpDownSensorToSurfaceLightCurtain
            // 
            this.numericUpDownSensorToSurfaceLightCurtain.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownSensorToSurfaceLightCurtain.Location = new System.Drawing.Point(226, 81);
            this.numericUpDownSensorToSurfaceLightCurtain.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownSensorToSurfaceLightCurtain.Name = "numericUpDownSensorToSurfaceLightCurtain";
            this.numericUpDownSensorToSurfaceLightCurtain.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownSensorToSurfaceLightCurtain.TabIndex = 46;
            this.numericUpDownSensorToSurfaceLightCurtain.Value = new decimal(new int[] {
            22222,
            0,
            0,
            0});
            this.numericUpDownSensorToSurfaceLightCurtain.Leave += new System.EventHandler(this.numericUpDownSensorToSurfaceLightCurtain_Leave);
            this.numericUpDownSensorToSurfaceLightCurtain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownSensorToSurfaceLightCurtain_MouseUp);
            this.numericUpDownSensorToSurfaceLightCurtain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownSensorToSurfaceLightCurtain_KeyDown);
            // 
            // numericUpDownSensorToSurfaceRangeFinder
            // 
            this.numericUpDownSensorToSurfaceRangeFinder.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDownSensorToSurfaceRangeFinder.Location = new System.Drawing.Point(226, 81);
            this.numericUpDownSensorToSurfaceRangeFinder.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownSensorToSurfaceRangeFinder.Name = "numericUpDownSensorToSurfaceRangeFinder";
            this.numericUpDownSensorToSurfaceRangeFinder.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownSensorToSurfaceRangeFinder.TabIndex = 46;
            this.numericUpDownSensorToSurfaceRangeFinder.Value = new decimal(new int[] {
            22222,
            0,
            0,
            0});
            this.numericUpDownSensorToSurfaceRangeFinder.Leave += new System.EventHandler(this.numericUpDownSensorToSurfaceRangeFinder_Leave);
            this.numericUpDownSensorToSurfaceRangeFinder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownSensorToSurfaceRangeFinder_MouseUp);
            this.numericUpDownSensorToSurfaceRangeFinder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownSensorToSurfaceRangeFinder_KeyDown);
            // 
            // labelCurrentMeasurement
            // 
            this.labelCurrentMeasurement.AutoSize = true;
            this.labelCurrentMeasurement.Location = new System.Drawing.Point(42, 111);
            this.labelCurrentMeasurement.Name = "labelCurrentMeasurement";
            this.labelCurrentMeasurement.Size = new System.Drawing.Size(123, 13);
            this.labelCurrentMeasurement.TabIndex = 73;
            this.labelCurrentMeasurement.Text = "last sensor reading (mm):";
            // 
            // SystemSettingsHeightSensor
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "SystemSettingsHeightSensor";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(456, 472);
            this.panelBack.ResumeLayout(false);
            this.splitContainerInfo.Panel1.ResumeLayout(false);
            this.splitContainerInfo.Panel1.PerformLayout();
            this.splitContainerInfo.Panel2.ResumeLayout(false);
            this.splitContainerInfo.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.panelLightCurtain.ResumeLayout(false);
            this.groupBoxFocusHeightSensor.ResumeLayout(false);
            this.groupBoxFocusHeightSensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBeamSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensorToSurfaceLightCurtain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensorToSurfaceRangeFinder)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Boolean ThumbnailCallback() { return false; }
    }
}
