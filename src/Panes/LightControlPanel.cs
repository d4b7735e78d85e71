/*
 * Runs a WinForms panel that shows a device's illumination and aimer settings and writes user
 * changes back to device parameters. Init reads the manager's current parameters by path, decides
 * which checkboxes, radio buttons and segmented light picture are shown, and subscribes to each
 * parameter's ValueChanged event so the controls follow device-side changes. Control events and
 * context-menu actions write values back, and segmented-light batches go through a parameter
 * update worker whose completion raises SegmentedLightValueChanged. Init must run before
 * SetLanguage, the table-view builders and ContentParameters. UnInit detaches the same handlers
 * and clears the manager, so it must run before Init is called again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;

using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;
using UIResources = Cognex.GalnoRia.DataMan.UI.Resources.UIResources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Panel for the illumination and aimer settings.
	/// </summary>
	public class LightControlPanel : UserControl
	{
		/// <summary>
		/// Bounds the reserve-output scan in Init, UnInit and IsExternalIlluminationReserved; the
		/// index is substituted into reserveOutForExtIlluPathId.
		/// </summary>
		private const int maxNumOutputs = 8; // parameters /Communication/Interfaces/Output/Reserve OUT x for external illumination (x=0..7)

		/// <summary>
		/// Dictionary key under which GetTableViewNode_IlluminatioSelectorCheckboxes returns the
		/// internal or enhanced checkbox node.
		/// </summary>
		public const string INTERNAL_KEY = "INTERNAL";

		/// <summary>
		/// Dictionary key under which GetTableViewNode_IlluminatioSelectorCheckboxes returns the
		/// external checkbox node.
		/// </summary>
		public const string EXTERNAL_KEY = "EXTERNAL";

		/// <summary>
		/// Segmented light picture; its LightStatesChanged event reports clicked segments and the
		/// aimer, and UpdateLightControl pushes parameter states back into it.
		/// </summary>
		private LightControl lightControl;
		private RadioButton radioButtonOff;
		private RadioButton radioButtonExternal;
		private CheckBox checkBoxExternal;
		private CheckBox checkBoxInternal;
		private CheckBox checkBoxAimerEnabled;
		private RadioButton radioButtonInternal;
		private TableLayoutPanel tableLayoutPanel;
		private TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// Assigned by Init and set to null in UnInit's finally block;
		/// paramToSubscribe_ValueChanged returns early while it is null.
		/// </summary>
		private ManagerBase mManager;
		/// <summary>
		/// Boolean contents parameters of this panel
		/// </summary>
		private ArrayList mContentParameters = new ArrayList();
		/// <summary>
		/// Continuous display update in a separate thread
		/// </summary>
		private AutoResetEvent doUpdateDisplay;
		
		/* Device dependent path identifiers */
		
		private string illuminationPathId = @"/Camera/Illumination";
		private EnumerationParameter illuminationParameter; // radio button (internal/external)
		private string illuminationInternalPathId = @"/Camera/Internal illumination";
		private BooleanParameter illuminationInternalParameter; // check box internal
		private string illuminationExternalPathId = @"/Camera/External illumination";
		private BooleanParameter illuminationExternalParameter; // check box external
		private string illuminationEnhancedPathId = @"/Camera/Enhanced illumination";
		private BooleanParameter illuminationEnhancedParameter; // internal double duty parameter
		private string targetLedPathId = @"/Camera/Target LED";
		private EnumerationParameter targetLedParameter;
		private string targetAimerPathId = "/Camera/Target aimer";
		private BooleanParameter[] reserveOutForExtIlluParameter; // 8 signal outputs (reserved for external illumination)
		private string reserveOutForExtIlluPathId = @"/Communication/Interfaces/Output/Reserve OUT {0} for external illumination";
		private EnumerationParameter ioModuleParameter; // internal/external
		private string ioModulePathId = @"/Communication/IO Module";
		/// <summary>
		/// Internal light intensity
		/// </summary>
		private string brightFieldInternalIntensityPathId = @"/Camera/Intensity (bright field)";
		private string internalIntensityPathId = @"/Camera/Intensity";
		private IntegerParameter internalIntensityParameter;
		private BooleanParameter directParameter;
		private string directPathId = @"/Camera/Direct brightfield";
		private BooleanParameter diffuserParameter;
		private string diffuserPathId = @"/Camera/Diffuse brightfield";
		private DisplayParameter illuminationColorParameter;
		private string illuminationColorPathId = @"/Info/Hardware/Attiny (Illumination)";
		private BooleanParameter liveDisplayEnabledParameter;
		private string liveDisplayEnabledPathId = @"/Communication/Interfaces/Input/Live image display";

		/// <summary>
		/// Shared by Init, targetLedParameter_ValueChanged and checkBoxAimerEnabled_CheckedChanged,
		/// and each of them acts only when its TryLock is acquired. Setting the checkbox from the
		/// parameter therefore runs inside the lock, and the checkbox handler does not write that
		/// value back while the lock is held.
		/// </summary>
		private readonly NonreentrantLock _aimerEnabledParameterLock = new NonreentrantLock();
		/// <summary>
		/// Filled by DeviceUtils.InitializeLightControl in Init; its LightParameters dictionary is
		/// indexed with the keys the light control reports in LightStatesChanged.
		/// </summary>
		private DeviceUtils.LightControlResourceParameters _lightControlResources;

		/// <summary>
		/// Init resets it to null, ContextMenuLightControl creates it on first use, and later
		/// context-menu actions reuse it.
		/// </summary>
		private ManagerBase.ParameterValueUpdateWorkerM illuminationUpdateWorker;
		private object illuminationUpdateLock = new object();

		/// <summary>
		/// Backing field for Active; it starts true.
		/// </summary>
		private bool active = true;
		/// <summary>
		/// When something changes and the framing pane is displayed -> transmit light values
		/// </summary>
		public event EventHandler SegmentedLightValueChanged;
        /// <summary>
        /// Designer container, disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components;

        /* ............................................................... */

        /// <summary>
        /// Constructor.
        /// </summary>
		public LightControlPanel()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

            // Set transparency
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Set control language.
		/// </summary>
		public void SetLanguage()
		{
			// Labels depend on the parameters and device details that Init loads, so nothing
			// changes before Init has run.
			if(mManager == null) return;
			
			checkBoxAimerEnabled.Text = UIResources.GetString("cbAimerEnabled");

            radioButtonOff.Text = UIResources.GetString("rbOff");
            // The internal radio button reads "internal" when there is no illumination enumeration
            // or it offers Internal or On, and "enhanced" only when it offers Enhanced without
            // either of those. Otherwise its text is left as it was.
            if (illuminationParameter == null || illuminationParameter.Items2Val.Contains("Internal") || illuminationParameter.Items2Val.Contains("On"))
            {
                radioButtonInternal.Text = UIResources.GetString("rbInternal");
            }
            else if (illuminationParameter.Items2Val.Contains("Enhanced"))
            {
                radioButtonInternal.Text = UIResources.GetString("rbEnhanced");
            }

            radioButtonExternal.Text = UIResources.GetString("rbExternal");

            checkBoxInternal.Text = UIResources.GetString("rbInternal");
            checkBoxExternal.Text = UIResources.GetString("rbExternal");
			
			// Clearing first keeps repeated language switches from adding the four menu entries
			// twice.
			lightControl.ClearContextMenuItems();
            // The all-on, all-off, north-south and east-west entries are added only for single or
            // multi-light segmented illumination.
            if (mManager.DeviceDetails.InternalIlluminationType == DataManDeviceDetails.InternalIlluminationTypes.SingleLightSegmented ||
                mManager.DeviceDetails.InternalIlluminationType == DataManDeviceDetails.InternalIlluminationTypes.MultiLightSegmented)
			{
				lightControl.AddContextMenuItem(UIResources.GetString("btnAllOn"), allOnToolStripMenuItem_Click);
				lightControl.AddContextMenuItem(UIResources.GetString("btnAllOff"), allOffToolStripMenuItem_Click);

				lightControl.AddContextMenuItem(UIResources.GetString("BtnNS"), northsouthToolStripMenuItem_Click);
				lightControl.AddContextMenuItem(UIResources.GetString("btnEW"), eastwestToolStripMenuItem_Click);
			}
		}

		/// <summary>
		/// Create a TableViewIlluminationControlNode for the LightControl to easily switch between table and tree view in the tuning pane and image window.
		/// </summary>
		/// <returns></returns>
		public List<TableViewNode> GetTableViewNode_InternalLightControls()
		{
			// Wraps the light control's resources, translated labels, intensity parameter and
			// colour parameter in a single illumination node. Both parameters may be null when the
			// device lacks them.
			return new List<TableViewNode>
				{
					new TableViewIlluminationControlNode(
						new Control { Text = UIResources.GetString("gbIllumination") },
						_lightControlResources ,
						GetTranslationsForValueTreeEntries(),
						internalIntensityParameter,
						illuminationColorParameter)
				};
		}

		/// <summary>
		/// Create a TableViewEnumerationNode for the checkBoxAimerEnabled checkbox to easily switch between table and tree view in the tuning pane and image window.
		/// </summary>
		/// <returns></returns>
		public List<TableViewNode> GetTableViewNode_Aimer()
		{
			// Returns an empty list when the device has no target LED parameter, so callers add no
			// aimer row.
			var nodes = new List<TableViewNode>();

			if (targetLedParameter != null)
			{
				// Pairs the aimer checkbox with the target LED enumeration and the aimer states
				// that DeviceUtils reports as public for this device.
				TableViewNode node = new TableViewEnumerationNode(
					checkBoxAimerEnabled, targetLedParameter, DeviceUtils.GetPublicAimerStates(mManager.DeviceDetails)
            		);

				nodes.Add(node);
			}

			return nodes;
		}

		/// <summary>
		/// Create a TableViewEnumerationNode (illuminationParameter) for the radio button illumination selector combo box (if it exists).
		/// </summary>
		/// <returns></returns>
		public TableViewNode GetTableViewNode_IlluminatioSelectorCombo()
		{
			// Returns null when the device has no illumination enumeration, and callers must
			// handle that.
			if (illuminationParameter != null)
			{
				return new TableViewEnumerationNode(
					new Control { Text = UIResources.GetString("gbIllumination") }, illuminationParameter);
			}

			return null;
		}

		/// <summary>
		/// Create a TableViewBooleanNode (illuminationInternalParameter, illuminationExternalParameter or illuminationEnhancedParameter) for the external and internal checkboxes (if they exist).
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, TableViewNode> GetTableViewNode_IlluminatioSelectorCheckboxes()
		{
			// The dictionary holds zero, one or two entries, keyed by INTERNAL_KEY and
			// EXTERNAL_KEY.
			var nodes = new Dictionary<string, TableViewNode>();

			if (illuminationInternalParameter != null || illuminationEnhancedParameter != null)
			{
				BooleanParameter parameter = null;

				// The enhanced parameter wins over the internal one when both exist, matching the
				// double-duty choice in Init.
				if (illuminationEnhancedParameter != null)
				{
					parameter = illuminationEnhancedParameter;
				}
				else
				{
					parameter = illuminationInternalParameter;
				}

				nodes.Add(INTERNAL_KEY, new TableViewBooleanNode(new Control {Text = UIResources.GetString("cbEnabled")}, parameter));
			}

			if (illuminationExternalParameter != null)
			{
				nodes.Add(EXTERNAL_KEY, new TableViewBooleanNode(new Control { Text = UIResources.GetString("cbEnabled") }, illuminationExternalParameter));
			}
            
			return nodes;
		}

		/// <summary>
		/// Initialize the panel
		/// </summary>
		public void Init(ManagerBase manager)
		{
			// Handlers are added below without removing earlier ones, so UnInit must be called
			// before Init runs again with a manager.
			mManager = manager;
			
			/* clear parameter list */
			mContentParameters.Clear();
			
			/* get device dependent parameters */
			
			liveDisplayEnabledParameter = mManager.CurrentParameter(liveDisplayEnabledPathId) as BooleanParameter;
			
			// Each lookup uses an as-cast, so a parameter that is missing or of another type ends
			// up null and its control is hidden or skipped.
			diffuserParameter = manager.CurrentParameter(diffuserPathId) as BooleanParameter;
			illuminationColorParameter = manager.CurrentParameter(illuminationColorPathId) as DisplayParameter;
			
			// Without a target LED parameter the aimer checkbox is hidden and no aimer
			// subscription is made.
			targetLedParameter = DeviceUtils.GetTargetLedParameter(manager);
			if (targetLedParameter == null)
				checkBoxAimerEnabled.Visible = false;
			else
			{
				// Adding it to the content list lets SubscribeDependentParams and
				// paramToSubscribe_ValueChanged handle the aimer's Show and State expressions.
				mContentParameters.Add(targetLedParameter);

				checkBoxAimerEnabled.Visible = true;
				// Setting Checked fires checkBoxAimerEnabled_CheckedChanged, whose TryLock fails
				// while this scope holds the lock, so the value read from the device is not
				// written back.
				using (var l = _aimerEnabledParameterLock.TryLock())
				{
					if (l.Acquired)
						checkBoxAimerEnabled.Checked = DeviceUtils.GetAimerEnabledState(targetLedParameter);
				}

				targetLedParameter.ValueChanged += targetLedParameter_ValueChanged;
			}

            internalIntensityParameter = null;
            // The listed device IDs keep internal intensity under the bright-field intensity path;
            // other devices use the plain intensity path.
            if (mManager.IsDeviceIDOneOf(new DeviceID[] { DeviceID.DM9600, DeviceID.DM9600WI, DeviceID.DMR750 }))
            {
                // internal intensity for hardware with 3 intensity parameters
                internalIntensityParameter = manager.CurrentParameter(brightFieldInternalIntensityPathId) as IntegerParameter;
            }
            else
            {
                // internal intensity for other hardware
                internalIntensityParameter = manager.CurrentParameter(internalIntensityPathId) as IntegerParameter;
            }
			
			_lightControlResources = DeviceUtils.InitializeLightControl(manager);

            // Defaults let the light control initialize without an intensity parameter: a 0 to 1
            // range at full value 1.
            Double min = 0.0, max = 1.0, val = 1.0;
            if (internalIntensityParameter != null)
            {
                min = internalIntensityParameter.Min;
                max = internalIntensityParameter.Max;
                val = internalIntensityParameter.Value;
            }

            // An empty string is passed as the colour when the device has no illumination colour
            // parameter.
            lightControl.Initialize(_lightControlResources.BaseImagePath, _lightControlResources.AimerImagePath,
                _lightControlResources.ImageResourcePaths, illuminationColorParameter != null ? illuminationColorParameter.ValueString : "",
                val, min, max);

            // The picture is shown only when there are light parameters; the subscriptions below
            // are made only in this branch.
            if (_lightControlResources != null && _lightControlResources.LightParameters.Count > 0)
            {
                lightControl.Visible = true;

                // LightStatesChanged carries user clicks to the device, and each parameter's
                // ValueChanged brings device changes back, so both directions go through
                // UpdateLightControl.
                lightControl.LightStatesChanged += lightControl_LightStatesChanged;

                foreach (ContentParameter param in _lightControlResources.LightParameters.Values)
                {
                    param.ValueChanged += lightParam_ValueChanged;
                }

                if (internalIntensityParameter != null)
                {
                    internalIntensityParameter.ValueChanged += internalIntensityParameter_ValueChanged;
                }

                // Initially set the light control states based on the device parameters
                this.UpdateLightControl();
            }
            else
            {
                lightControl.Visible = false;
            }
            
			illuminationInternalParameter = manager.CurrentParameter(illuminationInternalPathId) as BooleanParameter;
			illuminationEnhancedParameter = manager.CurrentParameter(illuminationEnhancedPathId) as BooleanParameter;
			// Internal and enhanced illumination share checkBoxInternal; with neither present the
			// checkbox is hidden.
			if (illuminationInternalParameter == null && illuminationEnhancedParameter == null)
				checkBoxInternal.Visible = false;
			else
			{
				// When both exist, the enhanced parameter supplies the initial checkbox state and
				// is added to the content list.
				BooleanParameter doubleDutyParameter = null;
				if (illuminationEnhancedParameter != null)
				{
					doubleDutyParameter = illuminationEnhancedParameter;
				}
				else
				{
					doubleDutyParameter = illuminationInternalParameter;
				}
				
				checkBoxInternal.Visible = true;
				checkBoxInternal.Checked = doubleDutyParameter.Value;
				mContentParameters.Add(doubleDutyParameter);

                // The change subscription goes to the internal parameter when it exists; the
                // enhanced parameter is subscribed only when there is no internal one.
                if (illuminationInternalParameter != null)
                    illuminationInternalParameter.ValueChanged += illuminationInternalParameter_ValueChanged;
                else
                    illuminationEnhancedParameter.ValueChanged += illuminationEnhancedParameter_ValueChanged;
			}
			
			illuminationExternalParameter = manager.CurrentParameter(illuminationExternalPathId) as BooleanParameter;
			if (illuminationExternalParameter == null)
				checkBoxExternal.Visible = false;
			else
			{
				checkBoxExternal.Visible = true;
				checkBoxExternal.Checked = illuminationExternalParameter.Value;
				mContentParameters.Add(illuminationExternalParameter);

                illuminationExternalParameter.ValueChanged += illuminationExternalParameter_ValueChanged;
			}

			// The radio buttons start hidden; the block below shows them only on devices without
			// the internal, external or enhanced checkboxes and without single-light segmented
			// illumination.
			radioButtonInternal.Visible = false;
			radioButtonExternal.Visible = false;
			radioButtonOff.Visible = false;
			
			directParameter = manager.CurrentParameter(directPathId) as BooleanParameter;
			illuminationParameter = manager.CurrentParameter(illuminationPathId) as EnumerationParameter;
			
		    // These flags keep each handler attached once, even though the external, internal and
		    // off branches can each reach the same parameter.
		    var enumSubscribed = false;
		    var directSubscribed = false;

            if (illuminationInternalParameter == null && illuminationExternalParameter == null && illuminationEnhancedParameter == null &&
                mManager.DeviceDetails.InternalIlluminationType != DataManDeviceDetails.InternalIlluminationTypes.SingleLightSegmented)
			{
				
                // External illumination is offered only through the illumination enumeration, and
                // not on devices whose internal illumination type is None.
                if (illuminationParameter == null || mManager.DeviceDetails.InternalIlluminationType == DataManDeviceDetails.InternalIlluminationTypes.None)
				{
					radioButtonExternal.Visible = false;
				}
				else
				{
					radioButtonExternal.Visible = true;
					// The radio state comes from the enumeration's text value, so "External" is
					// the only match.
					radioButtonExternal.Checked = illuminationParameter.ValueDescription == "External";
					mContentParameters.Add(illuminationParameter);
                    if (!enumSubscribed)
                        illuminationParameter.ValueChanged += illuminationParameter_ValueChanged;
                    enumSubscribed = true;
				}

                if (directParameter == null && illuminationParameter == null)
				{
					radioButtonInternal.Visible = false;
				}
				else
				{
					radioButtonInternal.Visible = true;
                    // A direct brightfield parameter turns the internal light on or off and is
                    // preferred over the enumeration.
                    if (directParameter != null)
				    { //Simply turning illumination on or off
				        radioButtonInternal.Checked = directParameter.Value;
				        mContentParameters.Add(directParameter);
                        if (!directSubscribed)
                            directParameter.ValueChanged += directParameter_ValueChanged;
                        directSubscribed = true;
				    }
                    else
				    { //If illumination has Enh, Int and/or During-Trig as items, split out the items so they can be set as a group with the parameter radioButtonInternal
				        // Items are checked in the order During trigger, Internal, Enhanced, and
				        // the first item the enumeration offers decides which value counts as
				        // internal. For example, a device offering both Internal and Enhanced
				        // treats only "Internal" as checked.
				        if (illuminationParameter.Items2Val.Contains("During trigger"))
				        {
				            radioButtonInternal.Checked = illuminationParameter.ValueDescription == "During trigger";
				        }
                        else if (illuminationParameter.Items2Val.Contains("Internal"))
                        {
                            radioButtonInternal.Checked = illuminationParameter.ValueDescription == "Internal";
                        }
				        else if (illuminationParameter.Items2Val.Contains("Enhanced"))
				        {
                            radioButtonInternal.Checked = illuminationParameter.ValueDescription == "Enhanced";
				        }

				        mContentParameters.Add(illuminationParameter);
				        if (!enumSubscribed) 
				            illuminationParameter.ValueChanged += illuminationParameter_ValueChanged;
				        enumSubscribed = true;
				    }
				}

                if (directParameter == null && illuminationParameter == null)
				{
					radioButtonOff.Visible = false;
				}
				else
				{
					radioButtonOff.Visible = true;
                    if (directParameter != null)
				    { //Simply turning illumination on or off
				        // Off is the inverse of the direct parameter, so exactly one of off and
				        // internal is checked when both are driven by it.
				        radioButtonOff.Checked = !directParameter.Value;
				        mContentParameters.Add(directParameter);
				        if (!directSubscribed)
                            directParameter.ValueChanged += directParameter_ValueChanged;
				        directSubscribed = true;
				    }
                    else
				    {
				        // Only the "Off" value checks this radio button.
				        radioButtonOff.Checked = illuminationParameter.ValueDescription == "Off";
				        mContentParameters.Add(illuminationParameter);
                        if (!enumSubscribed)
				            illuminationParameter.ValueChanged += illuminationParameter_ValueChanged;
				        enumSubscribed = true;
				    }
				}
			}

		    /* reserve controls */
			reserveOutForExtIlluParameter = new BooleanParameter[maxNumOutputs];
			Array.Clear(reserveOutForExtIlluParameter, 0, maxNumOutputs);
		
            // The scan stops at the first output index without a parameter. For example, a device
            // exposing outputs 0 and 1 fills two slots and leaves slots 2 to 7 null, which later
            // loops also treat as the end.
            for (int i = 0; i < maxNumOutputs; i++)
            {
                string path = String.Format(reserveOutForExtIlluPathId, i);
                reserveOutForExtIlluParameter[i] = manager.CurrentParameter(path) as BooleanParameter;
                if (reserveOutForExtIlluParameter[i] == null)
                    break;
                reserveOutForExtIlluParameter[i].ValueChanged += reserveForExtIlluParameter_ValueChanged;
            }

			/* subscribe to IO module event: during param load this function was called before the param received the info how many outputs are available */
			ioModuleParameter = manager.CurrentParameter(ioModulePathId) as EnumerationParameter;
			// During parameter load the output count is not yet known, so IO module changes re-run
			// UpdateExternalIlluminationEnabled.
			if (ioModuleParameter != null)
			{
				PaneUtils.InitEnumeration(ioModuleParameter);
				ioModuleParameter.ValueChanged += ioModuleParameter_ValueChanged;
			}
			
			/* enable or disable external select radio button respectively checkBoxExternal */
			UpdateExternalIlluminationEnabled();
			
			/* subscribe to parameter changed events to update the panel accordingly */
			
			illuminationUpdateWorker = null;
			// Subscribing last lets the initial paramToSubscribe_ValueChanged call see every
			// parameter found above.
			SubscribeDependentParams();
		}

	    /// <summary>
	    /// Copies the device's intensity limits and value into the light control before refreshing
	    /// segment states, so the range is updated before the value.
	    /// </summary>
	    private void internalIntensityParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
	    {
            lightControl.IntensityLower = internalIntensityParameter.Min;
            lightControl.IntensityUpper = internalIntensityParameter.Max;
            lightControl.Intensity = internalIntensityParameter.Value;
	        UpdateLightControl();
	    }

	    /// <summary>
	    /// Rebuilds the full state map on every call rather than applying only the change.
	    /// </summary>
	    private void UpdateLightControl()
	    {
            var states = new Dictionary<string, bool>();
            foreach (var param in _lightControlResources.LightParameters.Values) // Get the states of the parameters
            {
                // Boolean light parameters map directly; enumeration light parameters count as on
                // only when their text value is "Internal". Other parameter types are left out of
                // the map.
                if (param is BooleanParameter)
                {
                    states.Add(param.ParameterPathIdentifier, (param as BooleanParameter).Value);
                }
                else if (param is EnumerationParameter)
                {
                    states.Add(param.ParameterPathIdentifier, (param as EnumerationParameter).ValueDescription == "Internal");
                }
            }

            // The aimer shares the map under LightControl.AimerKey, so the picture also shows the
            // aimer state.
            if (targetLedParameter != null) // Get the aimer state 
                states.Add(LightControl.AimerKey, DeviceUtils.GetAimerEnabledState(targetLedParameter));

            lightControl.UpdateLightStates(states); // Deploy the states to the control
	    }

	    /// <summary>
	    /// Writes each changed segment back to its parameter; the aimer key goes through
	    /// DeviceUtils instead of a parameter value.
	    /// </summary>
	    private void lightControl_LightStatesChanged(object sender, LightControl.LightStatesChangedEventArgs e)
	    { 
            bool triggerSnap = false;
            foreach (KeyValuePair<string, bool> change in e.UpdatedLightStates)
            {
                var param = _lightControlResources.LightParameters[change.Key];

                if (change.Key == LightControl.AimerKey)
                {
                    DeviceUtils.SetAimerEnabledState(mManager.DeviceDetails, targetLedParameter, change.Value);
                }
                else
                {
                    if (param is BooleanParameter)
                    {
                        (param as BooleanParameter).Value = change.Value;
                    }
                    else if (param is EnumerationParameter)
                    {
                        // An enumeration segment turned on takes its "Internal" value and one
                        // turned off takes its "Off" value. When the needed item is missing, the
                        // parameter is left unchanged.
                        if (change.Value) // 1
                        {
                            if((param as EnumerationParameter).Items2Val.ContainsKey("Internal"))
                                (param as EnumerationParameter).Value = (int)(param as EnumerationParameter).Items2Val["Internal"];
                        }
                        else // 0
                        {
                            if ((param as EnumerationParameter).Items2Val.ContainsKey("Off"))
                                (param as EnumerationParameter).Value = (int)(param as EnumerationParameter).Items2Val["Off"];
                        }
                    }

                    // Only segment changes request a fresh frame; an aimer-only change does not.
                    triggerSnap = true;
                }
            }

            // While tuning is active no forced live frame is requested.
            if (triggerSnap && mManager != null && !mManager.TuningActive)
            {
                GetLiveStreamFrameForced();
            }
	    }

	    /// <summary>
	    /// Any light parameter change rebuilds the whole picture state through UpdateLightControl.
	    /// </summary>
	    private void lightParam_ValueChanged(object sender, ParameterValueChangedEventArgs e)
	    {
            UpdateLightControl();
	    }
		
		/// <summary>
		/// Unsubscribe from parameter changed events.
		/// </summary>
		public void UnInit()
		{
			// Each detach below is guarded by the same null checks that decided the subscription
			// in Init, and an exception is logged rather than thrown.
			try
			{
				// unsubscribe from param change events
				
				if (illuminationParameter != null)
					illuminationParameter.ValueChanged -= illuminationParameter_ValueChanged;
				
				if (illuminationInternalParameter != null)
					illuminationInternalParameter.ValueChanged -= illuminationInternalParameter_ValueChanged;
				
				if (illuminationExternalParameter != null)
					illuminationExternalParameter.ValueChanged -= illuminationExternalParameter_ValueChanged;
				
				if (illuminationEnhancedParameter != null)
					illuminationEnhancedParameter.ValueChanged -= illuminationEnhancedParameter_ValueChanged;
				
				for (int i = 0; i < maxNumOutputs; i++)
				{
					if (reserveOutForExtIlluParameter != null && reserveOutForExtIlluParameter[i] != null)
						reserveOutForExtIlluParameter[i].ValueChanged -= reserveForExtIlluParameter_ValueChanged;
				}
				
				if (ioModuleParameter != null)
					ioModuleParameter.ValueChanged -= ioModuleParameter_ValueChanged;
				
				if (targetLedParameter != null)
					targetLedParameter.ValueChanged -= targetLedParameter_ValueChanged;
				
				if (directParameter != null)
					directParameter.ValueChanged -= directParameter_ValueChanged;

				// Detaching from the light control and its parameters mirrors the subscriptions
				// made in Init when light parameters exist.
				lightControl.LightStatesChanged -= lightControl_LightStatesChanged;
				if (_lightControlResources != null)
				{
					foreach (ContentParameter param in _lightControlResources.LightParameters.Values)
						param.ValueChanged -= lightParam_ValueChanged;
				}
				if (internalIntensityParameter != null)
					internalIntensityParameter.ValueChanged -= internalIntensityParameter_ValueChanged;

                // This runs while mManager is still set, because the dependency lookup needs it;
                // the finally block clears the manager afterwards.
                UnSubscribeDependentParams();
			}
			catch (Exception ex)
			{
				Debug.print(this, 2, ex);
			}
			finally
			{
				// Clearing the manager makes later change events return early in the handlers that
				// check it.
				mManager = null;
				if (doUpdateDisplay != null)	// Free thread
					doUpdateDisplay.Set();
			}
		}

		/// <summary>
		/// Subscribe to tuning parameters, when the pane is active.
		/// </summary>
		private void SubscribeTuningDependentParams(bool subscribe)
		{
			// Uses ContentParameters, so the light parameters are included along with the checkbox
			// and radio parameters.
			foreach (ContentParameter param in ContentParameters)
			{
				if (param != null)
				{
					// do not subscribe on:
					if (param.ParameterPathIdentifier == targetLedPathId) continue;	//	- target led
					// Target LED and target aimer changes never invalidate tuning data.
					if (param.ParameterPathIdentifier == targetAimerPathId) continue;	//	- target aimer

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
		/// Subscribe to all parameters which determine 'Show' or 'State' of the pane.
		/// </summary>
		private void SubscribeDependentParams()
		{
			// For each content parameter, the parameters its Show and State expressions read are
			// subscribed, so a change to any of them re-evaluates visibility and enabled state.
			foreach (ContentParameter param in mContentParameters) // subscribe changes to above expression parameters
			{
				if (param == null) continue;

                var dependers = mManager.ExpressionDependsOn(param.Show, param);
                // Uniting the Show and State dependencies means a parameter used in both
                // expressions is subscribed once per content parameter.
                dependers.UnionWith(mManager.ExpressionDependsOn(param.State, param));
                foreach (ContentParameter p in dependers)
                {
                    if (p != null)
                    {
                        p.ValueChanged += paramToSubscribe_ValueChanged;
                    }
                }
			}
			// An explicit call sets initial visibility and enabled states without waiting for a
			// change.
			paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
			SubscribeTuningDependentParams(true);
		}

        /// <summary>
        /// Unsubscribe all parameters which determine 'Show' or 'State' of the pane.
        /// </summary>
        private void UnSubscribeDependentParams()
        {

            // Recomputes the same dependency sets as SubscribeDependentParams, so it needs the
            // manager and the same content list.
            foreach (ContentParameter param in mContentParameters)
            {

                // A failure on one parameter is logged and does not stop the others from being
                // detached.
                try
                {
                    if (param == null) continue;

                    var dependers = mManager.ExpressionDependsOn(param.Show, param);
                    dependers.UnionWith(mManager.ExpressionDependsOn(param.State, param));
                    foreach (ContentParameter p in dependers)
                    {
                        if (p != null)
                        {
                            p.ValueChanged -= paramToSubscribe_ValueChanged;
                        }
                    }

                
                }
                catch (Exception ex)
                {
                    // this is hack to prevent the exception
                    Debug.print(this, 1, ex);
                }
            }

            // Tuning handlers are detached last, mirroring the order in SubscribeDependentParams.
            SubscribeTuningDependentParams(false);
        }

		/// <summary>
		/// Handlers detach themselves so the reused worker does not call them twice on its next
		/// run.
		/// </summary>
		private void illuminationUpdateWorker_Completed(object sender, EventArgs e)
		{
			illuminationUpdateWorker.Completed -= illuminationUpdateWorker_Completed;
			illuminationUpdateWorker.Failed -= illuminationUpdateWorker_Failed;
			// SegmentedLightValueChanged is raised only after the worker has transmitted the
			// batch.
			OnSegmentedLightValueChanged(EventArgs.Empty);
		}

		/// <summary>
		/// A failed batch is only logged and does not raise SegmentedLightValueChanged.
		/// </summary>
		private void illuminationUpdateWorker_Failed(object sender, TaskMessageArgs e)
		{
			illuminationUpdateWorker.Completed -= illuminationUpdateWorker_Completed;
			illuminationUpdateWorker.Failed -= illuminationUpdateWorker_Failed;

			Debug.print(sender, 3, e.Message);
		}

		private void UpdateDisplayThread()
		{
			while (mManager != null && doUpdateDisplay != null)
			{
				bool retval = doUpdateDisplay.WaitOne();
				if (retval && mManager != null)
				{
					doUpdateDisplay.Reset();
					// illumination point of control
					if (illuminationParameter != null)
					{
                        if (mManager.IsDeviceIDOneOf(new DeviceID[] { DeviceID.DM9600, DeviceID.DM9600WI, DeviceID.DMR750 }))
                        {
                            if (radioButtonOff.Checked && illuminationParameter.Items2Val.Contains("Off"))
                            {  
                                illuminationParameter.Value = (int)illuminationParameter.Items2Val["Off"];
                            }else if (radioButtonInternal.Checked && illuminationParameter.Items2Val.Contains("During trigger"))
                            {
                                illuminationParameter.Value = (int)illuminationParameter.Items2Val["During trigger"];
                            }
                        }
                        else
                        {
						if (radioButtonOff.Checked && illuminationParameter.Items2Val.Contains("Off"))
						{  
							illuminationParameter.Value = (int)illuminationParameter.Items2Val["Off"];
						}
						else if (radioButtonInternal.Checked && illuminationParameter.Items2Val.Contains("Internal"))
						{
							illuminationParameter.Value = (int)illuminationParameter.Items2Val["Internal"];
						}
                        else if (radioButtonInternal.Checked && illuminationParameter.Items2Val.Contains("Enhanced"))
                        {
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["Enhanced"];
                        }
						else if (radioButtonExternal.Checked && illuminationParameter.Items2Val.Contains("External"))
						{
							illuminationParameter.Value = (int)illuminationParameter.Items2Val["External"];
						}
                        }
					}
				}
			}
		}

		/// <summary>
		/// Get or sets a value indicating whether this <see cref="LightControlPanel"/> is active.
		/// </summary>
		/// <value>
		/// <c>true</c> if active; otherwise, <c>false</c>.
		/// </value>
		public bool Active
		{
			get
			{
				return active;
			}
			set
			{
				active = value;
				checkBoxAimerEnabled.Enabled = value;
			}
		}

        /// <summary>
        /// Each key of desiredStates is a target value and its array lists lowercase direction
        /// words. A light parameter whose path contains one of the words, ignoring case, gets that
        /// value. For example, the north-south action sets "/Camera/North" and "/Camera/South" to
        /// true and "/Camera/East" and "/Camera/West" to false.
        /// </summary>
        private void ContextMenuLightControl(Dictionary<bool, string[]> desiredStates)
        {
            var lightParams = new ContentParameterCollection();
            // Values are set inside this scope and collected, then sent together through the
            // update worker below.
            using (new AutoTransmitParameterDisabler(mManager))
            {
                foreach (BooleanParameter param in _lightControlResources.LightParameters.Values)
                {
                    foreach(var kvp in desiredStates)
                    {
                        foreach (var desc in kvp.Value)
                        {
                            if (param.ParameterPathIdentifier.ToLower().Contains(desc.ToLower()))
                            {
                                param.Value = kvp.Key;
                                lightParams.Add(param);

                                // The break stops checking further words for the current state
                                // only; the next desired state is still tried.
                                break;
                            }
                        }
                    }
                }
            }

            // Nothing is sent when no light parameter path matched any word.
            if (lightParams.Count > 0)
            {
                if (illuminationUpdateWorker == null)
                {
                    illuminationUpdateWorker = mManager.GetParameterValueUpdateWorkerM(lightParams, false);
                }

                // Removing before adding keeps each handler attached once across repeated menu
                // actions.
                illuminationUpdateWorker.Completed -= illuminationUpdateWorker_Completed;
                illuminationUpdateWorker.Failed -= illuminationUpdateWorker_Failed;
                illuminationUpdateWorker.Completed += illuminationUpdateWorker_Completed;
                illuminationUpdateWorker.Failed += illuminationUpdateWorker_Failed;

                illuminationUpdateWorker.StartWorker();
            }
        }

		/// <summary>
		/// Maps parameter paths to localized labels for the table-view illumination node; paths
		/// absent on a device have no effect.
		/// </summary>
		private Dictionary<string, string> GetTranslationsForValueTreeEntries()
		{
			return
				new Dictionary<string, string>
				{
					{ directPathId, UIResources.GetString("cbEnabled") },
					{ @"/Camera/South", UIResources.GetString("cbS") },
					{ @"/Camera/West", UIResources.GetString("cbW") },
					{ @"/Camera/North", UIResources.GetString("cbN") },
					{ @"/Camera/East", UIResources.GetString("cbE") },
					{ diffuserPathId, UIResources.GetString("cbDiffuseBrightField") },
					{ "/Camera/Brightfield Inside South", UIResources.GetString("IllumInnerSouth") },
					{ "/Camera/Brightfield Inside West", UIResources.GetString("IllumInnerWest") },
					{ "/Camera/Brightfield Inside North", UIResources.GetString("IllumInnerNorth") },
					{ "/Camera/Brightfield Inside East", UIResources.GetString("IllumInnerEast") },
					{ "/Camera/Brightfield Outside South", UIResources.GetString("IllumOuterSouth") },
					{ "/Camera/Brightfield Outside West", UIResources.GetString("IllumOuterWest") },
					{ "/Camera/Brightfield Outside North", UIResources.GetString("IllumOuterNorth") },
					{ "/Camera/Brightfield Outside East", UIResources.GetString("IllumOuterEast") },
					{ illuminationExternalPathId, UIResources.GetString("rbExternal") },
					{ illuminationInternalPathId, UIResources.GetString("rbInternal") },
					{ illuminationPathId, UIResources.GetString("gbIllumination") }
				};
		}

		/// <summary>
		/// A Parameter that is relevant for the pane has changed on device while the pane is active.
		/// Parameter values get updated and device validates the new parameter values.
		/// </summary>
		private void tuningDependentParamToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{//must not be called during load (new device, invalidates tuning data) which happens is SwitchToManager() which is part of tuning
			// Nothing happens when no tuning pane exists.
			if (PaneManager.TuningPane != null)
			{
				ContentParameter param = sender as ContentParameter;
				if (param != null)
				{
					// The tuning pane is told which parameter changed, so its tuning data can be
					// marked invalid.
					PaneManager.TuningPane.TuningInvalid(param);
				}
			}
		}

		/// <summary>
		/// External illumination is enabled, when at least one of the digital outputs is reserved for external illumination
		/// </summary>
		private bool IsExternalIlluminationReserved()
		{
			// Returns true when a qualifying reserve output is set, or when no reserve output
			// qualifies at all.
			bool isIlluminationReserved = false;
			bool internalIlluminationGuiSelected = true;
			// An output whose Show expression depends on the IO module counts only when the module
			// is "Expansion".
			bool addonIsExpansion = ioModuleParameter != null && ioModuleParameter.ValueDescription == "Expansion";
			// additional conidition 'addon is expansion' since add on data base can contain several outputs which are not real.

			for (int i = 0; i < maxNumOutputs; i++)
			{
				if (reserveOutForExtIlluParameter[i] == null) 
					break;					// no more parameters available 

				HashSet<ContentParameter> showList = mManager.ExpressionDependsOn(reserveOutForExtIlluParameter[i].Show, reserveOutForExtIlluParameter[i]);
				// Qualifying outputs are those whose Show expression does not read the IO module,
				// or any output when the add-on is an expansion.
				bool showDependsOnIoModule = showList.Contains(ioModuleParameter);
				if (!showDependsOnIoModule || addonIsExpansion)
				{
					// Seeing one qualifying output drops the no-output fallback. For example, with
					// outputs 0 and 1 qualifying, values false and true give true, and false and
					// false give false.
					internalIlluminationGuiSelected = false;
					isIlluminationReserved = isIlluminationReserved || reserveOutForExtIlluParameter[i].Value;
				}
			}

			// With no qualifying output, such as an IO-module-dependent output without an
			// expansion, the result is true.
			isIlluminationReserved = isIlluminationReserved || internalIlluminationGuiSelected;

			return isIlluminationReserved;
		}

		/// <summary>
		/// Called, when an expression parameter changed its value: needed to update this pane
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Events arriving after UnInit, or before Init, are ignored.
			if (mManager == null) return;

            // Radio button visibility is recomputed only under the same device condition that made
            // Init create the radio buttons.
            if (illuminationInternalParameter == null && illuminationExternalParameter == null && illuminationEnhancedParameter == null &&
                mManager.DeviceDetails.InternalIlluminationType != DataManDeviceDetails.InternalIlluminationTypes.SingleLightSegmented)
			{
				if (illuminationParameter != null)
				{
					if (illuminationParameter.Items2Val.Contains("Off"))
					{
						radioButtonOff.Visible = mManager.EvaluateExpression(illuminationParameter.Show, illuminationParameter);
					}
					if (illuminationParameter.Items2Val.Contains("Internal"))
					{
						// Internal visibility also needs the item's own Show flag. When the
						// enumeration also offers Enhanced, the Enhanced check below overrides
						// this result.
						radioButtonInternal.Visible = mManager.EvaluateExpression(illuminationParameter.Show, illuminationParameter) && illuminationParameter.Item2Show["Internal"];
					}
                    if (illuminationParameter.Items2Val.Contains("Enhanced"))
                    {
                        radioButtonInternal.Visible = mManager.EvaluateExpression(illuminationParameter.Show, illuminationParameter) && illuminationParameter.Item2Show["Enhanced"];
                    }
					/*no need to set visibility of radioButtonExternal as its visibility is decided 
					 *by the existence of illuminationParameter. */
					radioButtonOff.Enabled = radioButtonInternal.Enabled = mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
					
					// The external radio button needs both a reserved output and an enabled
					// illumination State expression.
					bool isIlluminationReserved = IsExternalIlluminationReserved();
					// additional check: different devices have different ways of OUT pin control. Here checked for DM8500
					if (illuminationParameter != null)
					{
						isIlluminationReserved = isIlluminationReserved && mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
					}
					radioButtonExternal.Enabled = isIlluminationReserved;
				}
				else if (directParameter != null)
				{
                    // Off and internal follow the direct parameter's Show and State only on the
                    // listed device IDs.
                    if (mManager.IsDeviceIDOneOf(new DeviceID[] { DeviceID.DM9600, DeviceID.DM9600WI, DeviceID.DMR750 }))
                    {
                        radioButtonOff.Visible = radioButtonInternal.Visible =
                            mManager.EvaluateExpression(directParameter.Show, directParameter);
                        radioButtonOff.Enabled = radioButtonInternal.Enabled =
                            mManager.EvaluateExpression(directParameter.State, directParameter);
                    }
				}
			}
			
			// The enhanced check runs after this one, so when both internal and enhanced
			// parameters exist, the enhanced expressions decide checkBoxInternal.
			if (illuminationInternalParameter != null)
			{
				checkBoxInternal.Visible = mManager.EvaluateExpression(illuminationInternalParameter.Show, illuminationInternalParameter);
				checkBoxInternal.Enabled = mManager.EvaluateExpression(illuminationInternalParameter.State, illuminationInternalParameter);
			}

			if (illuminationExternalParameter != null)
			{
				checkBoxExternal.Visible = mManager.EvaluateExpression(illuminationExternalParameter.Show, illuminationExternalParameter);
				checkBoxExternal.Enabled = mManager.EvaluateExpression(illuminationExternalParameter.State, illuminationExternalParameter);
			}
			
			if (illuminationEnhancedParameter != null)
			{
				checkBoxInternal.Visible = mManager.EvaluateExpression(illuminationEnhancedParameter.Show, illuminationEnhancedParameter);
				checkBoxInternal.Enabled = mManager.EvaluateExpression(illuminationEnhancedParameter.State, illuminationEnhancedParameter);
			}

			// The aimer checkbox follows the target LED parameter's Show and State expressions.
			if (targetLedParameter != null)
			{
				checkBoxAimerEnabled.Visible = mManager.EvaluateExpression(targetLedParameter.Show, targetLedParameter);
				checkBoxAimerEnabled.Enabled = mManager.EvaluateExpression(targetLedParameter.State, targetLedParameter);
			}
		}

		/// <summary>
		/// Light selection radio button changed
		/// </summary>
		private void illuminationParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Checking one radio button fires radioButtonOffInternalExternal_CheckedChanged, which
			// may write the enumeration again. An unknown value unchecks all three radio buttons.
			switch (illuminationParameter.ValueDescription)
			{
				case "Off":
					radioButtonOff.Checked = true;
					break;
				case "Internal":
				case "Enhanced":
				case "During trigger":
					radioButtonInternal.Checked = true;
					break;
				case "External":
					radioButtonExternal.Checked = true;
					break;
				default:
					radioButtonOff.Checked = radioButtonInternal.Checked = radioButtonExternal.Checked = false;
					break;
			}
		}

		/// <summary>
		/// Internal illumination checkbox changed.
		/// </summary>
		private void illuminationInternalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Setting Checked fires checkBoxInternal_CheckedChanged, which writes the same value
			// back to the parameter.
			checkBoxInternal.Checked = illuminationInternalParameter.Value;
		}

		/// <summary>
		/// External illumination checkbox changed.
		/// </summary>
		private void illuminationExternalParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Setting Checked fires checkBoxExternal_CheckedChanged, which writes the same value
			// back to the parameter.
			checkBoxExternal.Checked = illuminationExternalParameter.Value;
		}

        /// <summary>
        /// Light selection radio button changed.
        /// </summary>
        private void illuminationEnhancedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Mirrors the enhanced parameter into the shared internal checkbox.
            checkBoxInternal.Checked = illuminationEnhancedParameter.Value;
        }

		/// <summary>
		/// Aimer checkbox changed.
		/// </summary>
		private void targetLedParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
				// TryLock keeps this update from echoing back through
				// checkBoxAimerEnabled_CheckedChanged.
				using (var l = _aimerEnabledParameterLock.TryLock())
				{
					if (l.Acquired)
						checkBoxAimerEnabled.Checked = DeviceUtils.GetAimerEnabledState(targetLedParameter);
				}

			// The aimer state is also drawn in the light picture, so the picture is refreshed.
			this.UpdateLightControl();
		}

		/// <summary>
		/// Called when the Reserve Out {x} For External Illumination changed its value.
		/// </summary>
		private void UpdateExternalIlluminationEnabled()
		{
			// With an illumination enumeration, the external radio button's enabled state is
			// derived here. Otherwise only the external checkbox follows its State expression.
			bool isIlluminationReserved = IsExternalIlluminationReserved();
			// additional check: different devices have different ways of OUT pin control. Here checked for DM8500
			if (illuminationParameter != null)
			{
				isIlluminationReserved = isIlluminationReserved && mManager.EvaluateExpression(illuminationParameter.State, illuminationParameter);
                radioButtonExternal.Enabled = isIlluminationReserved;
            }
            else if (illuminationExternalParameter != null)
			{
				checkBoxExternal.Enabled = mManager.EvaluateExpression(illuminationExternalParameter.State, illuminationExternalParameter);
			}
		}

		 /// <summary>
		 /// One of the reserve out for external illumination parameter changed its value.
		 /// </summary>
		private void reserveForExtIlluParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Any reserve output change can change whether external illumination qualifies.
			UpdateExternalIlluminationEnabled();
		}

		/// <summary>
		/// IO Module changed its value.
		/// </summary>
		private void ioModuleParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The IO module value decides which reserve outputs qualify in
			// IsExternalIlluminationReserved.
			UpdateExternalIlluminationEnabled();
		}

		/*
		 * transmit segmented light parameter
		 */

		private void OnSegmentedLightValueChanged(EventArgs e)
		{
			// No event is raised when there are no subscribers.
			if(SegmentedLightValueChanged != null)
			{
				SegmentedLightValueChanged(this, e);
			}
		}

		private void segmentedLight_ValueTransmitComplete(object sender, EventArgs e)
		{
			OnSegmentedLightValueChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Parameter direct changed its value.
		/// </summary>
		private void directParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// The visible off and internal radio buttons follow the on or off value of the direct
			// parameter, and a visible external radio button is cleared.
			if(radioButtonOff.Visible)
				radioButtonOff.Checked = !directParameter.Value;
			// The direct parameter has no external state, so a visible external radio button is
			// cleared.
			if(radioButtonExternal.Visible)
				radioButtonExternal.Checked = false;
			if(radioButtonInternal.Visible)
				radioButtonInternal.Checked = directParameter.Value;
		}
		
		/// <summary>
		/// Gets the live stream frame forced.
		/// </summary>
		private void GetLiveStreamFrameForced()
		{
			// A forced frame is requested only when the panel is visible, initialized and the
			// device has the live-display input parameter.
			if (this.Visible && mManager != null && liveDisplayEnabledParameter != null)
			{
				var worker = mManager.GetLiveStreamFrameWorker(true, true);
				((WorkerThreadBase)worker).StartWorker();
			}
		}

		/// <summary>
		/// Shared by all three radio buttons. Only the button being checked acts, so the uncheck
		/// event of the previous button is ignored.
		/// </summary>
		private void radioButtonOffInternalExternal_CheckedChanged(object sender, System.EventArgs e)
		{
			if (sender is RadioButton && (sender as RadioButton).Checked)
			{
                if (sender == radioButtonExternal)
                {
                    // External is written only when the enumeration offers that item.
                    if (illuminationParameter.Items2Val.Contains("External"))
                    {
                        illuminationParameter.Value = (int)illuminationParameter.Items2Val["External"];
                    }
                }
                else if (sender == radioButtonInternal)
                {
                    // With a direct parameter, internal simply means on; otherwise an
                    // internal-type enumeration item is chosen.
                    if (directParameter != null)
                    {
                        directParameter.Value = true;
                    }
                    else
                    {
                        radioButtonInternal.Checked = (illuminationParameter.ValueDescription == "Internal" || illuminationParameter.ValueDescription == "Enhanced" || illuminationParameter.ValueDescription == "During trigger");
                        // During trigger is preferred over Internal, and Internal over Enhanced,
                        // matching the priority used in Init.
                        if (illuminationParameter.Items2Val.Contains("During trigger"))
                        { //Check first because illum can have either settable option.
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["During trigger"];
                        }
                        else if (illuminationParameter.Items2Val.Contains("Internal"))
                        {
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["Internal"];
                        }
                        else if (illuminationParameter.Items2Val.Contains("Enhanced"))
                        {
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["Enhanced"];
                        }
                    }
                }
                else if (sender == radioButtonOff)
                {
                    // With a direct parameter, off means false; otherwise the enumeration's "Off"
                    // item is written when it exists.
                    if (directParameter != null)
                    {
                        directParameter.Value = false;
                    }
                    else
                    {
                        if (illuminationParameter.Items2Val.Contains("Off"))
                        {
                            illuminationParameter.Value = (int)illuminationParameter.Items2Val["Off"];
                        }
                    }
                }
			}
		}

		/// <summary>
		/// TryLock fails while an update from the device holds the lock, so only user changes are
		/// sent to the device.
		/// </summary>
		private void checkBoxAimerEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			using (var l = _aimerEnabledParameterLock.TryLock())
			{
				if (l.Acquired)
					DeviceUtils.SetAimerEnabledState(mManager.DeviceDetails, targetLedParameter, checkBoxAimerEnabled.Checked);
			}
		}

		private void checkBoxExternal_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writes the checkbox state to the external illumination parameter.
			illuminationExternalParameter.Value = checkBoxExternal.Checked;
		}

		private void checkBoxInternal_CheckedChanged(object sender, System.EventArgs e)
		{
            // Internal is written when present and enhanced otherwise, so one checkbox drives
            // whichever parameter the device has.
            if (illuminationInternalParameter != null)
            {
                illuminationInternalParameter.Value = checkBoxInternal.Checked;
            }
            else if (illuminationEnhancedParameter != null)
            {
                illuminationEnhancedParameter.Value = checkBoxInternal.Checked;
            }
		}

		private void allOnToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Every light parameter whose path mentions any of the four directions is switched on.
			Dictionary<bool, string[]> stateList = new Dictionary<bool, string[]>()
			{
				{true, new []{"north", "south", "east", "west"}}
			};
			
			this.ContextMenuLightControl(stateList);
		}

		private void allOffToolStripMenuItem_Click(object sender, EventArgs e)
		{ 
			// Every light parameter whose path mentions any of the four directions is switched
			// off.
			Dictionary<bool, string[]> stateList = new Dictionary<bool, string[]>()
			{
				{false, new []{"north", "south", "east", "west"}}
			};

			this.ContextMenuLightControl(stateList);
		}

		private void northsouthToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// North and south are turned on while east and west are turned off in the same batch.
			var desiredStates = new Dictionary<bool, string[]>()
			{
				{true, new []{"north", "south"}}, 
				{false, new []{"east", "west"}}
			};

			this.ContextMenuLightControl(desiredStates);
		}

		private void eastwestToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The inverse of the north-south action: east and west on, north and south off.
			var desiredStates = new Dictionary<bool, string[]>()
			{
				{false, new []{"north", "south"}}, 
				{true, new []{"east", "west"}}
			};

			this.ContextMenuLightControl(desiredStates);
		}

		/// <summary>
		/// Gets the content parameters of this pane.
		/// </summary>
		public ArrayList ContentParameters
		{
			get
			{
				// Returns a new list on every call, so callers can change it without affecting the
				// panel.
				ArrayList paramList = new ArrayList();
				paramList.AddRange(mContentParameters);
				// The light parameters come after the panel's own parameters, in the order
				// ToSortedArray gives.
				paramList.AddRange(_lightControlResources.LightParameters.ToSortedArray());

				return paramList;
			}
		}

		#region Designer-generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then lets the base class
            // release the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		/// <summary>
		/// Builds the layout: the light control sits above a one-column table whose rows 1 to 6
		/// hold the aimer checkbox, the two illumination checkboxes and the off, internal and
		/// external radio buttons. All three radio buttons share one CheckedChanged handler, and
		/// each checkbox has its own.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.radioButtonOff = new System.Windows.Forms.RadioButton();
            this.radioButtonExternal = new System.Windows.Forms.RadioButton();
            this.checkBoxExternal = new System.Windows.Forms.CheckBox();
            this.checkBoxInternal = new System.Windows.Forms.CheckBox();
            this.checkBoxAimerEnabled = new System.Windows.Forms.CheckBox();
            this.radioButtonInternal = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lightControl = new Cognex.GalnoRia.DataMan.UIBase.Controls.LightControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonOff
            // 
            this.radioButtonOff.AutoSize = true;
            this.radioButtonOff.Location = new System.Drawing.Point(3, 72);
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Size = new System.Drawing.Size(37, 17);
            this.radioButtonOff.TabIndex = 38;
            this.radioButtonOff.Text = "off";
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonOffInternalExternal_CheckedChanged);
            // 
            // radioButtonExternal
            // 
            this.radioButtonExternal.AutoSize = true;
            this.radioButtonExternal.Location = new System.Drawing.Point(3, 118);
            this.radioButtonExternal.Name = "radioButtonExternal";
            this.radioButtonExternal.Size = new System.Drawing.Size(62, 17);
            this.radioButtonExternal.TabIndex = 40;
            this.radioButtonExternal.Text = "external";
            this.radioButtonExternal.CheckedChanged += new System.EventHandler(this.radioButtonOffInternalExternal_CheckedChanged);
            // 
            // checkBoxExternal
            // 
            this.checkBoxExternal.AutoSize = true;
            this.checkBoxExternal.Location = new System.Drawing.Point(3, 49);
            this.checkBoxExternal.Name = "checkBoxExternal";
            this.checkBoxExternal.Size = new System.Drawing.Size(63, 17);
            this.checkBoxExternal.TabIndex = 42;
            this.checkBoxExternal.Text = "external";
            this.checkBoxExternal.UseVisualStyleBackColor = true;
            this.checkBoxExternal.CheckedChanged += new System.EventHandler(this.checkBoxExternal_CheckedChanged);
            // 
            // checkBoxInternal
            // 
            this.checkBoxInternal.AutoSize = true;
            this.checkBoxInternal.Location = new System.Drawing.Point(3, 26);
            this.checkBoxInternal.Name = "checkBoxInternal";
            this.checkBoxInternal.Size = new System.Drawing.Size(60, 17);
            this.checkBoxInternal.TabIndex = 41;
            this.checkBoxInternal.Text = "internal";
            this.checkBoxInternal.UseVisualStyleBackColor = true;
            this.checkBoxInternal.CheckedChanged += new System.EventHandler(this.checkBoxInternal_CheckedChanged);
            // 
            // checkBoxAimerEnabled
            // 
            this.checkBoxAimerEnabled.AutoSize = true;
            this.checkBoxAimerEnabled.Location = new System.Drawing.Point(3, 3);
            this.checkBoxAimerEnabled.Name = "checkBoxAimerEnabled";
            this.checkBoxAimerEnabled.Size = new System.Drawing.Size(92, 17);
            this.checkBoxAimerEnabled.TabIndex = 47;
            this.checkBoxAimerEnabled.Text = "aimer enabled";
            this.checkBoxAimerEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAimerEnabled_CheckedChanged);
            // 
            // radioButtonInternal
            // 
            this.radioButtonInternal.AutoSize = true;
            this.radioButtonInternal.Location = new System.Drawing.Point(3, 95);
            this.radioButtonInternal.Name = "radioButtonInternal";
            this.radioButtonInternal.Size = new System.Drawing.Size(59, 17);
            this.radioButtonInternal.TabIndex = 39;
            this.radioButtonInternal.Text = "internal";
            this.radioButtonInternal.CheckedChanged += new System.EventHandler(this.radioButtonOffInternalExternal_CheckedChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.checkBoxAimerEnabled, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.checkBoxInternal, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBoxExternal, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.radioButtonOff, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.radioButtonInternal, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.radioButtonExternal, 0, 6);
            this.tableLayoutPanel.Location = new System.Drawing.Point(9, 59);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(114, 138);
            this.tableLayoutPanel.TabIndex = 49;
            // 
            // lightControl
            // 
            this.lightControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lightControl.AutoSize = true;
            this.lightControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lightControl.Location = new System.Drawing.Point(16, 3);
            this.lightControl.Name = "lightControl";
            this.lightControl.Size = new System.Drawing.Size(100, 50);
            this.lightControl.TabIndex = 48;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lightControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(106, 200);
            this.tableLayoutPanel1.TabIndex = 50;
            // 
            // LightControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LightControlPanel";
            this.Size = new System.Drawing.Size(150, 175);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
